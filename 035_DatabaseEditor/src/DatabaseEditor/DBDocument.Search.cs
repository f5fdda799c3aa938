using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;

#if !LINUX
using WPFHelpers;
#endif
using UID = System.UInt32;

using ConfigSuite.Internationalization;
using Editors;
using Kernel;
using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.Logic;
using System.ComponentModel;
using Editors.Controls;

namespace DatabaseEditor
{
    /// <summary>
    /// XML representation of the DBDocument.
    /// </summary>
    /// <remarks>
    /// All fields that need to be serialized and stored need
    /// to be annotated with the envelope [DataMember].
    /// All custom properties need to have a private field associated that gets stored.
    /// </remarks>
    public partial class DBDocument : AbstractDocument, IReferencedObject
    {
        #region public methods

        /// <summary>
        /// Finds tag references in property that match searchEntry and adds one message per match
        /// to list. Each row of property is scanned on its own. Modes are whole word (exact match),
        /// a leading "@" (prefix match), "*" wildcards at either end, and otherwise a plain
        /// substring match.
        /// </summary>
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            // A null or empty property adds nothing to list.
            if (string.IsNullOrEmpty(property)) return;  //only continue if no null
            foreach (var row in property.Split('\n').ToList())
            {
                TagEnumerator enumerator = new TagEnumerator(row);
                while (enumerator.MoveNext())
                {
                 
                    String cur = "";
                    String entr = "";
                    if (isCaseSensitive)
                    {
                        cur = enumerator.Current.TagFull;
                        entr = searchEntry;
                    }
                    else
                    {
                        // Case-insensitive search compares upper-cased copies; the reported tag
                        // text keeps its original case.
                        cur = enumerator.Current.TagFull.ToUpper();
                        entr = searchEntry.ToUpper();
                    }

                    //if curent tag is with symble @ we remove it, so it's much simpler to compare strings
                    if(cur.StartsWith("@"))
                        cur = cur.Substring(1);
                    // With "@" dropped from both sides, "@Motor" and "Motor" compare equal. For
                    // example, entry "@Motor" against tag "@Motor1" compares "MOTOR" with
                    // "MOTOR1".
                    if(entr.StartsWith("@"))
                        entr = entr.Substring(1);

                        if (isMatchWholeWord) //equals exactly
                    {
                        // In whole-word mode a lone "*" matches every tag. The test uses the raw
                        // searchEntry, not the upper-cased copy.
                        if ((cur.Equals(entr)) || searchEntry == "*")
                            list.Add(CreateTagReference(enumerator.Current.TagFull, new DataBaseEditorReference(((DataBaseEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, enumerator.Current.TagFull.Length, cur)));
                    }
                    else if(entr.StartsWith("@")) //starts same
                        {
                        entr = entr.Substring(1);
                                        if ((cur.StartsWith(entr)) ||
                                            searchEntry == "@*")
                                            list.Add(CreateTagReference(enumerator.Current.TagFull, new DataBaseEditorReference(((DataBaseEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1, cur)));
                                    }
                                    else if (entr.StartsWith("*") && entr.EndsWith("*"))
                                    {   //if starts and ends with * just remove it
                                        // Every "*" is removed, including inner ones, so "*ab*c*"
                                        // becomes "abc". A lone "*" becomes empty, and
                                        // Contains("") matches every tag.
                                        entr = entr.Replace("*", "");
                                        if (cur.Contains(entr))
                                            list.Add(CreateTagReference(enumerator.Current.TagFull, new DataBaseEditorReference(((DataBaseEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1, cur)));
                                    }
                                    else if (entr.StartsWith("*"))
                                    {
                                        // Only the leading "*" is removed, so "*Speed" matches
                                        // tags ending in "Speed".
                                        entr = entr.Substring(1);
                                        if (cur.EndsWith(entr))
                                            list.Add(CreateTagReference(enumerator.Current.TagFull, new DataBaseEditorReference(((DataBaseEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1, cur)));
                                    }
                                    else if (entr.EndsWith("*"))
                                    {
                                        // A trailing wildcard becomes a prefix match: "Mot*"
                                        // matches "Motor1".
                                        entr = entr.Replace("*", "");
                                        if (cur.StartsWith(entr))
                                            list.Add(CreateTagReference(enumerator.Current.TagFull, new DataBaseEditorReference(((DataBaseEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1, cur)));
                                    }
                                    else
                                    {   //just search if contains substring
                                        // With no wildcard the entry matches any tag that contains
                                        // it.
                                        if (cur.Contains(entr) || searchEntry == "*")
                                            list.Add(CreateTagReference(enumerator.Current.TagFull, new DataBaseEditorReference(((DataBaseEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1, cur)));
                                    }
                    
                }
                // Each row gets its own enumerator, which is released before the next row.
                enumerator.Dispose(); enumerator = null;
            }
        }

        /// <summary>
        /// Runs SearchTags over the tag names listed in this document's tags grid. Matches point at
        /// the "Tags List" reference.
        /// </summary>
#if !LINUX
        private void SearchGridTags(List<MessageData> list, string searchEntry, bool IsCaseSenstive, bool IsMatchWholeWord, int line = -1)
        {
          
            //try to get valiables from tagsManager
            var path = Paths.GetDocumentFullNameFromPath(Path, Editor.Path, Editor.Extention);

            ServerType p;
            p = ServerType.Database;
            // Names are looked up by the database server type name and the document's full path.
            var NAmes= TagsGrid.SearchTagsGrid(p.ToString(), path);
            foreach (var n in NAmes)
            {
                    // A name without a leading "@" gets one, so every grid name is passed to
                    // SearchTags in the same form.
                    SearchTags( searchEntry, n.StartsWith("@") ? n : "@"+n,  list, GetEditorReference("Tags List"),  IsCaseSenstive,  IsMatchWholeWord);
            }
        }
#endif

        #endregion

        #region IReferencedObject Members
        public override EditorReference GetEditorReference()
        {
            return new DataBaseEditorReference();
        }

        public EditorReference GetEditorReference(String info)
        {
            return new DataBaseEditorReference(info);
        }

        /// <summary>
        /// Collects the tags of every manager whose server is this editor's server and whose group
        /// ends with this document's full name. Any exception is swallowed, so the tags collected
        /// up to that point are returned.
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            List<Object> listEnum = new List<Object>();
            Dictionary<String, TagManager> managers = TagManager.Managers;
            try
            {
                foreach (TagManager manager in managers.Values)
                {
                    IList<object> tags = manager.Tags;
                    for (int index = 0; index < tags.Count; ++index)
                    {
                        // Entries that are not ITag are skipped.
                        ITag tag = tags[index] as ITag;
                        if (tag != null)
                        {
                            //take tags only of specific document and server
                            if (tag.CommUri.Server == Editor.Server &&
                                tag.CommUri.Group.EndsWith(FullNameDocument))
                                listEnum.Add(tag);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return listEnum;
        }

        /// <summary>
        /// An ITag is described by its name; any other object falls back to ToString, which throws
        /// on null.
        /// </summary>
        public override string getLogicalObjectDescription(object logicalObject) //return from name the decription
        {
            if (logicalObject is ITag)
                return ((ITag)logicalObject).Name.ValueString;
            return logicalObject.ToString();
        }

#if !LINUX
        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            // Every logical object gets the same editor icon.
            return Res.GetBmpPackedImageUri("/Icons/DatabaseEditor.ico", "DatabaseEditor");
        }
#endif

        #endregion

        /// <summary>
        /// Checks the usage of all tags on logical validity.
        /// </summary>
        public override Boolean Validate(ref List<MessageData> errors, Boolean detailedValition)
        {
            Boolean valid = true;

            // Detailed validation only checks the tag strings of the enable and status fields and
            // returns without compiling. Otherwise the logic and queries are compiled.
            if (detailedValition)
            {
                valid = base.Validate(ref errors, detailedValition);

                // The literals TRUE and FALSE, in any case, are constants rather than tag
                // references, so they are not parsed.
                if (!String.IsNullOrEmpty(enableText) &&
                    !enableText.ToUpper().Equals("TRUE") &&
                    !enableText.ToUpper().Equals("FALSE"))
                {
                    TagEnumerator enumerator = new TagEnumerator(enableText);
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current != null)
                        {
                            // NONE means the reference parsed. Every other code adds its own
                            // message and marks the document invalid, so all errors are reported,
                            // not just the first.
                            KeyValuePair<EnumTagStringErrors, string> error = enumerator.Current.ErrorCode;
                            if (error.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", error.Key, error.Value), Name, "Enable"),
                                    FullNameDocument, GetEditorReference("Enable")));
                                valid = false;
                            }
                        }
                    }
                    enumerator.Dispose(); enumerator = null;
                }

                if (!String.IsNullOrEmpty(status))
                {
                    TagEnumerator enumerator = new TagEnumerator(status);
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current != null)
                        {
                            KeyValuePair<EnumTagStringErrors, string> error = enumerator.Current.ErrorCode;
                            if (error.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", error.Key, error.Value), Name, "Status"),
                                    FullNameDocument, GetEditorReference("Status")));
                                valid = false;
                            }
                        }
                    }
                    enumerator.Dispose(); enumerator = null;
                }

                if (!String.IsNullOrEmpty(statusRead))
                {
                    TagEnumerator enumerator = new TagEnumerator(statusRead);
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current != null)
                        {
                            KeyValuePair<EnumTagStringErrors, string> error = enumerator.Current.ErrorCode;
                            if (error.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", error.Key, error.Value), Name, "StatusRead"),
                                    FullNameDocument, GetEditorReference("StatusRead")));
                                valid = false;
                            }
                        }
                    }
                    enumerator.Dispose(); enumerator = null;
                }

                if (!String.IsNullOrEmpty(statusWrite))
                {
                    TagEnumerator enumerator = new TagEnumerator(statusWrite);
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current != null)
                        {
                            KeyValuePair<EnumTagStringErrors, string> error = enumerator.Current.ErrorCode;
                            if (error.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", error.Key, error.Value), Name, "StatusWrite"),
                                    FullNameDocument, GetEditorReference("StatusWrite")));
                                valid = false;
                            }
                        }
                    }
                    enumerator.Dispose(); enumerator = null;
                }

                return valid;
            }

            //Compile
            ILogicalCompiler validationCompiler = new LogicalFactory().CreateCompiler(true);
            // No DLL is produced; the compile only collects errors.
            validationCompiler.GenerateDll = false;

            // The enable expression is refreshed from the current text before it is added as a
            // unit.
            UpdateEnableExpression();
            validationCompiler.Units.Add(logicalExpression);

            //validate querries
            foreach (DBQuery Q in queries.Values)
            {
                validationCompiler.Units.Add(Q.CompileEnableQuery(false));
            }

            validationCompiler.Name = Name;
            validationCompiler.Path = Folder;

            if (!validationCompiler.Compile(true))
            {
                foreach (var Error in validationCompiler.Errors)
                {
                    // Each compiler error is reported with its line number as the reference.
                    errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, Error.Error, Name, "Compiler"), FullNameDocument, Error.Line.ToString()));
                }
                valid = false;
            }

            // The compiler is cleared and disposed whether or not compilation succeeded.
            validationCompiler.Clear();
            ((IDisposable)validationCompiler).Dispose();

            return valid;
        }

    }
}
