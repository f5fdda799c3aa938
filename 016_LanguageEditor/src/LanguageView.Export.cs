/*
 * Exports the language table to a separator-delimited text file chosen in a save dialog. The file
 * gets a version line, then a header row of language names, then one row of values for each
 * non-empty grid item. Any exception is logged instead of rethrown, and the writer is closed in
 * the finally block.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Microsoft.Win32;
using System;
using System.IO;

namespace LanguageEditor
{
    public partial class LanguageView : IView
    {
        #region Import/Export

        private void ExportLanguages()
        {
            // Declared outside the try so the finally block can close it even when writing fails
            // part way.
            StreamWriter outputFile = null;
            try
            {
                SaveFileDialog dialog = new SaveFileDialog
                {
                    InitialDirectory = Paths.LanaguagePath,
                    Filter = string.Format(StringTable.ImportExport_BrowseFilter + "|*.csv")
                };
                bool? userAccepted = dialog.ShowDialog();
                // ShowDialog returns a nullable bool, and only an explicit true goes on, so a
                // cancel or a null result writes nothing.
                if (userAccepted == true)
                {
                    // FileMode.Create overwrites any existing file with the same name.
                    outputFile = new StreamWriter(new FileStream(dialog.FileName, FileMode.Create, FileAccess.Write));
                    // Only the first character of the configured separator is used, and an empty
                    // setting throws here, which is logged as an export error.
                    char separator = ProjectSettingsHandler.ExportSeparator[0];

                    // write version line to the file
                    outputFile.WriteLine("Quamelin Smartview version" + separator.ToString() + ConfigSuite.Configuration.Version.PhiSuiteVersion);

                    StringLine header = new StringLine(separator);

                    // add language names to the file
                    foreach (Language language in languageDocument.Languages)
                    {
                        header.Add(language.Name);
                    }

                    // write header to the file
                    outputFile.WriteLine(header.ToString());

                    // write data to the file
                    foreach (LanguagesDataGridItem item in gridItems)
                    {
                        // Empty items are skipped, so the file can have fewer data rows than the
                        // grid.
                        if (!item.IsEmpty())
                        {
                            StringLine line = new StringLine(separator);
                            foreach (LanguageDataGridItem languageItem in item.Languages)
                            {
                                line.Add(languageItem.Value);
                            }
                            outputFile.WriteLine(line.ToString());
                        }
                    }

                    // This success message is only reached once every row is written.
                    Logger.Log(LogLevel.MessageSeverity.Info, string.Format(StringTable.Languages_ExportSuccefully, dialog.FileName));
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, string.Format(StringTable.Languages_ExportError, e.Message));
            }
            finally
            {
                if (outputFile != null)
                {
                    // Closing flushes the buffered text, and without it the end of the file could
                    // be lost.
                    outputFile.Close();
                }
            }
        }

        #endregion
    }
}
