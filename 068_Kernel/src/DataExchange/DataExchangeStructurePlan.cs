/*
 * Holds the outcome of planning a structure exchange: rows to apply, rows to preview, path and key
 * strings, a summary and leaf counts, all set only at initialisation. Its only logic is CanApply.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.DataExchange
{
    public sealed class DataExchangeStructurePlan
    {
        public IReadOnlyList<DataExchangeBulkPlanItem> ApplyRows { get; init; } = Array.Empty<DataExchangeBulkPlanItem>();
        public IReadOnlyList<DataExchangeStructurePreviewRow> PreviewRows { get; init; } = Array.Empty<DataExchangeStructurePreviewRow>();
        public string StructureRootPath { get; init; } = "";
        public string MappingRemotePath { get; init; } = "";
        public string MappingLocalPath { get; init; } = "";
        public string LocalMappingKey { get; init; } = "";
        public string Summary { get; init; } = "";
        public int LeafCount { get; init; }
        public int ApplicableLeafCount { get; init; }
        public int BlockedLeafCount { get; init; }
        /// <summary>
        /// Null rows are skipped, and an empty ApplyRows list gives false; the leaf counts and
        /// PreviewRows play no part here.
        /// </summary>
        public bool CanApply => ApplyRows.Any(row => row?.CanApply == true);
    }
}
