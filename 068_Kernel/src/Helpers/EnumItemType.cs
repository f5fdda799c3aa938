/*
 * Aggregate kinds a historical read can return, from raw values through averages, deviation and
 * regression to quality durations and annotations.
 */
namespace Kernel.Helpers
{
    /// <summary>
    /// Items types supported in IOPCHDA server result.
    /// </summary>
    public enum EnumItemType
    {
        /// <summary>
        /// Raw is zero, the default value of this enum.
        /// </summary>
        Raw,
        Interpolative,
        Total,
        Average,
        TimeAverage,
        Count,
        StDev,
        MinimumActualTime,
        Minimum,
        MaximumActualTime,
        Maximum,
        Start,
        End,
        Delta,
        RegSlope,
        RegConst,
        RegDev,
        Variance,
        Range,
        DurationGood,
        DurationBad,
        PercentGood,
        PercentBad,
        WorstQuality,
        Annotations
    }
}
