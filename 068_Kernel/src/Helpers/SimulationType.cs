namespace Kernel.Helpers
{
    /// <summary>
    /// Available simulation types
    /// </summary>
    public enum SimulationType
    {
        /// <summary>
        /// Linear is 0 and is the default.
        /// </summary>
        Linear,
        Sine,
        SemiSineUp,
        SemiSineDown,
        RandomNumbers,
    }
}
