/*
 * Pastes clipboard text into the tag grid dgTags, starting from each selected cell. The text is
 * split on tabs into columns and on line breaks into rows. PasteTabbedRow spreads one row across
 * consecutive columns, and PasteCell writes one value into GroupTags, where only column 0
 * (TagName) is stored. All writes of one paste happen between undoHistory.BeginCompoundDo and
 * EndCompoundDo.
 */
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Data.Common;
using System;
using System.Collections.Generic;
using Memento;
using WPFHelpers;
using Windows;

namespace TagsGroupEditor
{
    /// <summary>
    /// Interaction logic for TagsGroup.xaml
    /// </summary>
    public partial class TagsGroupView : ContentControl, INotifyPropertyChanged
    {
         /// <summary>
        /// Вставить значение из буфера обмена
        /// </summary>
        public void Paste()
        {
            if (!Clipboard.ContainsText())
                return;
            string? data = Clipboard.GetData(DataFormats.UnicodeText).ToString();
            // A single trailing line break is removed, so "abc\r\n" becomes "abc" and takes the
            // single-value path below instead of the multi-line one.
            if (data.EndsWith("\r\n")) data = data.Remove(data.LastIndexOf("\r\n"), "\r\n".Length);
            // Counts tab-separated fields across the whole text, including every line; this count
            // decides below whether pasting stops after the first selected cell.
            int count = data.Split('\t').ToList().Count;
            undoHistory.BeginCompoundDo();
            foreach (DataGridCellInfo cell in dgTags.SelectedCells)
            {
                int row = dgTags.Items.IndexOf(cell.Item);
                int column = dgTags.Columns.IndexOf(cell.Column);

                if (data.Contains("\r\n"))
                {
                    if (data.Contains('\t'))
                    {
                        // Splitting on '\r' and '\n' separately leaves an empty piece between each
                        // pair, and RemoveAll drops those pieces along with blank lines.
                        List<string> lines = data.Split('\r', '\n').ToList();
                        lines.RemoveAll(string.IsNullOrEmpty);

                        foreach (string? line in lines)
                        {
                            PasteTabbedRow(row, column, line);
                            row++;
                        }
                    }
                    else
                    {
                        // Reads the clipboard again, so the trailing break removed earlier comes
                        // back, but its empty pieces are removed on the next line.
                        List<string> lines = Clipboard.GetText().Split('\r', '\n').ToList();
                        lines.RemoveAll(string.IsNullOrEmpty);

                        foreach (string? line in lines)
                        {
                            if (row < GroupTags.Count) //если строк в буфере обмена больше, чем строк в таблице- не пишем.
                            {
                                PasteCell(row, column, line);
                                row++;
                            }
                        }
                    }
                }
                else if (data.Contains('\t'))
                {
                    PasteTabbedRow(row, column, data);
                }
                else //если данные из буфера обмена не содержат \t
                {
                    PasteCell(row, column, data);
                }

                // With columnCount 2, "a\tb" gives count 2 and stops after the first selected
                // cell, while a single value "x" (count 1) is written into every selected cell.
                if (count >= columnCount)
                    break;
            }
            undoHistory.EndCompoundDo();
        }
        /// <summary>
        /// Вставить строку со значениями, разделёнными табуляцией
        /// </summary>
        /// <param name="Row">Номер строки</param>
        /// <param name="Column">Номер начального столбца</param>
        /// <param name="item">Строка для вставки</param>
        void PasteTabbedRow(int Row, int Column, string item)
        {
            foreach (string value in item.Split('\t').ToList())
            {
                // Values past the last column are dropped: starting at column 1 with columnCount
                // 2, "a\tb\tc" writes only "a".
                if (Column < columnCount)
                {
                    PasteCell(Row, Column, value);
                    Column++;
                }
            }
        }
        /// <summary>
        /// Вставить данные в ячейку
        /// </summary>
        /// <param name="Row">Номер строки</param>
        /// <param name="Column">Номер столбца</param>
        /// <param name="item">Значение для вставки</param>
        void PasteCell(int Row, int Column, string item)
        {
            // Rows outside GroupTags are ignored, so pasted lines running past the table end are
            // dropped.
            if (Row >= 0)
                if (GroupTags.Count > Row)
                {
                    TagsGroupItem? Tag = GroupTags[Row];
                    // Only column 0 is stored; any other column index leaves the tag unchanged.
                    switch (Column)
                    {
                        case 0:
                            Tag.TagName = item;
                            break;

                    }
                }
        }
    }
}
