/*
 * Handles the menu commands of the OPC HDA view (undo, redo, item insertion and removal, and the
 * three save commands) and reloads the list after data changes. Before saving, CanSaveDocuments
 * makes sure no tag file referenced by the items is open with unsaved changes. A save then stores
 * the document, saves the tag managers gathered in managersToSave, notifies views of changed tags,
 * refills this view and clears the undo history. The tag manager reload callback is unregistered
 * for that sequence and registered again at its end.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Media;
using Editors;
using Editors.Controls;
using WPFHelpers.Dialogs;

using ConfigSuite.Internationalization;
using Kernel.Tag;

using Memento;
using OPCHDAClientEditor.Controls;
using OPCHDAClientEditor.OPCHDAKernel;
using WPFHelpers.DataVirtualization;
using Kernel.Helpers;
#endregion

namespace OPCHDAClientEditor
{    
    /// <summary>
    /// Interaction logic for OPCHDAView.xaml
    /// </summary>
    public partial class OPCHDAView : IView, ICommunicationView
    {

        #region Methods

        /// <summary>
        /// Updates ViewGrid from modified document.
        /// </summary>
        public void UpdateData()
        {
            // To enable Keydown event
            Keyboard.Focus(this);

            // The selection is cleared before the data source is refreshed, so no row index stays
            // selected in the rebuilt list.
            OPCHDAList.SelectedIndex = -1;

            ScrollViewer scrollViewer;

            // The ScrollViewer is looked for as the child of the list's first visual child when
            // that child is a Decorator; otherwise scrolling is skipped.
            if (VisualTreeHelper.GetChild(this.OPCHDAList, 0) is Decorator decorator)
                scrollViewer = decorator.Child as ScrollViewer;
            else
                scrollViewer = null;

            scrollViewer?.ScrollToVerticalOffset(0);    // For Listview auto scrolling management.

            // Only a VirtualizingCollection source is refreshed; any other ItemsSource is left
            // unchanged.
            VirtualizingCollection<OPCHDAItemWrapper> virtual_collection = OPCHDAList.ItemsSource as VirtualizingCollection<OPCHDAItemWrapper>;

            //Parte aggiunta per l'aggiornamento della griglia
            if (virtual_collection != null)
                virtual_collection.RefreshDataSource();
        }

        /// <summary>
        /// Manages commands
        /// </summary>
        /// <param name="cmd"></param>
        public void MenuCommand(string cmd)
        {
            switch (cmd)
            {
                case "Undo":
                    Undo();
                    break;

                case "Redo":
                    Redo();
                    break;

                case "Save":
                case "SaveAll":
                case "SaveAs":

                    // Save, SaveAll and SaveAs share one path, and cmd is passed on to the
                    // document's SaveAs.
                    if (CanSaveDocuments(this.Document.Editor.Container))
                    {
                        // If the document save fails, pending property actions and tag view
                        // updates are discarded and the method returns, so no tag manager is saved
                        // and SaveAll does not refresh tag items.
                        if (!this.m_OPCHDADocument.SaveAs(this.wrapper.headerProperties, this.toSelect, this.indexedItems, this.boundItems, cmd, ref actionByProperty))
                        {
                            this.actionByProperty.Clear();
                            this.tagsToUpdateView.Clear();
                            return;
                        }

                        // With the callback unregistered, RefreshOnUiThread is not run by tag
                        // manager reloads while managers are saved and the view is refilled.
                        Kernel.Tag.TagManager.UnregisterOnTagManagerReloaded(RefreshOnUiThread);

                        UpdateCommTags();

                        this.actionByProperty.Clear();

                        foreach (String key in managersToSave.Keys)
                        {
                            TagManager manager = managersToSave[key];
                            // Each manager is locked while it saves, so other code locking the
                            // same instance waits until the save ends.
                            lock (manager)
                            {
                                manager.Save();
                            }
                        }

                        this.managersToSave.Clear();

                        foreach (KeyValuePair<ITypeString, string> tagToUpdate in this.tagsToUpdateView)
                        {
                            ViewUpdater.OnUpdateView(tagToUpdate.Key, tagToUpdate.Value);

                            string tagName = "";

                            // The name comes from an ITag or a DynamicVector; any other key type
                            // keeps the empty name.
                            if (tagToUpdate.Key is ITag)
                                tagName = (tagToUpdate.Key as ITag).Name.ValueString;
                            else if (tagToUpdate.Key is DynamicVector)
                                tagName = TagManager.GetVectorFullName(tagToUpdate.Key as DynamicVector);

                            // Only the second segment is kept, for example "A/B" gives "B" and
                            // "A/B/C" also gives "B".
                            if (tagName.Contains('/'))
                                tagName = tagName.Split('/')[1];

                            ViewUpdater.OnUpdateOpenedViewGrid(tagName, this.m_OPCHDADocument.FullNameDocument.Replace("/", "\\"));
                        }

                        this.tagsToUpdateView.Clear();

                        // Refilling from the saved document, then clearing undo history, keeps
                        // undo from stepping back past the save.
                        FillView(this.Document as OPCHDADocument, true);

                        this.undoHistory.Clear();

                        Kernel.Tag.TagManager.RegisterOnTagManagerReloaded(RefreshOnUiThread);
                    }

                    // Aggiorna la View dopo certi cmd
                    if (cmd == "SaveAll")
                    {
                        // This refresh also runs when CanSaveDocuments refused the save.
                        RefreshTagItems();
                    }

                    break;

                case "InsertOPCItem":
                    InsertOPCItem();
                    break;

                case "RemoveOPCItem":
                    RemoveOPCItem();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Gathers tag names from the document's serialized items and from bound OPCHDAItemWrapper
        /// entries, then returns false with an error message when any such tag's manager file is
        /// open in the container with unsaved changes. Returns true when there are no names or no
        /// dirty tag view; repeated names are checked again.
        /// </summary>
        public bool CanSaveDocuments(IViewContainer container)
        {
            // Provo a prendere le unità referenziate

            List<string> tgUnits = new List<string>();

            foreach (OPCHDAItemProperties prop in ((OPCHDADocument)this.Document).contract.OPCHDASerialization.ItemsList)
            {
                tgUnits.Add(prop.Tag);
            }

            foreach (object wrapper in this.boundItems)
            {
                if (wrapper is OPCHDAItemWrapper)
                    tgUnits.Add((wrapper as OPCHDAItemWrapper).Tag);
            }

            foreach (string name in tgUnits)
            {
                if (!String.IsNullOrEmpty(name))
                {
                    using (TagEnumerator tages = new TagEnumerator("@" + name, null))
                    {
                        // Only the first tag matched by the "@" pattern decides which manager file
                        // is checked.
                        if (tages.MoveNext())
                        {
                            TagManager XMLTag = TagManager.GetManagerFromTagName(tages.Current.MainTag);

                            if (XMLTag != null)
                            {
                                IView OpenView = container.IsViewOpened(Paths.AppendTagsPath(XMLTag.Name + ".tg"));

                                if (OpenView != null)
                                {
                                    if (OpenView.Document.IsDirty)
                                    {
                                        CustomMessageBox.Show(string.Format(StringTable.TagsGrid_TagsModifiedError, XMLTag.Name));
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
