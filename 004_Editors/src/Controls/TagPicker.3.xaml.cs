/*
 * Selects the whole text of a TextBox when it gets focus or is first clicked, and exposes
 * field-backed properties for the tag picker. Most setters report changes through Notify with the
 * property name, so bindings refresh. The automation id for the tag name box is built from this
 * control's identity, and a static method passes a tag dictionary to whatever handler tHppiOp3E3
 * holds.
 */
using Kernel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using WPFHelpers;

namespace Editors.Controls
{
    /// <summary>
    ///     Interaction logic for TagPicker.xaml
    /// </summary>
    public partial class TagPicker : System.Windows.Controls.UserControl, System.ComponentModel.IDataErrorInfo, System.ComponentModel.INotifyPropertyChanged
    {
        private static void SelectAllText(object sender, RoutedEventArgs e)
        {
            // Only acts when the event came from a TextBox; other sources are ignored.
            TextBox textBox = e.OriginalSource as TextBox;
            if (textBox != null)
                textBox.SelectAll();
        }

        private static void SelectivelyIgnoreMouseButton(object sender, RoutedEventArgs e)
        {
            DependencyObject parent = GetParentTextBox(e.OriginalSource);
            if (parent == null)
                return;

            TextBox textBox = (TextBox)parent;
            // A click on an unfocused box focuses it and selects all; marking it handled stops the
            // same click from placing the caret and clearing the selection.
            if (!textBox.IsKeyboardFocusWithin)
            {
                textBox.Focus();
                textBox.SelectAll();
                e.Handled = true;
            }
        }

        private static DependencyObject GetParentTextBox(object source)
        {
            // Returns null when the source is not a UIElement or has no TextBox ancestor in the
            // visual tree.
            DependencyObject parent = source as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);
            return parent;
        }

        public void LoadValueToSet()
        {
            NameTag = UfcpquUJx2;
        }

        private string TagNameAutomationId
        {
            get
            {
                // With Name "tp1" and ptbTagName named "ptbTagName" this gives "tp1ptbTagName"; a
                // non-empty AutomationId replaces the "tp1" prefix.
                string id = string.Concat(Name, ptbTagName.Name);
                string automationId = GetValue(AutomationProperties.AutomationIdProperty) as string;
                if (!string.IsNullOrEmpty(automationId))
                    id = string.Concat(automationId, ptbTagName.Name);
                return id;
            }
        }

        private void UpdateScreenTagsDic(Dictionary<string, string> dic)
        {
            ScreenTagsDictionary = dic;
        }

        public static void RaiseEvent(Dictionary<string, string> dic)
        {
            // Does nothing when no handler is attached.
            if (tHppiOp3E3 != null)
                tHppiOp3E3(dic);
        }

        public Visibility ButtonVisibility
        {
            get
            {
                return AUlplwSW5t;
            }
            set
            {
                // Notifies on every set, even when the value is unchanged.
                AUlplwSW5t = value;
                Notify("ButtonVisibility");
            }
        }

        public string Type
        {
            get
            {
                return CsIp5LtijJ;
            }
            set
            {
                // Only a changed value is stored, copied into TPType and notified.
                if (CsIp5LtijJ != value)
                {
                    CsIp5LtijJ = value;
                    TPType = CsIp5LtijJ;
                    Notify("Type");
                }
            }
        }

        public string ErrorMessage
        {
            get
            {
                return GSnp6aq5k5;
            }
        }

        public bool IsPasting
        {
            get
            {
                return D8FpRFO5vu;
            }
            set
            {
                // Unlike the other setters, this raises no change notification.
                if (D8FpRFO5vu != value)
                    D8FpRFO5vu = value;
            }
        }
    }
}
