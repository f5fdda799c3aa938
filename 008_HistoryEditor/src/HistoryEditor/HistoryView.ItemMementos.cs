/*
 * Turns property-change notifications into undo/redo mementos. OnHistoryPropertyChanging matches
 * the changed property's name and calls a recorder, which reads the value at the time of the
 * notification and wraps it in a memento. Each memento finds its target by position in
 * _controlArray. Per-row properties also carry the item's row index in HistoryItems and are keyed
 * to dgHistoryItems, while item-wide settings are keyed to document.DefaultItem alone. Every
 * Record method ends in RecordMemento, which pushes onto undoRedoHistory and marks the document
 * dirty.
 */
using System.Windows.Controls;
using System.ComponentModel;
using App.Mementos.BoolExpression;
using App.Mementos.DaysToKeep;
using App.Mementos.DeadBand;
using App.Mementos.Frequency;
using App.Mementos.NeverDelete;
using App.Mementos.OnTagChanged;
using App.Mementos.SaveToDisk;
using App.Mementos.Tag;
using App.Mementos.TimeFrequency;
using App.Mementos.Trigger;

namespace HistoryEditor
{

  public partial class HistoryView : ScrollViewer
  {
    #region Event Handlers
    /// <summary>
    /// Narrows by name length, then by one distinguishing character, before the full string
    /// compare. For example, "TableName" and "TableType" both have length 9, and index 5 holds 'N'
    /// or 'T'. "IsTrigger" has 'g' at that index. Unlisted names, and lengths with no case, fall
    /// through and record nothing.
    /// </summary>
    private void OnHistoryPropertyChanging(object c, PropertyChangingEventArgs d)
    {
      var property = d.PropertyName;
      // A null name carries no property to match, so nothing is recorded.
      if (property == null) return;

      switch (property.Length)
      {
        case 6:
          // Enable ignores the sender and records from Document instead.
          if (property == "Enable") RecordEnable();
          break;

        case 7:
          // Index 1 tells "TagName" ('a') apart from "Trigger" ('r').
          switch (property[1])
          {
            case 'a':
              if (property == "TagName") RecordTagMemento((HistoryItem)c);
              break;

            case 'r':
              if (property == "Trigger") SaveTrigger();
              break;
          }
          break;

        case 9:
          switch (property[5])
          {
            case 'N':
              if (property == "TableName") SaveTableName();
              break;

            case 'T':
              if (property == "TableType") SaveTableType();
              break;

            case 'g':
              if (property == "IsTrigger") RecordIsTrigger((HistoryItem)c);
              break;
          }
          break;

        case 10:
          switch (property[0])
          {
            case 'D':
              if (property == "DaysToKeep") RecordDaysToKeep((HistoryItem)c);
              break;

            case 'S':
              if (property == "SaveToDisk") RecordSaveToDisk((HistoryItem)c);
              break;
          }
          break;

        case 11:
          if (property == "HistoryType") SaveHistoryType((HistoryItem)c);
          break;

        case 12:
          if (property == "StoreQuality") SaveStoreQuality();
          break;

        case 13:
          // Index 1 holds 'i' in "TimeFrequency" and 's' in "TsFormatIndex".
          switch (property[1])
          {
            case 'i':
              if (property == "TimeFrequency") RecordTimeFrequency((HistoryItem)c);
              break;

            case 's':
              if (property == "TsFormatIndex") SaveTsFormatIndex((HistoryItem)c);
              break;
          }
          break;

        case 14:
          if (property == "IsOnTagChanged") RecordIsOnTagChanged((HistoryItem)c);
          break;

        case 15:
          switch (property[0])
          {
            case 'I':
              if (property == "IsTimeFrequency") RecordIsTimeFrequency((HistoryItem)c);
              break;

            case 'S':
              // Uses an as-cast, so a sender of another type reaches SaveTsFormatted as null. The
              // direct casts elsewhere would throw InvalidCastException.
              if (property == "SaveTsFormatted") SaveTsFormatted(c as HistoryItem);
              break;
          }
          break;

        case 17:
          // Index 1 holds 'a' in "TagChangeDeadBand" and 's' in "TsFormatTypeIndex".
          switch (property[1])
          {
            case 'a':
              if (property == "TagChangeDeadBand") RecordTagChangeDeadBand((HistoryItem)c);
              break;

            case 's':
              if (property == "TsFormatTypeIndex") SaveTsFormatTypeIndex((HistoryItem)c);
              break;
          }
          break;

        case 18:
          switch (property[0])
          {
            case 'D':
              if (property == "DatabaseConnection") SaveDatabaseConnection((HistoryItem)c);
              break;

            case 'N':
              if (property == "NeverDeleteHistory") RecordNeverDelete((HistoryItem)c);
              break;
          }
          break;
      }
    }
    #endregion
    /// <summary>
    /// Per-row memento: it stores both the grid's slot in _controlArray and the item's row, so undo
    /// can find the right row again.
    /// </summary>
    internal void RecordTagMemento(HistoryItem c)
    {
      var index = HistoryItems.IndexOf(c);
      // create TagName memento
      var item = new TagNameMemento(_controlArray.IndexOf(dgHistoryItems), index, c.TagName);
      // Add TagName memento
      RecordMemento(item);
    }

