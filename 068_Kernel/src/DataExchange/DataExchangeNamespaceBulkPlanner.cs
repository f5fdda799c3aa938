/*
 * Builds and applies bulk plans for data exchange tags. The plans cover four cases: giving local
 * tags namespace paths for publishing, importing tags from a browsed remote namespace tree,
 * linking or relinking remote (consume) tags to browsed nodes, and moving remote tags off
 * connections that are missing or disabled. Each Build method returns DataExchangeBulkPlanItem
 * rows that carry CanApply, IsSelectedForApply, IsDuplicate, IsAmbiguous, IsTypeMismatch and
 * ErrorMessage. ApplyPublishPlan and ApplyRemoteRelinkPlan check those flags again and change only
 * the tags they can find by the LocalTagName the build wrote. A build must therefore come first,
 * over the same tag set. Path, name and connection comparisons ignore case, and no state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ServiceCommonTypes.DataExchange;
using Kernel.Tag;

namespace Kernel.DataExchange;

public static class DataExchangeNamespaceBulkPlanner
{
    /// <summary>
    /// Returns true only for a row that is selected, applicable, has the given action (case
    /// ignored) and does not block. A null row gives false. IsBlockingApplyRow also rejects rows
    /// that have a duplicate, ambiguity or type-mismatch flag or any error text, so a row with a
    /// stale error is never treated as actionable.
    /// </summary>
    public static bool IsSelectedApplicableAction(DataExchangeBulkPlanItem item, string action)
    {
        if (item == null)
            return false;

        return item.IsSelectedForApply &&
               item.CanApply &&
               string.Equals(item.Action, action, StringComparison.OrdinalIgnoreCase) &&
               !IsBlockingApplyRow(item);
    }

    /// <summary>
    /// An unselected row never blocks, whatever its flags say. A selected row blocks if any problem
    /// flag is set, if CanApply is false, or if ErrorMessage holds non-blank text.
    /// </summary>
    public static bool IsBlockingApplyRow(DataExchangeBulkPlanItem item)
    {
        if (item == null || !item.IsSelectedForApply)
            return false;

        if (item.IsDuplicate || item.IsAmbiguous || item.IsTypeMismatch || !item.CanApply)
            return true;

        return !string.IsNullOrWhiteSpace(item.ErrorMessage);
    }

    /// <summary>
    /// Uses default options. All option switches then take the values a freshly constructed
    /// DataExchangePublishPreviewOptions gives them.
    /// </summary>
    public static IReadOnlyList<DataExchangeBulkPlanItem> BuildPublishPreview(
        IEnumerable<ITag> tags,
        Bellatro95NamespaceTemplate template,
        IEnumerable<string> existingNamespacePaths)
    {
        return BuildPublishPreview(tags, template, existingNamespacePaths, new DataExchangePublishPreviewOptions());
    }

    /// <summary>
    /// Makes one row per tag, in input order. Null tags are dropped. Skipped remote tags are also
    /// dropped unless ShowSkippedRemoteTags is set. The checks run in a fixed order: conflict, then
    /// remote, then already published. A tag stops at the first check that matches.
    /// </summary>
    public static IReadOnlyList<DataExchangeBulkPlanItem> BuildPublishPreview(
        IEnumerable<ITag> tags,
        Bellatro95NamespaceTemplate template,
        IEnumerable<string> existingNamespacePaths,
        DataExchangePublishPreviewOptions options)
    {
        options ??= new DataExchangePublishPreviewOptions();
        // Existing paths are normalized before lookup and blank ones are dropped, so the
        // comparison against evaluation.NormalizedPath uses the same normalized form, with case
        // ignored.
        var existing = new HashSet<string>(
            (existingNamespacePaths ?? Enumerable.Empty<string>())
            .Select(NamespacePathValidator.NormalizePath)
            .Where(item => !string.IsNullOrWhiteSpace(item)),
            StringComparer.OrdinalIgnoreCase);
        // Holds the paths already proposed earlier in this preview. The first tag claims a path
        // and later tags mapping to it are marked duplicate. Example: tags A then B both map to
        // "Site/Line/Temp"; A stays applicable and B is flagged.
        var seenInPreview = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var items = new List<DataExchangeBulkPlanItem>();

        foreach (var tag in tags ?? Enumerable.Empty<ITag>())
        {
            if (tag == null)
                continue;

            // This check runs before any option, so a tag that has both publish and remote set
            // always appears as SkippedConflict, even when skipped remote rows are hidden.
            if (tag.PublishEnabled && tag.IsRemoteTag)
            {
                items.Add(CreateSkippedPublishItem(
                    tag,
                    "SkippedConflict",
                    "Tag has both Publish and Consume enabled. Resolve the Data Exchange mode before bulk publishing."));
                continue;
            }

            // A remote tag is skipped when remote tags are excluded or only local source tags may
            // publish. Either setting is enough.
            if (tag.IsRemoteTag && (!options.IncludeRemoteTags || options.PublishLocalSourceTagsOnly))
            {
                if (!options.ShowSkippedRemoteTags)
                    continue;

                items.Add(CreateSkippedPublishItem(
                    tag,
                    "SkippedRemote",
                    "Consume tags are relinked, not published."));
                continue;
            }

            // When already-published tags are included they fall through and become rename
            // previews. IsBreakingRename below marks the ones whose path would change.
            if (!options.IncludeAlreadyPublished && tag.PublishEnabled)
            {
                items.Add(CreateSkippedPublishItem(
                    tag,
                    "SkippedAlreadyPublished",
                    "Tag is already published. Enable Include already published tags to preview a namespace rename."));
                continue;
            }

            // localName is the dotted parent path. The template turns it into a structured path,
            // and Evaluate supplies the normalized path, validity, error text and profile.
            var localName = ResolveLocalTagPath(tag);
            var evaluation = Bellatro95NamespaceHelper.Evaluate(Bellatro95NamespaceHelper.BuildStructuredPublishPath(template, localName));
            var existingPath = NamespacePathValidator.NormalizePath(tag.NamespacePath);
            // A blank current path never counts as unchanged. Without that rule, a tag with no
            // path could match an empty evaluated path.
            var unchanged = !string.IsNullOrWhiteSpace(existingPath) &&
                            string.Equals(existingPath, evaluation.NormalizedPath, StringComparison.OrdinalIgnoreCase);
            // Add is always evaluated first, so the path is recorded even when it also collides. A
            // path that is already in use counts as a duplicate only if it is not the tag's own
            // current path. Example: a tag already at "A/B", with "A/B" in the existing list, is
            // not a duplicate.
            var isDuplicate = !seenInPreview.Add(evaluation.NormalizedPath) ||
                              (existing.Contains(evaluation.NormalizedPath) && !unchanged);
            // Flags only published tags that would move away from a non-blank path. Tags that have
            // never been published cannot break a consumer.
            var isBreakingRename = tag.PublishEnabled &&
                                   !string.IsNullOrWhiteSpace(existingPath) &&
                                   !unchanged;
            // Applicability and selection are set together. The error shows the evaluator's
            // message for an invalid path first; only a valid path can get the duplicate message.
            items.Add(new DataExchangeBulkPlanItem
            {
                Action = "PublishLocal",
                LocalTagName = localName,
                ExistingNamespacePath = existingPath,
                NamespacePath = evaluation.NormalizedPath,
                DataType = DataExchangeValueConverter.ToDataTypeName(tag.Type),
                Description = tag.Description?.ValueString ?? "",
                EngineeringUnit = (tag as ITagNumeric)?.EngUnits?.ValueString ?? "",
                AccessMode = tag.PublishAccess.ToString(),
                IsWritable = tag.PublishAccess == PublishAccess.ReadWrite,
                PublishOnChange = tag.PublishOnChange,
                PublishIntervalMs = tag.PublishIntervalMs,
                NamespaceProfile = evaluation.NamespaceProfile,
                IsDuplicate = isDuplicate,
                IsBreakingRename = isBreakingRename,
                CanApply = evaluation.IsValid && !isDuplicate,
                IsSelectedForApply = evaluation.IsValid && !isDuplicate,
                ErrorMessage = evaluation.IsValid
                    ? (isDuplicate ? NamespacePathValidator.BuildDuplicateMessage(evaluation.NormalizedPath) : "")
                    : evaluation.ErrorMessage
            });
        }

        return items;
    }

    /// <summary>
    /// Applies PublishLocal rows that pass every check, changing the matched tags in place. Returns
    /// the dotted local paths of the changed tags in plan order. A null plan or tag list gives an
    /// empty result.
    /// </summary>
    public static IReadOnlyList<string> ApplyPublishPlan(
        IEnumerable<DataExchangeBulkPlanItem> plan,
        IEnumerable<ITag> tags)
    {
        var publishedTagPaths = new List<string>();
        var managedTags = (tags ?? Enumerable.Empty<ITag>()).Where(tag => tag != null).ToList();

        foreach (var item in plan ?? Enumerable.Empty<DataExchangeBulkPlanItem>())
        {
            // These flags are checked again here because the caller may have edited selection or
            // rows after the preview was built.
            if (item == null ||
                !string.Equals(item.Action, "PublishLocal", StringComparison.OrdinalIgnoreCase) ||
                !item.CanApply ||
                !item.IsSelectedForApply ||
                item.IsDuplicate ||
                !string.IsNullOrWhiteSpace(item.ErrorMessage))
                continue;

            // ResolveTag needs a unique match. A tag that is remote at apply time is never
            // published, whatever the row says.
            var tag = ResolveTag(item.LocalTagName, managedTags);
            if (tag == null || tag.IsRemoteTag)
                continue;

            tag.PublishEnabled = true;
            tag.NamespacePath = item.NamespacePath;
            // Each setting is overwritten only when the row carries a usable value: a
            // PublishOnChange value, a positive interval, or an access mode that parses. In every
            // other case the tag keeps its current setting.
            if (item.PublishOnChange.HasValue)
                tag.PublishOnChange = item.PublishOnChange.Value;
            if (item.PublishIntervalMs.GetValueOrDefault() > 0)
                tag.PublishIntervalMs = item.PublishIntervalMs.Value;
            if (TryMapAccessMode(item.AccessMode, out var access))
                tag.PublishAccess = access;
            // The returned path is computed again from the tag, not copied from the row's
            // LocalTagName.
            publishedTagPaths.Add(ResolveLocalTagPath(tag));
        }

        return publishedTagPaths;
    }

    /// <summary>
    /// Trims the target, then matches it against each tag's dotted local path, and accepts the
    /// result only if exactly one tag matches. Otherwise it falls back to AtomicName and again
    /// needs exactly one match. Example: "Line1.Temp" and "Line2.Temp" both have the name "Temp",
    /// so the target "Temp" matches no path and two names, and the result is null.
    /// </summary>
    private static ITag ResolveTag(string target, IReadOnlyList<ITag> tags)
    {
        var value = (target ?? "").Trim();
        if (string.IsNullOrWhiteSpace(value))
            return null;

        var byPath = (tags ?? Array.Empty<ITag>())
            .Where(tag => string.Equals(ResolveLocalTagPath(tag), value, StringComparison.OrdinalIgnoreCase))
            .ToList();
        if (byPath.Count == 1)
            return byPath[0];

        var byName = (tags ?? Array.Empty<ITag>())
            .Where(tag => string.Equals(tag?.AtomicName, value, StringComparison.OrdinalIgnoreCase))
            .ToList();
        return byName.Count == 1 ? byName[0] : null;
    }

    /// <summary>
    /// Builds a dotted path by adding ancestor names in front of the tag's name. The walk stops
    /// before the topmost ancestor, the one with no parent, so that ancestor's name never appears.
    /// Blank names are skipped. Example: Root &gt; Area &gt; Pump &gt; Speed gives
    /// "Area.Pump.Speed".
    /// </summary>
    public static string ResolveLocalTagPath(ITag tag)
    {
        if (tag == null)
            return "";

        var path = tag.AtomicName ?? "";
        var current = tag.GetParent();
        while (current != null && current.GetParent() != null)
        {
            if (!string.IsNullOrWhiteSpace(current.AtomicName))
            {
                path = string.IsNullOrWhiteSpace(path)
                    ? current.AtomicName
                    : current.AtomicName + "." + path;
            }
            current = current.GetParent();
        }

        return path;
    }

    /// <summary>
    /// Builds a row that is never selectable and accepts a null tag. The reason goes into both
    /// SkipReason and ErrorMessage, so ApplyPublishPlan would skip the row even if it were
    /// selected. NamespacePath is left empty and the profile is fixed to "Custom".
    /// </summary>
    private static DataExchangeBulkPlanItem CreateSkippedPublishItem(ITag tag, string action, string reason)
    {
        return new DataExchangeBulkPlanItem
        {
            Action = action,
            LocalTagName = ResolveLocalTagPath(tag),
            ExistingNamespacePath = NamespacePathValidator.NormalizePath(tag?.NamespacePath),
            NamespacePath = "",
            RemoteNamespacePath = NamespacePathValidator.NormalizePath(tag?.RemoteNamespacePath),
            ConnectionName = tag?.RemoteConnectionName ?? "",
            DataType = tag == null ? "" : DataExchangeValueConverter.ToDataTypeName(tag.Type),
            Description = tag?.Description?.ValueString ?? "",
            EngineeringUnit = (tag as ITagNumeric)?.EngUnits?.ValueString ?? "",
            AccessMode = tag?.PublishAccess.ToString() ?? PublishAccess.ReadOnly.ToString(),
            IsWritable = tag?.PublishAccess == PublishAccess.ReadWrite,
            PublishOnChange = tag?.PublishOnChange,
            PublishIntervalMs = tag?.PublishIntervalMs,
            NamespaceProfile = "Custom",
            IsSelectedForApply = false,
            CanApply = false,
            SkipReason = reason,
            ErrorMessage = reason
        };
    }

    /// <summary>
    /// First parses the trimmed text as a PublishAccess name, ignoring case, then accepts the two
    /// display spellings. On failure the out value is ReadOnly, but the method returns false and
    /// callers leave the tag's access unchanged.
    /// </summary>
    private static bool TryMapAccessMode(string accessMode, out PublishAccess access)
    {
        var normalized = (accessMode ?? "").Trim();
        if (Enum.TryParse<PublishAccess>(normalized, true, out access))
            return true;
        if (string.Equals(normalized, "Read/Write", StringComparison.OrdinalIgnoreCase))
        {
            access = PublishAccess.ReadWrite;
            return true;
        }
        if (string.Equals(normalized, "Read", StringComparison.OrdinalIgnoreCase))
        {
            access = PublishAccess.ReadOnly;
            return true;
        }
        access = PublishAccess.ReadOnly;
        return false;
    }

    /// <summary>
    /// Flattens the tree to Signal nodes and builds one ImportRemote row per node. Local names are
    /// compared against earlier rows and against existing tag names. Within the plan the first row
    /// with a name wins, but any row whose name already exists locally is flagged.
    /// </summary>
    public static IReadOnlyList<DataExchangeBulkPlanItem> BuildRemoteImportPlan(
        IEnumerable<NamespaceNodeMetadata> nodes,
        string connectionName,
        IEnumerable<string> existingLocalTagNames)
    {
        var existing = new HashSet<string>(existingLocalTagNames ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);
        var seenLocalNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var items = new List<DataExchangeBulkPlanItem>();

        foreach (var node in SelectConcreteRemoteNodes(nodes))
        {
            var localName = BuildLocalTagNameFromNamespace(node.FullPath);
            // The existing names are used as given, without normalization. The comparison ignores
            // case only.
            var isDuplicate = !seenLocalNames.Add(localName) || existing.Contains(localName);
            // A duplicate message takes priority. Otherwise the row fails only when its data type
            // has no local tag type, and an empty result makes the row applicable.
            var error = BuildRemoteTagTypeMapMessage(localName, node.DataType, isDuplicate);

            // A blank profile is computed from the path. A blank protocol falls back to the
            // default protocol name. The row is writable if the node either says so or has
            // ReadWrite access.
            items.Add(new DataExchangeBulkPlanItem
            {
                Action = "ImportRemote",
                LocalTagName = localName,
                RemoteNamespacePath = node.FullPath,
                NamespacePath = node.FullPath,
                ConnectionName = connectionName ?? "",
                DataType = node.DataType ?? "",
                Description = node.Description ?? "",
                EngineeringUnit = node.EngineeringUnit ?? "",
                NamespaceProfile = string.IsNullOrWhiteSpace(node.NamespaceProfile)
                    ? Bellatro95NamespaceHelper.Evaluate(node.FullPath).NamespaceProfile
                    : node.NamespaceProfile,
                Protocol = string.IsNullOrWhiteSpace(node.Protocol) ? "GrpcSmartView" : node.Protocol,
                SourceAddress = node.SourceAddress ?? "",
                SourceTagName = node.SourceTagName ?? "",
                AccessMode = node.AccessMode.ToString(),
                IsOnline = node.IsOnline,
                IsWritable = node.IsWritable || node.AccessMode == PublishAccess.ReadWrite,
                IsDuplicate = isDuplicate,
                CanApply = string.IsNullOrWhiteSpace(error),
                IsSelectedForApply = string.IsNullOrWhiteSpace(error),
                ErrorMessage = error
            });
        }

        return items;
    }

    /// <summary>
    /// Builds a single LinkExisting row for one node. A null node throws. A null localTag is
    /// allowed: it gives an empty LocalTagName and no type mismatch. LocalTagName holds the bare
    /// AtomicName, which ResolveTag can match only when it is unique.
    /// </summary>
    public static DataExchangeBulkPlanItem BuildRemoteLinkPlan(NamespaceNodeMetadata node, string connectionName, ITag localTag)
    {
        if (node == null)
            throw new ArgumentNullException(nameof(node));

        // IsTagTypeCompatible accepts a blank or "Unknown" remote type, so only a known type that
        // differs from the tag's type counts as a mismatch.
        var isTypeMismatch = localTag != null && !IsTagTypeCompatible(localTag, node.DataType);

        return new DataExchangeBulkPlanItem
        {
            Action = "LinkExisting",
            LocalTagName = localTag?.AtomicName ?? "",
            RemoteNamespacePath = node.FullPath ?? "",
            NamespacePath = node.FullPath ?? "",
            ConnectionName = connectionName ?? "",
            DataType = node.DataType ?? "",
            Description = node.Description ?? "",
            EngineeringUnit = node.EngineeringUnit ?? "",
            NamespaceProfile = string.IsNullOrWhiteSpace(node.NamespaceProfile)
                ? Bellatro95NamespaceHelper.Evaluate(node.FullPath).NamespaceProfile
                : node.NamespaceProfile,
            Protocol = string.IsNullOrWhiteSpace(node.Protocol) ? "GrpcSmartView" : node.Protocol,
            SourceAddress = node.SourceAddress ?? "",
            SourceTagName = node.SourceTagName ?? "",
            AccessMode = node.AccessMode.ToString(),
            IsOnline = node.IsOnline,
            IsWritable = node.IsWritable || node.AccessMode == PublishAccess.ReadWrite,
            IsTypeMismatch = isTypeMismatch,
            CanApply = !isTypeMismatch,
            IsSelectedForApply = !isTypeMismatch,
            ErrorMessage = isTypeMismatch
                ? $"Local tag type '{DataExchangeValueConverter.ToDataTypeName(localTag.Type)}' does not match remote type '{node.DataType}'."
                : ""
        };
    }

    /// <summary>
    /// Builds one RelinkRemote row for each remote tag that has a remote path; other tags get no
    /// row. Concrete nodes are indexed by normalized path, and when paths repeat the first node
    /// wins. The index serves rename lookups, while the list serves name matching.
    /// </summary>
    public static IReadOnlyList<DataExchangeBulkPlanItem> BuildRemoteRelinkPlan(
        IEnumerable<ITag> tags,
        string connectionName,
        IEnumerable<NamespaceNodeMetadata> nodes,
        IDictionary<string, string> namespaceRenameMap)
    {
        // The list is built once here because the lazy tree walk is scanned again for every tag.
        var concreteNodes = SelectConcreteRemoteNodes(nodes).ToList();
        var nodesByNamespacePath = concreteNodes
            .GroupBy(node => NamespacePathValidator.NormalizePath(node.FullPath), StringComparer.OrdinalIgnoreCase)
            .ToDictionary(group => group.Key, group => group.First(), StringComparer.OrdinalIgnoreCase);
        // Rename keys are normalized so they match the normalized existing path used as the lookup
        // key.
        var renames = NormalizeRenameMap(namespaceRenameMap);
        var items = new List<DataExchangeBulkPlanItem>();

        foreach (var tag in tags ?? Enumerable.Empty<ITag>())
        {
            if (tag == null || !tag.IsRemoteTag || string.IsNullOrWhiteSpace(tag.RemoteNamespacePath))
                continue;

            var existing = NamespacePathValidator.NormalizePath(tag.RemoteNamespacePath);
            var candidates = FindRelinkCandidates(tag, existing, concreteNodes, nodesByNamespacePath, renames);
            items.Add(CreateRelinkPlanItem(tag, connectionName, existing, candidates));
        }

        // Duplicates can only be found across rows, so this step must come after every row exists.
        MarkDuplicateRelinkTargets(items);
        return items;
    }

    /// <summary>
    /// Applies RelinkRemote rows that pass all flag checks, including rows from the connection
    /// repair plan, which use the same action. The result and error of ApplyRemoteProxySettings are
    /// discarded, so a row that fails its type check leaves the tag unchanged without notice.
    /// </summary>
    public static void ApplyRemoteRelinkPlan(IEnumerable<DataExchangeBulkPlanItem> plan, IEnumerable<ITag> tags)
    {
        var managedTags = (tags ?? Enumerable.Empty<ITag>()).Where(tag => tag != null).ToList();

        foreach (var item in plan ?? Enumerable.Empty<DataExchangeBulkPlanItem>())
        {
            if (item == null ||
                !string.Equals(item.Action, "RelinkRemote", StringComparison.OrdinalIgnoreCase) ||
                item.IsDuplicate ||
                item.IsAmbiguous ||
                item.IsTypeMismatch ||
                !item.CanApply ||
                !item.IsSelectedForApply ||
                !string.IsNullOrWhiteSpace(item.ErrorMessage))
                continue;

            var tag = ResolveTag(item.LocalTagName, managedTags);
            if (tag != null)
                ApplyRemoteProxySettings(tag, item, out _);
        }
    }

    /// <summary>
    /// Emits a row only for remote tags whose connection is missing from the candidates or
    /// disabled. Tags on an enabled connection are left out.
    /// </summary>
    public static IReadOnlyList<DataExchangeBulkPlanItem> BuildRemoteConnectionRepairPlan(
        IEnumerable<ITag> tags,
        IEnumerable<DataExchangeConnectionCandidate> connections,
        string preferredConnectionName)
    {
        // Disabled candidates stay in this list so the reason text can tell "disabled" apart from
        // "missing". FindReplacementConnection keeps only the enabled ones.
        var enabledCandidates = (connections ?? Enumerable.Empty<DataExchangeConnectionCandidate>())
            .Where(item => item != null && !string.IsNullOrWhiteSpace(item.Name))
            .ToList();
        var items = new List<DataExchangeBulkPlanItem>();

        foreach (var tag in tags ?? Enumerable.Empty<ITag>())
        {
            if (tag == null || !tag.IsRemoteTag)
                continue;

            // A blank connection name means "Default", the same rule TrimConnectionName applies to
            // candidates.
            var currentName = string.IsNullOrWhiteSpace(tag.RemoteConnectionName) ? "Default" : tag.RemoteConnectionName.Trim();
            var current = FindConnection(enabledCandidates, currentName);
            if (current != null && current.Enabled)
                continue;

            var replacement = FindReplacementConnection(enabledCandidates, currentName, preferredConnectionName);
            var hasReplacement = replacement != null && replacement.Enabled;
            // Example: with "Plant_grpc" disabled and "Plant_mqtt" chosen, the text reads "Relink
            // from disabled connection 'Plant_grpc' to 'Plant_mqtt'."
            var reason = hasReplacement
                ? $"Relink from {(current == null ? "missing" : "disabled")} connection '{currentName}' to '{replacement.Name}'."
                : $"Remote connection '{currentName}' is {(current == null ? "missing" : "disabled")} and no enabled replacement was found.";

            // The namespace path stays the same; only the connection and protocol change. With no
            // replacement, the row keeps the current name, cannot be applied, and carries the
            // reason as its error. SkipReason is always set.
            items.Add(new DataExchangeBulkPlanItem
            {
                Action = "RelinkRemote",
                LocalTagName = ResolveLocalTagPath(tag),
                ExistingNamespacePath = NamespacePathValidator.NormalizePath(tag.RemoteNamespacePath),
                RemoteNamespacePath = NamespacePathValidator.NormalizePath(tag.RemoteNamespacePath),
                NamespacePath = NamespacePathValidator.NormalizePath(tag.RemoteNamespacePath),
                ConnectionName = hasReplacement ? replacement.Name : currentName,
                DataType = DataExchangeValueConverter.ToDataTypeName(tag.Type),
                NamespaceProfile = Bellatro95NamespaceHelper.Evaluate(tag.RemoteNamespacePath).NamespaceProfile,
                Protocol = hasReplacement
                    ? NormalizeProtocol(replacement.Protocol)
                    : NormalizeProtocol(current?.Protocol),
                SourceAddress = tag.RemoteSourceAddress ?? "",
                AccessMode = tag.RemoteWriteEnabled ? PublishAccess.ReadWrite.ToString() : PublishAccess.ReadOnly.ToString(),
                IsWritable = tag.RemoteWriteEnabled,
                CanApply = hasReplacement,
                IsSelectedForApply = hasReplacement,
                SkipReason = reason,
                ErrorMessage = hasReplacement ? "" : reason
            });
        }

        return items;
    }

    /// <summary>
    /// Looks only at enabled candidates and returns null when there are none. The preferred
    /// connection wins if it has the same base name as the current one. Otherwise the first enabled
    /// connection with that base name wins, and failing that the preferred one. Example: the
    /// current connection "Plant_grpc" has base "Plant"; with preferred "Other", an enabled
    /// "Plant_mqtt" is picked.
    /// </summary>
    private static DataExchangeConnectionCandidate FindReplacementConnection(
        List<DataExchangeConnectionCandidate> candidates,
        string currentName,
        string preferredConnectionName)
    {
        var available = (candidates ?? new List<DataExchangeConnectionCandidate>()).Where(item => item.Enabled).ToList();
        if (available.Count == 0)
            return null;

        var current = NormalizeConnectionName(currentName);
        var preferred = FindConnection(available, preferredConnectionName);
        if (preferred != null && string.Equals(NormalizeConnectionName(preferred.Name), current, StringComparison.OrdinalIgnoreCase))
            return preferred;

        var sameRouterConnection = available.FirstOrDefault(
            item => string.Equals(NormalizeConnectionName(item.Name), current, StringComparison.OrdinalIgnoreCase));
        if (sameRouterConnection != null)
            return sameRouterConnection;

        return preferred;
    }

    /// <summary>
    /// Compares trimmed names, ignoring case, with a blank name mapped to "Default" on both sides,
    /// so a blank request matches a blank-named candidate. The first match wins.
    /// </summary>
    private static DataExchangeConnectionCandidate FindConnection(IEnumerable<DataExchangeConnectionCandidate> candidates, string name)
    {
        var normalized = TrimConnectionName(name);
        return (candidates ?? Enumerable.Empty<DataExchangeConnectionCandidate>())
            .FirstOrDefault(item => string.Equals(TrimConnectionName(item.Name), normalized, StringComparison.OrdinalIgnoreCase));
    }

    private static string TrimConnectionName(string name)
    {
        return string.IsNullOrWhiteSpace(name) ? "Default" : name.Trim();
    }

    /// <summary>
    /// Removes at most one suffix: the first in the list that matches. Example: "Plant_grpc" and
    /// "Plant_mqttsparkplug" both reduce to "Plant".
    /// </summary>
    private static string NormalizeConnectionName(string name)
    {
        var value = TrimConnectionName(name);
        var suffixes = new[] { "_grpc", "_mqtt", "_sparkplug", "_mqttsparkplug" };
        foreach (var suffix in suffixes)
        {
            if (value.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                return value.Substring(0, value.Length - suffix.Length);
        }
        return value;
    }

    /// <summary>
    /// Any value other than the one recognized name, including null, becomes the default protocol
    /// name.
    /// </summary>
    private static string NormalizeProtocol(string protocol)
    {
        return string.Equals(protocol, "MqttSparkplug", StringComparison.OrdinalIgnoreCase)
            ? "MqttSparkplug"
            : "GrpcSmartView";
    }

    /// <summary>
    /// Drops pairs where either side normalizes to blank. When two keys normalize to the same path,
    /// the later one in enumeration order overwrites the earlier.
    /// </summary>
    private static Dictionary<string, string> NormalizeRenameMap(IDictionary<string, string> renames)
    {
        var normalized = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var pair in renames ?? new Dictionary<string, string>())
        {
            var from = NamespacePathValidator.NormalizePath(pair.Key);
            var to = NamespacePathValidator.NormalizePath(pair.Value);
            if (!string.IsNullOrWhiteSpace(from) && !string.IsNullOrWhiteSpace(to))
                normalized[from] = to;
        }
        return normalized;
    }

    /// <summary>
    /// Groups rows by normalized remote path and flags every row in a group of two or more, so no
    /// row wins. Rows with no candidate keep the tag's current path and can collide too. An error
    /// message that is already set is kept, not replaced.
    /// </summary>
    private static void MarkDuplicateRelinkTargets(List<DataExchangeBulkPlanItem> items)
    {
        foreach (var group in (items ?? new List<DataExchangeBulkPlanItem>())
            .Where(item => item != null && !string.IsNullOrWhiteSpace(item.RemoteNamespacePath))
            .GroupBy(item => NamespacePathValidator.NormalizePath(item.RemoteNamespacePath), StringComparer.OrdinalIgnoreCase))
        {
            if (group.Count() <= 1)
                continue;

            foreach (var item in group)
            {
                item.IsDuplicate = true;
                if (string.IsNullOrWhiteSpace(item.ErrorMessage))
                    item.ErrorMessage = "More than one local remote tag would point to this namespace.";
            }
        }
    }

    /// <summary>
    /// Looks for candidates in three stages, and the first stage that produces any result is used.
    /// A rename-map hit comes first: it returns the browsed node at the new path, or else a node
    /// built from the tag, so a rename works even when the target was not browsed. Next come nodes
    /// whose SourceTagName matches the tag name. Last come fuzzy leaf and alias matches.
    /// </summary>
    private static List<NamespaceNodeMetadata> FindRelinkCandidates(
        ITag tag,
        string existing,
        List<NamespaceNodeMetadata> nodes,
        Dictionary<string, NamespaceNodeMetadata> nodesByNamespacePath,
        Dictionary<string, string> renames)
    {
        if (renames.TryGetValue(existing, out var renamedPath))
        {
            if (nodesByNamespacePath.TryGetValue(renamedPath, out var direct))
                return new List<NamespaceNodeMetadata> { direct };

            var renamedNode = CreateLinkNodeFromTag(tag, renamedPath);
            return new List<NamespaceNodeMetadata> { renamedNode };
        }

        // Matching keys ignore punctuation and case. Example: "Pump_1 Speed" and "pump-1-speed"
        // both become "PUMP1SPEED".
        var sourceTagName = NormalizeMatchKey(tag.AtomicName);
        var bySource = nodes
            .Where(node => string.Equals(NormalizeMatchKey(node.SourceTagName), sourceTagName, StringComparison.OrdinalIgnoreCase))
            .ToList();
        if (bySource.Count > 0)
            return bySource;

        // The leaf of the current remote path supports matches where the remote node was renamed
        // but kept its old leaf text.
        var previousLeaf = NamespaceLeaf(existing);
        var previousLeafKey = NormalizeMatchKey(previousLeaf);
        // The alias removes a proxy-style suffix from the tag name first. Example: "Speed_Remote"
        // gives "SPEED".
        var aliasKey = NormalizeMatchKey(NormalizeLeafName(tag.AtomicName));

        return nodes.Where(node => IsRenamedCandidate(node, previousLeafKey, aliasKey)).ToList();
    }

    /// <summary>
    /// Turns the candidate list into one row. With no candidates, the row cannot be applied and
    /// keeps the tag's unnormalized remote path. A null connection name falls back to the tag's
    /// own.
    /// </summary>
    private static DataExchangeBulkPlanItem CreateRelinkPlanItem(
        ITag tag,
        string connectionName,
        string existingNamespacePath,
        List<NamespaceNodeMetadata> candidates)
    {
        var dataType = DataExchangeValueConverter.ToDataTypeName(tag.Type);
        if (candidates == null || candidates.Count == 0)
        {
            return new DataExchangeBulkPlanItem
            {
                Action = "RelinkRemote",
                LocalTagName = ResolveLocalTagPath(tag),
                ExistingNamespacePath = existingNamespacePath,
                RemoteNamespacePath = tag.RemoteNamespacePath,
                NamespacePath = tag.RemoteNamespacePath,
                ConnectionName = connectionName ?? tag.RemoteConnectionName ?? "",
                DataType = dataType,
                SourceAddress = tag.RemoteSourceAddress ?? "",
                IsSelectedForApply = false,
                CanApply = false,
                SkipReason = "No compatible browsed namespace was found for this remote tag.",
                ErrorMessage = "No compatible browsed namespace was found for this remote tag."
            };
        }

        // Keeps only type-compatible candidates, then collapses those sharing a normalized path to
        // the first, so copies of one node do not look ambiguous.
        var compatibleTargets = candidates
            .Where(node => IsTagTypeCompatible(tag, node.DataType))
            .GroupBy(node => NamespacePathValidator.NormalizePath(node.FullPath), StringComparer.OrdinalIgnoreCase)
            .Select(group => group.First())
            .ToList();
        // With no compatible candidate, the row points at the first candidate as a type mismatch.
        // This shows what was found while preventing the row from being applied.
        if (compatibleTargets.Count == 0)
        {
            var node = candidates.First();
            return CreateLinkOrRelinkPlanItem(tag, connectionName, existingNamespacePath, node, true, false);
        }

        // Two or more distinct compatible paths make the row ambiguous. The row points at the
        // first path, cannot be applied, and has its error text set after it is built.
        if (compatibleTargets.Count > 1)
        {
            var ambiguous = CreateLinkOrRelinkPlanItem(tag, connectionName, existingNamespacePath, compatibleTargets.First(), false, true);
            ambiguous.ErrorMessage = "Ambiguous relink match. Select/link the intended namespace manually.";
            return ambiguous;
        }

        return CreateLinkOrRelinkPlanItem(tag, connectionName, existingNamespacePath, compatibleTargets[0], false, false);
    }

    /// <summary>
    /// Fills the row from the node, falling back to the tag's type and source address when the node
    /// leaves them blank. A blank connection name falls back to the tag's. The row is applicable
    /// only when the type matches and the match is unambiguous.
    /// </summary>
    private static DataExchangeBulkPlanItem CreateLinkOrRelinkPlanItem(
        ITag tag,
        string connectionName,
        string existingNamespacePath,
        NamespaceNodeMetadata node,
        bool isTypeMismatch,
        bool isAmbiguous)
    {
        var remotePath = NamespacePathValidator.NormalizePath(node.FullPath);
        // Writable only if the node allows writes and the tag already has remote writes enabled.
        // Relinking never turns writes on.
        var canChangeAccess = node.IsWritable || node.AccessMode == PublishAccess.ReadWrite;
        return new DataExchangeBulkPlanItem
        {
            Action = "RelinkRemote",
            LocalTagName = ResolveLocalTagPath(tag),
            ExistingNamespacePath = existingNamespacePath,
            RemoteNamespacePath = remotePath,
            NamespacePath = remotePath,
            ConnectionName = string.IsNullOrWhiteSpace(connectionName) ? (tag.RemoteConnectionName ?? "") : connectionName,
            DataType = string.IsNullOrWhiteSpace(node.DataType) ? DataExchangeValueConverter.ToDataTypeName(tag.Type) : node.DataType,
            Description = node.Description ?? "",
            EngineeringUnit = node.EngineeringUnit ?? "",
            NamespaceProfile = string.IsNullOrWhiteSpace(node.NamespaceProfile)
                ? Bellatro95NamespaceHelper.Evaluate(remotePath).NamespaceProfile
                : node.NamespaceProfile,
            Protocol = string.IsNullOrWhiteSpace(node.Protocol) ? "GrpcSmartView" : node.Protocol,
            SourceAddress = string.IsNullOrWhiteSpace(node.SourceAddress) ? tag.RemoteSourceAddress ?? "" : node.SourceAddress,
            SourceTagName = node.SourceTagName ?? "",
            AccessMode = node.AccessMode.ToString(),
            IsOnline = node.IsOnline,
            IsWritable = canChangeAccess && tag.RemoteWriteEnabled,
            IsTypeMismatch = isTypeMismatch,
            IsAmbiguous = isAmbiguous,
            IsBreakingRename = !string.Equals(existingNamespacePath, remotePath, StringComparison.OrdinalIgnoreCase),
            CanApply = !isTypeMismatch && !isAmbiguous,
            IsSelectedForApply = !isTypeMismatch && !isAmbiguous,
            ErrorMessage = isTypeMismatch
                ? $"Local tag type '{DataExchangeValueConverter.ToDataTypeName(tag.Type)}' does not match remote type '{node.DataType}'."
                : ""
        };
    }

    /// <summary>
    /// Builds a Signal node for a rename target that was not browsed. The data type, source address
    /// and access all come from the tag, so the new link keeps the tag's current settings.
    /// </summary>
    private static NamespaceNodeMetadata CreateLinkNodeFromTag(ITag tag, string namespacePath)
    {
        return new NamespaceNodeMetadata
        {
            Name = NamespaceLeaf(namespacePath),
            FullPath = namespacePath,
            NodeType = NamespaceNodeType.Signal,
            DataType = DataExchangeValueConverter.ToDataTypeName(tag.Type),
            SourceAddress = tag.RemoteSourceAddress ?? "",
            AccessMode = tag.RemoteWriteEnabled ? PublishAccess.ReadWrite : PublishAccess.ReadOnly,
            IsWritable = tag.RemoteWriteEnabled,
            NamespaceProfile = Bellatro95NamespaceHelper.Evaluate(namespacePath).NamespaceProfile
        };
    }

    /// <summary>
    /// Compares normalized keys by containment. The node's leaf or source name may contain the
    /// previous leaf, or contain the alias, or be contained in the alias. Example: alias
    /// "PUMPSPEED" contains leaf key "SPEED", so that node qualifies. The length checks stop an
    /// empty key from matching everything.
    /// </summary>
    private static bool IsRenamedCandidate(NamespaceNodeMetadata node, string previousLeafKey, string aliasKey)
    {
        if (node == null)
            return false;

        var leafKey = NormalizeMatchKey(NamespaceLeaf(node.FullPath));
        var sourceKey = NormalizeMatchKey(node.SourceTagName);
        // The blank check matters because every string contains the empty string, so a tag with no
        // usable leaf would otherwise match every node.
        if (!string.IsNullOrWhiteSpace(previousLeafKey) && (leafKey.Contains(previousLeafKey) || sourceKey.Contains(previousLeafKey)))
            return true;
        if (string.IsNullOrWhiteSpace(aliasKey))
            return false;
        return leafKey.Contains(aliasKey) ||
               sourceKey.Contains(aliasKey) ||
               (leafKey.Length > 0 && aliasKey.Contains(leafKey)) ||
               (sourceKey.Length > 0 && aliasKey.Contains(sourceKey));
    }

    /// <summary>
    /// Removes at most one suffix, the first in the list that matches, ignoring case. A null name
    /// gives an empty string.
    /// </summary>
    private static string NormalizeLeafName(string name)
    {
        var value = name ?? "";
        var suffixes = new[] { "_In", "_Remote", "_Proxy" };
        foreach (var suffix in suffixes)
        {
            if (value.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                return value.Substring(0, value.Length - suffix.Length);
        }
        return value;
    }

    /// <summary>
    /// Returns the last '/' segment of the normalized path, or an empty string for a blank path.
    /// </summary>
    private static string NamespaceLeaf(string namespacePath)
    {
        var path = NamespacePathValidator.NormalizePath(namespacePath);
        if (string.IsNullOrWhiteSpace(path))
            return "";

        var parts = path.Split(new[] { '/' }, StringSplitOptions.None);
        return parts.Length == 0 ? "" : parts[parts.Length - 1];
    }

    /// <summary>
    /// Keeps only letters and digits, uppercased with invariant rules. Example: "Tank-01 Level"
    /// becomes "TANK01LEVEL". Blank input gives an empty string.
    /// </summary>
    private static string NormalizeMatchKey(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return "";

        var builder = new StringBuilder(value.Length);
        foreach (var character in value)
        {
            if (char.IsLetterOrDigit(character))
                builder.Append(char.ToUpperInvariant(character));
        }
        return builder.ToString();
    }

    /// <summary>
    /// Makes the tag a remote proxy for the row's path. Every check runs before any assignment, so
    /// a false result leaves the tag unchanged and puts the reason in errorMessage. Publishing is
    /// switched off and the read-only flag is always the inverse of writable.
    /// </summary>
    public static bool ApplyRemoteProxySettings(ITag tag, DataExchangeBulkPlanItem item, out string errorMessage)
    {
        errorMessage = "";
        if (tag == null)
        {
            errorMessage = "Local tag is required.";
            return false;
        }

        if (item == null || string.IsNullOrWhiteSpace(item.RemoteNamespacePath))
        {
            errorMessage = "Remote namespace path is required.";
            return false;
        }

        if (!IsTagTypeCompatible(tag, item.DataType))
        {
            errorMessage = $"Local tag type '{DataExchangeValueConverter.ToDataTypeName(tag.Type)}' does not match remote type '{item.DataType}'.";
            return false;
        }

        tag.IsRemoteTag = true;
        tag.PublishEnabled = false;
        tag.RemoteNamespacePath = item.RemoteNamespacePath;
        tag.RemoteConnectionName = item.ConnectionName ?? "";
        tag.RemoteSourceAddress = item.SourceAddress ?? "";
        // The source application name is always cleared on every relink.
        tag.RemoteSourceApplicationName = "";
        // The timeout is overwritten only with a positive value. A zero or negative value keeps
        // the tag's current timeout.
        if (item.RemoteTimeoutMs > 0)
            tag.RemoteTimeoutMs = item.RemoteTimeoutMs;
        tag.RemoteWriteEnabled = item.IsWritable;
        tag.RemoteReadOnly = !item.IsWritable;

        // Description and engineering unit are copied only when the row has text and the tag has a
        // target to hold it.
        if (!string.IsNullOrWhiteSpace(item.Description) && tag.Description != null)
            tag.Description.ValueString = item.Description;

        if (!string.IsNullOrWhiteSpace(item.EngineeringUnit) && tag is ITagNumeric numericTag && numericTag.EngUnits != null)
            numericTag.EngUnits.ValueString = item.EngineeringUnit;

        return true;
    }

    /// <summary>
    /// Trims and uppercases with invariant rules, then maps the accepted spellings to the local
    /// type names. Example: " real " maps to "Float". Anything else gives an empty name and false.
    /// </summary>
    public static bool TryMapDataTypeToTagTypeName(string dataType, out string tagTypeName)
    {
        var normalized = (dataType ?? "").Trim().ToUpperInvariant();
        switch (normalized)
        {
            case "BOOL":
            case "BOOLEAN":
                tagTypeName = "Boolean";
                return true;
            case "INT":
            case "INTEGER":
                tagTypeName = "Integer";
                return true;
            case "FLOAT":
            case "REAL":
            case "DOUBLE":
                tagTypeName = "Float";
                return true;
            case "STRING":
                tagTypeName = "String";
                return true;
            case "DATETIME":
            case "DATE_TIME":
                tagTypeName = "DateTime";
                return true;
            default:
                tagTypeName = "";
                return false;
        }
    }

    /// <summary>
    /// A null tag is never compatible. A blank or "Unknown" remote type is compatible with any tag.
    /// Otherwise the remote type must map to a name equal, ignoring case, to the tag's type name,
    /// and an unmappable type fails.
    /// </summary>
    public static bool IsTagTypeCompatible(ITag tag, string remoteDataType)
    {
        if (tag == null)
            return false;

        if (string.IsNullOrWhiteSpace(remoteDataType) || string.Equals(remoteDataType, "Unknown", StringComparison.OrdinalIgnoreCase))
            return true;

        return TryMapDataTypeToTagTypeName(remoteDataType, out var expected)
               && string.Equals(DataExchangeValueConverter.ToDataTypeName(tag.Type), expected, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Normalizes the path, passes each '/' segment through SanitizeSegment, and joins the results
    /// with underscores. A blank path gives "RemoteTag".
    /// </summary>
    public static string BuildLocalTagNameFromNamespace(string namespacePath)
    {
        var normalized = NamespacePathValidator.NormalizePath(namespacePath);
        if (string.IsNullOrWhiteSpace(normalized))
            return "RemoteTag";

        return string.Join("_", normalized.Split(new[] { '/' }, StringSplitOptions.None)
            .Select(Bellatro95NamespaceHelper.SanitizeSegment));
    }

    /// <summary>
    /// Walks the tree depth-first, lazily, parent before children. It yields Signal nodes but still
    /// descends into their children. A null node is skipped together with its subtree.
    /// </summary>
    private static IEnumerable<NamespaceNodeMetadata> SelectConcreteRemoteNodes(IEnumerable<NamespaceNodeMetadata> nodes)
    {
        foreach (var node in nodes ?? Enumerable.Empty<NamespaceNodeMetadata>())
        {
            if (node == null)
                continue;

            if (node.NodeType == NamespaceNodeType.Signal)
                yield return node;

            foreach (var child in SelectConcreteRemoteNodes(node.Children))
                yield return child;
        }
    }

    /// <summary>
    /// The duplicate message takes priority over the type check. An empty result means the row can
    /// be imported.
    /// </summary>
    private static string BuildRemoteTagTypeMapMessage(string localName, string dataType, bool isDuplicate)
    {
        if (isDuplicate)
            return "Local tag '" + localName + "' already exists in this import scope.";

        return TryMapDataTypeToTagTypeName(dataType, out _)
            ? ""
            : "Remote data type '" + dataType + "' cannot be created as an atomic SmartView tag.";
    }
}
