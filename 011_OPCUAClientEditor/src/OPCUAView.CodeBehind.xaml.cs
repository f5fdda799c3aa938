/*
 * Hosts the editing surface for one OPC UA communication document: connection fields, status and
 * action controls, and a tags grid. Edits reach it as property-changing notifications from the
 * document and its subscription settings, and as change events from the tags grid. Each is turned
 * into a memento that captures the old value before the change and is pushed onto an undo/redo
 * history. Mementos find their target by its index in a fixed list of objects built in the
 * constructor, so that list's order is shared state every memento relies on. Saving goes through
 * the grid's checks, then clears the history and refreshes the grid.
 */
using Editors;
using Editors.Controls;
using Kernel;
using Kernel.Messages;
using Kernel.Tag;
using Memento;
using Memento.Controls;
using OPCUAClientEditor.DockableWindows;
using OPCUAClientEditor.Objects.Properties;
using OpcUaClientEditor.ReadSettingsUndo;
using OpcUaClientEditor.SubscriptionUndo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPFHelpers;

namespace OPCUAClientEditor
{
    public partial class OPCUAView : Grid, ICommunicationView, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The document this view edits; the view also disposes it, so it must not outlive the
        /// view's Dispose call.
        /// </summary>
        public OPCUADocument m_OPCUADocument;
        /// <summary>
        /// Undo/redo stack working over myList; mementos pushed here address their targets by index
        /// into that list.
        /// </summary>
        UndoRedoHistory<System.Collections.ArrayList> m_UndoRedoHistory = null;
        /// <summary>
        /// Fixed list of undoable targets; an index into it is how every memento names the object
        /// it restores.
        /// </summary>
        private ArrayList myList = null;
        private OPCUADocProperty m_DocProperty;
        private bool m_Disposed;

        public delegate void SelectDocPropertiesHandler();
        /// <summary>
        /// Raised after a mouse press has selected and activated the hosting dock, so listeners can
        /// show this document's properties.
        /// </summary>
        public event SelectDocPropertiesHandler SelectDocPropertiesEvent;

        public OPCUAView(OPCUADocument doc)
        {
            m_OPCUADocument = doc;

            // Must run before myList is filled, since txtPort, BControl, TGrid and the other named
            // controls exist only after the XAML is loaded.
            InitializeComponent();

            m_OPCUADocument.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(OnDocumentPropertyChanged));

            // The order of these additions fixes each target's index (for example the document is
            // 1, TGrid.UpdatedItems is 5, TGrid.oTagsList is 6); changing it shifts every index a
            // memento stores.
            myList = new ArrayList();
            myList.Add(txtPort);
            myList.Add(m_OPCUADocument);
            myList.Add(m_oBCSyncWrite);
            myList.Add(m_oComboBoxAction);
            myList.Add(BControl);
            myList.Add(TGrid.UpdatedItems);
            myList.Add(TGrid.oTagsList);
            myList.Add(txtTarget);

            m_UndoRedoHistory = new UndoRedoHistory<ArrayList>(myList);

            TagManager.RegisterOnTagManagerReloaded(onTagManagerReloadHandler);
            this.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(OPCUAView_PreviewMouseDown);

            // These registrations are on TagsGrid and TagManager rather than on an instance, so
            // Dispose has to remove each one again or they keep calling into a closed view.
            TagsGrid.RegisterSaveDocumentEvent(SaveGridHandler);
            TagsGrid.RegisterUpdateView(TGrid.UpdateGrid);
            TagsGrid.RegisterRefreshEvent(RefreshGrid);

            TGrid.InitializeTagsGrid(m_OPCUADocument.FullName, m_OPCUADocument.Editor.Server);

