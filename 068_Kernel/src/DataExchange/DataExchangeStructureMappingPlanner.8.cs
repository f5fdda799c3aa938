/*
 * Defines private data shapes for the planner: a mapping result that pairs mappings with issues, a
 * plan for one item, and a bulk plan for one descriptor. Item and bulk plans count the same four
 * operation kinds, and the bulk plan adds its items, a skipped count and an apply flag. Plan
 * values can be set only at initialization.
 */
using System;
using System.Collections.Generic;
using Kernel.Tag;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    /// <summary>
    /// Plans bulk Namespace Browser operations against saved Data Exchange descriptors.
    /// </summary>
    public abstract partial class DataExchangeStructureMappingPlanner
    {
        /// <summary>
        /// Both lists start empty and are filled in place, because the properties have no setters.
        /// </summary>
        private sealed class StructureMappingResult
        {
            public List<StructureMapping> Mappings { get; } = new List<StructureMapping>();

            public List<StructureMappingIssue> Issues { get; } = new List<StructureMappingIssue>();
        }

        private sealed class DataExchangeStructureMappingPlannerBulkPlanItem
        {
            /// <summary>
            /// Name and Path default to empty strings rather than null.
            /// </summary>
            public string Name { get; init; } = "";

            public string Path { get; init; } = "";

            public int CreateRemoteTagCount { get; init; }

            public int ChangeTypeCount { get; init; }

            public int ChangeArraySizeCount { get; init; }

            public int EnsureRootFolderCount { get; init; }
        }

        private sealed class DataExchangeStructureMappingPlannerBulkPlan
        {
            public string DescriptorId
            {
                get;
                init;
            } = "";

            /// <summary>
            /// CanApply stays false unless it is set at initialization.
            /// </summary>
            public bool CanApply
            {
                get;
                init;
            }

            /// <summary>
            /// Items defaults to an empty array, so it can be enumerated without a null check.
            /// </summary>
            public IReadOnlyList<DataExchangeStructureMappingPlannerBulkPlanItem> Items
            {
                get;
                init;
            } = Array.Empty<DataExchangeStructureMappingPlannerBulkPlanItem>();

            public int CreateRemoteTagCount { get; init; }

            public int ChangeTypeCount { get; init; }

            public int ChangeArraySizeCount { get; init; }

            public int EnsureRootFolderCount { get; init; }

            public int SkippedCount { get; init; }
        }
    }
}
