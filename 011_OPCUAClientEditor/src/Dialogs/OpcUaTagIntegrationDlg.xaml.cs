/*
 * Builds the choices for an OPC UA tag import dialog when it opens. The constructor loads the XAML
 * controls, keeps the caller's selected tag items, binds the window to itself, and then fills the
 * document combo box. That list merges tag manager keys with relative names of .tg files under the
 * tags folder, filtered and sorted. It then collects the distinct driver structure data types and
 * updates the tag count text. FillOpcUaInfo stores the server name and credential values before it
 * calls Connect.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.ProjectSettings;
using Editors.Controls;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using LibUA;
using Newtonsoft.Json;
using WPFHelpers;
using WPFHelpers.Controls;

namespace OPCUAClientEditor.Dialogs
{
    /// <summary>
    /// Interaction logic for OpcUaTagIntegrationDlg.xaml
    /// </summary>
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        private static readonly bool IsTagsLoaded;
        private static readonly bool IsStructLoaded;
        private static readonly bool IsDriverLoaded;

        private SVClientUaWrapper uaClient;

        private bool UseSecurity;
        private string UserName;
        private string Password;
        private string CertificatePath;
        private string PrivateKeyPath;

        private List<TagsListItem> SelectedTags;
        private List<string> dataTypes;
        /// <summary>
        /// These lookups compare keys case-insensitively, so keys that differ only in letter case
        /// share one entry.
        /// </summary>
        private readonly Dictionary<string, BrowsedNode> BrowsedNodes = new Dictionary<string, BrowsedNode>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> NodeAttributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> pathLookup = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> aliasLookup = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private BrowseState currentBrowseState;
        private bool isConnected;
        private readonly ObservableCollection<TagIntegrationOpcUaItem> tags = new ObservableCollection<TagIntegrationOpcUaItem>();
        private readonly ObservableCollection<StructImportRow> structImports = new ObservableCollection<StructImportRow>();
        private readonly List<TagIntegrationOpcUaItem> parentTags = new List<TagIntegrationOpcUaItem>();

        internal ComboBox cbDocuments;
        internal TextBox tbServerName;
        internal TextBox tbBrowserStatus;
        internal TextBlock tbConnectionError;
        internal TextBox tbRemoveFromName;
        internal ComboBox cbPrefixScope;
        internal CheckBox cbExpandFinalArrays;
        internal TreeView tvTreeIntegration;
        internal TabControl tabImportItems;
        internal TabItem tabSimpleTags;
        internal DataGridFix dgItems;
        internal TabItem tabStructTags;
        internal DataGridFix dgStructItems;
        internal TreeView tvStructMembers;
        internal TextBlock tbNumberOfTags;

        internal static OpcUaTagIntegrationDlg CurrentDialog;

        public ObservableCollection<TagIntegrationOpcUaItem> Tags => tags;
        public ObservableCollection<StructImportRow> StructImports => structImports;
        public List<TagIntegrationOpcUaItem> ParentTags => parentTags;

        private string tagsDocument;
        public string TagsDocument
        {
            get => tagsDocument;
            private set { tagsDocument = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public OpcUaTagIntegrationDlg(List<TagsListItem> items)
        {
            InitializeComponent();

            SelectedTags = items;
            // Binding to the window itself lets the XAML reach the Tags, StructImports and
            // ParentTags collections directly.
            DataContext = this;

            // The document list has to be filled before the tag count text is updated on the next
            // lines.
            LoadDocuments();
            LoadDriverStructures();
            UpdateTagCountText();
        }

        public void FillOpcUaInfo(string serverName, bool isAnonymous, string username, string password, string securityMode, string securityPolicy)
        {
            tbServerName.Text = serverName;
            UseSecurity = isAnonymous;
            UserName = username;
            Password = password;
            CertificatePath = securityMode;
            PrivateKeyPath = securityPolicy;
            Connect();
        }

        private void LoadDocuments()
        {
            // A case-insensitive set merges a manager key and a file name that differ only in
            // case, such as "tags" and "Tags", into one entry.
            var nodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var kvp in TagManager.Managers)
            {
                AddTagName(nodes, kvp.Key);
            }

            CollectTagFiles(nodes);

            // If neither source yields a name, "Tags" is added so the combo box always has at
            // least one choice.
            if (nodes.Count == 0)
            {
                AddTagName(nodes, "Tags");
            }

            var list = SortTagNames(nodes);

            cbDocuments.ItemsSource = list;

            // After sorting, index 0 is "Tags" whenever that name is present, because it ranks
            // first.
            if (list.Count > 0)
            {
                cbDocuments.SelectedIndex = 0;
            }
        }

        private void CollectTagFiles(HashSet<string> nodes)
        {
            try
            {
                if (string.IsNullOrEmpty(Paths.TagsPath) || !Directory.Exists(Paths.TagsPath))
                {
                    return;
                }

                // Trimming any trailing separator and then adding exactly one gives a prefix that
                // strips cleanly. For example, root C:\P\Tags and file C:\P\Tags\Area\Pumps.tg
                // give Area\Pumps.tg here, and then Area/Pumps.
                string rootPath = Paths.TagsPath.TrimEnd(
                    Path.DirectorySeparatorChar,
                    Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

                foreach (string filePath in Directory.GetFiles(Paths.TagsPath, "*.tg", SearchOption.AllDirectories))
                {
                    string documentName = filePath;

                    if (documentName.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
                    {
                        documentName = documentName.Substring(rootPath.Length);
                    }
                    else
                    {
                        // A file outside the expected root prefix keeps only its bare file name,
                        // so its folder part is dropped.
                        documentName = Path.GetFileName(documentName);
                    }

                    const string tgExtension = ".tg";

                    // The extension is checked again before it is cut, because only a name that
                    // really ends in ".tg" should lose those three characters.
                    if (documentName.EndsWith(tgExtension, StringComparison.OrdinalIgnoreCase))
                    {
                        documentName = documentName.Substring(0, documentName.Length - tgExtension.Length);
                    }

                    documentName = documentName
                        .Replace(Path.DirectorySeparatorChar.ToString(), "/")
                        .Replace(Path.AltDirectorySeparatorChar.ToString(), "/");

                    AddTagName(nodes, documentName);
                }
            }
            catch
            {
                // If the recursive scan fails, keep the names collected from the tag managers.
            }
        }

        private void AddTagName(HashSet<string> nodes, string tagNode)
        {
            // A null set, or a blank or whitespace-only name, is ignored rather than added.
            if (nodes == null || string.IsNullOrWhiteSpace(tagNode))
            {
                return;
            }

            // Names are trimmed and all separators become "/", so a manager key and a file path
            // for the same document compare equal in the set.
            tagNode = tagNode
                .Trim()
                .Replace(Path.DirectorySeparatorChar.ToString(), "/")
                .Replace(Path.AltDirectorySeparatorChar.ToString(), "/");

            // "SystemTags" and any name beginning with "Tags Group" are left out of the document
            // list.
            if (String.Equals(tagNode, "SystemTags", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (tagNode.StartsWith("Tags Group", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            nodes.Add(tagNode);
        }

        private List<string> SortTagNames(IEnumerable<string> nodes)
        {
            // Names are ordered by rank first and then alphabetically, ignoring case. For example,
            // {"Area/Pumps", "Tags", "Alarms"} becomes Tags, Alarms, Area/Pumps.
            return (nodes ?? Enumerable.Empty<string>())
                .OrderBy(GetSortRank)
                .ThenBy(x => x, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        /// <summary>
        /// Rank 0 is the root "Tags", rank 1 is a name with no folder separator, and rank 2 is
        /// every nested path.
        /// </summary>
        private int GetSortRank(string node)
        {
            if (IsTagsRoot(node))
            {
                return 0;
            }

            if (IsTopLevelName(node))
            {
                return 1;
            }

            return 2;
        }

        private bool IsTagsRoot(string node)
        {
            return String.Equals(node, "Tags", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsTopLevelName(string node)
        {
            // A null or empty name counts as not top-level, so it falls into rank 2.
            if (String.IsNullOrEmpty(node))
            {
                return false;
            }

            return node.IndexOf('\\') < 0 && node.IndexOf('/') < 0;
        }

        private void LoadDriverStructures()
        {
            // The list is rebuilt from scratch on each call, so repeated loads do not pile up
            // entries.
            dataTypes = new List<string>();

            foreach (string structureConfig in ProjectSettingsHandler.DriverStructureConfig)
            {
                DriverStructure structure = DriverStructure.Deserialize(structureConfig);

                // Entries with an empty data type are skipped. List.Contains compares
                // case-sensitively, so "Int" and "INT" are both kept. The first-seen order of the
                // configs is preserved.
                if (!string.IsNullOrEmpty(structure.DataType) && !dataTypes.Contains(structure.DataType))
                {
                    dataTypes.Add(structure.DataType);
                }
            }
        }
    }
}
