/*
 * Media types with explicit values; the zero value DieCut is the enum default.
 */
namespace PrintEngine.Common
{
    public enum EMediaType
    {
        DieCut = 0,
        Reflective = 1,
        Continuous = 2,
    }
}
