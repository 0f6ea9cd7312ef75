using Bonjour;
using RenreTix.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;
using System.Xml;
using PrintEngine.Common;

namespace PrintersDiscovery
{
   public class BonjourDeviceWatcher
   {
      #region Private data

      /// <summary>
      /// Service type browsed for; only services that advertise raw page-description-language
      /// printing are found.
      /// </summary>
      private const string BonjourServiceTypeForPrinting = "_pdl-datastream._tcp";

      private static object _lockObject = new Object();

      private static DNSSDService _bonjourServiceConnection;
      private static DNSSDService _bonjourServiceBrowser;

      /// <summary>
      /// Both timers are created on the dispatcher thread and must only be used from it;
      /// DispatcherTimer ticks on the thread that created it.
      /// </summary>
      private static volatile DispatcherTimer _verifyWasRediscoveredTimer;
      private static volatile DispatcherTimer _enumerationEventDebounceTimer;

      private static volatile bool _started = false;
      private static volatile ManualResetEvent _startupResetEvent;

      private static DateTime? _lastRefresh = null;

      /// <summary>
      /// Guarded by _lockObject and changed only on the dispatcher thread, since handlers call
      /// VerifyAccess before touching it.
      /// </summary>
      private static List<DiscoveredBonjourDeviceRecord> _discoveredBonjourPrinters = new List<DiscoveredBonjourDeviceRecord>();

      private static String _pathToBonjourDeviceWatcherCache = null;

      private static int MinimumTimeBetweenRefreshes { get; set; }
      private static int RediscoveryTimeout { get; set; }

      // ReSharper disable once InconsistentNaming
      internal static volatile DNSSDEventManagerHelper _dnsEventManagerHelper = null;

      private static volatile Dispatcher _dispatcher = null;

      #endregion

      #region Start/Stop Public Entry Points

      /// <summary>
      /// Start the printer discovery service.
      /// </summary>
      /// <param name="defaultXmlArguments">The default XML arguments.</param>
      /// <param name="applicationXmlArguments">The application XML arguments.</param>
      public static void StartPrinterDiscoveryService(string defaultXmlArguments, string applicationXmlArguments = null)
      {
         // Arguments must be loaded before the lock is taken. Either set may be absent (null); an
         // application argument overrides the default argument of the same name.
         var defaults = string.IsNullOrWhiteSpace(defaultXmlArguments) ? null : DiscoveryServiceArguments.Load(defaultXmlArguments);

         var overrides = string.IsNullOrWhiteSpace(applicationXmlArguments) ? null : DiscoveryServiceArguments.Load(applicationXmlArguments);

         lock (_lockObject)
         {
            if (!_started)
            {
               GARNOTIXLog.WriteLogMsg("Starting Bonjour Printer Discovery Service...");
               _started = true;

               _startupResetEvent = new ManualResetEvent(false);

               // Built-in values in milliseconds, used unless the arguments override them.
               RediscoveryTimeout = 2000;
               MinimumTimeBetweenRefreshes = 1000;

               int? rediscoveryTimeout = overrides?.IntegerArgument("RediscoveryTimeout") ?? defaults?.IntegerArgument("RediscoveryTimeout");
               if (rediscoveryTimeout != null)
                  RediscoveryTimeout = (int)rediscoveryTimeout;

               int? minimumTimeBetweenRefreshes = overrides?.IntegerArgument("MinimumTimeBetweenRefreshes") ?? defaults?.IntegerArgument("MinimumTimeBetweenRefreshes");
               if (minimumTimeBetweenRefreshes != null)
                  MinimumTimeBetweenRefreshes = (int)minimumTimeBetweenRefreshes;

               // Start the thread that hosts the DispatcherTimer.
               StartDispatcherThreadForThisService();

               // Wait until the dispatcher thread has started the discovery service.
               _startupResetEvent.WaitOne();

               //sleep a little after the resetWaitHandle to have a chance to hook up before the messages start flying
               Thread.Sleep(10);
            }
            else
            {
               GARNOTIXLog.WriteLogMsg("Bonjour service already started");
            }
         }
      }

