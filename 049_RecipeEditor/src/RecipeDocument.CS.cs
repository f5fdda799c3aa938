/*
 * Links a recipe document to shared editor services. It keeps a process-wide, lock-free list of
 * MTVDynamic update handlers, searches and renames tags across the document's triggers, recipe
 * items and smart items, and supplies the logical objects, labels and icons shown for the
 * document. Handlers live in the static updateHandler field, so every RecipeDocument fires the
 * same list. RegisterOnUpdateMTVDynamic drops handlers for the same method before adding.
 * GetTagReferences builds its results with the editor-reference factories further down and, after
 * any rename, asks the current dispatcher to refresh the view.
 */
using Kernel;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Editors;
using RecipeEditor.Objects.Properties;

namespace RecipeEditor
{
    public partial class RecipeDocument : AbstractDocument, IReferencedObject
    {
        public delegate void UpdateMTVDynamicHandler(string tagName);

        /// <summary>
        /// Invokes every registered handler with tagName, synchronously on the calling thread;
        /// nothing happens when the list is empty.
        /// </summary>
        public void OnUpdateMTVDynamic(string tagName)
        {
            // The list is read once into a local so that a concurrent removal that sets the field
            // to null between the check and the call cannot lead to invoking null.
            UpdateMTVDynamicHandler current = updateHandler;
            if (current != null)
                current(tagName);
        }
        /// <summary>
        /// gebruik voor het registreren van een handler voor het updaten van een MTVDynamic structure
        /// </summary>
        public static void RegisterOnUpdateMTVDynamic(UpdateMTVDynamicHandler handler)
        {

            // Registering a method that is already present replaces it rather than adding a second
            // copy, so registering the same method twice leaves one entry. Because matching is by
            // method only, this also drops that method bound to other instances.
            if (updateHandler != null)
            {
                UnregisterOnUpdateMTVDynamic(handler);
            }
            // Goes through the custom add accessor below, which swaps in the new list with
            // compare-and-swap.
            UpdateMTVDynamicEvent += handler;

        }

        public static void UnregisterOnUpdateMTVDynamic(UpdateMTVDynamicHandler handler)
        {
            // The loop walks the array from GetInvocationList, so removing entries from the event
            // inside the loop does not disturb the iteration.
            if (updateHandler != null)
                foreach (Delegate d in updateHandler.GetInvocationList())
                {
                    // Matching is by method only, whatever the target instance. Each match is
                    // removed.
                    if (d.Method == handler.Method)
                        UpdateMTVDynamicEvent -= (UpdateMTVDynamicHandler)d;
                }
        }
        /// <summary>
        /// Compares method names only, so a handler with a different target, declaring type or
        /// overload but the same name counts as registered. Returns false when no handler is
        /// registered.
        /// </summary>
        public bool IsOnUpdateMTVDynamicEventHandlerRegistered(UpdateMTVDynamicHandler prospectiveHandler)
        {
            if (updateHandler != null)
                foreach (var d in updateHandler.GetInvocationList())
                {
                    if (d.Method.Name == prospectiveHandler.Method.Name)
                    {
                        return true;
                    }
                }
            return false;
        }



