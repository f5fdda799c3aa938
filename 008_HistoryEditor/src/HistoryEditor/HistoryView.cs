/*
 * Lets a view edit a list of history items and move them to and from separator-delimited text.
 * Saving is gated by CanSave, which runs its conflict checks in a fixed order and stops at the
 * first that fails. New rows copy their settings from Document.DefaultItem, are recorded for undo,
 * and get change handlers attached. Export writes the default settings row and then one line per
 * named tag. ParseHistoryItem and CreateTagItem read that same column layout back into items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using Memento;
using Microsoft.Win32;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;

namespace HistoryEditor
{
  /// <summary>
  /// Interaction logic for HistoryView.xaml
  /// </summary>
  public partial class HistoryView : ScrollViewer
  {
    public bool CanSave()
    {
      // With no list, an empty list, or a single row with no tag name, there is nothing that can
      // conflict, so saving is allowed.
      if (historyItems != null)
      {
        if (historyItems.Count == 0)
        {
          return true;
        }

        if (historyItems.Count == 1 && string.IsNullOrEmpty(historyItems[0].TagName))
        {
          return true;
        }

        // The checks run in this order and the first one that fails wins: it shows a warning, logs
        // an error against the document and blocks the save.
        if (HasMatchingTableDocument())
        {
          CustomMessageBox.Show(StringTable.HistoryView_DuplicatedTableName, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
          Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(StringTable.HistoryView_DuplicatedTags, Document.FullNameDocument, Document.GetEditorReference()));
          return false;
        }

        if (IsReady())
        {
          CustomMessageBox.Show(StringTable.HistoryView_DuplicatedTags, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
          Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(StringTable.HistoryView_DuplicatedTags, Document.FullNameDocument, Document.GetEditorReference()));
          return false;
        }

        if (HasSharedTags())
        {
          CustomMessageBox.Show(StringTable.Hist_Error_SameName, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
          Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(StringTable.Hist_Error_SameName, Document.FullNameDocument, Document.GetEditorReference()));
          return false;
        }
      }

      return true;
    }

    private static string GetLastPathSegment(object obj)
    {
      // The argument must be a string, or the cast throws. "a/b/c" gives "c", "abc" comes back
      // unchanged, and "a/" gives an empty string.
      if (!((string)obj).Contains('/'))
      {
        return (string)obj;
      }

      return ((string)obj).Split('/').Last();
    }

    private void InsertHistory()
    {
      // Creates the list on first use, so an insert works before any items have been loaded.
      if (historyItems == null)
      {
        historyItems = new ObservableCollection<HistoryItem>();
      }

      HistoryItem newItem = new HistoryItem();
      newItem.IsNew = true;
      // The new row inherits every storage setting from the document's default item; its TagName
      // is left unset.
      newItem.NeverDeleteHistory = Document.DefaultItem.NeverDeleteHistory;
      newItem.SaveToDisk = true;
      newItem.DaysToKeep = Document.DefaultItem.DaysToKeep;
      newItem.IsOnTagChanged = Document.DefaultItem.IsOnTagChanged;
      newItem.IsTimeFrequency = Document.DefaultItem.IsTimeFrequency;
      newItem.IsTrigger = Document.DefaultItem.IsTrigger;
      newItem.SaveTrigger = Document.DefaultItem.SaveTrigger;
      newItem.TimeFrequency = Document.DefaultItem.TimeFrequency;
      newItem.HistoryType = Document.DefaultItem.HistoryType;
      newItem.DatabaseConnection = Document.DefaultItem.DatabaseConnection;
      HistoryItems.Add(newItem);
      Document.IsDirty = true;
      // The undo record holds the grid's position in _controlArray, which tells undo which control
      // the insert belongs to.
      undoRedoHistory.Do(new InsertItemCommand(_controlArray.IndexOf(dgHistoryItems), newItem));
      // Handlers are attached after the add, so later edits to the row raise change notifications
      // and can be undone.
      newItem.RegisterOnPropertyChanged(Document_PropertyChanged);
      newItem.RegisterOnPropertyChanging(OnHistoryPropertyChanging);
    }

    private void AttachHistoryItem(HistoryItem item, bool newItem)
    {
      // Unlike InsertHistory, no undo record is made and Document is not marked dirty. This suits
      // loading existing items.
      historyItems.Add(item);
      item.IsNew = newItem;
      item.RegisterOnPropertyChanged(Document_PropertyChanged);
      item.RegisterOnPropertyChanging(OnHistoryPropertyChanging);
    }

    private void ExportHistory()
    {
      try
      {
        string separator = ProjectSettingsHandler.ExportSeparator;
        FileDialog dialog = new SaveFileDialog();
        dialog.Filter = string.Format(StringTable.ImportExport_BrowseFilter + "|*.csv");
        dialog.InitialDirectory = Paths.HistoryPath;
        bool? result = dialog.ShowDialog();
        // A cancelled or closed dialog returns here before any file is created.
        if (result != true)
        {
          return;
        }

        StreamWriter writer = new StreamWriter(new FileStream(dialog.FileName, FileMode.Create, FileAccess.Write));
        writer.WriteLine("Quamelin Smartview version" + separator + ConfigSuite.Configuration.Version.PhiSuiteVersion);
        writer.WriteLine(string.Concat(new string[]
        {
          "NeverDeleteHistory", separator, "SaveToDisk", separator, "DaysToKeep", separator, "IsOnTagChanged", separator,
          "IsTimeFrequency", separator, "IsTrigger", separator, "SaveTrigger", separator, "TimeFrequency", separator,
          "EnableSave", separator, "Type", separator, "Connection Item", separator, "Timespan Formatted Type", separator,
          "Timespan Format", separator, "Table Type", separator, "Table Name", separator, "Store Quality"
        }));

        HistoryItem defaultItem = Document.DefaultItem;
        if (defaultItem != null)
        {
          // The settings row uses the same column order as the header above, and ParseHistoryItem
          // reads it by those indices. If there is no default item, this row is left out and the
          // tag section follows the header directly.
          writer.WriteLine(string.Concat(new string[]
          {
            defaultItem.NeverDeleteHistory.ToString(), separator,
            defaultItem.SaveToDisk.ToString(), separator,
            defaultItem.DaysToKeep.ToString(), separator,
            defaultItem.IsOnTagChanged.ToString(), separator,
            defaultItem.IsTimeFrequency.ToString(), separator,
            defaultItem.IsTrigger.ToString(), separator,
            document.Trigger, separator,
            defaultItem.TimeFrequency, separator,
            document.Enable, separator,
            defaultItem.HistoryType.ToString(), separator,
            defaultItem.DatabaseConnection, separator,
            defaultItem.TsFormatTypeIndex.ToString(), separator,
            defaultItem.TsFormatIndex.ToString(), separator,
            document.TableType.ToString(), separator,
            document.TableName, separator,
            document.StoreQuality.ToString()
          }));
        }

        writer.WriteLine("Tags");
        writer.WriteLine("TagName" + separator + "DeadBand");
        using (IEnumerator<HistoryItem> tagEnumerator = document.Items.GetEnumerator())
        {
          while (tagEnumerator.MoveNext())
          {
            HistoryItem tag = tagEnumerator.Current;
            // Rows with an empty tag name are not written, so a placeholder row does not reach the
            // export.
            if (!string.IsNullOrEmpty(tag.TagName))
            {
              writer.WriteLine(tag.TagName + separator + tag.TagChangeDeadBand.ToString());
            }
          }
        }

        writer.Close();
      }
      catch (Exception ex)
      {
        // Failures from the dialog, the file or the formatting are logged rather than rethrown.
        MessageData msg = new MessageData(string.Format(StringTable.Export_Message, ex.Message), Document.Name, ex);
        Logger.Log(LogLevel.MessageSeverity.Error, msg);
      }
    }

    private HistoryItem ParseHistoryItem(StringLine line, HistoryDocument document)
    {
      // Columns follow the export layout: 0–7 and 9–12 are read, and column 8 is not. A malformed
      // boolean or integer makes Parse throw, and the exception reaches the caller. An empty
      // trigger becomes null and an empty frequency becomes "10".
      HistoryItem item = new HistoryItem
        {
          NeverDeleteHistory = bool.Parse(line.GetElement(0)),
          SaveToDisk = bool.Parse(line.GetElement(1)),
          DaysToKeep = int.Parse(line.GetElement(2)),
          IsOnTagChanged = bool.Parse(line.GetElement(3)),
          IsTimeFrequency = bool.Parse(line.GetElement(4)),
          IsTrigger = bool.Parse(line.GetElement(5)),
          SaveTrigger = line.GetElement(6) == "" ? null : line.GetElement(6),
          TimeFrequency = line.GetElement(7) == "" ? "10" : line.GetElement(7),
          HistoryType = int.Parse(line.GetElement(9)),
          DatabaseConnection = line.GetElement(10),
          TsFormatTypeIndex = line.GetElementInt(11),
          TsFormatIndex = line.GetElementInt(12),
        };

      // Values starting with "@" are skipped here. A plain number that is zero or negative, such
      // as "0" or "-5", makes the item save on tag change with frequency "10". Text that is not a
      // number, such as "abc", is kept as it is.
      if (item.IsTimeFrequency && !item.TimeFrequency.StartsWith("@"))
      {
        double frequency;
        if (double.TryParse(item.TimeFrequency, out frequency) && frequency <= 0d)
        {
          item.IsOnTagChanged = true;
          item.IsTimeFrequency = false;
          item.TimeFrequency = "10";
        }
      }

      return item;
    }

    private HistoryItem CreateTagItem(StringLine line, HistoryDocument document)
    {
      // Each tag starts as a copy of the default item and then takes its name and deadband from
      // the TagName/DeadBand columns. A non-numeric deadband makes double.Parse throw.
      HistoryItem item = (HistoryItem)document.DefaultItem.Clone();
      item.TagName = line.GetElement(0);
      item.TagChangeDeadBand = double.Parse(line.GetElement(1));
      return item;
    }
  }
}
