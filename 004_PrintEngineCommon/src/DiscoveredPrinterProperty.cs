/*
 * Holds one discovered printer property as a name and value pair, both fixed once the constructor
 * has set them.
 */
namespace PrintEngine.Common
{
	public class DiscoveredPrinterProperty
	{
		public DiscoveredPrinterProperty(string propertyName, string propertyValue)
		{
			PropertyName = propertyName;
			PropertyValue = propertyValue;
		}

		public string PropertyName { get; private set; }
		public string PropertyValue { get; private set; }
	}
}
