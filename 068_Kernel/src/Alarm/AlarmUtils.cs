namespace Kernel.Alarm
{
    /// <summary>
    /// Provided alarm method implementation
    /// </summary>
    public abstract class AlarmUtils
    {
        /// <summary>
        /// Check if the alarm fields are selected.
        /// </summary>
        /// <param name="actual"> actual value to check.</param>
        /// <param name="referenceValue">reference value to check with the actual value.</param>
        public static bool IsChecked(AlarmFields actual, AlarmFields referenceValue)
        {
            // Every bit in referenceValue must be set in actual, so a zero referenceValue always
            // returns true.
            return (actual & referenceValue) == referenceValue;
        }
    }
}
