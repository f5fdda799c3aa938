/*
 * Nested helper classes for HistoryManager that work on shared state of the outer class: the
 * active document list, per-index due times, the total item count and the cancellation token.
 * SaveWorker loops on a 100 ms schedule, locks the document list and runs one DocumentJob over
 * every index, in parallel when more than 2000 items are counted. DocumentJob writes a document
 * once it is due and its trigger fires, then moves that index's due time forward. The smaller
 * classes each hold one captured value for a predicate, a connection attempt or a file name.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Editors.HistoryExplorer;
using GrpcService;
using HistoryEditor;
using HistoryEngine.Logbook;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Points;
using Kernel.Tags;
using SVFunctionLibrary;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WebAppServerApi;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        private sealed class SaveWorker
        {
            public HistoryManager owner;
            public IEngine engine;

            internal void RunSaveLoop()
            {
                // Schedule anchor advanced by a fixed 100 ms per pass, so ticks keep their spacing
                // regardless of how long each pass takes.
                DateTime now = DateTime.Now;
                while (true)
                {
                    List<HistoryDocument> docs = activeDocuments;
                    lock (docs)
                    {
                        // One job serves the whole pass, so every document is compared against the
                        // same startTime.
                        DocumentJob job = new DocumentJob();
                        job.worker = this;
                        job.startTime = DateTime.Now;
                        Action<int> action = job.ProcessDocument;

                        if (totalItemCount > 2000)
                        {
                            Parallel.For(0, activeDocuments.Count, action);
                        }
                        else
                        {
                            for (int i = 0; i < activeDocuments.Count; i++)
                            {
                                action(i);
                            }
                        }
                    }

                    now = now.AddMilliseconds(100);

                    DateTime currentDateTime = DateTime.Now;
                    int sleep = (int)(now - currentDateTime).TotalMilliseconds;
                    // Cancellation is checked before waiting; WaitOne returns true when the token
                    // is cancelled during the sleep, which also ends the loop.
                    if (cancelToken.IsCancellationRequested) return;

                    if (sleep > 0)
                    {
                        if (cancelToken.WaitHandle.WaitOne(sleep)) return;
                    }
                    else
                    {
                        // Catch-up after an overrun: with now at .100 and the clock at .350, this
                        // steps to .400 and then back to .300, so the next pass starts at once and
                        // targets .400 again.
                        while (now < currentDateTime)
                        {
                            now = now.AddMilliseconds(100);
                        }
                        now = now.AddMilliseconds(-100);
                    }
                }
            }
        }

        private sealed class DocumentJob
        {
            public DateTime startTime;
            public SaveWorker worker;

            internal void ProcessDocument(int i)
            {
                // Index i is used for both activeDocuments and timerTimestamps, so the two lists
                // must stay aligned.
                HistoryDocument doc = activeDocuments[i];

                if (doc.DefaultItem == null)
                    return;

                // A non-numeric TimeFrequency skips the document.
                if (!int.TryParse(doc.DefaultItem.TimeFrequency, out int frequency))
                    return;

                DateTime now = timerTimestamps[i];
                // Not due yet: its next due time lies after this pass started.
                if (startTime < now)
                    return;

                if (!doc.EvaluateSaveTrigger())
                    return;

                if (doc.DefaultItem == null)
                    return;

                worker.owner.WriteDocument(doc, worker.engine);
                // Example: due at 10:00:00, frequency 5 s, pass started at 10:00:12. After the
                // write the due time becomes 10:00:05, and the loop moves it to 10:00:10 and then
                // 10:00:15, marking the missed intervals as skipped. A frequency of 0 leaves the
                // due time unchanged, and the guard keeps the loop from spinning.
                now += TimeSpan.FromSeconds(frequency);

                bool skipped = false;
                while (frequency > 0 && now < startTime)
                {
                    now += TimeSpan.FromSeconds(frequency);
                    skipped = true;
                }

                if (skipped)
                {
                    string msg = string.Format(StringTable.HistoryManager_OverloadSkip, doc.Name);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.CriticalException, RuntimeSource.HistoryEngine, msg);
                }

                timerTimestamps[i] = now;
            }
        }

        private sealed class TagFilter
        {
            public string expectedTag;

            internal bool MatchesTag(HistoryItem item)
            {
                // Null or empty tag names never match; otherwise the names are compared ordinally,
                // ignoring case.
                if (string.IsNullOrEmpty(item.TagName))
                    return false;
                return string.Equals(item.TagName, expectedTag, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class TagNameFilter
        {
            public string tagName;

            internal bool MatchesName(HistoryItem item)
            {
                if (string.IsNullOrEmpty(item.TagName))
                    return false;
                return string.Equals(item.TagName, tagName, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class DatabaseConnector
        {
            public string databaseName;
            public HistoryManager manager;
            public int timeout;

            internal void ConnectDatabase()
            {
                // An empty name, or a name for which no manager is returned, leads to no
                // connection attempt.
                if (string.IsNullOrEmpty(databaseName))
                    return;

                DatabaseManager database = manager.GetDatabaseManager(databaseName);
                if (database != null)
                {
                    database.TryConnect(timeout);
                }
            }
        }

        private sealed class DocumentComparer
        {
            public HistoryDocument referenceDocument;
            public HistoryDocument targetDocument;

            /// <summary>
            /// Compares documents by FullName, whereas IsTargetValue compares by reference
            /// identity.
            /// </summary>
            internal bool IsSameDocument(HistoryDocument keyDoc)
            {
                return keyDoc.FullName == referenceDocument.FullName;
            }

            internal bool IsTargetValue(KeyValuePair<string, HistoryDocument> pair)
            {
                return ReferenceEquals(pair.Value, targetDocument);
            }
        }

        private sealed class CaseInsensitiveTagMatcher
        {
            public string tagToMatch;

            internal bool EqualsIgnoreCase(string tag)
            {
                // Compares lower-cased forms using the current culture, unlike the ordinal
                // comparisons in the filters above.
                return tag.ToLower() == tagToMatch.ToLower();
            }
        }

        private sealed class HistoryFileNamer
        {
            public string suffix;

            internal string BuildFileName(string tagName)
            {
                // The tag name goes through ToTableName before the prefix and suffix are added.
                return "hist_" + ToTableName(tagName) + "_" + suffix;
            }
        }
    }
}
