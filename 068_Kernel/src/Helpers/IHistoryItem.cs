/*
 * History logging item holding last value, quality and engine item, and its save modes by tag
 * change, time or trigger.
 */
namespace Kernel.Helpers
{
    public interface IHistoryItem
    {
        string LastValue { get; set; }
        int LastQuality { get; set; }
        string Tag { get; set; }
        double TagChangeDeadBand { get; set; }
        bool IsOnTagChanged { get; set; }
        bool IsTimeFrequency { get; set; }
        bool IsTrigger { get; set; }
        object LastEngItem { get; set; }
        /// <summary>
        /// Decides whether the trigger calls for a save.
        /// </summary>
        bool EvaluateSaveTrigger();
    }
}
