/*
 * Event handlers for a resource dictionary's templates: one copies a tag picker's typed text into
 * its TPNameTag when focus leaves, the other expands a collapsed expander when it becomes enabled.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlarmsEditor.Controls
{
    public partial class TemplateAlarmView : ResourceDictionary
    {
        private void TPNameBox_LostFocus(object sender, RoutedEventArgs e)
        {
            Editors.Controls.TagPicker TPNameBox = sender as Editors.Controls.TagPicker;

            if (TPNameBox != null)
            {
                TPNameBox.TPNameTag = TPNameBox.GetText();
            }
        }

        private void Expander_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is Expander)
            {
                if (!((Expander)sender).IsExpanded)
                {
                    if (((UIElement)sender).IsEnabled)
                        ((Expander)sender).IsExpanded = true;
                }
            }
        }
    }
}
