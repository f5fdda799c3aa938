/*
 * Partial WPF grid view for an OPC UA client document. It records undo snapshots of the document's
 * settings: status tags, array browse mode, subscription parameters, target, port and server name.
 * Each snapshot is keyed by the document's position in controlList and goes into undoRedoHistory,
 * except while an undo or redo is running. It also routes highlight requests to the matching input
 * field or tag grid row, lazily builds the document's property container, and removes tag grid
 * communication only after checking that the affected documents can be saved.
 */
using ConfigSuite;
using Editors;
using Editors.Controls;
using Kernel;
using Kernel.Messages;
using Memento;
using OPCUAClientEditor.Objects.Base;
using OPCUAClientEditor.Objects.Base.Objects;
using OPCUAClientEditor.Objects.Properties;
using OPCUAClientEditor.Views.Tools;
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

namespace OPCUAClientEditor
{
    public partial class OPCUAView : Grid, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// The add and remove bodies are empty, so handlers attached here are dropped and never
        /// called through this event.
        /// </summary>
        public event EventHandler Saved
        {
            add
            { }

            remove
            { }
        }

        /// <summary>
        /// Hides Grid.Loaded with accessors that store nothing, so subscribing through an OPCUAView
        /// reference has no effect, while subscribing through a FrameworkElement reference still
        /// reaches the base event.
        /// </summary>
        public new event EventHandler Loaded
        {
            add
            { }

            remove
            { }
        }

        /// <summary>
        /// Plain wrapper over editorReference with no validation; null is accepted and returned as
        /// is.
        /// </summary>
        public EditorReference LateHighlight
        {
            get
            {
                return editorReference;
            }

            set
            {
                editorReference = value;
            }
        }

        private void RecordStatusChange()
        {
            // Each Record method builds a memento from the document's current values plus its
            // index in controlList; if the document is not in that list, IndexOf yields -1.
            StatusChange culr = new StatusChange(controlList.IndexOf(m_OPCUADocument), m_OPCUADocument.Status, m_OPCUADocument.StatusRead, m_OPCUADocument.StatusWrite);
            RecordState(culr);
        }

        private void RecordArrayBrowseChange()
        {
            UndoDocArrayBrowseMode_Changed uarr = new UndoDocArrayBrowseMode_Changed(controlList.IndexOf(m_OPCUADocument), m_OPCUADocument.ArrayBrowseMode);
            RecordState(uarr);
        }

        private void RecordSubscriptionChange()
        {
            int iDocIndex = controlList.IndexOf(m_OPCUADocument);
            OPCUASubscriptionProperties oProperties = m_OPCUADocument.SubscriptionProperties;

            // All six subscription settings are captured in one memento, so a single undo restores
            // them together.
            SubscriptionChange uds = new SubscriptionChange(iDocIndex, oProperties.PublishingInterval, oProperties.MaxNotificationPerPublish, oProperties.Priority, oProperties.SamplingInterval, oProperties.QueueSize, oProperties.DiscardOldest);
            RecordState(uds);
        }

        private void RecordTargetChange()
        {
            TargetChange udslt = new TargetChange(controlList.IndexOf(m_OPCUADocument), m_OPCUADocument.Target);
            RecordState(udslt);
        }

        private void RecordPortChange()
        {
            PortChange udp = new PortChange(controlList.IndexOf(m_OPCUADocument), m_OPCUADocument.Port);
            RecordState(udp);
        }

        private void RecordServerNameChange()
        {
            ServerNameChange udsn = new ServerNameChange(controlList.IndexOf(m_OPCUADocument), m_OPCUADocument.ServerName);
            RecordState(udsn);
        }

        /// <summary>
        /// The InUndoRedo check keeps values set during an undo or redo replay from being pushed
        /// onto the history as a new action.
        /// </summary>
        private void RecordState(IMemento<ArrayList> newState)
        {
            if (!undoRedoHistory.InUndoRedo)
            {
                undoRedoHistory.Do(newState);
            }
        }

