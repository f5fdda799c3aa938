/*
 * Nested helper classes of HistoryManager; each keeps its inputs in public fields that must be set
 * before its single method is called. Several are predicates that compare documents, history items
 * or tag strings. SaveScheduler decides whether the active document at an index is due to be
 * written, writes it, and moves that index's entry in the shared HistoryManager.Timestamps list
 * forward. ConnectionInitializer reuses or replaces the owner's current database manager before
 * trying to connect.
 */
using System;
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using HistoryEditor;
using Kernel.DataBaseHelper;
using Kernel.Helpers;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        private sealed partial class DocumentHolder
        {
            internal bool IsSameName(HistoryEditor.HistoryDocument d)
            {
                return d.Name == Document.Name;
            }
        }
        private sealed class SaveScheduler
        {
            public DateTime NextSaveTime;
            public HistoryManager Manager;

            /// <summary>
            /// Reads HistoryManager.ActiveDocuments[i] and HistoryManager.Timestamps[i], so both
            /// lists must share the same index. It returns without writing if there is no default
            /// item, if the frequency text is not an integer, if NextSaveTime is earlier than the
            /// stored timestamp, or if the save trigger is false.
            /// </summary>
            internal void ProcessSchedule(int i)
            {
                HistoryEditor.HistoryDocument document = HistoryManager.ActiveDocuments[i];
                if (document.DefaultItem == null)
                {
                    return;
                }

                int frequency;
                if (!int.TryParse(document.DefaultItem.TimeFrequency, out frequency))
                {
                    return;
                }

                DateTime timestamp = HistoryManager.Timestamps[i];
                if (NextSaveTime < timestamp)
                {
                    return;
                }

                if (!document.EvaluateSaveTrigger() || document.DefaultItem == null)
                {
                    return;
                }

                Manager.WriteDocument(document);
                // Worked example: the stored time is 10:00:00, the frequency is 60 and
                // NextSaveTime is 10:03:30. The first add gives 10:01:00, and the loop steps on
                // through 10:02 and 10:03 to 10:04:00, marking the missed slots as skipped.
                timestamp += TimeSpan.FromSeconds(frequency);
                bool skipped = false;
                // The frequency > 0 check stops an endless loop when the frequency is zero or
                // negative.
                while (frequency > 0 && timestamp < NextSaveTime)
                {
                    timestamp += TimeSpan.FromSeconds(frequency);
                    skipped = true;
                }

                // One warning is logged per call, however many slots were skipped.
                if (skipped)
                {
                    string message = string.Format(StringTable.HistoryManager_OverloadSkip, document.Name);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.History, message);
                }

                HistoryManager.Timestamps[i] = timestamp;
            }
        }
        private sealed class TagMatcher
        {
            public string TagFilter;

            /// <summary>
            /// A null or empty tag name never matches, even when TagFilter is also empty. Otherwise
            /// the names are compared ordinally, ignoring case.
            /// </summary>
            internal bool MatchesTag(HistoryEditor.HistoryItem item)
            {
                if (string.IsNullOrEmpty(item.TagName))
                {
                    return false;
                }

                return string.Equals(item.TagName, TagFilter, StringComparison.OrdinalIgnoreCase);
            }
        }
        private sealed class TagValueMatcher
        {
            public string TagValue;

            /// <summary>
            /// Compares the item's tag name with TagValue, ordinally and ignoring case. A null or
            /// empty tag name gives false.
            /// </summary>
            internal bool MatchesTagValue(HistoryEditor.HistoryItem item)
            {
                if (string.IsNullOrEmpty(item.TagName))
                {
                    return false;
                }

                return string.Equals(item.TagName, TagValue, StringComparison.OrdinalIgnoreCase);
            }
        }
        private sealed class ConnectionInitializer
        {
            public string ConnectionString;
            public HistoryManager Owner;
            public int RetryCount;

            internal void EnsureConnected()
            {
                if (string.IsNullOrEmpty(ConnectionString))
                {
                    return;
                }

                // A new manager is fetched when there is none or when its connection string
                // differs. Otherwise the current one is kept.
                if (Owner.CurrentDatabaseManager == null || Owner.CurrentDatabaseManager.DatabaseConnection != ConnectionString)
                {
                    Owner.CurrentDatabaseManager = Owner.GetDatabaseManager(ConnectionString);
                }

                DatabaseManager d = Owner.CurrentDatabaseManager;
                // GetDatabaseManager may leave the manager null, and in that case no connection
                // attempt is made.
                if (d != null)
                {
                    d.TryConnect(RetryCount);
                }
            }
        }
        private sealed class DocumentLookup
        {
            public HistoryEditor.HistoryDocument ReferenceDocument;
            public HistoryEditor.HistoryDocument TargetDocument;

            internal bool HasSameFullName(HistoryEditor.HistoryDocument keyDoc)
            {
                return keyDoc.FullName == ReferenceDocument.FullName;
            }

            /// <summary>
            /// Matches the entry by reference to TargetDocument, not by name or key.
            /// </summary>
            internal bool HasDocument(KeyValuePair<string, HistoryEditor.HistoryDocument> i)
            {
                return ReferenceEquals(i.Value, TargetDocument);
            }
        }
        private sealed class TagIgnoreCaseMatcher
        {
            public string Tag;

            internal bool Matches(string tag)
            {
                // Lowercases both sides with the current culture. A null argument or a null Tag
                // throws.
                return tag.ToLower() == Tag.ToLower();
            }
        }
        private sealed class HistoryKeyBuilder
        {
            public string Suffix;

            internal string BuildKey(string tagName)
            {
                // With Suffix "raw", the key is "hist_" followed by the tag's table name, then
                // "_raw".
                return "hist_" + HistoryManager.GetTableNameFromTag(tagName) + "_" + Suffix;
            }
        }
    }
}
