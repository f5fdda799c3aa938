/*
 * Edits a copy of an alarm enumeration: its name, its list of items with values, and whether
 * integer values are shown in hex. The constructor copies the items into an observable collection
 * bound to the grid and keeps one blank row at the end. Each edit of the value column rewrites
 * integers into the current base and rejects text that is not numeric. OK checks a changed name
 * through the static event, then writes the name, the non-blank items and the hex flag back to the
 * copy, which callers read through AlarmEnumeration. While a text box has focus, it publishes a
 * tag autocomplete dictionary in ConfigHelper.
 */
using ConfigSuite.AttributeHelper;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Kernel.Alarm;
using Kernel.Collections;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using WPFHelpers.Controls;

namespace WPFHelpers.Dialogs
{
    public partial class AlarmConfigDlg: Window
    {
        /// <summary>
        /// True while hex display is on. It is set by the checkbox handlers, steers the conversion
        /// in DgAlarms_CellEditEnding, and is saved as IntAsHex on OK.
        /// </summary>
        bool intBase = false;
        public delegate bool CannAddAlarmEnumeration(string newName);

        /// <summary>
        /// Static, so it is shared by every dialog instance. Handlers return whether a proposed new
        /// name may be used.
        /// </summary>
        public static event CannAddAlarmEnumeration CannAddAlarmEnumerationNameEvent;

        /// <summary>
        /// Does nothing while the application is being validated. Otherwise it first removes any
        /// subscribed delegate whose Method matches handler's, whatever its target, so the same
        /// method ends up subscribed once.
        /// </summary>
        public void RegisterCanAddAlarmEnumerationName(CannAddAlarmEnumeration handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
                return;

            if (CannAddAlarmEnumerationNameEvent == null)
            {
                CannAddAlarmEnumerationNameEvent += handler;
                return;
            }
            
            UnregisterCanAddAlarmEnumerationNameEvent(handler);            
            CannAddAlarmEnumerationNameEvent += handler;
        }

        public void UnregisterCanAddAlarmEnumerationNameEvent(CannAddAlarmEnumeration handler)
        {
            if (CannAddAlarmEnumerationNameEvent == null)
            {
                return;
            }
            else
            {
                // Works over a snapshot of the invocation list, so removing delegates from the
                // event does not disturb the loop.
                Delegate[] itemsDelegate = CannAddAlarmEnumerationNameEvent.GetInvocationList();
                for (int i = 0; i < itemsDelegate.Length; i++)
                {
                    Delegate item = itemsDelegate[i];
                    if (item.Method == handler.Method)
                    {
                        CannAddAlarmEnumerationNameEvent -= (CannAddAlarmEnumeration)item;
                    }
                }
            }
        }

        /// <summary>
        /// Working copies bound to the grid. The last row is normally a blank placeholder for new
        /// input.
        /// </summary>
        PHIObservableCollection<AlarmEnumerationConfig> m_items;

        /// <summary>
        /// Built lazily on the first text box focus and reused after that.
        /// </summary>
        Dictionary<string, string> m_autoCompleteTags;

        public AlarmEnumeration AlarmEnumeration
        {
            get { return m_alarmEnumeration; }
        }

        private AlarmEnumeration m_alarmEnumeration;

        public AlarmConfigDlg(AlarmEnumeration alarmEnumeration)
        {
            InitializeComponent();
            // The dialog edits what Clone returns, and the items are cloned again below. The grid
            // therefore changes these copies, and callers read the result through
            // AlarmEnumeration.
            m_alarmEnumeration = alarmEnumeration.Clone();

            tbName.Text = m_alarmEnumeration.Name;

            m_items = new PHIObservableCollection<AlarmEnumerationConfig>();
            foreach (var item in m_alarmEnumeration.Items)
            {
                m_items.Add(item.Clone());
            }
            dgAlarms.ItemsSource = m_items;
            // Makes sure a blank row is available for typing a new entry.
            TryAddNewItem();
            dgAlarms.CellEditEnding += DgAlarms_CellEditEnding;
            intAsHexCheckBox.IsChecked = m_alarmEnumeration.IntAsHex;
        }

        private void DgAlarms_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Only the column whose header equals the localized value title is normalized.
            if (!e.Column.Header.Equals(StringTable.AlarmConfigDlg_Value))
                return;

            AlarmEnumerationConfig item = dgAlarms.CurrentCell.Item as AlarmEnumerationConfig;
            if (item == null)
                return;
            int index = m_items.IndexOf(item);
            if (index < 0)
                return;
            // Gets the row's first-column cell, whose editing state is ended at the bottom of this
            // method.
            DataGridCell cell = DataGridHelper.GetCell(dgAlarms, index, 0);
            if (cell == null)
                return;

