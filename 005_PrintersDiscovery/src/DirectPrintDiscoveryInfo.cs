/*
 * Describes known printer models and matches them against discovered printers. Each description
 * holds a driver name, an internal name and an AEPP flag, and FillInDirectPrinterData checks a
 * DirectPrinterData against it. On a match it writes those values in and returns true; otherwise
 * it returns false before writing anything, so a caller can try several descriptions in turn. The
 * USB variant matches vendor and product IDs parsed from the device path, and the network variant
 * matches a substring of the enumerated name or of a driver name.
 */
using System;
using System.Linq;

namespace PrintersDiscovery
{
    abstract class DirectPrintDiscoveryInfoBase
    {
        protected DirectPrintDiscoveryInfoBase(string driverName, string internalName, bool isAeppPrinter)
        {
            DriverName = driverName;
            InternalName = internalName;
            IsAeppPrinter = isAeppPrinter;
        }

        internal string InternalName { get; private set; }
        internal string DriverName { get; private set; }
        internal bool IsAeppPrinter { get; private set; }

        /// <summary>
        /// Only the network matcher uses driverName, as a second place to look for its identifier.
        /// </summary>
        internal abstract bool FillInDirectPrinterData(DirectPrinterData dpd, string driverName = null);
    }

    class UsbDirectPrintDiscoveryInfo : DirectPrintDiscoveryInfoBase
    {
        internal UsbDirectPrintDiscoveryInfo(string DriverName, string InternalName, bool isAeppPrinter, string vid, string pid) : base(DriverName, InternalName, isAeppPrinter)
        {
            VID = vid;
            PID = pid;
        }

        internal string VID { get; private set; }
        internal string PID { get; private set; }

        internal override bool FillInDirectPrinterData(DirectPrinterData dpd, string driverName = null)
        {          
            if (!dpd.IsUsbPrinter)
            {
                return false;
            }

            var devicePathVID = dpd.USBVID;
            var devicePathPID = dpd.USBPID;
            var devicePathPort = dpd.USBPort;
            // All three parts must be present; a device path lacking any of them cannot match.
            if (string.IsNullOrEmpty(devicePathVID) || string.IsNullOrEmpty(devicePathPID) || string.IsNullOrEmpty(devicePathPort))
            {
                return false;
            }

            // Comparison is exact and case-sensitive, so "04b8" does not match "04B8".
            if (VID != devicePathVID || PID != devicePathPID)
            {
                return false;
            }

            dpd.InternalPrinterName = InternalName;
            dpd.DriverName = DriverName;
            // The port digits from the path get the prefix "USB00", so port "1" gives "USB001",
            // "12" gives "USB0012", and the fallback "0" gives "USB000".
            dpd.UsbPortNumber = "USB00" + devicePathPort;
            dpd.IsAeppPrinter = IsAeppPrinter;
            dpd.NeedsShortPacket = true;
            dpd.SupportsColor = false;

            return true;
        }
    }

    class NetworkDirectPrintDiscoveryInfo : DirectPrintDiscoveryInfoBase
    {
        internal NetworkDirectPrintDiscoveryInfo(string driverName, string internalName, bool isAeppPrinter, string substringIdentfier) : base(driverName, internalName, isAeppPrinter)
        {
            SubstringIdentifier = substringIdentfier;
        }

        internal string SubstringIdentifier { get; private set; }

        internal override bool FillInDirectPrinterData(DirectPrinterData dpd, string driverName = null)
        {
            if (!dpd.IsNetworkPrinter)
            {
                return false;
            }

            // A null driver name is treated as empty so the Contains test below cannot throw.
            if (driverName == null)
            {
                driverName = string.Empty;
            }

            // An empty identifier is rejected because Contains would report a match against every
            // name.
            if (string.IsNullOrEmpty(SubstringIdentifier))
            {
                return false;
            }

            // not found
            if (!dpd.Enumed_PrinterName.Replace("\\032", " ").Contains((SubstringIdentifier)) && !driverName.Contains((SubstringIdentifier)))
            {
                return false;
            }

            // Network printers have no USB port, so any earlier value is cleared.
            dpd.UsbPortNumber = "";
            dpd.InternalPrinterName = InternalName;
            dpd.DriverName = DriverName;
            dpd.SupportsColor = false;
            dpd.IsAeppPrinter = IsAeppPrinter;

            return true;
        }
    }
}
