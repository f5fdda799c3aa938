/*
 * Clears a driver item's communication binding from its tag and queues the affected tag manager
 * and tag in managersToSave and tagsToUpdateView. It also builds the communication URI that binds
 * an item to this document, and wraps the undo history. After any undo or redo request, empty
 * items are removed and CommitPendingItem(null) is called.
 */
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Dialogs;

namespace DriverEditor
{
    /// <summary>
    /// Logica di interazione per DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        #region Public Methods
        public void RemoveComm(IDriverItem oItem)
        {
            if (oItem == null)
                return;

            // OldTag is preferred, and the current Tag is used only when OldTag is null or empty.
            string oldTag = oItem.OldTag;

            if (string.IsNullOrEmpty(oItem.OldTag))
                oldTag = oItem.Tag;

            // The enumerator is disposed in the finally block on every exit path, including the
            // early returns below.
            GeneralTagEnumerator iTagEnumerator = new GeneralTagEnumerator("@" + oldTag, null);
            try
            {
                // If the "@"-prefixed name yields no element, the tag is reported as a UDT that
                // needs a property, and nothing is changed.
                if (!iTagEnumerator.MoveNext())
                {
                    string message = "The tag \"" + oldTag + "\" requires a property to this operation";
                    CustomMessageBox.Show(MockHelper.Mock.MainWindow, message, "Tag is UDT");
                    return;
                }

                string mName = iTagEnumerator.Current.MainTag;
                TagManager tagManager = TagManager.GetManagerFromTagName(mName);
                string prefix = '@'.ToString();

                // This is a fallback lookup that drops a leading '@': for example, if "@Motor"
                // finds no manager, "Motor" is tried.
                if (tagManager == null && mName.StartsWith(prefix))
                    tagManager = TagManager.GetManagerFromTagName(mName.Substring(1));

                if (tagManager == null)
                    return;

                ITag i = tagManager.GetTag(oldTag, false);

                // A dummy result gets one more try with the item's current Tag without its leading
                // '@', but only when that Tag starts with '@'.
                if (TagManager.IsDummyTag(i) && oItem.Tag.StartsWith(prefix))
                    i = tagManager.GetTag(oItem.Tag.Substring(1), false);

                // A tag that is still a dummy is handled as a DynamicVector. Its Comm is set to
                // the URI of a CommURI built from an empty string, and it returns quietly if the
                // found tag is not a DynamicVector.
                if (TagManager.IsDummyTag(i))
                {
                    DynamicVector udt = iTagEnumerator.FindTag(iTagEnumerator.Current) as DynamicVector;

                    if (udt == null)
                        return;

                    using (CommURI c = new CommURI(string.Empty))
                    {
                        udt.Comm = ((ICommURI)c).Uri;

                        // Keying by manager name queues each manager once, and the Contains check
                        // keeps each tag in the update list once.
                        if (managersToSave.ContainsKey(tagManager.Name) == false)
                            managersToSave.Add(tagManager.Name, tagManager);

                        if (tagsToUpdateView.Contains(udt) == false)
                            tagsToUpdateView.Add(udt);
                    }
                }
                else if (i.CommUri.Group == Document.FullNameDocument)
                {
                    // This branch clears only tags whose communication group is this document's
                    // full name, and tags bound elsewhere stay as they are.
                    using (CommURI c = new CommURI(string.Empty))
                    {
                        i.Comm.Value = String.Empty;
                        i.CommUri.Uri = ((ICommURI)c).Uri;
                    }

                    if (managersToSave.ContainsKey(tagManager.Name) == false)
                        managersToSave.Add(tagManager.Name, tagManager);

                    if (tagsToUpdateView.Contains(i) == false)
                        tagsToUpdateView.Add(i);
                }
            }
            finally
            {
                iTagEnumerator.Dispose();
            }
        }

        private ICommURI BuildCommUri(IDriverItem item)
        {
            CommURI commUri = new CommURI(string.Empty);
            ((ICommURI)commUri).Server = ServerType.Driver.ToString();
            ((ICommURI)commUri).Group = m_oDocument.FullNameDocument;
            // OnItemPropertyChanged is detached while item.Item is read and attached again
            // afterwards. The caller gets the new CommURI without it being disposed.
            item.UnregisterOnPropertyChanged(OnItemPropertyChanged);
            ((ICommURI)commUri).Item = item.Item;
            item.RegisterOnPropertyChanged(OnItemPropertyChanged);
            return commUri;
        }
        #endregion

        #region UndoRedoHistory
        public int UndoCount { get { return this.undoHistory.UndoCount; } }
        public int RedoCount { get { return this.undoHistory.RedoCount; } }

        /// <summary>
        /// Undo marks the document dirty and then lets the history clear its dirty state.
        /// </summary>
        public void Undo()
        {
            if (this.undoHistory.CanUndo)
            {
                this.undoHistory.Undo();
                m_oDocument.IsDirty = true;
                this.undoHistory.ClearIsDirty(this.m_oDocument);
            }
            // Empty items are removed and the pending item is committed even when there was
            // nothing to undo.
            RemoveEmptyItems();
            CommitPendingItem(null);
        }

        public void Redo()
        {
            if (this.undoHistory.CanRedo)
            {
                this.undoHistory.Redo();
                m_oDocument.IsDirty = true;
                RemoveEmptyItems();
            }
            RemoveEmptyItems();
            CommitPendingItem(null);
        }

        public void RemoveEmptyItems()
        {
            List<IDriverItem> emptyItems = null;
            // CommitPendingItem returning true marks the item as empty. The list is created only
            // when one is found, and removal waits until the loop ends so Items isn't changed
            // during enumeration.
            foreach (IDriverItem item in this.Items)
            {
                if (CommitPendingItem(item))
                {
                    if (emptyItems == null)
                        emptyItems = new List<IDriverItem>();
                    emptyItems.Add(item);
                }
            }
            if (emptyItems == null)
                return;
            RemoveItemsWithUndo(emptyItems, false, false);
        }
        #endregion
    }
}
