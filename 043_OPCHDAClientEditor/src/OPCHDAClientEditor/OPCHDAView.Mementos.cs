/*
 * Clears a tag's communication binding, records undo snapshots of document property changes, and
 * exposes undo/redo counts plus a few view properties. RemoveComm resolves a tag name through
 * GeneralTagEnumerator and TagManager, blanks the Comm setting on either a regular tag or a
 * DynamicVector, and queues the manager and tag in managersToSave and tagsToUpdateView.
 * OnDocumentPropertyChanging maps five property names to Push...Memento methods. Each of these
 * reads the current value from the "opcHDAWrapper" resource and hands it to undoHistory unless an
 * undo or redo is running. Undo and Redo replay that history and mark the document dirty.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Editors;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers.Dialogs;
using OPCHDAClientEditor.Controls;
using OPCHDAClientEditor.Mementos;
using OPCHDAClientEditor.OPCHDAKernel;
using ComboBoxEditUndo;
using ComboBoxTextUndo;
using TagPickerUndo;
using TextBoxValueUndo;

namespace OPCHDAClientEditor
{
    /// <summary>
    /// Interaction logic for OPCHDAView.xaml
    /// </summary>
    public partial class OPCHDAView : IView, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// OldTag takes precedence when it is non-empty; otherwise the item's Tag names the tag to
        /// clear.
        /// </summary>
        public void RemoveComm(OPCHDAItemProperties oItem)
        {
            string text;
            if (!string.IsNullOrEmpty(oItem.OldTag))
            {
                text = oItem.OldTag;
            }
            else
            {
                text = oItem.Tag;
            }
            // The name is prefixed with "@" for the enumerator. If it yields nothing, the user
            // gets a message and the method returns without changing anything. Every exit path
            // disposes the enumerator.
            var tagEnumerator = new GeneralTagEnumerator("@" + text, null);
            if (!tagEnumerator.MoveNext())
            {
                string message = "The tag \"" + text + "\" requires a property to this operation";
                CustomMessageBox.Show(Application.Current.MainWindow, message, "Tag is UDT");
                tagEnumerator.Dispose();
                return;
            }
            // The manager is found from the enumerated MainTag. A null manager means there is
            // nothing to clear, so the method returns silently.
            TagManager tagManager = TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);
            if (tagManager == null)
            {
                tagEnumerator.Dispose();
                return;
            }
            ITag tag = tagManager.GetTag(text, false);
            // For a dummy tag, the else branch looks up the enumerated tag as a DynamicVector and
            // clears that vector's Comm instead.
            if (!Kernel.Tag.TagManager.IsDummyTag(tag))
            {
                // An empty CommURI supplies the blank URI. It is disposed once its Uri has been
                // copied into the tag.
                using (var commUri = new CommURI(""))
                {
                    tag.Comm.Value = "";
                    tag.CommUri.Uri = commUri.Uri;
                }
                // The ContainsKey checks add each manager name and each tag only once, even when
                // several items belong to the same manager.
                if (!managersToSave.ContainsKey(tagManager.Name))
                {
                    managersToSave.Add(tagManager.Name, tagManager);
                }
                if (!tagsToUpdateView.ContainsKey(tag))
                {
                    tagsToUpdateView.Add(tag, null);
                }
            }
            else
            {
                DynamicVector vector = tagEnumerator.FindTag(tagEnumerator.Current) as DynamicVector;
                using (var commUri = new CommURI(""))
                {
                    vector.Comm = commUri.Uri;
                    if (!managersToSave.ContainsKey(tagManager.Name))
                    {
                        managersToSave.Add(tagManager.Name, tagManager);
                    }
                    if (!tagsToUpdateView.ContainsKey(vector))
                    {
                        tagsToUpdateView.Add(vector, null);
                    }
                }
            }
            tagEnumerator.Dispose();
        }

        #region Change handling

        /// <summary>
        /// PropertyChanging fires before the value changes, so each push captures the old value.
        /// Only the first matching name is handled. Names outside these five are ignored, and the
        /// ordinal comparison is case-sensitive.
        /// </summary>
        private void OnDocumentPropertyChanging(object a, PropertyChangingEventArgs e)
        {
            if (0 == string.Compare(e.PropertyName, "Enable", System.StringComparison.Ordinal))
            {
                PushOPCHDAEnableMemento();
                return;
            }
            if (0 == string.Compare(e.PropertyName, "Action", System.StringComparison.Ordinal))
            {
                PushOPCHDAActionMemento();
                return;
            }
            if (0 == string.Compare(e.PropertyName, "Trigger", System.StringComparison.Ordinal))
            {
                PushOPCHDATriggerMemento();
                return;
            }
            if (0 == string.Compare(e.PropertyName, "Server", System.StringComparison.Ordinal))
            {
                PushOPCHDAServerMemento();
                return;
            }
            if (0 == string.Compare(e.PropertyName, "RemotePC", System.StringComparison.Ordinal))
            {
                PushOPCHDARemotePCMemento();
            }
        }

        public string EnableControlName
        {
            get
            {
                // Worked examples: a compiled group name "1Group" becomes "_1Group_Enable" because
                // a leading digit gets an underscore, "Pumps" becomes "Pumps_Enable", and an empty
                // name gives "_Enable".
                string enableName = Kernel.Helpers.Paths.ReturnCompiledGroupName(m_OPCHDADocument.FullName, m_OPCHDADocument.Editor.DocDirectory);
                if (!string.IsNullOrEmpty(enableName))
                {
                    if (Char.IsDigit(enableName[0]))
                        enableName = "_" + enableName;
                }

                return enableName + "_Enable";
            }
        }

        public OPCHDADocument Settings
        {
            get
            {
                return m_OPCHDADocument;
            }
        }

        /// <summary>
        /// After RemotePC changes, Servers is reported as changed as well.
        /// </summary>
        private void OnDocumentPropertyChanged(object a, PropertyChangedEventArgs e)
        {
            if (0 == string.Compare(e.PropertyName, "RemotePC", System.StringComparison.Ordinal))
            {
                SetChanged("Servers");
            }
        }

        #endregion

        #region Undo / Redo support.

        public int UndoCount
        {
            get
            {
                return undoHistory.UndoCount;
            }
        }

        public int RedoCount
        {
            get
            {
                return undoHistory.RedoCount;
            }
        }

        /// <summary>
        /// Undo sets IsDirty and then passes the document to ClearIsDirty. Redo only sets IsDirty.
        /// Both do nothing when the history has no step in that direction.
        /// </summary>
        public void Undo()
        {
            if (undoHistory.CanUndo)
            {
                undoHistory.Undo();
                m_OPCHDADocument.IsDirty = true;
                undoHistory.ClearIsDirty(m_OPCHDADocument);
            }
        }

        public void Redo()
        {
            if (undoHistory.CanRedo)
            {
                undoHistory.Redo();
                m_OPCHDADocument.IsDirty = true;
            }
        }

        /// <summary>
        /// Replaying history changes document properties, which raises PropertyChanging again. The
        /// InUndoRedo check stops those replayed changes from being pushed as new mementos and
        /// disturbing the history.
        /// </summary>
        public void PushOPCHDAMemento(OPCHDAMemento memento)
        {
            if (!undoHistory.InUndoRedo)
            {
                undoHistory.Do(memento);
            }
        }

        public void PushOPCHDAActionMemento()
        {
            // Each memento pairs the control's index in localItems with the current value from
            // the "opcHDAWrapper" resource. Action is stored as its ToString text.
            ComboBoxEditMemento memento = new ComboBoxEditMemento(localItems.IndexOf(m_oComboBoxAction), ((OPCHDAClientEditor.Controls.OPCHDAWrapper)FindResource("opcHDAWrapper")).Action.ToString());
            PushOPCHDAMemento(memento);
        }
        public void PushOPCHDAEnableMemento()
        {
            // Enable is stored as the wrapper's value itself, paired with BControl's index in
            // localItems.
            EnableMementoData memento = new EnableMementoData(localItems.IndexOf(BControl), ((OPCHDAClientEditor.Controls.OPCHDAWrapper)FindResource("opcHDAWrapper")).Enable);
            PushOPCHDAMemento(memento);
        }

        public void PushOPCHDAServerMemento()
        {

            // Server keeps the wrapper's text as it stands, paired with the server combo box's
            // index.
            ComboBoxTextMemento memento = new ComboBoxTextMemento(localItems.IndexOf(m_oComboBoxServer), ((OPCHDAClientEditor.Controls.OPCHDAWrapper)FindResource("opcHDAWrapper")).Server);
            PushOPCHDAMemento(memento);
        }

        public void PushOPCHDARemotePCMemento()
        {
            // RemotePC is stored paired with the remote PC text box's index.
            TextBoxValueMemento memento = new TextBoxValueMemento(localItems.IndexOf(m_oTextBoxRemotePC), ((OPCHDAClientEditor.Controls.OPCHDAWrapper)FindResource("opcHDAWrapper")).RemotePC);
            PushOPCHDAMemento(memento);
        }

        public void PushOPCHDATriggerMemento()
        {
            // Trigger is stored paired with the tag picker's index, so undo can find which control
            // to restore.
            TagPickerMemento memento = new TagPickerMemento(localItems.IndexOf(m_oTagPickerTrigger), ((OPCHDAClientEditor.Controls.OPCHDAWrapper)FindResource("opcHDAWrapper")).Trigger);
            PushOPCHDAMemento(memento);
        }

        #endregion
        
        #region other
        /// <summary>
        /// STIndex reads and writes the retryCount field directly with no range check, so any int
        /// is accepted.
        /// </summary>
        public int STIndex
        {
            get
            {
                return retryCount;
            }
            set
            {
                retryCount = value;
            }
        }

        /// <summary>
        /// ETIndex is a plain pass-through to etIndexValue, likewise without validation.
        /// </summary>
        public int ETIndex
        {
            get
            {
                return etIndexValue;
            }
            set
            {
                etIndexValue = value;
            }
        }
        #endregion
    }
}
