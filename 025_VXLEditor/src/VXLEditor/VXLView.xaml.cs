/*
 * Hosts the editing controls of one VXL document inside a scroll viewer: server IP, port, action
 * combo box, enable control and a tags grid, and keeps an undo/redo history of their edits. The
 * constructor stores the document, hooks its property-changing callback and then fills
 * listEditable. Mementos refer to those controls by their position in that list. Document property
 * changes and grid changes (OnChange) are turned into mementos and passed to the history.
 * MenuCommand runs a save through the grid and the document, then resyncs the grid and clears the
 * history. Dispose detaches every registered handler and disposes the document and the grid.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPFHelpers;
using Kernel.Tag;
using Memento.Controls;
using Kernel.Messages;
using Editors;
using Editors.Controls;
using Kernel.Helpers;
using System.Collections;
using System.Collections.Generic;
using WPFHelpers.Controls;
using Memento;
using VXLEditor.DockableWindows;

namespace VXLEditor
{
	/// <summary>
	/// Logica di interazione per VXLView.xaml
	/// </summary>
	public partial class VXLView : ScrollViewer, ICommunicationView, INotifyPropertyChanged
	{
        /// <summary>
        /// Only storage behind Document, Settings and the ServerIP, Enable and ServerPort
        /// properties; the Document setter stores null when the value is not a VXLDocument.
        /// </summary>
        private VXLDocument m_oDocument;
        private UndoRedoHistory<ArrayList> oEditorHistory;
        /// <summary>
        /// Positions in this list are what mementos record via IndexOf, so undo/redo can find the
        /// target again: 0 IP box, 1 port box, 2 actions combo, 3 BControl, 4 tag list, 5 updated
        /// items.
        /// </summary>
        private ArrayList listEditable;
        private Objects.Properties.VXLDocProperty m_oDocProperty;
        private bool mv_bAlreadyDisposed;

        public delegate void SelectDocPropertiesHandler();
        public event SelectDocPropertiesHandler SelectDocPropertiesEvent;

		public VXLView(VXLDocument doc)
		{
			this.Document = doc;
            // From here on, every ServerPort, ServerIP, Action or Enable change on the document
            // reaches OnPropertyChanging and may add a history entry.
            m_oDocument.RegisterOnPropertyChanging(OnPropertyChanging);

			InitializeComponent();

			// Done after Document is set because EnableControlName reads the document's FullName
			// and Editor.
			BControl.Name = EnableControlName;

            listEditable = new ArrayList();

			oEditorHistory = new UndoRedoHistory<ArrayList>(listEditable);

			listEditable.Add(m_oTextBoxServerIP);
			listEditable.Add(m_oTextBoxServerPort);
			listEditable.Add(m_oComboboxActions);
			listEditable.Add(BControl);
			listEditable.Add(TGrid.oTagsList);
			listEditable.Add(TGrid.UpdatedItems);

			// Leaving the IP box rewrites its text from the document's ServerIP, so text the
			// document did not take is not kept on screen.
			m_oTextBoxServerIP.LostFocus += new RoutedEventHandler(m_oTextBoxServerIP_LostFocus);

            TGrid.InitializeTagsGrid(Document.FullName, Document.Editor.Server);

			TGrid.HostName = ((VXLDocument)Document).ServerIP;

			// These are static TagsGrid registrations; Dispose removes them with newly built
			// delegates, which match because delegate equality compares target and method.
			Editors.Controls.TagsGrid.RegisterUpdateView(new Editors.Controls.TagsGrid.UpdateView(TGrid.UpdateGrid));
            Editors.Controls.TagsGrid.RegisterRefreshEvent(new Editors.Controls.TagsGrid.Refresh(TGrid.RefreshTGrid));
            Editors.Controls.TagsGrid.RegisterSaveDocumentEvent(new Editors.Controls.TagsGrid.SaveDocument(SaveDocument));

            Kernel.Tag.TagManager.RegisterOnTagManagerReloaded(new Kernel.Tag.TagManager.OnTagManagerReloadedHandler(OnTagReloaded));

            this.PreviewMouseDown += new MouseButtonEventHandler(VXLView_PreviewMouseDown);
		}

        public void m_oTextBoxServerIP_LostFocus(object sender, RoutedEventArgs e)
        {
            m_oTextBoxServerIP.Valor = (Document as VXLDocument).ServerIP;
        }

        void OnTagReloaded(string e)
        {
            // Queued on this view's dispatcher, so the grid refresh runs on the UI thread whatever
            // thread raised the reload.
            this.Dispatcher.BeginInvoke(new Action(delegate
            {
                TGrid.RefreshTGrid();
            }));
        }

        /// <summary>
        /// The view sits either directly in a VXLDock or in a Grid inside one; in any other parent
        /// the click does nothing beyond normal handling.
        /// </summary>
        void VXLView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            VXLDock dock = this.Parent as VXLDock;

            if (this.Parent is Grid)
                dock = (this.Parent as Grid).Parent as VXLDock;

            if (dock == null)
                return;

            dock.Activate();
            dock.Manager.SelectDocument(dock);

            // Raised only after the dock has been activated and selected, so handlers see this
            // document as the current one.
            if (SelectDocPropertiesEvent != null)
                SelectDocPropertiesEvent();
        }

        public void Remote_GotFocus(object sender, RoutedEventArgs e)
        {
            m_oTextBoxServerIP.SelectAll();
        }

        private void SaveDocument()
        {
            // MenuCommand("Save") already saves the grid and the document; the extra Save and
            // OnSaved follow it.
            MenuCommand("Save");

            Document.Save();

            // OnSaved is only reached when the parent is a Grid inside a VXLDock, not when the
            // view sits directly in the dock.
            if (Parent is Grid && (Parent as Grid).Parent is VXLDock)
                ((this.Parent as Grid).Parent as VXLDock).OnSaved();
        }

        private void TagsGridCell_PreviewMouseDown(object sender, RoutedEventArgs e)
        {
            // Uses the main window as owner when the clicked cell has no Window ancestor; the
            // browsed item is returned to the grid through NewItem on the event args.
            Window wnd = WPFHelper.GetVisualParent<Window>(sender as Visual);
            if (wnd == null)
                wnd = Application.Current.MainWindow;

            (e as TGRoutedEventArgs).NewItem = m_oDocument.BrowseItem(wnd, (e as TGRoutedEventArgs).CurrentItem);
        }

        /// <summary>
        /// Gets the UI container for this document.
        /// Useful only for interface.
        /// </summary>
        public FrameworkElement Container
        {
            get { return this; }
        }

        /// <summary>
        /// Gets the file loaded on this tab.
        /// </summary>
        public IDocument Document
        {
            get { return m_oDocument; }
            set 
            {
                m_oDocument = value as VXLDocument; 
            }
        }

        public string EnableControlName
        {
            get
            {
                // Example: a group name "12Pumps" gives "_12Pumps_Enable", an empty name gives
                // "_Enable"; the underscore keeps the WPF element name from starting with a digit.
                string name = Kernel.Helpers.Paths.ReturnCompiledGroupName(m_oDocument.FullName, m_oDocument.Editor.DocDirectory);
    
				if(string.IsNullOrEmpty(name))
					return "_Enable";

                if (char.IsDigit(name[0]))
                    name = "_" + name;

                return name + "_Enable";
            }
        }

        public VXLDocument Settings { get { return this.m_oDocument; } }

        /// <summary>
        /// Method used for updating The Document Object whith data fromthe UI.
        /// </summary>
        public void UpdateData()
        {
            // Fai in modo che il testo sia memorizzato prima di salvare altrimenti salva sempre il valore vuoto. 
            Keyboard.Focus(this);
        }

        /// <summary>
        /// Function used to execute a function controlled by the editor.
        /// </summary>
        /// <param name="cmd">Canonical editor operation.</param>
        public void MenuCommand(string cmd)
        {
            // Save, SaveAll and SaveAs share one path; only the document call differs; any other
            // command except Undo and Redo is ignored.
            if (cmd == "Save" || cmd == "SaveAll" || cmd == "SaveAs")
            {
                // If the first grid save reports failure, the method returns with the document
                // unsaved and the history untouched.
                if (TGrid.SaveDocuments(Document.Editor.Container, false))
                {
                    // Copies the updated items before the document is saved and the grid is
                    // regrouped; this copy is what SaveGrid receives.
                    List<TagsListItem> updatedItems = new List<TagsListItem>();

                    foreach (TagsListItem item in TGrid.UpdatedItems)
                        updatedItems.Add(item);

                    if (cmd == "Save" || cmd == "SaveAll")
                        Document.Save();
                    else
                        Document.SaveAs();

                    // A cancelled save leaves grid, dirty flag and history as they were.
                    if (((VXLDocument)Document).SaveCancel)
                        return;

                    // UpdateGrid is taken off the static UpdateView event while the grid regroups
                    // and saves, and put back at the end.
                    Editors.Controls.TagsGrid.UpdateViewEvent -= new Editors.Controls.TagsGrid.UpdateView(TGrid.UpdateGrid);
                    TGrid.CanOrderCollection = false;
                    TGrid.ForceUpdateGroup(m_oDocument.FullName);
                    TGrid.HostName = ((VXLDocument)Document).ServerIP;
                    TGrid.SaveGrid(updatedItems);
                    Editors.Controls.TagsGrid.RegisterUpdateView(new Editors.Controls.TagsGrid.UpdateView(TGrid.UpdateGrid));

                    // The dirty flag is cleared here only when the grid reports a changed cell.
                    if (TGrid.TGCellChanged)
                        Document.IsDirty = false;
                }
                else
                {
                    return;
                }

                // After a successful save the history is emptied, so undo cannot step back past
                // the save.
                oEditorHistory.Clear();

                TGrid.SaveDocuments(Document.Editor.Container, true);
            }
            else if (cmd == "Undo")
            {
                Undo();
            }
            else if (cmd == "Redo")
            {
                Redo();
            }
        }

        public void Undo()
        {
            if (!oEditorHistory.CanUndo)
                return;

            oEditorHistory.Undo();
            // The history decides whether undoing has returned the document to its clean state.
            oEditorHistory.ClearIsDirty(Document);
        }

        public void Redo()
        {
            if (!oEditorHistory.CanRedo)
                return;

            oEditorHistory.Redo();
            // Redo always marks the document dirty, even if it reaches the saved state.
            Document.IsDirty = true;
        }

        private void OnPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            // Each watched property name picks a memento type; other property names add no history
            // entry.
            switch (e.PropertyName)
            {
                case "ServerPort":
                    AddNewIntListMem();
                    break;
                case "ServerIP":
                    AddNewStringListMem();
                    break;
                case "Action":
                    AddNewActionListMem();
                    break;
                case "Enable":
                    AddNewBoolListMem();
                    break;
            }
        }

        private void Memento_EditorHistory(Memento.IMemento<ArrayList> m)
        {
            // Applying an undo or redo sets document properties, which calls back into
            // OnPropertyChanging; this guard keeps that replay out of the history.
            if (oEditorHistory.InUndoRedo == true)
                return;

            oEditorHistory.Do(m);
        }

        private void AddNewStringListMem()
        {
            // The memento stores the IP box's list index and the document's ServerIP as read when
            // the notification arrives.
            ServerIPMemento m = new ServerIPMemento(listEditable.IndexOf(m_oTextBoxServerIP), m_oDocument.ServerIP);
            Memento_EditorHistory(m);
        }

        private void AddNewIntListMem()
        {
            ServerPortMemento m = new ServerPortMemento(listEditable.IndexOf(m_oTextBoxServerPort), m_oDocument.ServerPort);
            Memento_EditorHistory(m);
        }

        private void AddNewActionListMem()
        {
            // Action is stored as its int value.
            ActionMemento m = new ActionMemento(listEditable.IndexOf(m_oComboboxActions), (int)m_oDocument.Action);
            Memento_EditorHistory(m);
        }

        private void AddNewBoolListMem()
        {
            EnableMemento m = new EnableMemento(listEditable.IndexOf(BControl), m_oDocument.Enable);
            Memento_EditorHistory(m);
        }

        public Editors.IPropertyContainer getPropertyForDoc()
        {
            // Created on first request and reused for later calls on this view.
            if(m_oDocProperty == null)
            m_oDocProperty = new Objects.Properties.VXLDocProperty(Document as VXLDocument);
            return m_oDocProperty;
        }

        public EditorReference LateHighlight
        {
            get
            {
                // No late highlight is kept: the getter always returns null and the setter ignores
                // its value.
                return null;
            }
            set
            {
            }
        }

        public int UndoCount
        {
            get { return oEditorHistory.UndoCount; }
        }

        public int RedoCount
        {
            get { return oEditorHistory.RedoCount; }
        }

        public string ServerIP
        {
            get { return m_oDocument.ServerIP; }
            set
            {
                // string.Compare returns 0 for equal strings, including two nulls, so an unchanged
                // value is not written back to the document.
                if (string.Compare(value, m_oDocument.ServerIP) == 0)
                    return;

                m_oDocument.ServerIP = value;
            }
        }

        public string Enable
        {
            get { return m_oDocument.Enable; }
            set
            {
                if (string.Compare(value, m_oDocument.Enable) == 0)
                    return;

                m_oDocument.Enable = value;
            }
        }

        public ushort ServerPort
        {
            get { return m_oDocument.ServerPort; }
            set
            {
                // Unlike ServerIP and Enable, the port is written even when unchanged.
                m_oDocument.ServerPort = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Subscribers are not stored, so no handler attached here is ever called.
            add
            {
            }
            remove
            {
            }
        }

        public void Highlight(EditorReference reference)
        {
            // Any earlier selection is cleared first, even when the reference matches no branch
            // below.
            TGrid.UnselectAllCells();

            if (reference is TagEditorReference)
            {
                TagEditorReference tref = reference as TagEditorReference;

                TGrid.TagsGrid_Highlight(tref.m_sName);
            }
            else if (reference is VXLEditorReference)
            {
                // An "Enabled" reference moves focus into the enable control's expression box and
                // skips grid highlighting.
                if (reference.GetReferenceInfo() == "Enabled")
                {
                    FocusManager.SetFocusedElement(this, (PhiTextBox)BControl.expContent());
                    BControl.FocusTagExpression();
                    return;
                }

                VXLEditorReference vref = reference as VXLEditorReference;

                if (!string.IsNullOrEmpty(vref.TagName))
                    TGrid.TagsGrid_Highlight(vref.TagName);
            }
        }

		void OnChange(object sender, RoutedEventArgs e)
		{
			TagsGrid bControl = sender as TagsGrid;
			TGChangedRoutedEventArgs chargs = e as TGChangedRoutedEventArgs;
			int oIndex = listEditable.IndexOf(TGrid.oTagsList);
			int uIndex = listEditable.IndexOf(TGrid.UpdatedItems);

			// History entries are recorded only when no cell is being edited; the document is
			// marked dirty in either case.
			if (!bControl.IsEditingCell)
			{
				if (chargs.Action == TGAction.New)
				{
					// A new row is recorded at EditingIndex with the tag list and updated-items
					// positions, so undo can remove it.
					TagsGridInsertMemento m = new TagsGridInsertMemento(oIndex, uIndex, TGrid.EditingIndex, false);

					Memento_EditorHistory(m);
				}
				else if (chargs.Action == TGAction.Replaced)
				{
					// A replacement keeps the old tag and item so undo can put them back at
					// EditingIndex.
					TagsGridReplaceMemento m = new TagsGridReplaceMemento(oIndex, uIndex, TGrid.EditingIndex, TGrid.ItemOldValue.Tag, TGrid.ItemOldValue.Item);
					Memento_EditorHistory(m);
				}
				else
				{
					// Any action other than New or Replaced is recorded as a removal at
					// SelectedIndex with the old value.
					TagsGridRemoveMemento m = new TagsGridRemoveMemento(oIndex, uIndex, TGrid.SelectedIndex, TGrid.ItemOldValue, false);
					
					Memento_EditorHistory(m);
				}
			}

			Document.IsDirty = true;
		}

        public bool DeleteTGCommunication()
        {
            // Snapshot taken before deletion so both SaveDocuments calls receive the items as they
            // were.
            List<TagsListItem> oldItems = new List<TagsListItem>(TGrid.oTagsList);

            if(TGrid.SaveDocuments(Document.Editor.Container, false, oldItems, true))
            {
                TGrid.DeleteTGCommunication();

                TGrid.SaveDocuments(Document.Editor.Container, true, oldItems, true);

                // True only when the first save succeeded; then the deletion and the second save
                // have both run.
                return true;
            }

            return false;
        }

        public void RenameOpenedTagsGrid()
        {
            // Regroups the grid under the document's current FullName.
            TGrid.ForceUpdateGroup(Document.FullName);
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because Dispose(true) has already released everything.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// da usare per rilasciare le risorse
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return at once, so handlers are not unregistered twice and the
            // document is not disposed again.
            if (mv_bAlreadyDisposed)
                return;

            if (disposing)
            {
                // Mirrors the constructor registrations; a handler left attached to a static event
                // would keep this view reachable.
                TagsGrid.UnregisterUpdateView(new TagsGrid.UpdateView(TGrid.UpdateGrid));
                TagsGrid.UnregisterRefreshEvent(new TagsGrid.Refresh(TGrid.RefreshTGrid));

                Editors.Controls.TagsGrid.UnregisterSaveDocumentEvent(new TagsGrid.SaveDocument(SaveDocument));

                Kernel.Tag.TagManager.UnregisterOnTagManagerReloaded(new Kernel.Tag.TagManager.OnTagManagerReloadedHandler(OnTagReloaded));
                m_oTextBoxServerIP.LostFocus -= new RoutedEventHandler(m_oTextBoxServerIP_LostFocus);
                this.PreviewMouseDown -= new MouseButtonEventHandler(VXLView_PreviewMouseDown);

                if (oEditorHistory != null)
                    oEditorHistory.Clear();

                oEditorHistory = null;

                if (listEditable != null)
                    listEditable.Clear();

                listEditable = null;

                if (Document != null)
                {                
                    // Unhooked before disposing so the document no longer calls into this view.
                    m_oDocument.UnregisterOnPropertyChanging(OnPropertyChanging);
                    m_oDocument.Dispose();
                }

                Document = null;

                // The grid is disposed last, after every handler that calls it has been removed.
                TGrid.Dispose();
            }

            mv_bAlreadyDisposed = true;
        }
	}
}
