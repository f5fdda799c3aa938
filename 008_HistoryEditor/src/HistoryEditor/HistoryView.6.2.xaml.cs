/*
 * Turns one delimited line of a history configuration into a HistoryItem, or returns null when any
 * element fails to cast or parse. Lines with at least 14 elements use an extended layout where
 * each save mode is its own flag. Shorter lines carry a single save mode name and take the trigger
 * flag from the document. A partial definition starts from the document's default item and fills
 * in only the tag name and dead band.
 */
using System;
using System.Windows.Controls;

using Kernel.Helpers;

namespace HistoryEditor;

public partial class HistoryView : ScrollViewer
{
    private static HistoryItem? ParseHistoryItem(object lineData, object documentData, bool fullDefinition = true)
    {
        try
        {
            StringLine line = (StringLine)lineData;
            string tagName = line.GetElement(0);
            // The layout decides where the dead band sits: index 7 for an extended line, index 5
            // for a shorter one.
            bool extendedFormat = line.Count >= 14;

            if (!fullDefinition)
            {
                // The clone of the document's default item gets only the tag name and dead band
                // from the line.
                HistoryItem defaultItem = (HistoryItem)((HistoryDocument)documentData).DefaultItem.Clone();
                defaultItem.TagName = tagName;
                defaultItem.TagChangeDeadBand = extendedFormat
                    ? double.Parse(line.GetElement(7))
                    : double.Parse(line.GetElement(5));
                return defaultItem;
            }

            HistoryItem item = new();
            item.TagName = tagName;
            item.NeverDeleteHistory = bool.Parse(line.GetElement(1));
            item.SaveToDisk = bool.Parse(line.GetElement(2));
            item.DaysToKeep = int.Parse(line.GetElement(3));

            if (extendedFormat)
            {
                item.IsOnTagChanged = bool.Parse(line.GetElement(4));
                item.IsTimeFrequency = bool.Parse(line.GetElement(5));
                item.IsTrigger = bool.Parse(line.GetElement(6));
                item.TagChangeDeadBand = double.Parse(line.GetElement(7));
                // An empty trigger is stored as null, and an empty frequency falls back to "10".
                item.SaveTrigger = line.GetElement(8) == "" ? null : line.GetElement(8);
                item.TimeFrequency = line.GetElement(9) == "" ? "10" : line.GetElement(9);
                item.HistoryType = int.Parse(line.GetElement(11));
                item.DatabaseConnection = line.GetElement(12);
                item.TsFormatTypeIndex = line.GetElementInt(13);
                item.TsFormatIndex = line.GetElementInt(14);
            }
            else
            {
                // Enum.Parse throws on an unknown mode name, which the catch below turns into
                // null.
                HistorySaveMode saveMode = (HistorySaveMode)Enum.Parse(typeof(HistorySaveMode), line.GetElement(4));
                item.IsOnTagChanged = saveMode == HistorySaveMode.OnTagChange;
                item.IsTimeFrequency = saveMode == HistorySaveMode.TimeFrequency;
                // This layout has no trigger element of its own, so the flag follows whether the
                // document has a trigger.
                item.IsTrigger = !string.IsNullOrEmpty(((HistoryDocument)documentData).Trigger);
                item.TagChangeDeadBand = double.Parse(line.GetElement(5));
                item.SaveTrigger = line.GetElement(6) == "" ? null : line.GetElement(6);
                item.TimeFrequency = line.GetElement(7) == "" ? "10" : line.GetElement(7);
                item.HistoryType = int.Parse(line.GetElement(9));
                item.DatabaseConnection = line.GetElement(10);
                item.TsFormatTypeIndex = line.GetElementInt(11);
                item.TsFormatIndex = line.GetElementInt(12);
            }

            // A numeric frequency of zero or less switches the item to on-change saving. For
            // example, "0" becomes IsOnTagChanged with frequency "10", while "@x" is left as it
            // is.
            if (item.IsTimeFrequency
                && !item.TimeFrequency.StartsWith('@'.ToString())
                && double.TryParse(item.TimeFrequency, out double frequency)
                && frequency <= 0)
            {
                item.IsOnTagChanged = true;
                item.IsTimeFrequency = false;
                item.TimeFrequency = "10";
            }

            return item;
        }
        catch
        {
            return null;
        }
    }
}
