/*
 * Data holders for importing tag data types. A definition carries named members, and a member may
 * hold its own nested definition, so definitions form a tree. A request pairs a definition with a
 * path and create or reuse flags. A resolution records the target name, status and differences for
 * one definition. The result collects resolutions and error strings, and derives validity and
 * review needs from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Helpers.Drivers
{
    public sealed class TagIntegrationDataTypeDefinition
    {
        public int? ByteSize { get; set; }
        public bool ReplaceStructureLayout { get; set; }
        public string Name { get; set; }
        public string SourceDataTypeName { get; set; }
        public bool ReplaceExisting { get; set; }
        public List<TagIntegrationDataTypeMember> Members { get; set; }

        /// <summary>
        /// Members starts as an empty list, so callers can add to it without a null check.
        /// </summary>
        public TagIntegrationDataTypeDefinition()
        {
            Members = new List<TagIntegrationDataTypeMember>();
        }
    }

    public sealed class TagIntegrationDataTypeMember
    {
        public int? ByteOffset { get; set; }
        public int? ElementByteSize { get; set; }

        public string StringEncoding { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string PlcType { get; set; }
        /// <summary>
        /// Size and lower bound are held for up to three array dimensions.
        /// </summary>
        public int Dimension { get; set; }
        public int Size1 { get; set; }
        public int Size2 { get; set; }
        public int Size3 { get; set; }
        public int LowerBound1 { get; set; }
        public int LowerBound2 { get; set; }
        public int LowerBound3 { get; set; }
        /// <summary>
        /// Nested definition for a structured member; through it a definition can contain other
        /// definitions.
        /// </summary>
        public TagIntegrationDataTypeDefinition Definition { get; set; }
    }

    public sealed class TagIntegrationDataTypeNameRequest
    {
        public TagIntegrationDataTypeDefinition Definition { get; set; }
        public string Path { get; set; }
        public bool CreateNew { get; set; }
        public bool UseExisting { get; set; }
    }

    public sealed class TagIntegrationDataTypeNameResolution
    {
        /// <summary>
        /// Only code in the same assembly can see or set these; the public members carry the path,
        /// names, status and flags.
        /// </summary>
        internal TagIntegrationDataTypeDefinition Definition { get; set; }
        internal string DefinitionKey { get; set; }
        internal bool CreateNew { get; set; }
        internal bool UseExisting { get; set; }
        public string Path { get; set; }
        public string SourceDataTypeName { get; set; }
        public string OriginalName { get; set; }
        public string TargetName { get; set; }
        public string Status { get; set; }
        public string Differences { get; set; }
        public bool IsRoot { get; set; }
        public bool WasSuggested { get; set; }
        public bool ReusesExisting { get; set; }
        /// <summary>
        /// True only when the name was suggested, no existing type is reused, and Status is not the
        /// share text, compared ignoring case. For example, WasSuggested true, ReusesExisting false
        /// and Status "share imported definition" give false.
        /// </summary>
        public bool RequiresUserReview
        {
            get
            {
                return WasSuggested
                    && !ReusesExisting
                    && !string.Equals(Status, "Share imported definition", StringComparison.OrdinalIgnoreCase);
            }
        }
    }

    public sealed class TagIntegrationDataTypeNameResolutionResult
    {
        /// <summary>
        /// Both lists are created once in the constructor and never replaced; callers add to them
        /// through the getters.
        /// </summary>
        private readonly List<TagIntegrationDataTypeNameResolution> resolutions;
        private readonly List<string> errors;

        public List<TagIntegrationDataTypeNameResolution> Resolutions
        {
            get { return resolutions; }
        }

        public List<string> Errors
        {
            get { return errors; }
        }

        /// <summary>
        /// A new filtered list is built on every read, so it reflects later changes to Resolutions.
        /// </summary>
        public IReadOnlyList<TagIntegrationDataTypeNameResolution> ReviewResolutions
        {
            get
            {
                return Resolutions.Where(value => value.RequiresUserReview).ToList();
            }
        }

        /// <summary>
        /// Valid means only that there are no errors; pending reviews are reported separately by
        /// RequiresReview.
        /// </summary>
        public bool IsValid
        {
            get { return Errors.Count == 0; }
        }

        public bool RequiresReview
        {
            get { return ReviewResolutions.Count > 0; }
        }

        public TagIntegrationDataTypeNameResolutionResult()
        {
            resolutions = new List<TagIntegrationDataTypeNameResolution>();
            errors = new List<string>();
        }
    }
}
