/*
 * Loads and drives the printer discovery services listed in PrinterData.xml, which is read from
 * the folder of the entry assembly. StartPrinterDiscoveryServices finds the discovery method named
 * DIRECT_PRINT, loads each DiscoveryService class with Type.GetType and calls its public static
 * StartPrinterDiscoveryService through reflection, keeping one manager per loaded type. The hint
 * and stop methods then call the matching static methods on each stored type, and
 * StopPrinterDiscoveryServices empties the set. Every static operation takes one shared lock,
 * which LockObject exposes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using RenreTix.Utilities;

namespace PrintersDiscovery
{
    public class DiscoveryServiceMethodManager
    {
        private static string _installLocation;
        /// <summary>
        /// The array is replaced as a whole and never changed in place here, so a reference read
        /// through DiscoveryServiceMethodManagers stays a stable snapshot.
        /// </summary>
        private static DiscoveryServiceMethodManager[] _discoveryServiceMethodManagers = new DiscoveryServiceMethodManager[0];
        private static readonly object _lockObject = new object();

        private DiscoveryServiceMethodManager(string discoveryProviderName, Type discoveryServiceType)
        {
            DiscoveryProviderName = discoveryProviderName;
            DiscoveryServiceType = discoveryServiceType;
        }

        public Type DiscoveryServiceType { get; private set; }

        public string DiscoveryProviderName { get; private set; }



        public void DoStartPrinterDiscoveryService(string defaultArguments, string applicationArguments)
        {
            // GetMethod finds only public methods, and Invoke with a null target calls a static
            // one; a missing method makes the call throw, and an exception inside the service
            // arrives wrapped in TargetInvocationException.
            DiscoveryServiceType.GetMethod("StartPrinterDiscoveryService").Invoke(null, new object[] { defaultArguments, applicationArguments });
        }

        public void DoStartGettingPrinterEnumerationHints(Action<string, string> printerEnumerationHintsDelegate)
        {
            DiscoveryServiceType.GetMethod("StartGettingPrinterEnumerationHints")
                                .Invoke(null, new object[] { printerEnumerationHintsDelegate });
        }

        public void DoStopGettingPrinterEnumerationHints(Action<string, string> printerEnumerationHintsDelegate)
        {
            DiscoveryServiceType.GetMethod("StopGettingPrinterEnumerationHints")
                                .Invoke(null, new object[] { printerEnumerationHintsDelegate });
        }

        public void DoStopPrinterDiscoveryService()
        {
            DiscoveryServiceType.GetMethod("StopPrinterDiscoveryService").Invoke(null, null);
        }

        public static bool StartPrinterDiscoveryServices(Dictionary<string, string>
                                                             applicationArgumentOverrides)
        {
            lock (_lockObject)
            {
                string filePath = Path.Combine(GetInstallLocation(), "PrinterData.xml");
                var discoveryManagers = new List<DiscoveryServiceMethodManager>();

                try
                {
                    // A missing file, a missing PrinterData, discoveryMethods or DiscoveryServices
                    // element, a method without a Name attribute, or no DIRECT_PRINT method throws
                    // here, because Element and FirstOrDefault yield null, and ends in the outer
                    // catch, which returns false.
                    var discoveryServices =
                        XDocument.Load(filePath)
                                 .Element("PrinterData")
                                 .Element("discoveryMethods")
                                 .Elements("method")
                                 .FirstOrDefault(method => method.Attribute("Name").Value == "DIRECT_PRINT")
                                 .Element("DiscoveryServices")
                                 .Elements("DiscoveryService");

                    foreach (var element in discoveryServices)
                    {
                        try
                        {
                            var providerName = element.Attribute("ProviderName").Value;
                            var className = element.Attribute("ClassName").Value;
                            var arguments = element.Element("StartupArguments");
                            Type discoveryServiceType = Type.GetType(className);

                            // Can't create an instance of the Type...move on to the next one
                            if (discoveryServiceType == null)
                            {
                                continue;
                            }

                            var discoveryManager = new DiscoveryServiceMethodManager(providerName, discoveryServiceType);
                            
                            // The manager is stored before its service is started, so a service
                            // whose start throws stays in the set and still gets hint and stop
                            // calls.
                            discoveryManagers.Add(discoveryManager);

                            // Joins every child node of StartupArguments, markup included, and
                            // trims the ends; for <StartupArguments> -p 9100 </StartupArguments>
                            // the default arguments are "-p 9100", and without the element they
                            // are empty.
                            var defaultArguments = arguments == null ? string.Empty : string.Concat(arguments.Nodes()).Trim();

                            string applicationArguments = null;

                            // With no override for this provider, the service receives null rather
                            // than an empty string.
                            if (applicationArgumentOverrides != null && applicationArgumentOverrides.ContainsKey(providerName))
                            {
                                applicationArguments = applicationArgumentOverrides[providerName];
                            }

                            discoveryManager.DoStartPrinterDiscoveryService(defaultArguments, applicationArguments);
                        }
                        catch (Exception ex)
                        {
                            // A failing entry, such as one missing its ProviderName or ClassName
                            // attribute, is logged and skipped without changing the true result.
                            GARNOTIXLog.WriteErrorLog(ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    GARNOTIXLog.WriteErrorLog(ex);

                    // Whatever was collected before the failure still replaces the previous set.
                    _discoveryServiceMethodManagers = discoveryManagers.ToArray();

                    return false;
                }

                // Each call replaces the set without stopping services from an earlier call, so
                // StopPrinterDiscoveryServices reaches only the latest ones.
                _discoveryServiceMethodManagers = discoveryManagers.ToArray();

                return true;
            }
        }

        public static void StartGettingPrinterEnumerationHints(Action<string, string> printerEnumerationHintsDelegate)
        {
            lock (_lockObject)
            {
                // Every manager gets the same delegate; nothing is caught here, so an exception
                // from one manager ends the loop and the rest are not called.
                foreach (DiscoveryServiceMethodManager discoveryManager in _discoveryServiceMethodManagers)
                {
                    discoveryManager.DoStartGettingPrinterEnumerationHints(printerEnumerationHintsDelegate);
                }
            }
        }

        /// <summary>
        /// As when starting, an exception from one manager stops the loop.
        /// </summary>
        public static void StopGettingEnumerationHints(Action<string, string> printerEnumerationHintsDelegate)
        {
            lock (_lockObject)
            {
                foreach (DiscoveryServiceMethodManager discoveryManager in _discoveryServiceMethodManagers)
                {
                    discoveryManager.DoStopGettingPrinterEnumerationHints(printerEnumerationHintsDelegate);
                }
            }
        }


        /// <summary>
        /// Each stop is caught separately, so one failing service does not leave the others
        /// running. The set is left empty, so later calls find no services instead of throwing.
        /// </summary>
        public static void StopPrinterDiscoveryServices()
        {
            lock (_lockObject)
            {
                foreach (DiscoveryServiceMethodManager discoveryManager in _discoveryServiceMethodManagers)
                {
                    try
                    {
                        discoveryManager.DoStopPrinterDiscoveryService();
                    }
                    catch (Exception ex)
                    {
                        GARNOTIXLog.WriteErrorLog(ex);
                    }
                }

                _discoveryServiceMethodManagers = new DiscoveryServiceMethodManager[0];
            }
        }

        /// <summary>
        /// Lets a caller hold the lock while it uses DiscoveryServiceMethodManagers, so no start or
        /// stop can replace the set meanwhile.
        /// </summary>
        public static object LockObject
        {
            get { return _lockObject; }
        }

        public static DiscoveryServiceMethodManager[] DiscoveryServiceMethodManagers
        {
            get { return _discoveryServiceMethodManagers; }
        }

        private static string GetInstallLocation()
        {
            // Computed once and cached; every later call returns the stored folder.
            if (!string.IsNullOrEmpty(_installLocation))
            {
                return _installLocation;
            }

            // GetEntryAssembly is null when the process was not started from a managed executable,
            // and then the executing assembly is used; CodeBase is a file URI, and LocalPath turns
            // it into a file system path.
            var uri = new Uri((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).CodeBase);

            _installLocation = Path.GetDirectoryName(uri.LocalPath);

            return _installLocation;
        }
    }
}