            // Changing notifications fire before the new value is set, so the mementos stored in
            // OnDocumentPropertyChanging capture the old value.
            m_OPCUADocument.RegisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(OnDocumentPropertyChanging));
            m_OPCUADocument.SubscriptionProperties.RegisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(OnDocumentPropertyChanging));
            m_OPCUADocument.SubscriptionProperties.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(OnDocumentPropertyChanged));

            // Reads EnableControlName, which needs m_OPCUADocument and its Editor, so this step
            // comes after the document is assigned.
            BControl.Name = this.EnableControlName;
        }

        private void onTagManagerReloadHandler(string e)
        {
            //transfer to ui thread
            Dispatcher.BeginInvoke((Action)(() =>
            {
                RefreshGrid();
            }));
        }

        private void OPCUAView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The view sits either directly in an OPCUADock or inside a Grid inside one; both
            // layouts are checked, and any other parent ignores the click.
            var item = this.Parent as OPCUADock;
            if (item == null && this.Parent is Grid)
            {
                item = ((Grid)this.Parent).Parent as OPCUADock;
            }
            if (item == null)
                return;

            item.Manager.SelectDocument(item);
            item.Activate();

            if (SelectDocPropertiesEvent != null)
                SelectDocPropertiesEvent();
        }

        private void RefreshGrid()
        {
            // A refresh would reload the grid from stored tags and lose unsaved edits, so it only
            // runs while the document is clean.
            if (!Document.IsDirty)
                TGrid.RefreshTGrid();
        }

        private void SaveGridHandler()
        {
            // Runs the normal save path first; the dock is told about the save only if the user
            // did not cancel it and the view is hosted in a Grid inside an OPCUADock.
            MenuCommand("Save");
            if (!m_OPCUADocument.SaveCancel && this.Parent is Grid && ((this.Parent as Grid).Parent as OPCUADock) != null)
                ((this.Parent as Grid).Parent as OPCUADock).OnSaved();
        }

        private void TGrid_BrowseItem(object sender, RoutedEventArgs e)
        {
            string sourceString;
            // Builds the browse address as target:port, plus /ServerName when one is set; for
            // example Target "plc1", Port 4840, ServerName "srv" gives "plc1:4840/srv", and an
            // empty ServerName gives "plc1:4840".
            sourceString = m_OPCUADocument.Target + ":" + m_OPCUADocument.Port.ToString() + ((m_OPCUADocument.ServerName == null || m_OPCUADocument.ServerName.Equals("")) ? "" : ("/" + m_OPCUADocument.ServerName));
            var window = WPFHelpers.WPFHelper.GetVisualParent<System.Windows.Window>(sender as Visual);
            if (null == window) window = System.Windows.Application.Current.MainWindow;
            ((TGRoutedEventArgs)e).NewItem = Communication.BrowseOpcUA(sourceString, ((TGRoutedEventArgs)e).CurrentItem, m_OPCUADocument.Name, m_OPCUADocument.IsAnonymous, m_OPCUADocument.Username, m_OPCUADocument.Password, m_OPCUADocument.SecurityMode, m_OPCUADocument.SecurityPolicy);
        }

        private void TGrid_OnChange(object sender, RoutedEventArgs e)
        {
            TagsGrid tagGrid = (TagsGrid)sender;
            TGChangedRoutedEventArgs TGargs = (TGChangedRoutedEventArgs)e;

            int TagsType, TagsGroup;

            // Indices of the grid's collections in myList, so the grid mementos can find them
            // again on undo.
            TagsType = myList.IndexOf(TGrid.oTagsList);
            TagsGroup = myList.IndexOf(TGrid.UpdatedItems);

            // Edits made while a cell is still open are not recorded as mementos, but the document
            // is still marked dirty below.
            if (!tagGrid.IsEditingCell)
            {
                // New rows store an insert memento at the editing index; replacements keep the old
                // tag and item; every other action is treated as a removal at the selected index
                // with the old value.
                if (TGargs.Action == TGAction.New)
                {
                    TagsGridInsertMemento insertMemento = new TagsGridInsertMemento(TagsType, TagsGroup, TGrid.EditingIndex, false);
                    this.StoreMemento(insertMemento);
                }
                else if (TGargs.Action == TGAction.Replaced)
                {
                    TagsGridReplaceMemento replaceMemento =
                    new TagsGridReplaceMemento(TagsType, TagsGroup, TGrid.EditingIndex, TGrid.ItemOldValue.Tag, TGrid.ItemOldValue.Item);
                    this.StoreMemento(replaceMemento);
                }
                else
                {
                    TagsGridRemoveMemento removeMemento =
                        new TagsGridRemoveMemento(TagsType, TagsGroup, TGrid.SelectedIndex, TGrid.ItemOldValue, false);
                    this.StoreMemento(removeMemento);
                }
            }

            Document.IsDirty = true;
        }

        private void OnDocumentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only subscription settings mark the document dirty here; changes to the document's
            // own properties do not set the flag in this handler.
            if (sender == m_OPCUADocument.SubscriptionProperties)
            {
                Document.IsDirty = true;
            }
        }

        private void OnDocumentPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            // Two separate if-chains: the first covers connection settings and the second covers
            // status, action, enable, read and write settings, so a name is matched by at most one
            // branch in each.
            if (string.Compare(e.PropertyName, "Target") == 0)
            {
                StoreTargetMemento();
            }

            else if (string.Compare(e.PropertyName, "Port") == 0)
            {
                StorePortMemento();
            }

            else if (string.Compare(e.PropertyName, "ServerName") == 0)
            {
                StoreServerNameMemento();
            }

            else if ((string.Compare(e.PropertyName, "Username") == 0) || (string.Compare(e.PropertyName, "Password") == 0) || (string.Compare(e.PropertyName, "IsAnonymous") == 0))
            {
                StoreAuthMemento();
            }

            else if (string.Compare(e.PropertyName, "SecurityMode") == 0 || string.Compare(e.PropertyName, "SecurityPolicy") == 0 || string.Compare(e.PropertyName, "SignatureAlgorithm") == 0)
            {
                StoreSecurityMemento();
            }

            if (string.Compare(e.PropertyName, "Status") == 0 || string.Compare(e.PropertyName, "StatusRead") == 0 || string.Compare(e.PropertyName, "StatusWrite") == 0)
            {
                StoreStatusMemento();
            }

            else if (string.Compare(e.PropertyName, "Action") == 0)
            {
                StoreActionMemento();
            }

            else if (string.Compare(e.PropertyName, "Enable") == 0)
            {
                StoreEnableMemento();
            }

            else if (string.Compare(e.PropertyName, "ReadType") == 0 || string.Compare(e.PropertyName, "ReadInterval") == 0)
            {
                StoreReadSettingsMemento();
            }

            else if (string.Compare(e.PropertyName, "SyncWrite") == 0)
            {
                StoreSyncWriteMemento();
            }

            // A change on the subscription settings always stores a subscription memento, in
            // addition to any branch its property name matched above.
            if (sender != m_OPCUADocument.SubscriptionProperties)
                return;

            StoreSubscriptionMemento();
        }

        #region ICommunicationView

        public FrameworkElement Container
        {
            get { return this; }
        }

        public IDocument Document
        {
            get
            {
                return m_OPCUADocument;
            }
            set
            {
                // Any document that is not an OPCUADocument leaves the field null.
                m_OPCUADocument = value as OPCUADocument;
            }
        }

        public string EnableControlName
        {
            get
            {
                // Digits at the start get one underscore in front; for example prefix "3Line"
                // gives "_3Line_Enable". The loop stops after one pass because the first character
                // is then '_', and a null or empty prefix gives "_Enable".
                String prefix = Kernel.Helpers.Paths.ReturnCompiledGroupName(m_OPCUADocument.FullName, m_OPCUADocument.Editor.DocDirectory);
                if (!string.IsNullOrEmpty(prefix))
                {
                    while (Char.IsDigit(prefix[0]))
                    {
                        prefix = "_" + prefix;
                    }
                }
                return prefix + "_Enable";
            }
        }

        public void UpdateData()
        {
            System.Windows.Input.Keyboard.Focus(this);
        }

        public void MenuCommand(string cmd)
        {
            switch (cmd)
            {
                case "New": break;
                case "Open": break;
                case "Save":
                    {
                        // Save, SaveAll and SaveAs share one path; CommonSaveFunction picks Save
                        // or SaveAs from the command string.
                        CommonSaveFunction(cmd);
                        break;
                    }
                case "SaveAll":
                    {
                        CommonSaveFunction(cmd);
                        break;
                    }
                case "SaveAs":
                    {
                        CommonSaveFunction(cmd);
                        break;
                    }
                case "Redo": Redo(); break;
                case "Undo": Undo(); break;
            }

        }

        private void CommonSaveFunction(string cmd)
        {
            // If the grid refuses the save, nothing is saved and the history is kept; only the
            // SaveAll refresh at the end still runs.
            if (TGrid.CanSaveDocuments(Document.Editor.Container))
            {
                switch (cmd)
                {
                    case "Save":
                    case "SaveAll":
                        Document.Save();
                        break;
                    default:
                        Document.SaveAs();
                        break;
                }

                if (!m_OPCUADocument.SaveCancel)
                {
                    // The grid's UpdateGrid handler is detached while it pushes its group and
                    // saves, so update notifications raised by that save do not run it, and is
                    // attached again afterwards.
                    TagsGrid.UpdateViewEvent -= TGrid.UpdateGrid;
                    TGrid.CanOrderCollection = false;
                    TGrid.ForceUpdateGroup(m_OPCUADocument.FullName);
                    TGrid.SaveGrid();
                    TagsGrid.UpdateViewEvent += TGrid.UpdateGrid;
                    if (TGrid.TGCellChanged)
                        Document.IsDirty = false;
                    // Undo history is cleared after a successful save, so undo cannot step back
                    // past the saved state.
                    m_UndoRedoHistory.Clear();
                    TGrid.RefreshTGrid();
                    TGrid.UpdatedItems.Clear();
                }
            }

            // For SaveAll the grid is reloaded afterwards, which RefreshGrid only does if the
            // document is now clean.
            if (cmd == "SaveAll")
                RefreshGrid();
        }

        public int UndoCount
        {
            get { return m_UndoRedoHistory.UndoCount; }
        }

        public int RedoCount
        {
            get { return m_UndoRedoHistory.RedoCount; }
        }

        public void Undo()
        {
            if (m_UndoRedoHistory.CanUndo)
            {
                m_UndoRedoHistory.Undo();
                // Undo always leaves the document dirty; the history is then passed the document
                // through ClearIsDirty after the flag is set.
                m_OPCUADocument.IsDirty = true;
                m_UndoRedoHistory.ClearIsDirty(m_OPCUADocument);
            }
        }

        public void Redo()
        {
            if (m_UndoRedoHistory.CanRedo)
            {
                m_UndoRedoHistory.Redo();
                m_OPCUADocument.IsDirty = true;
            }
        }

        private void StoreMemento(IMemento<ArrayList> myMemento)
        {
            // Restoring a value during undo or redo raises the same changing events; without this
            // check those restores would push new mementos and corrupt the stack.
            if (m_UndoRedoHistory.InUndoRedo)
                return;

            m_UndoRedoHistory.Do(myMemento);
        }

        public void Highlight(EditorReference reference)
        {
            // Any earlier cell selection is cleared before each highlight, even when the reference
            // type matches none of the cases below.
            TGrid.UnselectAllCells();

            if (reference is OPCUAEditorReference)
            {
                OPCUAEditorReference opcuaRef = (OPCUAEditorReference)reference;
                // A flagged reference points into the tags list; otherwise the reference info
                // string chooses which field gets focus and has its text selected.
                if (opcuaRef.Flag)
                {
                    if (opcuaRef.GetReferenceInfo() == "Tags List")
                        TGrid.TagsGrid_Highlight(((Kernel.Messages.OPCDAEditorReference)reference).TagName);
                }
                else if (opcuaRef.GetReferenceInfo() == "Enable")
                {
                    System.Windows.Input.FocusManager.SetFocusedElement(this, (WPFHelpers.Controls.PhiTextBox)BControl.expContent());
                    BControl.FocusTagExpression();
                }
                else if (opcuaRef.GetReferenceInfo() == "Status")
                {
                    tpStatus.GetTextObj().Focus();
                    tpStatus.GetTextObj().SelectAll();
                }
                else if (opcuaRef.GetReferenceInfo() == "StatusRead")
                {
                    tpStatusRead.GetTextObj().Focus();
                    tpStatusRead.GetTextObj().SelectAll();
                }
                else if (opcuaRef.GetReferenceInfo() == "StatusWrite")
                {
                    tpStatusWrite.GetTextObj().Focus();
                    tpStatusWrite.GetTextObj().SelectAll();
                }
                else if (opcuaRef.GetReferenceInfo() == "Sync Write")
                {
                    System.Windows.Input.FocusManager.SetFocusedElement(this, (WPFHelpers.Controls.PhiTextBox)m_oBCSyncWrite.expContent());
                    m_oBCSyncWrite.FocusTagExpression();
                }
            }
            else if (reference is TagEditorReference)
            {
                // Tag references from elsewhere are shown by highlighting the tag's name in the
                // grid.
                TGrid.TagsGrid_Highlight(((TagEditorReference)reference).m_sName);
            }

            return;
        }

        public event EventHandler Saved;
        public event EventHandler Loaded;

        EditorReference _lateHighlight;
        public EditorReference LateHighlight
        {
            get
            {
                return _lateHighlight;
            }
            set
            {
                _lateHighlight = value;
            }
        }

        public void OnSelected()
        {
        }

        public void OnSelected(BoolEventArgs e)
        {
        }

        public IPropertyContainer getPropertyForDoc()
        {
            // Created on first request and then reused, so every caller gets the same property
            // container.
            if (m_DocProperty == null)
                m_DocProperty = new OPCUADocProperty((OPCUADocument)Document);
            return m_DocProperty;
        }

        public event MouseButtonEventHandler Selected;

        #endregion

        public bool DeleteTGCommunication()
        {
            // A copy of the tags is taken before deleting, so SaveDocuments still receives the
            // items the grid held before the delete.
            List<TagsListItem> items = new List<TagsListItem>(TGrid.oTagsList);
            // If the grid refuses the save, nothing is deleted and false is returned.
            if (!TGrid.CanSaveDocuments(Document.Editor.Container, items))
                return false;

            TGrid.DeleteTGCommunication();
            TGrid.SaveDocuments(Document.Editor.Container, true, items, true);
            return true;
        }

        public void RenameOpenedTagsGrid()
        {
            TGrid.ForceUpdateGroup(m_OPCUADocument.FullName);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void SetChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing; m_Disposed is set at the end whether or not managed cleanup
            // ran.
            if (m_Disposed)
                return;

            if (disposing)
            {
                TagsGrid.UnregisterUpdateView(TGrid.UpdateGrid);
                TagsGrid.UnregisterRefreshEvent(RefreshGrid);
                TagsGrid.UnregisterSaveDocumentEvent(SaveGridHandler);
                TagManager.UnregisterOnTagManagerReloaded(onTagManagerReloadHandler);
                // Removing a newly built delegate works because delegates for the same method and
                // target compare equal.
                this.PreviewMouseDown -= new System.Windows.Input.MouseButtonEventHandler(OPCUAView_PreviewMouseDown);

                if (m_UndoRedoHistory != null)
                {
                    m_UndoRedoHistory.Clear();
                    m_UndoRedoHistory = null;
                }

                if (myList != null)
                {
                    myList.Clear();
                    myList = null;
                }

                if (m_OPCUADocument != null)
                {
                    if (m_OPCUADocument.SubscriptionProperties != null)
                    {
                        m_OPCUADocument.SubscriptionProperties.UnregisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(OnDocumentPropertyChanged));
                        m_OPCUADocument.SubscriptionProperties.UnregisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(OnDocumentPropertyChanging));
                    }
                    m_OPCUADocument.UnregisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(OnDocumentPropertyChanged));
                    m_OPCUADocument.UnregisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(OnDocumentPropertyChanging));
                    // The view disposes the document it was given, after its own handlers are
                    // removed from it and from its subscription settings.
                    m_OPCUADocument.Dispose();
                    m_OPCUADocument = null;
                }

                TGrid.Dispose();
            }

            m_Disposed = true;
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Grid grid = (Grid)sender;
            // The grid is kept one pixel narrower than the host, with a floor of 180; a host 500
            // wide gives 499 and one 150 wide gives 179.
            TGrid.Width = (grid.ActualWidth < 180 ? 180 : grid.ActualWidth) - 1;
        }

        #region Transform memento that used in undo and redo -> DoMemento()

        /// <summary>
        /// Same guard as StoreMemento: nothing is pushed while the history is applying an undo or
        /// redo.
        /// </summary>
        private void DoMemento(IMemento<ArrayList> memento)
        {
            if (m_UndoRedoHistory.InUndoRedo)
                return;

            m_UndoRedoHistory.Do(memento);
        }
        private void StoreActionMemento()
        {
            // The action enum is stored as its integer value, together with the combo box's index
            // in myList.
            ActionMemento memento1 = new ActionMemento(myList.IndexOf(this.m_oComboBoxAction), (Int32)m_OPCUADocument.Action);
            this.DoMemento(memento1);
        }

        private void StoreEnableMemento()
        {
            EnableMemento memento1 = new EnableMemento(myList.IndexOf(this.BControl), m_OPCUADocument.Enable);
            this.DoMemento(memento1);
        }

        private void StoreSubscriptionMemento()
        {
            var index = myList.IndexOf(m_OPCUADocument);
            var sub = m_OPCUADocument.SubscriptionProperties;

            // All six subscription values are captured together, so undoing one subscription
            // change restores the whole group.
            var myMemento = new SubscriptionMemento(index, sub.PublishingInterval, sub.MaxNotificationPerPublish, sub.Priority, sub.SamplingInterval, sub.QueueSize, sub.DiscardOldest);

            this.DoMemento(myMemento);
        }

        private void StoreReadSettingsMemento()
        {
            // Read type and interval share one memento, so undoing either restores both.
            ReadSettingsMemento memento1 = new ReadSettingsMemento(myList.IndexOf(this.m_OPCUADocument), m_OPCUADocument.ReadType, m_OPCUADocument.ReadInterval);
            this.DoMemento(memento1);
        }

        private void StoreSecurityMemento()
        {
            // Only mode and policy are stored, although a SignatureAlgorithm change also triggers
            // this memento.
            SecurityMemento memento1 = new SecurityMemento(myList.IndexOf(this.m_OPCUADocument), m_OPCUADocument.SecurityMode, m_OPCUADocument.SecurityPolicy);
            this.DoMemento(memento1);
        }

        private void StoreAuthMemento()
        {
            AuthMemento memento1 = new AuthMemento(myList.IndexOf(this.m_OPCUADocument), m_OPCUADocument.IsAnonymous, m_OPCUADocument.Username, m_OPCUADocument.Password);
            this.DoMemento(memento1);
        }

        private void StoreStatusMemento()
        {
            // Status, read status and write status are captured together in one memento, whichever
            // of the three is changing.
            StatusMemento memento1 =
            new StatusMemento(myList.IndexOf(m_OPCUADocument), m_OPCUADocument.Status, m_OPCUADocument.StatusRead, m_OPCUADocument.StatusWrite);
            this.DoMemento(memento1);
        }

        private void StoreTargetMemento()
        {
            TargetMemento memento1 = new TargetMemento(myList.IndexOf(m_OPCUADocument), m_OPCUADocument.Target);
            this.DoMemento(memento1);
        }

        private void StorePortMemento()
        {
            PortMemento memento1 = new PortMemento(myList.IndexOf(m_OPCUADocument), m_OPCUADocument.Port);
            this.DoMemento(memento1);
        }

        private void StoreServerNameMemento()
        {
            ServerNameMemento memento1 = new ServerNameMemento(myList.IndexOf(m_OPCUADocument), m_OPCUADocument.ServerName);
            this.DoMemento(memento1);
        }

        private void StoreSyncWriteMemento()
        {
            // Indexed by the sync-write control in myList rather than by the document, unlike the
            // other connection mementos.
            SyncWriteMemento memento1 = new SyncWriteMemento(this.myList.IndexOf(this.m_oBCSyncWrite), m_OPCUADocument.SyncWrite);
            this.DoMemento(memento1);
        }
        #endregion
    }
}