            TextBox val = e.EditingElement as TextBox;
            if (val == null)
                return;
            string str = val.Text.Trim();           
            if (!string.IsNullOrWhiteSpace(str))
            {
                // A hex form is tried only when decimal parsing fails, and the "0x" prefix matches
                // in any case. Example: with intBase true, "255" becomes "0xFF"; with intBase
                // false, "0x1F" becomes "31".
                bool isBase10 = int.TryParse(str, out int intValue);
                bool isBase16 = !isBase10 && str.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase) &&
                                int.TryParse(str.Substring(2), NumberStyles.HexNumber, null, out intValue);

                if (isBase10 && intBase)
                    val.Text = "0x" + intValue.ToString("X");

                if (isBase16 && intBase == false)
                    val.Text = intValue.ToString();

                // Text that is neither an integer nor a double, such as "abc", is cleared and a
                // warning is shown. A double such as "1.5" is left as typed.
                if (!isBase10 && !isBase16 && !double.TryParse(str, out double doubleValue))
                {
                    // invalid value input
                    val.Text = string.Empty;
                    MessageBox.Show(StringTable.AlarmConfigDlg_InvalidValue_Description, StringTable.AlarmConfigDlg_InvalidValue_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

            // Ends editing, then appends a new blank row if the edited row was the last one and
            // now has a value.
            cell.IsEditing = false;
            TryAddNewItem();
        }

        public void TryAddNewItem()
        {
            // Adds a row only when the list is empty or its last row has a value, so repeated
            // calls do not stack blank rows.
            if (m_items.Count == 0 || !m_items[m_items.Count - 1].IsEmptyValue())
            {
                m_items.Add(AlarmEnumerationConfig.Deserialize(""));
                dgAlarms.ScrollIntoView(m_items[m_items.Count - 1]);
            }
        }

        /// <summary>
        /// Removes the row of the current cell, which may be the blank row. A later cell edit adds
        /// it back.
        /// </summary>
        private void btDeleteRow_Click(object sender, RoutedEventArgs e)
        {
            AlarmEnumerationConfig item = dgAlarms.CurrentCell.Item as AlarmEnumerationConfig;
            if (item == null)
                return;

            int index = m_items.IndexOf(item);
            if (index >= 0)
                m_items.RemoveAt(index);
        }

        private void btOk_Click(object sender, RoutedEventArgs e)
        {
            if (!validateName())
                return;

            m_alarmEnumeration.Name = tbName.Text;
            // Blank rows, including the trailing placeholder, are dropped from the saved items.
            m_alarmEnumeration.Items = new List<AlarmEnumerationConfig>(m_items.Where(x => !x.IsEmptyValue()).ToList());
            m_alarmEnumeration.IntAsHex = intBase;
            DialogResult = true;
            dgAlarms.CellEditEnding -= DgAlarms_CellEditEnding;
        }

        private void btCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            dgAlarms.CellEditEnding -= DgAlarms_CellEditEnding;
        }

