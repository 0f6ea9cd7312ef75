/*
 * Discover is zero and the default; Refresh takes the implicit value one.
 */
namespace PrintEngine.Common
{
    public enum RefreshInstalledPrintersMode
    {
        Discover = 0,
        Refresh
    }
}
