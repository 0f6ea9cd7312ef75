/*
 * Gives typed access to a PrinterNameWithContext's Context as DirectPrinterData, returning null
 * when the context is null or of another type.
 */
using PrintEngine.Common;
using PrintEngine.Common.Properties;

namespace PrintersDiscovery
{
    public static class PrinterNameWithContextDirectPrintExtensions
    {
        public static DirectPrinterData DirectPrinterDataContext(this PrinterNameWithContext printerNameWithContext)
        {
            return printerNameWithContext.Context as DirectPrinterData;
        }
    }
}
