namespace PrintEngine.Common
{
    public interface INetworkPrinterDiscoveryInfo
    {
        string PrinterName { get; }

        string UserDefinedPrinterName { get; }


        // text to the left of the '-' sign within a bonjour printer name
        // e.g. F430e-1976 (bonjour printer name)
        //      F430e      (Network Service portion of Printer Name)
        //      1976       (serial number or other IP/PORT to differntiate between printers)
        string NetworkServicePortionOfPrinterName { get; }

        string DriverName { get; }

        /// <summary>
        /// For Bonjour entries, IsBonjour is true; manually added printers set IsManual.
        /// </summary>
        string HostName { get; }

        bool IsManual { get; }

        bool IsBonjour { get; }
    }
}
