/*
 * Moves the view to a reported problem location, keeps the group pickers in step when a group is
 * renamed, and imports tunneling items from a CSV file. Highlight uses the reference's Flag and
 * info text to choose what to do: select text in a grid cell, or focus the enable expression.
 * ImportCsv skips the first three lines of the file and reads the next two as a version line and
 * an enable line. After one more line, which only opens a compound undo step, each remaining line
 * becomes an item, and all items added are undone together. A file that adds no item is logged as
 * an error, and any exception ends the undo step and shows a notification.
 */
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Editors.Controls;
using Kernel.Helpers;
using Kernel.Messages;
using Memento;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.MockHelper;

namespace TunnelingEditor
{
    /// <summary>
    /// Interaction logic for TunView.xaml
    /// </summary>
    public partial class TunView : ScrollViewer, INotifyPropertyChanged
    {
        #region Methods

        public void Highlight(EditorReference reference)
        {
            TunnelingEditorReference tunRef = reference as TunnelingEditorReference;
            if (tunRef != null)
            {
                // Flag set means the reference points into a grid row; otherwise it points at the
                // enable expression.
                if (tunRef.Flag)
                {
                    if (tunRef.Line > -1)
                    {
                        // The row is selected before its cell is looked up, and a row index of -1
                        // or below is ignored.
                        dgTunItem.SelectedIndex = tunRef.Line;
                        if (tunRef.GetReferenceInfo().Equals("Left Item"))
                        {
                            // The left tag is in grid column 1 and the right tag in column 3, so
                            // Column and Length select text inside that cell's ExpressionBox.
                            DataGridCell cell = Mock.GetCell(dgTunItem, tunRef.Line, 1);

                            if (cell != null)
                            {
                                ExpressionBox editor = Mock.FindVisualChild<ExpressionBox>(cell);

                                if (editor != null)
                                {
                                    editor.SelectText(tunRef.Column, tunRef.Length);
                                }
                            }
                        }
                        else if (tunRef.GetReferenceInfo().Equals("Right Item"))
                        {
                            DataGridCell cell = Mock.GetCell(dgTunItem, tunRef.Line, 3);

                            if (cell != null)
                            {
                                ExpressionBox editor = Mock.FindVisualChild<ExpressionBox>(cell);

                                if (editor != null)
                                {
                                    editor.SelectText(tunRef.Column, tunRef.Length);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (tunRef.GetReferenceInfo().Equals("Enable"))
                    {
                        BControl.FocusTagExpression();
                    }
                }
            }
        }

        public void updateFromTo(string oldName, string newName)
        {
            // Each picker's group list is reloaded before the new name is assigned, so the
            // selection is set against the refreshed list; a name matching neither picker changes
            // nothing.
            if (oldName == GroupFrom)
            {
                FromGroups = TunDocument.GetGroupsNames();

                RaisePropertyChanged("FromGroups");
                GroupFrom = newName;
            }
            if (oldName == GroupTo)
            {
                ToGroups = TunDocument.GetGroupsNames();

                RaisePropertyChanged("ToGroups");
                GroupTo = newName;
            }
        }
        #endregion Methods

        private void ImportCsv()
        {
            StreamReader parser = null;
            bool read = false;
            bool imported = false;
            bool? result;
            string line = null;
            // Appended to the failure log message; it stays empty unless the version check rejects
            // the file.
            string failReason = "";

            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = string.Format($"{StringTable.ImportExport_BrowseFilter}|*.csv");
                ofd.InitialDirectory = Paths.TunnelingPath;

                result = ofd.ShowDialog();

                if (result.HasValue && result.Value)
                {
                    parser = new StreamReader(new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read));

                    // The first line is read here, and the loop then reads up to three more, so
                    // the first three lines of the file are skipped and line holds the fourth. For
                    // a one-line file, read is still set but line ends null.
                    line = parser.ReadLine();

                    int count = 0;

                    while (line != null && count < 3)
                    {
                        line = parser.ReadLine();
                        read = true;

                        count++;
                    }
                }

                if (read)
                {
                    int i = 0;
                    StringLine strline;
                    // Only the part after the last backslash is kept, for the failure message.
                    string file = ofd.FileName.Split('\\').Last();
                    bool bfirst;

                    MessageData messageData;

                    while (line != null)
                    {
                        if (i == 0)
                        {
                            // Only the first character of the configured export separator is used
                            // to split fields.
                            strline = new StringLine(line, ProjectSettingsHandler.ExportSeparator[0]);
                            
                            ConfigSuite.Configuration.Version v = new ConfigSuite.Configuration.Version();

                            // Field 1 of the first data line holds the version; a rejected file
                            // ends the loop with line set to null and adds no items.
                            if (!v.CanImportFile(strline.GetElement(1)))
                            {
                                line = null;
                                failReason = ". " + StringTable.ImportFailed_Version;
                                break;
                            }
                        }
                        else if (i == 1)
                        {
                            document.Enable = new StringLine(line, ProjectSettingsHandler.ExportSeparator[0]).GetElement(0).ToString();
                        }
                        else if (i == 2)
                        {
                            // The content of this line is not used; it only opens the compound
                            // step that groups every item added below into one undo.
                            undoHistory.BeginCompoundDo();
                        }
                        else
                        {
                            TunItem t = new TunItem();

                            strline = new StringLine(line, ProjectSettingsHandler.ExportSeparator[0]);

                            // The blank marker text in a tag field is stored as an empty tag.
                            t.TagLeft = strline.GetElement(0).Equals(StringTable.BlankDotDot) ? "" : strline.GetElement(0);

                            // Parsing ignores case, so "left" matches a member named Left; an
                            // unknown value throws and goes to the catch.
                            t.Direction = (TunDirection)Enum.Parse(typeof(TunDirection), strline.GetElement(1),true);

                            t.TagRight = strline.GetElement(2).Equals(StringTable.BlankDotDot) ? "" : strline.GetElement(2);

                            if (!t.IsBlankItem)
                            {
                                bfirst = false;

                                foreach (TunItem item in Settings.Items)
                                {
                                    // An item counts as a duplicate when both tags match, whatever
                                    // its direction, and duplicates are skipped.
                                    if (item.TagLeft.Equals(t.TagLeft) && item.TagRight.Equals(t.TagRight))
                                    {
                                        bfirst = true;
                                        break;
                                    }
                                };

                                if (!bfirst)
                                {
                                    // When the last item is a blank row, the new item is inserted
                                    // at index InternalItems.Count - 1 instead of being appended.
                                    if (Settings.Items[Settings.Items.Count - 1].IsBlankItem)
                                    {
                                        Settings.Items.Insert(Settings.InternalItems.Count - 1, t);
                                    }
                                    else
                                        Settings.Items.Add(t);

                                    imported = true;
                                }
                            }
                        }
                        i++;

                        line = parser.ReadLine();
                    }

                    // line is null at end of file and also after a version rejection.
                    if (line == null) undoHistory.EndCompoundDo();

                    // This also happens when every item line was blank or a duplicate.
                    if (!imported)
                    {
                        messageData = new MessageData(string.Format(StringTable.Tun_ImportFail, file) + failReason, Document.Name, null, Document.Path);
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, messageData);
                    }

                }
            }
            catch (Exception ex)
            {
                // The compound undo step is closed here too, so the items added before the failure
                // stay grouped as one undo.
                undoHistory.EndCompoundDo();
                WPFHelpers.MockHelper.Mock.notification.Show(Window.GetWindow(this), StringTable.Import_ErrorMessage + ex.Message);
            }
            finally
            {
                // The reader is closed on success, on failure and on a cancelled dialog alike.
                if (parser != null)
                {
                    parser.Close();
                } 
            }
        }
    }
}
