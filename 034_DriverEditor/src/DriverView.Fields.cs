/*
 * Holds the events, shared state and constructor of DriverView, a scroll-hosted view for editing a
 * driver document. Both events use lock-free accessors that swap their delegate fields with
 * Interlocked.CompareExchange, so concurrent subscribe and unsubscribe calls do not lose handlers.
 * The fields hold the driver items, undo history, per-item options and errors, and flags that the
 * class's other partial pieces read and change. The constructor builds the XAML-declared elements
 * and then registers RemoveStaleItems with ViewUpdater.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using DriverEditor.Objects.Properties;
using Editors;
using Editors.Controls;
using Editors.Controls.Validation;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using WPFHelpers.Collections;
using WPFHelpers.Controls;

namespace DriverEditor

{
    /// <summary>
    /// Representa a tela de configuração dos drivers.
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        #region Events

        public delegate void SelectDocPropertiesHandler();

        public delegate void Refresh();

        public event SelectDocPropertiesHandler SelectDocPropertiesEvent
        {
            // Builds a combined delegate from the value read earlier and stores it only if the
            // field still holds that value. If another thread changed the field in between,
            // CompareExchange returns the newer delegate, the loop retries with it, and neither
            // handler is lost.
            add
            {
                SelectDocPropertiesHandler current = docPropertiesCallback;
                SelectDocPropertiesHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref docPropertiesCallback, (SelectDocPropertiesHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            // Mirrors the add accessor with Delegate.Remove, which drops the last matching entry.
            // Removing a handler that was never added leaves the list unchanged, and the exchange
            // still succeeds on the first pass.
            remove
            {
                SelectDocPropertiesHandler current = docPropertiesCallback;
                SelectDocPropertiesHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref docPropertiesCallback, (SelectDocPropertiesHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Static, so every DriverView instance shares one list of handlers. A handler stays
        /// referenced through refreshDelegate until it is removed.
        /// </summary>
        public static event Refresh RefreshEvent
        {
            add
            {
                Refresh current = refreshDelegate;
                Refresh previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref refreshDelegate, (Refresh)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                Refresh current = refreshDelegate;
                Refresh previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref refreshDelegate, (Refresh)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        #endregion Events

        #region Fields

        /// <summary>
        /// Backing field for SelectDocPropertiesEvent, changed only through its interlocked
        /// accessors. It is null while no handler is subscribed.
        /// </summary>
        private SelectDocPropertiesHandler docPropertiesCallback;

        /// <summary> Documento que representa o driver. </summary>
        public DriverDocument m_oDocument;

        /// <summary>
        /// Each undo or redo step is stored as an ArrayList snapshot.
        /// </summary>
        private Memento.UndoRedoHistory<ArrayList> undoHistory;

        private RENRIVANObservableCollectionWpf<IDriverItem> driverItems = new RENRIVANObservableCollectionWpf<IDriverItem>();

        private List<IDriverItem> driverItemList = new List<IDriverItem>();

        private List<int> newItemIndices = new List<int>();

        private List<IDriverItem> AddedDrivers = new List<IDriverItem>();

        private List<IDriverItem> RemovedDrivers = new List<IDriverItem>();

        public Dictionary<string, TagManager> managersToSave = new Dictionary<string, TagManager>();

        /// <summary>
        /// A list is kept per key because several PasswordBox controls can be tied to the same
        /// document property.
        /// </summary>
        private Dictionary<DriverDocumentProperty, List<PasswordBox>> passwordBoxesByProperty = new Dictionary<DriverDocumentProperty, List<PasswordBox>>();

        public List<ITypeString> tagsToUpdateView = new List<ITypeString>();

        private List<TagsGridColumnDisabledValues> disabledColumnValues;

        private Dictionary<int, StackPanel> panelsByIndex = new Dictionary<int, StackPanel>();

        private IDriverItem currentItem;
        private int _lastSelectedIndex;
        private ArrayList documentIndexes;

        private bool isLoading;
        private bool isUpdatingView;

        private string defaultTag = string.Empty;

        private SelectionChangedEventHandler selectionChangedHandler;
        private List<string> errorMessages;
        private bool isReadWriteGrouped;
        private bool hasTagIntegration;
        private bool allowEdit;

        private TagsValidationRules tagsValidationRules;

        /// <summary>
        /// Backing field for the static RefreshEvent. It is written only through the
        /// CompareExchange loops above.
        /// </summary>
        private static Refresh refreshDelegate;

        private bool isCellUpdating;
        /// <summary>
        /// Nested by two string keys, with a list of strings as each leaf value.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<string>>> TagValues;

        private Dictionary<string, List<string>> DefaultOptions;
        /// <summary>
        /// Keyed by the driver item itself, so lookups depend on the equality and hash code that
        /// IDriverItem instances provide.
        /// </summary>
        private Dictionary<IDriverItem, Dictionary<string, List<string>>> ItemOptions;
        private Dictionary<IDriverItem, TagsListErrorItem> errorItemsByDriverItem = new Dictionary<IDriverItem, TagsListErrorItem>();
        private EventHandler documentEditorHandler;
        private EditorReference editorReference;
        private DriverDocProperty docProperty;
        private MouseButtonEventHandler mouseButtonHandler;

        private PropertyChangedEventHandler propertyChanged;

        private bool disposed;

        private int upDownValue;

        // The named elements (gridDriver ... gbGrid) are declared by DriverView.xaml.

        private bool contentLoaded;

        private static DriverView instance;

        // Used by the pieces and declared nowhere else: the Saved event's handlers (DriverView.SelectionAndHighlight.cs), the
        // grid's last vertical offset (OnScrollChanged), the driver's structure-changed flag (IsTagConfigured), the
        // tag integration trace switch (LogTagIntegration) and the filtered view of the grid's items.
        private EventHandler savedHandler;

        private int lastVerticalOffset;

        private bool hasStructureChanged;

        private bool isDesignTime;

        private System.Windows.Data.ListCollectionView itemsView;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Win32 GetKeyState returns a short whose high-order bit is set while the key is down and
        /// whose low-order bit reflects the toggle state of keys like Caps Lock. ExactSpelling
        /// stops the runtime from searching for A or W suffixed names.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetKeyState", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern short GetKeyState(int keyCode);

        /// <summary>
        /// Represents the constructor to the DriverView.
        /// </summary>
        public DriverView()
        {
            // Runs first so the elements declared in DriverView.xaml exist before the view
            // registers a callback that may reach them.
            InitializeComponent();

            // Wraps RemoveStaleItems in ViewUpdater's UpdateOpenedViewGrid delegate. The delegate
            // captures this instance, so ViewUpdater can call it on this view.
            Editors.Controls.ViewUpdater.RegisterUpdateOpenedViewGridEvent(new ViewUpdater.UpdateOpenedViewGrid(RemoveStaleItems));
        }

        #endregion
    }
}
