/*
 * Small state-holding classes whose methods serve as callbacks: each keeps the engine, revision,
 * database or document a callback needs, then either forwards to the engine's tag remover or
 * compares full names. CleanupDatabaseState reaches the engine and revision through its Storage,
 * so Storage and its Engine must be set before AddTable runs.
 */
using Editors;
using HistoryEditor;
using Kernel.DataBaseHelper;
using Kernel.Engine;

namespace HistoryEngine
{
    // The cleanup and document-matching helpers of the engine: the Linux engine (088) builds them by link with the same
    // pieces of code.
    public partial class HistoryEngine : AbstractEngine
    {
        private sealed class CleanupFileState
        {
            public HistoryEngine Engine;
            /// <summary>
            /// The revision stamped on each file added through AddFile and on each table added
            /// through CleanupDatabaseState.
            /// </summary>
            public int Revision;

            internal void RemoveTable(string table)
            {
                Engine.tagRemover.RemoveDatabaseItem(table);
            }

            internal void RemoveFile(string file)
            {
                Engine.tagRemover.RemoveProprietaryFile(file);
            }

            internal void AddFile(string file)
            {
                Engine.tagRemover.AddProprietaryFile(file, Revision);
            }
        }

        private sealed class CleanupDatabaseState
        {
            public DatabaseManager Database;
            public CleanupFileState Storage;

            internal void AddTable(string table)
            {
                Storage.Engine.tagRemover.AddDatabaseItem(table, Storage.Revision, Database, null);
            }
        }

        private sealed class DocumentComparer
        {
            public HistoryDocument Document;

            internal bool HasSameFullName(HistoryDocument document)
            {
                // Document and the argument must both be non-null. The == comparison is ordinal
                // and case-sensitive, so names that differ only in case do not match.
                return document.FullName == Document.FullName;
            }
        }

        private sealed class DocumentMatcher
        {
            public HistoryDocument Document;

            internal bool HasSameFullName(HistoryDocument document)
            {
                // This is the same full-name test as DocumentComparer.HasSameFullName.
                return document.FullName == Document.FullName;
            }
        }
    }
}
