using System.Windows;
using System.Windows.Controls;
using System;
using Editors;
using Kernel;
using RecipeEditor.Mementos;
using RecipeEditor.Objects.Properties;
using RecipeEditor.Objects;
using Memento;
using System.ComponentModel;
using Editors.Controls;
using WPFHelpers;
using WPFHelpers.Controls;

namespace RecipeEditor
{
    /// <summary>
    ///     Interaction logic for RecipeView.xaml
    /// </summary>
    public partial class RecipeView : IView
    {
        #region Event Processing

        /// <summary>
        /// Runs on PropertyChanging, before the new value is set, so every memento built here holds
        /// the value being replaced and undo can restore it.
        /// </summary>
        protected virtual void ProcessPropertyChanging(object obj, PropertyChangingEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "TypeIndex":
                    PushTypeIndexMemento();
                    return;

                case "RecipePath":
                    PushPathMemento();
                    return;

                case "RelativePath":
                    PushRelativePathMemento();
                    return;

                case "TriggerLoad":
                    PushTriggerLoadMemento();
                    return;

                case "TriggerSave":
                    PushTriggerSaveMemento();
                    return;

                case "Tag":
                case "Line":
                case "Token":
                case "Quant1":
                case "Quant2":
                case "UntilEnd1":
                case "UntilEnd2":
                case "SmartItems":
                case "ValueAnchored":
                    // These properties fall through to the smart item handling below. Any name not
                    // listed is ignored and records nothing.
                    break;

                default:
                    return;
            }

            RecipeMemento memento = null;
            SmartItem smartItem = null;
            AnchorItem anchorItem = null;

            if (e is RENRIVANPropertyChangingEventArgs args)
            {
                if (args.ChildObject is SmartItem changedItem)
                {
                    // Stores a clone of the item as it is before the change, together with its
                    // current position in SmartItems.
                    memento = new RecipeSmartItemChangedMemento(TrackedObjects.IndexOf(Document), recipeDocument.SmartConfig.SmartItems.IndexOf(changedItem), changedItem.Clone() as SmartItem);
                }
                else if (args.ChildObject is object[] children)
                {
                    // The first two entries may hold the smart item and its anchor in either
                    // order. A later entry of the same type overrides an earlier one.
                    if (children.Length > 0)
                    {
                        if (children[0] is SmartItem)
                            smartItem = children[0] as SmartItem;
                        else if (children[0] is AnchorItem)
                            anchorItem = children[0] as AnchorItem;
                    }

                    if (children.Length > 1)
                    {
                        if (children[1] is SmartItem)
                            smartItem = children[1] as SmartItem;
                        else if (children[1] is AnchorItem)
                            anchorItem = children[1] as AnchorItem;
                    }

                    // An anchor memento is recorded only when both a smart item and an anchor were
                    // found. Otherwise this falls back to the whole smart items memento.
                    if (smartItem != null && anchorItem != null)
                        memento = new RecipeAnchorItemChangedMemento(TrackedObjects.IndexOf(Document), recipeDocument.SmartConfig.SmartItems.IndexOf(smartItem), anchorItem.Clone() as AnchorItem, smartItem.Anchors.IndexOf(anchorItem));
                }
                else
                {
                    switch (args.ChangingType)
                    {
                        case "Add":
                            // Records the item count taken before the add happens.
                            memento = new RecipeSmartItemsAddMemento(TrackedObjects.IndexOf(Document), recipeDocument.SmartConfig.SmartItems.Count);
                            break;

                        case "Remove":
                            // A removal is recorded only when ChildObject carries the index as an
                            // int. The item is read before it leaves the list.
                            if (args.ChildObject is int itemIdx)
                                memento = new RecipeSmartItemsRemoveMemento(TrackedObjects.IndexOf(Document), recipeDocument.SmartConfig.SmartItems[itemIdx], itemIdx);
                            break;
                    }
                }
            }

            // Property names with no specific memento, and event args of any other type, record
            // the whole smart items state.
            if (memento != null)
                PushRecipeMemento(memento);
            else
                PushSmartItemsMemento();
        }

