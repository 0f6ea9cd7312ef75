/*
 * Cut options numbered zero to two; default(EndOfJobCutOption) is EndOfLabel.
 */
namespace PrintEngine.Common
{
    public enum EndOfJobCutOption
    {
        EndOfLabel = 0,
        EndOfJob = 1,
        Never = 2,
    }
}
