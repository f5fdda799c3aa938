/*
 * Loads a driver assembly chosen by driver type, creates its runtime and configuration objects by
 * reflection, and switches the runtime into tag integration mode. It then copies document
 * properties into the configuration and invokes the driver's Connect, keeping an integer result in
 * connectResult. LoadDriverAssembly must run before Connect, because Connect returns quietly while
 * driverInstance or cachedState is null. The grid key handler lets Space flip checkboxes in the
 * first column of the selected cells. A printable key makes the selected cell start editing, and
 * what that does depends on the cell's column.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Controls;
using System.Data;
using Kernel.Helpers.Drivers;
using static Kernel.Helpers.Paths;
using ConfigSuite.ProjectSettings;
using Newtonsoft.Json;
using DriverEditor.Objects.Properties;
using static WPFHelpers.DataGridHelper;

namespace DriverEditor.Dialogs
{
    /// <summary>
    /// Логика взаимодействия для TagIntegrationDlg.xaml
    /// </summary>
    public partial class TagIntegrationDlg : Window
    {
        private bool LoadDriverAssembly(string selectedDriver)
        {
            // The file name is "SvDriver" plus the driver type, so type "Modbus" gives
            // SvDriverModbus.dll under InstallPath.
            string dllPath = Path.Combine(InstallPath, $"SvDriver{selectedDriver}.dll");
            if (!File.Exists(dllPath))
                return false;

            var asm = Assembly.LoadFile(dllPath);
            if (asm == null)
                return false;

            WriteArrayExpandLog($"Loaded driver dll path={dllPath} lastWrite={File.GetLastWriteTime(dllPath):yyyy-MM-dd HH:mm:ss.fff} assemblyVersion={asm.GetName().Version}");
            WriteTreeIntegrationLog($"Loaded driver dll driverType={selectedDriver} path={dllPath} lastWrite={File.GetLastWriteTime(dllPath):yyyy-MM-dd HH:mm:ss.fff} assemblyVersion={asm.GetName().Version}");
            // Both objects are created by full type name, and CreateInstance returns null when the
            // assembly lacks that type, which later makes Connect return early.
            driverInstance = asm.CreateInstance("SvDrivers.Runtime");
            cachedState = asm.CreateInstance("SvDrivers.Configuration");
            // Runs after driverInstance is assigned, since the method does nothing while it is
            // null.
            EnableTagIntegrationMode();
            return true;
        }

        private void EnableTagIntegrationMode()
        {
            if (driverInstance == null)
                return;

            try
            {
                // Only a SetTagIntegrationMode(bool) overload is used, and a driver without one is
                // left as it is and nothing is logged.
                var enableMethod = driverInstance.GetType().GetMethod("SetTagIntegrationMode", new[] { typeof(bool) });
                if (enableMethod != null)
                {
                    enableMethod.Invoke(driverInstance, new object[] { true });
                    WriteTreeIntegrationLog($"Enabled runtime tag integration mode driverType={NMEA2GNVLx}");
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed, so LoadDriverAssembly still returns true.
                WriteTreeIntegrationLog($"EnableRuntimeTagIntegrationMode failed driverType={NMEA2GNVLx} error={ex.Message}");
            }
        }

        private void Connect(List<DriverDocumentProperty> docProps)
        {
            if (driverInstance == null || cachedState == null)
                return;         

            foreach (var prop in docProps)
            {
                // Matching is case-insensitive on public instance properties, and document
                // properties with no match are skipped.
                var pi = cachedState.GetType().GetProperty(prop.Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                if (pi == null)
                    continue;

                // The text value is converted to the property's type, so "9600" becomes 9600 for
                // an int property, and a failed conversion throws out of Connect before the driver
                // is called.
                var converter = TypeDescriptor.GetConverter(pi.PropertyType);
                var propValue = converter.ConvertFromString(prop.Value);
                pi.SetValue(cachedState, propValue, null);
            }

            if (!string.IsNullOrEmpty(NMEA2GNVLx))
            {
                // Structures are set only when NMEA2GNVLx is non-empty and the check's first item
                // is true, and they are passed as a JSON string.
                var tuple = JsonHelper.CheckStructureInfo(JsonHelper.GetJsonDocByType(NMEA2GNVLx));
                if (tuple.Item1)
                {
                    var structs = ProjectSettingsHandler.DriverStructureConfig;
                    PropertyInfo pi = cachedState.GetType().GetProperty("Structures", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                    if (pi != null)
                    {
                        var v = JsonConvert.SerializeObject(structs);
                        pi.SetValue(cachedState, v, null);
                    }
                }
            }

            var args = new object[] { cachedState };
            var connectMethod = driverInstance.GetType().GetMethod("Connect");
            // Cleared first, so a failed call or a non-integer return leaves null instead of the
            // previous result.
            connectResult = null;
            try
            {
                var invokedResult = connectMethod.Invoke(driverInstance, args);
                // The return value is parsed from its text, so 0 gives 0 while a bool's "True"
                // fails to parse and leaves null.
                if (invokedResult != null && int.TryParse(invokedResult.ToString(), out var result))
                    connectResult = result;

                WriteTreeIntegrationLog($"Connect invoked driverType={NMEA2GNVLx} runtimeType={driverInstance.GetType().FullName} result={(connectResult?.ToString() ?? "<null>")}");
            }
            catch (Exception ex)
            {
                // Reflection wraps driver exceptions in TargetInvocationException, so the inner
                // one is logged, but throw rethrows the wrapper.
                var innerException = ex is TargetInvocationException && ex.InnerException != null
                    ? ex.InnerException
                    : ex;
                WriteTreeIntegrationLog($"Connect failed driverType={NMEA2GNVLx} runtimeType={driverInstance.GetType().FullName} error={innerException}");
                throw;
            }
        }

        private void ToggleCheckBoxInCell(DataGridCell cell)
        {
            if (cell == null)
                return;

            // Edit mode comes first so the editing template exists, and ApplyTemplate and
            // UpdateLayout then make its controls findable.
            cell.IsEditing = true;

            var cp = cell.Content as ContentPresenter;
            if (cp == null)
                return;

            cp.ApplyTemplate();
            cp.UpdateLayout();

            // Display index 0 holds a CheckBox, 1 a PhiTextBox and 2 a ComboBox, and other columns
            // only enter edit mode.
            if (cell.Column.DisplayIndex == 0)
            {
                var cb = WPFHelper.FindVisualChild<CheckBox>(cp);

                if (cb != null)
                    cb.IsChecked = !cb.IsChecked;
            }
            else if (cell.Column.DisplayIndex == 1)
            {
                var txt = WPFHelper.FindVisualChild<PhiTextBox>(cp);
                // An editor that already has focus keeps its caret, so the text is not reselected.
                if (txt != null && !txt.IsFocused)
                {
                    txt.Focus();
                    txt.SelectAll();
                }
            }
            else if (cell.Column.DisplayIndex == 2)
            {
                var cmb = WPFHelper.FindVisualChild<ComboBox>(cp);
                if (cmb != null)
                    cmb.IsDropDownOpen = true;
            }
        }

        private void OnGridPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Переключение по Space
            if (e.Key == Key.Space)
            {
                // Each selected first-column cell is flipped on its own, so a mixed selection
                // stays mixed but inverted.
                using (var enumer = dgItems.SelectedCells.GetEnumerator())
                {
                    while(enumer.MoveNext())
                    {
                        var cellInfo = enumer.Current;
                        if (cellInfo.Column == null || cellInfo.Column.DisplayIndex != 0)
                            continue;
                        
                        var r = cellInfo.Item as DataRowView;
                        if (r == null)
                            continue;

                        var cell = GetCell(dgItems, dgItems.Items.IndexOf(r), cellInfo.Column.DisplayIndex);
                        if (cell == null)
                            continue;

                        var cb = cell.Content as CheckBox;
                        if (cb != null)
                            cb.IsChecked = !cb.IsChecked;
                    }
                }
                // Marking Space handled keeps the grid's own Space handling from also running.
                e.Handled = true;
                return;
            }

            if (dgItems.SelectedCells.Count == 0)
                return;

            var selectedCell = dgItems.SelectedCells[0];
            var row = selectedCell.Item as DataRowView;
            if (row == null)
                return;

            // Only Ctrl alone or Alt alone stops here, because Ctrl+Shift does not equal either
            // value and goes on to the key check.
            if (Keyboard.Modifiers == ModifierKeys.Control || Keyboard.Modifiers == ModifierKeys.Alt)
                return;

            if (e.Key == Key.Delete)
                return;

            // The ranges cover digits and letters, the numpad keys through Divide, and the OEM
            // punctuation keys.
            bool isInputKey = e.Key >= Key.D0 && e.Key <= Key.Z
                || e.Key >= Key.NumPad0 && e.Key <= Key.Divide
                || e.Key >= Key.OemSemicolon && e.Key <= Key.OemBackslash;
            if (!isInputKey)
                return;

            int rowIndex = dgItems.Items.IndexOf(row);
            int colIndex = selectedCell.Column.DisplayIndex;
            if (rowIndex < 0 || colIndex < 0)
                return;

            var editCell = GetCell(dgItems, rowIndex, colIndex);
            // Cells already editing are skipped, so typing inside an editor does not trigger this
            // again, and a key in column 0 flips its checkbox.
            if (editCell != null && !editCell.IsEditing)
                ToggleCheckBoxInCell(editCell);
        }
    }
}