        /// <summary>
        /// An unchanged name passes without asking. A changed name needs a handler that returns
        /// true, so with no subscribers it is always rejected. With several subscribers, the
        /// delegate call returns only the last handler's result.
        /// </summary>
        private bool validateName()
        {
            if(m_alarmEnumeration.Name != tbName.Text)
            {
                bool isOK = false;
                var handler = CannAddAlarmEnumerationNameEvent;
                if(handler != null)
                {
                    isOK = handler(tbName.Text);
                }
                if (!isOK)
                {
                    CustomMessageBox.Show(StringTable.AlarmConfigDlg_Error_Name, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Rewrites each decimal integer value as uppercase hex, for example "10" to "0xA". Values
        /// that are already hex, or are non-integer numbers, stay as they are.
        /// </summary>
        private void intAsHexCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            intBase = true;
            for (int i = 0; i < m_items.Count; i++)
            {
                AlarmEnumerationConfig item = m_items[i];
                if (string.IsNullOrWhiteSpace(item.Value))
                    continue;

                if (int.TryParse(item.Value, out int intValue))
                    item.Value = "0x" + intValue.ToString("X");
            }
        }

        /// <summary>
        /// Rewrites each "0x" value back to decimal, for example "0xff" to "255". A bare "0x" or an
        /// unparsable hex body is left unchanged.
        /// </summary>
        private void intAsHexCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            intBase = false;
            for (int i = 0; i < m_items.Count; i++)
            {
                AlarmEnumerationConfig item = m_items[i];
                string value = item.Value;
                if (string.IsNullOrWhiteSpace(value))
                    continue;
                if (!value.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
                    continue;

                value = value.Substring(2);
                if (string.IsNullOrWhiteSpace(value))
                    continue;

                if (int.TryParse(value, NumberStyles.HexNumber, null, out int intValue))
                    item.Value = intValue.ToString();
            }
        }

        /// <summary>
        /// When editing starts in the column at display index 1, focus moves into that cell's text
        /// box.
        /// </summary>
        private void DgAlarms_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if (sender != null)
            {
                DataGridFix dg = sender as DataGridFix;
                if (dg != null)
                {
                    if (dg.CurrentColumn != null)
                    {

                        if (dg.CurrentColumn.DisplayIndex == 1)
                        {
                            var cell = DataGridHelper.GetCell(dg, dg.Items.IndexOf(dg.CurrentItem), dg.CurrentColumn.DisplayIndex);
                            if (cell != null)
                            {
                                focusCell(cell);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setting IsEditing applies the editing template. Forcing the template and the layout
        /// makes the PhiTextBox visual child exist before it is searched for, focused and fully
        /// selected.
        /// </summary>
        private static void focusCell(DataGridCell cell)
        {
            //trip the BeginEdit so template can be applied
            cell.IsEditing = true;

            //get underlying TextBox
            ContentPresenter presenter = cell.Content as ContentPresenter;
            presenter.ApplyTemplate();
            presenter.UpdateLayout();
            var targetElement = WPFHelper.FindVisualChild<PhiTextBox>(presenter);

            if (targetElement != null)
            {
                //set focus
                if (!targetElement.IsFocused)
                {
                    targetElement.Focus();
                    targetElement.SelectAll();
                }
            }
        }

        private void MessagePhiTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            PhiTextBox tbx = sender as PhiTextBox;
            if (tbx == null)
                return;
            // Deferred to Loaded priority so the inner ACBox text box exists before it gets its
            // fixed 23-unit height, vertical centering and horizontal padding.
            tbx.Dispatcher.BeginInvoke((Action) delegate
            {
                TextBox uiobject = tbx.ACBox?.TextBox;
                if (uiobject == null)
                    return;
                uiobject.Height = 23.0;
                uiobject.VerticalContentAlignment = VerticalAlignment.Center;
                uiobject.VerticalAlignment = VerticalAlignment.Center;
                uiobject.Margin = new Thickness(0.0);
                uiobject.Padding = new Thickness(4.0, 0.0, 4.0, 0.0);
            }, DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Returns the names of the public instance properties typed ITagProperty whose
        /// ShowOnTagViewer attribute, inherited attributes included, has Show set to true.
        /// </summary>
        private List<string> getNumericProperiesThatShow(Type type)
        {
            List<string> list = new List<string>();

            IEnumerable<PropertyInfo> selectPropertyInfos = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo pInfo in selectPropertyInfos)
            {
                if (pInfo.PropertyType == typeof(ITagProperty))
                {
                    var SOTV_Attr = AttibuteHelpers.GetCustomAttribute<ShowOnTagViewerAttribute>(type, pInfo, true);
                    if ((SOTV_Attr != null) && (SOTV_Attr.Show == true))
                    {
                        list.Add(pInfo.Name);
                    }
                }
            }
            return list;
        }

        private void PhiTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (m_autoCompleteTags == null)
            {
                // Holds "Value" plus the shown properties of TagNumeric and TagBool, each mapped
                // to "Generic". Names found on both types are added once.
                m_autoCompleteTags = new Dictionary<string, string> { { "Value", "Generic" } };

                foreach (string property in getNumericProperiesThatShow(typeof(TagNumeric)))
                {
                    if (m_autoCompleteTags.ContainsKey(property))
                        continue;
                    m_autoCompleteTags.Add(property, "Generic");
                }

                foreach (string property in getNumericProperiesThatShow(typeof(TagBool)))
                {
                    if (!m_autoCompleteTags.ContainsKey(property))
                    {
                        m_autoCompleteTags.Add(property, "Generic");
                    }
                }
            }

            // Publishes the suggestions through the static ConfigHelper setting for as long as
            // this box has focus.
            ConfigHelper.AutoCompleteScreenTags = m_autoCompleteTags;
        }

        private void PhiTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // When focus leaves, the shared setting is replaced with an empty dictionary, so these
            // suggestions no longer apply.
            ConfigHelper.AutoCompleteScreenTags = new Dictionary<string, string>();
        }
    }
}
