/*
 * Kinds of change an engine event can report.
 */
namespace Kernel.Helpers
{
    public enum EngineEventTypes
    { 
        ItemChanged,
        ValueChanged,
        EnableChanged,
        TriggerChanged,
        ItemAddedRemoved,
        FrequencyChanged
    }
}
