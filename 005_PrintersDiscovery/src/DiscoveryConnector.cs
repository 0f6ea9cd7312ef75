/*
 * Maps a PrintersType choice to a set of direct-print provider names and forwards it, with the
 * caller's clearCache flag, to DiscoveryManager.EnumerateDiscoveredPrinters. OnlyNetwork queries
 * both the Bonjour and the manual providers, so manually defined printers appear under both the
 * network and the manual choices.
 */
using System.Collections.Generic;
using PrintEngine.Common;

namespace PrintersDiscovery
{
	// ---------------------------------------------------
	// Returns a list of printer names

	public static class DiscoveryConnector
	{
        /// <summary>
        /// A value outside the four named ones gives an empty list rather than an exception.
        /// </summary>
        public static List<PrinterNameWithContext> EnumSyranexDirectPrintPrinters(PrintersType printersType, bool clearCache = false)
        {
            switch (printersType)
            {
                case PrintersType.OnlyUSB:
                    return FindAllConnectedUSBPrinters(clearCache);
                case PrintersType.OnlyNetwork:
                    return FindAllConnectedEthernetPrinters(clearCache);
                case PrintersType.OnlyManuallyDefined:
                    return FindAllManuallyDefinedPrinters(clearCache);
                case PrintersType.All:
                    return FindAllConnectedPrinters(clearCache);
                default:
                    return new List<PrinterNameWithContext>();
            }
        }

        static List<PrinterNameWithContext> FindAllConnectedUSBPrinters(bool clearCache = false)
        {
            return DiscoveryManager.EnumerateDiscoveredPrinters(
                new string[] { Constants.DIRECT_PRINT_PROVIDER_USB },
                clearCache);
        }

        public static List<PrinterNameWithContext> FindAllConnectedEthernetPrinters(bool clearCache = false)
        {
            return DiscoveryManager.EnumerateDiscoveredPrinters(
                new string[] { Constants.DIRECT_PRINT_PROVIDER_BONJOUR, Constants.DIRECT_PRINT_PROVIDER_MANUAL },
                clearCache);
        }

        public static List<PrinterNameWithContext> FindAllManuallyDefinedPrinters(bool clearCache = false)
        {
            return DiscoveryManager.EnumerateDiscoveredPrinters(
                new string[] { Constants.DIRECT_PRINT_PROVIDER_MANUAL },
                clearCache);
        }

        static List<PrinterNameWithContext> FindAllConnectedPrinters(bool clearCache)
        {
            // Queries all three providers in one call.
            return DiscoveryManager.EnumerateDiscoveredPrinters(
                new string[] 
                {
                    Constants.DIRECT_PRINT_PROVIDER_MANUAL, 
                    Constants.DIRECT_PRINT_PROVIDER_BONJOUR,
                    Constants.DIRECT_PRINT_PROVIDER_USB
                },
                clearCache);
        }

        /// <summary>
        /// All is 0, so default(PrintersType) selects every provider.
        /// </summary>
        public enum PrintersType
        {
            All = 0,
            OnlyUSB = 1,
            OnlyNetwork = 2,
            OnlyManuallyDefined = 3
        }
    }

}
