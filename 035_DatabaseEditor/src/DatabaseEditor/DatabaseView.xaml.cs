/*
 * Binds a database document to its editing controls. The constructor takes the first entry of the
 * document's query values as the current query and subscribes to document and query changes. It
 * then sets up the tags grid with update, refresh and save callbacks and gathers the editable
 * controls into a list that an undo/redo history is built on. Begin and end events for compound
 * undo steps are matched by the document's full name. A mouse press activates the enclosing dock
 * and raises the select-properties event, whose accessors update the shared delegate without
 * locking.
 */
using System;
using System.Collections;
using System.Linq;
using AvalonDock;
using DatabaseEditor.DockableWindows;
using Editors;
using Editors.Controls;
using Kernel;
using Memento;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DatabaseEditor.Objects.Properties;
using Kernel.Helpers;
using Kernel.Messages;
using WPFHelpers.Utils;
using DrawingImage = System.Windows.Media.DrawingImage;
using Color = System.Windows.Media.Color;
using System.Collections.Generic;

namespace DatabaseEditor
{
    /// <summary>
    /// Interaction logic for DatabaseView.xaml
    /// </summary>
    public partial class DBView : ScrollViewer, ICommunicationView, INotifyPropertyChanged
    {
        private DBDocument document;
        private DBQuery currentQuery;
        private List<DBQuery> queries;
        private SelectDocPropertiesHandler selectDocPropertiesDelegate;
        private UndoRedoHistory<ArrayList> undoHistory;
        private ArrayList gridItems;
        private PropertyChangedEventHandler propertyChangedHandler;
        private DatabaseDocProperty databaseDocProperty;
        private EditorReference editorReference;
        private bool isDisposed;
        public delegate void SelectDocPropertiesHandler();

        // ReSharper disable once VirtualMemberCallInConstructor
        public DBView(DBDocument document)
        {
            queries = new List<DBQuery>();
            this.document = document;

            if (this.document.Queries.Count > 0)
            {
                // Takes whichever query the Values enumeration yields first; when there are no
                // queries, currentQuery stays null.
                currentQuery = this.document.Queries.Values.ToArray()[0];
                currentQuery.RegisterOnPropertyChanged(OnQueryPropertyChanged);
            }

            this.document.RegisterOnPropertyChanging(DocPropertyChanging);
            InitializeComponent();

            BControl.Name = EnableControlName;

            TGrid.InitializeTagsGrid(this.document.FullName, this.document.Editor.Server);
            TagsGrid.RegisterUpdateView(TGrid.UpdateGrid);
            TagsGrid.RegisterRefreshEvent(RefreshGridIfClean);
            TagsGrid.RegisterSaveDocumentEvent(OnSaveDocumentRequested);

            this.PreviewMouseDown += OnPreviewMouseDown;

            // These callbacks are registered before undoHistory exists, which is why both handlers
            // check it for null.
            WPFHelpers.Utils.Events.RegisterGViewBeginCompoundDo(OnBeginCompoundDo, Document.FullName);
            WPFHelpers.Utils.Events.RegisterGViewEndCompoundDo(OnEndCompoundDo, Document.FullName);

            // With no queries there is nothing to delete or rename, so both buttons start
            // disabled.
            if (this.document.Queries.Count == 0)
            {
                DeleteButton.IsEnabled = false;
                RenameButton.IsEnabled = false;
            }

            gridItems = new ArrayList();
            // The history is created with gridItems before the list is filled; the controls, tag
            // collections and current query are added afterwards.
            undoHistory = new UndoRedoHistory<ArrayList>(gridItems);
            gridItems.Add(cbConnectionItem);
            gridItems.Add(m_oTextBoxConnString);
            gridItems.Add(m_oTextBoxTimeout);
            gridItems.Add(m_oTextBoxRetryInterval);
            gridItems.Add(m_oComboboxActions);
            gridItems.Add(cbNameQuery);
            gridItems.Add(BControl);
            gridItems.Add(Settings);
            gridItems.Add(TGrid.oTagsList);
            gridItems.Add(TGrid.UpdatedItems);
            lstQueries.Items.Clear();
            lstQueries.Items.Add(currentQuery);
            gridItems.Add(currentQuery);

            // SetView is only called when a query exists, although the list box and gridItems
            // receive currentQuery even when it is null.
            if (currentQuery != null)
                currentQuery.SetView(this.document, this);
        }

