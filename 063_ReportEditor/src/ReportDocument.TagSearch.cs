/*
 * Searches a report's rich-text content for tag references and builds MessageData entries that
 * point at each hit. FindTags walks the RichTextBox blocks (top-level paragraphs, tables held in
 * figures, and lists) and hands each Run's text, with its block, table and cell coordinates, to
 * SearchTags. SearchTags parses each text line with TagEnumerator for '@' tags, then scans the
 * line again for bare names that match keys of two lookup dictionaries. Hits go through
 * AddTagReference, which picks the ReportEditorReference form from the reference info string. The
 * remaining members replace a tag across a run sequence, raise change notifications for the font
 * color, and copy an opened file's state onto this instance.
 */
namespace ReportEditor
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Media;

	using ConfigSuite;
	using ConfigSuite.ProjectSettings;

	using Editors;

	using Kernel.Helpers;
	using Kernel;
	using Kernel.Logic;
	using Kernel.Messages;
	using Kernel.Tag;

	using WPFHelpers.Collections;

	using ReportEditor.Objects;

    public partial class ReportDocument : AbstractDocument, IReferencedObject
    {
        public void replaceRunMultiline(string text, string input, string replacement, Run oRun)
        {
            if (oRun == null || text == null || !text.Contains(input))
                return;

            int index = oRun.Text.IndexOf('@');
            if (index < 0)
                return;

            oRun.Text = oRun.Text.Substring(0, index) + replacement;

            // The loop ends at the first inline that is not a Run, because the as-cast then yields
            // null.
            while (oRun != null && oRun.NextInline != null)
            {
                oRun = oRun.NextInline as Run;
                if (oRun != null)
                    oRun.Text = string.Empty;
            }
        }

        /// <summary>
        ///   Searches all tags in the current ReportDocument
        /// </summary>
        /// <returns></returns>
        public List<MessageData> FindTags(RichTextBox rtb, string searchEntry, List<MessageData> list, bool IsCaseSensitive, bool isMatchWholeWord, bool replace)
        {
            // Each top-level block's index becomes the reported line number. Hits are appended to
            // the caller's list, and that same list is returned.
            foreach (Block b in rtb.Document.Blocks)
            {
                string text = "";
                if (b is Paragraph par)
                {
                    // Only Runs and Figures are examined here; other inline kinds are skipped.
                    for (int i = 0; i < par.Inlines.Count; i++)
                    {
                        Inline inline = par.Inlines.ElementAt(i);
                        if (inline is Run run)
                        {
                            text = run.Text;
                            if (text.ToUpper().Contains(searchEntry.ToUpper())) // we need ToUpper cause otherwise Run abc wouldnt be found when searching for ABC
                                SearchTags(searchEntry, text, list, GetEditorReference("FDocument"), IsCaseSensitive, isMatchWholeWord, replace, rtb.Document.Blocks.ToList().IndexOf(b));
                        }
                        else if (inline is Figure figure)
                        {
                            // Only a Figure whose first block is a Table is searched; any further
                            // blocks in the figure are ignored.
                            if (figure.Blocks.Count > 0 && (figure.Blocks.ElementAt(0)) is Table)
                            {
                                Table tbl;
                                tbl = figure.Blocks.ElementAt(0) as Table;
                                if (tbl != null)
                                {
                                    foreach (TableRowGroup rowgroup in tbl.RowGroups)
                                    {
                                        // rgi, ri, ci and bi are positions inside the table. They
                                        // go to SearchTags together with i, the Figure's index in
                                        // its paragraph, so a table hit records where it sits.
                                        int rgi = tbl.RowGroups.IndexOf(rowgroup);
                                        foreach (TableRow row in rowgroup.Rows)
                                        {
                                            int ri = rowgroup.Rows.IndexOf(row);
                                            foreach (TableCell cell in row.Cells)
                                            {
                                                int ci = row.Cells.IndexOf(cell);
                                                foreach (Block bl in cell.Blocks)
                                                {
                                                    int bi = cell.Blocks.ToList().IndexOf(bl);
                                                    text = "";

                                                    if (bl is Paragraph par2)
                                                    {
                                                        for (int j = 0; j < par2.Inlines.Count; j++)
                                                        {
                                                            Inline inline2 = par2.Inlines.ElementAt(j);
                                                            if (inline2 is Run run2)
                                                            {
                                                                text = run2.Text;
                                                                if (text.ToUpper().Contains(searchEntry.ToUpper())) // we need ToUpper cause otherwise Run abc wouldnt be found when searching for ABC
                                                                    SearchTags(searchEntry, text, list, GetEditorReference("Table"), IsCaseSensitive, isMatchWholeWord, replace, rtb.Document.Blocks.ToList().IndexOf(b), -1, rgi, ri, ci, i, bi);
                                                            }
                                                        }
                                                    }
                                                    else if (bl is List lst)
                                                    {
                                                        // In a cell's List, only the first item's first
                                                        // paragraph's first Run is searched. Unlike cell
                                                        // paragraphs, it is passed on without the
                                                        // case-insensitive contains filter.
                                                        if (lst.ListItems.Count > 0)
                                                        {
                                                            ListItem li = lst.ListItems.ElementAt(0);
                                                            if (li != null && li.Blocks.Count > 0)
                                                            {
                                                                par2 = li.Blocks.FirstBlock as Paragraph;
                                                                if (par2 != null)
                                                                {
                                                                    Run listRun = par2.Inlines.FirstInline as Run;
                                                                    if (listRun != null)
                                                                    {
                                                                        text = listRun.Text;
                                                                        SearchTags(searchEntry, text, list, GetEditorReference("Table"), IsCaseSensitive, isMatchWholeWord, replace, rtb.Document.Blocks.ToList().IndexOf(b), -1, rgi, ri, ci, i, bi);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (b is List list2)
                {
                    // Top-level lists search every Run in every item's paragraphs without the
                    // pre-filter. They report the list block's index as the line and use the
                    // "FDocument" reference.
                    if (list2.ListItems.Count > 0)
                    {
                        foreach (ListItem li in list2.ListItems)
                        {
                            if (li != null && li.Blocks.Count > 0)
                            {
                                foreach (Block lb in li.Blocks)
                                {
                                    par = lb as Paragraph;
                                    if (par != null)
                                    {
                                        foreach (Inline lin in par.Inlines)
                                        {
                                            Run run = lin as Run;
                                            if (run != null)
                                            {
                                                text = run.Text;
                                                SearchTags(searchEntry, text, list, GetEditorReference("FDocument"), IsCaseSensitive, isMatchWholeWord, replace, rtb.Document.Blocks.ToList().IndexOf(b));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Appends hits to list. property may hold several lines. line, when not -1, replaces the
        /// computed line number, and the table arguments are only used for references whose info
        /// contains "Table".
        /// </summary>
        public void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, bool toReplace, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            // Splitting on '\n' and stripping '\r' makes CRLF and LF text yield the same lines.
            List<string> lines = property.Split('\n').ToList();
            for (int i = 0; i < lines.Count; i++)
                lines[i] = lines[i].Replace("\r", "");

            // tagCol is shared across all lines of this call and passed by ref, so AddTagReference
            // numbers consecutive ordinary hits within one text 1, 2, 3.
            int tagCol = 0;
            foreach (string line_ in lines)
            {
                TagEnumerator tagEnumerator = new TagEnumerator(line_, null);

                while (tagEnumerator.MoveNext())
                {

                    string curr = "";
                    string search = "";
                    string checker = "";
                    // Case-insensitive mode upper-cases both the tag and the search, so the
                    // comparisons below become plain string comparisons.
                    if (isCaseSensitive)
                    {
                        curr = tagEnumerator.Current.TagFull;
                        search = searchEntry;
                        checker = search;
                    }
                    else
                    {
                        curr = tagEnumerator.Current.TagFull.ToUpper();
                        search = searchEntry.ToUpper();
                        checker = search.ToUpper();
                    }

                    // Brackets are escaped in checker. For example,
                    // "A[1]" becomes "A\[1\]".
                    if (checker.Contains('['))
                    {
                        checker = checker.Replace('[' + "", @"\[");
                    }
                    if (checker.Contains(']'))
                    {
                        checker = checker.Replace(']' + "", @"\]");
                    }

                    if (toReplace == true)
                    {
                        // Replace mode needs an '@' right before the search text and word
                        // boundaries around it. Searching TEMP matches "@TEMP" but not "@TEMP2",
                        // since T and 2 are both word characters. Regex.Escape keeps characters
                        // such as '[' literal.
                        MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(curr, "@" + "\\b" + System.Text.RegularExpressions.Regex.Escape(search) + "\\b");
                        foreach (Match m in mc)
                        {
                            if (m.Value.Contains(search))
                                AddTagReference(ed, list, tagEnumerator, lines,
                                curr, searchEntry, line_, line, rowGroup, ref tagCol, tableLine, tableColumn, Inline, TableCellInline);
                        }
                    }
                    else
                    {
                        // Outside replace mode the leading '@' is dropped from both sides, so
                        // "@Temp" and "Temp" compare alike.
                        if (curr.StartsWith('@' + ""))
                            curr = curr.Substring(1);
                        if (search.StartsWith('@' + ""))
                            search = search.Substring(1);

                        if (isMatchWholeWord)
                        {
                            // In whole-word mode "*" matches every tag; otherwise the tag name
                            // must equal the search exactly.
                            if (curr.Equals(search) || searchEntry == "*")
                                AddTagReference(ed, list, tagEnumerator, lines,
                                curr, searchEntry, line_, line, rowGroup, ref tagCol, tableLine, tableColumn, Inline, TableCellInline);
                        }
                        else
                        {
                            // A search that began with '@' is treated as a prefix search on the
                            // tag name.
                            if (searchEntry.StartsWith('@' + ""))
                            {
                                search = search.TrimStart('@');
                                // "@*" lists every tag; otherwise a prefix test applies, e.g.
                                // "@Te" matches the tags Temp and Test.
                                if (curr.StartsWith(search) || searchEntry == "@*")
                                    AddTagReference(ed, list, tagEnumerator, lines,
                                    curr, searchEntry, line_, line, rowGroup, ref tagCol, tableLine, tableColumn, Inline, TableCellInline);
                            }
                            else if (curr.Contains(search) || searchEntry == "*")
                            {
                                AddTagReference(ed, list, tagEnumerator, lines,
                                curr, searchEntry, line_, line, rowGroup, ref tagCol, tableLine, tableColumn, Inline, TableCellInline);
                            }
                        }
                    }
                }
                // The enumerator is disposed once per line, before the second pass over that same
                // line.
                tagEnumerator.Dispose();
                tagEnumerator = null;

                // handle tags that appears in slightly different form, e.g. in an if expression: @IF( (@b) = 0 , 1 , 0 )
                bool isStrictToTag = true;
                // Second pass: finds the search word written without '@', such as a name inside a
                // function's arguments. A '.' in the entry switches from strict matching to dotted
                // key.suffix matching.
                string word = searchEntry;
                if (word.Contains("."))
                    isStrictToTag = false;
                word = word.Trim(); // remove ' ' at front and end
                if (word.Contains('('))
                    word = word.Remove(word.IndexOf('(')); // check if word contains parenthesis (e.g. function), only find name before the (
                // This IndexOf is case-sensitive whatever isCaseSensitive says. The loop is
                // skipped when the word contains '@', so an entry such as "@Temp" never reaches
                // this pass.
                int l = line_.IndexOf(word);
                while (l >= 0 && !word.Contains('@'))  // dont put an @ in front of a tag
                {
                    string search = word;
                    // check if nearly equal word followed by some characters
                    if (isStrictToTag)
                    {
                        // Extends the match by the ASCII letters that follow it. For word "Temp"
                        // in "Temperature + 1", search becomes "Temperature"; a digit, space or
                        // symbol stops the extension.
                        for (int i = l + word.Length; i < line_.Length; i++)
                        {
                            if (!System.Text.RegularExpressions.Regex.IsMatch(line_[i] + "", "^[a-zA-Z]+$"))
                                break;
                            else
                                search = search.Insert(search.Length, line_[i] + "");
                        }
                    }

                    bool foundInFunctionsList = false;
                    if (isStrictToTag)
                    {
                        foreach (string key in ZentaDexHelper.ZentaDexDictionary.Keys)
                        {
                            // Whole-word mode compares the unextended word, other modes the
                            // extended search. Only case-insensitive mode lowercases both sides,
                            // and the first matching key wins. The line number comes from
                            // lines.IndexOf, so identical lines report the first one's number.
                            // tagCol is read but not advanced here.
                            if ((isCaseSensitive ? key : key.ToLower()) == (isCaseSensitive ? (isMatchWholeWord ? word : search) : (isMatchWholeWord ? word : search).ToLower()))
                            {
                                // remove dots from tag reference, use only @IsInDB, dont use @Functions.IsInDB
                                list.Add(CreateTagReference(key,
                                    new ReportEditorReference(lines.IndexOf(line_) + 1, l + 1, searchEntry.Length, key, tagCol, ed.GetReferenceInfo())));

                                foundInFunctionsList = true;
                                break;
                            }
                        }

                        // if not found in functions check the tags
                        if (!foundInFunctionsList)
                        {
                            // Tag keys from the project settings are tried only when no function
                            // key matched, so one occurrence adds at most one reference in strict
                            // mode.
                            foreach (string key in ProjectSettingsHandler.SearchHelper.Keys)
                            {
                                if ((isCaseSensitive ? key : key.ToLower()) == (isCaseSensitive ? (isMatchWholeWord ? word : search) : (isMatchWholeWord ? word : search).ToLower()))
                                {
                                    list.Add(CreateTagReference(key,
                                        new ReportEditorReference(lines.IndexOf(line_) + 1, l + 1, searchEntry.Length, key, tagCol, ed.GetReferenceInfo())));

                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // treat tags with equal prefix as same tag
                        foreach (string key in ZentaDexHelper.ZentaDexDictionary.Keys)
                        {
                            // Dotted mode takes the first key that prefixes the word and looks in
                            // its suffix list for a key + "." + suffix equal to the word. That
                            // comparison is always case-sensitive. Example: "Functions.IsInDB"
                            // matches key "Functions" with suffix "IsInDB".
                            if (word.StartsWith(key))
                            {
                                List<string> suffixes = new List<string>();
                                ZentaDexHelper.ZentaDexDictionary.TryGetValue(key, out suffixes);

                                foreach (string suffix in suffixes)
                                {
                                    if ((key + "." + suffix).Equals(isMatchWholeWord ? word : search))
                                    {
                                        // The message carries the full dotted name, but the
                                        // reference stores only the key.
                                        list.Add(CreateTagReference(key + "." + suffix,
                                            new ReportEditorReference(lines.IndexOf(line_) + 1, l + 1, searchEntry.Length, key, tagCol, ed.GetReferenceInfo())));

                                        foundInFunctionsList = true;
                                        break;
                                    }
                                }
                                // The loop stops at the first prefixing key even when none of its
                                // suffixes matched, so later keys are never tried.
                                break;
                            }
                        }

                        // The settings dictionary is searched the same way, only when no function
                        // entry matched.
                        if (!foundInFunctionsList)
                        {
                            foreach (string key in ProjectSettingsHandler.SearchHelper.Keys)
                            {
                                if (word.StartsWith(key))
                                {
                                    List<string> Suffixes = new List<string>();
                                    ProjectSettingsHandler.SearchHelper.TryGetValue(key, out Suffixes);
                                    foreach (string suffix in Suffixes)
                                    {
                                        if ((key + "." + suffix).Equals(isMatchWholeWord ? word : search))
                                        {
                                            list.Add(CreateTagReference(key + "." + suffix,
                                                new ReportEditorReference(lines.IndexOf(line_) + 1, l + 1, searchEntry.Length, key, tagCol, ed.GetReferenceInfo())));

                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }

                    // Searching resumes one character after the last hit, so overlapping
                    // occurrences are found too.
                    l = line_.IndexOf(word, l + 1);
                }
            }
        }

        private void AddTagReference(EditorReference ed, List<MessageData> list, TagEnumerator tagEnumerator, List<string> lines,
            string curr, string search, string line, int line2, int rowGroup, ref int tagCol, int tableLine, int tableColumn, int inline, int TableCellInline)
        {
            // Ordinary references, such as "FDocument", use line2 when given or the text line
            // index otherwise, and make both line and column 1-based. tagCol 0 is raised to 1, so
            // the first hit gets 1 and later hits 2, 3.
            if (ed.GetReferenceInfo() != "Trigger" && ed.GetReferenceInfo() != "Enable" && !ed.GetReferenceInfo().Contains("Table"))
            {
                if (tagCol < 1)
                    tagCol = 1;

                list.Add(CreateTagReference(tagEnumerator.Current.TagFull,
                    new ReportEditorReference((line2 == -1 ? lines.IndexOf(line) : line2) + 1,
                    tagEnumerator.Current.Position + 1, search.Length, curr, tagCol, ed.GetReferenceInfo())));
                tagCol = tagCol + 1;
            }
            else if(!ed.GetReferenceInfo().Contains("Table"))
            {
                // Trigger and Enable references get line -1, the unshifted position and a length
                // one longer than the search. tagCol is decremented here rather than incremented.
                list.Add(CreateTagReference(tagEnumerator.Current.TagFull,
                    new ReportEditorReference(-1, tagEnumerator.Current.Position, search.Length + 1, curr, ed.GetReferenceInfo())));
                tagCol = tagCol - 1;
            }
            
            else 
            {
                // Table references carry the row group, row, cell, the figure's inline index and
                // the cell block index; tagCol is left unchanged.
                list.Add(CreateTagReference(tagEnumerator.Current.TagFull,
                new ReportEditorReference((line2 == -1 ? lines.IndexOf(line) : line2) + 1,
                tagEnumerator.Current.Position + 1, rowGroup, search.Length, tableLine, tableColumn, inline, TableCellInline, curr, ed.GetReferenceInfo())));
            }
        }

        /// <summary>
        ///   Returns a new EditorReference for this document
        /// </summary>
        /// <returns></returns>
        public override EditorReference GetEditorReference()
        {
            return new ReportEditorReference();
        }

        /// <summary>
        /// The info string is what AddTagReference tests: "Trigger", "Enable", or text containing
        /// "Table".
        /// </summary>
        public EditorReference GetEditorReference(string info)
        {
            return new ReportEditorReference(info);
        }

        public Brush FontColor
        {
            get
            {
                return this.fontColor;
            }

            set
            {
                // Brush has no value equality, so a new brush instance with the same color still
                // counts as a change. Notifications fire only on a change, with changing raised
                // before the assignment and changed after it.
                if (value != this.fontColor)
                {
                    this.SetChanging("FontColor");
                    this.fontColor = value;
                    this.SetChanged("FontColor");
                }
            }
        }

        /// <summary>
        ///   Open and read a ReportDocument file
        /// </summary>
        /// <param name="path">The path to the file</param>
        /// <returns>The read ReportDocument</returns>
        public override IDocument Open(string path)
        {
            IDocument document = null;

            try
            {
                // base.Open reads the file into a separate instance, whose state is copied onto
                // this one, which is then returned. If the result is not a ReportDocument, doc is
                // null and the next line throws into the catch.
                ReportDocument doc = base.Open(path) as ReportDocument;
                this.FileName = doc.FileName;
                this.Trigger = doc.Trigger;
                this.FDocument = doc.FDocument;
                this.enableLogic = doc.EnableLogic;
                this.Output = doc.Output;
                // A file without printer settings gets default ones.
                if (doc.RPrinterSettings == null)
                {
                    doc.RPrinterSettings = new ReportPrinterSettings();
                }

                this.RPrinterSettings = doc.RPrinterSettings;
                if (doc.Charts != null)
                {
                    foreach (RChart chart in doc.Charts)
                    {
                        // Each loaded chart's title, size, and height and width tags get
                        // IsCommonPropertyEqual set before the charts are adopted.
                        chart.Title.IsCommonPropertyEqual = true;
                        chart.Size.IsCommonPropertyEqual = true;
                        chart.Size._HeightTag.IsCommonPropertyEqual = true;
                        chart.Size._WidthTag.IsCommonPropertyEqual = true;
                    }
                }

                this.Charts = doc.Charts;
                this.DataGrids = doc.DataGrids;
                this.Images = doc.Images;
                this.Orientation = doc.Orientation;
                this.PageSize = doc.PageSize;
                this.IsRelativePath = doc.IsRelativePath;
                this.Path = doc.Path;
                this.Action = doc.Action;
                this.Editor = doc.Editor;
                this.HasFile = doc._hasFile;
                this.Enable = doc.Enable;
                this.EngineeringPassword = doc.EngineeringPassword;
                this.EPHC = doc.EPHC;
                document = this;
            }
            catch (Exception e)
            {
                // Any failure is logged under this document's name and null is returned.
                // Properties copied before the failure stay on this instance.
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(e, this.Name));
                document = null;
            }

            return document;
        }
    }
}
