/*
 * Reads a recipe file into a throwaway RichTextBox, lets each non-empty smart item act on that
 * text through ApplySmartItem, and, when saving, writes the resulting text back to the file.
 * LoadSaveSmart turns the path into a file path: an '@' value is looked up as a tag, then the path
 * is resolved against Folder or the project path. The file is written through SaveTextWithMutex
 * under a mutex named after the path. Outcomes are reported through the loadResult and
 * saveSucceeded fields rather than return values, and SetAnchorBackgroundColor colours one token
 * of a line using a cached list of editor blocks.
 */
using System;
using System.Threading;
using System.Windows.Documents;
using System.IO;
using System.Windows.Controls;
using Kernel.Messages;
using System.Linq;
using ConfigSuite.Internationalization;
using RecipeEditor.Objects.Properties;
using System.Text;
using Kernel.Helpers;
using Editors;
using System.Windows.Media;
using System.Windows;
using ConfigSuite.ProjectSettings;
using Kernel.Tag;

namespace RecipeEditor
{
    public partial class RecipeDocument : AbstractDocument, IReferencedObject
    {
        #region Methodes

        public void SetAnchorBackgroundColor(int line, Brush color, int token, RichTextBox oEditor, bool isAnchoring = false)
        {
            // The block list is cached after the first call, so later calls see the line layout
            // from that moment; under unit tests it is rebuilt on every call.
            if (blocks == null || ProjectSettingsHandler.IsUnitTest)
                blocks = oEditor.Document.Blocks.ToList();    // Got the current disposition of lines

            if (line < 0 || line >= blocks.Count)
                return;

            // change the back color
            Block oLine = blocks[line];
            // As used below, index 2 selects the inline within the paragraph, index 0 is the
            // character offset inside it, and index 1 is the length of the token.
            int[] indexes = GetElementAt(oLine, token, true) as int[];
            if (indexes.Length < 1 || indexes[2] < 0)
                return;

            TextPointer startPos = ((Paragraph)oLine).Inlines.ElementAt(indexes[2]).ContentStart.
                GetPositionAtOffset(indexes[0]);

            TextPointer endPos = startPos.GetPositionAtOffset(indexes[1]);
            var range = new TextRange(startPos, endPos);
            // A range that is empty or only whitespace is left uncoloured.
            if (string.IsNullOrEmpty(range.Text.Trim()))
                return;

            range.ApplyPropertyValue(TextElement.BackgroundProperty, color);
        }

        public void LoadSaveSmart(bool isSave, string path = null)
        {
            try
            {
                loadResult = true;
                saveSucceeded = true;

                // A fresh editor is created on each call, with undo switched off so the edits made
                // by the smart items keep no undo history.
                editorBox = new RichTextBox();
                editorBox.IsUndoEnabled = false;
                editorBox.UndoLimit = 0;

                // A given path takes the place of the document's own recipe path.
                string recipePath = path ?? RecipePath;

                // A value starting with '@' names a tag, and the tag's string value becomes the
                // path; if no tag is found, the text is kept as it is.
                if (!string.IsNullOrEmpty(recipePath) && recipePath.StartsWith('@'))
                {
                    ITag iTag = TagManager.GetITag(recipePath);

                    if (iTag != null)
                        recipePath = iTag.Value.ValueString;
                }

                // Uri combining ignores the base when recipePath is already absolute; with base
                // "C:/proj/" and "r.txt" the result is "C:\proj\r.txt".
                if (IsRelativePath)
                    recipePath = new Uri(new Uri(Folder), recipePath).LocalPath;
                else
                    recipePath = new Uri(new Uri(Paths.ProjectPath), recipePath).LocalPath;

                // A missing file marks both load and save as failed before anything is read.
                if (!File.Exists(recipePath))
                {
                    loadResult = false;
                    saveSucceeded = false;
                    editorBox = null;
                    return;
                }

                // Read the recipe into the working editor
                TextRange range = null;
                try
                {
                    range = new TextRange(editorBox.Document.ContentStart, editorBox.Document.ContentEnd);
                    using (StreamReader reader = new StreamReader(recipePath, Encoding.Default))
                        range.Text = reader.ReadToEnd();
                }
                catch (Exception)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe,
                        string.Format(StringTable.RecipeView_SaveDocException, recipePath));
                    loadResult = false;
                    saveSucceeded = false;
                    editorBox = null;
                    return;
                }

                // Each item's anchors are passed as a separate list, and isSave tells the item
                // which direction to work in.
                foreach (SmartItem xSmart in SmartConfig.SmartItems)
                {
                    if (xSmart.IsEmpty())
                        continue;

                    ApplySmartItem(editorBox, xSmart, xSmart.Anchors.ToList(), isSave);
                }

                // range spans the whole document, so its text now includes every change made by
                // the smart items.
                if (isSave)
                {
                    // Write the smart inside the recipe
                    SaveTextWithMutex(recipePath, range.Text, editorBox);
                }

                range.ClearAllProperties();
                editorBox = null;
            }
            catch (Exception)
            {
                loadResult = false;
                saveSucceeded = false;
            }
        }

        private void SaveTextWithMutex(string path, string sText, RichTextBox editor)
        {
            Mutex mtx = null;
            try
            {
                bool createdNew;
                // The mutex is named after the path with backslashes turned into slashes, because
                // a backslash in a Windows mutex name marks a namespace prefix. It is requested as
                // owned when created, and otherwise the call waits for the current holder.
                mtx = new Mutex(true, path.Replace("\\", "/"), out createdNew);
                if (!createdNew)
                    mtx.WaitOne();

                File.WriteAllText(path, sText, Encoding.Default);
            }
            catch (Exception ex)
            {
                // Every write failure clears saveSucceeded, but only access-denied errors are
                // logged.
                saveSucceeded = false;
                if (ex is UnauthorizedAccessException)
                    Logger.Log(LogLevel.MessageSeverity.Warning, new MessageData(StringTable.Warning_NotAuthorizedAcess, Name, ex));
            }
            finally
            {
                // The mutex is released in finally, so a failed write does not keep other writers
                // of the same path waiting.
                if (mtx != null)
                {
                    mtx.ReleaseMutex();
                    mtx.Dispose();
                    mtx = null;
                }
            }
        }
        #endregion
    }
}
