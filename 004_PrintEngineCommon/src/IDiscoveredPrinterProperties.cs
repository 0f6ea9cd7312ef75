/*
 * Exposes a discovered printer's properties as a list of DiscoveredPrinterProperty.
 */
namespace PrintEngine.Common
{
    using System.Collections.Generic;

    public interface IDiscoveredPrinterProperties
    {
        List<DiscoveredPrinterProperty> Properties { get; }
    }
}
