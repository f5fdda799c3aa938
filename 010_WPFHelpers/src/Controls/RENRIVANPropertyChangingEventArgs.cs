/*
 * Extends PropertyChangingEventArgs with a sub-property name, the child object involved and a
 * change kind, which defaults to "Changed"; the three string constants give the kinds a handler
 * can compare against.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WPFHelpers.Controls;

/// <summary>
/// Adds addition functionality for the PropertyChanging event
/// </summary>
public class RENRIVANPropertyChangingEventArgs : PropertyChangingEventArgs
{
    public const string PROP_CHANGING_ADD = "Add";
    public const string PROP_CHANGING_REMOVE = "Remove";
    public const string PROP_CHANGING_CHANGING = "Changed";

    string _subPropertyName, _changingType;
    object _childObject;

    public RENRIVANPropertyChangingEventArgs(string propertyName, string subPropertyName, object childObject, string changingType = PROP_CHANGING_CHANGING): base(propertyName)
    {
        // These empty defaults are overwritten just below, so the properties hold whatever the
        // caller passed, null included.
        _subPropertyName = "";
        _changingType = "";

        _subPropertyName = subPropertyName;
        _childObject = childObject;
        _changingType = changingType;
    }

    public string SubPropertyName => _subPropertyName;

    public object ChildObject => _childObject;

    public string ChangingType => _changingType;
}
