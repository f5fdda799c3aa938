/*
 * Declares the grid's public hooks and its per-instance state. There are two bubbling routed
 * events, several static delegate hooks shared by every TagsGrid instance, and the fields the rest
 * of the class works on. The Register helpers for the save and refresh hooks first remove any
 * existing copy of the same handler, matching on target and method, and then add it, so
 * registering again leaves one subscription. Because these hooks are static, a handler registered
 * for one grid serves all grids until it is unregistered.
 */
#pragma warning disable IDE0028
using Editors.Controls.Validation;
using Kernel;
using Kernel.Tag;
using ServiceCommonTypes;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using WPFHelpers.Controls;

namespace Editors.Controls
{
    /// <summary>
    /// Import a List of tags in a Document
    /// </summary>
    public partial class TagsGrid : DataGridFix, IDisposable
    {
        /// <summary>
        /// Bubble routing lets a parent element handle BrowseItem with AddHandler without holding a
        /// reference to this grid; the CLR event below only wraps AddHandler and RemoveHandler.
        /// </summary>
        public static readonly RoutedEvent BrowseItemEvent = EventManager.RegisterRoutedEvent(nameof(BrowseItem), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TagsGrid));
        public event RoutedEventHandler BrowseItem
        {
            add => AddHandler(BrowseItemEvent, value);
            remove => RemoveHandler(BrowseItemEvent, value);
        }

        /// <summary>
        /// This event also bubbles, so containers can react to OnChange raised by any grid nested
        /// inside them.
        /// </summary>
        public static readonly RoutedEvent OnChangeEvent = EventManager.RegisterRoutedEvent(nameof(OnChange), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TagsGrid));
        public event RoutedEventHandler OnChange
        {
            add => AddHandler(OnChangeEvent, value);
            remove => RemoveHandler(OnChangeEvent, value);
        }

        #region events - delegates - functions registration
        public delegate bool DocumentExists(string? document);
        public static event DocumentExists? DocumentExistsEvent;

        public delegate void SaveDocument(XTag t, Dictionary<string, TagManager>? addManagers, List<TagsListErrorItem>? toRemove);
        public static event SaveDocument? SaveDocumentEvent;

        /// <summary>
        /// The null check only skips the removal when nothing is subscribed; otherwise any earlier
        /// copy of handler is removed before it is added. Example: calling this twice with the same
        /// method leaves one entry, so a save runs that handler once, not twice.
        /// </summary>
        public static void RegisterSaveDocumentEvent(SaveDocument handler)
        {
#pragma warning disable S1121 // Assignments should not be made from within sub-expressions
            if (SaveDocumentEvent != null)
                UnregisterSaveDocumentEvent(handler);

            SaveDocumentEvent += handler;
#pragma warning restore S1121 // Assignments should not be made from within sub-expressions
        }

        /// <summary>
        /// GetInvocationList returns an array snapshot, so removing from the event inside the loop
        /// is allowed. Each matching entry triggers one removal, so duplicates added directly with
        /// += are also cleared. A handler with the same method but a different target is left in
        /// place.
        /// </summary>
        public static void UnregisterSaveDocumentEvent(SaveDocument handler)
        {
            if (SaveDocumentEvent is not null)
                foreach (var currentSave in SaveDocumentEvent.GetInvocationList())
                    if (currentSave.Target == handler.Target && currentSave.Method == handler.Method)
                        SaveDocumentEvent -= handler;
        }

        public delegate void Refresh();
        public static event Refresh? RefreshEvent;

        /// <summary>
        /// Keeps the same one-subscription rule as RegisterSaveDocumentEvent, with the empty case
        /// written as a separate branch.
        /// </summary>
        public static void RegisterRefreshEvent(Refresh handler)
        {
#pragma warning disable S1121 // Assignments should not be made from within sub-expressions
            if (RefreshEvent == null)
                RefreshEvent += handler;
            else
            {
                UnregisterRefreshEvent(handler);
                RefreshEvent += handler;
            }
#pragma warning restore S1121 // Assignments should not be made from within sub-expressions
        }

        public static void UnregisterRefreshEvent(Refresh handler)
        {
            if (RefreshEvent is not null)
                foreach (var currentRefresh in RefreshEvent.GetInvocationList())
                    if (currentRefresh.Target == handler.Target && currentRefresh.Method == handler.Method)
                        RefreshEvent -= handler;
        }

        public delegate void UpdateLogicalTree(List<TagsListItem>? trees, XTag? t);
        public static event UpdateLogicalTree? UpdateLogicalTreeEvent;

        /// <summary>
        /// These are private static delegate fields rather than events, so only this class can
        /// assign or invoke them, and null means no hook has been assigned.
        /// </summary>
        private delegate void UpdateView(bool big);
        private static UpdateView? UpdateViewEvent;

        private delegate void InsertNewTag(string? document, Dictionary<string, (string?, string)> selectList, bool big = false);
        private static InsertNewTag? InsertNewTagEvent;

        #endregion

        private List<TagsListItem> treesExport = new();
        private string? _findName;
        private bool _canImport;
        private bool _importErrors;
        private bool _saveError = false;
        private bool _manyRules = false;
        private bool _ordering;
        private bool _linkedTag;
        private bool _allSelected;
        private string? _compCode;
        private List<ITypeString> typesExstr = new() { new TS_D(), new TS_R(), new TS_S(), new TS_B(), new TS_I() };
        private Dictionary<string, TagManager> TMs = new();
        private TagsListItem? _selectedTagNameEditor;
        private TagsListItem? _linkedEditor;
        private List<TagsListErrorItem> _importErrorsItems = new();
        private int _activePage;
        private Validation.TagsValidationRules _rules = new();
        /// <summary>
        /// This collection is public, so outside code can change the rows directly;
        /// ObservableCollection raises change notifications for adds and removals.
        /// </summary>
        public ObservableCollection<TagsListItem> oTagsList = new();
        public string? HostName;
        private List<TagsListItem> _trees = new();
        public bool TGridCellChanged;
        private bool _startup = true;
        public bool canOrder = true;
        private bool _ipInfo = false;
    }
}
