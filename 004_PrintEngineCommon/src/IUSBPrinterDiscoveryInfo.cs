namespace PrintEngine.Common
{
    /// <summary>
    /// Identifies a printer found over USB, by its vendor and product IDs and its device path.
    /// </summary>
    public interface IUSBPrinterDiscoveryInfo
    {
        // Vendor ID (4 Hex digits)
        string VID { get; }

        // Product ID (4 Hex digits)
        string PID { get; }

        string USBPort { get; }

        string DevicePath { get; }

        string DriverName { get; }

        /// <summary>
        /// USB printers are reported either through the USB printing stack or through WinUSB.
        /// </summary>
        bool IsUSBPrintPrinter { get; }

        bool IsWinUSBPrinter { get; }
    }
}
