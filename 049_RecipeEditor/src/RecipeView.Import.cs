/*
 * Covers the recipe view's CSV import of tag names, a duplicate-tag check for smart items, and
 * undo/redo. The import reads the file line by line: the first line carries a version that must be
 * importable, the second line is skipped, the third applies the recipe settings, and every later
 * line is treated as a tag name to add. The first tag added pushes an items memento, so an import
 * can be undone. Undo and Redo peek at the next memento before changing the history, so they can
 * restore the view afterwards.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Microsoft.Win32;

using RecipeEditor.Mementos;
using Kernel.Messages;
using Kernel.Helpers;

namespace RecipeEditor
{
    public partial class RecipeView : ScrollViewer, IView
    {
        /// <summary>
        /// Imports recipe from a csv file
        /// </summary>
        void ImportCsvRecipes()
        {
            // Declared outside the try so that the finally block can close it when reading or
            // parsing throws.
            StreamReader reader = null;
            try
            {
                // Only the first character of this setting is used to split lines.
                var separator = ProjectSettingsHandler.ExportSeparator;

                var openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = string.Format(StringTable.ImportExport_BrowseFilter + "|*.csv");
                openFileDialog.InitialDirectory = Paths.RecipePath;
                // ShowDialog returns a nullable bool, and Value is true only when the user
                // confirmed a file.
                if (openFileDialog.ShowDialog().Value)
                {
                    reader = new StreamReader(new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read));
                    string line = reader.ReadLine();
                    bool successfulImport = false;
                    string message = "";
                    int lineIndex = 0;

                    while (line != null)
                    {
                        if (lineIndex == 0)
                        {
                            var header = new StringLine(line, separator[0]);
                            // Element 1 of the header line holds the file's version. When it is
                            // rejected, line is set to null to end the loop, and the version
                            // reason is added to the failure message.
                            if (new ConfigSuite.Configuration.Version().CanImportFile(header.GetElement(1)))
                            {
                                // The line after the header is read and discarded. lineIndex jumps
                                // to 2 so that the next pass parses the settings line.
                                reader.ReadLine();
                                line = reader.ReadLine();
                                lineIndex += 2;
                            }
                            else
                            {
                                //Wrong version
                                line = null;
                                message = ". " + StringTable.ImportFailed_Version;
                            }
                        }
                        else if (lineIndex == 2)
                        {
                            //Recipe settings
                            var settings = new StringLine(line, ProjectSettingsHandler.ExportSeparator[0]);
                            // Settings columns: 0 recipe path, 1 type, 2 save mode text, 3 save
                            // trigger tag, 4 load trigger tag.
                            recipeDocument.RecipePath = settings.GetElement(0).ToString();
                            cbType.SelectedItem = settings.GetElement(1).ToString();
                            // The save mode is matched by the text content of the combo items.
                            // When no item matches, the current selection stays.
                            var saveModeItem = cBoxSaveMode.Items.OfType<ContentControl>().FirstOrDefault(i => Convert.ToString(i.Content) == settings.GetElement(2).ToString());
                            if (saveModeItem != null)
                                cBoxSaveMode.SelectedItem = saveModeItem;
                            tpTriggerSave.NameTag = settings.GetElement(3).ToString();
                            tpTriggerLoad.NameTag = settings.GetElement(4).ToString();
                            line = reader.ReadLine();
                            // lineIndex becomes 3 and never changes again, so every later line
                            // falls through to the tag branches below.
                            lineIndex++;
                        }
                        else if (line == "Tag Name")
                        {
                            line = reader.ReadLine();
                        }
                        else if (RecipeItems.FirstOrDefault(ri => ri.TagName == line) != null)
                        {
                            line = reader.ReadLine();
                        }
                        else
                        {
                            //Populate recipe
                            if (!successfulImport)
                                PushItemsMemento();

                            // The memento is pushed only before the first tag is written, so the
                            // whole import is undone in one step. An existing item with an empty
                            // tag is reused before any new item is appended.
                            var emptyItem = RecipeItems.FirstOrDefault(ri => string.IsNullOrEmpty(ri.TagName));
                            if (emptyItem != null)
                            {
                                emptyItem.TagName = line;
                            }
                            else
                            {
                                var recipeItem = new RcpItem(line);
                                RecipeItems.Add(recipeItem);
                            }
                            successfulImport = true;
                            line = reader.ReadLine();
                        }
                    }
                    reader.Close();

                    if (successfulImport)
                    {
                        // After a successful import, a blank item is appended at the end of the
                        // list.
                        RecipeItems.Add(new RcpItem());
                        Document.IsDirty = true;
                        return;
                    }
                    else
                    {
                        // Only the part after the last backslash is shown in the log.
                        var fileName = openFileDialog.FileName.Split('\\').Last();

                        //Log error
                        MessageData msg = new MessageData(string.Format(StringTable.Recipe_ImportFail, fileName) +
                            message, Document.Name, null, Document.Path);
                        // Reached when no new tag was added, including when every tag already
                        // existed. The settings from the third line have already been applied by
                        // then. The message carries the version suffix only when the header check
                        // failed.
                        Logger.Log(LogLevel.MessageSeverity.Warning, msg);
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                //Log error
                MessageData msg = new MessageData(string.Format(StringTable.Import_ErrorMessage, e.Message), Document.Name, e);
                Logger.Log(LogLevel.MessageSeverity.Warning, msg);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Checks is there is more than one items with the same name in SmartItemCollection
        /// </summary>
        bool ValidateSmartItemNames()
        {
            // Only type index 1 is checked. Any other type always passes.
            if (recipeDocument.TypeIndex == 1)
            {
                foreach (var e in recipeDocument.SmartConfig.SmartItems)
                {
                    // The first tag found with copies marks all of its items as not unique, logs
                    // one error and returns. For example, tags X, X, Y, Y flag only the two X
                    // items.
                    if (recipeDocument.SmartConfig.SmartItems.Count(i => i.Tag == e.Tag) > 1)
                    {
                        var duplicates = recipeDocument.SmartConfig.SmartItems.Where(i => i.Tag == e.Tag).ToList();
                        foreach (var duplicate in duplicates)
                        {
                            duplicate.IsUnique = false;
                        }
                        Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(StringTable.Recipe_Error_SameName, recipeDocument.Name));
                        return false;
                    }
                }
            }
            return true;
        }

        #region Undo and Redo

        /// <summary>
        /// How many undoable operations are currently available
        /// </summary>
        public int UndoCount
        {
            get
            {
                return undoRedoHistory.UndoCount;
            }
        }

        /// <summary>
        /// How many redoable operations are currently available
        /// </summary>
        public int RedoCount
        {
            get
            {
                return undoRedoHistory.RedoCount;
            }
        }

        /// <summary>
        /// Performs an undo operation
        /// </summary>
        public void Undo()
        {
            if (undoRedoHistory.CanUndo)
            {
                // The memento is read before Undo moves it to the redo side. For a non-empty
                // compound, its first child is used for restoring.
                var memento = undoRedoHistory.PeekUndo();
                if (memento is RecipeCompoundMemento<ArrayList>)
                {
                    if (((RecipeCompoundMemento<ArrayList>)memento).Size > 0)
                        memento = ((RecipeCompoundMemento<ArrayList>)memento).PeekAt(0);
                }
                undoRedoHistory.Undo();
                // Undo leaves the dirty state to the history, while Redo at 216 always marks the
                // document dirty.
                undoRedoHistory.ClearIsDirty(recipeDocument);

                // The view is restored only after the history has been updated.
                RestoreMemento(memento as RecipeMemento);
            }
        }

        /// <summary>
        /// Performs a redo operation
        /// </summary>
        public void Redo()
        {
            if (undoRedoHistory.CanRedo)
            {
                var memento = undoRedoHistory.PeekRedo();
                if (memento is RecipeCompoundMemento<ArrayList>)
                {
                    if (((RecipeCompoundMemento<ArrayList>)memento).Size > 0)
                        memento = ((RecipeCompoundMemento<ArrayList>)memento).PeekAt(0);
                }
                undoRedoHistory.Redo();
                Document.IsDirty = true;

                RestoreMemento(memento as RecipeMemento);
            }
        }
        #endregion
    }
}
