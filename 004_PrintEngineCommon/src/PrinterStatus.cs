namespace PrintEngine.Common
{
    /// <summary>
    /// Whether a discovered printer answers; see DirectPrinterData.OnlinePrinterStatus.
    /// </summary>
    public enum PrinterStatus
    {
        Ready = 0,
        Offline = 1
    }
}
