/*
 * Chooses the WPF DataTemplate for each cell of a data grid that lists tag viewer rows, with each
 * template supplied through a settable property, usually from XAML. The choice comes from the
 * row's property name first and then from the runtime type of its value, with Generic as the
 * fallback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Kernel;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.Tag;

namespace Editors.Controls
{
    public class TagViewerDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Generic { get; set; }

        public DataTemplate ReadOnly { get; set; }

        public DataTemplate TagProperty { get; set; }

        public DataTemplate TagPropertyBool { get; set; }

        public DataTemplate TagPropertyComm { get; set; }

        public DataTemplate TagManager { get; set; }

        public DataTemplate LimitAlarm { get; set; }

        public DataTemplate DeviationAlarm { get; set; }

        public DataTemplate WatchDogAlarm { get; set; }

        public DataTemplate FreezeAlarm { get; set; }

        public DataTemplate BooleanAlarm { get; set; }

        public DataTemplate CommUri { get; set; }

        public DataTemplate Bool { get; set; }

        public DataTemplate Null { get; set; }

        public DataTemplate TagNameProperty { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The row comes from the DataContext of the DataGridCell that hosts the presenter, not
            // from item; if that context is not a TagViewerItem, the method returns Generic.
            TagViewerItem tagViewerItem = ((container as ContentPresenter).Parent as DataGridCell).DataContext as TagViewerItem;
            if (tagViewerItem != null)
            {
                // These three property names always get ReadOnly whatever their value, because
                // this test runs before any type test.
                if (tagViewerItem.Property.CompareTo("Type") == 0 || tagViewerItem.Property.CompareTo("StringType") == 0 || tagViewerItem.Property.CompareTo("AtomicName") == 0)
                {
                    return ReadOnly;
                }
                // The checks run in order and the first match wins, so a value that could pass
                // more than one test gets the earlier template.
                if (tagViewerItem.Value is Kernel.Tag.TagNameProperty)
                {
                    return TagNameProperty;
                }
                if (tagViewerItem.Value is Kernel.Tag.TagProperty)
                {
                    // A Boolean tag property gets TagPropertyBool even when its row is named
                    // "Comm".
                    if (((Kernel.Tag.TagProperty)tagViewerItem.Value).Type == EnumTagType.Boolean)
                    {
                        return TagPropertyBool;
                    }
                    if (tagViewerItem.Property.CompareTo("Comm") == 0)
                    {
                        return TagPropertyComm;
                    }
                    return TagProperty;
                }
                if (tagViewerItem.Value is Kernel.Tag.TagManager)
                {
                    return TagManager;
                }
                if (tagViewerItem.Value is Kernel.Alarm.LimitAlarm)
                {
                    return LimitAlarm;
                }
                if (tagViewerItem.Value is Kernel.Alarm.FreezeAlarm)
                {
                    return FreezeAlarm;
                }
                if (tagViewerItem.Value is Kernel.Alarm.DeviationAlarm)
                {
                    return DeviationAlarm;
                }
                if (tagViewerItem.Value is Kernel.Alarm.WatchDogAlarm)
                {
                    return WatchDogAlarm;
                }
                if (tagViewerItem.Value is Kernel.Alarm.BooleanAlarm)
                {
                    return BooleanAlarm;
                }
                if (tagViewerItem.Value is CommURI)
                {
                    return CommUri;
                }
                // A boxed bool value, such as true, matches here and gets the Bool template.
                if (tagViewerItem.Value is bool)
                {
                    return Bool;
                }
                // A null value fails every `is` test above, so it reaches this check and gets the
                // Null template.
                if (tagViewerItem.Value == null)
                {
                    return Null;
                }
            }
            // Reached for any value type not listed above, such as a string.
            return Generic;
        }

        /// <summary>
        /// XAML needs a public parameterless constructor to create the selector as a resource.
        /// </summary>
        public TagViewerDataTemplateSelector()
        {
        }
    }
}
