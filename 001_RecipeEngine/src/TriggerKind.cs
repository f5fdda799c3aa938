namespace RecipeEngine;

/// <summary>
/// Which trigger of a recipe document raised an event (the event's Id): its TriggerLoad or its TriggerSave tag.
/// </summary>
public enum TriggerKind
{
    Load,
    Save
}
