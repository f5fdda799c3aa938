/*
 * Keeps one events document: an EventsList_Contract holding a header Enable expression and a list
 * of events, each with an expression and possibly a tag or condition trigger. The two Save
 * overloads that take item lists rebuild that list from the editor's changed items, and Save then
 * sets the engineering password, builds the triggers DLL and writes to Path. GetTagReferences runs
 * every searchable text through SearchTags, can rewrite the matches to a new name, and then saves
 * and raises FillViewEvent. Validate compiles each unit in a throwaway compiler and writes no DLL.
 * BuildDll compiles this document's units with those of the other loaded events documents into one
 * DLL, using a factory shared by all instances.
 */
using EventsEditor.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media.Imaging;
using WPFHelpers;
using Kernel;
using Kernel.Logic;
using System.IO;
using Editors;
using EventsEditor.EventKernel;
using System.Threading;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using System.Windows.Threading;
using Kernel.Helpers;
using ConfigSuite.Internationalization;
using Kernel.Tag;
using Kernel.Engine;

namespace EventsEditor
{
    /// <summary>
    /// The data contract name and namespace give the serialized identity of the document, so
    /// changing them changes how stored instances are matched when they are read back.
    /// </summary>
    [DataContract(Name = "EventsDocument", Namespace = "EventsEditor")]
    public class EventsDocument : Editors.AbstractDocument
    {
        /// <summary>
        /// Raised only after a tag replace in GetTagReferences has saved the document, so that
        /// views can reload the rewritten text; subscribe through RegisterFillViewEvent to avoid
        /// duplicate handlers.
        /// </summary>
        public event FillView FillViewEvent;
        /// <summary>
        /// Content of the document: the header with Enable and EnableLogic, and the
        /// _eventsSerialization list that search, validation and compilation all walk. It is
        /// created in the constructor, and Dispose disposes it and sets it to null.
        /// </summary>
        public EventsList_Contract eventsList;
        #region Events

        /// <summary>
        /// Handlers receive the document whose content was just rewritten and saved.
        /// </summary>
        public delegate void FillView(EventsDocument ev);

        #region Saved

        /// <summary>
        /// Backing field for Saved; Save() invokes it after a successful write.
        /// </summary>
        private EventHandler m_Saved;

        public override event EventHandler Saved
        {
            // Lock-free add: the current list is copied and combined with the new handler, and
            // CompareExchange stores the result only if the field still holds the copy. If another
            // thread changed the field in between, the loop retries with the value that thread
            // stored, so no handler is lost.
            add
            {
                EventHandler initialHandler = this.m_Saved;
                EventHandler comparand;
                do
                {
                    comparand = initialHandler;
                    EventHandler updated = (EventHandler)Delegate.Combine(comparand, value);
                    initialHandler = Interlocked.CompareExchange<EventHandler>(ref this.m_Saved, updated, comparand);
                }
                while (initialHandler != comparand);
            }
            // Same retry loop as add, but with Delegate.Remove. Removing a handler that is not in
            // the list yields the same list, so the exchange succeeds and the loop ends after one
            // pass.
            remove
            {
                EventHandler initialHandler = this.m_Saved;
                EventHandler comparand;
                do
                {
                    comparand = initialHandler;
                    EventHandler updated = (EventHandler)Delegate.Remove(comparand, value);
                    initialHandler = Interlocked.CompareExchange<EventHandler>(ref this.m_Saved, updated, comparand);
                }
                while (initialHandler != comparand);
            }
        }
        #endregion

        #endregion

        #region Register and Unregister Events

        /// <summary>
        /// Does nothing while LogicalCompiler.ValidatingApplication is set. Otherwise any existing
        /// handlers with the same target method are removed first, so after this call exactly one
        /// subscription for that method remains, even if it was registered before from another
        /// object.
        /// </summary>
        public void RegisterFillViewEvent(FillView handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (FillViewEvent != null)
            {
                UnregisterFillViewEvent(handler);
            }
            FillViewEvent += handler;
        }

