/*
 * Finds references to a tag in the Enable expression, the Trigger and the report's flow document,
 * and can rename them in place. Each part records where its own matches begin in the shared
 * message list, so a replace touches only the matches it just found. The change flag stays set
 * while the document is rewritten and is cleared on every exit. If anything was renamed,
 * OnReferencesReplaced runs once at the end.
 */
using Editors;
using Kernel;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using Memento;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO.Packaging;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using TextRange = System.Windows.Documents.TextRange;

namespace ReportEditor
{
    public partial class ReportDocument : AbstractDocument, IReferencedObject
    {
        public override List<MessageData> GetTagReferences(string searchEntry, bool IsCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> messages = new List<MessageData>();
            bool dispatch = false;
            int start = 0;

            // Enable is searched only when it holds at least one '@' tag marker.
            if(Enable.Contains('@'))
            {
                // Marks where this part's matches begin, so the rewrite loop below walks only
                // Enable's results.
                start = messages.Count;
                SearchTags(searchEntry, Enable, messages, GetEditorReference("Enable"), IsCaseSensitive, isMatchWholeWord, replace);
                if (replace && messages.Count > start)
                {
                    dispatch = true;
                    // Every reference found in Enable is rewritten, last first, so earlier
                    // columns stay valid. The offset of one keeps the character at Column,
                    // and Length - 1 characters after it are swapped for newName.
                    for (int m = messages.Count - 1; m >= start; m--)
                    {
                        ReportEditorReference r = (ReportEditorReference)(object)messages[m].m_Reference;
                        Enable = Enable.Remove((int)r.Column + 1, r.Length - 1);
                        Enable = Enable.Insert((int)r.Column + 1, newName);
                    }
                }
            }

            start = messages.Count;
            if (!string.IsNullOrEmpty(Trigger))
            {
                // A Trigger without '@' gets one added so SearchTags treats the whole value as a
                // tag.
                SearchTags(searchEntry, (Trigger.Contains('@')) ? Trigger : "@" + Trigger, messages, GetEditorReference("Trigger"), IsCaseSensitive, isMatchWholeWord, replace);
                if(replace && messages.Count > start)
                {
                    dispatch = true;
                    // Only the last match recorded for Trigger is used for the rewrite.
                    ReportEditorReference r = (ReportEditorReference)(object)messages[messages.Count - 1].m_Reference;
                    // pos is 1 when Trigger was searched as is and 0 when it was searched with an
                    // added '@' prefix, so the same Column lands on the tag text either way.
                    int pos = (Trigger.Contains('@')) ? 1 : 0;
                    Trigger = Trigger.Remove((int)r.Column + pos, r.Length - 1);
                    Trigger = Trigger.Insert((int)r.Column + pos, newName);
                }
            }

            start = messages.Count;
            // The flow document is loaded before FindTags searches TextEditor.
            LoadFlowDocumentContent();
            // FindTags adds to the list and returns it, so earlier Enable and Trigger messages
            // stay at the front.
            messages = FindTags(TextEditor, searchEntry, messages, IsCaseSensitive, isMatchWholeWord, replace);
            if (replace)
            {
                // Set before any block is changed, and cleared at the end whether or not anything
                // was replaced.
                isChangeSuppressed = true;
                if (messages.Count > start)
                {
                    dispatch = true;
                    IsDirty = true;
                    Regex regex = new Regex("@" + searchEntry + @"([[\] \n\W]|$)", RegexOptions.None);
                    Regex rx = new Regex(searchEntry, RegexOptions.None);
                    for (int m = start; m < messages.Count; m++)
                    {
                        ReportEditorReference r = (ReportEditorReference)(object)messages[m].m_Reference;
                        // Both names get an '@' prefix if they lack one, so searchEntry "Speed"
                        // and newName "Rate" become "@Speed" and "@Rate".
                        string tag = searchEntry;
                        if (!tag.StartsWith('@'.ToString()))
                        {
                            tag = "@" + tag;
                        }
                        string newNameCopy = newName;
                        if (!newNameCopy.StartsWith('@'.ToString()))
                        {
                            newNameCopy = "@" + newNameCopy;
                        }
                        ReplaceAllInBlock(TextEditor.Document.Blocks.ElementAt(r.Line - 1), tag, newNameCopy);
                    }
                }
            }
            // dispatch is true when at least one of the three parts was rewritten.
            if (dispatch)
            {
                // Invoke on the current thread's dispatcher runs the handler synchronously before
                // the method returns.
                Dispatcher.CurrentDispatcher.Invoke(new Action(OnReferencesReplaced));
            }
            isChangeSuppressed = false;
            // Messages come back in the order Enable, Trigger, then document.
            return messages;
        }
    }
}
