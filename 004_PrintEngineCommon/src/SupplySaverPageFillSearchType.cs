/*
 * UseInOrder is zero and the default; UseLargestOne takes the implicit value one.
 */
namespace PrintEngine.Common
{
    public enum SupplySaverPageFillSearchType
    {
        UseInOrder = 0,
        UseLargestOne
    }
}
