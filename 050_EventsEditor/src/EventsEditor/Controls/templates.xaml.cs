/*
 * Code-behind for a resource dictionary of control templates, whose handlers are attached by the
 * generated connector. Pressing the template's button opens a modal LogicDlg seeded with the text
 * of a nearby PhiTextBox. When the dialog closes, an accepted result is written to that box's
 * Valor and its binding is marked valid or invalid. The box is kept in a field between the press
 * and the Closed handler. Date pickers get a fixed culture and the project's date format, and
 * expanders open when they become enabled.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Editors.Dialogs;
using Microsoft.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Controls;

namespace EventsEditor.Controls
{
    partial class Templates : ResourceDictionary
    {
        /// <summary>
        /// Loads the XAML, which also attaches the handlers below through the connector.
        /// </summary>
        public Templates()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Set on each button press and read by logicDlg_Closed, so it refers to the box from the
        /// latest press.
        /// </summary>
        private PhiTextBox mo_PhiTextBox;

        private void MultiComboBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is UIElement)
            {
                (sender as UIElement).Focus(); // haha: ahora funcia al 2do click... fast-fix
            }

            // Takes the first PhiTextBox among the visual children of the button's parent, so the
            // button and box must share that parent.
            this.mo_PhiTextBox = WPFHelper.FindVisualChild<PhiTextBox>((sender as System.Windows.Controls.Control).Parent as System.Windows.Media.Visual);

            LogicDlg logicDlg = new LogicDlg("Trigger")
            {
                SourceCode = this.mo_PhiTextBox.Text
            };

            logicDlg.Owner = Application.Current.MainWindow;
            logicDlg.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            // Subscribed before ShowDialog so the handler runs when the modal dialog closes.
            logicDlg.Closed += new EventHandler(logicDlg_Closed);
            logicDlg.ShowDialog();

            // Marks the press handled so the button does not process it further.
            e.Handled = true;
        }

        /// <summary>
        /// Attached to IsEnabledChanged: enabling an expander opens it, while disabling leaves it
        /// as it is.
        /// </summary>
        private void YesOrNoCheckBox_Loaded(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is Expander)
            {
                if ((sender as UIElement).IsEnabled)
                {
                    if ((sender as Expander).IsExpanded)
                        return;
                    else
                        (sender as Expander).IsExpanded = true;
                }
                else
                    return;
            }
        }

        private void logicDlg_Closed(object sender, EventArgs e)
        {
            BindingExpressionBase bindingExpressionBase;

            // Only an accepted dialog copies its source code into Valor; a cancelled one leaves
            // the value unchanged.
            if ((sender as LogicDlg).m_bDialogResult)
            {
                if ((object)this.mo_PhiTextBox != null)
                {                   
                    this.mo_PhiTextBox.Valor = (sender as LogicDlg).SourceCode;
                }
            }

            // Validation runs whether or not the dialog was accepted and depends only on
            // resultVerify.
            if (this.mo_PhiTextBox != null)
            {
                BindingExpression bindingExpression = System.Windows.Data.BindingOperations.GetBindingExpression(this.mo_PhiTextBox, PhiTextBox.ValorProperty);

                bindingExpressionBase = BindingOperations.GetBindingExpressionBase(this.mo_PhiTextBox, PhiTextBox.ValorProperty);

                ValidationError validationError = new ValidationError(new ExceptionValidationRule(), (object)bindingExpression);

                if ((sender as LogicDlg).resultVerify)
                    Validation.ClearInvalid(bindingExpressionBase);
                else
                    Validation.MarkInvalid(bindingExpressionBase, validationError);
            }
        }

        private void DatePicker_PreviewMouseDown(object sender, RoutedEventArgs e)
        {

        }

        private void DatePicker_Loaded(object sender, RoutedEventArgs e)
        {
            DateTimePicker dateTimePicker = (DateTimePicker)sender;
            // NO way to change the DateTime format. it uses CurrentCulture.
            // http://stackoverflow.com/questions/15302159/using-microsoft-windows-phone-toolkit-for-datetimepicker
            // http://wpftoolkit.codeplex.com/workitem/20814
            dateTimePicker.CultureInfo = new CultureInfo("en-US", false);
            // The culture is fixed to en-US, so names in the project format do not follow the
            // machine's culture.
            dateTimePicker.FormatString = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator;
            dateTimePicker.UpdateLayout();

            // quick n dirty
            DateTime? dt = dateTimePicker.Value;
            // Re-renders Text from Value with the same format and culture; a null Value leaves
            // Text untouched.
            if (dt.HasValue)
            {
                dateTimePicker.Text = dt.Value.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator, dateTimePicker.CultureInfo);
            }
        }
    }
}