        /// <summary>
        /// Searches TriggerSave, TriggerLoad, every recipe item tag and every smart item tag, in
        /// that order, and returns all matches. A match is detected by the result count growing
        /// after SearchTags. With replace set, the whole value at that place is overwritten by
        /// newName.
        /// </summary>
        public override System.Collections.Generic.List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace = false, string newName = null)
        {
            List<MessageData> searchResults = new List<MessageData>();
            bool modified = false;
            int addstart = 0;
            addstart = searchResults.Count;
            // Triggers are searched in '@' form: a TriggerSave of Start is passed as @Start, while
            // a value already containing '@' anywhere is passed unchanged. On replace the field
            // gets newName as given, without this prefix.
            SearchTags(searchEntry,
                    TriggerSave.Contains('@') ? TriggerSave : "@" + TriggerSave,
                    searchResults, GetEditorReference("TriggerSave"), isCaseSensitive, isMatchWholeWord);
            if (searchResults.Count > addstart)
            {
                if (replace)
                {
                    modified = true;
                    TriggerSave = newName;
                    addstart = searchResults.Count;
                }
            }
            addstart = searchResults.Count;
            SearchTags(searchEntry,
                    TriggerLoad.Contains('@') ? TriggerLoad : "@" + TriggerLoad,
                    searchResults, GetEditorReference("TriggerLoad"), isCaseSensitive, isMatchWholeWord);
            if (searchResults.Count > addstart)
            {
                if (replace)
                {
                    modified = true;
                    TriggerLoad = newName;
                    addstart = searchResults.Count;
                }
            }
            foreach (var recipeItem in RecipeItems)
            {
                addstart = searchResults.Count;
                // Recipe item results get the document-level reference. Only the newest result
                // then has its Line set to the item's position from IndexOf, which is the first
                // list entry equal to this item.
                SearchTags(searchEntry, recipeItem.TagName, searchResults, GetEditorReference(), isCaseSensitive, isMatchWholeWord);
                if (searchResults.Count > addstart)
                {
                    if (replace)
                    {
                        modified = true;
                        recipeItem.TagName = newName;
                        addstart = searchResults.Count;
                    }
                    ((RecipeEditorReference)searchResults[^1].m_Reference).Line = RecipeItems.IndexOf(recipeItem);
                }
            }

            for (int i = 0; i < SmartConfig.SmartItems.Count; i++)
            {
                addstart = searchResults.Count;
                // Smart item results use the item's tag as the reference name and SmartItem as its
                // info, instead of the document name.
                SearchTags(searchEntry, SmartConfig.SmartItems[i].Tag, searchResults, GetEditorReference(SmartConfig.SmartItems[i].Tag, "SmartItem"), isCaseSensitive, isMatchWholeWord);
                if (searchResults.Count > addstart)
                {
                    if (replace)
                    {
                        modified = true;
                        SmartConfig.SmartItems[i].Tag = newName;
                        addstart = searchResults.Count;
                    }
                }
            }

            // als er iets is aangepast dan moet de taglist gereload worden of de tabs kunnen vernieuw worden
            if (modified)
            {
                // Dispatcher.CurrentDispatcher belongs to the calling thread, so NotifyFillView
                // runs synchronously on that thread before the results are returned.
                Dispatcher.CurrentDispatcher.Invoke(() => NotifyFillView());
            }
            return searchResults;

        }
        /// <summary>
        /// Returns smart items when typeIndex is 1 and recipe items otherwise, skipping any whose
        /// tag is null or empty. Each call builds a new list.
        /// </summary>
        public override System.Collections.Generic.IList<object> getLogicalObjects()
        {
            List<object> list = new List<object>();

            if (this.typeIndex == 1)
            {
                foreach (SmartItem item in this.smartConfig.SmartItems)
                {
                    if (!string.IsNullOrEmpty(item.Tag))
                    {
                        list.Add(item);
                    }
                }
            }
            else
            {
                foreach (RcpItem item1 in this.RecipeItems)
                {
                    if (!string.IsNullOrEmpty(item1.TagName))
                    {
                        list.Add(item1);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gives the tag as the label. Objects of any other type, and null, get an empty string.
        /// </summary>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            if (logicalObject is SmartItem)
            {
                return ((SmartItem)logicalObject).Tag;
            }

            if (logicalObject is RcpItem)
            {
                return ((RcpItem)logicalObject).TagName;
            }

            return "";
        }
        /// <summary>
        /// Any object that is not a SmartItem, null included, gets the recipe item icon; the Uri
        /// variant below chooses the same way.
        /// </summary>
        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            return WPFHelpers.Res.LoadBmpPackedImage(logicalObject is SmartItem ? "/Icons/AnchorItem.ico" : "/Icons/recipeItem.ico", "RecipeEditor");
        }
        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            return WPFHelpers.Res.GetBmpPackedImageUri(logicalObject is SmartItem ? "/Icons/AnchorItem.ico" : "/Icons/recipeItem.ico", "RecipeEditor");
        }
        /// <summary>
        /// Retrieves a reference to the current recipe behind an editor reference
        /// </summary>
        public override EditorReference GetEditorReference()
        {
            return new RecipeEditorReference(Name);
        }
        /// <summary>
        /// Retrieves a specific line referenc to the current recipe behind an editor reference
        /// </summary>
        public EditorReference GetEditorReference(string info)
        {

            return new RecipeEditorReference(Name, info);
        }
        /// <summary>
        /// return an __RecipeEditorReference
        /// </summary>
        public EditorReference GetEditorReference(string Name, string info)
        {
            return new RecipeEditorReference(Name, info);
        }
        /// <summary>
        /// Custom accessors that update the static handler list without taking a lock.
        /// </summary>
        public static event UpdateMTVDynamicHandler UpdateMTVDynamicEvent
        {
            add
            {
                UpdateMTVDynamicHandler temp = updateHandler;
                UpdateMTVDynamicHandler previous;
                // Compare-and-swap loop: combine onto the last seen list and store the result only
                // if the field still holds that list. Otherwise CompareExchange returns the newer
                // value and the loop retries from it. For example, if another thread adds B while
                // this one adds A, the first swap fails and the retry combines A onto the list
                // that already holds B.
                do
                {
                    previous = temp;
                    UpdateMTVDynamicHandler newTemp = (UpdateMTVDynamicHandler)Delegate.Combine(previous, value);
                    temp = Interlocked.CompareExchange(ref updateHandler, newTemp, previous);
                }
                while (temp != previous);

            }

            remove
            {
                UpdateMTVDynamicHandler temp = updateHandler;
                UpdateMTVDynamicHandler previous;
                // Same loop as add, using Delegate.Remove. Removing a handler that is not present
                // leaves the list as it is, and removing the last one sets the field to null.
                do
                {
                    previous = temp;
                    UpdateMTVDynamicHandler newTemp = (UpdateMTVDynamicHandler)Delegate.Remove(previous, value);
                    temp = Interlocked.CompareExchange(ref updateHandler, newTemp, previous);
                }
                while (temp != previous);
            }
        }



    }

}
