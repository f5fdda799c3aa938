using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using RecipeEditor.Objects.Properties;
using RecipeEditor.Mementos;

namespace RecipeEditor
{
    public partial class RecipeView : ScrollViewer, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        #region Methods

        /// <summary>
        ///     Shows the document properties or the smart recipe properties, depending on the recipe type
        /// </summary>
        public void rtbLoad(object sender, RoutedEventArgs e)
        {
            // Type 0 shows document properties; any other type shows smart properties.
            if (((RecipeDocument)Document).TypeIndex == 0)
            {
                if (SelectDocPropertiesEvent != null)
                    SelectDocPropertiesEvent();
                return;
            }

            if (SelectSmartPropertiesEvent != null)
                SelectSmartPropertiesEvent(((RecipeDocument)Document).SmartConfig);
        }

        public void BeginUndo(bool canStopCompoundDo)
        {
            // Without a history, undo grouping is a no-op.
            if (undoRedoHistory == null) return;
            undoRedoHistory.BeginCompoundDo();
        }

        public void EndUndo(bool canStopCompoundDo)
        {
            if (undoRedoHistory == null) return;
            undoRedoHistory.EndCompoundDo();
        }

        /// <summary>
        ///     Gets triggered when selection in editor changes
        /// </summary>
        private void rtbOnSelectionChange(object sender, RoutedEventArgs e)
        {
            object ln = Settings.SmartConfig.SmartItems.FirstOrDefault(s => s.IsSel);
            if (ln == null) return;

            // Anchor colouring is switched off around the update and restored afterwards.
            recipeDocument.ColorAnchors(true, rtbSmartEditor, null, "");
            updateSmartItemFromCaret(ref ln);
            recipeDocument.ColorAnchors(false, rtbSmartEditor, null, "");

            OnUpdateRecipeDatagrid(Settings.SmartConfig.SmartItems.IndexOf(ln as SmartItem));
            // Collapses the selection to its start once the selected text has been stored.
            rtbSmartEditor.Selection.Select(rtbSmartEditor.Selection.Start, rtbSmartEditor.Selection.Start);
        }
        
        /// <summary>
        ///     Command to insert new anchor on the selected line in the recipe
        /// </summary>
        private void rtbOnAddAnchor(object sender, RoutedEventArgs e)
        {
            object o = Settings.SmartConfig.SmartItems.FirstOrDefault(s => s.IsSel);
            if (o == null) return;
            // Nothing happens unless the selected item also has a selected anchor.
            if ((o as SmartItem).Anchors.FirstOrDefault(a => a.IsSel) == null) return;

            int anchorNo = -1;
            string menuAction = sender as string;
            if (sender is MenuItem)
            {
                var c = sender as MenuItem;

                if (c.Header.ToString() == StringTable.SmartRecipe_AddFirstAnchor)
                    anchorNo = 0;
                else if (c.Header.ToString() == StringTable.SmartRecipe_AddSecondAnchor)
                    anchorNo = 1;
                else if (c.Header.ToString() == StringTable.SmartRecipe_AddThirdAnchor)
                    anchorNo = 2;
            }
            else if (sender is string)
            {
                // String commands only work once the item has an anchored value.
                if (string.IsNullOrEmpty((o as SmartItem).ValueAnchored)) return;

                if (menuAction == "S")
                    anchorNo = 1;
                else if (menuAction == "F")
                    anchorNo = 0;
                else if (menuAction == "T")
                    anchorNo = 2;

                //Second and third anchor need their preceding anchor
                if ((anchorNo == 1 || anchorNo == 2) &&
                    string.IsNullOrEmpty((o as SmartItem).Anchors[anchorNo - 1].Anchor))
                    return;
            }

            //Insert anchor according to given position in string via patch function
            recipeDocument.ColorAnchors(true, rtbSmartEditor, o as SmartItem, "");
            insertAnchorViaPatchString(anchorNo, ref o);
            recipeDocument.ColorAnchors(false, rtbSmartEditor, o as SmartItem, "");
            OnUpdateRecipeDatagrid(Settings.SmartConfig.SmartItems.IndexOf(o as SmartItem));
        }

