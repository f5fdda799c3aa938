/*
 * Builds the driver tag import dialog. The constructor first fills the tag document combo from the
 * viewer's file service (viewer mode) and from the in-memory tag managers, then sorts the names.
 * It then loads the driver by type and, if tag integration is supported, loads structure data
 * types, connects and fills either a tag tree or a flat PLC tag list. Error is set to 1 when
 * integration support is missing. Grid edit handlers are attached last, and starting an edit on a
 * single selected cell toggles the check box in that cell.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using DriverEditor.Objects.Properties;
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using WPFHelpers;
using WPFHelpers.Controls;

namespace DriverEditor.Dialogs {
    /// <summary>
    /// Driver import dialog
    /// Includes simple import and complex import
    /// </summary>
    public partial class TagIntegrationDlg : Window {
        #region declaration

        /// <summary>
        /// Both lists start empty in the constructor, before any driver loading runs.
        /// </summary>
        public List<TagIntegrationItem> Tags;
        public List<TagIntegrationItem> ParentTags;
        /// <summary>
        /// Stays 0 unless CheckTagIntegrationSupport fails, which sets it to 1.
        /// </summary>
        public int Error;
        public string TagsDocument;

        object driverInstance;
        object cachedState;
        string mDriverType;
        int? connectResult;
        bool isOffline;
        string lastSearchText;
        /// <summary>
        /// Stays null unless LoadDriverStructures gets past all of its early-return checks.
        /// </summary>
        List<string> pendingItemNames;
        bool mStructHandling;
        MethodInfo cellValueGetter;
        MethodInfo browseMethod;
        MethodInfo getTagDataTypeDefinitionMethod;
        MethodInfo loadTagTreeOfflineMethod;
        ObservableCollection<TagNode> integrationNodes;
        DataTable tagTable;
        readonly ObservableCollection<TagListItem> tagItems = new ObservableCollection<TagListItem>();
        /// <summary>
        /// Keys are compared ignoring case, so "Arr1" and "ARR1" refer to the same entry.
        /// </summary>
        readonly Dictionary<string, DataTypeDefinition2> arrayTagsByName = new Dictionary<string, DataTypeDefinition2>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Keys are compared ignoring case, like arrayTagsByName.
        /// </summary>
        readonly Dictionary<string, FieldMapping> registeredImports = new Dictionary<string, FieldMapping>(StringComparer.OrdinalIgnoreCase);

        static readonly bool DiagnosticsEnabled;

        static readonly Dictionary<string, string> PlcTypeDisplayNames;

        internal ComboBox cbDocuments;
        internal ColumnDefinition treeIntegrationColumn;
        internal ColumnDefinition treeIntegrationSplitterColumn;
        internal TextBox tbRemoveFromName;
        internal ComboBox cbPrefixScope;
        internal CheckBox cbExpandFinalArrays;
        internal Grid treeIntegrationPanel;
        internal TreeView tvTreeIntegration;
        internal GridSplitter treeIntegrationSplitter;
        internal TabControl tabImportItems;
        internal TabItem tabSimpleTags;
        internal DataGridFix dgItems;
        internal TabItem tabStructTags;
        internal DataGridFix dgStructItems;
        internal TreeView tvStructMembers;
        internal TextBlock tbNumberOfTags;

        bool hasUnsavedChanges;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public TagIntegrationDlg(string driverType, List<DriverDocumentProperty> docProps, bool offline)
        {
            // Must run first, because every later step reads or fills the generated controls such
            // as cbDocuments and cbExpandFinalArrays.
            InitializeComponent();
            mDriverType = driverType;
            isOffline = offline;

            InitExpandFinalArraysOption();

            Tags = new List<TagIntegrationItem>();
            ParentTags = new List<TagIntegrationItem>();

            // The document list is filled before the driver loads, so the combo has entries even
            // when the driver fails to load.
            LoadTagFiles();
            if (LoadDriverAssembly(driverType))
            {
                if (!CheckTagIntegrationSupport())
                {
                    Error = 1;
                }
                else
                {
                    LoadDriverStructures();
                    Connect(docProps);
                    if (CheckTreeTagIntegrationSupport())
                    {
                        LoadTagTree();
                    }
                    else
                    {
                        GetPLCTags();
                    }
                }
            }

            // Handlers are skipped only in viewer mode with a nonzero Error. Outside viewer mode
            // they are always attached.
            if (!Program.IsViewer || Error == 0)
            {
                dgItems.PreviewKeyDown += OnGridPreviewKeyDown;
                dgItems.BeginningEdit += OnDataGridBeginningEdit;
            }
        }

        private void InitExpandFinalArraysOption()
        {
            // Guards against the generated control not existing yet.
            if(cbExpandFinalArrays == null)
                return;

            // When the family check fails, the option is hidden and also cleared, so a value the
            // user can't see never stays checked.
            var expand = IsKnownPlcFamily();
            cbExpandFinalArrays.Visibility = expand ? Visibility.Visible : Visibility.Collapsed;
            if (!expand)
            {
                cbExpandFinalArrays.IsChecked = false;
            }
        }

        private void LoadDriverStructures()
        {
            if (string.IsNullOrEmpty(mDriverType))
                return;
            // Returns without change when the driver type has no JSON document or that document
            // fails CheckStructureInfo.
            var j = JsonHelper.GetJsonDocByType(mDriverType);
            if (j == null)
                return;
            if (!JsonHelper.CheckStructureInfo(j).Item1)
                return;

            pendingItemNames = new List<string>();
            foreach (var currentArr in ProjectSettingsHandler.DriverStructureConfig)
            {
                var driverStructs = DriverStructure.Deserialize(currentArr);
                // Keeps each data type once, in order of first appearance. The comparison is
                // case-sensitive, so "MyType" and "MYTYPE" are both kept.
                if (!pendingItemNames.Contains(driverStructs.DataType))
                {
                    pendingItemNames.Add(driverStructs.DataType);
                }
            }
        }

        /// <summary>
        /// Gets all (physical) tag managers
        /// </summary>
        private void LoadTagFiles()
        {
            var lDocs = new List<string>();

            if (Program.IsViewer)
            {
                var connection = new FileServiceClients();
                try
                {
                    // Searches subfolders too. Removing Paths.TagsPath and ".tg" leaves a relative
                    // name, e.g. Paths.TagsPath + "Area/Line.tg" becomes "Area/Line".
                    var filesToLoad = connection.GetFiles(Paths.TagsPath, "*.tg", SearchOption.AllDirectories);
                    foreach (string file in filesToLoad)
                    {
                        var tgName = file.Replace(Paths.TagsPath, "").Replace(".tg", "");
                        // Case-insensitive match that excludes the system tag document.
                        if (tgName.ToUpper() == "SystemTags".ToUpper()) continue;
                        if (tgName.StartsWith("Tags Group", StringComparison.OrdinalIgnoreCase)) continue;
                        lDocs.Add(tgName);
                    }
                }
                finally
                {
                    // Runs even if GetFiles throws, so the service connection is closed on both
                    // paths.
                    connection.Close();
                }
            }

            // Runs in every mode, so in viewer mode these names are added after the file-service
            // names.
            foreach (var manager in TagManager.Managers)
            {
                if (manager.Key.ToUpper() == "SystemTags".ToUpper()) continue;
                if (manager.Key.StartsWith("Tags Group", StringComparison.OrdinalIgnoreCase)) continue;
                lDocs.Add(manager.Key);
            }
            var docs = SortTagNames(lDocs);

            cbDocuments.ItemsSource = docs;
            if (docs.Count > 0)
            {
                // Preselects the first sorted name, which is "Tags" when that document exists.
                cbDocuments.SelectedIndex = 0;
            }
        }

        private List<string> SortTagNames(IEnumerable<string> source)
        {
            // A null source gives an empty list. Example: ["b/x", "Alpha", "tags"] sorts to "tags"
            // (group 0), "Alpha" (group 1), "b/x" (group 2).
            return (source ?? Enumerable.Empty<string>()).OrderBy(GetSortGroup)
                .ThenBy(x => x, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        private int GetSortGroup(string source)
        {
            if (IsTagsGroupName(source)) return 0;
            if (IsSimpleTagName(source)) return 1;
            // Names that contain a slash or backslash, and null or empty names, sort last.
            return 2;
        }

        bool IsTagsGroupName(string source)
        {
            // Matches the exact name "Tags" in any case, not names that merely start with it.
            return string.Equals(source, "Tags", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns if source has no / or \ character
        /// </summary>
        bool IsSimpleTagName(string source)
        {
            // Null or empty gives false, so GetSortGroup puts such names in group 2.
            if (string.IsNullOrEmpty(source))
            {
                return false;
            }
            return source.IndexOf('/') < 0 && source.IndexOf('\\') < 0;
        }

        #region Datagrid handling

        private void OnDataGridBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Only rows bound to a DataRowView are handled; other row items leave the edit alone.
            var dataRow = e.Row.Item as DataRowView;
            if (dataRow == null)
                return;

            // Acts only when exactly one cell is selected. The column comes from that selected
            // cell, while the row comes from the row being edited.
            if(dgItems.SelectedCells != null && dgItems.SelectedCells.Count == 1)
            {
                var selectedCell = dgItems.SelectedCells[0];
                var row = dgItems.Items.IndexOf(dataRow);
                var column = selectedCell.Column.DisplayIndex;

                if(row >= 0 && column >= 0)
                {
                    // Finds the visual cell by row index and display index. It can be null, e.g.
                    // for a row that has no generated container, and then nothing is toggled.
                    var dataGridCell = DataGridHelper.GetCell(dgItems, row, column);

                    if(dataGridCell != null)
                    {
                        ToggleCheckBoxInCell(dataGridCell);
                    }
                }
            }
        }
        #endregion
    }
}
