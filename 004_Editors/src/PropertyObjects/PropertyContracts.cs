using System.Windows;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// A property of a tag shown in the property grid for one tag or for several at once: whether the selected tags
    /// share one value, and whether the property is a sample of a property rather than a plain value.
    /// </summary>
    public interface ICommonTagProperty
    {
        bool IsCommonPropertyEqual { get; set; }

        bool IsSampleProperty { get; set; }
    }

    /// <summary>A property the property grid shows enabled or disabled.</summary>
    public interface IPropertyEnabled
    {
        bool IsEnabled { get; set; }
    }

    /// <summary>A property the property grid shows or hides.</summary>
    public interface IPGVisibility
    {
        Visibility Visibility { get; set; }
    }

    /// <summary>Accepts (true) or refuses a new value of a ValidatedPropBool.</summary>
    public delegate bool AcceptValueBoolHandler(ValidatedPropBool sender, bool value);

    /// <summary>Accepts (true) or refuses a new value of a ValidatedPropEditInt; error receives the reason of a refusal.</summary>
    public delegate bool AcceptValueIntHandler(ValidatedPropEditInt sender, int value, ref string error);

    /// <summary>Accepts (true) or refuses a new value of a ValidatedPropEditDouble; error receives the reason of a refusal.</summary>
    public delegate bool AcceptValueDoubleHandler(ValidatedPropEditDouble sender, double? value, out string error);
}

namespace Editors
{
    /// <summary>An object with a page of the help: getIndex gives its key.</summary>
    public interface IHelpIndex
    {
        string getIndex();
    }
}
