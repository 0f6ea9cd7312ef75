/*
 * NotSet is zero and therefore the default; the other two modes are explicit.
 */
namespace PrintEngine.Common
{
    public enum FullColorBlackTextDwgMode
    {
        NotSet = 0,
        DrawOnlyBlack = 1,
        ExcludeOnlyBlack = 2,
    }
}
