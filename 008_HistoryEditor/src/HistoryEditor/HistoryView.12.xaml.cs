/*
 * Builds the scroll view that edits a history document. The constructor hooks the document's fill,
 * property-changing and property-changed callbacks to this view. It collects the editing controls
 * and the document's default item into one list that an undo/redo history is built over. It also
 * wires key, mouse and grid-edit handlers. UpdateConnectionItems later refreshes the connection
 * combo box from the default item.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Editors.Controls;
using HistoryEditor.Objects.Items;
using HistoryEditor.Objects.Properties;
using Kernel.Messages;
using Memento;

namespace HistoryEditor
{
    /// <summary>
    /// Interaction logic for HistoryView.xaml
    /// </summary>
    public partial class HistoryView : ScrollViewer
    {
        #region Private Variables


        private UndoRedoHistory<ArrayList> m_oUndoRedo;

        private ArrayList controlList;

        public event SelectDocPropertiesHandler SelectDocPropertiesEvent;

        private bool isEditingCell;

        private HistoryDocument document;

        private ObservableCollection<HistoryItem> historyItems;

        /// <summary>
        /// Stays -1 unless the default item saves timestamps formatted; then it holds that item's
        /// TsFormatIndex.
        /// </summary>
        private int defaultFormatIndex = -1;

        private bool hasFailures;

        private bool isFilling;

        private EditorReference m_oEditorReference;

        private HistoryDocProperty docProperty;

        private bool isDisposed;

        internal static HistoryView Instance;
        #endregion

        #region Controls
        internal BoolControl EnableControl;

        internal TagPicker m_oTagPickerTrigger;

        internal ComboBox cbTsTypeIndex;

        internal ComboBox cbHistoryType;

        internal ComboBox cbConnItems;

        internal ComboBox cbTableType;

        internal WPFHelpers.Controls.PhiTextBox ptbTableName;

        internal CheckBox ckbStoreQuality;

        internal WPFHelpers.Controls.DataGridFix dgHistoryItems;
        #endregion

        #region Constructor
        public HistoryView(HistoryDocument doc)
        {
            document = doc;
            // For example, a default item with SaveTsFormatted true and TsFormatIndex 2 gives 2; a
            // missing default item or SaveTsFormatted false gives -1.
            defaultFormatIndex = document != null && document.DefaultItem != null && document.DefaultItem.SaveTsFormatted ? document.DefaultItem.TsFormatIndex : -1;
            document.RegisterFillViewEvent(OnDocumentChanged);

            InitializeComponent();
            controlList = new ArrayList();

            m_oUndoRedo = new UndoRedoHistory<ArrayList>(controlList);

            controlList.Add(EnableControl);
            controlList.Add(m_oTagPickerTrigger);
            controlList.Add(dgHistoryItems);
            controlList.Add(cbTableType);
            controlList.Add(ptbTableName);
            controlList.Add(ckbStoreQuality);

            document.RegisterOnPropertyChanging(OnHistoryPropertyChanging);
            document.RegisterOnPropertyChanged(OnItemPropertyChanged);

            // A document without a default item gets a new one, but it is saved only when its file
            // already exists on disk.
            if (document.DefaultItem == null)
            {
                document.DefaultItem = new HistoryItem();
                if (System.IO.File.Exists(document.Path))
                    document.Save();
            }
            // The default item is flagged and its state refreshed before this view subscribes to
            // its property events, and it joins the undo/redo control list like the other
            // controls.
            document.DefaultItem.IsDefaultItem = true;
            document.DefaultItem.ChangeVState();

            document.DefaultItem.RegisterOnPropertyChanged(OnItemPropertyChanged);
            document.DefaultItem.RegisterOnPropertyChanging(OnHistoryPropertyChanging);
            controlList.Add(document.DefaultItem);

            this.PreviewKeyDown += HandleKeyDown;
            this.PreviewMouseDown += OnHeaderMouseDown;

            SelectDocPropertiesEvent += RunSelectDocProperties;

            dgHistoryItems.BeginningEdit += HandleBeginningEdit;
            dgHistoryItems.CellEditEnding += HandleCellEditEnding;
            // Registered through a static method on HistoryItem rather than on one item instance.
            HistoryItem.RegisterGetItemIndex(GetItemIndex);
        }
        #endregion

        #region Public Methods
        public void UpdateConnectionItems()
        {
            // ItemsSource is set before SelectedItem so the selection can match an entry in the
            // new list.
            cbConnItems.ItemsSource = document.DefaultItem.ConnectionItems;
            cbConnItems.SelectedItem = document.DefaultItem.DatabaseConnection;
        }
        #endregion
    }
}