      /// <summary>
      /// Called from whatever thread _dispatcher initially runs on.
      /// </summary>
      private static void StartDiscoveryService()
      {
         if (_dispatcher == null)
         {
            GARNOTIXLog.WriteLogMsg("Dispatcher is null");
            return;
         }

         // making a time of 250ms.
         _enumerationEventDebounceTimer = new DispatcherTimer();
         _enumerationEventDebounceTimer.IsEnabled = false;
         _enumerationEventDebounceTimer.Interval  = new TimeSpan(0, 0, 0, 0, 250);
         _enumerationEventDebounceTimer.Tick += DebounceEnumerationEventsTimerEvent;

         // A timer used to detect aging bonjour printer records,
         // and an instant to rediscover bonjour printer records on startup.
         _verifyWasRediscoveredTimer = new DispatcherTimer();
         _verifyWasRediscoveredTimer.IsEnabled = false;
         // Records not resolved again within RediscoveryTimeout milliseconds (2000 by default)
         // after a refresh are dropped when this timer fires.
         _verifyWasRediscoveredTimer.Interval  = new TimeSpan(0, 0, 0, 0, RediscoveryTimeout);
         _verifyWasRediscoveredTimer.Tick += VerifyWasRediscoveredTimerEvent;

         // Start a discovery for printers
         StartBonjourQuery(true);
      }

      // This is just to quickly disable all activity from this class.
      public static void StopPrinterDiscoveryService()
      {
         DispatcherOperation teardown = null;
         lock (_lockObject)
         {
            // Bonjour is torn down on the dispatcher thread, which owns the COM objects, and it is
            // queued ahead of the shutdown so it runs before the thread exits.
            if (_dispatcher != null)
            {
                  teardown = _dispatcher.BeginInvoke((Action)(() =>
                  {
                     lock (_lockObject)
                     {
                        // Stop browsing and connection from this thread.
                        StopBonjour(true);
                     }
                  }));

               // Exit the "_dispatcher" thread.
               _dispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
            }

            // Cleared immediately, so later callers see the service as stopped even while the
            // queued teardown is still pending.
            _started = false;
            _dispatcher = null;
         }

         // Waited for outside the lock, which the teardown takes, so a start that follows does not
         // meet this service's helper, browser and connection, nor have them torn down later.
         if (teardown != null)
            teardown.Wait();
      }

      #endregion

      #region Functions that must be called on the _dispatcher thread.

      private static void VerifyWasRediscoveredTimerEvent(Object sender, EventArgs e)
      {
         lock(_lockObject)
         {
            // A tick can already be queued when a refresh restarts the timer; the flag check turns
            // that stale tick into a no-op.
            if (!_verifyWasRediscoveredTimer.IsEnabled)
               return;

            _verifyWasRediscoveredTimer.IsEnabled = false;
            _verifyWasRediscoveredTimer.Stop();

            RemoveNotRediscoveredBonjourPrinterRecords();
         }
      }

      private static void DebounceEnumerationEventsTimerEvent(Object sender, EventArgs e)
      {
         lock(_lockObject)
         {
            _enumerationEventDebounceTimer.IsEnabled = false;
            _enumerationEventDebounceTimer.Stop();
            GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher: DebounceEnumerationEventsTimerEvent - {0}",
                                             String.Join(":", _discoveredBonjourPrinters.Select(o => o.HostName))));
         }

