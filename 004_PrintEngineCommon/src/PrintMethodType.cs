/*
 * Two print paths; WindowsDriver is zero and therefore the enum default.
 */
namespace PrintEngine.Common
{
    public enum PrintMethodType
    {
        WindowsDriver = 0,
        DirectPrint = 1
    }
}
