/*
 * Colors the anchors of smart items in a RichTextBox. With isClean set, it clears highlighting,
 * either for every item or for one changed item; otherwise it paints every item. When painting,
 * each item is highlighted aqua first. Each non-empty anchor then turns lime if IsAnchorsUnique
 * returns true for that item, and yellow if not. A snapshot of the editor's blocks is held in the
 * blocks field from just after BeginInit until just before EndInit.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RecipeEditor.Objects.Properties;
using ConfigSuite;
using Kernel.Tag;
using System.ComponentModel;
using System.Windows.Media;


namespace RecipeEditor
{
    public partial class RecipeDocument : Editors.AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Tells the Recipe Editor to color the anchors. Since this is called many times, we need to optimize this function.
        /// </summary>
        public void ColorAnchors(bool isClean, RichTextBox oEditor, SmartItem itemChanged = null ,string itemChangedAction = "")
        {
            // Every path through the branches below falls through to the single EndInit at the
            // end, so all recoloring sits inside one BeginInit/EndInit pair.
            oEditor.BeginInit();
            blocks = oEditor.Document.Blocks.ToList();

            // Recomputed for each painted item; it stays false on the clearing paths, which never
            // call IsAnchorsUnique.
            bool isAnchorsUnique = false;

            if (isClean)
            {
                // A null item means a full clear: every item's highlight is removed, and an
                // anchor's background is reset only where HasOverlappingAnchor returns true for
                // it.
                if (itemChanged == null)
                {
                    //clear the anchors
                    foreach (var oSmartItem in SmartConfig.SmartItems)
                    {
                        HighlightAnchors(oSmartItem, null, oEditor, false);
                        foreach (var anchor in oSmartItem.Anchors)
                        {
                            if (HasOverlappingAnchor(oSmartItem, anchor))
                                SetAnchorBackgroundColor(anchor.Line + oSmartItem.Line, null, anchor.Token, oEditor, false);
                        }
                    }
                }
                else
                {
                    // Any action other than Add, Changed or Remove matches no case and leaves the
                    // editor as it was.
                    switch (itemChangedAction)
                    {
                        case "Add":
                        case "Changed": //Recolor this item's anchors as necessary.

                            HighlightAnchors(itemChanged, Brushes.Aqua, oEditor, false);
                            isAnchorsUnique = IsAnchorsUnique(itemChanged, oEditor, true);
                            foreach (var anchor in itemChanged.Anchors)
                            {
                                if (anchor.IsEmpty())
                                    continue;

                                if (isAnchorsUnique)
                                    SetAnchorBackgroundColor(anchor.Line + itemChanged.Line, Brushes.Lime, anchor.Token,
                                        oEditor, false);
                                else //stepping stones are corrupted.
                                    SetAnchorBackgroundColor(anchor.Line + itemChanged.Line, Brushes.Yellow, anchor.Token,
                                        oEditor, false);
                            }

                            break;
                        case "Remove": //Clear this item's anchors.

                            // Removal clears the item's highlight, then resets only the non-empty
                            // anchors that HasOverlappingAnchor reports.
                            HighlightAnchors(itemChanged, null, oEditor, true);
                            foreach (var anchor in itemChanged.Anchors)
                            {
                                if (anchor.IsEmpty())
                                    continue;

                                if (HasOverlappingAnchor(itemChanged, anchor))
                                    SetAnchorBackgroundColor(anchor.Line + itemChanged.Line, null, anchor.Token, oEditor, true);
                            }

                            break;
                    }
                }
            }
            else
            {
                //Paint all uniques aqua, so we can tell if stepping stones are corrupted.
                foreach (var oSmartItem in SmartConfig.SmartItems)
                {
                    // Applies the same aqua, then lime or yellow painting as the Add/Changed case
                    // to every smart item in turn.
                    HighlightAnchors(oSmartItem, Brushes.Aqua, oEditor, false);
                    isAnchorsUnique = IsAnchorsUnique(oSmartItem, oEditor, true);
                    foreach (var anchor in oSmartItem.Anchors)
                    {
                        if (anchor.IsEmpty())
                            continue;

                        if (isAnchorsUnique)
                            SetAnchorBackgroundColor(anchor.Line + oSmartItem.Line, Brushes.Lime, anchor.Token,
                                oEditor, false);
                        else //stepping stones are corrupted.
                            SetAnchorBackgroundColor(anchor.Line + oSmartItem.Line, Brushes.Yellow, anchor.Token,
                                oEditor, false);
                    }
                }
            }

            // The snapshot is emptied and dropped so the blocks field is null again once this call
            // returns.
            blocks.Clear();
            blocks = null;
            oEditor.EndInit();
        }
    }
}
