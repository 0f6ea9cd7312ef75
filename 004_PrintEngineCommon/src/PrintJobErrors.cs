/*
 * Bit flags that can be combined with OR; NoError is zero, meaning no bit is set.
 */
namespace PrintEngine.Common
{
    using System;

    [Flags]
    public enum PrintJobErrors
    {
        NoError = 0,
        NoBidiDataGotten = 1,
        LabelIsWiderThanInstalledSupply = 2,
        LabelIsLongerThanInstalledSupply = 4,
    }
}