    /// <summary>
    /// Item-wide memento: the value comes from c, but the target slot is DefaultItem's, not the row
    /// of c.
    /// </summary>
    internal void RecordNeverDelete(HistoryItem c)
    {
      NeverDeleteMemento item;

      // create NeverDeleteHistory memento
      item = new NeverDeleteMemento(_controlArray.IndexOf(document.DefaultItem), c.NeverDeleteHistory);
      // Add NeverDeleteHistory memento
      RecordMemento(item);
    }

    internal void RecordSaveToDisk(HistoryItem c)
    {
      SaveToDiskMemento item;

      // create SaveToDisk memento
      item = new SaveToDiskMemento(_controlArray.IndexOf(document.DefaultItem), c.SaveToDisk);
      // Add SaveToDisk memento
      RecordMemento(item);
    }

    internal void RecordDaysToKeep(HistoryItem c)
    {
      DaysToKeepMemento item;

      // create DaysToKeep memento
      item = new DaysToKeepMemento(_controlArray.IndexOf(document.DefaultItem), c.DaysToKeep);
      // Add DaysToKeep memento
      RecordMemento(item);
    }

    internal void RecordTimeFrequency(HistoryItem c)
    {
      TimeFrequencyMemento item;

      // create TimeFrequency memento
      item = new TimeFrequencyMemento(_controlArray.IndexOf(document.DefaultItem), c.TimeFrequency);

      // Add TimeFrequency memento
      RecordMemento(item);
    }

    /// <summary>
    /// Like RecordTagMemento, this stores the grid slot plus the row index, because the deadband
    /// belongs to each row.
    /// </summary>
    internal void RecordTagChangeDeadBand(HistoryItem c)
    {
      TagDeadBandMemento item;
      var index = HistoryItems.IndexOf(c);
      // create TagChangeDeadBand memento
      item = new TagDeadBandMemento(_controlArray.IndexOf(dgHistoryItems), index, c.TagChangeDeadBand);
      // Add TagChangeDeadBand memento
      RecordMemento(item);
    }

    /// <summary>
    /// Keyed to EnableControl's slot, with the expression read from Document.
    /// </summary>
    internal void RecordEnable()
    {
      BCExpressionMemento item;

      // create Enable memento
      item = new BCExpressionMemento(_controlArray.IndexOf(EnableControl), Document.Enable);
      // Add Enable memento
      RecordMemento(item);
    }

    internal void RecordIsOnTagChanged(HistoryItem c)
    {
      // create IsOnTagChanged memento
      var item = new IsOnTagChangedMemento(_controlArray.IndexOf(document.DefaultItem), c.IsOnTagChanged);
      // Add IsOnTagChanged memento
      RecordMemento(item);
    }

    internal void RecordIsTimeFrequency(HistoryItem c)
    {
      IsTimeFrequencyMemento item;

      // create IsTimeFrequency memento
      item = new IsTimeFrequencyMemento(_controlArray.IndexOf(document.DefaultItem), c.IsTimeFrequency);
      // Add IsTimeFrequency memento
      RecordMemento(item);
    }

    internal void RecordIsTrigger(HistoryItem c)
    {
      IsTriggerMemento item;

      // create IsTrigger memento
      item = new IsTriggerMemento(_controlArray.IndexOf(document.DefaultItem), c.IsTrigger);
      // Add IsTrigger memento
      RecordMemento(item);
    }

    /// <summary>
    /// This is the only place mementos join the history, so every recorder gets the undo/redo guard
    /// and the dirty flag.
    /// </summary>
    private void RecordMemento(Mementos.HistoryMemento c)
    {
      // If we are doing UNDO/Re then don't add to history
      if (undoRedoHistory.InUndoRedo) return;

      undoRedoHistory.Do(c);
      // Set only after a real recorded edit, so undo/redo playback does not mark the document
      // changed through this path.
      document.IsDirty = true;
    }
  }
}
