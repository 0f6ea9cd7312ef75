// Stand-in for Apple's Bonjour DNS-SD COM API (DNSSDService), which can't be had here. The
// services it sees are the entries of the services file (see ServicesFile).
using System.Linq;

namespace Bonjour
{
    /// <summary>
    /// A connection to the Bonjour service, or one operation (browse or resolve) started on it.
    /// Results are raised on the event manager that the operation was given.
    /// </summary>
    public class DNSSDService
    {
        private readonly DNSSDService _connection;
        private volatile bool _stopped;

        public DNSSDService()
        {
        }

        private DNSSDService(DNSSDService connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// True once this operation, or the connection it was started on, has been stopped.
        /// </summary>
        internal bool IsStopped
        {
            get { return _stopped || (_connection != null && _connection.IsStopped); }
        }

        /// <summary>
        /// Raises ServiceFound for each service of the type regtype; a null or empty domain
        /// browses every domain.
        /// </summary>
        public DNSSDService Browse(DNSSDFlags flags, uint ifIndex, string regtype, string domain, DNSSDEventManager eventManager)
        {
            var browser = new DNSSDService(this);
            var entries = ServicesFile.Read();
            if (entries == null)
            {
                eventManager.RaiseOperationFailed(browser, DNSSDError.kDNSSDError_ServiceNotRunning);
                return browser;
            }

            foreach (var entry in entries.Where(e => e.Matches(null, regtype, domain)))
            {
                eventManager.RaiseServiceFound(browser, ifIndex, entry.Name, entry.Type, entry.Domain);
            }
            return browser;
        }

        /// <summary>
        /// Raises ServiceResolved with the full name, host and port of the named service; a
        /// service that is not there is never resolved, as on the network.
        /// </summary>
        public DNSSDService Resolve(DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain, DNSSDEventManager eventManager)
        {
            var resolver = new DNSSDService(this);
            var entry = ServicesFile.Read()?.FirstOrDefault(e => e.Matches(serviceName, regtype, domain));
            if (entry != null)
            {
                eventManager.RaiseServiceResolved(resolver, ifIndex, entry.FullName, entry.Host, entry.Port);
            }
            return resolver;
        }

        /// <summary>
        /// Ends this operation, or every operation of a connection: their pending events are dropped.
        /// </summary>
        public void Stop()
        {
            _stopped = true;
        }
    }
}
