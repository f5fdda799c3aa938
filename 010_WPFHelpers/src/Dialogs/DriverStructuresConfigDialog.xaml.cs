/*
 * Loads the project's driver structure definitions into an editable list, lets the user add, edit,
 * remove, import and export them, and writes them back to the project settings when confirmed.
 * Each structure is held twice, as an object in DriverStructures and as its name in Names, and
 * every change updates both at the same index so the list box selection maps straight to the
 * object. Add and Edit open a child dialog, pass it the sizes of structures usable as member
 * types, and register CanAddDriverStructure as its name check. After an edit that changes a
 * structure's size, the lengths and offsets of structures that contain it are recomputed. The
 * _modified flag drives the save prompt shown on closing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Microsoft.Win32;
using WPFHelpers.MockHelper;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// Interaction logic for DriverStructuresConfigDialog.xaml
    /// </summary>
    public partial class DriverStructuresConfigDialog : Window, IDisposable
    {
        #region Construtor

        /// <summary>
        /// Loads each saved string from the project settings, skipping any that fail to
        /// deserialize, and fills both lists in the same order.
        /// </summary>
        public DriverStructuresConfigDialog()
        {
            DriverStructures = new List<DriverStructure>();
            Names = new ObservableCollection<string>();
            // Keyed by GetHashCode widened to long, holding the name the structure had when
            // loaded; Edit_Click moves an entry to the new hash so the first name survives a
            // rename.
            MapNameToHashCode = new Dictionary<long, string>(); // used to consistence the validations. used in case of rename structures.

            Closing += Dialog_Closing;
            
            InitializeComponent();

            foreach (var item in ProjectSettingsHandler.DriverStructureConfig)
            {
                DriverStructure structure = DriverStructure.Deserialize(item);
                if (structure != null)
                {
                    DriverStructures.Add(structure);
                    Names.Add(structure.Name);

                    if (!MapNameToHashCode.ContainsKey(structure.GetHashCode()))
                        MapNameToHashCode.Add(structure.GetHashCode(), structure.Name);
                }
            }

            // Runs before ItemsSource is set, so nothing is selected yet and the property panel
            // starts hidden.
            List_Change(null, null);
            lbItens.ItemsSource = Names;
        }

        #endregion Construtor

        #region Events

        /// <summary>
        /// Closing is not cancelled: answering No drops unsaved changes, and Yes saves through
        /// Ok_Click before the window closes.
        /// </summary>
        private void Dialog_Closing(object sender, CancelEventArgs e)
        {
            if (_modified)
            {
                if (Mock.notification.Show(this, StringTable.SaveChanges_Dlg, StringTable.Notification,
                        MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    Ok_Click(null, null);
                }
            }
        }

        /// <summary>
        /// The child dialog gets every existing structure's name and length as candidate member
        /// types; Dictionary.Add throws if two structures share a name.
        /// </summary>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            Dictionary<string, int> names = new Dictionary<string, int>();

            foreach (var str in DriverStructures)
                names.Add(str.Name, str.GetStructureLength());

            DriverStructureConfigDialog frm = new DriverStructureConfigDialog(new DriverStructure(), names)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            // The name check is registered only while the child dialog is open and removed right
            // after it returns, whatever the result.
            frm.RegisterCheckDriverStructureName(CanAddDriverStructure);

            bool? dr = frm.ShowDialog();

            frm.UnregisterCheckDriverStructureName(CanAddDriverStructure);

            if (dr == null)
                return;

            if (!dr.Value)
                return;

            // Appending to both lists together keeps their indices aligned.
            DriverStructures.Add(frm.DriverStructure);
            Names.Add(frm.DriverStructure.Name);

            if (_modified == false)
                _modified = true;
        }

        /// <summary>
        /// The edited object is found by the selected name, while the replacement is written at the
        /// selected index; both point to the same entry because the lists are kept in step.
        /// </summary>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            int sel = lbItens.SelectedIndex;

            if (lbItens.SelectedItem == null)
                return;

            if (sel < 0)
                return;

            DriverStructure str = DriverStructures.FirstOrDefault(a => a.Name == lbItens.SelectedItem.ToString());

            if (str == null)
                return;

            Dictionary<string, int> names = new Dictionary<string, int>();

            foreach (var item in DriverStructures)
            {
                if (item.Name == str.Name)
                    continue;

                // Structures that already contain the edited one, directly or through nesting, are
                // left out so it cannot be given a member type that contains itself, which would
                // form a cycle.
                if (!DependsOf(item, str.Name))
                    names.Add(item.Name, item.GetStructureLength());
            }

            DriverStructureConfigDialog frm = new DriverStructureConfigDialog(str, names)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            frm.RegisterCheckDriverStructureName(CanAddDriverStructure);

            bool? dr = frm.ShowDialog();

            frm.UnregisterCheckDriverStructureName(CanAddDriverStructure);

            if (dr == null)
                return;

            if (!dr.Value)
                return;

            var driverStructure = frm.DriverStructure;

            int length = driverStructure.GetStructureLength();

            // Only a change in total length forces the containing structures to be recomputed
            // below.
            var chg = DriverStructures[sel].GetStructureLength() != length;

            DriverStructures[sel] = driverStructure;
            Names[sel] = driverStructure.Name;

            // Re-keys the rename map to the new object's hash but keeps the name first loaded.
            if (MapNameToHashCode.TryGetValue(str.GetHashCode(), out var sName))
            {
                MapNameToHashCode.Remove(str.GetHashCode());
                MapNameToHashCode.Add(driverStructure.GetHashCode(), sName);
            }

            if (chg)
            {
                // Collects every structure that contains the edited one at any depth, since a size
                // change ripples up through each level of nesting.
                List<DriverStructure> dependents = new List<DriverStructure>();

                foreach (var item in DriverStructures)
                {
                    if (ReferenceEquals(item, driverStructure))
                        continue;

                    if (DependsOf(item, driverStructure.Name))
                        dependents.Add(item);
                }

                // Resolves dependents bottom-up: a structure is finished only once none of its
                // member types is still pending. Example: A contains B and B contains E (edited);
                // in the first pass A waits on B while B takes E's new length, so A finishes in
                // the second pass. The 16-pass limit stops cycles or deeper nesting from looping
                // forever; whatever is still pending keeps its old offsets.
                for (int pass = 0; pass < 16 && dependents.Count > 0; pass++)
                {
                    // Iterates over a copy because finished items are removed from dependents
                    // inside the loop.
                    foreach (var item in dependents.ToList())
                    {
                        bool resolved = true;

                        foreach (var cItem in item.Items)
                        {
                            if (cItem.PlcType == driverStructure.Name)
                            {
                                cItem.Length = length;
                                continue;
                            }

                            var devstruct = DriverStructures.FirstOrDefault(a => a.Name == cItem.PlcType);

                            if (devstruct == null)
                                continue;

                            // A member whose type is still pending cannot take its final length
                            // yet, so the whole structure is retried in a later pass.
                            if (dependents.Contains(devstruct))
                                resolved = false;
                            else
                                cItem.Length = devstruct.GetStructureLength();
                        }

                        if (!resolved)
                            continue;

                        dependents.Remove(item);

                        // Packs members one after another from offset 0, but only for structures
                        // without a fixed ByteSize; those keep their stored offsets while the
                        // running total is still advanced.
                        int offset = 0;

                        foreach (var cItem in item.Items)
                        {
                            if (item.ByteSize == null)
                                cItem.Offset = offset;

                            offset += cItem.GetItemLength();
                        }
                    }
                }
            }

            if (_modified == false)
                _modified = true;
        }

        /// <summary>
        /// Removes by index from both lists; structures that still use the removed one as a member
        /// type are left unchanged.
        /// </summary>
        private void Remove_Click(object sender, RoutedEventArgs e)
        {
            int sel = lbItens.SelectedIndex;

            if (sel < 0)
                return;

            DriverStructures.RemoveAt(sel);
            Names.RemoveAt(sel);

            if (_modified == false)
                _modified = true;
        }

        /// <summary>
        /// Searches members recursively by type name. Example: DependsOf(A, "E") where A has a
        /// member of type B and B a member of type E matches at depth 1. Types that name no listed
        /// structure end the search for that member, and from depth 16 only direct matches are
        /// checked.
        /// </summary>
        public bool DependsOf(DriverStructure structure, string name, int depth = 0)
        {
            if (structure == null)
                return false;

            if(string.IsNullOrWhiteSpace(name))
                return false;

            foreach (var item in structure.Items)
            {
                if (string.IsNullOrWhiteSpace(item.PlcType))
                    continue;

                if (item.PlcType == name)
                {
                    return true;
                }
                else
                {
                    if (depth == 16) continue;
                    var devstruct = DriverStructures.FirstOrDefault(str => str.Name == item.PlcType);
                    if (DependsOf(devstruct, name, depth+1))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Fills the read-only panel for the selected structure; the null check covers calls made
        /// before the panel exists.
        /// </summary>
        private void List_Change(object sender, SelectionChangedEventArgs e)
        {
            if (gPropGrid == null)
                return;

            spValues.Children.Clear();

            if (lbItens.SelectedItem == null)
            {
                gPropGrid.Visibility = Visibility.Collapsed;
                return;
            }

            gPropGrid.Visibility = Visibility.Visible;

            string name = lbItens.SelectedItem.ToString();

            tbName.Text = name;

            DriverStructure str = DriverStructures.FirstOrDefault(a => a.Name == name);

            if (str == null)
                return;

            tbDataType.Text = str.DataType;

            foreach (var item in str.Items)
            {
                // Members with no Member name get no row in the panel.
                if (string.IsNullOrEmpty(item.Member))
                    continue;

                var tb = new TextBlock();

                tb.Text = item.GetLabelInfo();

                spValues.Children.Add(tb);
            }
        }

        /// <summary>
        /// Expects the format Export writes: one serialized structure per line, with blank lines
        /// and lines that do not deserialize skipped.
        /// </summary>
        private void Import_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.InitialDirectory = Paths.DriverPath;
            dlg.Filter = $"{StringTable.Filter_Json}|*.json";

            bool? dr = dlg.ShowDialog();

            if (dr == null)
                return;

            if (!dr.Value)
                return;

            try
            {
                using (var fs = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read))
                using (var strm = new StreamReader(fs))
                {
                    string line = strm.ReadLine();

                    while (line != null)
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            DriverStructure str = DriverStructure.Deserialize(line);
                            if (str != null)
                            {
                                // Rebuilds Items as a new collection before the structure joins
                                // the list.
                                str.Items = [.. str.Items];

                                // A name already listed is logged as an error and that structure
                                // is skipped, keeping names unique.
                                if (Names.Contains(str.Name))
                                {
                                    string s = string.Format(StringTable.DriverStructure_Dlg_Import_SameName, str.Name);

                                    Logger.Log(LogLevel.MessageSeverity.Error, s);
                                }
                                else
                                {
                                    DriverStructures.Add(str);
                                    Names.Add(str.Name);
                                }
                            }
                        }

                        line = strm.ReadLine();
                    }
                }

                // Set once the whole file is read even if nothing was added; if reading fails,
                // structures added before the error stay in the list while the flag keeps its old
                // value.
                _modified = true;

                CustomMessageBox.Show(StringTable.DriverStructure_Dlg_ImportSuccess,  StringTable.ImportExport_ImportTitle, MessageBoxButton.OK);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(string.Format(StringTable.DriverStructure_Dlg_ImportError, ex.Message), StringTable.ImportExport_ImportTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Writes one serialized structure per line in list order; FileMode.Create overwrites an
        /// existing file.
        /// </summary>
        private void Export_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.InitialDirectory = Paths.DriverPath;
            dlg.Filter = "json files (*.json)|*.json";

            bool? dr = dlg.ShowDialog();

            if (dr == null)
                return;

            if (!dr.Value)
                return;

            try
            {
                using (var fs = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write))
                using (var strm = new StreamWriter(fs))
                {
                    foreach (var item in DriverStructures)
                    {
                        strm.WriteLine(item.Serialize());
                    }
                }

                CustomMessageBox.Show(StringTable.DriverStructure_Dlg_ExportSuccess, StringTable.ImportExport_ExportTitle, MessageBoxButton.OK);
            }
            catch (Exception ex) 
            {
                CustomMessageBox.Show(string.Format(StringTable.DriverStructure_Dlg_ExportError, ex.Message), StringTable.ImportExport_ExportTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion Events

        #region Helpers

        /// <summary>
        /// Given to the child dialogs as the name check; returns false for any name already in the
        /// list.
        /// </summary>
        public bool CanAddDriverStructure(string newName)
        {
            return !Names.Contains(newName);
        }
        #endregion Helpers

        #region Mouse/Keyboard Events

        /// <summary>
        /// Delete acts like the Remove button on the current selection.
        /// </summary>
        private void ItensList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Delete)
                return;

            Remove_Click(sender, null);
        }

        /// <summary>
        /// Double click acts like the Edit button.
        /// </summary>
        private void ItensList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit_Click(sender, null);
        }

        #endregion Mouse/Keyboard Events

        #region Attributes

        /// <summary>
        /// Parallel to Names by index; every add, replace and remove touches both.
        /// </summary>
        private List<DriverStructure> DriverStructures;

        /// <summary>
        /// Set by any add, edit, remove or finished import and cleared by Ok_Click; when set,
        /// closing asks whether to save.
        /// </summary>
        private bool _modified;

        private bool _disposed;

        private Dictionary<long, string> MapNameToHashCode;

        private ObservableCollection<string> Names;

        #endregion Attributes

        #region Form
        /// <summary>
        /// Serializes all structures in list order and replaces the whole stored configuration.
        /// </summary>
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            List<string> lst = new List<string>();

            foreach (var item in DriverStructures)
            {
                var str = item.Serialize();

                lst.Add(str);
            }

            ProjectSettingsHandler.DriverStructureConfig = lst;
            // Cleared before DialogResult is set because setting it closes the window and raises
            // Closing, which would otherwise prompt again.
            _modified = false;
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing still runs after this, so pending changes trigger the save prompt and can be
            // saved anyway.
            DialogResult = false;
        }

        #endregion Form

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Guarded by _disposed so repeat calls do nothing; managed cleanup unhooks Closing and
        /// disposes each structure before dropping the lists.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                Closing -= Dialog_Closing;

                if (Names != null)
                {
                    Names.Clear();
                    Names = null;
                }

                if (DriverStructures != null)
                {
                    foreach (var item in DriverStructures)
                        item.Dispose();

                    DriverStructures.Clear();
                    DriverStructures = null;
                }
            }

            _disposed = true;
        }

        #endregion IDisposable
    }
}
