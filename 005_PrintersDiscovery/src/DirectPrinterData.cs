/*
 * Carries what is known about one directly discovered printer: raw values a provider enumerated
 * (name, device path, type, host, IP), values filled in from a matched model (internal name,
 * driver, port, flags), and derived views such as USB IDs, display name and location. The printer
 * type decides most derived values: Constants.WinUSBPrinter or Constants.USBPrintPrinter means
 * USB, anything else means network. USB IDs and port are parsed lazily from the device path and
 * cached until the path or type is set again. InitializeFriendlyPrinterName reads
 * InternalPrinterName and UsbPortNumber, so for USB printers it has to run after those are filled
 * in.
 */
using System;
using PrintEngine.Common;

namespace PrintersDiscovery
{
    public class DirectPrinterData : ICloneable
    {
        /// <summary>
        /// Caches for the parsed USB values, where null means not yet computed;
        /// ResetCachedVariables clears them and _usbportAlternative.
        /// </summary>
        private string _usbvid;
        private string _usbpid;
        private string _usbport;
        private string _usbportAlternative;
        private string _enumed_devicepath;
        private string _enumed_printertype;

        /// <summary>
        /// The provider name is fixed for the object's lifetime and decides IsManual and IsBonjour.
        /// </summary>
        public DirectPrinterData(string discoveryProviderName)
        {
            DiscoveryProviderName = discoveryProviderName;
        }

        /// <summary>
        /// "DIRECT_PRINT.Manual", "DIRECT_PRINT.USB", "DIRECT_PRINT.Bonjour"
        /// </summary>
        public string DiscoveryProviderName { get; private set; }

        public string Enumed_PrinterName { get; set; }

        public string USBVID
        {
            get
            {
                if (!IsUsbPrinter)
                {
                    return null;
                }
                if (_usbvid == null)
                {
                    // Takes the four non-whitespace characters after "vid_", so a path containing
                    // "vid_04b8&pid_0202" gives "04b8". The match is case-sensitive, and a miss
                    // yields an empty string, which is non-null and so cached. Enumed_DevicePath
                    // must be set before this is read for a USB printer.
                    _usbvid = System.Text.RegularExpressions.Regex.Match(Enumed_DevicePath, @"(?<=vid_)\S{4}").Value;
                }
                return _usbvid;
            }
        }

        public string USBPID
        {
            get
            {
                if (!IsUsbPrinter)
                {
                    return null;
                }
                if (_usbpid == null)
                {
                    // Same approach for the product ID: "pid_0202" gives "0202".
                    _usbpid = System.Text.RegularExpressions.Regex.Match(Enumed_DevicePath, @"(?<=pid_)\S{4}").Value;
                }
                return _usbpid;
            }
        }

        public string USBPort
        {
            get
            {
                if (!IsUsbPrinter)
                {
                    return null;
                }

                if (_usbport == null)
                {
                    // Takes the first run of digits preceded by "&" and followed by "#{", so a
                    // path ending "#5&1a2b&0&3#{...}" gives "3": the "&1" and "&0" candidates fail
                    // because no "#{" follows them.
                    _usbport = System.Text.RegularExpressions.Regex.Match(Enumed_DevicePath, @"(?<=&)\d+(?=#{)").Value;

                    // WinUSB under Windows 8 64-Bit does not seem to work well with the regular expression above
                    if (string.IsNullOrEmpty(_usbport))
                    {
                        // With no such digits, a value set through USBPortAlternative is used,
                        // otherwise "0". The fallback is cached too, so setting USBPortAlternative
                        // later has no effect until the path or type changes.
                        if (string.IsNullOrEmpty(_usbportAlternative))
                        {
                            _usbport = "0";
                        }
                        else
                        {
                            _usbport = _usbportAlternative;
                        }
                    }
                }
                return _usbport;
            }
        }

        /// <summary>
        /// Must be set after Enumed_DevicePath and Enumed_PrinterType, because their setters clear
        /// it.
        /// </summary>
        public string USBPortAlternative
        {
            get
            {
                return _usbportAlternative;
            }
            set
            {
                _usbportAlternative = value;
            }
        }

        public string Enumed_DevicePath
        {
            get { return _enumed_devicepath; }
            // Setting the path or the type drops every cached USB value, the alternative port
            // included.
            set { _enumed_devicepath = value; ResetCachedVariables();}
        }

        public string Enumed_PrinterType
        {
            get { return _enumed_printertype; }
            set { _enumed_printertype = value; ResetCachedVariables();}
        }

        public string Enumed_HostName
        {
            get;
            set;
        }

        /// <summary>
        /// Empty for USB printers; for network printers it is the enumerated host name, which may
        /// be null.
        /// </summary>
        public string HostName
        {
            get
            {
                var rc = string.Empty;
                if (!IsUsbPrinter)
                {
                    rc = Enumed_HostName;
                }
                return rc;
            }
        }

        public string Enumed_IPAddress
        {
            get;
            set;
        }

        public string PrinterName
        {
            get;
            set;
        }

        public string InternalPrinterName
        {
            get;
            set;
        }

        public string UsbPortNumber
        {
            get;
            set;
        }

        public string DriverName
        {
            get;
            set;
        }

