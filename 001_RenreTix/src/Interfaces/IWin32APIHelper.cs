namespace RenreTix.Interfaces
{
    /// <summary>
    /// Implements interface methods to perform Win32-API  for installation purpose
    /// </summary>
    public interface IWin32APIHelper
    {
        /// <summary>
        /// Method to install the print driver
        /// </summary>
        /// <param name="sourceFilename">Driver source path</param>
        /// <returns>Returns true if drive installation succeeds</returns>
        bool Installdriver(string sourceFilename);

        /// <summary>
        /// Method to check the status of driver installation
        /// </summary>
        void CheckUSBDriverInstalled();

        /// <summary>
        /// Method to check the status of printer installation
        /// </summary>
        /// <param name="printerName">Printer Name</param>
        void CheckPrinterOnline(string printerName);

        /// <summary>
        /// Method to check printer connection status and driver installation status
        /// </summary>
        /// <param name="printerName">Printer Name</param>
        void CheckPrinterOnlineAndDriverInstalled(string printerName);


        /// <summary>
        /// Method to perform printer addition process
        /// </summary>
        /// <param name="printerName">Printer Name</param>
        /// <returns>Returns true if printer installation succeeds</returns>
        bool AddPrinter(string printerName);

        /// <summary>
        /// Method to perform the installation of Wi-Fi Direct printer
        /// </summary>
        /// <param name="printerName">Printer Name</param>
        /// <returns>Returns true if wi-fi direct printer installation succeeds</returns>
        bool AddWiFiDirectPrinter(string printerName);

        /// <summary>
        /// Method to retrieve printer list available for the printer name specified
        /// </summary>
        void GetOnlinePrinterList();
    }
}
