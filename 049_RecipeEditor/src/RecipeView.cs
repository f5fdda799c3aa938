/*
 * Builds the editor view for one recipe document; the constructor does all the setup. It
 * subscribes to property-change notifications from the document and from the shared smart
 * configuration, and keeps an undo/redo history over a fixed list of controls plus the document.
 * It hooks the tag data grid and the rich text smart editor, and registers anchor and
 * compound-undo callbacks keyed by the document's full name. Anchors are recolored when the recipe
 * file on disk has a different write time from the stored modified date. A missing recipe file is
 * only logged.
 */
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Controls;
using System.Windows.Input;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using RecipeEditor.Mementos;
using RecipeEditor.Objects.Properties;
using WPFHelpers.Controls;
using WPFHelpers.Utils;
using Paths = Kernel.Helpers.Paths;

namespace RecipeEditor
{
    /// <summary>
    /// Interaction logic for RecipeView.xaml
    /// </summary>
    public partial class RecipeView : ScrollViewer, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Receives the same list as TrackedObjects, together with the document's position in it.
        /// </summary>
        private RecipeUndoRedoHistory<ArrayList>? undoRedoHistory;
        private ArrayList TrackedObjects;
        private bool dirtyFlag;

        public delegate void SelectDocPropertiesHandler();
        public delegate void SelectSmartPropertiesHandler(object selected);
        public delegate void UpdateRecipeDatagrid(int index);
        public delegate void HighlightSmartItem(EditorReference reference);
        public delegate void SelectSmartItem(int index);

        public event SelectDocPropertiesHandler SelectDocPropertiesEvent;

        public event SelectSmartPropertiesHandler SelectSmartPropertiesEvent;

        private char[] delimiters;
        private char[] operators;

        public bool isDocProps;
        internal static RecipeView? Instance;
        private RecipeDocument recipeDocument;
        /// <summary>
        /// Static, so this delegate and the two handler delegates below are shared by every
        /// RecipeView instance rather than held per view.
        /// </summary>
        private static UpdateRecipeDatagrid? recipeDatagridUpdater;
        private string _formerTagName;
        private RcpItem? selectedItem;
        private RcpItem editingItem;
        private static HighlightSmartItem? highlightSmartItemHandler;
        private static SelectSmartItem? selectSmartItemHandler;
        private EventHandler commandHandler;
        private EditorReference editorReference;
        private RecipeDocProperty recipeDocProperty;
        private MouseButtonEventHandler documentSelectedHandler;
        private PropertyChangedEventHandler propertyChangedHandler;
        private bool isDisposed;

