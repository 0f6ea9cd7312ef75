/*
 * Connection filter; All is zero and the default, USBOnly is one.
 */
namespace PrintEngine.Common
{
    public enum PrinterConnections
    {
        All = 0,
        USBOnly = 1
    }
}
