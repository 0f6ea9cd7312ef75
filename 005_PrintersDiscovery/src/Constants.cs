/*
 * Shared string values that the discovery code matches on. They cover provider names that select a
 * discovery service, printer-type tags that DirectPrinterData compares to tell USB from network
 * printers, and keys and query text for device and printer lookups. Every comparison against them
 * in this code uses ==, so matching is exact and case-sensitive.
 */
using System;
using Microsoft.Win32;
using System.Net;
using System.Xml.XPath;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace PrintersDiscovery
{
    public class Constants
    {
        public static string ClassGUID = "{D696BFEB-1734-417d-8A04-86D01071C512}";

        public static string PrinterName = "Printer Name";
        public static string DevicePath = "Device Path";
        public static string PrinterType = "Printer Type";
        /// <summary>
        /// An Enumed_PrinterType equal to either of these two values makes DirectPrinterData treat
        /// the printer as USB; any other value, null included, makes it a network printer.
        /// </summary>
        public static string WinUSBPrinter = "WinUSBPrinter";
        public static string USBPrintPrinter = "USBPrintPrinter";

        public static string DIRECT_PRINT_SYSTEM_NAME = "DIRECT_PRINT";
        /// <summary>
        /// Provider names are looked up by exact match against each registered
        /// DiscoveryServiceMethodManager, and a name with no match is skipped without error.
        /// </summary>
        public static string DIRECT_PRINT_PROVIDER_MANUAL = "DIRECT_PRINT.Manual";
        public static string DIRECT_PRINT_PROVIDER_BONJOUR = "DIRECT_PRINT.Bonjour";
        public static string DIRECT_PRINT_PROVIDER_USB = "DIRECT_PRINT.USB";
        public static string TEMPORARY_PRINTER_PREFIX = "*temp*";
        public static string DoNotKeepIfDriverUnknownKeyName = "DoNotKeepIfDriverUnknown";
        public static string DoNotKeepIfDriverUnknownKeyValueTrue = "true";

        /// <summary>
        /// NetworkServicePortionOfPrinterName cuts the printer name at "." followed by this value,
        /// so "Lab._pdl-datastream._tcp.local" gives "Lab".
        /// </summary>
        public static string DataStream = "_pdl-datastream._tcp";
        public static string HostName = "Host Name";
        public static string DriverName = "Driver Name";
        public static string DisplayName = "DisplayName";

        public static string IPAddress = "IP Address";
        public static string Network = "Network";
        /// <summary>
        /// Location returns the IP address only when the printer type equals this value.
        /// </summary>
        public static string Manual = "Manual";

        /// <summary>
        /// WMI query that selects every Win32_TCPIPPrinterPort instance.
        /// </summary>
        public static string SelectWin32NWPrinter = "SELECT * FROM Win32_TCPIPPrinterPort";


        public static string Win32Printer = "Win32_Printer";

        public static string WorkOffline = "WorkOffline";

        public static string False = "false";

        public static string PrinterStatus = "PrinterStatus";

        public static string PortName = "PortName";
        public static string Name = "Name";
        public static string USB = "USB";

    }
}