        /// <summary>
        /// Matches by MethodInfo only, not by target object. A handler for the same method bound to
        /// a different instance is therefore removed too. A null handler with a non-null event
        /// throws on handler.Method.
        /// </summary>
        public void UnregisterFillViewEvent(FillView handler)
        {
            if (FillViewEvent != null)
            {
                // GetInvocationList returns a separate array, so the -= inside the loop does not
                // disturb the enumeration.
                Delegate[] delegates = FillViewEvent.GetInvocationList();
                foreach (Delegate del in delegates)
                {

                    if (del.Method == handler.Method)
                    {
                        FillViewEvent -= del as FillView;
                    }
                }
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Starts with an empty contract, so the header and the list exist before any Save or
        /// search touches them.
        /// </summary>
        public EventsDocument()
        {
            eventsList = new EventsList_Contract();
        }
        #endregion

        #region Save
        /// <summary>
        /// Saves the changed event items to the document
        /// </summary>
        public void Save(WPFHelpers.DataVirtualization.VirtualizingCollection<EventsWrapper> Items, EventKernel.EventsHeaderProperties headerProperties, IList<object> originalItems, List<IndexEventsWrapper> changedItems)
        {
            // The serialized list is rebuilt from scratch, in the order of changedItems, so only
            // entries listed there end up in the written file.
            eventsList._eventsSerialization.Clear();
            object item = null;

            // For each entry the live Wrapper is used first; otherwise the entry falls back to
            // originalItems at Index when 0 <= Index < Count. Null entries, out-of-range indices
            // such as -1 or Count, and items that are not EventsWrapper are skipped without error.
            // For example, Index 3 with three original items adds nothing.
            for(int i = 0; i < changedItems.Count; i++)
            {
                item = null;
                if(changedItems[i] != null)
                {
                    if(changedItems[i].Wrapper != null)
                    {
                        item = changedItems[i].Wrapper;
                    }
                    else if(changedItems[i].Index >= 0 && changedItems[i].Index < originalItems.Count)
                    {
                        item = originalItems[changedItems[i].Index];
                    }
                }
                if (item is EventsWrapper)
                {
                    // Stores the allocator's Selected object; if it is not an IEvent, the cast
                    // throws InvalidCastException and the save stops before anything is written.
                    eventsList._eventsSerialization.Add((IEvent)((EventsWrapper)item).ItemAllocator.Selected);
                }
            }

            // Enable is copied from the editor header before the write so that the file carries
            // the edited value.
            eventsList.EventsHeader.Enable = headerProperties.Enable;
            Save();
        }

        /// <summary>
        /// Rebuilds the list exactly as Save does, then hands off to the parameterless SaveAs
        /// instead of Save.
        /// </summary>
        public void SaveAs(WPFHelpers.DataVirtualization.VirtualizingCollection<EventsWrapper> Items, EventKernel.EventsHeaderProperties headerProperties, IList<object> originalItems, List<IndexEventsWrapper> changedItems)
        {
            eventsList._eventsSerialization.Clear();
            object item = null;

            for (int i = 0; i < changedItems.Count; i++)
            {
                item = null;
                if (changedItems[i] != null)
                {
                    if (changedItems[i].Wrapper != null)
                    {
                        item = changedItems[i].Wrapper;
                    }
                    else if (changedItems[i].Index >= 0 && changedItems[i].Index < originalItems.Count)
                    {
                        item = originalItems[changedItems[i].Index];
                    }
                }
                if (item is EventsWrapper)
                {
                    eventsList._eventsSerialization.Add((IEvent)((EventsWrapper)item).ItemAllocator.Selected);
                }
            }

            eventsList.EventsHeader.Enable = headerProperties.Enable;
            SaveAs();
        }

        public override void Save()
        {
            // The nested check only decides whether UpdateEPHC runs: that happens when no password
            // is stored yet and EPHC is either empty or validates against null. In every case the
            // password ends up equal to the project's engineering password by the next statement.
            if (string.IsNullOrEmpty(eventsList.EngineeringPassword))
            {
                if (string.IsNullOrEmpty(eventsList.EPHC) || eventsList.ValidateEPHC(null))
                {
                    eventsList.EngineeringPassword = ProjectSettingsHandler.EngineeringAccessPassword;
                    eventsList.UpdateEPHC();
                }
            }
            eventsList.EngineeringPassword = ProjectSettingsHandler.EngineeringAccessPassword;

            // With a file, BuildDll runs before the write. An exception from BuildDll or from
            // eventsList.Save is logged with this document's name and reference and is not
            // rethrown, and in that case IsDirty stays true and Saved is not raised.
            if (HasFile)
            {
                try
                {
                    BuildDll();
                    eventsList.Save(Path);

                    IsDirty = false;

                    // Saved is raised with null EventArgs, so handlers must not dereference the
                    // second argument.
                    if (null != this.m_Saved)
                        this.m_Saved(this, null);
                }
                catch (Exception eex)
                {
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(eex, FullNameDocument, GetEditorReference()));
                }
            }
            else
            {
                // A document without a file goes through SaveAs instead of writing.
                SaveAs();
            }
        }

        #endregion

        #region ILogicalObjectEnumerator

        /// <summary>
        /// Returns all the events of the document as logical objects
        /// </summary>
        /// <returns>A list of logical objects as <see cref="object">objects</see></returns>
        public override System.Collections.Generic.IList<object> getLogicalObjects()
        {
            // Returns a new list, so a caller that changes it does not alter the serialized
            // events. After Dispose sets eventsList to null, the result is empty.
            System.Collections.Generic.List<object> lst = new System.Collections.Generic.List<object>();

            if (eventsList != null)
            {
                for (int i = 0; i < eventsList._eventsSerialization.Count; i++)
                {
                    IEvent evt = eventsList._eventsSerialization[i];
                    lst.Add(evt);
                }
            }
            return lst;
        }

        /// <summary>
        /// Returns a string representing the description of the logical object.
        /// Return the event type name for events, otherwise the object's text.
        /// </summary>
        /// <param name="logicalObject">a logical object of the document</param>
        /// <returns>
        /// A string representing the description of the logical object.
        /// </returns>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            // Any other object falls back to ToString, so a null logicalObject throws
            // NullReferenceException.
            if (logicalObject is AbstractEvent)
            {
                EnumEventType enumEventType = ((AbstractEvent)logicalObject).Type;
                return enumEventType.ToString();
            }
            else
                return logicalObject.ToString();
        }
        /// <summary>
        /// Returns a BitmapImage representing the icon of the logical object.
        /// </summary>
        /// <param name="logicalObject">a logical object of the document</param>
        /// <returns>
        /// A BitmapImage representing the icon of the logical object.
        /// </returns>
        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            // The argument is ignored: every logical object gets the same packed events icon.
            return Res.LoadBmpPackedImage(@"/Icons/EventsIcon.ico", "EventsEditor");
        }

        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            // Pack URI of the same icon that getLogicalObjectIcon loads.
            return Res.GetBmpPackedImageUri(@"/Icons/EventsIcon.ico", "EventsEditor");
        }
        #endregion

        #region UpdateReservedWords
        public override Dictionary<ReservedWordsErrors, List<string>> UpdateReservedWords()
        {
            // No events-specific handling; the base implementation supplies the result.
            return base.OnUpdateReservedWords();
        }
        #endregion

        /// <summary>
        /// Collects a MessageData for every match of searchEntry in the header Enable, in each
        /// event's expression and in its tag or condition trigger. When replace is true, it also
        /// rewrites the matched text to newName. Before each source is searched, count records the
        /// list size, so only that source's new matches are rewritten and tagged. An empty or null
        /// searchEntry returns an empty list and changes nothing.
        /// </summary>
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> list = new List<MessageData>();

            if (string.IsNullOrEmpty(searchEntry))
            {
                return list;
            }

            bool anyUpdated = false;

            int count = 0;
            // Enable is searched only when it contains '@'; a literal such as "TRUE" produces no
            // match.
            if(eventsList.EventsHeader.Enable != null && eventsList.EventsHeader.Enable.Contains('@'))
            {
                count = list.Count;
                SearchTags(searchEntry, eventsList.EventsHeader.Enable, list, new EventsEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);
                if(replace && list.Count > count)
                {
                    anyUpdated = true;
                    for (int c = list.Count - 1; c >= count; c--)
                    {
                        EventsEditorReference er = (EventsEditorReference)list[c].m_Reference;
                        // Matches are rewritten from last to first, so earlier columns stay valid.
                        // The character at Column is kept, and the Length - 1 characters after it
                        // are replaced. For example, with "@Tank1 > 5", Column 0 and Length 6, the
                        // five characters "Tank1" are removed and newName is inserted after the '@'.
                        eventsList.EventsHeader.Enable = eventsList.EventsHeader.Enable.Remove(er.Column + 1, er.Length - 1);
                        eventsList.EventsHeader.Enable = eventsList.EventsHeader.Enable.Insert(er.Column + 1, newName);
                    }
                }
            }

            for (int i = 0; i < eventsList._eventsSerialization.Count; i++)
            {
                IEvent evt = eventsList._eventsSerialization[i];
                // Only events with ActionTypeIndex 0 have an expression, and it is searched only
                // if it contains '@' or "SV".
                if (evt.ActionTypeIndex == 0 && evt.Expression != null)
                {
                    if (evt.Expression.Contains('@') || evt.Expression.Contains("SV"))
                    {
                        count = list.Count;
                        // In replace mode the raw expression is searched, so the reported columns
                        // match the text that will be rewritten. Otherwise comments are stripped
                        // first, so tags inside comments are not reported.
                        if (replace)
                        {
                            SearchTags(searchEntry, evt.Expression, list, GetEditorReference(), isCaseSensitive, isMatchWholeWord);
                        }
                        else
                        {
                            string[] lines = (evt.Expression.Split('\n'));
                            int numberLines = lines.Length;

                            var builder = new StringBuilder();

                            bool part = false;
                            for (int l = 0; l < numberLines; l++)
                            {
                                // part is passed by reference so that comment state reached at the
                                // end of one line carries over into the next line.
                                string code = LogicalUnit.ProcessLineComments(lines[l], ref part);
                                // Each line keeps its own "\n", so line numbers in the cleaned
                                // text match the original lines.
                                builder.Append(code + "\n");
                            }

                            SearchTags(searchEntry, builder.ToString(), list, GetEditorReference(), isCaseSensitive, isMatchWholeWord);
                        }

                        if (list.Count > count)
                        {
                            if(replace)
                            {
                                anyUpdated = true;
                                // er.Line comes from SearchTags' 1-based lineNumber, hence the
                                // index Line - 1. Matches are rewritten last first so earlier
                                // columns on the same line stay valid.
                                List<string> expLines = evt.Expression.Split('\n').ToList();
                                for (int c = list.Count - 1; c >= count; c--)
                                {
                                    EventsEditorReference er = (EventsEditorReference)list[c].m_Reference;
                                    expLines[er.Line - 1] = expLines[er.Line - 1].Remove(er.Column + 1, er.Length - 1);
                                    expLines[er.Line - 1] = expLines[er.Line - 1].Insert(er.Column + 1, newName);
                                }

                                // The lines are joined again with AppendLine, after stray \r and
                                // \n are stripped, and the final "\r\n" is cut off. For example,
                                // lines "a" and "b" become "a\r\nb\r\n" and then "a\r\nb", so the
                                // original "\n" separators come back as "\r\n".
                                var builder = new StringBuilder();
                                foreach (var l in expLines)
                                {
                                    builder.AppendLine(l.Replace("\n", "").Replace("\r", ""));
                                }

                                evt.Expression = builder.ToString().Remove(builder.ToString().LastIndexOf("\r\n"));
                            }

                            // New references get the 1-based position of the event and the
                            // Expressions action type, which tells the editor which item and field
                            // to open.
                            for (int c = count; c < list.Count; c++)
                            {
                                if (list[c].m_Reference is EventsEditorReference)
                                {
                                    ((EventsEditorReference)list[c].m_Reference).ItemIndex = i + 1;
                                    ((EventsEditorReference)list[c].m_Reference).ActionType = EventActionTypes.Expressions.ToString();
                                }
                            }
                        }
                    }
                }

                // Any match replaces the whole TagTrigger with newName, not just the matched part.
                if(evt is IEventTagTrigger)
                {
                    count = list.Count;
                    SearchTags(searchEntry, ((IEventTagTrigger)evt).TagTrigger, list, evt.GetEditorReference(), isCaseSensitive, isMatchWholeWord);

                    if (list.Count > count)
                    {
                        if(replace)
                        {
                            anyUpdated = true;
                            ((IEventTagTrigger)evt).TagTrigger = newName;
                        }

                        // Only the item position is set here; the reference itself came from
                        // evt.GetEditorReference().
                        for (int c = count; c < list.Count; c++)
                        {
                            if (list[c].m_Reference is EventsEditorReference)
                            {
                                ((EventsEditorReference)list[c].m_Reference).ItemIndex = i + 1;
                            }
                        }
                    }
                }
                else if(evt is IEventConditionTrigger)
                {
                    count = list.Count;
                    SearchTags(searchEntry, ((IEventConditionTrigger)evt).ConditionTrigger, list, evt.GetEditorReference(), isCaseSensitive, isMatchWholeWord);
                    if (list.Count > count)
                    {
                        if (replace)
                        {
                            anyUpdated = true;
                            // As with Enable, every match in the condition is rewritten, last first.
                            for (int c = list.Count - 1; c >= count; c--)
                            {
                                EventsEditorReference er = (EventsEditorReference)list[c].m_Reference;
                                ((IEventConditionTrigger)evt).ConditionTrigger = ((IEventConditionTrigger)evt).ConditionTrigger.Remove(er.Column + 1, er.Length - 1);
                                ((IEventConditionTrigger)evt).ConditionTrigger = ((IEventConditionTrigger)evt).ConditionTrigger.Insert(er.Column + 1, newName);
                            }
                        }

                        for (int c = count; c < list.Count; c++)
                        {
                            if (list[c].m_Reference is EventsEditorReference)
                            {
                                ((EventsEditorReference)list[c].m_Reference).ItemIndex = i + 1;
                            }
                        }
                    }
                }
            }

            // After any rewrite, the document is saved and views are told to refresh. Invoke runs
            // the delegate on the calling thread's dispatcher and waits for it to finish. Under
            // unit tests both the save and the refresh are skipped, so the rewritten text stays
            // only in memory.
            if (anyUpdated)
            {
                Dispatcher.CurrentDispatcher.Invoke(new Action(() =>
                {
                    if (ProjectSettingsHandler.IsUnitTest)
                    {
                        return;
                    }

                    this.Save();

                    if (FillViewEvent != null)
                    {
                        FillViewEvent(this);
                    }
                }));
            }

            return list;
        }

        /// <summary>
        /// Each call returns a new, empty reference; SearchTags reads its Id and Type when creating
        /// match references.
        /// </summary>
        public override EditorReference GetEditorReference()
        {
            return new EventsEditorReference();
        }

        /// <summary>
        /// The info text labels the reference, as "Enable" does for header matches.
        /// </summary>
        public EditorReference GetEditorReference(string info)
        {
            return new EventsEditorReference(info);
        }

        /// <summary>
        /// Splits property on '\n' and makes two passes over each line. First, tags found by
        /// TagEnumerator are compared with searchEntry. Then plain occurrences of searchEntry are
        /// checked against the ZentaDexHelper and SearchHelper function keys. Each match adds a
        /// reference with a 1-based line, a column and a length. Null or empty text adds nothing.
        /// </summary>
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            if (string.IsNullOrEmpty(property))
            {
                return;
            }

            List<string> lines = property.Split('\n').ToList();

            int lineNumber = 0;
            foreach (var l in lines)
            {
                lineNumber++;
                TagEnumerator tagE = new TagEnumerator(l);
                while (tagE.MoveNext())
                {
                    // Without case sensitivity both sides are upper-cased copies; the tag text
                    // stored in the reference keeps its original case.
                    string tag = "";
                    string search = "";
                    if (isCaseSensitive)
                    {
                        tag = tagE.Current.TagFull;
                        search = searchEntry;
                    }
                    else
                    {
                        tag = tagE.Current.TagFull.ToUpper();
                        search = searchEntry.ToUpper();
                    }

                    // A leading '@' is dropped from both sides, so searching "Tank1" or "@Tank1"
                    // finds the tag "@Tank1".
                    if (tag.StartsWith('@'.ToString()))
                    {
                        tag = tag.Substring(1);
                    }

                    if (search.StartsWith('@'.ToString()))
                    {
                        search = search.Substring(1);
                    }

                    // Whole-word matching requires equal text, apart from the '@' and case handled
                    // above; the searchEntry "*" matches every tag. The recorded length is the
                    // full tag length, including '@'.
                    if (isMatchWholeWord)
                    {
                        if (tag.Equals(search) || searchEntry == "*")
                        {
                            list.Add(CreateTagReference(tagE.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagE.Current.Position, tagE.Current.TagFull.Length)));
                        }
                    }
                    else
                    {
                        if (search.StartsWith('@'.ToString()))
                        {
                            search = search.Substring(1);
                            if (tag.StartsWith(search) || searchEntry == "@*")
                            {
                                list.Add(CreateTagReference(tagE.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagE.Current.Position, searchEntry.Length + 1)));
                            }
                        }
                        else if (search.StartsWith("*") && search.EndsWith("*"))
                        {
                            search = search.Replace("*", "");
                            if (tag.Contains(search))
                            {
                                list.Add(CreateTagReference(tagE.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagE.Current.Position, searchEntry.Length + 1)));
                            }
                        }
                        else if (search.StartsWith("*"))
                        {
                            search = search.Substring(1);
                            if (tag.EndsWith(search))
                            {
                                list.Add(CreateTagReference(tagE.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagE.Current.Position, searchEntry.Length + 1)));
                            }
                        }
                        else if (search.EndsWith("*"))
                        {
                            search = search.Replace("*", "");
                            if (tag.StartsWith(search))
                            {
                                list.Add(CreateTagReference(tagE.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagE.Current.Position, searchEntry.Length + 1)));
                            }
                        }
                        else if (tag.Contains(search) || searchEntry == "*")
                        {
                            list.Add(CreateTagReference(tagE.Current.TagFull, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, tagE.Current.Position, searchEntry.Length + 1)));
                        }
                    }

                }
                // The enumerator is disposed for each line before the word pass over the same
                // line.
                tagE.Dispose();
                tagE = null;

                // A searchEntry with '.' is treated as a qualified key.function name. Otherwise it
                // is a bare name that the loop below extends with the letters that follow it in
                // the line.
                bool functionTreatment = true;
                string matchIndex = searchEntry;

                if (matchIndex.Contains("."))
                {
                    functionTreatment = false;
                }

                matchIndex = matchIndex.Trim();

                // Everything from the first '(' on is dropped, so "Abs(x)" is looked up as "Abs".
                if (matchIndex.Contains("("))
                {
                    matchIndex = matchIndex.Remove(matchIndex.IndexOf("("));
                }

                // Occurrences are found with a case-sensitive IndexOf, whatever isCaseSensitive
                // says. The word pass is skipped entirely when the search text holds '@', since
                // tags were handled above.
                int wordIndex = l.IndexOf(matchIndex);
                while (wordIndex >= 0 && !matchIndex.Contains('@'))
                {
                    string matchWord = matchIndex;
                    // matchWord grows by each following ASCII letter. For example, "Rou" in
                    // "Round(x)" gives matchWord "Round": whole-word mode compares "Round" and
                    // partial mode compares "Rou".
                    if (functionTreatment)
                    {
                        for (int i = wordIndex + matchIndex.Length; i < l.Length; i++)
                        {
                            if (!Regex.IsMatch(l[i].ToString(), "^[a-zA-Z]+$"))
                            {
                                break;
                            }
                            else
                            {
                                matchWord = matchWord.Insert(matchWord.Length, l[i].ToString());
                            }
                        }
                    }

                    bool combFound = false;
                    if (functionTreatment)
                    {
                        // The first matching ZentaDexHelper key wins. SearchHelper keys are tried
                        // only if none matched. The reference column is the occurrence index and
                        // its length is that of the compared word.
                        foreach (string key in ZentaDexHelper.ZentaDexDictionary.Keys)
                        {
                            if ((isCaseSensitive == false ? key.ToLower() : key) == (isCaseSensitive == false ? (isMatchWholeWord == false ? matchIndex : matchWord).ToLower() : isMatchWholeWord == false ? matchIndex : matchWord))
                            {
                                list.Add(CreateTagReference(key, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, wordIndex, (isMatchWholeWord == false ? matchIndex : matchWord).Length)));
                                combFound = true;
                                break;
                            }
                        }
                        if (!combFound)
                        {
                            foreach (string key in ProjectSettingsHandler.SearchHelper.Keys)
                            {
                                if ((isCaseSensitive == false ? key.ToLower() : key) == (isCaseSensitive == false ? (isMatchWholeWord == false ? matchIndex : matchWord).ToLower() : isMatchWholeWord == false ? matchIndex : matchWord))
                                {
                                    list.Add(CreateTagReference(key, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, wordIndex, (isMatchWholeWord == false ? matchIndex : matchWord).Length)));
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // In dotted mode matchWord equals matchIndex, so isMatchWholeWord makes no
                        // difference. Only the first key that prefixes the text is examined; for
                        // example, key "Lib" with function "Max" matches "Lib.Max" with length 7.
                        foreach (string key in ZentaDexHelper.ZentaDexDictionary.Keys)
                        {
                            if (matchIndex.StartsWith(key))
                            {
                                List<string> functionList = new List<string>();
                                ZentaDexHelper.ZentaDexDictionary.TryGetValue(key, out functionList);
                                foreach (var f in functionList)
                                {
                                    if ((key + '.' + f).Equals(isMatchWholeWord == false ? matchIndex : matchWord))
                                    {
                                        list.Add(CreateTagReference(key + '.' + f, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, wordIndex, (isMatchWholeWord == false ? matchIndex : matchWord).Length)));
                                        combFound = true;
                                        break;
                                    }
                                }
                                break;
                            }
                        }

                        if (!combFound)
                        {
                            foreach (string key in ProjectSettingsHandler.SearchHelper.Keys)
                            {
                                if (matchIndex.StartsWith(key))
                                {
                                    List<string> functionList = new List<string>();
                                    ProjectSettingsHandler.SearchHelper.TryGetValue(key, out functionList);
                                    foreach (var f in functionList)
                                    {
                                        if ((key + '.' + f).Equals(isMatchWholeWord == false ? matchIndex : matchWord))
                                        {
                                            list.Add(CreateTagReference(key + '.' + f, new EventsEditorReference(((EventsEditorReference)ed).Id, ((EventsEditorReference)ed).Type, lineNumber, wordIndex, (isMatchWholeWord == false ? matchIndex : matchWord).Length)));
                                            combFound = true;
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }

                    // The next search starts one character after the last hit, so overlapping
                    // occurrences are also visited.
                    wordIndex = l.IndexOf(matchIndex, wordIndex + 1);
                }
            }
        }

        #region Enable

        /// <summary>
        /// Reads a missing header Enable as the empty string; writes only when the value differs.
        /// </summary>
        public string Enable
        {
            get
            {
                if (eventsList.EventsHeader.Enable != null)
                    return eventsList.EventsHeader.Enable;

                return "";
            }
            set
            {
                if (eventsList.EventsHeader.Enable != value)
                {
                    eventsList.EventsHeader.Enable = value;
                }
            }
        }

        /// <summary>
        /// Subscribes nothing until EnableLogic exists, which the EnableLogic getter, Validate or
        /// BuildDll create.
        /// </summary>
        public override void Subscribe(IEngine eng, bool activate)
        {
            if (eventsList.EventsHeader.EnableLogic != null)
            {
                eventsList.EventsHeader.EnableLogic.Subscribe(eng, this, 2, activate);
            }
        }

        #region ILogicalExprProvider Members

        /// <summary>
        /// Builds the header expression on first use, named by the document's compiled group name,
        /// which is the same name Validate and BuildDll use.
        /// </summary>
        public ILogicalExpr EnableLogic
        {
            get
            {
                if (eventsList.EventsHeader.EnableLogic == null)
                {
                    eventsList.EventsHeader.UpdateEnableLogic(Kernel.Helpers.Paths.ReturnCompiledGroupName(FullName, Editor.DocDirectory));
                }
                
                return eventsList.EventsHeader.EnableLogic;
            }
        }
        #endregion

        /// <summary>
        /// Unloads the compiler kept from the last BuildDll; before the first build or after
        /// Dispose it does nothing.
        /// </summary>
        public void ClearExpression()
        {
            if (triggersCompiler == null)
            {
                return;
            }
            triggersCompiler.Unload();
        }

        /// <summary>
        /// A constant expression is executed directly. Otherwise the last evaluated result is
        /// parsed with bool.TryParse, so null or text such as "1" gives false and "True" gives
        /// true. This reads the header's EnableLogic directly, so it must already exist.
        /// </summary>
        public bool EnableResult
        {
            get
            {
                if (eventsList.EventsHeader.EnableLogic.IsStringConstant)
                {
                    return eventsList.EventsHeader.EnableLogic.Execute<bool>(null);
                }

                bool tempResult = false;
                if (eventsList.EventsHeader.EnableLogic.LastResult != null)
                {
                    bool.TryParse(eventsList.EventsHeader.EnableLogic.LastResult.ToString(), out tempResult);
                }

                return tempResult;
            }
        }

        /// <summary>
        /// Executes the header expression now and returns its value; EnableLogic must already
        /// exist.
        /// </summary>
        public bool EnableChanged()
        {
            return eventsList.EventsHeader.EnableLogic.Execute<bool>(null);
        }
        #endregion

        #region Validation
        /// <summary>
        /// Starts from the base result. Each problem adds a message and clears result, but checking
        /// continues, so every error is reported in one pass. The compiler here is used to check
        /// the units only and writes no DLL.
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            bool result = base.Validate(ref errors, detailedValition);
            LogicalFactory factory;
            ILogicalCompiler compiler;
            TagEnumerator e;
            EventsEditorReference ed;

            string unitName = Kernel.Helpers.Paths.ReturnCompiledGroupName(FullName, Editor.DocDirectory);

            // criação da factory que vai criar as units para a expressão
            factory = new LogicalFactory();
            // criação da instancia do compilador que vai compilar as units
            compiler = factory.CreateCompiler(true);
            compiler.GenerateDll = false;

            // The header expression is rebuilt from the current Enable text before it joins the
            // compiler.
            eventsList.EventsHeader.UpdateEnableLogic(unitName);
            compiler.Units.Add(EnableLogic);

            // The detailed tag check is skipped for an empty Enable and for the literals TRUE and
            // FALSE in any case.
            if (detailedValition && !string.IsNullOrEmpty(eventsList.EventsHeader.Enable)
                && !eventsList.EventsHeader.Enable.ToUpper().Equals("TRUE")
                && !eventsList.EventsHeader.Enable.ToUpper().Equals("FALSE"))
            {
                e = new Kernel.Tag.GeneralTagEnumerator(Enable, null);
                while (e.MoveNext())
                {
                    // A tag is in error when its error key differs from the enum's default value.
                    if (e.Current != null && e.Current.ErrorCode.Key != default(EnumTagStringErrors))
                    {
                        MessageData enableMessage = new MessageData(string.Format(ConfigSuite.Internationalization.StringTable.GeneralValidation_Error, (string.Format("{0} - {1}", e.Current.ErrorCode.Key, e.Current.ErrorCode.Value)), "Enable", ""), FullNameDocument, null, Path, new EventsEditorReference("Enable"));

                        errors.Add(enableMessage);
                        result = false;
                    }
                }
                e.Dispose();
                e = null;
            }

            // para cada evento
            for (int i = 0; i < eventsList._eventsSerialization.Count; i++)
            {
                IEvent evt = eventsList._eventsSerialization[i];

                if (evt.ActionTypeIndex == 0)
                {
                    // Adds the unit stored on the event; BuildDll creates these units and Validate
                    // does not.
                    compiler.Units.Add(evt.LogicalExpression);

                    if (detailedValition && !string.IsNullOrEmpty(evt.Expression))
                    {
                        // Validação das tags da Expression
                        e = new Kernel.Tag.TagEnumerator(evt.Expression);
                        while (e.MoveNext())
                        {
                            if (e.Current != null && e.Current.ErrorCode.Key != default(EnumTagStringErrors))
                            {
                                // The item number is the event's 1-based position in the list.
                                MessageData tagMesssge = new MessageData(string.Format(ConfigSuite.Internationalization.StringTable.GeneralValidation_Error, (string.Format("{0} - {1}", e.Current.ErrorCode.Key, e.Current.ErrorCode.Value)), string.Format("Item {0}", eventsList.EventsSerialization.IndexOf(evt) + 1), "Expression"), FullNameDocument, null, Path, evt.GetEditorReference());

                                errors.Add(tagMesssge);
                                result = false;
                            }
                        }
                        e.Dispose();
                        e = null;
                    }
                }

                if (evt is IEventTagTrigger)
                {
                    compiler.Units.Add(((IEventTagTrigger)evt).TagTriggerExpression);

                    if (detailedValition && !string.IsNullOrEmpty(((IEventTagTrigger)evt).TagTrigger))
                    {
                        // Validação das tags da TagTrigger
                        e = new Kernel.Tag.GeneralTagEnumerator("@" + ((IEventTagTrigger)evt).TagTrigger.Replace("@", ""), null);
                        while (e.MoveNext())
                        {
                            if (e.Current != null && e.Current.ErrorCode.Key != default(EnumTagStringErrors))
                            {
                                MessageData tagMesssge = new MessageData(string.Format(ConfigSuite.Internationalization.StringTable.GeneralValidation_Error, (string.Format("{0} - {1}", e.Current.ErrorCode.Key, e.Current.ErrorCode.Value)), string.Format("Item {0}", eventsList.EventsSerialization.IndexOf(evt) + 1), "Tag Trigger"), FullNameDocument, null, Path, evt.GetEditorReference());

                                errors.Add(tagMesssge);
                                result = false;
                            }
                        }
                        e.Dispose();
                        e = null;
                    }
                }

                if (evt is IEventConditionTrigger)
                {
                    compiler.Units.Add(((IEventConditionTrigger)evt).ConditionTriggerExpression);

                    if (detailedValition && !string.IsNullOrEmpty(((IEventConditionTrigger)evt).ConditionTrigger)
                        && !((IEventConditionTrigger)evt).ConditionTrigger.ToUpper().Equals("TRUE")
                        && !((IEventConditionTrigger)evt).ConditionTrigger.ToUpper().Equals("FALSE"))
                    {
                        // Validação das tags do Condition Trigger
                        e = new Kernel.Tag.GeneralTagEnumerator("@" + ((IEventConditionTrigger)evt).ConditionTrigger.Replace("@", ""), null);
                        while (e.MoveNext())
                        {
                            if (e.Current != null && e.Current.ErrorCode.Key != default(EnumTagStringErrors))
                            {
                                MessageData tagMesssge = new MessageData(string.Format(ConfigSuite.Internationalization.StringTable.GeneralValidation_Error, (string.Format("{0} - {1}", e.Current.ErrorCode.Key, e.Current.ErrorCode.Value)), string.Format("Item {0}", eventsList.EventsSerialization.IndexOf(evt) + 1), "Condition"), FullNameDocument, null, Path, evt.GetEditorReference());

                                errors.Add(tagMesssge);
                                result = false;
                            }
                        }
                        e.Dispose();
                        e = null;
                    }
                }
            }

            // Compile errors are reported with the failing unit's Id and line, so the editor can
            // locate the event.
            if (!compiler.Compile(true))
            {
                foreach (ICompilationError compilationerror in compiler.Errors)
                {
                    string msgCode = string.Format(ConfigSuite.Internationalization.StringTable.GeneralValidation_Error, compilationerror.Error, "Compiler", "Code");
                    ed = new EventsEditorReference(null, compilationerror.Unit.Id);
                    errors.Add(new MessageData(msgCode, FullNameDocument, compilationerror.Line.ToString(), Path, ed));
                }
                result = false;
            }

            // The factory and compiler are created per call and released here, after the messages
            // have been built.
            factory.Dispose();
            factory = null;
            compiler.Clear();
            compiler.Dispose();
            compiler = null;
            return result;
        }
        #endregion

        #region BuildDll

        /// <summary>
        /// One factory is shared by every document for BuildDll. DocumentsCompiled stays false
        /// until some document starts a build.
        /// </summary>
        static EventsDocument()
        {
            logicalFactory = new Kernel.Logic.LogicalFactory();
            DocumentsCompiled = false;
        }

        private static Kernel.Logic.LogicalFactory logicalFactory;
        /// <summary>
        /// The last compiler built by this instance; ClearExpression unloads it and Dispose
        /// releases it.
        /// </summary>
        private Kernel.Logic.ILogicalCompiler triggersCompiler;
        /// <summary>
        /// Set before Compile runs, so it is true even when the compilation fails.
        /// </summary>
        public static bool DocumentsCompiled;
        private bool disposed;

        /// <summary>
        /// In runtime mode an existing combined triggers DLL in Folder is reused and nothing is
        /// compiled. Otherwise new units are created from the current text, named after the group
        /// name plus "_Trigger", "_Condition" or "_Expression" and the event index. For example, a
        /// condition at index 2 in group G becomes "G_Condition2". Returns the result of the final
        /// Compile.
        /// </summary>
        public override bool BuildDll(bool isRuntime = false)
        {
            int i;

            ILogicalExpr expr;

            IList<IDocument> openDocs;
            EventsDocument ev;

            if (isRuntime)
            {
                if (File.Exists(System.IO.Path.Combine(Folder, "SmartView.CustomLogic.") + "Triggers.dll"))
                {
                    return true;
                }
            }

            // All documents are loaded first so that every other events document's units go into
            // the same DLL.
            openDocs = Editor.LoadAllDocuments();

            triggersCompiler = logicalFactory.CreateCompiler(true);
            triggersCompiler.GenerateDll = true;

            string unitName = Kernel.Helpers.Paths.ReturnCompiledGroupName(FullName, Editor.DocDirectory);

            eventsList.EventsHeader.UpdateEnableLogic(unitName);
            triggersCompiler.Units.Add(eventsList.EventsHeader.EnableLogic);

            // para cada evento
            for (i = 0; i < eventsList._eventsSerialization.Count; i++)
            {
                IEvent evt = eventsList._eventsSerialization[i];
                expr = null;

                // EventTagTrigger is tested first, and each build replaces the previous expression
                // objects with new ones holding the current text.
                if (evt is EventTagTrigger)
                {
                    // cria o LogicalExpr do Tag Trigger
                    ((EventTagTrigger)evt).TagTriggerExpression = logicalFactory.CreateExpr(unitName + "_Trigger" + i.ToString(), false);
                    ((EventTagTrigger)evt).TagTriggerExpression.SourceCode = ((EventTagTrigger)evt).TagTrigger;
                    expr = ((EventTagTrigger)evt).TagTriggerExpression;
                }
                else if (evt is EventCondition)
                {
                    // cria o LogicalExpr do Condition Trigger
                    ((EventCondition)evt).ConditionTriggerExpression = logicalFactory.CreateExpr(unitName + "_Condition" + i.ToString(), false);
                    ((EventCondition)evt).ConditionTriggerExpression.SourceCode = ((EventCondition)evt).ConditionTrigger;
                    expr = ((EventCondition)evt).ConditionTriggerExpression;
                }

                // cria o logicalUnit da expressão
                if (evt.ActionTypeIndex == 0)
                {
                    evt.LogicalExpression = logicalFactory.CreateUnit(unitName + "_Expression" + i.ToString(), false);
                    evt.LogicalExpression.SourceCode = evt.Expression;
                }

                if (expr != null)
                    triggersCompiler.Units.Add(expr);

                // The unit is added whenever it is set, including one left from an earlier build
                // of an event whose action type has since changed.
                if (evt.LogicalExpression != null)
                {
                    triggersCompiler.Units.Add(evt.LogicalExpression);
                }
            }

            // adds the events of the other events documents to the same compiler
            foreach (IDocument doc in openDocs)
            {
                // Only other events documents are added. Each keeps its own group name, so its
                // unit names do not collide with this document's.
                ev = doc as EventsDocument;

                if (ev == null || FullName == ev.FullName)
                    continue;

                unitName = Kernel.Helpers.Paths.ReturnCompiledGroupName(ev.FullName, ev.Editor.DocDirectory);
                ev.eventsList.EventsHeader.UpdateEnableLogic(unitName);
                triggersCompiler.Units.Add(ev.eventsList.EventsHeader.EnableLogic);

                for (i = 0; i < ev.eventsList._eventsSerialization.Count; i++)
                {
                    IEvent evt = ev.eventsList._eventsSerialization[i];
                    expr = null;

                    if (evt is EventTagTrigger)
                    {
                        ((EventTagTrigger)evt).TagTriggerExpression = logicalFactory.CreateExpr(unitName + "_Trigger" + i.ToString(), false);
                        ((EventTagTrigger)evt).TagTriggerExpression.SourceCode = ((EventTagTrigger)evt).TagTrigger;
                        expr = ((EventTagTrigger)evt).TagTriggerExpression;
                    }
                    else if (evt is EventCondition)
                    {
                        ((EventCondition)evt).ConditionTriggerExpression = logicalFactory.CreateExpr(unitName + "_Condition" + i.ToString(), false);
                        ((EventCondition)evt).ConditionTriggerExpression.SourceCode = ((EventCondition)evt).ConditionTrigger;
                        expr = ((EventCondition)evt).ConditionTriggerExpression;
                    }

                    if (evt.ActionTypeIndex == 0)
                    {
                        evt.LogicalExpression = logicalFactory.CreateUnit(unitName + "_Expression" + i.ToString(), false);
                        evt.LogicalExpression.SourceCode = evt.Expression;
                    }

                    if (expr != null)
                        triggersCompiler.Units.Add(expr);

                    if (evt.LogicalExpression != null)
                    {
                        triggersCompiler.Units.Add(evt.LogicalExpression);
                    }
                }
            }

            // Output metadata: the DLL is named "Triggers" and written under the events path.
            triggersCompiler.EditorType = "Trigger";
            triggersCompiler.Name = "Triggers";
            triggersCompiler.Path = Kernel.Helpers.Paths.EventsPath;

            DocumentsCompiled = true;

            return triggersCompiler.Compile(false);
        }

        /// <summary>
        /// Repeat calls are ignored. Owned objects are released only when disposing; after that
        /// eventsList is null and getLogicalObjects returns an empty list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed) return;
            if (disposing)
            {
                if (triggersCompiler != null)
                {
                    triggersCompiler.Dispose();
                    triggersCompiler = null;
                }
                if (eventsList != null)
                {
                    eventsList.Dispose();
                    eventsList = null;
                }
            }
            base.Dispose(disposing);
            disposed = true;
        }
        #endregion
    }
}