        #region Anchor methods

        /// <summary>
        ///     Writes the selected text as anchor into the given anchor slot of the smart item. Also the position of the
        ///     anchored token and the anchor-pointer-position is set.
        /// </summary>
        /// <param name="anchor">Anchor which should be inserted</param>
        /// <param name="o">Smart item which holds the anchors</param>
        private void insertAnchorViaPatchString(int anchor, ref object o)
        {
            var i = o as SmartItem;
            if (i == null) return;

            //Set variables for DataOfAnchor (in context)
            var fInfos = new AnchorCursor();
            // A negative slot, such as an unmatched menu header, writes the first slot.
            if (anchor < 0)
                anchor = 0;

            fInfos.AnchorName = GetSelectedText();
            fInfos.AnchorLine = GetCaretBlockIndex();

            int[] retVals = FindTermPositionsInBlock(fInfos.AnchorLine, fInfos.AnchorName);
            fInfos.AnchorLine = fInfos.AnchorLine - i.Line;
            fInfos.AnchorToken = -1;

            var newPointerPos = 0;
            // Token and offset are taken only when both positions were found; otherwise the token
            // stays -1 and the offset 0.
            if (retVals.Length == 2)
            {
                //Data for anchors with content already defined in recipe-settings
                fInfos.AnchorToken = retVals[0];
                newPointerPos = retVals[1];
            }

            // A selection that matches an anchor already on this item is rejected with a logged
            // error, and nothing is changed.
            if (i.Anchors.FirstOrDefault(fInfos.MatchesAnchor) != null)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                    new MessageData(StringTable.SmartRecipe_AnchorAlreadyExists, Document.Name));
                return;
            }

            // The slot index must be within the item's Anchors, so 1 and 2 need at least two and
            // three entries.
            var existingAnchor = i.Anchors[anchor];

            // All field writes of this slot form one undo step.
            undoRedoHistory.BeginCompoundDo();
            if (!string.IsNullOrEmpty(fInfos.AnchorName))
            {
                existingAnchor.Line = fInfos.AnchorLine;
                existingAnchor.Token = fInfos.AnchorToken;
                existingAnchor.Offset = newPointerPos;
            }
            else
            {
                //Data for anchors which have no content
                existingAnchor.Line = 0;
                existingAnchor.Token = 0;
                existingAnchor.Offset = -1;
            }

            existingAnchor.Anchor = fInfos.AnchorName;
            undoRedoHistory.EndCompoundDo();
        }

        #endregion

        /// <summary>
        ///     Moves the smart item to the line of the caret, shifts its anchors accordingly and takes the selected text
        ///     as anchored value.
        /// </summary>
        private void updateSmartItemFromCaret(ref object o)
        {
            var i = o as SmartItem;
            if (i == null) return;

            undoRedoHistory.BeginCompoundDo();
            // The anchored value is cleared here and refilled from the selection only at the end.
            i.ValueAnchored = "";
            int previousLine = i.Line;
            i.Line = GetCaretBlockIndex();

            // A negative caret block skips the token lookup, so the old token stays.
            if (i.Line >= 0)
            {
                int[] lineOffsetByte = FindTermPositionsInBlock(i.Line, GetSelectedText());
                if (lineOffsetByte.Length == 2)
                    i.Token = lineOffsetByte[0];
            }

            foreach (AnchorItem anchorItem in i.Anchors)
            {
                if (string.IsNullOrEmpty(anchorItem.Anchor)) continue;
                anchorItem.Line = anchorItem.Line + (previousLine - i.Line);
            }

            i.ValueAnchored = GetSelectedText();
            undoRedoHistory.EndCompoundDo();
        }

        #endregion
    }
}
