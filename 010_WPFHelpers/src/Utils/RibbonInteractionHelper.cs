/*
 * Decides when an inline picker should close as focus moves, and reads display labels from
 * commands, both using reflection instead of compile-time types. IsRibbonSurfaceElement walks a
 * type's base chain and checks type and namespace names. ShouldCloseInlinePicker calls it first,
 * then applies its control-specific rules. GetCommandLabel walks the command's type chain looking
 * for a string label property.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace WPFHelpers.Utils;

public static class RibbonInteractionHelper
{
    public static bool IsRibbonSurfaceElement(object? element)
    {
        Type? current = element?.GetType();

        //This assembly has no ribbon reference, so name checks replace `is RibbonControl`.
        while (current != null)
        {
            string typeName = current.Name;
            string namespaceName = current.Namespace ?? string.Empty;

            // A match needs both a ribbon-like type or namespace name and an IInputElement type.
            // For example, a control class named RibbonTab returns true, but a plain model class
            // named RibbonSettings does not.
            if ((typeName.Contains("Ribbon", StringComparison.OrdinalIgnoreCase) ||
                namespaceName.Contains(".Ribbon", StringComparison.OrdinalIgnoreCase) ||
                namespaceName.StartsWith("Fluent", StringComparison.OrdinalIgnoreCase)) &&
                typeof(IInputElement).IsAssignableFrom(current))
            {
                return true;
            }

            // Base types are checked too, so a subclass of a ribbon control still matches; the
            // loop ends after object, whose BaseType is null.
            current = current.BaseType;
        }

        return false;
    }

    public static bool ShouldCloseInlinePicker(
        IInputElement? newFocus,
        object? originalSource,
        bool isPickerMouseOver,
        bool allowPlusButton = false)
    {
        // Losing focus to nothing keeps the picker open.
        if (newFocus is null)
        {
            return false;
        }

        if (IsRibbonSurfaceElement(newFocus))
        {
            return true;
        }

        if (newFocus is Button button)
        {
            // Only a button whose content's string form is exactly "+" counts, and only when
            // allowPlusButton is set; other buttons close the picker only under the mouse.
            if (allowPlusButton && string.Equals(button.Content?.ToString(), "+", StringComparison.Ordinal))
            {
                return true;
            }

            if (isPickerMouseOver)
            {
                return true;
            }
        }

        if (newFocus is TextBox && isPickerMouseOver)
        {
            return true;
        }

        if (newFocus is ToggleButton)
        {
            return true;
        }

        // A ScrollViewer taking focus closes the picker only when the event came from a
        // ListBoxItem or TextBox.
        if (newFocus is ScrollViewer)
        {
            if (originalSource is ListBoxItem)
            {
                return true;
            }

            if (originalSource is TextBox)
            {
                return true;
            }
        }

        return false;
    }

    public static string? GetCommandLabel(ICommand? command)
    {
        if (command is null)
        {
            return null;
        }

        Type? type = command.GetType();
        PropertyInfo? headerProperty = null;

        // At each level the first public property found among LabelTitle, Header and Text is used
        // only if it is a string, so a non-string LabelTitle hides Header and Text there.
        while (type != null)
        {
            headerProperty = type.GetProperty("LabelTitle", BindingFlags.Instance | BindingFlags.Public);
            if (headerProperty == null)
            {
                headerProperty = type.GetProperty("Header", BindingFlags.Instance | BindingFlags.Public);
            }

            if (headerProperty == null)
            {
                headerProperty = type.GetProperty("Text", BindingFlags.Instance | BindingFlags.Public);
            }

            Type? propertyType = headerProperty?.PropertyType;
            if (propertyType == typeof(string))
            {
                return headerProperty?.GetValue(command) as string;
            }

            type = type.BaseType;
        }

        return null;
    }
}
