// Stand-in for Apple's Bonjour DNS-SD COM API (DNSSDEventManager and its event delegates), which
// can't be had here.
using System;
using System.Windows.Threading;

namespace Bonjour
{
    public delegate void _IDNSSDEvents_ServiceFoundEventHandler(DNSSDService browser, DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain);

    public delegate void _IDNSSDEvents_ServiceLostEventHandler(DNSSDService browser, DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain);

    public delegate void _IDNSSDEvents_ServiceResolvedEventHandler(DNSSDService service, DNSSDFlags flags, uint ifIndex, string fullname, string hostname, ushort port, TXTRecord record);

    /// <summary>
    /// Receives the results of the operations it is given. As the COM object does on its
    /// apartment's message loop, the events are raised later, on the dispatcher of the thread
    /// that created the manager, and not at all once their operation is stopped.
    /// </summary>
    public class DNSSDEventManager
    {
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

        public event _IDNSSDEvents_ServiceFoundEventHandler ServiceFound;
        public event _IDNSSDEvents_ServiceLostEventHandler ServiceLost;
        public event _IDNSSDEvents_ServiceResolvedEventHandler ServiceResolved;
        public event _IDNSSDEvents_OperationFailedEventHandler OperationFailed;

        internal void RaiseServiceFound(DNSSDService browser, uint ifIndex, string serviceName, string regtype, string domain)
        {
            Post(browser, () => ServiceFound?.Invoke(browser, 0, ifIndex, serviceName, regtype, domain));
        }

        internal void RaiseServiceResolved(DNSSDService service, uint ifIndex, string fullname, string hostname, ushort port)
        {
            Post(service, () => ServiceResolved?.Invoke(service, 0, ifIndex, fullname, hostname, port, new TXTRecord()));
        }

        internal void RaiseOperationFailed(DNSSDService service, DNSSDError error)
        {
            Post(service, () => OperationFailed?.Invoke(service, error));
        }

        private void Post(DNSSDService operation, Action raise)
        {
            _dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
            {
                if (!operation.IsStopped)
                    raise();
            }));
        }
    }
}
