/*
 * Hosts the editing view for one OPC UA client document: a Grid holding connection fields, a tags
 * grid and an undo history. The constructor wires document, subscription, tags-grid and
 * tag-manager notifications to handlers that mark the document dirty, refresh the grid or save.
 * Tag-grid changes become mementos recorded against a control list built in the constructor, whose
 * order the handlers rely on when they look up positions. Mouse presses activate the enclosing
 * dock and raise SelectDocPropertiesEvent, and browsing builds a server address from the
 * document's connection settings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using WPFHelpers;
using Kernel.Messages;
using Editors.Controls;
using OPCUAClientEditor.DockableWindows;
using OPCUAClientEditor.Objects.Properties;

namespace OPCUAClientEditor
{
    /// <summary>
    /// This function Implement Editors.ICommunicationView interface and extend Grid object....
    /// </summary>
    public partial class OPCUAView : Grid, Editors.ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Kept for the whole life of the view; every handler below reads connection settings or
        /// the dirty flag through this document.
        /// </summary>
        public OPCUADocument m_OPCUADocument;
        private Memento.UndoRedoHistory<ArrayList> undoRedoHistory;
        /// <summary>
        /// Ordered list of the controls and objects that undo mementos refer to by index, so
        /// insertion order in the constructor is part of the contract.
        /// </summary>
        private ArrayList controlList;
        private SelectDocPropertiesHandler selectDocPropertiesDelegate;
        private EditorReference editorReference;
        private OPCUADocProperty docProperty;
        private PropertyChangedEventHandler propertyChanged;
        private bool isDisposed;
        private ListCollectionView tagsView;

        /// <summary>
        /// Custom accessors combine or remove the handler without a lock: read the delegate, build
        /// the new one, and swap only if the field is still unchanged.
        /// </summary>
        public event SelectDocPropertiesHandler SelectDocPropertiesEvent
        {
            add
            {
                SelectDocPropertiesHandler oldHandler;
                SelectDocPropertiesHandler currentHandler = this.selectDocPropertiesDelegate;

                do
                {
                    oldHandler = currentHandler;
                    SelectDocPropertiesHandler newHandler = (SelectDocPropertiesHandler)Delegate.Combine(oldHandler, value);
                    // If another thread replaced the delegate between the read and the swap,
                    // CompareExchange returns that newer value and the loop retries with it, so no
                    // subscription is lost.
                    currentHandler = System.Threading.Interlocked.CompareExchange<SelectDocPropertiesHandler>(ref this.selectDocPropertiesDelegate, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
            remove
            {
                SelectDocPropertiesHandler oldHandler;
                SelectDocPropertiesHandler currentHandler = this.selectDocPropertiesDelegate;

                do
                {
                    oldHandler = currentHandler;
                    // Same retry loop as add; removing a handler that was never added leaves the
                    // delegate as it was.
                    SelectDocPropertiesHandler newHandler = (SelectDocPropertiesHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange<SelectDocPropertiesHandler>(ref this.selectDocPropertiesDelegate, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
        }

        #region Events function

        /// <summary>
        /// Initialize an OPCUAView...
        /// </summary>
        public OPCUAView(OPCUADocument doc)
        {
            m_OPCUADocument = doc;
            InitializeComponent();

            // Document and subscription properties feed the same two handlers, so a change in
            // either one marks the document dirty.
            m_OPCUADocument.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnDocumentPropertyChanged));
            m_OPCUADocument.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));
            m_OPCUADocument.SubscriptionProperties.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnDocumentPropertyChanged));
            m_OPCUADocument.SubscriptionProperties.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnPropertyChanging));

            BControl.Name = EnableControlName;
            ((DataGrid)TGrid).Sorting += new DataGridSortingEventHandler(OnGridSorting);

            // The grid is bound to this document's full name and to the server of its editor
            // before any grid callbacks are registered.
            TGrid.InitializeTagsGrid(m_OPCUADocument.FullName, m_OPCUADocument.Editor.Server);

            // These registrations are made on the TagsGrid type rather than on the TGrid instance.
            Editors.Controls.TagsGrid.RegisterUpdateView(new Editors.Controls.TagsGrid.UpdateView(TGrid.UpdateGrid));
            Editors.Controls.TagsGrid.RegisterRefreshEvent(new Editors.Controls.TagsGrid.Refresh(OnTagsGridRefresh));
            Editors.Controls.TagsGrid.RegisterSaveDocumentEvent(new Editors.Controls.TagsGrid.SaveDocument(OnSaveDocument));

        	Kernel.Tag.TagManager.RegisterOnTagManagerReloaded(new Kernel.Tag.TagManager.OnTagManagerReloadedHandler(OnTagManagerReloaded));

            // PreviewMouseDown tunnels, so the dock is activated even when a child control later
            // handles the click.
            PreviewMouseDown += new MouseButtonEventHandler(ActivateDockOnMouseDown);

            #region Tag selection

        	// Register the view to the Undo Engine...
            controlList = new ArrayList();
            // The history is created over controlList before the entries are added, so it works
            // with the same list object filled below.
            undoRedoHistory = new Memento.UndoRedoHistory<ArrayList>(controlList);

            controlList.Add(txtTarget);
            controlList.Add(txtPort);
            controlList.Add(m_oBCSyncWrite);
            controlList.Add(m_oComboBoxAction);
            controlList.Add(BControl);

            // With the list as built here, the tags list sits at index 5 and the updated items at
            // index 6; OnTagsGridChanged looks these positions up with IndexOf.
            controlList.Add(TGrid.oTagsList);
            controlList.Add(TGrid.UpdatedItems);
            controlList.Add(m_OPCUADocument);
            #endregion
        }

        private void OnTagManagerReloaded(string e)
        {
            // BeginInvoke queues the refresh on the view's UI thread without waiting, because the
            // reload notification may come from another thread.
            Dispatcher.BeginInvoke(new Action(RefreshGrid));
        }

        /// <summary>
        /// When a doc is hide, set the focus on the document...
        /// </summary>
        private void ActivateDockOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The view may sit in a Grid inside the dock or directly in the dock; with any other
            // parent nothing is activated and no event is raised.
            OPCUADock dockable;
            if (this.Parent is Grid)
                dockable = (this.Parent as Grid).Parent as OPCUADock;
            else
                dockable = this.Parent as OPCUADock;

            if (dockable != null)
            {
                dockable.Activate();
                dockable.Manager.SelectDocument(dockable);

                if (selectDocPropertiesDelegate != null)
                    selectDocPropertiesDelegate();
            }
        }

        private void OnTagsGridRefresh()
        {
            // The grid is only reloaded when the document has no unsaved changes.
            if (!Document.IsDirty)
            {
                TGrid.RefreshTGrid();
            }
        }

        /// <summary>
        /// Save the document...
        /// </summary>
        private void OnSaveDocument()
        {
            // Saving goes through the same "Save" menu command path; SaveCancel is read afterwards
            // to learn whether it went through.
            MenuCommand("Save");

            // OnSaved is called only when the save was not cancelled and the view sits in a Grid
            // inside the dock.
            if (!m_OPCUADocument.SaveCancel && this.Parent is Grid && (this.Parent as Grid).Parent is OPCUADock)
            {
                ((this.Parent as Grid).Parent as OPCUADock).OnSaved();
            }
        }

        /// <summary>
        /// Browse the OPCUA server be access the Value column in the tag editor...
        /// </summary>
        private void OnBrowseOpcUa(object sender, RoutedEventArgs e)
        {
            System.Windows.Window objWindow = WPFHelper.GetVisualParent<Window>(sender as Visual);
            if (objWindow == null)
            {
                objWindow = Application.Current.MainWindow;
            }

            string oIP = string.Format("{0}:{1}{2}", m_OPCUADocument.Target, m_OPCUADocument.Port, string.IsNullOrEmpty(m_OPCUADocument.ServerName) ? "" : "/" + m_OPCUADocument.ServerName);
            ((TGRoutedEventArgs)e).NewItem = Editors.Controls.Communication.BrowseOpcUA(oIP, ((TGRoutedEventArgs)e).CurrentItem, m_OPCUADocument.Name,
																																		 m_OPCUADocument.IsAnonymous,
																																		 m_OPCUADocument.Username,
																																		 m_OPCUADocument.Password,
																																		 m_OPCUADocument.SecurityMode,
																																		 m_OPCUADocument.SecurityPolicy);
        }

        private void OnTagsGridChanged(object sender, RoutedEventArgs args)
        {
            TagsGrid objTagsGrid = (TagsGrid)sender;
            TGChangedRoutedEventArgs e = (TGChangedRoutedEventArgs)args;

            // Positions of the tag list and updated items in controlList let each memento refer to
            // those objects by index.
            int iIndex = controlList.IndexOf( TGrid.oTagsList );
            int iValIndex = controlList.IndexOf( TGrid.UpdatedItems );

            // No memento is recorded while a cell is being edited, though the document is still
            // marked dirty below.
            if (objTagsGrid.IsEditingCell)
            {
                // In editing, don't remember the selection !
            }
            else if (e.Action == TGAction.New)
            {
                Memento.Controls.TagsGridInsertMemento objInsertMemento = new Memento.Controls.TagsGridInsertMemento(iIndex, iValIndex, TGrid.EditingIndex, false);
            	RecordStateChange(objInsertMemento);
            }
            else if (e.Action != TGAction.Replaced)
            {
                // When nothing is selected, SelectedIndex is -1, so the index saved before the
                // removal is used instead.
                int iSelectedIndex = (((DataGrid)TGrid).SelectedIndex < 0) ? TGrid.OldSelectedIndex : ((DataGrid)TGrid).SelectedIndex;
                Memento.Controls.TagsGridRemoveMemento objRemoveMemento = new Memento.Controls.TagsGridRemoveMemento(iIndex, iValIndex, iSelectedIndex, TGrid.ItemOldValue, false);
				RecordStateChange(objRemoveMemento);
            }
            else
            {
                // A replace memento keeps the old tag and item so the previous value can be
                // restored.
                Memento.Controls.TagsGridReplaceMemento objReplaceMemento = new Memento.Controls.TagsGridReplaceMemento(iIndex, iValIndex, TGrid.EditingIndex, TGrid.ItemOldValue.Tag, TGrid.ItemOldValue.Item);
            	RecordStateChange(objReplaceMemento);
            }

            Document.IsDirty = true;
        }

        private void OnDocumentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the document or its subscription settings marks it as having
            // unsaved changes.
            Document.IsDirty = true;
        }

        #endregion
    }
}
