/*
 * Stands in for a printer port by answering every port operation from the simulator XML file
 * instead of a device. OpenPort creates and loads the static document, and the other static
 * methods read from that shared document and from _elemList. OpenPort must therefore run first.
 * WriteData reports all bytes as sent. ReadData picks an XML element from the current command code
 * and returns the bytes listed in its Response1 or Response2 attribute, after an optional delay.
 */
using System;
using System.Threading;
using System.Xml;
using System.Linq;
using RenreTix.Utilities;

namespace RenreTix.Simulator
{
    /// <summary>
    /// Simulator helper for print drivers, to read data from printer and write data to printer.
    /// </summary>
    public class SyranexBidiSimulatorHelper
    {
        #region Variables
        // XML File Path
        private static XmlDocument _simulatorDoc;

        // Id for XML element to search.
        private static XmlNodeList _elemList;
        #endregion

        #region Printer Facility Operations

        /// <summary>
        /// This Method will Open a Printer Port. So that we write and read into the port.
        /// </summary>
        /// <param name="printerName">Name of the printer</param>
        /// <returns>If Port is Open Value will returns true else Value will returns false </returns>
        public static bool OpenPort(string printerName)
        {
            // A fresh document is built on every open, so edits to the simulator XML between runs
            // take effect. printerName is not used.
            _simulatorDoc = new XmlDocument();
            _simulatorDoc.Load(Constants.SimulatorXmlfilepath);
            _elemList = _simulatorDoc.GetElementsByTagName("OpenPort");
            // Any Value other than "0" counts as success, so "1" or "true" both open the port. If
            // the file has no OpenPort element, the indexer yields null and the access throws to
            // the caller, because nothing here catches it.
            return _elemList[0].Attributes != null && _elemList[0].Attributes["Value"].Value != "0";
        }

        /// <summary>
        /// Method to close the Port
        /// </summary>
        /// <param name="printerName">Name of the printer</param>
        internal static void ClosePort(string printerName)
        {
           
        }

        /// <summary>
        /// Method to write data to a port
        /// </summary>
        /// <param name="printerName">Name of the printer</param>
        /// <param name="request">Byte array holding data to write in port</param>
        /// <returns>Number of bytes written to port</returns>
        internal static int WriteData(string printerName, byte[] request)
        {
            // Nothing is written anywhere; returning the full length lets callers treat the write
            // as complete. A null request throws here.
            return request.Length;
        }

