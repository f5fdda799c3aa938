/*
 * Exports the tag translation table to a CSV file and keeps a spare row at the end of the table
 * grid. ExportCsv writes a version line, a settings block and one line per item from
 * Settings.Items. EnsureTrailingRow uses IsBlankItem and AddEmptyItem to add a new row to the
 * document after the grid's last row. RemoveBlankItems drops trailing rows that have no tags.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Memento;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using TunnelingEditor.Objects.Properties;
using WPFHelpers.MockHelper;

namespace TunnelingEditor
{
    /// <summary>
    /// Интерфейс по созданию таблиц трансляции преобразования тегов
    /// </summary>
    public partial class TunView : ScrollViewer, INotifyPropertyChanged
    {
        /// <summary>
        /// Сохранить содержимое таблицы, в csv файл
        /// </summary>
        void ExportCsv()
        {
            // Declared outside the try so that the finally block can close the file on both
            // success and failure.
            System.IO.StreamWriter writer = null;
            try
            {
                var dialog = new Microsoft.Win32.SaveFileDialog();
                dialog.Filter = string.Format(StringTable.ImportExport_BrowseFilter + "|*.csv", new object[] { });
                dialog.InitialDirectory = Paths.TunnelingPath;
                var result = dialog.ShowDialog();

                // A cancelled dialog writes nothing and leaves writer null.
                if (result.HasValue && result.Value)
                {
                    writer = new System.IO.StreamWriter(new System.IO.FileStream(dialog.FileName,
                                System.IO.FileMode.Create, System.IO.FileAccess.Write));

                    // Only the first character of the configured separator is used; an empty
                    // setting throws here and is reported through the catch block.
                    char sep = ProjectSettingsHandler.ExportSeparator[0];
                    //заголовок
                    writer.WriteLine("Quamelin Smartview version" + sep + ConfigSuite.Configuration.Version.PhiSuiteVersion);
                    // The embedded "\n" splits this call into two lines: a caption and the column
                    // names for the settings row that follows.
                    writer.WriteLine("Document Settings" + "\n" +
                                   "Enable" + sep + "Filter Left" + sep + "Filter Rigth" + sep);
                    writer.WriteLine(document.Enable + sep.ToString() + fromEditor.Name + sep.ToString() + toEditor.Name + "\r");
                    

                    var line = new StringLine(sep);
                    line.Add("From");
                    line.Add("Direction");
                    line.Add("To");

                    writer.WriteLine(line.ToString());

                    foreach (var item in this.Settings.Items)
                    {
                        line = new StringLine(sep);

                        // Semicolons inside a tag field become spaces, and an empty field is
                        // written as a single space, so every line keeps three fields.
                        if (item.TagLeft.Contains(";"))
                            line.Add(item.TagLeft.Replace(";", " "));
                        else
                            line.Add(string.IsNullOrEmpty(item.TagLeft) ? " " : item.TagLeft);

                        // Format "G" writes the enum member's name rather than its number when the
                        // value is defined.
                        line.Add(Enum.Format(item.Direction.GetType(), item.Direction, "G"));

                        if (item.TagRight.Contains(";"))
                            line.Add(item.TagRight.Replace(";", " "));
                        else
                            line.Add(string.IsNullOrEmpty(item.TagRight) ? " " : item.TagRight);

                        writer.WriteLine(line.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a dialog or I/O error, is shown to the user with the
                // exception text instead of being rethrown.
                Mock.notification.Show(Window.GetWindow(this), StringTable.Export_Message + ex.Message);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Количество доступных отмен
        /// </summary>
        public int UndoCount { get { return undoHistory.UndoCount; } }

        /// <summary>
        /// Количество доступных повторов отмены
        /// </summary>
        public int RedoCount { get { return undoHistory.RedoCount; } }

        /// <summary>
        /// Получить свойства для документа
        /// </summary>
        public IPropertyContainer getPropertyForDoc()
        {
            // The property container is created on first request and then reused.
            if (documentProperty == null)
                documentProperty = new TunDocProperty((TunDocument)Document);

            return documentProperty;
        }


        /// <summary>
        /// A new row is added when the grid is empty, or when IsBlankItem reports that the last row
        /// has a tag on either side.
        /// </summary>
        void EnsureTrailingRow(bool e = false)
        {
            if (dgTunItem.Items.Count != 0)
            {
                TunItem lastItem = dgTunItem.Items[dgTunItem.Items.Count - 1] as TunItem;

                if (IsBlankItem(lastItem))
                    AddEmptyItem(e);
            }
            else
                AddEmptyItem(e);
        }

        void AddEmptyItem(bool e = false)
        {
            var newItem = new TunItem();

            // ItemRow is taken before Add, so it equals the new item's index: with 3 items it gets
            // 3.
            newItem.ItemRow = document.Items.Count;
            document.Items.Add(newItem);

            // When e is set, the new item is also added to InternalItems.
            if (e && !document.InternalItems.Contains(newItem))
                document.InternalItems.Add(newItem);

            RegisterItemValidators(newItem);
        }

        void RemoveBlankItems()
        {
            int index = Settings.Items.Count - 1;
            System.Collections.Generic.List<int> blankRows = new System.Collections.Generic.List<int>();

            bool searching = true;
            // Walks back from the last item and stops at the first row with any tag text or parsed
            // tag; index 0 is never examined. Example: with 5 items where 3 and 4 are empty,
            // blankRows becomes [4, 3].
            for (; searching && index != 0 && Settings.Items.Count != 0; index--)
            {
                var item = Settings.Items[index];

                if (item.ParseLeftTagList.Count == 0
                    && item.ParseRightTagList.Count == 0
                    && string.IsNullOrEmpty(item.TagLeft)
                    && string.IsNullOrEmpty(item.TagRight))
                    blankRows.Add(index);
                else
                    searching = false;
            }

            ((TunDocument)Document).IsOpening = true;
            // Indexes are removed in descending order, so each removal leaves the remaining
            // indexes valid; the document's IsOpening flag is set around the removal.
            foreach (var row in blankRows)
            {
                Settings.RemoveItemAt(row);
            }
            ((TunDocument)Document).IsOpening = false;
        }

        bool IsBlankItem(TunItem item)
        {
            bool result;
            // Returns true when either tag string is non-empty, and false for null or for a row
            // with both sides empty.
            if (item == null)
            {
                result = false;
                return result;
            }
            if (string.IsNullOrEmpty(item.TagLeft))
                if (string.IsNullOrEmpty(item.TagRight))
                    result = false;
                else
                    result = true;
            else
                result = true;

            return result;
        }
    }
}
