/*
 * Immutable event payload holding the value before and after a change, both fixed when it is
 * constructed.
 */
namespace WPFHelpers.CustomEventArgs;

public class ValueChangedEventArgs<T> : EventArgs
{
    private readonly T _oldValue;
    private readonly T _newValue;

    public T OldValue => _oldValue;

    public T NewValue => _newValue;

    public ValueChangedEventArgs(T oldValue, T newValue)
    {
        _oldValue = oldValue;
        _newValue = newValue;
    }
}
