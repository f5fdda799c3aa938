/*
 * Finds where a smart item's value sits in a rich-text recipe by matching three anchor texts at
 * token positions on lines at fixed offsets from a candidate line, then reads that value into
 * runtime tags or writes tag values back into the text. ApplySmartItem resolves the item's tag by
 * name and calls WriteAnchoredValues on the stored line first, then on every line in turn, until
 * one call reports a change. WriteAnchoredValues checks the anchors, gathers the target tags
 * according to the item's layout type, and walks tokens along a line, down lines, or row by row.
 * The shared blocks field holds a list of the editor's blocks; it is filled when null, refilled in
 * unit-test mode, and reused otherwise. GetAnchorLine uses the same anchor test on its own to
 * return the first matching line index.
 */
namespace RecipeEditor;
public partial class RecipeDocument : Editors.AbstractDocument, Kernel.Tag.IReferencedObject
{
    public int GetAnchorLine(System.Windows.Controls.RichTextBox oEditor, global::RecipeEditor.Objects.Properties.SmartItem item)
    {
        // Exactly three anchors are required; any other count means nothing can be located.
        if (item.Anchors.Count is not 3)
            return -1;
        string txtFirstAnchor = item.Anchors[0].Anchor;
        string txtSecondAnchor = item.Anchors[1].Anchor;
        string txtThirdAnchor = item.Anchors[2].Anchor;
        int firstAnchorline = item.Anchors[0].Line;
        int secondAnchorline = item.Anchors[1].Line;
        int thirdAnchorline = item.Anchors[2].Line;
        int firstAnchorToken = item.Anchors[0].Token;
        int secondAnchorToken = item.Anchors[1].Token;
        int thirdAnchorToken = item.Anchors[2].Token;
        // Copies the editor's blocks into the shared list on first use. Later calls reuse it
        // unless unit-test mode forces a fresh copy.
        if (blocks is null || ConfigSuite.ProjectSettings.ProjectSettingsHandler.IsUnitTest)
            blocks = [.. oEditor.Document.Blocks];
        int iNumOfLines = blocks.Count;
        for (int i = 0; i < iNumOfLines; i++)
        {
            System.Windows.Documents.Block currBlock = blocks[i];
            // Only paragraph blocks can hold the first anchor's tokens; tables, sections and other
            // blocks are skipped.
            if (currBlock is not System.Windows.Documents.Paragraph)
                continue;
            // IndexOf on a block taken from the list gives back i, so this is i minus the first
            // anchor's offset.
            int currLine = blocks.IndexOf(currBlock) - firstAnchorline;
            // An empty anchor text is not checked. An anchor line outside the document is also not
            // checked, so it does not reject the candidate; only a token that differs from the
            // anchor text rejects it.
            if (!string.IsNullOrEmpty(txtFirstAnchor))
            {
                int fromLine = currLine + firstAnchorline;
                System.Windows.Documents.Block firstAnchorLine = fromLine < 0 || fromLine >= iNumOfLines ? null : blocks[fromLine];
                if (firstAnchorLine != null && GetElementAt(firstAnchorLine, firstAnchorToken).ToString() != txtFirstAnchor)
                    continue;
            }
            if (!string.IsNullOrEmpty(txtSecondAnchor))
            {
                int fromLine = currLine + secondAnchorline;
                System.Windows.Documents.Block secondAnchorLine = fromLine < 0 || fromLine >= iNumOfLines ? null : blocks[fromLine];
                if (secondAnchorLine != null && GetElementAt(secondAnchorLine, secondAnchorToken).ToString() != txtSecondAnchor)
                    continue;
            }
            if (!string.IsNullOrEmpty(txtThirdAnchor))
            {
                int fromLine = currLine + thirdAnchorline;
                System.Windows.Documents.Block thirdAnchorLine = fromLine < 0 || fromLine >= iNumOfLines ? null : blocks[fromLine];
                if (thirdAnchorLine != null && GetElementAt(thirdAnchorLine, thirdAnchorToken).ToString() != txtThirdAnchor)
                    continue;
            }
            // The candidate passes only if it is itself a valid line. A negative result, when i is
            // smaller than the first offset, is skipped and the scan goes on.
            System.Windows.Documents.Block block = currLine >= 0 && currLine < iNumOfLines ? blocks[currLine] : null;
            if (block != null)
                return currLine;
        }
        return -1;
    }
    /// <summary>The recipe editor's 'write to/read from' logic.</summary>
    /// <param name="oEditor">the recipe or the comment editor</param>
    /// <param name="item">the token with all the properties</param>
    /// <param name="oList">the list of anchors</param>
    /// <param name="bWriteMemory">if it is 'write to' or 'read from'</param>
    private void ApplySmartItem(System.Windows.Controls.RichTextBox oEditor, global::RecipeEditor.Objects.Properties.SmartItem item, System.Collections.Generic.List<global::RecipeEditor.Objects.Properties.AnchorItem> oList, bool bWriteMemory)
    {
        // Runtime tag names carry a leading '@', so a bare name from the item is prefixed before
        // lookup. If the lookup returns null, nothing is read, written or logged.
        string strSmartTag = item.Tag;
        if (!strSmartTag.StartsWith('@'.ToString()))
            strSmartTag = "@" + strSmartTag;
        Kernel.Tag.ITypeString soSmartTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(strSmartTag);
        if (soSmartTag != null)
        {
            bool changedValue = false;
            // The anchor list must have exactly three entries, because WriteAnchoredValues reads
            // indexes 0, 1 and 2 without checking.
            if (oList.Count is 3)
            {
                if (blocks is null || ConfigSuite.ProjectSettings.ProjectSettingsHandler.IsUnitTest)
                    blocks = [.. oEditor.Document.Blocks];
                int iNumOfLines = blocks.Count;
                // Tries the line stored on the item first, so an unchanged document needs only one
                // anchor check.
                if (item.Line >= 0 && item.Line < iNumOfLines)
                {
                    WriteAnchoredValues(oEditor, item, soSmartTag, blocks[item.Line], item.Line, oList, bWriteMemory, ref changedValue);
                }
                // If the stored line no longer matches, for example because lines were inserted
                // above it, the whole document is scanned. The scan stops at the first line where
                // WriteAnchoredValues reports a change.
                if (!changedValue)
                {
                    for (int i = 0; i < iNumOfLines; i++)
                    {
                        System.Windows.Documents.Block currBlock = blocks[i];
                        WriteAnchoredValues(oEditor, item, soSmartTag, currBlock, i, oList, bWriteMemory, ref changedValue);
                        if (changedValue)
                            break;
                    }
                }
                // A change flag still false means no line passed the anchor test with a usable
                // value. The log message names the direction, the tag and the document.
                if (!changedValue)
                {
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe,
                        string.Format(ConfigSuite.Internationalization.StringTable.SmartRecipe_AnchorNotFound
                        , bWriteMemory ? ConfigSuite.Internationalization.StringTable.SmartRecipe_Write : ConfigSuite.Internationalization.StringTable.SmartRecipe_Read, strSmartTag, FullNameDocument));
                }
            }
            else
            {
                // Any anchor count other than three is reported as an invalid tag, using the name
                // without its '@'.
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe
                    , string.Format(ConfigSuite.Internationalization.StringTable.SmartRecipe_InvalidTag, strSmartTag.StartsWith('@'.ToString()) ? strSmartTag.Substring(1) : strSmartTag));
            }
        }
        strSmartTag = null;
    }

    /// <summary>
    /// Tries a single candidate line. It returns early, leaving funcChanged untouched, when the
    /// block is not a paragraph or any anchor token differs. Otherwise it collects the target tags
    /// and moves each value between the text and its tag. Here each anchor is checked at currLine
    /// plus its own offset, matching the candidate computation in GetAnchorLine.
    /// </summary>
    private void WriteAnchoredValues(System.Windows.Controls.RichTextBox a, global::RecipeEditor.Objects.Properties.SmartItem item, Kernel.Tag.ITypeString tag, System.Windows.Documents.Block block, int currLine, System.Collections.Generic.List<global::RecipeEditor.Objects.Properties.AnchorItem> oList, bool bWriteMemory, ref bool funcChanged)
    {
        bool changedValue = false;
        string txtFirstAnchor = oList[0].Anchor;
        string txtSecondAnchor = oList[1].Anchor;
        string txtThirdAnchor = oList[2].Anchor;
        int firstAnchorline = oList[0].Line;
        int secondAnchorline = oList[1].Line;
        int thirdAnchorline = oList[2].Line;
        int firstAnchorToken = oList[0].Token;
        int secondAnchorToken = oList[1].Token;
        int thirdAnchorToken = oList[2].Token;
        System.Windows.Documents.Block firstAnchorLine;
        // Relies on the shared blocks list that the caller has just filled.
        int iNumOfLines = blocks.Count;
        if (block is System.Windows.Documents.Paragraph)
        {
            if (!string.IsNullOrEmpty(txtFirstAnchor))
            {
                int fromLine = currLine + firstAnchorline;
                firstAnchorLine = fromLine < 0 || fromLine >= iNumOfLines ? null : blocks[fromLine];
                if (firstAnchorLine != null && GetElementAt(firstAnchorLine, firstAnchorToken).ToString() != txtFirstAnchor)
                    return;
            }
            if (!string.IsNullOrEmpty(txtSecondAnchor))
            {
                int fromLine = currLine + secondAnchorline;
                System.Windows.Documents.Block secondAnchorLine = fromLine < 0 || fromLine >= iNumOfLines ? null : blocks[fromLine];
                if (secondAnchorLine != null && GetElementAt(secondAnchorLine, secondAnchorToken).ToString() != txtSecondAnchor)
                    return;
            }
            if (!string.IsNullOrEmpty(txtThirdAnchor))
            {
                int fromLine = currLine + thirdAnchorline;
                System.Windows.Documents.Block thirdAnchorLine = fromLine < 0 || fromLine >= iNumOfLines ? null : blocks[fromLine];
                if (thirdAnchorLine != null && GetElementAt(thirdAnchorLine, thirdAnchorToken).ToString() != txtThirdAnchor)
                    return;
            }
            int iQuant1 = item.Quant1, iQuant2 = item.Quant2;
            // The value line is the candidate line itself; from here the variable is reused as the
            // cursor for the line being read.
            firstAnchorLine = currLine >= 0 && currLine < iNumOfLines ? blocks[currLine] : null;
            if (firstAnchorLine != null)
            {
                System.Collections.Generic.List<Kernel.Tag.ITag> lstTags = [];
                // TypeIndex 0 is a single value, 1 a run of tokens along the line, 2 the same
                // token down consecutive lines, and 3 a grid of lines by tokens.
                if (item.TypeIndex is 0)
                {
                    if (tag is Kernel.Tag.ITag)
                        lstTags.Add(tag as Kernel.Tag.ITag);
                }
                else if (item.TypeIndex is 1)
                {
                    // With UntilEnd1 set, the fixed count Quant1 is replaced by the number of
                    // tokens the helper counts from the starting token on this line.
                    if (item.UntilEnd1)
                        iQuant1 = GetNumberOfColumnsTokens(currLine, item.Token, a);
                    CollectTags(tag, iQuant1, lstTags);
                }
                else if (item.TypeIndex is 2)
                {
                    if (item.UntilEnd1)
                        iQuant1 = GetNumberOfLineTokens(currLine, item.Token, a);
                    CollectTags(tag, iQuant1, lstTags);
                }
                else if (item.TypeIndex is 3)
                {
                    // For the grid, iQuant1 is the per-line token count and iQuant2 the line
                    // count; either can be measured from the text instead of taken from the item.
                    if (item.UntilEnd1)
                        iQuant1 = GetNumberOfColumnsTokens(currLine, item.Token, a);
                    if (item.UntilEnd2)
                        iQuant2 = GetNumberOfLineTokens(currLine, item.Token, a);
                    if (tag is Kernel.Tag.Vector2Dim vector2Dim)
                    {
                        // The column count is capped at the vector's second dimension. Cells
                        // beyond either bound are skipped, so fewer tags than iQuant1 × iQuant2
                        // can be collected.
                        iQuant1 = System.Math.Min(iQuant1, vector2Dim.GetLength(1));
                        for (int l = 0; l < iQuant2; l++)
                        {
                            for (int j = 0; j < iQuant1; j++)
                            {
                                if (vector2Dim.GetLength(0) > l && vector2Dim.GetLength(1) > j)
                                {
                                    System.Collections.Generic.List<Kernel.Tag.ITag> lstTagsAux = [];
                                    CollectTags(vector2Dim[l, j], 1, lstTagsAux);
                                    lstTags.AddRange(lstTagsAux);
                                }
                            }
                        }
                    }
                    else
                    {
                        // This branch uses the item's stored Quant1 × Quant2, not the counts
                        // measured above.
                        CollectTags(tag, item.Quant1 * item.Quant2, lstTags);
                    }
                }
                // i_Read is the token or line step within the current row; iLineOffset counts rows
                // moved down in the grid layout.
                int i_Read = 0, iLineOffset = 0;
                foreach (Kernel.Tag.ITag currTag in lstTags)
                {
                    object value = default;
                    if (item.TypeIndex is 0)
                    {
                        // In read mode GetElementAt returns the token's content; in write mode the
                        // code below treats a three-int array result as a position.
                        value = GetElementAt(firstAnchorLine, item.Token, bWriteMemory);
                    }
                    else if (item.TypeIndex is 1)
                    {
                        // Consecutive tags map to consecutive tokens, starting at item.Token.
                        value = GetElementAt(firstAnchorLine, item.Token + i_Read, bWriteMemory);
                        i_Read++;
                    }
                    else if (item.TypeIndex is 2)
                    {
                        // The first tag uses the value line; each later tag moves one line further
                        // down at the same token.
                        if (i_Read is not 0)
                        {
                            int to = currLine + i_Read;
                            firstAnchorLine = to >= 0 && to < iNumOfLines ? blocks[to] : null;
                            // A line past the end skips this tag without advancing i_Read, so
                            // every remaining tag meets the same missing line and is skipped too.
                            if (firstAnchorLine is null)
                                continue;
                        }
                        value = GetElementAt(firstAnchorLine, item.Token, bWriteMemory);
                        i_Read++;
                    }
                    else if (item.TypeIndex is 3)
                    {
                        // Row-major order: after iQuant1 tokens the cursor moves to the next line
                        // at item.Token. With iQuant1 = 3, tags 0–2 read tokens Token..Token+2 on
                        // currLine, and tag 3 reads Token on currLine + 1. Running past the last
                        // line ends the loop.
                        if (i_Read > iQuant1 - 1)
                        {
                            i_Read = 0;
                            iLineOffset++;
                            int to = currLine + iLineOffset;
                            firstAnchorLine = to >= 0 && to < iNumOfLines ? blocks[to] : null;
                            if (firstAnchorLine is null)
                                break;
                        }
                        value = GetElementAt(firstAnchorLine, item.Token + i_Read, bWriteMemory);
                        i_Read++;
                    }
                    if (!bWriteMemory)
                    {
                        // Read mode stores the token content straight into the tag and marks the
                        // call as successful.
                        currTag.Value.Value = value;
                        funcChanged = true;
                    }
                    else
                    {
                        string valueToWrite = currTag.Value.ValueString;
                        // Float tags are formatted through the exponential-to-double converter
                        // with the thread's current culture, not through ValueString.
                        if (currTag.Type is Kernel.Tag.EnumTagType.Float)
                        {
                            valueToWrite = new WPFHelpers.Converters.ExponentialToDoubleConverter().Convert(currTag.Value.ValueReal, typeof(double), null, System.Threading.Thread.CurrentThread.CurrentCulture).ToString();
                        }
                        System.Text.StringBuilder builder = new(valueToWrite);
                        valueToWrite = "";
                        // Keeps the text only up to its first delimiter character, so the written
                        // value stays a single token.
                        for (int i = 0; i < builder.Length; i++)
                        {
                            if (System.Linq.Enumerable.Contains(TokenDelimiters, builder[i]))
                                break;
                            valueToWrite += builder[i].ToString();
                        }
                        builder = null;
                        // Write mode uses the position data only when it is three ints. Element 0
                        // is the start offset in the run text, 1 the field width, and 2 the index
                        // of the inline within the paragraph.
                        if (value is int[] { Length: 3 } vectorPosition)
                        {
                            int row = vectorPosition[0], col = vectorPosition[1], colspan = vectorPosition[2];
                            if (row >= 0 && col >= 0 && colspan >= 0)
                            {
                                if (firstAnchorLine is System.Windows.Documents.Paragraph paragraph)
                                {
                                    // ElementAt walks the paragraph's inlines to the given index.
                                    // A non-Run inline gives null and is skipped.
                                    System.Windows.Documents.Inline temp = System.Linq.Enumerable.ElementAt(paragraph.Inlines, colspan) as System.Windows.Documents.Run;
                                    bool exceededDigits = false;
                                    if (temp is System.Windows.Documents.Run temp1)
                                    {
                                        // An empty value is logged as invalid and not written, but
                                        // funcChanged is still set below, so the scan in
                                        // ApplySmartItem stops here.
                                        if (string.IsNullOrEmpty(valueToWrite))
                                        {
                                            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, ConfigSuite.Internationalization.StringTable.SmartRecipe_InvalidValue);
                                        }
                                        else
                                        {
                                            // With KeepIndentation, the value is fitted to the
                                            // field width so the text after it keeps its column.
                                            if (item.KeepIndentation is true && valueToWrite.Length != col)
                                            {
                                                if (valueToWrite.Length < col)
                                                {
                                                    // A shorter value is padded with spaces. Width 6
                                                    // with "12.5" gives "12.5  ", which replaces all six
                                                    // original characters.
                                                    while (valueToWrite.Length < col)
                                                    {
                                                        valueToWrite += " ";
                                                    }
                                                }
                                                else
                                                {
                                                    // A longer value may widen the field by one
                                                    // character at a time, as long as the character
                                                    // checked past the field is a delimiter or lies
                                                    // beyond the run's end. Otherwise the value is
                                                    // treated as too long and is not written.
                                                    while (valueToWrite.Length > col)
                                                    {
                                                        if (temp1.Text.Length <= row + col + 1 || System.Linq.Enumerable.Contains(TokenDelimiters, temp1.Text[row + col + 1]))
                                                        {
                                                            col = col + 1;
                                                        }
                                                        else
                                                        {
                                                            exceededDigits = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            // An over-long value leaves the text unchanged and
                                            // logs the value, the tag name and the document.
                                            if (exceededDigits is true)
                                            {
                                                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, string.Format(ConfigSuite.Internationalization.StringTable.SmartRecipeError
                                                , valueToWrite, currTag.Name.ValueString, FullNameDocument, ConfigSuite.Internationalization.StringTable.SmartRecipeError_ExceededDigits));
                                            }
                                            else if (!(row + col > temp1.Text.Length ? temp1.Text[row..] : temp1.Text.Substring(row, col)).Trim().Equals(valueToWrite))
                                            {
                                                // item.ValueAnchored records only the first value
                                                // changed during this call.
                                                if (!changedValue)
                                                {
                                                    item.ValueAnchored = valueToWrite;
                                                    changedValue = true;
                                                }
                                                // Splices the value over the field. For text "SPEED
                                                // 100 END" with offset 6 and width 3, writing "250"
                                                // gives "SPEED 250 END". A value equal to the
                                                // trimmed field content is not written at all.
                                                temp1.Text = temp1.Text[..row] + valueToWrite + (temp1.Text.Length > row + col ? temp1.Text[(row + col)..] : "");
                                            }
                                        }


                                        // Reaching a Run counts as success for the caller, even
                                        // when the text was already equal or the value was
                                        // rejected.
                                        funcChanged = true;
                                    }
                                    temp1 = null;
                                }
                                paragraph = null;
                            }
                        }
                        vectorPosition = null;
                        valueToWrite = null;
                    }
                    value = null;
                }
                // The collected tags belong to this call only; the list is emptied once every
                // value has been moved.
                lstTags.Clear();
                lstTags = null;
            }
            firstAnchorLine = null;
        }
        txtFirstAnchor = null;
        txtSecondAnchor = null;
        txtThirdAnchor = null;
    }
}
