/*
 * Checks and highlights the anchors of smart items in a rich-text recipe document, where each
 * paragraph counts as one line. IsAnchorsUnique scans the paragraphs for places where an item's
 * first anchor text sits at its token and any second and third anchors sit at their line offsets.
 * It flags the item when more than one place matches. HasOverlappingAnchor compares one anchor's
 * absolute line and token with the anchors of every other item in SmartConfig. HighlightAnchors
 * paints or clears the token cells an item covers through SetAnchorBackgroundColor.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Messages;
using Kernel.Tag;
using RecipeEditor.Objects.Properties;

namespace RecipeEditor
{
    public partial class RecipeDocument : AbstractDocument, IReferencedObject
    {
        #region Methods

        /// <summary>
        /// Sets item.IsUnique and returns false as soon as a second matching position turns up,
        /// otherwise true. The early returns for empty ValueAnchored or a null editor leave
        /// IsUnique unchanged. Anchors must hold at least three entries, since indexes 0 to 2 are
        /// read unchecked.
        /// </summary>
        public bool IsAnchorsUnique( SmartItem item, RichTextBox oEditor, bool toLog = true )
        {
            if( String.IsNullOrEmpty( item.ValueAnchored ) )
                return true;

            if( oEditor == null )
                return true;

            var valueAnchors = item.Anchors;

            // The block list is cached in the blocks field and rebuilt only when unset or under
            // unit tests, so edits made while a list is cached are not seen.
            if( blocks == null || ProjectSettingsHandler.IsUnitTest )
                blocks = oEditor.Document.Blocks.ToList();

            int numBlocks = blocks.Count;
            int numFound  = 0;

            for( int i = 0; i < numBlocks; i++ )
            {
                var block = blocks[i];
                var oAnchor = block as System.Windows.Documents.Paragraph;
                if( oAnchor == null || oAnchor.Inlines.Count == 0 )
                    continue;

                var firstAnchor   = valueAnchors[0];
                var secondAnchor  = valueAnchors[1];
                var thirdAnchor   = valueAnchors[2];

                var element       = GetElementAt( block, firstAnchor.Token, false ).ToString();

                if( element != firstAnchor.Anchor )
                    continue;

                int startLine = blocks.IndexOf( block ) - firstAnchor.Line;

                if( !secondAnchor.IsEmpty() )
                {
                    int line = startLine + secondAnchor.Line;
                    // A line outside the document gives null, which skips the comparison, so that
                    // anchor does not reject the candidate.
                    var checkBlock = line >= 0 && line < numBlocks ? blocks[line] : null;

                    if( checkBlock != null && GetElementAt( checkBlock, secondAnchor.Token, false ).ToString() != secondAnchor.Anchor )
                        continue;
                }

                if( !thirdAnchor.IsEmpty() )
                {
                    int thirdLine = startLine + thirdAnchor.Line;
                    var thirdCheckBlock = thirdLine >= 0 && thirdLine < numBlocks ? blocks[thirdLine] : null;

                    if( thirdCheckBlock != null && GetElementAt( thirdCheckBlock, thirdAnchor.Token, false ).ToString() != thirdAnchor.Anchor )
                        continue;
                }

                // An empty first-anchor text can match but is never counted.
                if( element != "" )
                    numFound++;

                // One match is allowed; only a second one makes the anchors ambiguous.
                if( numFound <= 1 )
                    continue;

                if( toLog && !ProjectSettingsHandler.IsUnitTest )
                    Kernel.Helpers.Logger.Log( LogLevel.MessageSeverity.Error, new MessageData( StringTable.AnchorNotUnique, FullNameDocument, GetEditorReference() ) );

                item.IsUnique = false;

                return false;
            }

            item.IsUnique = true;

            return true;
        }

        private bool HasOverlappingAnchor( SmartItem toFind, AnchorItem anchorToFind )
        {
            var data = new
            {
                mLineToFind   = anchorToFind
            };

            foreach( var item in SmartConfig.SmartItems )
            {
                if( ReferenceEquals( item, toFind ) )
                    continue;

                var anchors = item.Anchors.Where( ( x ) => ( x.Token == data.mLineToFind.Token ) ).ToList();
                if( anchors.Count <= 0 )
                    continue;

                foreach( var anchor in anchors )
                {
                    if( item.Line + anchor.Line != toFind.Line + data.mLineToFind.Line )
                        continue;

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A brush paints the cells and a null brush clears them, and TypeIndex values outside 0 to
        /// 3 do nothing. With UntilEnd1 or UntilEnd2 set, the counts are read from the editor's
        /// content instead of Quant1 or Quant2.
        /// </summary>
        private void HighlightAnchors( SmartItem smartItem, Brush? oBrush, RichTextBox oEditor, bool isMovement = false )
        {
            int line;
            int counter;
            int token;

            switch( smartItem.TypeIndex )
            {
                // A single anchored token.
                case 0:
                    SetAnchorBackgroundColor( smartItem.Line, oBrush, smartItem.Token, oEditor, isMovement );
                    break;
                // Tokens to the right of the start on the same line.
                case 1:
                {
                    var numTokens = smartItem.UntilEnd1 ? GetNumberOfColumnsTokens( smartItem.Line, smartItem.Token, oEditor ) : smartItem.Quant1;

                    if( oBrush != null )
                    {
                        for( token = 0; token < numTokens; token++ )
                            SetAnchorBackgroundColor( smartItem.Line, oBrush, smartItem.Token + token, oEditor, isMovement );
                    }
                    else
                    {
                        // Clearing visits the cells in the reverse of the painting order.
                        for( token = numTokens - 1; token >= 0; token-- )
                            SetAnchorBackgroundColor( smartItem.Line, oBrush, smartItem.Token + token, oEditor, isMovement );
                    }
                    break;
                }
                // Lines below the start at the same token.
                case 2:
                {
                    var numLines = smartItem.UntilEnd1 ? GetNumberOfLineTokens( smartItem.Line, smartItem.Token, oEditor ) : smartItem.Quant1;

                    if( oBrush != null )
                    {
                        for( counter = 0; counter < numLines; counter++ )
                            SetAnchorBackgroundColor( smartItem.Line + counter, oBrush, smartItem.Token, oEditor, isMovement );
                    }
                    else
                    {
                        for( counter = numLines - 1; counter >= 0; counter-- )
                            SetAnchorBackgroundColor( smartItem.Line + counter, oBrush, smartItem.Token, oEditor, isMovement );
                    }
                    break;
                }
                // A block of tokens spanning several lines.
                case 3:
                {
                    // quant1 is the width in tokens and quant2 the height in lines, both measured
                    // from the start cell. For example, Quant1 2 and Quant2 3 cover 6 cells:
                    // tokens Token and Token+1 on three lines from Line.
                    var quant1 = smartItem.UntilEnd1 ? GetNumberOfColumnsTokens( smartItem.Line, smartItem.Token, oEditor ) : smartItem.Quant1;
                    var quant2 = smartItem.UntilEnd2 ? GetNumberOfLineTokens( smartItem.Line, smartItem.Token, oEditor ) : smartItem.Quant2;

                    if( oBrush != null )
                    {
                        for( token = 0; token < quant1; token++ )
                        {
                            for( line = 0; line < quant2; line++ )
                                SetAnchorBackgroundColor( smartItem.Line + line, oBrush, smartItem.Token + token, oEditor, isMovement );
                        }
                    }
                    else
                    {
                        for( token = quant1 - 1; token >= 0; token-- )
                        {
                            for( line = quant2 - 1; line >= 0; line-- )
                                SetAnchorBackgroundColor( smartItem.Line + line, oBrush, smartItem.Token + token, oEditor, isMovement );
                        }
                    }
                    break;
                }
            }
        }
        #endregion
    }
}
