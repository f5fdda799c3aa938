/*
 * Edits one events file, whose content is an EventsList_Contract holding a header enable
 * expression and a list of events with tag, condition and expression triggers. Open deserializes
 * that list, and Save checks its EPHC, compiles the Triggers library through BuildDll and writes
 * the list back. BuildDll and Validate turn the enable text, trigger texts and action expressions
 * into logical units named after the compiled group; BuildDll gathers the units of every events
 * document the editor loads into one compiler kept in tempCompiler. GetTagReferences walks the
 * same texts through SearchTags to find and optionally rename references, stamping each match with
 * a line, column and item number.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using Kernel.Logic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using Kernel.Messages;
using Kernel.Tag;
using EventsEditor.EventKernel;

namespace EventsEditor
{
    /// <summary>
    /// The document is a data contract, but Open and Save move only its EventsList_Contract to and
    /// from disk; compiler state and event handlers live only in memory.
    /// </summary>
    [DataContract(Name = "EventsDocument", Namespace = "EventsEditor")]
    public class EventsDocument : AbstractDocument
    {
        /// <summary>
        /// Holds the header (enable text and its logic) and the events list; every search,
        /// validation and build below reads it, and Dispose sets it to null.
        /// </summary>
        public EventsList_Contract eventsList;
        /// <summary>
        /// One factory shared by all instances; BuildDll and AddEventUnits create their compiler
        /// and units from it, while Validate uses a factory of its own and disposes it.
        /// </summary>
        private static LogicalFactory logicalFactory = new LogicalFactory();
        /// <summary>
        /// The compiler from the last BuildDll call; ClearExpression unloads it and Dispose
        /// disposes it.
        /// </summary>
        private ILogicalCompiler tempCompiler;
        /// <summary>
        /// Static flag set to true by any instance's BuildDll just before compiling, whether or not
        /// the compile then succeeds.
        /// </summary>
        public static bool DocumentsCompiled = false;
        private bool m_disposed;

        #region Events
        /// <summary>
        /// Backing delegate for FillViewEvent; the add and remove accessors swap it with
        /// compare-exchange instead of a lock.
        /// </summary>
        private FillView m_FillView;
        public event FillView FillViewEvent
        {
            // Builds the combined delegate from a snapshot and publishes it only if the field
            // still holds that snapshot; if another thread changed it in between, the loop retries
            // with the newer value so no handler is lost.
            add
            {
                var _FillView = m_FillView;
                FillView _prevFillView;
                do
                {
                    _prevFillView = _FillView;
                    var _newFillView = (FillView)Delegate.Combine(_prevFillView, value);
                    _FillView = System.Threading.Interlocked.CompareExchange(ref m_FillView, _newFillView, _prevFillView);
                }
                while (_FillView != _prevFillView);
            }
            // Same compare-exchange retry as add, with Delegate.Remove building the new chain;
            // removing a handler that is not present leaves the chain unchanged.
            remove
            {
                var _FillView = m_FillView;
                FillView _prevFillView;
                do
                {
                    _prevFillView = _FillView;
                    var _newFillView = (FillView)Delegate.Remove(_prevFillView, value);
                    _FillView = System.Threading.Interlocked.CompareExchange(ref m_FillView, _newFillView, _prevFillView);
                }
                while (_FillView != _prevFillView);
            }
        }

        /// <summary>
        /// Adds the fill view event.
        /// </summary>
        /// <param name="handler">The event handler.</param>
        public void RegisterFillViewEvent(FillView handler)
        {
            // While the application is being validated no view handlers are attached.
            if (!LogicalCompiler.ValidatingApplication)
            {
                // Removing first keeps at most one handler per method in the chain, so calling
                // Register twice for the same handler does not make it fire twice.
                UnregisterFillViewEvent(handler);
                FillViewEvent += handler;
            }
        }

        /// <summary>
        /// Removes the fill view event.
        /// </summary>
        /// <param name="handler">The event handler.</param>
        public void UnregisterFillViewEvent(FillView handler)
        {
            // Nothing to remove when no handler was ever attached.
            if (m_FillView != null)
            {
                var delegates = m_FillView.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    var data = delegates[i];
                    // Matches on the method alone, not on the target object, so a handler with the
                    // same method bound to another object is the one removed; only the first match
                    // is taken out.
                    if (data.Method == handler.Method)
                    {
                        FillViewEvent -= (FillView)data;
                        break;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// A new document starts with an empty events list so the header and list accessors below
        /// have something to read.
        /// </summary>
        public EventsDocument()
        {
            eventsList = new EventsList_Contract();
        }

        /// <summary>
        /// Raised by Save after the list is written, with null event arguments.
        /// </summary>
        public override event EventHandler Saved;

        /// <summary>
        /// Opens an events file: it holds the EventsList_Contract that Save writes, not the document itself.
        /// </summary>
        /// <param name="path">The document path.</param>
        /// <returns>The opened document, or null when the file could not be read.</returns>
        public override IDocument Open(string path)
        {
            // Any read or deserialization failure is logged against this editor and turns into a
            // null return instead of an exception.
            try
            {
                // A fresh document is returned; the instance Open is called on only lends its
                // Editor.
                var document = new EventsDocument();
                // Raises the XML reader limits for string content, nesting depth and array length
                // so large event lists can be read.
                var quotas = new System.Xml.XmlDictionaryReaderQuotas { MaxStringContentLength = 10485760, MaxDepth = 1024, MaxArrayLength = 4194304 };
                using (Stream stream = Paths.GetStream(path, FileMode.Open))
                using (var reader = System.Xml.XmlDictionaryReader.CreateTextReader(stream, quotas))
                {
                    document.eventsList = (EventsList_Contract)new DataContractSerializer(typeof(EventsList_Contract)).ReadObject(reader);
                }
                // Links the list back to its owning document.
                document.eventsList.Document = document;
                document.Editor = this.Editor;
                document.Path = path;
                document.HasFile = true;
                return document;
            }
            catch (Exception e)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(e.Message, path, e, GetEditorReference()));
                return null;
            }
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public override void Save()
        {
            // Save proceeds only when the EPHC check passes; when it fails nothing is built,
            // written or logged and IsDirty stays as it was.
            bool canSave = true;

            // A list without an engineering password takes the project's current one before the
            // EPHC is checked.
            if (string.IsNullOrEmpty(eventsList.EngineeringPassword))
            {
                eventsList.EngineeringPassword = ProjectSettingsHandler.EngineeringAccessPassword;
            }
            // A missing EPHC is computed first, so a list saved for the first time can pass
            // ValidateEPHC.
            if (string.IsNullOrEmpty(eventsList.EPHC))
            {
                eventsList.UpdateEPHC();
            }
            if (eventsList.ValidateEPHC() == false)
            {
                canSave = false;
            }

            if (canSave)
            {
                try
                {
                    // The Triggers library is built before the file is written; its boolean result
                    // is not checked, so a failed compile still lets the save go on.
                    BuildDll();

                    // A document that has never been written goes through SaveAs to get a path.
                    if (HasFile)
                    {
                        eventsList.Save(Path);
                    }
                    else
                    {
                        SaveAs();
                    }

                    if (Saved != null)
                    {
                        Saved(this, null);
                    }
                    // Cleared only after writing and raising Saved; an exception in any earlier
                    // step skips this and is logged instead.
                    IsDirty = false;
                }
                catch (Exception e)
                {
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(e, FullNameDocument, GetEditorReference()));
                }
            }
        }
        /// <summary>
        /// Gets the virtual list with all logical objects on this document
        /// </summary>
        /// <returns>Virtual list with all logical objects on this document</returns>
        public override IList<object> getLogicalObjects()
        {
            // Returns a new list of the events themselves in their stored order, or an empty list
            // when there is no events list.
            var retList = new List<object>();
            if (this.eventsList != null)
            {
                for (int i = 0; i < this.eventsList._eventsSerialization.Count; i++)
                {
                    var tagTrigger = this.eventsList._eventsSerialization[i];
                    retList.Add(tagTrigger);
                }
            }
            return retList;
        }

        /// <summary>
        /// Gets the description from the LogicalObject that you passed as argument
        /// </summary>
        /// <param name="logicalObject">That LogicalObject you want to get the description from.</param>
        /// <returns>String corresponding to the object passed as argument</returns>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            // Events are described by their Type; any other object falls back to its ToString.
            if (logicalObject is AbstractEvent)
            {
                var evt = (AbstractEvent)logicalObject;
                return evt.Type.ToString();
            }
            return logicalObject.ToString();
        }

        /// <summary>
        /// Updates the reserved words.
        /// </summary>
        /// <returns>Dictionary to be used on ReservedWords validation. Containing also list of invalid names being used.</returns>
        public override Dictionary<ReservedWordsErrors, List<string>> UpdateReservedWords()
        {
            // No events-specific reserved words: the base result is passed through.
            return base.OnUpdateReservedWords();
        }

        /// <summary>
        /// Gets the tag references for each time/every time trigger on this document and replaces it if needed.
        /// </summary>
        /// <param name="searchEntry">The tag to be looked for.</param>
        /// <param name="isCaseSensitive">Is the search case sensitive</param>
        /// <param name="isMatchWholeWord">Does it to match the whole word</param>
        /// <param name="replace">if set to <c>true</c> it replaces the old value. <c>false</c> only returns references</param>
        /// <param name="newName">The new value to be set.</param>
        /// <returns>The tag references for each time/every time trigger on this document and replaces it if needed</returns>
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            // Matches from every section are appended to this one list; each section records the
            // count before its search in index so it can touch only its own new entries.
            List<MessageData> matchList = new List<MessageData>();

            if (string.IsNullOrEmpty(searchEntry))
                return matchList;

            bool foundMatches = false;
            int index = 0;

            // The header enable text is searched only when it contains '@', so plain constants
            // such as "true" are skipped.
            if (this.eventsList.EventsHeader.Enable != null && this.eventsList.EventsHeader.Enable.Contains('@'))
            {
                index = matchList.Count;
                SearchTags(searchEntry, this.eventsList.EventsHeader.Enable, matchList, new EventsEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);
                if (replace && matchList.Count > index)
                {
                    foundMatches = true;
                    for (int j = matchList.Count - 1; j >= index; j--)
                    {
                        var eventsRef = (EventsEditorReference)matchList[j].m_Reference;
                        // Column points at the '@', so Column + 1 skips it and Length - 1 leaves it
                        // out. For "@Tank1" at column 4 with length 6, five characters are removed
                        // from index 5 and newName goes in their place. Matches are rewritten from
                        // last to first, so earlier columns stay valid.
                        this.eventsList.EventsHeader.Enable = this.eventsList.EventsHeader.Enable.Remove(eventsRef.Column + 1, eventsRef.Length - 1);
                        this.eventsList.EventsHeader.Enable = this.eventsList.EventsHeader.Enable.Insert(eventsRef.Column + 1, newName); // +1 because '@'
                    }
                }
            }

            // Walks the events in order; i + 1 becomes the 1-based item number stored in each
            // match.
            for (int i = 0; i < this.eventsList._eventsSerialization.Count; i++)
            {
                var tagTrigger = this.eventsList._eventsSerialization[i];
                // Only events whose action is an expression have expression text to search, and
                // only when it mentions a tag ('@') or "SV".
                if (tagTrigger.ActionTypeIndex == (int)EventActionTypes.Expressions && tagTrigger.Expression != null)
                {
                    if (tagTrigger.Expression.Contains('@') || tagTrigger.Expression.Contains("SV"))
                    {
                        index = matchList.Count;
                        // When replacing, the raw expression is searched so the columns found line
                        // up with the text that gets edited below.
                        if (replace)
                            SearchTags(searchEntry, tagTrigger.Expression, matchList, GetEditorReference(), isCaseSensitive, isMatchWholeWord);
                        else
                        {
                            // For a plain search each line is passed through ProcessLineComments
                            // with isValueType carried from line to line, so text inside comments
                            // yields no matches.
                            var lines = tagTrigger.Expression.Split('\n');
                            var lineCount = lines.Length;
                            var newExpression = new StringBuilder();
                            bool isValueType = false;
                            for (var j = 0; j != lineCount; j++)
                            {
                                var line = LogicalUnit.ProcessLineComments(lines[j], ref isValueType);
                                newExpression.Append(line + "\n");   //This is done to ignore comments. Only search tag on valid lines of code                         

                            }
                            SearchTags(searchEntry, newExpression.ToString(), matchList, GetEditorReference(), isCaseSensitive, isMatchWholeWord);
                        }
                        if (matchList.Count > index)
                        {
                            if (replace)
                            {
                                foundMatches = true;
                                // Maps a line number to how far earlier replacements on that line
                                // have shifted its characters.
                                Dictionary<int, int> newExpressionSize = new Dictionary<int, int>();
                                var lines = tagTrigger.Expression.Split('\n').ToList();
                                // Matches are applied left to right; each start is moved by the
                                // shift already made on its line. For "x = @Tank1 + @Tank1"
                                // renamed to "Pump", the first match (column 4, length 6) removes
                                // five characters at 5 and shifts the line by -1, so the second
                                // match at column 13 is edited from 14 - 1 = 13.
                                for (int j = index; j < matchList.Count; j++)
                                {
                                    var eventsRef = (EventsEditorReference)matchList[j].m_Reference;
                                    int start = eventsRef.Column + 1; // +1 because '@'
                                    if (!newExpressionSize.ContainsKey(eventsRef.Line)) newExpressionSize.Add(eventsRef.Line, 0);
                                    else start += newExpressionSize[eventsRef.Line];

                                    // Line numbers from SearchTags are 1-based, so one is taken
                                    // off to index the split lines.
                                    var lineNr = eventsRef.Line - 1;
                                    var length = eventsRef.Length - 1;


                                    // A match that no longer fits inside its line is skipped and
                                    // adds no shift.
                                    if (start >= 0 && lines[lineNr].Length >= start + length)
                                    {
                                        lines[lineNr] = lines[lineNr].Remove(start, length);
                                        lines[lineNr] = lines[lineNr].Insert(start, newName);
                                        // The offset uses the removed length, so it matches the
                                        // actual size change of the line.
                                        newExpressionSize[eventsRef.Line] += (newName.Length - length);
                                    }
                                }

                                var newText = new StringBuilder();
                                foreach (var line in lines)
                                {
                                    newText.AppendLine(line.Replace("\n", "").Replace("\r", "")); // newline characters are removed from the lines and added at once each line
                                }
                                // Every line now ends with Environment.NewLine, so the rewritten
                                // expression uses the platform line ending throughout.
                                tagTrigger.Expression = newText.ToString().Remove(newText.ToString().LastIndexOf(Environment.NewLine)); //remove last newline from the string due to newline that had been added to each line above
                            }
                            // Stamps every match from this expression with its 1-based item number
                            // and the Expressions action type, whether or not it was replaced.
                            for (int j = index; j < matchList.Count; j++)
                            {
                                if (matchList[j].m_Reference is EventsEditorReference)
                                {
                                    ((EventsEditorReference)matchList[j].m_Reference).ItemIndex = i + 1;
                                    ((EventsEditorReference)matchList[j].m_Reference).ActionType = EventActionTypes.Expressions.ToString();
                                }
                            }
                        }
                    }
                }

                // A tag trigger is searched as a whole; an event is either a tag trigger or a
                // condition trigger, not both.
                if (tagTrigger is IEventTagTrigger) //time trigger
                {
                    index = matchList.Count;
                    SearchTags(searchEntry, ((IEventTagTrigger)tagTrigger).TagTrigger, matchList, tagTrigger.GetEditorReference(), isCaseSensitive, isMatchWholeWord);
                    if (matchList.Count > index)
                    {
                        if (replace)
                        {
                            // On a match the entire tag trigger text becomes newName, rather than
                            // only the matched part being edited.
                            foundMatches = true;
                            ((IEventTagTrigger)tagTrigger).TagTrigger = newName;
                        }
                        for (int j = index; j < matchList.Count; j++)
                        {
                            if (matchList[j].m_Reference is EventsEditorReference)
                            {
                                ((EventsEditorReference)matchList[j].m_Reference).ItemIndex = i + 1;
                            }
                        }
                    }
                }
                else if (tagTrigger is IEventConditionTrigger)
                {
                    // Condition triggers may hold several tags, so each match is edited in place.
                    index = matchList.Count;
                    SearchTags(searchEntry, ((IEventConditionTrigger)tagTrigger).ConditionTrigger, matchList, tagTrigger.GetEditorReference(), isCaseSensitive, isMatchWholeWord);
                    if (matchList.Count > index)
                    {
                        if (replace)
                        {
                            foundMatches = true;
                            // Edited from last match to first so the columns of earlier matches
                            // are still correct after each change.
                            for (int j = matchList.Count - 1; j >= index; j--)
                            {
                                var eventsRef = (EventsEditorReference)matchList[j].m_Reference;
                                ((IEventConditionTrigger)tagTrigger).ConditionTrigger = ((IEventConditionTrigger)tagTrigger).ConditionTrigger.Remove(eventsRef.Column + 1, eventsRef.Length - 1);
                                ((IEventConditionTrigger)tagTrigger).ConditionTrigger = ((IEventConditionTrigger)tagTrigger).ConditionTrigger.Insert(eventsRef.Column + 1, newName); // +1 because '@'
                            }
                        }
                        for (int j = index; j < matchList.Count; j++)
                        {
                            if (matchList[j].m_Reference is EventsEditorReference)
                            {
                                ((EventsEditorReference)matchList[j].m_Reference).ItemIndex = i + 1;
                            }
                        }
                    }
                }
            }

            // Holds every match found, in section order: enable, then per item its expression
            // followed by its trigger.
            return matchList;
        }

        /// <summary>
        /// Gets the tag references for one property.
        /// </summary>
        /// <param name="searchEntry">The tag to be looked for.</param>
        /// <param name="property">The string to search the tag in</param>
        /// <param name="list">List containing instances found matching <c>searchEntry</c></param>
        /// <param name="isCaseSensitive">Is the search case sensitive</param>
        /// <param name="isMatchWholeWord">Does it to match the whole word</param>
        /// <param name="line">The line.</param>
        /// <param name="column">The column.</param>
        /// <param name="rowGroup">The row group.</param>
        /// <param name="tableLine">The table line.</param>
        /// <param name="tableColumn">The table column.</param>
        /// <param name="Inline">The inline.</param>
        /// <param name="TableCellInline">The table cell inline.</param>
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            // An empty or null text produces no matches.
            if (string.IsNullOrEmpty(property))
            {
                return;
            }

            // Each line is scanned on its own; lineNumber is 1-based and columns are positions
            // within that line.
            List<string> lines = property.Split('\n').ToList();
            int lineNumber = 0;
            foreach (string tempproperty in lines)
            {
                lineNumber++;
                // First pass: every tag the enumerator finds on the line is compared with the
                // search entry.
                TagEnumerator tagEnum = new TagEnumerator(tempproperty, null);
                while (tagEnum.MoveNext()) //Loops through tags
                {
                    string tagName = "";
                    string searchName = "";

                    // Case-insensitive search upper-cases both the tag and the entry before
                    // comparing.
                    if (isCaseSensitive)
                    {
                        tagName = tagEnum.Current.TagFull;
                        searchName = searchEntry;
                    }
                    else
                    {
                        tagName = tagEnum.Current.TagFull.ToUpper();
                        searchName = searchEntry.ToUpper(); //Search entry converts to lower or upper, again this depends on what the user chooses
                    }

                    // A leading '@' is dropped from both sides so "@Tank1" and "Tank1" compare the
                    // same.
                    if (tagName.StartsWith("@"))
                    {
                        tagName = tagName.Substring(1);
                    }

                    if (searchName.StartsWith("@"))
                    {
                        searchName = searchName.Substring(1);
                    }

                    // Whole word needs the names to be equal, or the entry to be "*"; the match
                    // length is the full tag including its '@'.
                    if (isMatchWholeWord)
                    {
                        if (tagName.Equals(searchName) || searchEntry == "*")
                        {
                            // The passed reference must be an EventsEditorReference; only its Id
                            // and Type are kept, and line, column and length come from this match.
                            list.Add(this.CreateTagReference(tagEnum.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagEnum.Current.Position, tagEnum.Current.TagFull.Length)));
                        }
                    }
                    else if (searchName.StartsWith("@"))
                    {
                        searchName = searchName.Substring(1);
                        if (tagName.StartsWith(searchName) || searchEntry == "@*")
                        {
                            list.Add(this.CreateTagReference(tagEnum.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagEnum.Current.Position, searchEntry.Length + 1)));
                        }
                    }
                    else if (searchName.StartsWith("*") && searchName.EndsWith("*"))
                    {
                        searchName = searchName.Replace("*", "");
                        if (tagName.Contains(searchName))
                        {
                            list.Add(this.CreateTagReference(tagEnum.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagEnum.Current.Position, searchEntry.Length + 1)));
                        }
                    }
                    else if (searchName.StartsWith("*"))
                    {
                        searchName = searchName.Substring(1);
                        if (tagName.EndsWith(searchName))
                        {
                            list.Add(this.CreateTagReference(tagEnum.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagEnum.Current.Position, searchEntry.Length + 1)));
                        }
                    }
                    else if (searchName.EndsWith("*"))
                    {
                        searchName = searchName.Replace("*", "");
                        if (tagName.StartsWith(searchName))
                        {
                            list.Add(this.CreateTagReference(tagEnum.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagEnum.Current.Position, searchEntry.Length + 1)));
                        }
                    }
                    else if (tagName.Contains(searchName) || searchEntry == "*")
                    {
                        list.Add(this.CreateTagReference(tagEnum.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagEnum.Current.Position, searchEntry.Length + 1)));
                    }
                }
                tagEnum.Dispose();
                tagEnum = null;

                // Second pass: plain-text search for function and category names from
                // ZentaDexHelper and the project search helper, which are not written as tags.
                bool isDataPointOrSV = true;
                string toSearchForValue = searchEntry;
                // An entry with a '.' is treated as a qualified name (category plus value); an
                // entry without one is matched against the bare keys.
                if (toSearchForValue.Contains('.')) isDataPointOrSV = false;

                //Checks if search entry is at the begin or in the middle of another tag
                toSearchForValue = toSearchForValue.Trim();
                // Anything from the first '(' on is dropped, so "MATH(1)" is searched as "MATH".
                if (toSearchForValue.Contains('('))
                {
                    toSearchForValue = toSearchForValue.Remove(toSearchForValue.IndexOf('('));
                }
                int startIndex = tempproperty.IndexOf(toSearchForValue);
                // Runs only for entries without '@'; each occurrence of the entry in the line is
                // checked, moving on one character past the previous hit.
                while (startIndex >= 0 && !toSearchForValue.Contains('@'))
                {
                    var searchExpr = toSearchForValue;
                    // The hit is extended with the letters that follow it to form the word
                    // actually written in the line: searching "MAT" in "MATH.Avg" gives "MATH".
                    if (isDataPointOrSV)
                    {
                        for (int i = startIndex + toSearchForValue.Length; i < tempproperty.Length; i++)
                        {
                            if (!Regex.IsMatch(tempproperty[i].ToString(), "^[a-zA-Z]+$")) break;
                            searchExpr = searchExpr.Insert(searchExpr.Length, tempproperty[i].ToString());
                        }
                    }

                    bool foundMatch = false;
                    if (isDataPointOrSV)
                    {
                        foreach (string function in ZentaDexHelper.ZentaDexDictionary.Keys)
                        {
                            // Whole word compares the entry itself with each key; otherwise the
                            // extended word is compared, so a partial entry finds the key it
                            // begins.
                            if ((isCaseSensitive ? function : function.ToLower()) == (isCaseSensitive ? (isMatchWholeWord ? toSearchForValue : searchExpr) : (isMatchWholeWord ? toSearchForValue : searchExpr).ToLower()))
                            {
                                list.Add(this.CreateTagReference(function, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, startIndex, (isMatchWholeWord ? toSearchForValue : searchExpr).Length)));
                                foundMatch = true;
                                break;
                            }
                        }

                        // Categories are tried only when no function key matched at this position.
                        if (!foundMatch)
                        {
                            foreach (string category in ProjectSettingsHandler.SearchHelper.Keys)
                            {
                                if ((isCaseSensitive ? category : category.ToLower()) == (isCaseSensitive ? (isMatchWholeWord ? toSearchForValue : searchExpr) : (isMatchWholeWord ? toSearchForValue : searchExpr).ToLower()))
                                {
                                    list.Add(this.CreateTagReference(category, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, startIndex, (isMatchWholeWord ? toSearchForValue : searchExpr).Length)));
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (string function in ZentaDexHelper.ZentaDexDictionary.Keys) //eg "MATH." -> PHIEquipmentDatapointFiveMinRunAvg
                        {
                            // Finds the first key the entry starts with and compares key + "." +
                            // value with the entry or the extended word; the first such key ends
                            // the loop even when none of its values match.
                            if (toSearchForValue.StartsWith(function))
                            {
                                List<string> values = new List<string>();
                                ZentaDexHelper.ZentaDexDictionary.TryGetValue(function, out values);
                                foreach (var value in values)
                                {
                                    if (function + "." + value == (isMatchWholeWord ? toSearchForValue : searchExpr)) // "MATH." + "EquipmentDatapointFiveMinRunAvg"
                                    {
                                        list.Add(this.CreateTagReference(function + "." + value, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, startIndex, (isMatchWholeWord ? toSearchForValue : searchExpr).Length)));
                                        foundMatch = true;
                                        break;
                                    }
                                }

                                break;
                            }
                        }

                        if (!foundMatch)
                        {
                            foreach (string category in ProjectSettingsHandler.SearchHelper.Keys) //eg "HISTORY." -> PHIEquipmentDatapointFiveMinRunAvg
                            {
                                // Same qualified-name check against the project search helper
                                // categories, tried only when no function matched.
                                if (toSearchForValue.StartsWith(category))
                                {
                                    List<string> values = new List<string>();
                                    ProjectSettingsHandler.SearchHelper.TryGetValue(category, out values);
                                    foreach (var value in values)
                                    {
                                        if (category + "." + value == (isMatchWholeWord ? toSearchForValue : searchExpr))
                                        {
                                            list.Add(this.CreateTagReference(category + "." + value, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, startIndex, (isMatchWholeWord ? toSearchForValue : searchExpr).Length)));
                                            break;
                                        }
                                    }

                                    break;
                                }
                            }
                        }
                    }

                    startIndex = tempproperty.IndexOf(toSearchForValue, startIndex + 1);
                }
            }
        }


        /// <summary>
        /// Gets the editor reference to this document.
        /// </summary>
        /// <returns>The editor reference to this document.</returns>
        public override EditorReference GetEditorReference()
        {
            // A reference with no item information, used for document-level messages.
            return new EventsEditorReference();
        }

        /// <summary>
        /// A reference naming a section, such as "Enable".
        /// </summary>
        public EditorReference GetEditorReference(string info)
        {
            return new EventsEditorReference(info);
        }

        /// <summary>
        /// Never returns null: a missing enable text reads as an empty string.
        /// </summary>
        public string Enable
        {
            get
            {
                if (eventsList.EventsHeader.Enable != null)
                {
                    return eventsList.EventsHeader.Enable;
                }

                return string.Empty;
            }
            set
            {
                // Assigning the same text again leaves IsDirty untouched.
                if (eventsList.EventsHeader.Enable != value)
                {
                    eventsList.EventsHeader.Enable = value;
                    IsDirty = true;
                }
            }
        }

        #region ILogic
        /// <summary>
        /// Only an enable expression that already exists is attached to the engine; this does not
        /// create one.
        /// </summary>
        public override void Subscribe(IEngine eng, bool activate)
        {
            if (eventsList.EventsHeader.EnableLogic != null)
            {
                eventsList.EventsHeader.EnableLogic.Subscribe(eng, this, 2, activate);
            }
        }


        /// <summary>
        /// Builds the enable expression on first use from the header text, named after the compiled
        /// group of this file; later reads return the same object.
        /// </summary>
        public ILogicalExpr EnableLogic
        {
            get
            {
                if (eventsList.EventsHeader.EnableLogic == null)
                {
                    eventsList.EventsHeader.UpdateEnableLogic(Paths.ReturnCompiledGroupName(this.FullName, Editor.DocDirectory));
                }
                return eventsList.EventsHeader.EnableLogic;
            }
        }

        /// <summary>
        /// Unloads the compiler left by the last BuildDll; does nothing before the first build.
        /// </summary>
        public void ClearExpression()
        {
            if (tempCompiler != null)
                tempCompiler.Unload();
        }

        /// <summary>
        /// Gets the result of the enable section. 
        /// </summary>        
        public bool EnableResult
        {
            // Reads the header's EnableLogic field directly, not the lazy EnableLogic property, so
            // the expression must already exist.
            get
            {
                bool value = false;
                // An enable expression with tags is read from its last result. bool.TryParse ignores case,
                // and anything that does not parse, or a null result, gives false.
                if (!eventsList.EventsHeader.EnableLogic.IsStringConstant)
                {
                    if (eventsList.EventsHeader.EnableLogic.LastResult != null)
                    {
                        bool.TryParse(eventsList.EventsHeader.EnableLogic.LastResult.ToString(), out value);
                    }
                    else
                    {
                        value = false;
                    }
                }
                else
                {
                    // A constant enable text ("true") is executed on every read.
                    return eventsList.EventsHeader.EnableLogic.Execute<bool>(null);
                }
                return value;
            }
        }

        /// <summary>
        /// Runs the enable expression now and returns its boolean result.
        /// </summary>
        public bool EnableChanged()
        {
            return (eventsList.EventsHeader.EnableLogic.Execute<bool>(null));
        }

        #endregion

        /// <summary>
        /// Checks the document without writing a library: tag errors are collected when
        /// detailedValition is true, and every unit is compiled by a compiler of its own.
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            // The base result is kept and only ever turned to false by the checks below.
            bool result = base.Validate(ref errors, detailedValition);
            var evsFile = Paths.ReturnCompiledGroupName(this.FullName, Editor.DocDirectory);
            var factory = new LogicalFactory();
            var validationCompiler = factory.CreateCompiler(true);
            // Compiles to check only; no library is written.
            validationCompiler.GenerateDll = false;
            // Rebuilt from the current header text so unsaved edits are validated.
            eventsList.EventsHeader.UpdateEnableLogic(evsFile);
            validationCompiler.Units.Add(EnableLogic);

            // Constant "TRUE" or "FALSE" in any case is not scanned for tags.
            if (detailedValition
                && !string.IsNullOrEmpty(eventsList.EventsHeader.Enable)
                && !eventsList.EventsHeader.Enable.ToUpper().Equals("TRUE")
                && !eventsList.EventsHeader.Enable.ToUpper().Equals("FALSE"))
            {
                var tagEnum = new GeneralTagEnumerator(Enable, null);
                while (tagEnum.MoveNext())
                {
                    if (tagEnum.Current == null) continue;
                    var valError = tagEnum.Current.ErrorCode;
                    if (valError.Key != EnumTagStringErrors.NoError)
                    {
                        // Each tag error gives one message, but scanning continues so all of them
                        // are reported.
                        errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", valError.Key, valError.Value), "Enable", ""), FullNameDocument, null, Path, new EventsEditorReference("Enable")));
                        result = false;
                    }
                }
                tagEnum.Dispose();
            }

            for (int j = 0; j < eventsList._eventsSerialization.Count; j++)
            {
                var tagTrigger = eventsList._eventsSerialization[j];
                // Expression units are added for compilation even when detailed checks are off.
                if (tagTrigger.ActionTypeIndex == (int)EventActionTypes.Expressions)
                {
                    validationCompiler.Units.Add(tagTrigger.LogicalExpression);
                    if (detailedValition && !string.IsNullOrEmpty(tagTrigger.Expression))
                    {
                        var tagEnum = new TagEnumerator(tagTrigger.Expression, null);
                        while (tagEnum.MoveNext())
                        {
                            if (tagEnum.Current == null) continue;
                            var valError = tagEnum.Current.ErrorCode;

                            if (valError.Key != EnumTagStringErrors.NoError)
                            {
                                // The item number is the event's 1-based position in the list.
                                errors.Add(new MessageData(
                                    string.Format(StringTable.GeneralValidation_Error,
                                    string.Format("{0} - {1}", valError.Key, valError.Value),
                                    string.Format("Item {0}", this.eventsList.EventsSerialization.IndexOf(tagTrigger) + 1), "Expression"),
                                    FullNameDocument,
                                    null, Path,
                                    tagTrigger.GetEditorReference()));
                                result = false;
                            }
                        }
                        tagEnum.Dispose();
                    }
                }

                if (tagTrigger is IEventTagTrigger)
                {
                    validationCompiler.Units.Add(((IEventTagTrigger)tagTrigger).TagTriggerExpression);
                    if (detailedValition && !string.IsNullOrEmpty(((IEventTagTrigger)tagTrigger).TagTrigger))
                    {
                        // Any '@' signs in the trigger are removed and a single one is put in
                        // front, so a bare tag name is checked as a tag.
                        var tagEnum = new GeneralTagEnumerator("@" + ((IEventTagTrigger)tagTrigger).TagTrigger.Replace("@", ""), null);
                        while (tagEnum.MoveNext())
                        {
                            if (tagEnum.Current == null) continue;
                            var valError = tagEnum.Current.ErrorCode;
                            if (valError.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(
                                    string.Format(StringTable.GeneralValidation_Error,
                                    string.Format("{0} - {1}", valError.Key, valError.Value),
                                    string.Format("Item {0}", this.eventsList.EventsSerialization.IndexOf(tagTrigger) + 1), "Tag Trigger"),
                                    FullNameDocument,
                                    null, Path,
                                    tagTrigger.GetEditorReference()));
                                result = false;
                            }
                        }
                        tagEnum.Dispose();
                    }
                }

                if (tagTrigger is IEventConditionTrigger)
                {
                    // Condition triggers follow the same pattern, again skipping constant "TRUE"
                    // and "FALSE".
                    validationCompiler.Units.Add(((IEventConditionTrigger)tagTrigger).ConditionTriggerExpression);
                    if (detailedValition
                        && !string.IsNullOrEmpty(((IEventConditionTrigger)tagTrigger).ConditionTrigger)
                        && !((IEventConditionTrigger)tagTrigger).ConditionTrigger.ToUpper().Equals("TRUE")
                        && !((IEventConditionTrigger)tagTrigger).ConditionTrigger.ToUpper().Equals("FALSE"))
                    {
                        var tagEnum = new GeneralTagEnumerator("@" + ((IEventConditionTrigger)tagTrigger).ConditionTrigger.Replace("@", ""), null);
                        while (tagEnum.MoveNext())
                        {
                            if (tagEnum.Current == null) continue;
                            var valError = tagEnum.Current.ErrorCode;
                            if (valError.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(
                                    string.Format(StringTable.GeneralValidation_Error,
                                    string.Format("{0} - {1}", valError.Key, valError.Value),
                                    string.Format("Item {0}", this.eventsList.EventsSerialization.IndexOf(tagTrigger) + 1), "Condition"),
                                    FullNameDocument,
                                    null, Path,
                                    tagTrigger.GetEditorReference()));
                                result = false;
                            }
                        }
                        tagEnum.Dispose();
                    }
                }
            }

            // Compile errors are reported against the unit that failed, with the error line as the
            // message detail.
            if (!validationCompiler.Compile(true))
            {
                foreach (ICompilationError error in validationCompiler.Errors)
                {
                    string errorMsg = string.Format(StringTable.GeneralValidation_Error, error.Error, "Compiler", "Code");
                    errors.Add(new MessageData(errorMsg, FullNameDocument, error.Line.ToString(), Path, new EventsEditorReference(null, error.Unit.Id)));
                }
                result = false;
            }

            // The validation compiler and its factory are released before returning.
            factory.Dispose();
            validationCompiler.Clear();
            validationCompiler.Dispose();
            return result;
        }

        public override bool BuildDll(bool isRuntime = false)
        {
            // At run time an existing Triggers library in the document folder is used as it is,
            // and nothing is compiled.
            if (isRuntime) // verifies if compiled library exists
            {
                string dllFullPath = string.Concat(System.IO.Path.Combine(this.Folder, "SmartView.CustomLogic."), "Triggers.dll");
                if (File.Exists(dllFullPath))
                {
                    return true;
                }
            }

            // Loads every document of the editor so all events files go into the same library.
            var documents = this.Editor.LoadAllDocuments();

            // Replaces the compiler from any previous build; ClearExpression and Dispose act on
            // this new one.
            tempCompiler = logicalFactory.CreateCompiler(true);
            tempCompiler.GenerateDll = true;

            // The group name prefixes every unit name, keeping units of different files apart in
            // the one library.
            string name = Paths.ReturnCompiledGroupName(this.FullName, Editor.DocDirectory);

            //Enable Section
            eventsList.EventsHeader.UpdateEnableLogic(name);
            tempCompiler.Units.Add(eventsList.EventsHeader.EnableLogic);

            AddEventUnits(eventsList, name);

            foreach (var d in documents)
            {
                var doc = d as EventsDocument;
                if (doc != null)
                {
                    // This document is skipped in the loop because its units were added above;
                    // documents are compared by FullName.
                    if (this.FullName != doc.FullName)
                    {
                        string docName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
                        doc.eventsList.EventsHeader.UpdateEnableLogic(docName);
                        tempCompiler.Units.Add(doc.eventsList.EventsHeader.EnableLogic);
                        AddEventUnits(doc.eventsList, docName);
                    }
                }
            }

            // The units are compiled into a library named "Triggers" under the events path.
            tempCompiler.EditorType = "Trigger";
            tempCompiler.Name = "Triggers";
            tempCompiler.Path = Paths.EventsPath;

            DocumentsCompiled = true;
            // Returns the compile result; DocumentsCompiled is already true at this point even
            // when this fails.
            return tempCompiler.Compile(false);
        }

        /// <summary>
        /// Creates a fresh unit for each trigger and expression from the current text, named with
        /// the group and the item's 0-based index, such as name + "_Trigger3" for the fourth event.
        /// </summary>
        private void AddEventUnits(EventsList_Contract list, string name)
        {
            for (int i = 0; i < list._eventsSerialization.Count; i++)
            {
                IEvent evt = list._eventsSerialization[i];
                ILogicalExpr triggerExpr = null;
                // Only the concrete EventTagTrigger and EventCondition types get a trigger unit
                // here.
                if (evt is EventTagTrigger)
                {
                    ((EventTagTrigger)evt).TagTriggerExpression = logicalFactory.CreateExpr(name + "_Trigger" + i.ToString(), false);
                    ((ILogicalUnit)((EventTagTrigger)evt).TagTriggerExpression).SourceCode = ((EventTagTrigger)evt).TagTrigger;
                    triggerExpr = ((EventTagTrigger)evt).TagTriggerExpression;
                }
                else if (evt is EventCondition)
                {
                    ((EventCondition)evt).ConditionTriggerExpression = logicalFactory.CreateExpr(name + "_Condition" + i.ToString(), false);
                    ((ILogicalUnit)((EventCondition)evt).ConditionTriggerExpression).SourceCode = ((EventCondition)evt).ConditionTrigger;
                    triggerExpr = ((EventCondition)evt).ConditionTriggerExpression;
                }

                // Events with another action type keep whatever LogicalExpression they already
                // had; a non-null one is still added below.
                if (evt.ActionTypeIndex == (int)EventActionTypes.Expressions)
                {
                    evt.LogicalExpression = logicalFactory.CreateUnit(name + "_Expression" + i.ToString(), false);
                    evt.LogicalExpression.SourceCode = evt.Expression;
                }

                if (triggerExpr != null)
                {
                    tempCompiler.Units.Add(triggerExpr);
                }

                if (evt.LogicalExpression != null)
                {
                    tempCompiler.Units.Add(evt.LogicalExpression);
                }
            }
        }

        /// <summary>
        /// Runs its cleanup once; later calls only return.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_disposed) return;
            // The compiler and events list are released only on an explicit dispose, then cleared
            // so other members see them as gone.
            if (disposing)
            {
                if (tempCompiler != null)
                {
                    tempCompiler.Dispose();
                    tempCompiler = null;
                }
                if (eventsList != null)
                {
                    eventsList.Dispose();
                    eventsList = null;
                }
            }
            base.Dispose(disposing);
            m_disposed = true;
        }

        /// <summary>
        /// Signature for FillViewEvent handlers, which receive the document to show.
        /// </summary>
        public delegate void FillView(EventsDocument doc);
    }
}
