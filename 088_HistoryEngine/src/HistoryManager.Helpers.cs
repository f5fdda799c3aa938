/*
 * Nested helper types that HistoryManager hands to loops, LINQ queries and threads. SaveWorker
 * runs a loop on a 100 ms schedule: each pass locks the active document list and calls
 * DocumentSaveAction.ProcessDocument once per index. ProcessDocument writes a document when its
 * slot in Timestamps is due and its trigger holds, then moves that slot forward. The remaining
 * classes each hold one captured value, such as a tag, a document or a suffix, for use by a single
 * predicate, key builder or connection call.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Grpc.Net.Client;
using GrpcService.Services;
using HistoryEditor;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        private sealed partial class DocumentHolder
        {
            /// <summary>
            /// Documents count as the same when their names are equal by ordinal string comparison;
            /// a null argument throws.
            /// </summary>
            internal bool IsSameDocumentName(HistoryDocument document)
            {
                return document.Name == Document.Name;
            }
        }

        private sealed class SaveWorker
        {
            public HistoryManager Owner;
            public IEngine Engine;
            public CancellationToken Token;

            /// <summary>
            /// nextTick moves forward 100 ms per pass, whatever the pass cost, so passes stay on a
            /// fixed grid. For example, a pass that takes 30 ms is followed by a 70 ms wait.
            /// </summary>
            internal void RunPeriodicSave()
            {
                DateTime nextTick = DateTime.Now;
                while (true)
                {
                    List<HistoryDocument> documents = ActiveDocuments;
                    lock (documents)
                    {
                        DocumentSaveAction saveAction = new DocumentSaveAction();
                        saveAction.Worker = this;
                        saveAction.StartTime = DateTime.Now;
                        Action<int> processDocument = saveAction.ProcessDocument;

                        // Above 2000 the document indexes run in parallel, otherwise in order on
                        // this thread; each index reads and writes only its own Timestamps slot.
                        if (FlushCount > 2000)
                        {
                            Parallel.For(0, ActiveDocuments.Count, processDocument);
                        }
                        else
                        {
                            for (int index = 0; index < ActiveDocuments.Count; index++)
                            {
                                processDocument(index);
                            }
                        }
                    }

                    nextTick += TimeSpan.FromMilliseconds(100d);
                    DateTime now = DateTime.Now;
                    int delay = (int)(nextTick - now).TotalMilliseconds;

                    // Cancellation is checked only between passes, so a running pass always
                    // completes. WaitOne returns true when the token is cancelled during the wait.
                    if (Token.IsCancellationRequested)
                    {
                        return;
                    }

                    if (delay > 0)
                    {
                        if (Token.WaitHandle.WaitOne(delay))
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Fell behind: move the schedule up to the present.
                        while (nextTick < now)
                        {
                            nextTick += TimeSpan.FromMilliseconds(100d);
                        }
                        // The loop leaves nextTick at the first grid point not before now, and
                        // this step moves it back one. For example, with nextTick at .050 and now
                        // at .320, the loop reaches .350 and this sets .250; the next pass adds
                        // 100 and aims at .350.
                        nextTick -= TimeSpan.FromMilliseconds(100d);
                    }
                }
            }
        }

        private sealed class DocumentSaveAction
        {
            public DateTime StartTime;
            public SaveWorker Worker;

            internal void ProcessDocument(int i)
            {
                HistoryDocument document = ActiveDocuments[i];
                if (document.DefaultItem == null)
                {
                    return;
                }

                double frequency;
                // A frequency that does not parse skips the document without moving its schedule.
                if (!double.TryParse(document.DefaultItem.TimeFrequency, out frequency))
                {
                    return;
                }

                DateTime nextSave = Timestamps[i];
                // StartTime is taken once per pass, so every document in a pass is compared with
                // the same instant.
                if (StartTime < nextSave)
                {
                    return;
                }

                if (!document.EvaluateSaveTrigger())
                {
                    return;
                }

                if (document.DefaultItem == null)
                {
                    return;
                }

                Worker.Owner.WriteDocument(document, Worker.Engine);
                nextSave += TimeSpan.FromSeconds(frequency);

                bool skipped = false;
                // Missed periods are skipped rather than written later. For example, with a
                // frequency of 5 s, a due time of 10:00:00 and a pass at 10:00:12, the write moves
                // it to :05, this loop reaches :15, and a warning is logged. The frequency > 0
                // test stops the loop from never ending on zero or negative values.
                while (frequency > 0 && nextSave < StartTime)
                {
                    nextSave += TimeSpan.FromSeconds(frequency);
                    skipped = true;
                }

                if (skipped)
                {
                    string message = string.Format(StringTable.HistoryManager_OverloadSkip, document.Name);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, message);
                }

                // With a frequency of zero or less the slot does not change, so the document is
                // written on every pass while its trigger holds.
                Timestamps[i] = nextSave;
            }
        }

        private sealed class TagMatcher
        {
            public string ExpectedTag;

            /// <summary>
            /// An empty tag never matches; otherwise the match is ordinal and ignores case.
            /// </summary>
            internal bool MatchesTag(HistoryItem item)
            {
                if (string.IsNullOrEmpty(item.TagName))
                {
                    return false;
                }
                return string.Equals(item.TagName, ExpectedTag, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class TagMatchFilter
        {
            public string FilterTag;

            internal bool MatchesTagIfPresent(HistoryItem item)
            {
                if (string.IsNullOrEmpty(item.TagName))
                {
                    return false;
                }
                return string.Equals(item.TagName, FilterTag, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class ConnectionAttempt
        {
            public string ConnectionName;
            public HistoryManager Owner;
            public int ConnectTimeout;

            /// <summary>
            /// An empty name or a connection with no manager returns without any attempt.
            /// </summary>
            internal void ConnectDatabase()
            {
                if (string.IsNullOrEmpty(ConnectionName))
                {
                    return;
                }

                DatabaseManager databaseManager = Owner.GetDatabaseManager(ConnectionName);
                if (databaseManager == null)
                {
                    return;
                }

                databaseManager.TryConnect(ConnectTimeout);
            }
        }

        private sealed class DocumentComparer
        {
            public HistoryDocument ReferenceDocument;
            public HistoryDocument TargetDocument;

            /// <summary>
            /// Matches by FullName value, whereas MatchesEntryValue needs the very same object.
            /// </summary>
            internal bool HasSameFullName(HistoryDocument keyDoc)
            {
                return keyDoc.FullName == ReferenceDocument.FullName;
            }

            internal bool MatchesEntryValue(KeyValuePair<string, HistoryDocument> entry)
            {
                return ReferenceEquals(entry.Value, TargetDocument);
            }
        }

        private sealed class CaseInsensitiveTagMatcher
        {
            public string TagToMatch;

            internal bool TagEqualsIgnoreCase(string tag)
            {
                // Both sides are lowered with the current culture; a null tag throws.
                return tag.ToLower() == TagToMatch.ToLower();
            }
        }

        private sealed class HistoryKeyBuilder
        {
            public string Suffix;

            internal string BuildHistoryKey(string tagName)
            {
                // Builds "hist_<table name>_<Suffix>", the same form used to name the per-tag
                // database tables.
                return "hist_" + GetTableNameFromTag(tagName) + "_" + Suffix;
            }
        }
    }
}