        public event SelectDocPropertiesHandler SelectDocPropertiesEvent
        {
            add
            {
                SelectDocPropertiesHandler selectPropertiesHandler;
                SelectDocPropertiesHandler SelectDocPropertiesTemp = selectDocPropertiesDelegate;

                // Optimistic loop: combine from a snapshot, then swap only if the field still
                // holds that snapshot. If another thread changed it first, CompareExchange returns
                // the newer value, the comparison fails and the combine is redone on it.
                do
                {
                    selectPropertiesHandler = SelectDocPropertiesTemp;
                    SelectDocPropertiesHandler newHandler = (SelectDocPropertiesHandler)Delegate.Combine(selectPropertiesHandler, value);
                    SelectDocPropertiesTemp = Interlocked.CompareExchange(ref selectDocPropertiesDelegate, newHandler, selectPropertiesHandler);
                }
                while (SelectDocPropertiesTemp != selectPropertiesHandler);
            }
            remove
            {
                SelectDocPropertiesHandler selectPropertiesHandler;
                SelectDocPropertiesHandler selectPropertiesTemp = selectDocPropertiesDelegate;

                // Same compare-and-swap retry as add, using Delegate.Remove instead of Combine.
                do
                {
                    selectPropertiesHandler = selectPropertiesTemp;
                    SelectDocPropertiesHandler removeHandler = (SelectDocPropertiesHandler)Delegate.Remove(selectPropertiesHandler, value);
                    selectPropertiesTemp = Interlocked.CompareExchange(ref selectDocPropertiesDelegate, removeHandler, selectPropertiesHandler);
                }
                while (selectPropertiesTemp != selectPropertiesHandler);
            }
        }

        private void OnBeginCompoundDo(bool compound = true)
        {
            if (undoHistory != null)
                undoHistory.BeginCompoundDo();
        }

        private void OnEndCompoundDo(bool compound = true)
        {
            if (undoHistory != null)
                undoHistory.EndCompoundDo();
        }

        void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            DatabaseDock dock;
            // The view can sit directly in a DatabaseDock or inside a Grid that the dock contains;
            // both layouts are checked.
            if (this.Parent is Grid)
                dock = ((Grid)this.Parent).Parent as DatabaseDock;
            else
                dock = this.Parent as DatabaseDock;

            if (dock != null)
            {
                dock.Activate();
                dock.Manager.SelectDocument(dock);
                // The select-properties event fires only after a hosting dock has been found and
                // selected.
                selectDocPropertiesDelegate?.Invoke();
            }
        }

        /// <summary>
        /// Returns true when the name equals the current document's name, or when it appears among
        /// the database path's files, including subfolders, that carry the editor's extension.
        /// </summary>
        private bool HasDuplicateDocumentName(string documentName)
        {
            if (documentName.CompareTo(Document.Name) == 0)
                return true;

            IList<string> pathes = new List<string>();
            Paths.GetDocumentsWithSubFolders(Paths.DatabasePath, pathes, "*." + Document.Editor.Extention, "");

            if (!pathes.Contains(documentName))
                return false;
            return true;
        }

        void RefreshGridIfClean()
        {
            // A refresh is skipped while the document is dirty, so reloading the grid does not
            // replace unsaved edits.
            if (Document.IsDirty)
                return;
            TGrid.RefreshTGrid();
        }

        void OnSaveDocumentRequested()
        {
            // Runs the Save menu command first, then saves the document itself, and only then
            // notifies the dock.
            MenuCommand("Save");
            Document.Save();

            // The dock is notified only in the Grid-inside-dock layout; a view placed directly in
            // the dock gets no OnSaved call.
            if (this.Parent is Grid && ((Grid)this.Parent).Parent is DatabaseDock)
                ((DatabaseDock)((Grid)this.Parent).Parent).OnSaved();
        }
    }
}