        public RecipeView(RecipeDocument doc)
        {
            operators = ConfigHelper.SmartRecipeTokens;
            isDocProps = true;
            Document = doc;
            // This runs before InitializeComponent, so the named controls do not exist yet when
            // the fill-view callback is registered.
            recipeDocument.RegisterFillViewEvent(RefreshItemsFor);
            InitializeComponent();

            // The recipe is loaded only for type index 1, and only after InitializeComponent, so
            // the controls it fills already exist.
            if (doc.TypeIndex == 1)
            {
                LoadRecipe(false);
            }

            recipeDocument.RegisterOnPropertyChanging(ProcessPropertyChanging);
            recipeDocument.RegisterOnPropertyChanged(ProcessPropertyChanged);
            // Change notification is switched on for the shared smart configuration before this
            // view subscribes to its changing and changed events.
            Settings.SmartConfig.SetNotficationChanges();
            Settings.SmartConfig.RegisterOnPropertyChanging(ProcessPropertyChanging);
            Settings.SmartConfig.RegisterOnPropertyChanged(ProcessPropertyChanged);

            // Save original item for Undo (memento pattern)
            TrackedObjects = new ArrayList
            {
                ptbPath,
                cBoxSaveMode,
                RecipeItems,
                tpTriggerSave,
                tpTriggerLoad,
                m_oRelative,
                cbType,
                Document
            };
            // Document is the eighth entry, so the history receives index 7 alongside the full
            // list.
            undoRedoHistory = new RecipeUndoRedoHistory<ArrayList>(TrackedObjects, TrackedObjects.IndexOf(Document));

            RebuildRecipeItems(doc);
            dgTagsObject.SizeChanged += OnTagsGridSizeChanged;
            dgTagsObject.BeginningEdit += OnTagBeginningEdit;
            dgTags.CellEditEnding += OnTagCellEditEnding;
            dgTags.SelectedCellsChanged += OnSelectedCellsChanged;
            dgTags.PreviewKeyDown += OnTagGridKeyDown;
            // Keeps a blank row at the end of the grid for entering a new tag. One empty RcpItem
            // is added only when the last item already has a tag name, and an empty list gets no
            // row.
            if (RecipeItems.Count > 0)
            {
                if (!string.IsNullOrEmpty(RecipeItems[RecipeItems.Count - 1].TagName))
                {
                    RecipeItems.Add(new RcpItem());
                }
            }

            PreviewMouseDown += OnMouseDownActivateDock;
            rtbSmartEditor.GotFocus += OnLoadedSelectSmartItem;
            rtbSmartEditorObject.ContextMenuOpening += OnContextMenuSelectSmartItem;
            // The same handler serves the tunneling and bubbling mouse down and up events of the
            // smart editor.
            rtbSmartEditorObject.MouseDown += OnMouseDownSelectSmartItem;
            rtbSmartEditorObject.MouseUp += OnMouseDownSelectSmartItem;
            rtbSmartEditorObject.PreviewMouseDown += OnMouseDownSelectSmartItem;
            rtbSmartEditorObject.PreviewMouseUp += OnMouseDownSelectSmartItem;

            // These four callbacks are registered with Document.FullName as their key.
            WPFHelpers.Utils.Events.RegisterSetAnchorValueEvent(updateSmartItemFromCaret, Document.FullName);
            WPFHelpers.Utils.Events.RegisterAnchorItemEvent(insertAnchorViaPatchString, Document.FullName);
            WPFHelpers.Utils.Events.RegisterGViewBeginCompoundDo(BeginUndo, Document.FullName);
            WPFHelpers.Utils.Events.RegisterGViewEndCompoundDo(EndUndo, Document.FullName);
            delimiters = ConfigHelper.GetSmartRecipeSepTokens();

            string path = recipeDocument.RecipePath;
            // A relative recipe path is made absolute against the document's folder before the
            // file is checked.
            if (recipeDocument.IsRelativePath)
            {
                path = Paths.GetPathAbsolutFromProjectPath(recipeDocument.RecipePath, recipeDocument.Folder);
            }

            if (!string.IsNullOrEmpty(path) && Paths.Exists(path))
            {
                // Anchors are recolored only when the file exists and its last write time differs
                // from the stored modified date.
                if (File.GetLastWriteTime(path) != recipeDocument.SmartConfig.ModifiedDate)
                {
                    recipeDocument.ColorAnchors(false, rtbSmartEditor, null, "");
                }
            }

            // Only items present now get the brush editor hook; later additions or removals reach
            // OnSmartItemsChanged instead.
            foreach (var item in Settings.SmartConfig.SmartItems)
            {
                item.RegisterBrushEditorEvent(ApplyBrushEditor);
            }

            Settings.SmartConfig.SmartItems.RegisterOnCollectionChanged(OnSmartItemsChanged);
            rtbSmartEditorObject.Loaded += new System.Windows.RoutedEventHandler(rtbLoad);

            if (Settings.TypeIndex == 1)
            {
                string realPath;
                if (Settings.IsRelativePath)
                {
                    // With a base that has no trailing slash, Uri replaces the last segment, so a
                    // separator is appended to the folder first. An absolute Valor ignores the
                    // base.
                    string folder = Path.EndsInDirectorySeparator(Settings.Folder) ? Settings.Folder : Settings.Folder + Path.DirectorySeparatorChar;
                    // For example, folder C:\Recipes becomes C:\Recipes\, and a Valor of a.rcp
                    // then resolves to C:\Recipes\a.rcp.
                    realPath = new Uri(new Uri(folder), ptbPath.Valor).LocalPath;
                }
                else
                {
                    realPath = new Uri(new Uri(Paths.ProjectPath), ptbPath.Valor).LocalPath;
                }

                // A missing file is only logged at debug level, and the constructor finishes
                // normally.
                if (!File.Exists(realPath))
                {
                    Logger.Log(LogLevel.MessageSeverity.Debug, StringTable.Recipe_PathFile);
                }
            }
        }

        /// <summary>
        /// Exposes the tag grid, which the constructor uses when attaching its size and edit
        /// handlers.
        /// </summary>
        public DataGridFix dgTagsObject => dgTags;

        public RichTextBox rtbSmartEditorObject => rtbSmartEditor;
    }
}
