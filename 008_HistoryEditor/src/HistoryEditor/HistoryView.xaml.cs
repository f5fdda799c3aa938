/*
 * Hosts the editing view for a history document: the constructor makes sure the document has a
 * default item, subscribes to change notifications from both the document and that item, and wires
 * the view's key, mouse and data-grid edit handlers. The view's input controls and the default
 * item are collected into one list, and the undo/redo history is built over that list.
 * SelectDocPropertiesEvent stores its handlers in a delegate field that is updated without locks.
 * UpdateConnectionItems binds the connection combo box to the default item's connection list and
 * its current database connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ConfigSuite;
using Editors;
using Editors.Controls;
using HistoryEditor.Objects.Properties;
using Kernel;
using Memento;
using Cursors = System.Windows.Input.Cursors;
using MessageBox = System.Windows.MessageBox;

namespace HistoryEditor
{
    /// <summary>
    /// Interaktionslogik für HistoryView.xaml
    /// </summary>
    public partial class HistoryView : ScrollViewer
    {
        public delegate void SelectDocPropertiesHandler();

        /// <summary>
        /// Receives _controlArray while the list is still empty; the controls and the default item
        /// are added to that same list afterwards.
        /// </summary>
        private UndoRedoHistory<ArrayList> undoRedoHistory;
        private ArrayList _controlArray;

        #region Events
        private SelectDocPropertiesHandler selectDocPropertiesHandler;

        /// <summary>
        /// Custom accessors let handlers be added or removed from any thread without a lock.
        /// </summary>
        public event SelectDocPropertiesHandler SelectDocPropertiesEvent
        {
            add
            {
                SelectDocPropertiesHandler current = this.selectDocPropertiesHandler;
                SelectDocPropertiesHandler previous;
                do
                {
                    previous = current;
                    SelectDocPropertiesHandler combined = (SelectDocPropertiesHandler)Delegate.Combine(previous, value);
                    // CompareExchange stores combined only if the field still holds previous, and
                    // it returns the value it found. If another thread changed the field after it
                    // was read, current differs from previous and the loop retries on the newer
                    // list. Example: read A, another thread stores B, then the exchange returns B,
                    // so the next pass combines B with value.
                    current = Interlocked.CompareExchange(ref this.selectDocPropertiesHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                SelectDocPropertiesHandler current = this.selectDocPropertiesHandler;
                SelectDocPropertiesHandler previous;
                do
                {
                    previous = current;
                    // Delegate.Remove returns null once the last handler is removed. A handler
                    // that was never added leaves the list unchanged.
                    SelectDocPropertiesHandler reduced = (SelectDocPropertiesHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.selectDocPropertiesHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        private bool isEditingCell;
        private HistoryDocument document;
        private ObservableCollection<HistoryItem> historyItems;
        /// <summary>
        /// -1 means no timestamp format index has been taken from the default item.
        /// </summary>
        private int tsFormatIndex = -1;
        private bool hasChanges;
        private bool importing;
        private Kernel.Messages.EditorReference editorReference;
        private HistoryDocProperty docProperty;
        private bool hasConnectionItems;

        #endregion


        #region Constructor
        public HistoryView(HistoryDocument doc)
        {
            this.document = doc;

            // Only this check tolerates a null document. The registration below dereferences it,
            // so doc must not be null.
            if (this.document?.DefaultItem != null && this.document.DefaultItem.SaveTsFormatted)
                this.tsFormatIndex = this.document.DefaultItem.TsFormatIndex;
            else 
                this.tsFormatIndex = -1;

            this.document.RegisterFillViewEvent(this.OnDocumentChanged);
            // Must run before the named controls are added to the list, because they are created
            // here.
            this.InitializeComponent();
            this._controlArray = new ArrayList();
            this.undoRedoHistory = new UndoRedoHistory<ArrayList>(this._controlArray);
            this._controlArray.Add(this.EnableControl);
            this._controlArray.Add(this.m_oTagPickerTrigger);
            this._controlArray.Add(this.dgHistoryItems);
            this._controlArray.Add(this.cbTableType);
            this._controlArray.Add(this.ptbTableName);
            this._controlArray.Add(this.ckbStoreQuality);

            this.document.RegisterOnPropertyChanging(this.OnHistoryPropertyChanging);
            this.document.RegisterOnPropertyChanged(this.Document_PropertyChanged);

            if (this.document.DefaultItem == null)
            {
                this.document.DefaultItem = new HistoryItem();

                // A new default item is saved at once only when the document's file already exists
                // on disk.
                if (System.IO.File.Exists(this.document.Path))
                    this.document.Save();
            }

            this.document.DefaultItem.IsDefaultItem = true;

            this.document.DefaultItem.ChangeVState();
            this.document.DefaultItem.RegisterOnPropertyChanged(this.Document_PropertyChanged);
            this.document.DefaultItem.RegisterOnPropertyChanging(this.OnHistoryPropertyChanging);

            // The default item is added last, after the controls.
            this._controlArray.Add(this.document.DefaultItem);

            this.PreviewKeyDown += this.HandleKeyDown;
            this.PreviewMouseDown += this.OnDockMouseDown;

            // The view subscribes its own handler through the event accessor above.
            this.SelectDocPropertiesEvent += this.NotifyDockSelected;

            this.dgHistoryItems.BeginningEdit += this.HandleBeginningEdit;
            this.dgHistoryItems.CellEditEnding += this.HandleCellEditEnding;

            // Passes this view's GetItemIndex to HistoryItem through a static registration.
            HistoryItem.RegisterGetItemIndex(GetItemIndex);
        }
        #endregion


        #region Public helper methods
        public void UpdateConnectionItems()
        {
			this.cbConnItems.ItemsSource = this.document.DefaultItem.ConnectionItems;
            // The selected item is set after ItemsSource so the selection is made within the new
            // list.
            this.cbConnItems.SelectedItem = this.document.DefaultItem.DatabaseConnection;
		}
		#endregion
    }
}
