/*
 * Calls discovery services through reflection. Each DiscoveryServiceMethodManager carries a
 * provider name and a service type, and methods are looked up on that type by name and invoked
 * with a null target, so they have to be public static methods. The public entry points hold the
 * shared LockObject for the whole lookup and call, so concurrent callers run one at a time. An
 * exception from a provider is logged and swallowed, and the caller gets whatever results were
 * gathered or set before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PrintEngine.Common;

namespace PrintersDiscovery
{
    public static class DirectDiscoveryServiceMethodManager
    {
        /// <summary>
        /// Calls the service type's parameterless EnumerateDiscoveredPrinters and casts the result;
        /// any other return type throws InvalidCastException, which the caller's catch logs.
        /// </summary>
        static List<PrinterNameWithContext> EnumerateDiscoveredPrinters(this DiscoveryServiceMethodManager discoveryServiceMethodManager)
        {
            return (List<PrinterNameWithContext>)discoveryServiceMethodManager.DiscoveryServiceType.GetMethod("EnumerateDiscoveredPrinters").Invoke(null, null);
        }

        /// <summary>
        /// Passes clearCache as the only argument to the service's RefreshDiscoveredPrinters.
        /// </summary>
        static void RefreshDiscoveredPrinters(this DiscoveryServiceMethodManager discoveryServiceMethodManager, bool clearCache)
        {
            discoveryServiceMethodManager.DiscoveryServiceType.GetMethod("RefreshDiscoveredPrinters").Invoke(null, new object[]{clearCache});
        }

        static DiscoveryServiceMethodManager LookupDiscoveryServiceMethodManager(string discoveryProviderName)
        {
            // Returns the first manager whose provider name matches exactly, or null when none
            // does; callers treat null as nothing to do.
            return DiscoveryServiceMethodManager.DiscoveryServiceMethodManagers.FirstOrDefault(x => x.DiscoveryProviderName == discoveryProviderName);
        }

        public static void FreshenDiscoveredPrinters(string discoveryProviderName, List<PrinterNameWithContext> knownByCaller, out List<PrinterNameWithContext> existing, out List<PrinterNameWithContext> added, out List<PrinterNameWithContext> removed)
        {
            // The out values are set before the lock, so an unknown provider or a failing service
            // still leaves a copy of the caller's list as existing and empty added and removed
            // lists. knownByCaller must not be null, because it is copied here before any error
            // handling.
            existing = new List<PrinterNameWithContext>(knownByCaller);
            removed = new List<PrinterNameWithContext>();
            added = new List<PrinterNameWithContext>();
            lock (DiscoveryServiceMethodManager.LockObject)
            {
                var discoveryServiceMethodManager = LookupDiscoveryServiceMethodManager(discoveryProviderName);
                if (discoveryServiceMethodManager == null)
                {
                    return;
                }
                try
                {
                    // On success the service's three out values replace these defaults, so
                    // existing becomes the list the service returned rather than the copy.
                    FreshenDiscoveredPrinters(discoveryServiceMethodManager, knownByCaller, out existing, out added, out removed);
                }
                catch (Exception x)
                {
                    RenreTix.Utilities.GARNOTIXLog.WriteErrorLog(x);
                }
            }
        }

        /// <summary>
        /// MethodInfo.Invoke cannot bind out parameters directly, so the service writes them into
        /// slots 1 to 3 of the argument array, which are read back after the call. The service
        /// method is therefore expected to take the known list followed by three out lists.
        /// </summary>
        static void FreshenDiscoveredPrinters(this DiscoveryServiceMethodManager discoveryServiceMethodManager, List<PrinterNameWithContext> knownByCaller, out List<PrinterNameWithContext> existing, out List<PrinterNameWithContext> added, out List<PrinterNameWithContext> removed)
        {
            var mi = discoveryServiceMethodManager.DiscoveryServiceType.GetMethod("FreshenDiscoveredPrinters");
            object[] parameters = { knownByCaller, null, null, null };
            mi.Invoke(null, parameters);
            existing = (List<PrinterNameWithContext>)parameters[1];
            added = (List<PrinterNameWithContext>)parameters[2];
            removed = (List<PrinterNameWithContext>)parameters[3];
        }

        /// <summary>
        /// Refreshes and then enumerates each named provider in the order given, concatenating the
        /// results. Unknown names are skipped, and a provider that throws is logged and adds
        /// nothing while the others still contribute. Results are not deduplicated, so a printer
        /// reported by two providers appears twice.
        /// </summary>
        public static List<PrinterNameWithContext> EnumerateDiscoveredPrinters(string[] discoveryProviderNames, bool clearCache = false)
        {
            var rc = new List<PrinterNameWithContext>();
            lock (DiscoveryServiceMethodManager.LockObject)
            {
                foreach (var discoveryProviderName in discoveryProviderNames)
                {
                    var discoveryServiceMethodManager = LookupDiscoveryServiceMethodManager(discoveryProviderName);
                    if (discoveryServiceMethodManager == null)
                    {
                        continue;
                    }
                    try
                    {
                        RefreshDiscoveredPrinters(discoveryServiceMethodManager, clearCache);
                        var discoveredPrinters = EnumerateDiscoveredPrinters(discoveryServiceMethodManager);
                        rc.AddRange(discoveredPrinters);
                    }
                    catch (Exception x)
                    {
                        RenreTix.Utilities.GARNOTIXLog.WriteErrorLog(x);
                    }
                }
            }
            return rc;
        }
    }
}