        /// <summary>
        ///     Selectively pushes a memento to the recipe history stack.  Doesn't record changes when not necessary.
        /// </summary>
        /// <param name="memento">Memento to push onto the history.</param>
        public void PushRecipeMemento(RecipeMemento memento)
        {
            // Replaying a step raises the same change events. Without this check an undo or redo
            // would push new steps and corrupt the history.
            if (undoRedoHistory.InUndoRedo)
                return;

            undoRedoHistory.Do(memento);
        }

        /// <summary>
        ///     Pushes a new <see cref="RecipeEditingTagMemento" />.
        /// </summary>
        /// <param name="tagIndex">Index of the <see cref="RcpItem" /> that is currently being edited.</param>
        private void PushEditingTagMemento(int tagIndex)
        {
            // With no selected tag copy, an empty tag name is recorded.
            RecipeEditingTagMemento memento = new RecipeEditingTagMemento(TrackedObjects.IndexOf(RecipeItems), SelectedTagCopy == null ? "" : SelectedTagCopy.TagName, tagIndex);

            PushRecipeMemento(memento);
        }

        /// <summary>
        ///     Pushes a new <see cref="RecipeItemsRemoveMemento" />.
        /// </summary>
        /// <param name="idx">Index of the tag that will be removed.</param>
        /// <param name="push">True to record the current item, false to record the unmodified copy of the selected tag.</param>
        private void PushItemRemovedMemento(int idx, bool push)
        {
            int di = TrackedObjects.IndexOf(RecipeItems);

            RecipeMemento memento;

            // When push is false, the selected tag copy is recorded instead of the current item,
            // so undo restores the tag as it was before editing.
            if (push)
                memento = new RecipeItemsRemoveMemento(di, idx, RecipeItems[idx]);
            else
                memento = new RecipeItemsRemoveMemento(di, idx, SelectedTagCopy);

            PushRecipeMemento(memento);
        }


        /// <summary>
        ///     Pushes a new <see cref="RecipeTriggerMemento" /> onto the history stack when the save trigger changes.
        /// </summary>
        private void PushTriggerSaveMemento()
        {
            RecipeTriggerMemento memento = new RecipeTriggerMemento(TrackedObjects.IndexOf(tpTriggerSave), Settings.TriggerSave);
            PushRecipeMemento(memento);
        }

        /// <summary>
        ///     Pushes a new <see cref="RecipeTriggerMemento" /> onto the history stack when the load trigger changes.
        /// </summary>
        private void PushTriggerLoadMemento()
        {
            RecipeTriggerMemento memento = new RecipeTriggerMemento(TrackedObjects.IndexOf(tpTriggerLoad), Settings.TriggerLoad);
            PushRecipeMemento(memento);
        }

        /// <summary>
        ///     Pushes a new <see cref="RecipePathMemento" /> onto the history stack when the path changes.
        /// </summary>
        private void PushPathMemento()
        {
            int ptbPathIndex = TrackedObjects.IndexOf(ptbPath);
            int cBoxIndex = TrackedObjects.IndexOf(cBoxSaveMode);
            // The save mode is derived from the path. "a.rpf" gives Binary, while "a.txt" or
            // "a.RPF" give Text, because EndsWith here is case-sensitive. A null RecipePath
            // throws.
            RecipeMemento memento = new RecipePathMemento(ptbPathIndex, Settings.RecipePath, cBoxIndex, Settings.RecipePath.EndsWith(".rpf") ? RecipeSaveMode.RPF : RecipeSaveMode.XML);

            PushRecipeMemento(memento);
        }

        /// <summary>
        ///     Pushes a new <see cref="RecipeRelativePathMemento" /> onto the history stack when the IsRelativePath changes.
        /// </summary>
        private void PushRelativePathMemento()
        {
            int relativeIndex = TrackedObjects.IndexOf(m_oRelative);
            RecipeMemento memento = new RecipeRelativePathMemento(relativeIndex, Settings.IsRelativePath);

            PushRecipeMemento(memento);
        }

        /// <summary>
        ///     Pushes a new <see cref="RecipeTypeIndexMemento" /> onto the history stack when the index of the recipe selected changes.
        /// </summary>
        private void PushTypeIndexMemento()
        {
            RecipeTypeIndexMemento memento = new RecipeTypeIndexMemento(TrackedObjects.IndexOf(Document), Settings.TypeIndex);
            PushRecipeMemento(memento);
        }

        #endregion Event Processing
    }
}
