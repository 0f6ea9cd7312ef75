/*
 * Loads printer definitions from PrinterData.xml in the application folder once, in the static
 * constructor, into a shared list of USB and network discovery entries. CreateDirectPrintDataList
 * turns each key/value dictionary reported by a discovery provider into a DirectPrinterData and
 * runs it through FillInDirectPrinterData. There, the first matching entry fills in driver
 * details, and unmatched printers get unknown-printer data. Load failures are logged, not thrown,
 * so the list may be empty or partly filled and more printers then come out as unknown.
 * Enumerating and freshening discovered printers are passed straight to
 * DirectDiscoveryServiceMethodManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using RenreTix.Utilities;
using PrintEngine.Common;

namespace PrintersDiscovery
{
    public class DiscoveryManager
    {
        /// <summary>
        /// Written only during type initialization and read by FillInDirectPrinterData. Entry order
        /// follows the XML, and that order decides which entry wins when several could match.
        /// </summary>
        private static readonly List<DirectPrintDiscoveryInfoBase> _directPrintDiscoveryInfo = new List<DirectPrintDiscoveryInfoBase>();
        /// <summary>
        /// Cached by GetInstallLocation on first call.
        /// </summary>
        private static string _installFolderLocation;

        /// <summary>
        /// Catching everything here matters: an exception escaping a static constructor would make
        /// every later use of the class throw TypeInitializationException.
        /// </summary>
        static DiscoveryManager()
        {
            bool isDataRetrieved = false;
            try
            {
                // get printer discovery information to be useful
                isDataRetrieved = InitializeDiscoveryData();
            }
            catch (Exception e)
            {
                GARNOTIXLog.WriteErrorLog(e);
            }

            if ( ! isDataRetrieved )
            {
                GARNOTIXLog.WriteLogMsg("could not initialize discovery data.");
            }
        }

        /// <summary>
        /// Expects DirectPrintData/DirectPrinters/DirectPrinter and PrinterTypes/PrinterType under
        /// the root. Each DirectPrinter adds one entry per USB child and one per Network child, all
        /// sharing its driver name, internal name and AEPP flag.
        /// </summary>
        private static bool InitializeDiscoveryData()
        {
            // empty discovery information
            _directPrintDiscoveryInfo.Clear();
            // load printer definitions file from install location
            string printerDataPath = Path.Combine(GetInstallLocation(), "PrinterData.xml");
            XElement xDoc;
            try
            {
                // A missing file or malformed XML is logged and returns false with the list still
                // empty.
                xDoc = XElement.Load(printerDataPath);
            }
            catch (Exception e)
            {
                GARNOTIXLog.WriteErrorLog(e);
                return false;
            }

            // get the direct print data
            XElement xDirectPrintData = xDoc.Element("DirectPrintData");
            if (xDirectPrintData == null)
            {
                return false;
            }
            // get the list of direct printers
            XElement xPrintersNode = xDirectPrintData.Element("DirectPrinters");
            if (xPrintersNode == null)
            {
                return false;
            }
            IEnumerable<XElement> xDirectPrinters = xPrintersNode.Elements("DirectPrinter");
            if (xDirectPrinters == null)
            {
                return false;
            }
            // get the list of printer types (mainly for determining if it's an AEPP)
            XElement xPrinterTypesNode = xDoc.Element("PrinterTypes");
            if (xPrinterTypesNode == null)
            {
                return false;
            }
            IEnumerable<XElement> xPrinterTypes = xPrinterTypesNode.Elements("PrinterType");
            if (xPrinterTypes == null)
            {
                return false;
            }
            // A DirectPrinter without DiscoveryInfo ends the load with false, but entries already
            // added for earlier printers stay in the list.
            foreach (XElement xDirectPrinter in xDirectPrinters)
            {
                XElement discoveryInfoNode = xDirectPrinter.Element("DiscoveryInfo");
                if (discoveryInfoNode == null)
                {
                    return false;
                }
                // A missing or empty Name attribute gives a null driver name, which then matches
                // no PrinterType unless that type's Name is also null.
                string driverName = GetAttributeStringValueOrDefault(xDirectPrinter, "Name", null);
                // A missing InternalName element throws NullReferenceException. It is not caught
                // in this method, so it reaches the static constructor's handler with earlier
                // entries kept.
                string moduleName = discoveryInfoNode.Element("InternalName").Value;

                // try to determine if it's an AEPP printer
                bool isAepp = false; // assume it's not
                try
                {
                    // The Name match is exact and case-sensitive. A PrinterType without a Name
                    // attribute, or a matched one without IsAeppPrinter, throws and is logged
                    // below, leaving isAepp false.
                    XElement xPrinterType = xPrinterTypes.FirstOrDefault(x => x.Attribute("Name").Value == driverName);
                    if (xPrinterType != null)
                    {
                        // Compared ignoring case, so "True" or "TRUE" also mark the printer as
                        // AEPP. Any other text leaves it false.
                        if (xPrinterType.Element("IsAeppPrinter").Value.Equals("true", StringComparison.OrdinalIgnoreCase))
                        {
                            isAepp = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    GARNOTIXLog.WriteErrorLog(e);
                }

                foreach (XElement usbPrinter in discoveryInfoNode.Elements("USB"))
                {
                    // Missing or empty VID/PID attributes reach the USB entry as null.
                    string vid = GetAttributeStringValueOrDefault(usbPrinter, "VID", null);
                    string pid = GetAttributeStringValueOrDefault(usbPrinter, "PID", null);

                    _directPrintDiscoveryInfo.Add(new UsbDirectPrintDiscoveryInfo(driverName, moduleName, isAepp, vid, pid));
                }
                foreach (XElement networkPrinter in discoveryInfoNode.Elements("Network"))
                {
                    string identifier = GetAttributeStringValueOrDefault(networkPrinter, "SubstringIdentifier", null);
                    _directPrintDiscoveryInfo.Add(new NetworkDirectPrintDiscoveryInfo(driverName, moduleName, isAepp, identifier));
                }
            }

            return true;
        }

        /// <summary>
        /// A missing attribute and an empty value are treated alike. For example, VID="" returns
        /// defaultRetVal, as an absent VID does.
        /// </summary>
        private static string GetAttributeStringValueOrDefault(XElement node, string attributeName, string defaultRetVal = null)
        {
            try
            {
                var attribute = node.Attribute(attributeName);
                if (attribute == null)
                {
                    return defaultRetVal;
                }
                if (String.IsNullOrEmpty(attribute.Value))
                {
                    return defaultRetVal;
                }
                return attribute.Value;
            }
            catch (Exception e)
            {
                GARNOTIXLog.WriteErrorLog(e);
                return defaultRetVal;
            }
        }


        /// <summary>
        /// Every dictionary must hold the PrinterName, PrinterType, DevicePath, HostName, IPAddress
        /// and PortName keys, or the indexer throws KeyNotFoundException out of this method.
        /// DriverName and DisplayName are optional. Output keeps input order but may be shorter.
        /// </summary>
        public static List<DirectPrinterData> CreateDirectPrintDataList(string discoveryProviderName, List<Dictionary<string, string>> printerList)
        {
            List<DirectPrinterData> deviceList = new List<DirectPrinterData>();

            foreach (Dictionary<string, string> keyvalue in printerList)
            {
                DirectPrinterData PrintData = new DirectPrinterData(discoveryProviderName);

                // general info
                PrintData.Enumed_PrinterName = keyvalue[Constants.PrinterName];
                PrintData.Enumed_PrinterType = keyvalue[Constants.PrinterType];
                PrintData.Enumed_DevicePath = keyvalue[Constants.DevicePath];
                PrintData.Enumed_HostName = keyvalue[Constants.HostName];
                PrintData.Enumed_IPAddress = keyvalue[Constants.IPAddress];
                PrintData.USBPortAlternative = keyvalue[Constants.PortName];
                string driverName = null;
                if (keyvalue.ContainsKey(Constants.DriverName))
                {
                    driverName = keyvalue[Constants.DriverName];
                }
                if (keyvalue.ContainsKey(Constants.DisplayName))
                {
                    PrintData.UserDefinedPrinterName = keyvalue[Constants.DisplayName];
                }

                // The provider's driver name, when given, is passed on as a hint to the discovery
                // entries.
                FillInDirectPrinterData(PrintData, driverName);

                // now, if we don't know what driver it is, toss it based on caller's request
                bool driverUnknown = PrintData.DriverName == "unknown";
                if (keyvalue.ContainsKey(Constants.DoNotKeepIfDriverUnknownKeyName) &&
                     keyvalue[Constants.DoNotKeepIfDriverUnknownKeyName] == Constants.DoNotKeepIfDriverUnknownKeyValueTrue &&
                     driverUnknown)
                {
                    // toss it
                }
                else
                {
                    // Every printer that is kept is marked online.
                    PrintData.IsOnline = true;
                    deviceList.Add(PrintData);
                }

            }

            return deviceList;
        }


        /// <summary>
        /// clearCache defaults to false and is passed along unchanged.
        /// </summary>
        public static List<PrinterNameWithContext> EnumerateDiscoveredPrinters(string[] discoveryProviderNames, bool clearCache = false)
        {
            return DirectDiscoveryServiceMethodManager.EnumerateDiscoveredPrinters(discoveryProviderNames, clearCache);
        }

        public static void FreshenDiscoveredPrinters(
            string discoveryProviderName,
            List<PrinterNameWithContext> knownByCaller,
            out List<PrinterNameWithContext> existing,
            out List<PrinterNameWithContext> added,
            out List<PrinterNameWithContext> removed
        )
        {
            DirectDiscoveryServiceMethodManager.FreshenDiscoveredPrinters(discoveryProviderName, knownByCaller, out existing, out added, out removed);
        }

        /// <summary>
        /// Entries are tried in list order, and the first one whose FillInDirectPrinterData returns
        /// true stops the loop. With no match, including when the list is empty after a failed
        /// load, the unknown setup runs. The friendly name is initialized last in both cases, after
        /// the driver data is in place.
        /// </summary>
        private static void FillInDirectPrinterData(DirectPrinterData dpd, string driverName = null)
        {
            bool wasDeviceMatched = false;
            foreach (DirectPrintDiscoveryInfoBase directPrintDiscoveryInfoBase in _directPrintDiscoveryInfo)
            {
                if (directPrintDiscoveryInfoBase.FillInDirectPrinterData(dpd, driverName))
                {
                    wasDeviceMatched = true;
                    break;
                }
            }
            if (!wasDeviceMatched)
            {
                dpd.SetupUnknownDirectPrinterData();
            }
            dpd.InitializeFriendlyPrinterName();
        }

        private static string GetInstallLocation()
        {
            if (string.IsNullOrEmpty(_installFolderLocation))
            {
                var uri = new Uri((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).CodeBase);
                _installFolderLocation = Path.GetDirectoryName(uri.LocalPath);
            }
            return _installFolderLocation;
        }
    }
}
