/*
 * Extends standard property-change event data with a sub-property name, an affected child object
 * and a change-kind string.
 */
using System.ComponentModel;

namespace WPFHelpers.Controls;

public class PHIPropertyChangedEventArgs : PropertyChangedEventArgs
{
    /// <summary>
    /// Suggested values for ChangedType; the constructor accepts any string and does not check it
    /// against these.
    /// </summary>
    public const string PROP_CHANGED_ADD = "Add";
    public const string PROP_CHANGED_REMOVE = "Remove";
    public const string PROP_CHANGED_CHANGED = "Changed";
    private string subPropertyName;
    private object childObject;
    private string changedType;

    /// <summary>
    /// When changedType is omitted it becomes "Changed". The empty-string assignments are
    /// overwritten at once, so each field ends up holding the passed argument, null included.
    /// </summary>
    public PHIPropertyChangedEventArgs(string propertyName, string subPropertyName, object childObject, string changedType = PROP_CHANGED_CHANGED) : base(propertyName)
    {
        this.subPropertyName = "";
        this.changedType = "";
        this.childObject = childObject;
        this.changedType = changedType;
        this.subPropertyName = subPropertyName;
    }

    public string SubPropertyName
    {
        get
        {
            return this.subPropertyName;
        }
    }

    public object ChildObject
    {
        get
        {
            return this.childObject;
        }
    }

    public string ChangedType
    {
        get
        {
            return this.changedType;
        }
    }
}
