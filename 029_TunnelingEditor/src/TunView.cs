/*
 * Shows a TunDocument's tunnelling items in a data grid and keeps the dock, the property pane and
 * duplicate checks in step with it. The constructor takes the document, loads the XAML content,
 * tidies the item list, builds the undo/redo history and hooks mouse and property-changing
 * notifications. A preview mouse press walks up to the enclosing TunnelingDock, activates and
 * selects it, then raises SelectDocPropertiesEvent. RegisterItemValidators attaches two checks to
 * an item, a direction check and an expression check, and both reject items whose tags and
 * direction repeat another entry in Settings.Items.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Editors;
using Editors.Controls;
using Memento;
using WPFHelpers;
using WPFHelpers.Controls;

using ConfigSuite.Internationalization;
using System.Windows.Input;
using TunnelingEditor.DockableWindows;
using TunnelingEditor.Objects.Properties;
using Kernel.Messages;
using System.Text;

namespace TunnelingEditor
{
    /// <summary>
    /// Interaction logic for TunView.xaml
    /// </summary>
    public partial class TunView : ScrollViewer, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Settings returns this field, so every item lookup in the view reads this one document
        /// instance.
        /// </summary>
        private TunDocument document;

        private IEditor fromEditor;

        private IEditor toEditor;

        private TunItem currentItem = new TunItem();

        private TunItem selectedItem;

        private bool canModifyGroups;

        private string groupFilterFrom = string.Empty;

        private string groupFilterTo = string.Empty;

        private TunItem editingItem;

        private TunItem oldEditingItem;

        private SelectDocPropertiesHandler selectDocProperties;

        /// <summary>
        /// Undo/redo support
        /// </summary>
        private UndoRedoHistory<ArrayList> undoHistory;

        /// <summary>
        /// Undo/Redo states
        /// </summary>
        private ArrayList itemSources;

        /// <summary>
        /// <see cref="PropertyChanged"/> event
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Reference to selected editor
        /// </summary>
        private EditorReference editorReference;

        /// <summary>
        /// TunDocProperty
        /// </summary>
        private TunDocProperty documentProperty;

        private bool isInitialized;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TunView(TunDocument document)
        {
            // Stored first, since Settings returns this field and every later step in the
            // constructor goes through Settings.
            this.document = document;

            InitializeComponent();

            CanModifyGroups = true;

            // Blank items are cleared first, and only when InsertNonAddedItems returns true is a
            // trailing row then ensured.
            RemoveBlankItems();
            if (Settings.InsertNonAddedItems())
            {
                EnsureTrailingRow(true);
            }

            // The history is built over itemSources while the list is still empty, and the list is
            // then filled in a fixed order: BControl, internal items, items.
            itemSources = new ArrayList();
            undoHistory = new UndoRedoHistory<ArrayList>(itemSources);

            itemSources.Add(BControl);

            itemSources.Add(Settings.InternalItems);
            itemSources.Add(Settings.Items);

            // Preview events reach this view before its children handle the press, so clicking
            // anywhere inside focuses the document.
            PreviewMouseDown += HandlePreviewMouseDown;

            Settings.SetNotificationChange();
            // SetNotificationChange runs before DocPropertyChanging is registered as the handler
            // for document properties about to change.
            Settings.RegisterOnPropertyChanging(new PropertyChangingEventHandler(DocPropertyChanging));
        }

        #endregion Constructors

        #region Methods

        private void HandlePreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The parent is either the dock itself or a Grid directly inside one; with any other
            // parent the press does nothing here.
            var parentDock = Parent as TunnelingDock;
            if (parentDock == null && Parent is Grid) parentDock = ((Grid)Parent).Parent as TunnelingDock;
            if (parentDock != null) parentDock.Activate();

            // Select the TunDocument content in the dockManager
            if (parentDock != null) parentDock.Manager.SelectDocument(parentDock);

            // The event is raised only when a dock was found and at least one handler is attached.
            if (parentDock != null && selectDocProperties != null)
                selectDocProperties();
        }

        private void ReindexItems()
        {
            // Starting at -1 makes the first ++i yield 0, so three items get rows 0, 1 and 2 in
            // list order.
            var i = -1;
            foreach(TunItem tunItem in Settings.Items)
            {
                tunItem.ItemRow = ++i;
            }
        }

        private void RegisterItemValidators(TunItem item)
        {
            if (item == null) return;

            item.RegisterOnCanConfigureDirection(CanConfigureItemDirection);

            // Applying the template and updating layout lets the grid build its rows, so GetRow
            // can find the item; if the row is still null, only the direction check is registered.
            dgTunItem.ApplyTemplate();
            dgTunItem.UpdateLayout();

            if(WPFHelpers.MockHelper.Mock.GetRow(dgTunItem, Settings.Items.IndexOf(item)) != null)
            {
                // Columns 1 and 3 are each searched for an ExpressionBox, and the variables name
                // them from and to; each found box gets ValidateExpression as an extra check.
                DataGridCell cell = WPFHelpers.MockHelper.Mock.GetCell(dgTunItem, Settings.Items.IndexOf(item), 1);
                if (cell != null)
                {
                    ExpressionBox expressionBox_from = WPFHelpers.MockHelper.Mock.FindVisualChild<ExpressionBox>(cell);
                    if (expressionBox_from != null) expressionBox_from.RegisterOnAditionalValidateExpression(ValidateExpression);
                }

                cell = WPFHelpers.MockHelper.Mock.GetCell(dgTunItem, Settings.Items.IndexOf(item), 3);
                if (cell != null)
                {
                    ExpressionBox expressionBox_to = WPFHelpers.MockHelper.Mock.FindVisualChild<ExpressionBox>(cell);
                    if (expressionBox_to != null) expressionBox_to.RegisterOnAditionalValidateExpression(ValidateExpression);
                }
            }
        }

        /// <summary>
        /// Builds a probe with the item's row and tags but the requested direction, and returns
        /// false if any item matches all four. Example: an item in row 2 with tags A, B and
        /// direction d asking for d gets false, because the item matches itself.
        /// </summary>
        private bool CanConfigureItemDirection(TunItem item, TunDirection direction)
        {
            // We have two identical Tunnel Items with 
            // 1) (from - to) and 2) (to - from),
            // therefore we need to filter out items, where the Direction is not equal.
            TunItem requested = new TunItem();
            requested.ItemRow = item.ItemRow;
            requested.TagLeft = item.TagLeft;
            requested.TagRight = item.TagRight;
            requested.Direction = direction;

            var listAlreadyConfigured = Settings.Items.ToList().Exists(x => (x.ItemRow == requested.ItemRow && x.TagLeft == requested.TagLeft && x.TagRight == requested.TagRight && x.Direction == requested.Direction));

            return listAlreadyConfigured == false;
        }

        /// <summary>
        /// Check if the new generated Expresion does not already exit.
        /// </summary>
        /// <param name="expressionBox">The expression box with the text box.</param>
        /// <param name="fullText">The full expression, defined by the user.</param>
        /// <param name="errorMessage">The error message already defined by the Validatoin.</param>
        private void ValidateExpression(object expressionBox, string fullText, ref StringBuilder errorMessage)
        {
            // Placed between messages only when errorMessage already holds text, so a lone message
            // has no leading break.
            string delimiterWarning = "\n\r";
            DataGridCell cell = WPFHelpers.MockHelper.Mock.GetVisualParent<DataGridCell>(expressionBox as ExpressionBox);
            // Returns without changes when the box is not inside a grid cell or the cell's data is
            // not a TunItem.
            if (cell == null) return;
            if (!(cell.DataContext is TunItem)) return;
            TunItem tunItem = (TunItem)cell.DataContext;

            // This check compares tags and direction of the other items only, not the row, unlike
            // CanConfigureItemDirection.
            var listAlreadyConfigured = Settings.Items.ToList().Exists(x =>
                (!ReferenceEquals(x, tunItem) &&
                x.TagLeft == tunItem.TagLeft &&
                x.TagRight == tunItem.TagRight &&
                x.Direction == tunItem.Direction));

            if (listAlreadyConfigured)
            {
                if (errorMessage.Length > 0) errorMessage.Append(delimiterWarning);
                errorMessage.Append(string.Format(StringTable.TunView_ItemAlreadyConfigured, tunItem.ToString()));
                // The same text is also put on the item itself and made visible, so the row shows
                // the warning as well as the box.
                tunItem.Warning = string.Format(StringTable.TunView_ItemAlreadyConfigured, tunItem.ToString());
                tunItem.WarningVisibility = Visibility.Visible;
            }
            else
            {
                // With no duplicate, the item's own validation runs instead of the duplicate
                // warning.
                tunItem.ValidateTunnellingItem();
            }
        }


        #region Event definitions and member functions

        #region Event stuff

        /// <summary>
        ///     Represents the method that is used to handle the SelectDocPropertiesEvent event.
        /// </summary>
        public delegate void SelectDocPropertiesHandler();

        /// <summary>
        ///     Occurs when the document properties should be selected.
        /// </summary>
        public event SelectDocPropertiesHandler SelectDocPropertiesEvent
        {
            // Adds without a lock: read the current delegate, combine it with value, and swap it
            // in only if the field still holds what was read; if another thread changed it
            // meanwhile, retry with the new value.
            add
            {
                SelectDocPropertiesHandler handler = selectDocProperties;
                SelectDocPropertiesHandler comparand;

                do
                {
                    comparand = handler;
                    SelectDocPropertiesHandler newHandler = (SelectDocPropertiesHandler)Delegate.Combine(comparand, value);

                    handler = System.Threading.Interlocked.CompareExchange<SelectDocPropertiesHandler>(
                        ref selectDocProperties, newHandler, comparand);
                } while (handler != comparand);
            }
            // Mirrors add with Delegate.Remove, retrying until the swap succeeds against an
            // unchanged field.
            remove
            {
                SelectDocPropertiesHandler handler = selectDocProperties;
                SelectDocPropertiesHandler comparand;

                do
                {
                    comparand = handler;
                    SelectDocPropertiesHandler newHandler = (SelectDocPropertiesHandler)Delegate.Remove(comparand, value);

                    handler = System.Threading.Interlocked.CompareExchange<SelectDocPropertiesHandler>(
                        ref selectDocProperties, newHandler, comparand);
                } while (handler != comparand);
            }
        }

        #endregion Event stuff

        #endregion Event definitions and member functions

        #region Properties

        /// <summary>
        /// TunDocProperty properties
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public TunDocument Settings
        {
            get
            {
                return document;
            }
        }

        /// <summary>
        /// SupportedEditors properties
        /// </summary>
        /// <value>
        /// The supported editors.
        /// </value>
        public System.Collections.Generic.IList<IEditor> SupportedEditors
        {
            get
            {
                // Returns TunEditor's list itself, so callers see the same editors
                // FindEditorByName searches.
                return TunEditor.SupportedEditors;
            }
        }

        #endregion Properties

        #region Internal stuff

        /// <summary>
        /// Finds editor and gets a reference
        /// </summary>
        private IEditor FindEditorByName(string sName)
        {
            // Case-insensitive comparison, so "Foo" matches "foo"; the first match in list order
            // wins and null means no editor has that name.
            foreach (IEditor oEditor in TunEditor.SupportedEditors)
            {
                if (string.Compare(oEditor.Name, sName, true) == 0)
                {
                    return oEditor;
                }
            }
            return null;
        }

        #endregion Internal stuff

        #endregion Methods
    }
}
