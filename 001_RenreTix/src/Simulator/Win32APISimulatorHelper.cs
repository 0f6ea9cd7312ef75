using System;
using System.Collections.Generic;
using System.Xml;
using RenreTix.Interfaces;
using RenreTix.Utilities;

namespace RenreTix.Simulator
{
    /// <summary>
    /// Simulator helper for driver and printer installation, answering from the simulator XML file.
    /// </summary>
    public class Win32APISimulatorHelper : IWin32APIHelper
    {
        #region Variables
        // Simulator XML document
        private readonly XmlDocument _simulatorDoc;

        // XML elements found for the current search
        private XmlNodeList _elemList;
        #endregion

        #region Constructor

        /// <summary>
        /// Loads the simulator XML file
        /// </summary>
        public Win32APISimulatorHelper()
        {
            // A missing or malformed file throws out of the constructor, unlike the network
            // simulator.
            _simulatorDoc = new XmlDocument();
            _simulatorDoc.Load(Constants.SimulatorXmlfilepath);
        }
        #endregion

        #region Installation Operations

        /// <summary>
        /// Method to install the print driver
        /// </summary>
        /// <param name="sourceFilename">Driver source path</param>
        /// <returns>Returns true if drive installation succeeds</returns>
        public bool Installdriver(string sourceFilename)
        {
            _elemList = _simulatorDoc.GetElementsByTagName("CopyOEMFile");
            XmlAttributeCollection attributes = _elemList[0].Attributes;
            return attributes != null && attributes["Value"].Value != "0";
        }

        /// <summary>
        /// Method to check the status of driver installation
        /// </summary>
        public void CheckUSBDriverInstalled()
        {
            _elemList = _simulatorDoc.GetElementsByTagName("IsUSBDriverInstalled");
            XmlAttributeCollection attributes = _elemList[0].Attributes;
            if (attributes != null)
            {
                GARNOTIXDataProvider.IsDriverInstalled = attributes["Value"].Value != "0";
            }
        }

        /// <summary>
        /// Method to check the status of printer installation
        /// </summary>
        /// <param name="printerName">Printer Name</param>
        public void CheckPrinterOnline(string printerName)
        {
            _elemList = _simulatorDoc.GetElementsByTagName("IsPrinterOnline");
            XmlAttributeCollection attributes = _elemList[0].Attributes;
            if (attributes != null)
            {
                GARNOTIXDataProvider.IsPrinterOnline = attributes["Value"].Value != "0";
            }
        }

        /// <summary>
        /// Method to retrieve the online printer list
        /// </summary>
        public void GetOnlinePrinterList()
        {
            _elemList = _simulatorDoc.GetElementsByTagName("OnlinePrinterList");
            XmlAttributeCollection attributes = _elemList[0].Attributes;
            if (attributes != null)
            {
                GARNOTIXDataProvider.PrinterList = new Dictionary<string, string>();
                // The simulated printer's name is both the key and the stored value.
                GARNOTIXDataProvider.PrinterList.Add(attributes["Name"].Value, attributes["Name"].Value);
                RenreTixInitialization.GlobalSettingsProvider.InstallPrinterName = attributes["Name"].Value;
            }
        }

        /// <summary>
        /// Method to perform printer addition process
        /// </summary>
        /// <param name="printerName">Printer Name</param>
        /// <returns>Returns true if printer installation succeeds</returns>
        public bool AddPrinter(string printerName)
        {
            try
            {
                _elemList = _simulatorDoc.GetElementsByTagName("AddPrinter");
                XmlAttributeCollection attributes = _elemList[0].Attributes;
                if (attributes != null && attributes["Value"].Value != "0")
                {
                    return true;
                }
                // Failure surfaces as an exception, not false, so callers never get false back.
                throw new Exception();
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
                throw;
            }
        }

        /// <summary>
        /// Method to perform the installation of Wi-Fi Direct printer
        /// </summary>
        /// <param name="printerName">Printer Name</param>
        /// <returns>Returns true if wi-fi direct printer installation succeeds</returns>
        public bool AddWiFiDirectPrinter(string printerName)
        {
            _elemList = _simulatorDoc.GetElementsByTagName("AddWiFiDirectPrinter");
            XmlAttributeCollection attributes = _elemList[0].Attributes;
            if (attributes != null && attributes["Value"].Value != "0")
            {
                return true;
            }
            // Throws without logging, unlike AddPrinter.
            throw new Exception();
        }

        /// <summary>
        /// Method to check printer connection status and driver installation status
        /// </summary>
        /// <param name="printerName">Printer Name</param>
        public void CheckPrinterOnlineAndDriverInstalled(string printerName)
        {
            // Ignores the argument and reports both states true without reading the XML.
            Constants.PrinterName = RenreTixInitialization.GlobalSettingsProvider.InstallPrinterName;
            GARNOTIXDataProvider.IsPrinterOnline = true;
            GARNOTIXDataProvider.IsDriverInstalled = true;
        }
        #endregion
    }
}
