/*
 * Declares private nested data holders that the tag-integration dialog uses to carry state between
 * steps. FileEntry describes one file and keys it by its file name alone. BrowseState carries one
 * operation: its fixed settings, a stopwatch started at construction, a case-insensitive
 * tag-to-index map, lists of records and warnings, and counters and flags that callers change
 * through setters. TagItem ties a tag name to a TagManager with an enabled flag and a sort order.
 * BrowsedNode and ImportTally hold plain integer values, and none of these members validates what
 * it is given.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Kernel.Tag;

namespace OPCUAClientEditor.Dialogs
{
    /// <summary>
    /// Interaction logic for OpcUaTagIntegrationDlg.xaml
    /// </summary>
    public partial class OpcUaTagIntegrationDlg : Window, System.ComponentModel.INotifyPropertyChanged
    {
        private sealed partial class FileEntry
        {
            /// <summary>
            /// The name that GetRecordKey returns as this entry's key; path and size play no part
            /// in the key.
            /// </summary>
            private string fileName;

            private string path;

            private long size;

            /// <summary>
            /// Returns the file name unchanged, so two entries with the same name but different
            /// paths give the same key, and a null name gives a null key.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public string GetRecordKey()
            {
                return this.fileName;
            }
        }
        /// <summary>
        /// Holds the settings and running state of one operation; the action, batch size, retry
        /// limit and operation id are fixed at construction, while the counters, message, timing
        /// values and cancel flag change through their setters.
        /// </summary>
        private sealed class BrowseState
        {
            private readonly string operationId;

            private readonly string action;

            private readonly int batchSize;

            private readonly int maxRetries;

            /// <summary>
            /// Created once per state and never replaced, so every GetTimer call returns the same
            /// stopwatch.
            /// </summary>
            private readonly System.Diagnostics.Stopwatch elapsedTimer = new System.Diagnostics.Stopwatch();

            /// <summary>
            /// Uses OrdinalIgnoreCase, so "Pump1" and "PUMP1" resolve to the same entry; calling
            /// Add with the second after the first throws ArgumentException, while assigning
            /// through the indexer overwrites the stored int.
            /// </summary>
            private readonly System.Collections.Generic.Dictionary<string, int> tagIndex = new System.Collections.Generic.Dictionary<string, int>(global::System.StringComparer.OrdinalIgnoreCase);

            /// <summary>
            /// Starts empty; entries are added by whoever holds the list returned from GetRecords.
            /// </summary>
            private readonly System.Collections.Generic.List<FileEntry> records = new System.Collections.Generic.List<FileEntry>();

            private readonly System.Collections.Generic.List<string> warnings = new System.Collections.Generic.List<string>();

            private int processedCount;

            private int failedCount;

            private string errorMessage;

            private int priority;

            private int timeoutMs;

            private int pollInterval;

            private int attemptCount;

            private int skippedCount;

            /// <summary>
            /// Fixed at 1500 for every instance; timeoutMs does not take this value and stays 0
            /// until SetTimeoutMs is called.
            /// </summary>
            private readonly int defaultTimeout = 1500;

            private bool cancelled;

            /// <summary>
            /// The arguments are stored as given, with no range checks, so a zero or negative
            /// batchSize or maxRetries is kept as is.
            /// </summary>
            public BrowseState(string action, int batchSize, int maxRetries)
            {
                this.action = action;
                this.batchSize = batchSize;
                this.maxRetries = maxRetries;
                // Built from the local clock to the millisecond, so two states created within the
                // same millisecond get equal ids.
                this.operationId = System.DateTime.Now.ToString("yyyyMMdd-HHmmss-fff");
                // Starting the stopwatch here means its elapsed time counts from construction, not
                // from the first step of the work.
                this.GetTimer().Start();
            }

            [System.Runtime.CompilerServices.SpecialName]
            public string GetOperationId()
            {
                return this.operationId;
            }

            public string Action
            {
                get
                {
                    return this.action;
                }
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetBatchSize()
            {
                return this.batchSize;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetMaxRetries()
            {
                return this.maxRetries;
            }

            /// <summary>
            /// Returns the live stopwatch, so a caller that stops or resets it changes the elapsed
            /// time every other reader of this state sees.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public System.Diagnostics.Stopwatch GetTimer()
            {
                return this.elapsedTimer;
            }

            /// <summary>
            /// Returns the dictionary itself rather than a copy, so changes made through it are
            /// kept in this state.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public System.Collections.Generic.Dictionary<string, int> GetTagIndex()
            {
                return this.tagIndex;
            }

            /// <summary>
            /// Returns the live list; entries that callers add or remove stay in this state.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public System.Collections.Generic.List<FileEntry> GetRecords()
            {
                return this.records;
            }

            /// <summary>
            /// Also a live list, so warnings added by callers are kept with the state.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public System.Collections.Generic.List<string> GetWarnings()
            {
                return this.warnings;
            }

            /// <summary>
            /// The counters start at 0 and each setter stores its value unchecked, so nothing stops
            /// processed, failed or skipped counts from going negative or disagreeing with one
            /// another.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public int GetProcessedCount()
            {
                return this.processedCount;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetProcessedCount(int value)
            {
                this.processedCount = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetFailedCount()
            {
                return this.failedCount;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetFailedCount(int value)
            {
                this.failedCount = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public string GetErrorMessage()
            {
                return this.errorMessage;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetErrorMessage(string value)
            {
                this.errorMessage = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetPriority()
            {
                return this.priority;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetPriority(int value)
            {
                this.priority = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetTimeoutMs()
            {
                return this.timeoutMs;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetTimeoutMs(int value)
            {
                this.timeoutMs = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetPollInterval()
            {
                return this.pollInterval;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetPollInterval(int value)
            {
                this.pollInterval = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetAttemptCount()
            {
                return this.attemptCount;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetAttemptCount(int value)
            {
                this.attemptCount = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetSkippedCount()
            {
                return this.skippedCount;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetSkippedCount(int value)
            {
                this.skippedCount = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetDefaultTimeout()
            {
                return this.defaultTimeout;
            }

            /// <summary>
            /// The flag starts false and changes only through SetCancelled; nothing in this class
            /// reads it to stop any work.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public bool IsCancelled()
            {
                return this.cancelled;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetCancelled(bool value)
            {
                this.cancelled = value;
            }
        }
        /// <summary>
        /// Pairs a tag name with the TagManager it belongs to; every field starts at its default
        /// (null, false, 0) until it is set.
        /// </summary>
        private sealed class TagItem
        {
            private string tagName;

            private global::Kernel.Tag.TagManager tagManager;

            private bool isEnabled;

            private int sortOrder;

            /// <summary>
            /// Reads and writes tagName directly, accepting null or an empty string without any
            /// check.
            /// </summary>
            public string Name
            {
                get
                {
                    return this.tagName;
                }
                set
                {
                    this.tagName = value;
                }
            }

            /// <summary>
            /// Returns the stored manager reference, which stays null until SetTagManager is
            /// called.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public global::Kernel.Tag.TagManager GetTagManager()
            {
                return this.tagManager;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetTagManager(global::Kernel.Tag.TagManager value)
            {
                this.tagManager = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public bool IsEnabled()
            {
                return this.isEnabled;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetEnabled(bool value)
            {
                this.isEnabled = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetSortOrder()
            {
                return this.sortOrder;
            }

            /// <summary>
            /// Stores any int as the sort order; equal or negative values are allowed.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public void SetSortOrder(int value)
            {
                this.sortOrder = value;
            }
        }
        private sealed partial class BrowsedNode
        {
            /// <summary>
            /// Sets Progw7CxWR to 1, so every new instance starts with that value before any setter
            /// runs.
            /// </summary>
            public BrowsedNode()
            {
                this.Progw7CxWR = 1;
            }

            /// <summary>
            /// Writes firstValue directly with no checks.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public void SetFirstValue(int value)
            {
                this.firstValue = value;
            }

            /// <summary>
            /// GetSecondValue and SetSecondValue both read and write PB1gOrShba.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public int GetSecondValue()
            {
                return this.PB1gOrShba;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetSecondValue(int value)
            {
                this.PB1gOrShba = value;
            }
        }
        /// <summary>
        /// Holds six plain integer values that all start at 0; the setters store values unchecked,
        /// so nothing keeps startIndex at or below endIndex, a positive pageSize, or totalCount in
        /// line with rowCount.
        /// </summary>
        private sealed class ImportTally
        {
            private int startIndex;

            private int endIndex;

            private int pageSize;

            private int columnCount;

            private int rowCount;

            private int totalCount;

            [System.Runtime.CompilerServices.SpecialName]
            public int GetStartIndex()
            {
                return this.startIndex;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetStartIndex(int value)
            {
                this.startIndex = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetEndIndex()
            {
                return this.endIndex;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetEndIndex(int value)
            {
                this.endIndex = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetPageSize()
            {
                return this.pageSize;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetPageSize(int value)
            {
                this.pageSize = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetColumnCount()
            {
                return this.columnCount;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetColumnCount(int value)
            {
                this.columnCount = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetRowCount()
            {
                return this.rowCount;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetRowCount(int value)
            {
                this.rowCount = value;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public int GetTotalCount()
            {
                return this.totalCount;
            }

            [System.Runtime.CompilerServices.SpecialName]
            public void SetTotalCount(int value)
            {
                this.totalCount = value;
            }
        }
    }
}
