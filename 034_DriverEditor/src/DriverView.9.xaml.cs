/*
 * Clears a driver item's communication link from its tag, builds local communication URIs for
 * items, and drives undo and redo for the driver view. RemoveComm finds the item's tag through a
 * general tag enumerator and the matching tag manager. It then either blanks a dynamic vector's
 * Comm, recording the manager in managersToSave and the vector in tagsToUpdateView, or passes the
 * tag or manager to UpdateCommAndTags. Undo and Redo replay the history and mark the document
 * dirty. Both then prune empty rows and call EnsureTrailingEmptyItem with null.
 */
namespace DriverEditor {
    using CommandManager;
    using DriverEditor.Commands;
    using DriverEditor.NetworkMenus;
    using DatabaseEditor.ProjectTree;
    using DriverEditor.Dialogs;
    using DriverEditor.Resources;
    using Editors;
    using Memento;
    using WPFHelpers;
    using Kernel;
    using Kernel.Helpers;
    using Kernel.Helpers.Drivers;
    using Kernel.Protocol;
    using Kernel.Tag;
    using NetworkProtocol.Editors;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Kernel.Tag.Comm;
    using Kernel.Communications;
    using Kernel.CommPLC;
    using DriverEditor.Chat;
    using HistPanels;
    using System.Windows.Markup.Primitives;
    using Editors.CommandManager;
    using Editors.MVC;
    using Kernel.Proxy;
    using Editors.SearchEngine;
    using WPFHelpers.Dialogs;
    using Editors.DatabaseViewer;

    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged {
        #region IView methods

        /// <summary>
        /// Remove the correspondent communication URI from the list
        /// </summary>
        /// <param name="oItem"></param>
        public void RemoveComm ( IDriverItem oItem) {
            if (oItem == null) return;
            // OldTag takes priority, and Tag is used only when OldTag is null or empty.
            string sTagName = oItem.OldTag;
            if ( string.IsNullOrEmpty( oItem.OldTag) ) 
                sTagName = oItem.Tag;
            //Must remove from tags
            GeneralTagEnumerator oTagsToSearch = new GeneralTagEnumerator ( "@" + sTagName, null);
            TagEnumerator oEnumerator = oTagsToSearch;
            // If the "@"-prefixed search finds nothing, the user gets a message and nothing is
            // changed. The enumerator is disposed on each exit path.
            if ( !oEnumerator.MoveNext ()) {
                string S = $"The tag \"{sTagName}\" requires a property to this operation";
                CustomMessageBox.Show (MockHelper.Mock.MainWindow, S, "Tag is UDT");
                oEnumerator.Dispose ();
                return;
            }
            TagManager oTagEnumerator = TagManager.GetManagerFromTagName ( oEnumerator.Current.MainTag);
            string sPrefix = "@";
            // When no manager is registered under MainTag, a leading "@" is stripped and the
            // lookup is retried, so "@Motor" becomes "Motor".
            if ( oTagEnumerator == null && oEnumerator.Current.MainTag.StartsWith ( sPrefix))
                oTagEnumerator = TagManager.GetManagerFromTagName ( oEnumerator.Current.MainTag.Substring (1));
            if ( oTagEnumerator == null) {
                oEnumerator.Dispose ();
                return;
            }
            ITag tag = oTagEnumerator.GetTag ( sTagName, false);
            // A dummy tag means the name did not resolve, so the item's current Tag, minus its
            // leading "@", is tried before giving up.
            if ( TagManager.IsDummyTag ( (ITypeString) tag) && oItem.Tag.StartsWith ( sPrefix))
                tag = oTagEnumerator.GetTag ( oItem.Tag.Substring (1), false);
            if ( TagManager.IsDummyTag ( (ITypeString) tag)) {
                // Still unresolved: the enumerator's current entry is looked up directly. The
                // Contains checks below keep each manager and vector recorded only once, however
                // many items point at them.
                object oFound = oTagsToSearch.FindTag ( oEnumerator.Current);
                if ( oFound is DynamicVector oVector) {
                    ICommURI uriToSearch = new CommURI ("");
                    oVector.Comm = uriToSearch.Uri;
                    if ( managersToSave.ContainsKey ( oTagEnumerator.Name) == false)
                        managersToSave.Add ( oTagEnumerator.Name, oTagEnumerator);
                    if ( tagsToUpdateView.Contains ( (ITypeString) oVector) == false)
                        tagsToUpdateView.Add ( (ITypeString) oVector); //need to refresh the view
                    ((IDisposable) uriToSearch).Dispose ();
                } else if ( oFound is TagManager oManager && hasStructureChanged) {
                    UpdateCommAndTags ( oManager, oTagEnumerator);
                }
            } else if ( Document.FullNameDocument == tag.CommUri.Group) {
                UpdateCommAndTags ( tag, oTagEnumerator);
            }
            oEnumerator.Dispose ();
        }
        /// <summary>
        /// The URI points at the LocalVars server, with this document's full name as group and the
        /// item's Item as item.
        /// </summary>
        private ICommURI CreateCommUri ( IDriverItem oItem ) {
            CommURI uri = new CommURI ("");
            ((ICommURI) uri).Server = ServerType.LocalVars.ToString ();
            ((ICommURI) uri).Group = m_oDocument.FullNameDocument;
            oItem.UnregisterOnPropertyChanged ( IDriverItem_OnPropertyChanged); //disabling the event to avoid be called when the item is changed
            ((ICommURI) uri).Item = oItem.Item;
            oItem.RegisterOnPropertyChanged ( IDriverItem_OnPropertyChanged); //re-enabling the event afterword
            return uri;
        }

        public int UndoCount {
            get {
                return undoHistory.UndoCount;
            }
        }

        public int RedoCount {
            get {
                return undoHistory.RedoCount;
            }
        }

        public void Undo () {
            if ( undoHistory.CanUndo) {
                undoHistory.Undo ();
                m_oDocument.IsDirty = true;
                undoHistory.ClearIsDirty ( m_oDocument);
            }
            // Cleanup runs even when there was nothing to undo, keeping the list in its normalized
            // form.
            RemoveEmptyItems ();
            EnsureTrailingEmptyItem ( null);
        }

        public void Redo () {
            if ( undoHistory.CanRedo) {
                undoHistory.Redo ();
                m_oDocument.IsDirty = true;
                RemoveEmptyItems ();
            }
            RemoveEmptyItems ();
            EnsureTrailingEmptyItem ( null);
        }

        /// <summary>
        /// Find empty items in the list
        /// </summary>
        /// <returns></returns>
        public void RemoveEmptyItems () {
            // Items are collected first and removed in one batch after the loop, so Items is not
            // changed while it is being enumerated. Any item for which EnsureTrailingEmptyItem
            // returns true is collected.
            List<IDriverItem> driverItemsToDelete = new List<IDriverItem> ();
            //Find the empty items
            foreach (IDriverItem item in Items) {
                if ( EnsureTrailingEmptyItem ( item) ) {
                    driverItemsToDelete.Add ( item);
                }
            }
            //Remove from all groups
            if ( driverItemsToDelete.Count > 0) {
                RemoveDriverItems ( driverItemsToDelete, false, false); //Will remove the corresponding texts from all groups
            }
        }

        #endregion
    }
}
