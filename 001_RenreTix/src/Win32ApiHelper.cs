/*
 * Detects, lists and installs printers on the local Windows machine through WMI's Win32_Printer
 * and Win32_TCPIPPrinterPort classes, and installs driver INF files through the SetupAPI. The
 * check and list methods return nothing; they write their results into static members of
 * GARNOTIXDataProvider (IsDriverInstalled, IsPrinterOnline, IsErrorOccured, PortName, PrinterList)
 * and into Constants.PrinterName, so callers read those members after the call. Each add method
 * first creates or updates a TCP/IP port and then a Win32_Printer bound to that port's name.
 * Callers must fill the provider fields the port builders read (Bonjour name, manual address, user
 * printer name, PrinterPortName) before calling an add method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using RenreTix.Interfaces;
using RenreTix.Utilities;


namespace RenreTix
{
    /// <summary>
    /// Implements IWin32APIHelper. It keeps no instance state, so all results pass through the
    /// static provider and Constants members it writes.
    /// </summary>
    public class Win32ApiHelper : IWin32APIHelper
    {
        /// <summary>
        /// Static WMI scope passed to InitClass for every ManagementClass it builds, shared by all
        /// instances of this helper.
        /// </summary>
        private static readonly ManagementScope OManagementScope;


        /// <summary>
        /// Binds to the wide-string entry point, so the font path is marshalled as UTF-16; the
        /// return value is the number of fonts added, and zero means failure.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "AddFontResourceW", SetLastError = true)]
        public static extern int AddFontResource([In][MarshalAs(UnmanagedType.LPWStr)] string lpFileName);


        /// <summary>
        /// Win32 message send; CharSet.Auto picks the wide form on current Windows.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);


        /// <summary>
        /// Writes a key/value pair into a section of the system profile settings. SetLastError lets
        /// callers read the failure code through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool WriteProfileString(string lpAppName, string lpKeyName, string lpString);


        /// <summary>
        /// Copies an INF into the system driver store. SetLastError = true is what makes the
        /// GetLastWin32Error call in Installdriver meaningful.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]

        public static extern bool SetupCopyOEMInf(
                string sourceInfFileName,
                string oemSourceMediaLocation,
                OemSourceMediaType oemSourceMediaType,
                OemCopyStyle copyStyle,
                string destinationInfFileName,
                int destinationInfFileNameSize,
                ref int requiredSize,
                string destinationInfFileNameComponent);


        /// <summary>
        /// Returns true when SetupCopyOEMInf succeeds. Copy style 0 sets no OemCopyStyle flags. A
        /// null destination buffer with size 0 means the installed INF name is not fetched; only
        /// success or failure is used, and requiredSize is passed only because the signature needs
        /// a ref.
        /// </summary>
        public bool Installdriver(string sourceFilename)
        {
            GARNOTIXLog.WriteLogMsg("Installing driver at " + sourceFilename);
            var requiredSize = 0;

            if (SetupCopyOEMInf(sourceFilename, null, OemSourceMediaType.SpostPath, 0, null, 0, ref requiredSize, null))
            {
                return true;
            }

            // The error code is read right after the native call and before logging, because a
            // later native call made by the logger could replace the thread's last-error value.
            var errorCode = Marshal.GetLastWin32Error();
            GARNOTIXLog.WriteLogMsg("Win32Error occured: ErrorCode=" + errorCode);

            return false;
        }


        /// <summary>
        /// Flag values for SetupCopyOEMInf's copy style; flags can be ORed together. SpCopyNewer
        /// and SpCopyNewerOrSame share 0x04, so they are one flag under two names.
        /// </summary>
        public enum OemCopyStyle
        {
            SpCopyDeletesource = 0x01,  // Delete source file on successful copy
            SpCopyReplaceonly = 0x02,  // Copy only if target file already present
            SpCopyNewer = 0x04,  // Copy only if source newer than or same as target
            SpCopyNewerOrSame = 0x04,  // Copy only if source newer than or same as target
            SpCopyNooverwrite = 0x08,   // Copy only if target file does not exist
            SpCopyNodecomp = 0x10,  // Do not decompress source file when copying
            SpCopyLanguageaware = 0x20,  // "Copy" only if source is the "best" language for the user's locale
            SpCopySourceAbsolute = 0x40, // SourceFile is a full path
            SpCopySourcepathAbsolute = 0x80, // SourcePathRoot is the full path
            SpCopyInUseNeedsReboot = 0x100, // System needs to be rebooted if the file is in use.
            SpCopyForceInUse = 0x200, // Force sharing violation to be ignored.
            SpCopyNoskip = 0x400, // User cannot skip this file.
            SpFlagCabinetcontinuation = 0x800, // This is not a complete cabinet file list.  Don't use
                                               // this flag if you're using the Win32 API version of this function.
            SpCopyForceNooverwrite = 0x1000, // SPQ_DELAYED_COPY cannot overwrite existing files.
            SpCopyForceNewer = 0x2000, // SPQ_DELAYED_COPY overwrites if DateTime(src) > DateTime(dest)
            SpCopyWarnifskip = 0x4000, // Warn user if skipping a required file (only works if
                                       // IDF_NOSKIP flag is set, pointless otherwise)
            SpCopyNobrowse = 0x8000, // Disable the browse button on single-file copy-error dialogs.
            SpCopyNewerOnly = 0x00010000,  // implies IDF_NOBROWSE.  This means will only copy if the
                                           // file exists on the target already and is older than the
                                           // source. Note that DateTime() checking is not enough to
                                           // determine this.  We have to call VerFindFile
            SpCopySourceSisMaster = 0x00020000,  // The source file is a SIS master - only used in OEM install
            SpCopyOeminfCatalogOnly = 0x00040000,  // OEM INF is present only in the catalog
            SpCopyReplaceBootFile = 0x00080000, // This will force file the replacement of boot files which can't be normally replaced (ie, kernel or boot driver)
            SpCopyNoprune = 0x00100000, // Means don't add any InfPath to that control to prune because this is a copy in from a self-installing INF
        }


        /// <summary>
        /// Source media kinds for SetupCopyOEMInf; Installdriver passes SpostPath because the INF
        /// comes from a file path.
        /// </summary>
        public enum OemSourceMediaType
        {
            SpostNone = 0,   // copying from a source that does not require distribution media
            SpostPath = 1,   // copying from path
            SpostUrl = 2,   // copying from URL
            SpostMax = 3
        }


        /// <summary>
        /// Looks for a printer whose name matches Constants.PrinterName, ignoring case, and whose
        /// port name contains Constants.USB. Both flags are reset first, so no match, or an
        /// exception, leaves IsDriverInstalled false. IsErrorOccured stays false even on an
        /// exception, because the catch block only logs.
        /// </summary>
        public void CheckUSBDriverInstalled()
        {
            GARNOTIXDataProvider.IsDriverInstalled = false;
            GARNOTIXDataProvider.IsErrorOccured = false;
            try
            {
                var scope = new ManagementScope(ManagementPath.DefaultPath);
                scope.Connect();

                var query = new SelectQuery(Constants.SelectWin32Printer);
                var searcher = new ManagementClass(Constants.Win32Printer);

                // GetInstances enumerates every Win32_Printer on the machine; the collection is
                // disposed at the end of the using block.
                using (var collection = searcher.GetInstances())
                {
                    GARNOTIXLog.WriteLogMsg("Printers found: " + collection.Count);
                    foreach (var current in collection)
                    {
                        if (current != null)
                        {
                            GARNOTIXLog.WriteLogMsg("CheckUSBDriverInstalled() Printer found: " + current[Constants.Name]);
                            // PortName is stored for any name match, even a non-USB one, so after
                            // a non-USB match it keeps that printer's port.
                            if (string.Compare(current[Constants.Name].ToString(), Constants.PrinterName, true) == 0)
                            {
                                GARNOTIXDataProvider.PortName = (string) current.GetPropertyValue(Constants.PortName);
                                GARNOTIXLog.WriteLogMsg("CheckUSBDriverInstalled() PrinterPortName found: " +
                                                   GARNOTIXDataProvider.PortName);
                                if (GARNOTIXDataProvider.PortName.Contains(Constants.USB))
                                {
                                    GARNOTIXDataProvider.IsDriverInstalled = true;
                                    // Stops at the first USB match, so PortName holds that
                                    // printer's port.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }


        /// <summary>
        /// Rebuilds PrinterList as a name-to-driver map of printers that count as online and sit on
        /// a USB port. IsDriverInstalled is cleared here but never set to true in this method.
        /// </summary>
        public void GetOnlinePrinterList()
        {
            GARNOTIXDataProvider.IsDriverInstalled = false;
            GARNOTIXDataProvider.IsErrorOccured = false;

            try
            {
                // A new dictionary replaces the old one at the start, so a failure partway through
                // leaves a partly filled list rather than the previous one.
                GARNOTIXDataProvider.PrinterList = new Dictionary<string, string>();
                var scope = new ManagementScope(ManagementPath.DefaultPath);
                scope.Connect();
                // ReSharper disable once UnusedVariable
                var query = new SelectQuery(Constants.SelectWin32Printer);
                var searcher = new ManagementClass(Constants.Win32Printer);

                using (var collection = searcher.GetInstances())
                {
                    // A printer passes the filter when its WorkOffline value, lowercased, equals
                    // Constants.False, or when its PrinterStatus equals 7. The Select is an
                    // identity projection.
                    var onlinePrinters = collection.Cast<ManagementObject>()
                        .Select(printer => printer)
                        .Where(printer => printer[Constants.WorkOffline].ToString().ToLower().Equals(Constants.False) ||
                                          printer[Constants.PrinterStatus].Equals(7));

                    // PortName is overwritten for each printer that passes the filter, so
                    // afterwards it holds the port of the last one visited, USB or not.
                    foreach (var printer in onlinePrinters)
                    {
                        GARNOTIXDataProvider.PortName = (string) printer.GetPropertyValue(Constants.PortName);
                        if (GARNOTIXDataProvider.PortName.Contains(Constants.USB))
                        {
                            // Dictionary.Add throws on a duplicate name. That exception lands in
                            // the catch below, which logs it and leaves the entries added so far.
                            GARNOTIXDataProvider.PrinterList.Add(printer[Constants.Name].ToString(),
                                printer[Constants.DriverName].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }


        /// <summary>
        /// Checks one named printer and, if it is online on a USB port, records it as online with
        /// its driver installed and copies its exact-case name into Constants.PrinterName. No flag
        /// is reset at entry, so when no printer matches, every flag keeps its previous value.
        /// </summary>
        public void CheckPrinterOnlineAndDriverInstalled(string printerName)
        {
            try
            {
                var scope = new ManagementScope(ManagementPath.DefaultPath);
                scope.Connect();
                var query = new SelectQuery(Constants.Root, Constants.SelectWin32Printer);
                var searcher = new ManagementClass(Constants.Win32Printer);
                using (var collection = searcher.GetInstances())
                {
                    // Matches names by lowercasing both sides. For example, "Office Printer"
                    // matches the argument "office printer". A null printerName throws here and is
                    // logged by the catch.
                    var selectedPrinters = collection.Cast<ManagementObject>()
                        .Where(printer => printer != null)
                        .Select(printer => new {printer, name = printer[Constants.Name].ToString().ToLower()})
                        .Where(entry => entry.name.Equals(printerName.ToLower()))
                        .Select(entry => entry.printer);

                    foreach (var printer in selectedPrinters)
                    {
                        // Offline means WorkOffline lowercased equals Constants.True or
                        // PrinterStatus converts to 7. That case sets the error flag but does not
                        // break, so a later printer with the same name can still override the
                        // result.
                        if (printer[Constants.WorkOffline].ToString().ToLower().Equals(Constants.True) ||
                            Convert.ToInt32(printer[Constants.PrinterStatus]) == 7)
                        {
                            GARNOTIXDataProvider.IsPrinterOnline = false;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                        }
                        else
                        {
                            GARNOTIXDataProvider.PortName = (string) printer.GetPropertyValue(Constants.PortName);
                            // An online printer on a non-USB port changes only PortName; the
                            // online and error flags stay as they were.
                            if (GARNOTIXDataProvider.PortName.Contains(Constants.USB))
                            {
                                GARNOTIXDataProvider.IsPrinterOnline = true;
                                GARNOTIXDataProvider.IsDriverInstalled = true;
                                Constants.PrinterName = printer[Constants.Name].ToString();
                                GARNOTIXDataProvider.IsErrorOccured = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }


        /// <summary>
        /// Same matching and online test as CheckPrinterOnlineAndDriverInstalled, using a
        /// case-insensitive string.Compare and logging each printer seen. It never touches
        /// IsDriverInstalled, and flags stay unchanged when nothing matches.
        /// </summary>
        public void CheckPrinterOnline(string printerName)
        {
            try
            {
                GARNOTIXLog.WriteLogMsg("CheckPrinterOnline() printerName: " + printerName);
                var scope = new ManagementScope(ManagementPath.DefaultPath);
                scope.Connect();
                var query = new SelectQuery(Constants.Root, Constants.SelectWin32Printer);
                var searcher = new ManagementClass(Constants.Win32Printer);
                using (var collection = searcher.GetInstances())
                {
                    foreach (var current in collection)
                    {
                        if (current != null)
                        {
                            GARNOTIXLog.WriteLogMsg("CheckPrinterOnline() printer found: " + current[Constants.Name]);
                            if (string.Compare(current[Constants.Name].ToString(), printerName, true) == 0)
                            {
                                GARNOTIXLog.WriteLogMsg("printer offline: " + current[Constants.WorkOffline]);
                                GARNOTIXLog.WriteLogMsg("printer PrinterStatus: " + current[Constants.PrinterStatus]);
                                // WorkOffline is compared as text, so the raw value's ToString
                                // must lowercase to Constants.True for the offline branch to run.
                                if (current[Constants.WorkOffline].ToString().ToLower().Equals(Constants.True) ||
                                    Convert.ToInt32(current[Constants.PrinterStatus]) == 7)
                                {
                                    GARNOTIXDataProvider.IsPrinterOnline = false;
                                    GARNOTIXDataProvider.IsErrorOccured = true;
                                }
                                else
                                {
                                    GARNOTIXDataProvider.PortName = (string) current.GetPropertyValue(Constants.PortName);
                                    if (GARNOTIXDataProvider.PortName.Contains(Constants.USB))
                                    {
                                        GARNOTIXDataProvider.IsPrinterOnline = true;
                                        // Constants.PrinterName takes the system's spelling of the
                                        // name. For example, the argument "office" can store
                                        // "Office", which later calls such as
                                        // CheckUSBDriverInstalled compare against.
                                        Constants.PrinterName = current[Constants.Name].ToString();
                                        GARNOTIXDataProvider.IsErrorOccured = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GARNOTIXLog.WriteErrorLog(ex);
            }
        }


        /// <summary>
        /// Creates or updates a network TCP/IP port, then a printer on it, and returns true once
        /// the printer Put completes. Any failure is logged and rethrown as a plain Exception
        /// carrying only the original message, so the method never returns false.
        /// </summary>
        public bool AddPrinter(string printerName)
        {
            var status = false;

            try
            {
                // The port must exist before the printer, because the printer's PortName is copied
                // from the port's Name.
                var port = AddPort();
                var printer = InitClass(Constants.Win32Printer).CreateInstance();
                if (printer != null)
                {
                    printer[Constants.PortName] = port[Constants.Name];
                }
                if (printer != null)
                {
                    printer["Location"] = Constants.SyranexNetworkPrinter;
                    printer["Comment"] = RenreTixInitialization.GlobalSettingsProvider.InstallDriverName;
                    printer[Constants.DriverName] = RenreTixInitialization.GlobalSettingsProvider.InstallDriverName;
                    // DeviceID is the printer name shown in Windows, built as driver name plus
                    // underscore plus the user-chosen name. For example, "DriverX" and "Office"
                    // give "DriverX_Office".
                    printer["DeviceID"] = (RenreTixInitialization.GlobalSettingsProvider.InstallDriverName + "_" +
                                           GARNOTIXDataProvider.UserDefinedPrinterName);
                    printer[Constants.WorkOffline] = false;
                }
                // UpdateOrCreate makes a repeated call with the same DeviceID update the existing
                // printer instead of failing as a duplicate.
                var placementOptions = new PutOptions
                {
                    Type = PutType.UpdateOrCreate
                };
                if (printer != null)
                {
                    printer.Put(placementOptions);
                    // Blocks the calling thread for five seconds after the Put.
                    Thread.Sleep(5000);
                    status = true;
                    GARNOTIXLog.WriteLogMsg("AddPrinter(): Port Created as below");
                    GARNOTIXLog.WriteLogMsg("AddPrinter():Port Name=" + printer[Constants.PortName]);
                    GARNOTIXLog.WriteLogMsg("AddPrinter():DriverName=" + printer[Constants.DriverName]);
                    GARNOTIXLog.WriteLogMsg("AddPrinter():DeviceID=" + printer["DeviceID"]);
                }
            }
            catch (Exception ex)
            {
                // Reads the thread's last Win32 error and maps the known spooler codes 1796–1802
                // to log messages; any other code is logged as a raw number.
                var error = Marshal.GetLastWin32Error();
                switch (error)
                {
                    case 1796:
                        GARNOTIXLog.WriteLogMsg("The specified port is unknown");
                        break;
                    case 1797:
                        GARNOTIXLog.WriteLogMsg("Printer driver is unknown or not loaded");
                        break;
                    case 1798:
                        GARNOTIXLog.WriteLogMsg("The print processor is unknown");
                        break;
                    case 1801:
                        GARNOTIXLog.WriteLogMsg("Printer name is invalid");
                        break;
                    case 1802:
                        GARNOTIXLog.WriteLogMsg("Printer name already exists");
                        break;
                    default:
                        GARNOTIXLog.WriteLogMsg("An error occured. Errorcode: " + error);
                        break;
                }
                throw new Exception(string.Format("WMI exception: {0}", ex.Message));
            }

            return status;
        }

        /// <summary>
        /// Builds a Win32_TCPIPPrinterPort from provider fields and saves it with UpdateOrCreate,
        /// so an existing port with the same Name is updated. The Bonjour branch is used only when
        /// the settings allow Bonjour, a Bonjour name is selected and no manual address was
        /// entered; any other combination takes the manual-address branch.
        /// </summary>
        private ManagementObject AddPort()
        {
            var port = new ManagementClass("Win32_TCPIPPrinterPort");
            var printerPort = port.CreateInstance();
            if (printerPort != null)
            {
                if (RenreTixInitialization.GlobalSettingsProvider.PrinterSupportsBonjour &&
                    !string.IsNullOrEmpty(GARNOTIXDataProvider.SelectedBonjourName) &&
                    GARNOTIXDataProvider.ManualIpAddressOrHostname == null)
                {
                    // For example, Bonjour name "prn1" gives the port Name "IP_prn1.local.9100",
                    // and its HostAddress is "prn1" followed by Constants.LocalString.
                    printerPort["HostAddress"] = GARNOTIXDataProvider.SelectedBonjourName + Constants.LocalString;
                    printerPort[Constants.Name] = "IP_" + GARNOTIXDataProvider.SelectedBonjourName + ".local.9100";
                }
                else
                {
                    printerPort[Constants.Name] = "IP_" + GARNOTIXDataProvider.ManualIpAddressOrHostname;
                    printerPort["HostAddress"] = GARNOTIXDataProvider.ManualIpAddressOrHostname;
                }
                // The remaining fields are set the same way in both branches; SNMP is turned off,
                // with the community "public" and device index 1.
                printerPort["PortNumber"] = Constants.PortNumber;
                printerPort["Protocol"] = 1;
                printerPort["SNMPCommunity"] = "public";
                printerPort["SNMPEnabled"] = false;
                printerPort["SNMPDevIndex"] = 1;
            }
            var placementOptions = new PutOptions
            {
                Type = PutType.UpdateOrCreate
            };
            if (printerPort != null)
            {
                printerPort.Put(placementOptions);
                // Waits one second after saving the port so that, in the flow here, AddPrinter
                // binds the printer only after this pause.
                Thread.Sleep(1000);
                GARNOTIXLog.WriteLogMsg("AddPrinter(): Port Created as below");
                GARNOTIXLog.WriteLogMsg("AddPrinter():Port Name=" + printerPort[Constants.Name]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():HostAddress=" + printerPort["HostAddress"]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():PortNumber=" + printerPort["PortNumber"]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():Protocol=" + printerPort["Protocol"]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():SNMPEnabled=" + printerPort["SNMPCommunity"]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():SNMPEnabled=" + printerPort["SNMPEnabled"]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():SNMPDevIndex=" + printerPort["SNMPDevIndex"]);
            }
            return printerPort;
        }

        /// <summary>
        /// Creates a ManagementClass for className on the shared OManagementScope. Construction
        /// failures are rethrown as a plain Exception with a "WMI exception" message.
        /// </summary>
        private static ManagementClass InitClass(string className)
        {
            var path = new ManagementPath(className);
            try
            {
                return new ManagementClass(OManagementScope, path, null);
            }
            catch (Exception exception)
            {
                throw new Exception(string.Format("WMI exception: {0}", exception.Message));
            }
        }


        /// <summary>
        /// Same flow as AddPrinter, but the port comes from AddWiFiDirectPort and DeviceID is built
        /// from the port host. printerName is not read, and failures are rethrown, so the method
        /// returns true or throws.
        /// </summary>
        public bool AddWiFiDirectPrinter(string printerName)
        {
            var status = false;

            try
            {
                var port = AddWiFiDirectPort();
                var printer = InitClass(Constants.Win32Printer).CreateInstance();
                if (printer != null)
                {
                    printer[Constants.PortName] = port[Constants.Name];
                }
                if (printer != null)
                {
                    // Removing Constants.LocalString from HostAddress recovers PrinterPortName.
                    // For example, "abc" plus the suffix becomes "abc" again, and DeviceID is then
                    // "abc" plus Constants.UnderscoreWiFiDirect. Replace removes every occurrence
                    // of the suffix, not only the trailing one.
                    var portName = port["HostAddress"].ToString().Replace(Constants.LocalString, string.Empty);
                    printer["Location"] = Constants.SyranexNetworkPrinter;
                    printer["Comment"] = RenreTixInitialization.GlobalSettingsProvider.InstallDriverName;
                    printer[Constants.DriverName] = RenreTixInitialization.GlobalSettingsProvider.InstallDriverName;
                    printer["DeviceID"] = portName + Constants.UnderscoreWiFiDirect;
                    printer[Constants.WorkOffline] = false;
                }
                var placementOptions = new PutOptions
                {
                    Type = PutType.UpdateOrCreate
                };
                if (printer != null)
                {
                    printer.Put(placementOptions);
                    // Blocks the calling thread for five seconds, as in AddPrinter.
                    Thread.Sleep(5000);
                    status = true;
                    GARNOTIXLog.WriteLogMsg("AddPrinter(): Port Created as below");
                    GARNOTIXLog.WriteLogMsg("AddPrinter():Printername =" + printer["DeviceID"]);
                    GARNOTIXLog.WriteLogMsg("AddPrinter():Port Name=" + printer[Constants.PortName]);
                    GARNOTIXLog.WriteLogMsg("AddPrinter():Port Name=" + printer[Constants.PortName]);
                    GARNOTIXLog.WriteLogMsg("AddPrinter():DriverName=" + printer[Constants.DriverName]);
                    GARNOTIXLog.WriteLogMsg("AddPrinter():DeviceID=" + printer["DeviceID"]);
                }
            }
            catch (Exception ex)
            {
                // Uses the same error-code-to-message mapping as AddPrinter before rethrowing.
                var error = Marshal.GetLastWin32Error();
                switch (error)
                {
                    case 1796:
                        GARNOTIXLog.WriteLogMsg("The specified port is unknown");
                        break;
                    case 1797:
                        GARNOTIXLog.WriteLogMsg("Printer driver is unknown or not loaded");
                        break;
                    case 1798:
                        GARNOTIXLog.WriteLogMsg("The print processor is unknown");
                        break;
                    case 1801:
                        GARNOTIXLog.WriteLogMsg("Printer name is invalid");
                        break;
                    case 1802:
                        GARNOTIXLog.WriteLogMsg("Printer name already exists");
                        break;
                    default:
                        GARNOTIXLog.WriteLogMsg("An error occured. Errorcode: " + error);
                        break;
                }
                throw new Exception(string.Format("WMI exception: {0}", ex.Message));
            }

            return status;
        }

        /// <summary>
        /// Builds the port from GARNOTIXDataProvider.PrinterPortName only, always in the ".local"
        /// form. For example, "abc" gives Name "IP_abc.local.9100". The saved instance is returned
        /// so the caller can read its Name and HostAddress.
        /// </summary>
        private ManagementObject AddWiFiDirectPort()
        {
            var port = new ManagementClass("Win32_TCPIPPrinterPort");
            var printerPort = port.CreateInstance();
            if (printerPort != null)
            {
                printerPort["HostAddress"] = GARNOTIXDataProvider.PrinterPortName + Constants.LocalString;
                printerPort[Constants.Name] = "IP_" + GARNOTIXDataProvider.PrinterPortName + ".local.9100";
                printerPort["PortNumber"] = Constants.PortNumber;
                printerPort["Protocol"] = 1;
                printerPort["SNMPCommunity"] = "public";
                printerPort["SNMPEnabled"] = false;
                printerPort["SNMPDevIndex"] = 1;
            }
            var placementOptions = new PutOptions
            {
                Type = PutType.UpdateOrCreate
            };
            if (printerPort != null)
            {
                // Unlike AddPort, no pause follows this Put before the caller goes on to create
                // the printer.
                printerPort.Put(placementOptions);
                GARNOTIXLog.WriteLogMsg("AddPrinter(): Port Created as below");
                GARNOTIXLog.WriteLogMsg("AddPrinter():Port Name=" + printerPort[Constants.Name]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():HostAddress=" + printerPort["HostAddress"]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():PortNumber=" + printerPort["PortNumber"]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():Protocol=" + printerPort["Protocol"]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():SNMPEnabled=" + printerPort["SNMPCommunity"]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():SNMPEnabled=" + printerPort["SNMPEnabled"]);
                GARNOTIXLog.WriteLogMsg("AddPrinter():SNMPDevIndex=" + printerPort["SNMPDevIndex"]);
            }

            return printerPort;
        }
    }
}