        public string UserDefinedPrinterName
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the portion of the Printer Name that should be used for network setup
        /// </summary>
        public string NetworkServicePortionOfPrinterName
        {
            get
            {
                // Finds "._pdl-datastream._tcp" in PrinterName, so
                // "Lab._pdl-datastream._tcp.local" gives index 3 and returns "Lab". An index of -1
                // (not found), 0 or 1 returns null, so a one-character service name is not
                // returned. PrinterName must be set.
                int indexOfServiceStart = PrinterName.IndexOf("." + Constants.DataStream);
                if (indexOfServiceStart <= 1)
                {
                    return null;
                }
                else
                {
                    return PrinterName.Substring(0, indexOfServiceStart);
                }
            }
        }

        public bool IsAeppPrinter
        {
            get;
            set;
        }

        public bool SupportsColor
        {
            get;
            set;
        }

        /// <summary>
        /// Only two states come out: Ready when IsOnline is true, Offline otherwise.
        /// </summary>
        public PrinterStatus OnlinePrinterStatus
        {
            get
            {
                return IsOnline ? PrinterStatus.Ready : PrinterStatus.Offline;
            }
        }

        public bool IsOnline
        {
            get;
            set;
        }

        public string Location
        {
            get
            {
                // This tests the printer type, not the provider name that IsManual uses. Other
                // printers report UsbPortNumber, which the network matcher sets to an empty
                // string.
                if (Enumed_PrinterType == Constants.Manual)
                {
                    return Enumed_IPAddress;
                }
                else
                {
                    return UsbPortNumber;
                }
            }
        }

        public bool NeedsShortPacket
        {
            get;
            set;
        }

        public bool IsUsbPrinter
        {
            get
            {
                return IsUSBPrintPrinter || IsWinUSBPrinter;
            }
        }

        public bool IsUSBPrintPrinter
        {
            get
            {
                return Enumed_PrinterType == Constants.USBPrintPrinter;
            }
        }

        public bool IsWinUSBPrinter
        {
            get
            {
                return Enumed_PrinterType == Constants.WinUSBPrinter;
            }
        }

        /// <summary>
        /// Returns true if the printer is connected via Ethernet, and therefore uses IP adresses, etc.
        /// </summary>
        public bool IsNetworkPrinter
        {
            get
            {
                // A printer whose type is neither USB type counts as network, including one whose
                // type was never set.
                return !IsUsbPrinter;
            }
        }

        public bool IsManual
        {
            get
            {
                return DiscoveryProviderName == Constants.DIRECT_PRINT_PROVIDER_MANUAL;
            }
        }

        public bool IsBonjour
        {
            get
            {
                return DiscoveryProviderName == Constants.DIRECT_PRINT_PROVIDER_BONJOUR;
            }
        }

        public string Comment
        {
            get
            {
                // For example, PrinterName "Lab - direct" and internal name "TM" give "Lab -
                // direct,TM".
                return PrinterName + "," + InternalPrinterName;
            }
        }

        public void SetupUnknownDirectPrinterData()
        {
            // For printers no model description matched. Exactly one branch runs because
            // IsNetworkPrinter is the negation of IsUsbPrinter, and NeedsShortPacket is set only
            // for USB.
            SupportsColor = false;
            if (IsUsbPrinter)
            {
                NeedsShortPacket = true;
                InternalPrinterName = "unknown_USB";
                DriverName = "unknown";
                IsAeppPrinter = false;
            }
            if (IsNetworkPrinter)
            {
                InternalPrinterName = "unknown_Ethernet";
                DriverName = "unknown";
                IsAeppPrinter = false;
            }
        }

        public void InitializeFriendlyPrinterName()
        {
            // Manual entries keep the enumerated name unchanged, without the " - direct" suffix.
            if (IsManual)
            {
                PrinterName = Enumed_PrinterName;
                return;
            }
            else if (IsUsbPrinter)
            {
                // For example, internal name "unknown_USB" and port "USB001" give "unknown_USB
                // (USB001) - direct".
                PrinterName = InternalPrinterName;
                PrinterName += " (";
                PrinterName += UsbPortNumber;
                PrinterName += ")";
                PrinterName += " - direct";
                return;
            }
            else if (IsNetworkPrinter)
            {
                PrinterName = Enumed_PrinterName;
                // "\032" is the DNS-SD escape for a space, so "My\032Printer" becomes "My Printer
                // - direct".
                PrinterName = PrinterName.Replace("\\032", " ");
                PrinterName += " - direct";
                return;
            }
        }

        private void ResetCachedVariables()
        {
            _usbpid = null;
            _usbvid = null;
            _usbport = null;
            _usbportAlternative = null;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Copies the provider name and each of the fifteen settable properties into a new
        /// instance; all are strings or bools, so the copy shares no mutable state with the
        /// original.
        /// </summary>
        public DirectPrinterData Clone()
        {
            // Cached USB values are not copied, so the clone recomputes them from its path; the
            // alternative port is set after the path and type, whose setters clear it.
            return new DirectPrinterData(DiscoveryProviderName)
            {
                Enumed_PrinterName = Enumed_PrinterName,
                Enumed_DevicePath = Enumed_DevicePath,
                Enumed_PrinterType = Enumed_PrinterType,
                USBPortAlternative = USBPortAlternative,
                Enumed_HostName = Enumed_HostName,
                Enumed_IPAddress = Enumed_IPAddress,
                PrinterName = PrinterName,
                InternalPrinterName = InternalPrinterName,
                UserDefinedPrinterName = UserDefinedPrinterName,
                UsbPortNumber = UsbPortNumber,
                IsOnline = IsOnline,
                DriverName = DriverName,
                IsAeppPrinter = IsAeppPrinter,
                SupportsColor = SupportsColor,
                NeedsShortPacket = NeedsShortPacket,
            };
        }
    }
}