        /// <summary>
        /// Method to read data from a port
        /// </summary>
        /// <param name="printerName">Name of the printer</param>
        /// <param name="bytesToRead">Number of bytes to be read</param>
        /// <returns>Data returned from port</returns>
        internal static Byte[] ReadData(string printerName, int bytesToRead)
        {
            // This zeroed buffer of bytesToRead bytes is only returned if the lookup or parse
            // below throws. After a successful parse, the result's length follows the XML list
            // instead, so Response1="1,0,5" gives three bytes even when 64 were asked for.
            var readData = new byte[bytesToRead];
            try
            {
                
                // The command code selects which XML element answers this read. A code not listed
                // here leaves _elemList as set by the previous lookup, so the response of that
                // earlier element is returned again.
                switch (GARNOTIXConfiguration.CurrentCommand)
                {
                    // Codes are matched as exact strings, so "0x100b" in lower case would not
                    // select ScanSSID.
                    case "0x0000":
                        _elemList = _simulatorDoc.GetElementsByTagName("Initializing");
                        break;

                    case "0x1001":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetWiFiState");
                        break;

                    case "0x1801":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetEthernetState");
                        break;

                    case "0x0007":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetHostName");
                        break;

                    case "0x1805":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetEthDHCP");
                        break;

                    case "0x1803":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetEthernetSettings");
                        break;

                    case "0x1809":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetDNSServers");
                        break;

                    case "0x0036":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetPrinterPortName");
                        break;

                    case "0x1802":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetEthernetSettings");
                        break;

                    case "0x100B":
                        _elemList = _simulatorDoc.GetElementsByTagName("ScanSSID");
                        break;

                    case "0x100C":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetSSID");
                        break;

                    case "0x100E":
                        _elemList = _simulatorDoc.GetElementsByTagName("ConnectSSID");
                        break;

                    case "0x1008":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetWiFiIP");
                        break;

                    case "0x1009":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetWiFiIP");
                        break;

                    case "0x1018":
                        _elemList = _simulatorDoc.GetElementsByTagName("ConnectEnterpriseSSID");
                        break;

                    case "0x1019":
                        _elemList = _simulatorDoc.GetElementsByTagName("ConnectEnterpriseSSID1");
                        break;

                    case "0x0033":
                        _elemList = _simulatorDoc.GetElementsByTagName("InitiateFileTransfer");
                        break;

                    case "0x1000":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetWiFiStatus");
                        break;

                    case "0x1800":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetEthStatus");
                        break;

                    case "0x1015":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetWiFiSettings");
                        break;

                    case "0x180C":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetEthernetCableStatus");
                        break;

                    case "0x0023":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetWiFiMac");
                        break;

                    case "0x0021":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetEthMac");
                        break;

                    case "0x1100":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetWiFiDirectState");
                        break;

                    case "0x0800":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetBluetoothState");
                        break;

                    case "0x1101":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetWiFiDirectState");
                        break;

                    case "0x0801":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetBluetoothState");
                        break;

                    case "0x0011":
                        _elemList = _simulatorDoc.GetElementsByTagName("InitFirmwareUpgrade");
                        break;

                    case "0x0013":
                        _elemList = _simulatorDoc.GetElementsByTagName("FirmwareFileXfer");
                        break;

                    case "0x0015":
                        _elemList = _simulatorDoc.GetElementsByTagName("UpgradeFirmware");
                        break;

                    case "0x1808":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetDNSServers");
                        break;

                    case "0x0006":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetHostName");
                        break;

                    case "0x0035":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetDateTime");
                        break;

                    case "0x0017":
                        _elemList = _simulatorDoc.GetElementsByTagName("RestoreFactorySettings");
                        break;
                    case "0x1102":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetWiFiDirectSettings");
                        break;
                    case "0x1103":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetWiFiDirectSettings");
                        break;
                    case "0x0024":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetWiFiMac");
                        break;
                    case "0x0022":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetEthMac");
                        break;
                    case "0x0802":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetBluetoothName");
                        break;
                    case "0x0806":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetBluetoothDiscover");
                        break;
                    case "0x0810":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetBluetoothEncryption");
                        break;
                    case "0x0804":
                        _elemList = _simulatorDoc.GetElementsByTagName("GetBluetoothPIN");
                        break;
                    case "0x0803":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetBluetoothName");
                        break;
                    case "0x0807":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetBluetoothDiscover");
                        break;
                    case "0x0811":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetBluetoothEncryption");
                        break;
                    case "0x0805":
                        _elemList = _simulatorDoc.GetElementsByTagName("SetBluetoothPIN");
                        break;
                }

                // IsFromFirstResponse chooses between the two scripted answers, so one command can
                // reply differently on successive reads. Each comma-separated item is parsed as a
                // decimal byte. A value like "300" or "ab", or a missing Response attribute,
                // throws before the assignment, which leaves the zeroed buffer in place.
                readData = GARNOTIXConfiguration.IsFromFirstResponse
                    ? _elemList[0].Attributes != null ? _elemList[0].Attributes["Response1"].Value.Split(',').Select(s => Convert.ToByte(s)).ToArray()
                        : null
                    : _elemList[0].Attributes != null ? _elemList[0].Attributes["Response2"].Value.Split(',').Select(s => Convert.ToByte(s)).ToArray()
                        : null;

                // Delay the Simulator Result
                var timeDelay = _elemList[0].Attributes != null && (_elemList[0].Attributes.GetNamedItem("Delay") != null) ?
                    Convert.ToInt16(_elemList[0].Attributes["Delay"].Value) : 0;
                // Delay is in milliseconds and parsed as Int16, so values above 32767 throw.
                // Because readData is assigned before this point, that response is still returned,
                // just without the wait. An element without a Delay attribute sleeps 0 ms.
                Thread.Sleep(timeDelay);
            }
            catch (Exception exception)
            {
                // Every failure is logged and swallowed, so callers never see an exception from
                // this method, only a zeroed or partial-length buffer.
                GARNOTIXLog.WriteErrorLog(exception);
            }

            // A missing Response attribute or an out-of-range value throws before the assignment
            // and returns the zeroed buffer. A too-large Delay, by contrast, still returns the
            // parsed response.
            return readData;
        }
        #endregion

        #region File Extraction

        /// <summary>
        /// Method to Unzip the Downloaded Zip file and copy the firmware file to firmware folder
        /// </summary>
        internal static bool UnZipSelectedFWFolder()
        {
            // This reloads the file into the document created by OpenPort, so it depends on
            // OpenPort having run first. Reloading means the latest XML values are used.
            _simulatorDoc.Load(Constants.SimulatorXmlfilepath);
            _elemList = _simulatorDoc.GetElementsByTagName("UnZipSelectedFWFolder");
            // Any value other than "0" reports the unzip as successful.
            return _elemList[0].Attributes != null && _elemList[0].Attributes["Value"].Value != "0";
        }

        /// <summary>
        /// Method returns the current FW version from current FW file header
        /// </summary>
        /// <returns>Fw version in printers current firmware file header</returns>
        internal static double ReadCurrentFWVersionFromFileData()
        {
            _simulatorDoc.Load(Constants.SimulatorXmlfilepath);
            _elemList = _simulatorDoc.GetElementsByTagName("ReadCurrentFWVersionFromFileData");
            return Convert.ToDouble(_elemList[0].Attributes != null ? _elemList[0].Attributes["Value"].Value : null, System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
