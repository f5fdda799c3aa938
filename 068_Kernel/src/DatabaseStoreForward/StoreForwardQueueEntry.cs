using System.Collections.Generic;
using System.Data;

namespace Kernel.DataBaseHelper
{
    /// <summary>
    /// One write kept in the local store-and-forward queue until the primary database takes it.
    /// Stored as one JSON file by StoreForwardQueueStore.
    /// </summary>
    public sealed class StoreForwardQueueEntry
    {
        public string Id { get; set; } = "";

        public string PrimaryConnection { get; set; } = "";

        public string SecondaryConnection { get; set; } = "";

        public string PrimaryTableName { get; set; } = "";

        public string SecondaryTableName { get; set; } = "";

        public string DisplayName { get; set; } = "";

        public List<string> MatchColumns { get; set; } = new List<string>();

        /// <summary>True once the rows were also written to the secondary connection.</summary>
        public bool IsSecondaryMirrored { get; set; }

        public long CreatedUtcTicks { get; set; }

        public long LastAttemptUtcTicks { get; set; }

        public int Attempts { get; set; }

        public string LastError { get; set; } = "";

        public List<List<StoreForwardQueueColumn>> Rows { get; set; } = new List<List<StoreForwardQueueColumn>>();
    }

    /// <summary>
    /// A DataBaseItems column as stored in a queue file. The value is kept as invariant text;
    /// HasValue tells null apart from an empty string.
    /// </summary>
    public sealed class StoreForwardQueueColumn
    {
        public string ColumnName { get; set; } = "";

        public string ColumnType { get; set; } = "";

        public DbType DbType { get; set; }

        public bool IsNotNull { get; set; }

        public bool IsIdentity { get; set; }

        public bool HasValue { get; set; }

        public string Value { get; set; } = "";
    }
}
