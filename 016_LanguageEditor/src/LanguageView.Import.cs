using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using WPFHelpers;
using Kernel.Helpers;
using LanguageEditor.ApplicationLanguageUndo;
using LanguageEditor.GridItemInsertionUndo;
using LanguageEditor.GridRowRemovalUndo;
using LanguageEditor.IsLanguageEnabledUndo;
using Memento;
using Microsoft.Win32;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;

namespace LanguageEditor
{
    /// <summary>
    /// Interaktionslogik für LanguageView.xaml
    /// </summary>
    public partial class LanguageView : IView, ISelectable
    {
        #region Private Methods

        /// <summary>
        /// The Languages are imported from a csv file.
        /// </summary>
        private void ImportLanguages()
        {
            StreamReader sr = null;
            try
            {
                // Import is refused while the document has unsaved changes.
                if (languageDocument.IsDirty)
                {
                    CustomMessageBox.Show(StringTable.Language_ImportIsDirty, StringTable.Language,
                                          MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                Boolean ok = false;
                // ok decides whether values already present are overwritten. The question is only
                // asked when the first language's first item has a non-empty value. Otherwise ok
                // stays false and only keys not yet present are added. The answer is taken before
                // the file dialog opens.
                if (languageDocument.Languages.Count > 0 && languageDocument.Languages[0].Items.Count > 0 &&
                    !String.IsNullOrEmpty(languageDocument.Languages[0].Items[0].Value))
                    ok = CustomMessageBox.Show(StringTable.Language_ImportOverwrite, StringTable.Language,
                                            MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;

                OpenFileDialog dlg = new OpenFileDialog
                                     {Filter = String.Format("{0}|*.csv", StringTable.ImportExport_BrowseFilter)};

                dlg.InitialDirectory = Kernel.Helpers.Paths.LanaguagePath;

                Boolean? result = dlg.ShowDialog();
                if (result != true)
                    return;

                // The reader is closed in the finally block, so the early returns below also
                // release the file.
                sr = new StreamReader(new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read));

                String line = sr.ReadLine();
                Int32 lineNumber = 0;

                List<String> names = languageDocument.LanguagesNames;
                List<Language> newLanguages = new List<Language>();
                List<Language> columnLanguages = new List<Language>();

                // Groups every change made by the import into a single undo step.
                undoHistory.BeginCompoundDo();

                while (line != null)
                {
                    if (lineNumber == 0)
                    {
                        // Fields are split on the first character of ExportSeparator; element 1 of
                        // the header line carries the file version.
                        StringLine versionLine = new StringLine(line, ProjectSettingsHandler.ExportSeparator[0]);

                        ConfigSuite.Configuration.Version v = new ConfigSuite.Configuration.Version();
                        if (!v.CanImportFile(versionLine.GetElement(1)))
                        {
                            CustomMessageBox.Show(StringTable.ImportFailed_Version, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                            undoHistory.EndCompoundDo();
                            return;
                        }
                    }
                    else
                    {
                        StringLine strLine = new StringLine(line, ProjectSettingsHandler.ExportSeparator[0]);
                        String key = null;

                        for (Int32 i = 0; i < strLine.Count; i++)
                        {
                            var element = strLine.GetElement(i);
                            if (lineNumber == 1)
                            {
                                // columnLanguages gets one entry per header column so that data
                                // columns can be matched to it by index. A null entry means that
                                // column receives no values.
                                if (element == null)
                                {
                                    columnLanguages.Add(null);
                                    continue;
                                }

                                // A known name reuses the document's Language and an unknown name
                                // gets a new one from CreateLanguage. Either way newLanguages
                                // collects every language named in the header.
                                if (names.Contains(element))
                                {
                                    Language lg = languageDocument.GetLanguage(element);
                                    if (lg != null)
                                        newLanguages.Add(lg);
                                    columnLanguages.Add(lg);
                                }
                                else
                                {
                                    newLanguages.Add(CreateLanguage(element, "", false));
                                    columnLanguages.Add(newLanguages[newLanguages.Count - 1]);
                                }
                            }
                            else
                            {
                                // Column 0 sets the key for the whole row. For example, a row
                                // "Greeting;Hallo" with columnLanguages [null, German] skips
                                // column 0 and then adds or updates German's "Greeting" item with
                                // "Hallo".
                                if (i == 0)
                                    key = element;

                                // Columns past the header's width or without a language are
                                // ignored.
                                if (i >= columnLanguages.Count || columnLanguages[i] == null)
                                    continue;

                                // A key the language lacks is always added; an existing item is
                                // only changed when the user agreed to overwrite.
                                LanguageItem li = columnLanguages[i].Items.Find(x => x.Key == key);
                                if (li == null)
                                    columnLanguages[i].Items.Add(new LanguageItem(key, element));
                                else if (ok)
                                    li.Value = element;
                            }
                        }
                    }

                    line = sr.ReadLine();
                    lineNumber++;
                }

                // A header that produced no languages ends the import here.
                if (newLanguages.Count <= 0)
                    return;

                // Existing languages whose names do not occur in the file are matched by name and
                // collected here.
                List<Language> missingLanguages = new List<Language>();
                foreach (var language in languageDocument.Languages)
                {
                    if (newLanguages.Find(x => x.Name == language.Name) == null)
                        missingLanguages.Add(language);
                }

                // Keys come from the first header language. Each missing language gets an empty
                // item for every such key it lacks, so all languages share that key set.
                foreach (var item in newLanguages[0].Items)
                {
                    foreach (var language in missingLanguages)
                    {
                        if (language.Items.Find(x => x.Key == item.Key) == null)
                            language.Items.Add(new LanguageItem(item.Key));
                    }
                }

                // Rebuilds the grid rows from the updated languages.
                LoadGridItems(true);

                // With no application language set yet, the first language in the document becomes
                // it.
                if (String.IsNullOrEmpty(languageDocument.ApplicationLanguage) && languageDocument.Languages.Count > 0)
                    languageDocument.ApplicationLanguage = languageDocument.Languages[0].Name;

                OnPropertyChanged("Document");

                undoHistory.EndCompoundDo();
                // Marking the document dirty makes the import count as an unsaved change.
                languageDocument.IsDirty = true;
            }
            catch (Exception ex)
            {
                // Any failure, including file access or parsing errors, is shown to the user
                // instead of propagating.
                CustomMessageBox.Show(ex.Message, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

        private void EnableLanguageToggle()
        {
            // The memento records the document's position in openDocuments and the current enabled
            // flag.
            AddToHistory(new IsLanguageEnabledMemento(openDocuments.IndexOf(Document),
                                                      languageDocument.IsLanguageEnabled));
        }

        private void SetApplicationLanguage()
        {
            // The memento records the document's position and the application language currently
            // set.
            AddToHistory(new ApplicationLanguageMemento(openDocuments.IndexOf(Document),
                                                        languageDocument.ApplicationLanguage));
        }

        private void MoveLanguageRow(LanguagesDataGridItem lgdgi)
        {
            // Records the row's current index in gridItems together with the row item itself.
            AddToHistory(new GridItemInsertionMemento(openDocuments.IndexOf(gridLanguages),
                                                      gridItems.IndexOf(lgdgi), lgdgi));
        }

        private void RemoveLanguageRow(LanguagesDataGridItem lgdgi)
        {
            // Only the row's index in gridItems is recorded for the removal.
            AddToHistory(new GridRowRemovalMemento(openDocuments.IndexOf(gridLanguages),
                                                   gridItems.IndexOf(lgdgi)));
        }

        #endregion
    }
}
