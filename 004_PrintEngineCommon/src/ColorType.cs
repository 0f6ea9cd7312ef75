/*
 * Color type values; NotSet is 3, so default(ColorType) is Monochrome rather than NotSet.
 */
namespace PrintEngine.Common
{
    public enum ColorType
    {
        Monochrome = 0,
        SpotColor = 1,
        FullColor = 2,
        NotSet = 3,        
    }
}
