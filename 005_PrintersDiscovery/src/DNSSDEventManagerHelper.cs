using System;
using Bonjour;

namespace PrintersDiscovery
{
   /// <summary>
   /// Forwards Bonjour events to BonjourDeviceWatcher only while active, so events arriving after a
   /// stop or a re-query are dropped instead of touching the printer list.
   /// </summary>
   class DNSSDEventManagerHelper
   {
      public DNSSDEventManager DNSSDEventManager { get; private set; }
      public bool CallbacksWereActivated { get; private set; }

      /// <summary>
      /// Activates the callbacks.
      /// </summary>
      internal void ActivateCallbacks(DNSSDEventManager DNSSDEventManager)
      {
         this.DNSSDEventManager = DNSSDEventManager;

         // Set before the handlers are attached, so the first event cannot arrive while the flag
         // is still false and be dropped.
         CallbacksWereActivated = true;

         // Register the DNSSDEventManager event handlers.
         DNSSDEventManager.ServiceFound    += DnsEventManagerServiceFound;
         DNSSDEventManager.ServiceResolved += DnsEventManagerServiceResolved;
         DNSSDEventManager.ServiceLost     += DnsEventManagerServiceLost;
         DNSSDEventManager.OperationFailed += DnsEventManagerOperationFailed;
      }

      /// <summary>
      /// Deactivates the callbacks. This prevents anything from happening,
      /// and is required for destroying the service.
      /// </summary>
      internal void DeactivateCallbacks()
      {
         // The handlers stay attached to the event manager; clearing this flag is what silences
         // them.
         CallbacksWereActivated = false;
         DNSSDEventManager = null;
      }

      /// <summary>
      /// Handles the DNSSDEventManager OperationFailed event.
      /// </summary>
      internal void DnsEventManagerOperationFailed(DNSSDService service, DNSSDError error)
      {
         // Each forwarder checks the flag on every call, because the Bonjour event manager may
         // still raise events after deactivation.
         if (CallbacksWereActivated)
            BonjourDeviceWatcher.DnsEventManagerOperationFailed(service, error);
      }

      /// <summary>
      /// Handles the DNSSDEventManager ServiceLost event.
      /// </summary>
      internal void DnsEventManagerServiceLost(DNSSDService browser, DNSSDFlags flags, uint ifIndex, String serviceName, String regtype, String domain)
      {
         if (CallbacksWereActivated)
            BonjourDeviceWatcher.DnsEventManagerServiceLost(browser, flags, ifIndex, serviceName, regtype, domain);
      }

      /// <summary>
      /// Handles the DNSSDEventManager ServiceResolved event.
      /// </summary>
      internal void DnsEventManagerServiceResolved(DNSSDService service, DNSSDFlags flags, uint ifIndex, String printerName, String hostname, ushort port, TXTRecord txtRecord)
      {
         if (CallbacksWereActivated)
            BonjourDeviceWatcher.DnsEventManagerServiceResolved(service, flags, ifIndex, printerName, hostname, port, txtRecord);
      }

      /// <summary>
      /// Handles the DNSSDEventManager ServiceFound event.
      /// </summary>
      internal void DnsEventManagerServiceFound(DNSSDService browser, DNSSDFlags flags, uint ifIndex, String serviceName, String regtype, String domain)
      {
         if (CallbacksWereActivated)
            BonjourDeviceWatcher.DnsEventManagerServiceFound(browser, flags, ifIndex, serviceName, regtype, domain);
      }
   }
}