        /// <summary>
        /// Behaves exactly like RecordState, written with fully qualified type names.
        /// </summary>
        private void RecordStateChange(Memento.IMemento<System.Collections.ArrayList> newState)
        {
            if (!undoRedoHistory.InUndoRedo)
            {
                undoRedoHistory.Do(newState);
            }
        }

        public void Highlight(EditorReference reference)
        {
            #region Checking reference
            // Any previous cell selection is cleared first, so a reference that matches no branch
            // still leaves the grid unselected.
            TGrid.UnselectAllCells();

            OPCUAEditorReference r = reference as OPCUAEditorReference;
            if (r != null)
            {
                // With Flag set, only the "Tags List" info highlights a tag row; every other info
                // returns without further action.
                if (r.Flag)
                {
                    if (r.GetReferenceInfo() == "Tags List")
                    {
                        TGrid.TagsGrid_Highlight(((OPCDAEditorReference)reference).TagName);
                    }
                    return;
                }

                if (r.GetReferenceInfo() == "StatusRead")
                {
                    // Focusing and then selecting all the text makes the referenced status field
                    // visible and ready to overwrite.
                    tpStatusRead.GetTextObj().Focus();
                    tpStatusRead.GetTextObj().SelectAll();
                    return;
                }
                else if (r.GetReferenceInfo() == "StatusWrite")
                {
                    tpStatusWrite.GetTextObj().Focus();
                    tpStatusWrite.GetTextObj().SelectAll();
                    return;
                }
                else if (r.GetReferenceInfo() == "Status")
                {
                    tpStatus.GetTextObj().Focus();
                    tpStatus.GetTextObj().SelectAll();
                    return;
                }
                else if (r.GetReferenceInfo() == "Sync Write")
                {
                    // Logical focus is moved into the expander's content before the tag expression
                    // itself is focused.
                    System.Windows.Input.FocusManager.SetFocusedElement(this, this.m_oBCSyncWrite.expContent());
                    m_oBCSyncWrite.FocusTagExpression();
                    return;
                }
                else if (r.GetReferenceInfo() == "Enable")
                {
                    System.Windows.Input.FocusManager.SetFocusedElement(this, this.BControl.expContent());
                    BControl.FocusTagExpression();
                    return;
                }
                // Info strings that match no branch end here with nothing focused.
                return;
            }
            
            // Tag references are highlighted by the tag name they carry.
            TagEditorReference tr = reference as TagEditorReference;
            if (tr != null)
            {
                TGrid.TagsGrid_Highlight(tr.m_sName);
                return;
            }
            #endregion
        }

        public void OnSelected()
        {
        }

        public void OnSelected(BoolEventArgs e)
        {
        }

        public IPropertyContainer getPropertyForDoc()
        {
            // Built once on first request and cached; later calls return the same container, and
            // the cast requires Document to be an OPCUADocument.
            if (docProperty == null)
            {
                docProperty = new OPCUADocProperty((OPCUADocument)Document);
            }

            return docProperty;
        }

        /// <summary>
        /// Like Saved, this event stores no handlers.
        /// </summary>
        public event MouseButtonEventHandler Selected
        {
            add
            { }

            remove
            { }
        }

        public bool DeleteTGCommunication()
        {
            // A copy of the tag list is taken before deletion, so the save below works on the
            // items as they were beforehand.
            System.Collections.Generic.List<TagsListItem> arrTp = new System.Collections.Generic.List<TagsListItem>(this.TGrid.oTagsList);
            if (this.TGrid.CanSaveDocuments(this.Document.Editor.Container, arrTp))
            {
                this.TGrid.DeleteTGCommunication();
                TGrid.SaveDocuments(Document.Editor.Container, true, arrTp, true);
                return true;
            }

            // When CanSaveDocuments refuses, nothing is deleted and the caller receives false.
            return false;//Deletion canceled
        }
        
        public void RenameOpenedTagsGrid()
        {
            // The group is refreshed using the document's current full name.
            TGrid.ForceUpdateGroup(m_OPCUADocument.FullName);
        }
    }
}
