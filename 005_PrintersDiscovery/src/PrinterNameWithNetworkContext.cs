/*
 * Wraps a network printer's DirectPrinterData as a PrinterNameWithContext. It exposes
 * INetworkPrinterDiscoveryInfo, whose members read straight through to the data object, and
 * IDiscoveredPrinterProperties, which builds a label and value list for display. The members are
 * explicit interface implementations, reachable only through an interface reference. Each getter
 * reads the context again on every call, so it reflects later changes, and a context that is not a
 * DirectPrinterData makes every getter throw NullReferenceException.
 */
using System.Collections.Generic;
using PrintEngine.Common;
using PrintEngine.Common.Properties;

namespace PrintersDiscovery
{
    class PrinterNameWithNetworkContext : PrinterNameWithContext, INetworkPrinterDiscoveryInfo, IDiscoveredPrinterProperties
    {
        string INetworkPrinterDiscoveryInfo.PrinterName
        {
            get
            {
                return this.DirectPrinterDataContext().PrinterName;
            }
        }

        string INetworkPrinterDiscoveryInfo.UserDefinedPrinterName
        {
            get
            {
                return this.DirectPrinterDataContext().UserDefinedPrinterName;
            }
        }

        string INetworkPrinterDiscoveryInfo.NetworkServicePortionOfPrinterName
        {
            get
            {
                return this.DirectPrinterDataContext().NetworkServicePortionOfPrinterName;
            }
        }

        string INetworkPrinterDiscoveryInfo.DriverName
        {
            get
            {
                return this.DirectPrinterDataContext().DriverName;
            }
        }

        bool INetworkPrinterDiscoveryInfo.IsManual
        {
            get
            {
                return this.DirectPrinterDataContext().IsManual;
            }
        }

        bool INetworkPrinterDiscoveryInfo.IsBonjour
        {
            get
            {
                return this.DirectPrinterDataContext().IsBonjour;
            }
        }

        string INetworkPrinterDiscoveryInfo.HostName
        {
            get
            {
                // This is the raw enumerated host, unlike DirectPrinterData.HostName, which is
                // empty for USB printers.
                return this.DirectPrinterDataContext().Enumed_HostName;
            }
        }

        List<DiscoveredPrinterProperty> IDiscoveredPrinterProperties.Properties
        {
            get
            {
                // Interface-typed reference so the explicit members above can be called.
                INetworkPrinterDiscoveryInfo me = this;

                // Any provider other than Bonjour gets the manual label.
                var discoveryMode = Resources.PrinterPropertyLabelValueProviderNameManual;
                if (me.IsBonjour)
                {
                    discoveryMode = Resources.PrinterPropertyLabelValueProviderNameBonjour;
                }

                var printerDriverName = me.DriverName;
                return new List<DiscoveredPrinterProperty>()
                { 
                    new DiscoveredPrinterProperty(Resources.PrinterPropertyLabelProviderName, discoveryMode),
                    new DiscoveredPrinterProperty(Resources.PrinterPropertyLabelDriverName, printerDriverName),
                    new DiscoveredPrinterProperty(Resources.PrinterPropertyLabelHostName, me.HostName),
                };
            }
        }

        /// <summary>
        /// directPrinterData is typed object but must be a DirectPrinterData for the getters to
        /// work.
        /// </summary>
        internal PrinterNameWithNetworkContext(string printerName, object directPrinterData) : base(printerName, directPrinterData)
        {
        }
    }
}