         // The event is copied and raised outside the lock, so a subscriber that calls back into
         // this class cannot deadlock, and a subscriber that throws is logged instead of ending
         // the dispatcher thread.
         Action<String,String> hintEvent = EnumerationHintEvent;
         if (hintEvent != null)
         {
            try
            {
               hintEvent(Constants.DIRECT_PRINT_SYSTEM_NAME, Constants.DIRECT_PRINT_PROVIDER_BONJOUR);
            }
            catch(Exception ex)
            {
               GARNOTIXLog.WriteLogMsg(String.Format("DebounceEnumerationEvents: {0}",ex.ToString()));
            }
         }
      }

      /// <summary>
      /// Called on the bonjourDispatcherThread.
      /// </summary>
      private static void BonjourDispatcherThread()
      {
         try
         {
            // Reading CurrentDispatcher creates a dispatcher for this thread, so in practice this
            // wait loop never waits.
            while (Dispatcher.CurrentDispatcher == null)
               Thread.Sleep(2);

            _dispatcher = Dispatcher.CurrentDispatcher;

            // Start the functionality.
            StartDiscoveryService();
         }
         finally
         {
            _startupResetEvent.Set();
         }

         // This will sit here until the service is stopped.
         Dispatcher.Run();
      }

      /// <summary>
      /// Start a thread to service the _dispatcher that is used to
      /// eliminate race conditions during service lost and resolution of
      /// services, and to host the DispatcherTimer. Thiis must be called
      /// only once per service.
      /// </summary>
      private static void StartDispatcherThreadForThisService()
      {
         if (_dispatcher == null)
         {
            Thread bonjourDispatcherThread = new Thread(BonjourDispatcherThread);
            // STA so the Bonjour COM objects created on this thread deliver their events back to
            // this thread, where the VerifyAccess checks pass.
            bonjourDispatcherThread.SetApartmentState(ApartmentState.STA);
            bonjourDispatcherThread.IsBackground = true;
            bonjourDispatcherThread.Name = "BonjourDeviceWatcher";
            bonjourDispatcherThread.Start();
         }

         // End of initialization.
      }

      /// <summary>
      /// Called from whatever thread the "_dispatcher" is running under.
      /// </summary>
      /// <param name="startingService"></param>
      private static void StartBonjourQuery(bool startingService)
      {
         // The previous helper and browser must already have been torn down by StopBonjour; a
         // second live browser would report every service twice.
         if (_dnsEventManagerHelper != null)
            throw new InvalidOperationException("_dnsEventManagerHelper not null");

         if (_bonjourServiceBrowser != null)
            throw new InvalidOperationException("_bonjourServiceBrowser not null");

         // Get an event manager interface.
         try
         {
            // Created through the Bonjour interop's own class, which the stand-in in stubs/Bonjour
            // provides; a CLSID lookup would need the COM service registered.
            var eventManagerImplementingDnssdEvents = new DNSSDEventManager();

            _dnsEventManagerHelper = new DNSSDEventManagerHelper();

            // Now activate the callbacks and tell the svc about our event manager and provide our callbacks.
            _dnsEventManagerHelper.ActivateCallbacks(eventManagerImplementingDnssdEvents);

         }
         catch (Exception ex)
         {
            GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher Exception: {0}", ex.ToString()));
            return;
         }

         // The connection is created only at startup and kept across refreshes; a refresh replaces
         // only the browser and the event helper.
         if (startingService)
         {
            // All we need to do is create a service connection to initiate discovery, and this sets the OperationIsActive bit to true.
            try
            {
               _bonjourServiceConnection = new DNSSDService();
            }
            catch (Exception ex)
            {
               GARNOTIXLog.WriteErrorLog(ex);
               // Without a connection nothing can browse, so the new helper is dropped and a later
               // query does not trip the not-null check above.
               _dnsEventManagerHelper.DeactivateCallbacks();
               _dnsEventManagerHelper = null;
               return;
            }
         }

         // Set before browsing starts, so the refresh throttle counts from this attempt even if
         // Browse fails.
         _lastRefresh = DateTime.UtcNow;

         // Start browsing on any interface, to pickup wired and wireless printers.
         try
         {
            if (_bonjourServiceConnection != null)
            {
               _bonjourServiceBrowser = _bonjourServiceConnection.Browse(0,
                                                                         0,
                                                                         BonjourServiceTypeForPrinting,
                                                                         null,
                                                                         _dnsEventManagerHelper.DNSSDEventManager);
            }
         }
         catch (Exception ex)
         {
            GARNOTIXLog.WriteErrorLog(ex);
         }
      }

      /// <summary>
      /// Stop the Bonjour bits.
      /// Called on the bonjourDispatcherThread.
      /// </summary>
      /// <param name="stoppingService"></param>
      private static void StopBonjour(bool stoppingService)
      {
         if (_dnsEventManagerHelper != null)
         {
            _dnsEventManagerHelper.DeactivateCallbacks();
            _dnsEventManagerHelper = null;
         }

         // Stop the service browser if it exists.
         if (_bonjourServiceBrowser != null)
         {
            try
            {
               _bonjourServiceBrowser.Stop();
            }
            catch (Exception ex)
            {
               GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher Exception: {0}", ex.ToString()));
            }
            _bonjourServiceBrowser = null;
         }

         // Stop the service connection if it exists.
         if (_bonjourServiceConnection != null)
         {
            // When false (a refresh), the connection is kept so the next query can browse on it
            // again.
            if (stoppingService)
            {
               try
               {
                  _bonjourServiceConnection.Stop();
               }
               catch (Exception ex)
               {
                  GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher Exception: {0}", ex.ToString()));
               }
               _bonjourServiceConnection = null;
            }
         }
      }

      /// <summary>
      /// Trigger an enumeration event after a debounce interval.
      /// </summary>
      private static void TriggerEnumerationEvent()
      {
         if (_dispatcher == null)
            return;

         _dispatcher.VerifyAccess();

         // The first change starts a 250 ms window; further changes inside it are folded into one
         // notification.
         if (!_enumerationEventDebounceTimer.IsEnabled)
         {
            _enumerationEventDebounceTimer.IsEnabled = true;
            _enumerationEventDebounceTimer.Start();
         }
      }

      /// <summary>
      /// Called on the bonjourDispatcherThread.
      /// </summary>
      /// <param name="clearCache"></param>
      private static void RefreshDiscoveredBonjourDevicesInternal(bool clearCache)
      {
         if (_dispatcher == null)
         {
            GARNOTIXLog.WriteLogMsg("BonjourDeviceWatcher: _dispatcher is null in RefreshBonjourDeviceRecordsInternal");
            return;
         }

         _dispatcher.VerifyAccess();

         // Do not reenumerate too fast.
         if (_lastRefresh != null &&
             (DateTime.UtcNow.Subtract(_lastRefresh.Value).TotalMilliseconds < MinimumTimeBetweenRefreshes))
         {
            return;
         }

         if (clearCache)
            RemovePreviouslyDiscoveredBonjourDevicesCache();

         // Anything pending needs to go away.
         _enumerationEventDebounceTimer.IsEnabled = false;
         _enumerationEventDebounceTimer.Stop();

         StopBonjour(false);

         // Mark them all as unfound.
         // Found ones will get reset to true in DnsEventManagerServiceResolved.
         foreach (var discoveredBonjourDevice in _discoveredBonjourPrinters)
         {
            // Only a clearing refresh marks records for removal; otherwise every record is kept
            // and the sweep removes nothing.
            discoveredBonjourDevice.WasRediscovered = clearCache ? false : true; // Not previously known bonjour printers will get instantly added back when hints are resolved.
         }

         BonjourDeviceWatcher.StartBonjourQuery(false); // Not starting the bonjour service... just redoing the query to get new bonjour devices and resolve new network addresses.

         // We'll look for printers in _discoveredBonjourPrinters, whose WasRediscovered === false, and remove them.
         _verifyWasRediscoveredTimer.IsEnabled = false;
         _verifyWasRediscoveredTimer.Stop();
         _verifyWasRediscoveredTimer.IsEnabled = true;
         _verifyWasRediscoveredTimer.Start();
      }

      /// <summary>
      /// Removes the no longer rediscovered bonjour printer records.
      /// </summary>
      private static void RemoveNotRediscoveredBonjourPrinterRecords()
      {
         var deviceChanged = false;

         // Remove discovered printers that need it.
         var discoveredDevicesToRemove = new List<DiscoveredBonjourDeviceRecord>();
         // Removal is collected first and done afterwards, because removing from a List during
         // foreach throws.
         foreach (var discoveredBonjourDevice in _discoveredBonjourPrinters)
         {
            if (!discoveredBonjourDevice.WasRediscovered)
            {
               discoveredDevicesToRemove.Add(discoveredBonjourDevice);
               deviceChanged = true;
            }
         }

         foreach (var discoveredBonjourDevice in discoveredDevicesToRemove)
         {
            _discoveredBonjourPrinters.Remove(discoveredBonjourDevice);
         }

         if (deviceChanged)
         {
            TriggerEnumerationEvent();
         }
      }

      #endregion

      #region Callable from anywhere.

      /// <summary>
      /// Refreshes the discovered bonjour printers.
      /// </summary>
      /// <param name="clearCache">if set to <c>true</c> [clear cache].</param>
      public static void RefreshDiscoveredPrinters(bool clearCache)
      {
         lock(_lockObject)
         {
            if (_dispatcher == null)
            {
               GARNOTIXLog.WriteLogMsg("BonjourDeviceWatcher: _dispatcher is null in Refresh");
               return;
            }

            // Without clearCache nothing is re-queried; callers read the current in-memory list
            // through EnumerateDiscoveredPrinters.
            if (!clearCache)
            {
               GARNOTIXLog.WriteLogMsg("clearCache == false");
               return; // In this case we'll just be using the cached results.
            }

            _dispatcher.BeginInvoke(new Action(() =>
                                   {
                                      lock(_lockObject)
                                      {
                                         RefreshDiscoveredBonjourDevicesInternal(clearCache);
                                      }
                                   }),null);
         }
      }

      /// <summary>
      /// Enumerates discovered bonjour printers.
      /// </summary>
      /// <returns></returns>
      public static List<PrinterNameWithContext> EnumerateDiscoveredPrinters()
      {
         lock(_lockObject)
         {
            return EnumerateBonjourPrinters();
         }
      }

      /// <summary>
      /// Start providing printer enumeration hints.
      /// </summary>
      /// <param name="printerEnumerationHintsDelegate">A delegate to call when the set of known bonjour printers changes.</param>
      public static void StartGettingPrinterEnumerationHints(Action<String,String> printerEnumerationHintsDelegate) // i.e. CaputreContext, ProviderType
      {
         lock(_lockObject)
         {
            EnumerationHintEvent += printerEnumerationHintsDelegate;
         }
      }

      /// <summary>
      /// Stop Providing Printer Enumeration Hints
      /// </summary>
      /// <param name="printerEnumerationHintsDelegate"></param>
      public static void StopGettingPrinterEnumerationHints(Action<String,String> printerEnumerationHintsDelegate)
      {
         lock(_lockObject)
         {
            EnumerationHintEvent -= printerEnumerationHintsDelegate;
         }
      }

      /// <summary>
      /// A callers copy could have gotten out of date. Freshening determines what is really there.
      /// </summary>
      /// <param name="knownBonjourPrintersByCaller"></param>
      /// <param name="existing"></param>
      /// <param name="added"></param>
      /// <param name="removed"></param>
      public static void FreshenDiscoveredPrinters(List<PrinterNameWithContext> knownBonjourPrintersByCaller,
                                                   out List<PrinterNameWithContext> existing,
                                                   out List<PrinterNameWithContext> added,
                                                   out List<PrinterNameWithContext> removed)
      {
         lock (_lockObject)
         {
            // Get the definitive copy in hand.
            var knownBonjourPrintersByDirectPrint = EnumerateBonjourPrinters();

            // Printers are matched by PrinterName only. Removed holds caller entries not present
            // now, added holds current entries the caller lacks, and existing holds caller entries
            // still present.
            removed = knownBonjourPrintersByCaller.Where(knownBonjourPrinterByCaller => knownBonjourPrintersByDirectPrint.FirstOrDefault(knownBonjourPrinterByDirectPrint => (knownBonjourPrinterByCaller.PrinterName == knownBonjourPrinterByDirectPrint.PrinterName)) == null).ToList();

            added = knownBonjourPrintersByDirectPrint.Where(knownBonjourPrinterByDirectPrint => knownBonjourPrintersByCaller.FirstOrDefault(knownBonjourPrinterByCaller => (knownBonjourPrinterByDirectPrint.PrinterName == knownBonjourPrinterByCaller.PrinterName)) == null).ToList();

            existing = knownBonjourPrintersByCaller.Where(knownBonjourPrinterByCaller => knownBonjourPrintersByDirectPrint.FirstOrDefault(knownBonjourPrinterByDirectPrint => knownBonjourPrinterByDirectPrint.PrinterName == knownBonjourPrinterByCaller.PrinterName) != null).ToList();
         }
      }

      #endregion

      #region Persistance support.

      /// <summary>
      /// Loads previously discovered bonjour printers from the cache file.
      /// </summary>
      private static void LoadPreviouslyDiscoveredBonjourPrintersFromCache()
      {
         var cacheFilenameWithPath = Path.Combine(GetInstallLocation(), "SyranexInstalledDirectPrinters.xml");
         _discoveredBonjourPrinters.Clear();
 
         try
         {
            if (File.Exists(cacheFilenameWithPath))
            {
               XmlDocument xdoc = new XmlDocument();
               // A null resolver stops the loader from fetching external DTDs or entities named in
               // the file.
               xdoc.XmlResolver = null;
               xdoc.Load(cacheFilenameWithPath);

               foreach (XmlNode xnode in xdoc.SelectNodes("Enumed_Printers/Printer"))
               {
                  // Any Printer node missing one of these child elements throws here, which aborts
                  // the whole load; records read before it stay in the list.
                  if (xnode["Enumed_PrinterType"].InnerText != "Network")
                     continue;
                  
                  var printerName = xnode["Enumed_PrinterName"].InnerText;
                  var hostName    = xnode["Enumed_HostName"].InnerText;

                  _discoveredBonjourPrinters.Add(new DiscoveredBonjourDeviceRecord(printerName, hostName));
               }
            }
         }
         catch (Exception e)
         {
            GARNOTIXLog.WriteErrorLog(e);
         }
      }

      private static void RemovePreviouslyDiscoveredBonjourDevicesCache()
      {
         try
         {
            var filename = Path.Combine(GetInstallLocation(), "SyranexInstalledDirectPrinters.xml");

            if (File.Exists(filename))
               File.Delete(filename);
         }
         catch (Exception e)
         {
            GARNOTIXLog.WriteErrorLog(e);
         }
      }

      private static String GetInstallLocation()
      {
         if (String.IsNullOrEmpty(_pathToBonjourDeviceWatcherCache))
         {
            // The entry assembly is null when hosted from unmanaged code, so the executing
            // assembly's location is used instead.
            Uri uriCodeBase = new Uri((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).CodeBase);
            _pathToBonjourDeviceWatcherCache = Path.GetDirectoryName(uriCodeBase.LocalPath);
         }

         return _pathToBonjourDeviceWatcherCache;
      }

      /// <summary>
      /// Saves the rediscovered bonjour printers to the cache file.
      /// </summary>
      private static void SaveDiscoveredBonjourPrintersToCache()
      {
         try
         {
            var cacheFilenameWithPath = Path.Combine(GetInstallLocation(), "SyranexInstalledDirectPrinters.xml");

            // Creating the writer overwrites any existing cache file. If an exception is thrown
            // before Close, the writer is not closed and the file may be left partly written.
            XmlTextWriter xw = new XmlTextWriter(cacheFilenameWithPath, System.Text.Encoding.UTF8);

            xw.WriteStartDocument(true);
            xw.Formatting = Formatting.Indented;
            xw.Indentation = 2;
            xw.WriteStartElement("Enumed_Printers");

            foreach (var discoveredBonjourPrinter in _discoveredBonjourPrinters)
            {
               // Only confirmed records are written, so entries pending rediscovery are not
               // carried over into the cache.
               if (!discoveredBonjourPrinter.WasRediscovered)
                  continue;

               xw.WriteStartElement("Printer");

               xw.WriteStartElement("Enumed_PrinterName");
               xw.WriteString(discoveredBonjourPrinter.PrinterName);
               xw.WriteEndElement();

               xw.WriteStartElement("Enumed_DevicePath");
               xw.WriteEndElement();

               xw.WriteStartElement("Enumed_PrinterType");
               xw.WriteString("Network");
               xw.WriteEndElement();

               xw.WriteStartElement("Enumed_HostName");
               xw.WriteString(discoveredBonjourPrinter.HostName);
               xw.WriteEndElement();

               xw.WriteStartElement("Enumed_IPAddress");
               xw.WriteEndElement();

               xw.WriteEndElement();
            }

            xw.WriteEndElement();
            xw.WriteEndDocument();
            xw.Close();
         }
         catch (Exception e)
         {
            GARNOTIXLog.WriteErrorLog(e);
         }
      }

      #endregion

      #region Support functions

      private static Dictionary<String,String> CreateDiscoveredBonjourPrinterInfo(DiscoveredBonjourDeviceRecord discoveredBonjourPrinter)
      {
         return new Dictionary<String,String>
                                            {
                                               {Constants.PrinterName, discoveredBonjourPrinter.PrinterName},
                                               {Constants.DevicePath,  String.Empty},
                                               {Constants.PrinterType, String.Empty},
                                               {Constants.HostName,    discoveredBonjourPrinter.HostName},
                                               {Constants.IPAddress,   String.Empty},
                                               {Constants.PortName,    String.Empty},
                                               {Constants.DoNotKeepIfDriverUnknownKeyName, Constants.DoNotKeepIfDriverUnknownKeyValueTrue}
                                            };
      }

      private static List<PrinterNameWithContext> EnumerateBonjourPrinters()
      {
         List<Dictionary<String, String>> allIntermediateLookupData = new List<Dictionary<string, string>>();

         foreach (DiscoveredBonjourDeviceRecord discoveredBonjourDevice in _discoveredBonjourPrinters)
         {
            Dictionary<String, String> discoveredBonjourPrinterInfoIn = CreateDiscoveredBonjourPrinterInfo(discoveredBonjourDevice);
            allIntermediateLookupData.Add(discoveredBonjourPrinterInfoIn);
         }

         // This call both filters and converts, so the returned list can be shorter than the
         // discovered list.
         return DiscoveryManager.CreateDirectPrintDataList(Constants.DIRECT_PRINT_PROVIDER_BONJOUR, allIntermediateLookupData)
                                .Select(directPrinterData => new PrinterNameWithNetworkContext(directPrinterData.PrinterName, directPrinterData) as PrinterNameWithContext).ToList();
      }

      #endregion

      #region Events

      private static event Action<String, String> EnumerationHintEvent; // i.e. CaptureContext = [System | Local | Network], ProviderName == "Bonjour".

      internal static void DnsEventManagerOperationFailed(DNSSDService service, DNSSDError error)
      {
         GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher: Bonjour Operation Failed - \"{0}\"", error.ToString()));
      }

      internal static void DnsEventManagerServiceLost(DNSSDService browser, DNSSDFlags flags, uint ifIndex, String serviceName, String regtype, String domain)
      {
         GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher: Service Lost = {0}", serviceName));

         lock (_lockObject)
         {
            if (_dispatcher == null)
            {
               GARNOTIXLog.WriteLogMsg("Dispatcher is null");
               return;
            }

            _dispatcher.VerifyAccess();

            // Lost events carry the bare service name, so the match is on ServiceName, which has
            // the escapes already decoded.
            DiscoveredBonjourDeviceRecord discoveredBonjourDevice = _discoveredBonjourPrinters.FirstOrDefault(o => o.ServiceName == serviceName);
            if (discoveredBonjourDevice != null)
            {
               _discoveredBonjourPrinters.Remove(discoveredBonjourDevice);
               TriggerEnumerationEvent();
            }
         }
      }

      internal static void DnsEventManagerServiceResolved(DNSSDService service, DNSSDFlags flags, uint ifIndex, String printerName, String hostname, ushort port, TXTRecord txtRecord)
      {
      GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher: Service Resolved = [{0}]", printerName));

         lock (_lockObject)
         {
            if (_dispatcher == null)
            {
               GARNOTIXLog.WriteLogMsg("Dispatcher is null");
               return;
            }

            _dispatcher.VerifyAccess();

            // This resolve has answered and is stopped, so resolves do not pile up for the life of
            // the service.
            service.Stop();

            // Resolve events carry the full escaped name, so the match is on PrinterName.
            DiscoveredBonjourDeviceRecord discoveredBonjourDevice = _discoveredBonjourPrinters.FirstOrDefault(o => o.PrinterName == printerName);
            if (discoveredBonjourDevice == null)
            {
               GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher: Printer Name = [{0}], HostName = [{1}] [unknown]", printerName, hostname));

               // Seems to sometimes be returned the first time through.
               // Validate that it is a printer, otherwise do not add.
               DiscoveredBonjourDeviceRecord newDiscoveredBonjourDevice = new DiscoveredBonjourDeviceRecord(printerName, hostname);
               Dictionary<String, String> newDiscoveredBonjourPrinterInfo = CreateDiscoveredBonjourPrinterInfo(newDiscoveredBonjourDevice);
               List<Dictionary<String, String>> allIntermediateLookupData = new List<Dictionary<String, String>> { newDiscoveredBonjourPrinterInfo };

               // Add it to the list.
               if (DiscoveryManager.CreateDirectPrintDataList(Constants.DIRECT_PRINT_PROVIDER_BONJOUR, allIntermediateLookupData).Count > 0)
               {
                  GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher: Adding Resolved Direct Print Printer = [{0}]", printerName));

                  _discoveredBonjourPrinters.Add(newDiscoveredBonjourDevice);
                  TriggerEnumerationEvent();
               }
               else
               {
                  GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher: Resolved Printer Is Not A Direct Print Printer = [{0}]", printerName));
               }
            }
            else
            {
               GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher: Printer Name = [{0}], HostName = [{1}] [already known]", printerName, hostname));

               // Mark that it was found.
               if (!discoveredBonjourDevice.WasRediscovered)
                  discoveredBonjourDevice.WasRediscovered = true;
            }
         }
      }

      internal static void DnsEventManagerServiceFound(DNSSDService browser, DNSSDFlags flags, uint ifIndex, String serviceName, String regtype, String domain)
      {
      GARNOTIXLog.WriteLogMsg(String.Format("BonjourDeviceWatcher: Service Found = {0}", serviceName));

         lock (_lockObject)
         {
            // A found event after the browser was stopped belongs to an old query and is not
            // resolved.
            if (_bonjourServiceBrowser == null)
               return;

            if (_dispatcher == null)
            {
               GARNOTIXLog.WriteLogMsg("Dispatcher is null");
               return;
            }

            _dispatcher.VerifyAccess();

            // The results arrive as ServiceResolved on the same event manager, which is matched
            // against the list above and stops the resolve.
            _bonjourServiceConnection.Resolve(0, ifIndex, serviceName, regtype, domain, _dnsEventManagerHelper.DNSSDEventManager);
         }
      }

      #endregion
   }
}
