/*
 * Assigns names to a graph of imported data type definitions, where members may point to nested
 * definitions. Structurally identical definitions share one name, compatible existing data types
 * are reused, and clashing names get a numeric suffix. Resolve walks each request depth first
 * through ResolveDefinition. That method names nested definitions before their parent and records
 * each choice in dictionaries that later definitions in the same call consult. ApplyAndValidate
 * then checks the chosen names, writes them into the definitions and member types, and compares
 * them with the tag manager's data types and with persisted driver structure names. All name
 * comparisons here are case-insensitive.
 */
namespace Kernel.Helpers.Drivers;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// Resolves imported and custom SmartView DataType names without changing their topology.
/// </summary>
public abstract class TagIntegrationDataTypeNameResolver
{
    /// <summary>
    /// Suggests a valid unused UDT name.
    /// </summary>
    public static string SuggestUniqueName(string baseName, IEnumerable<string> additionalReservedNames = null)
    {
        // The reserved set is the tag manager's UDT list, the persisted driver structure names and
        // the caller's names. The base name is sanitized first, so "Motor" with "Motor" and
        // "Motor_2" reserved becomes "Motor_3".
        var reserved = BuildReservedNames(additionalReservedNames);
        return MakeUniqueName(FixUdtName(baseName), reserved.Contains);
    }

    /// <summary>
    /// Resolves a set of requested UDT names and validates possible collisions.
    /// </summary>
    public static TagIntegrationDataTypeNameResolutionResult Resolve(IEnumerable<TagIntegrationDataTypeNameRequest> requests, IEnumerable<string> additionalReservedNames = null)
    {
        // The reserved snapshot is built once and shared by every request in this call.
        var reserved = BuildReservedNames(additionalReservedNames);
        // Keyed by reference, so a definition object reached from several parents or requests is
        // resolved only once.
        var resolvedByDefinition = new Dictionary<TagIntegrationDataTypeDefinition, TagIntegrationDataTypeNameResolution>(ReferenceEqualityComparer.Instance);
        // Maps a structural signature to the name chosen for it, so a later definition with the
        // same structure reuses that name.
        var structuralNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // The reverse map, from chosen name to structural signature, is used to decide whether a
        // candidate name is taken by a different structure.
        var originalNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // Despite its name, each new resolution overwrites the entry for its name, so this holds
        // the latest resolution that claimed that name.
        var firstByTargetName = new Dictionary<string, TagIntegrationDataTypeNameResolution>(StringComparer.OrdinalIgnoreCase);
        var result = new TagIntegrationDataTypeNameResolutionResult();

        // A null request list is treated as empty, and a request without a definition is skipped.
        foreach (var request in requests ?? Enumerable.Empty<TagIntegrationDataTypeNameRequest>())
        {
            if (request?.Definition == null)
                continue;

            string path = string.IsNullOrWhiteSpace(request.Path) ? request.Definition.Name : request.Path;
            // Each root starts with a fresh cycle-detection set and carries the request's
            // CreateNew and UseExisting flags, while nested definitions do not receive them.
            ResolveDefinition(request.Definition, path, true, request.CreateNew, request.UseExisting, resolvedByDefinition, structuralNames, originalNames, firstByTargetName, reserved, result, new HashSet<TagIntegrationDataTypeDefinition>(ReferenceEqualityComparer.Instance));
        }

        // Errors from validation land in result.Errors, so callers inspect the returned result
        // instead of a separate list.
        ApplyAndValidate(result, additionalReservedNames);
        return result;
    }

    /// <summary>
    /// Applies the accepted names to the definition graph and compares new names against persisted UDTs.
    /// </summary>
    public static IReadOnlyList<string> ApplyAndValidate(TagIntegrationDataTypeNameResolutionResult result, IEnumerable<string> additionalReservedNames = null)
    {
        // A null result yields a single error and nothing is modified.
        if (result == null)
            return new[] { "Data type name resolution is missing." };

        // Errors are cleared so this can run again after a caller edits TargetName values on the
        // same result.
        result.Errors.Clear();
        var nameOwners = new Dictionary<string, TagIntegrationDataTypeNameResolution>(StringComparer.OrdinalIgnoreCase);
        foreach (var resolution in result.Resolutions)
        {
            // A name that sanitizing would change is rejected instead of silently renamed, so
            // "Axis.Pos" is reported as invalid rather than becoming "Axis_Pos".
            string name = FixUdtName(resolution.TargetName);
            if (string.IsNullOrWhiteSpace(name))
                result.Errors.Add($"A target data type name is required for '{resolution.Path}'.");
            else if (!string.Equals(name, resolution.TargetName?.Trim(), StringComparison.Ordinal))
                result.Errors.Add($"Data type name '{resolution.TargetName}' contains invalid characters.");
            else
            {
                resolution.TargetName = name;
                // Several resolutions may share a name only when their structural signatures
                // match, and the first one seen stays the owner.
                if (nameOwners.TryGetValue(name, out var previous) && !string.Equals(previous.DefinitionKey, resolution.DefinitionKey, StringComparison.OrdinalIgnoreCase))
                    result.Errors.Add($"Data type name '{name}' is assigned to incompatible imported definitions ('{previous.Path}' and '{resolution.Path}').");
                else
                    nameOwners[name] = resolution;
            }
        }

        // Returning here leaves every definition untouched whenever any name is missing, invalid
        // or ambiguous.
        if (result.Errors.Count > 0)
            return result.Errors;

        // All definition names are written before any member is touched, so the member loop below
        // reads final names.
        foreach (var resolution in result.Resolutions)
            resolution.Definition.Name = resolution.TargetName;

        foreach (var resolution in result.Resolutions)
        {
            // Each member's Type is synced to its nested definition's final name, and members
            // without a definition keep their Type.
            foreach (var member in resolution.Definition.Members ?? new List<TagIntegrationDataTypeMember>())
            {
                if (member?.Definition != null)
                    member.Type = member.Definition.Name;
            }
        }

        // The tag manager's UDT list is left out here because existing data types are handled
        // through the lookup and comparison below.
        var reservedNames = GetPersistedDriverStructureReservedNames();
        foreach (string name in additionalReservedNames ?? Enumerable.Empty<string>())
        {
            if (!string.IsNullOrWhiteSpace(name))
                reservedNames.Add(name.Trim());
        }

        foreach (var resolution in result.Resolutions)
        {
            var existing = Kernel.Tag.TagManager.GetManager(resolution.TargetName, true);
            if (existing != null)
            {
                var comparison = TagIntegrationDataTypeCompatibility.Compare(existing, resolution.Definition);
                // A request to create new fails whenever the name exists, even if the existing
                // type is compatible.
                if (resolution.CreateNew)
                {
                    result.Errors.Add($"Data type '{resolution.TargetName}' already exists. Choose a new name.");
                }
                else if (!comparison.IsCompatible && !resolution.Definition.ReplaceExisting)
                {
                    result.Errors.Add($"Data type '{resolution.TargetName}' is incompatible with '{resolution.Path}': {TagIntegrationDataTypeCompatibility.FormatDifferences(comparison.Differences, 20)}");
                }
                else
                {
                    resolution.ReusesExisting = comparison.IsCompatible;
                    resolution.Status = comparison.IsCompatible ? "Reuse existing" : "Replace existing";
                }
                // A name that matched an existing data type skips the reserved-name check below.
                continue;
            }

            // UseExisting names are not checked for existence during resolution, so that check
            // happens here.
            if (resolution.UseExisting)
            {
                result.Errors.Add($"Selected data type '{resolution.TargetName}' no longer exists.");
                continue;
            }

            // Reaching this means no data type exists under the name, yet a persisted driver
            // structure or a caller-supplied name holds it.
            if (reservedNames.Contains(resolution.TargetName))
            {
                result.Errors.Add($"Data type name '{resolution.TargetName}' is already reserved by a persisted driver structure.");
                continue;
            }

            resolution.ReusesExisting = false;
            // Keeps the sharing status set during resolution, so only non-shared new names become
            // "Create new".
            if (!string.Equals(resolution.Status, "Share imported definition", StringComparison.OrdinalIgnoreCase))
                resolution.Status = "Create new";
        }

        return result.Errors;
    }

    /// <summary>
    /// Resolves a definition's nested member definitions first, then its own name and status, and
    /// registers the result in the shared dictionaries.
    /// </summary>
    private static TagIntegrationDataTypeNameResolution ResolveDefinition(
        TagIntegrationDataTypeDefinition definition,
        string path,
        bool isRoot,
        bool createNew,
        bool useExisting,
        Dictionary<TagIntegrationDataTypeDefinition, TagIntegrationDataTypeNameResolution> resolvedByDefinition,
        Dictionary<string, string> structuralNames,
        Dictionary<string, string> originalNames,
        Dictionary<string, TagIntegrationDataTypeNameResolution> firstByTargetName,
        HashSet<string> reserved,
        TagIntegrationDataTypeNameResolutionResult result,
        ISet<TagIntegrationDataTypeDefinition> active)
    {
        // Memoized by reference, so a definition reached again returns its earlier resolution
        // without a second entry in the result.
        if (resolvedByDefinition.TryGetValue(definition, out var existing))
            return existing;
        // The active set holds definitions on the current recursion path, and re-entering one
        // returns null so the caller leaves that member's name and type unchanged.
        if (!active.Add(definition))
            return null;

        // Children are added to result.Resolutions before their parent, giving a post-order list.
        foreach (var member in definition.Members ?? new List<TagIntegrationDataTypeMember>())
        {
            if (member?.Definition == null)
                continue;

            string memberPath = string.IsNullOrWhiteSpace(path) ? member.Name : $"{path}.{member.Name}";
            // Nested definitions always take the share, compatible-existing or unique-name path,
            // because the request flags are not passed down.
            var memberResolution = ResolveDefinition(member.Definition, memberPath, false, false, false, resolvedByDefinition, structuralNames, originalNames, firstByTargetName, reserved, result, active);
            if (memberResolution != null)
            {
                member.Definition.Name = memberResolution.TargetName;
                member.Type = memberResolution.TargetName;
            }
        }

        // The definition leaves the path before its signature is built, and signature building
        // tracks cycles separately.
        active.Remove(definition);
        string structuralName = GetStructuralSignature(definition);
        string originalName = FixUdtName(definition.Name);
        // The source data type name is only recorded, and it falls back to the sanitized
        // definition name.
        string requestedSourceName = string.IsNullOrWhiteSpace(definition.SourceDataTypeName) ? originalName : definition.SourceDataTypeName.Trim();
        string sourceName = null;
        string status;
        string differences = null;
        bool reusesExisting = false;
        bool wasSuggested = false;

        // Sharing a structure already named in this call takes precedence over the request flags,
        // so a root whose structure matches an earlier definition takes that earlier name even
        // when CreateNew is set.
        if (structuralNames.TryGetValue(structuralName, out string existingStructuralName))
        {
            sourceName = existingStructuralName;
            status = "Share imported definition";
            reusesExisting = Kernel.Tag.TagManager.GetManager(sourceName, true) != null;
            wasSuggested = !string.Equals(sourceName, originalName, StringComparison.OrdinalIgnoreCase);
        }
        else if (useExisting)
        {
            // UseExisting and CreateNew take the sanitized name as given, and ApplyAndValidate
            // decides whether it is acceptable.
            sourceName = originalName;
            status = "Reuse existing";
            reusesExisting = true;
        }
        else if (createNew)
        {
            sourceName = originalName;
            status = "Create new";
        }
        else
        {
            // Looks among existing data types named like the original or with a "_N" suffix for
            // one whose structure is compatible.
            sourceName = FindCompatibleExisting(originalName, definition);
            if (!string.IsNullOrWhiteSpace(sourceName))
            {
                status = "Reuse existing";
                reusesExisting = true;
                wasSuggested = !string.Equals(sourceName, originalName, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                // The differences text explains the renaming, preferring an existing data type
                // conflict, then a different imported structure, then a plain reservation.
                var conflictingManager = Kernel.Tag.TagManager.GetManager(originalName, true);
                var conflictingImport = FindPathForName(originalName, structuralName, firstByTargetName);
                if (conflictingManager != null)
                    differences = $"Conflicts with existing QUAMELIN SmartView DataType '{originalName}': {TagIntegrationDataTypeCompatibility.FormatDifferences(TagIntegrationDataTypeCompatibility.Compare(conflictingManager, definition).Differences, 20)}";
                else if (conflictingImport != null)
                {
                    var importedComparison = TagIntegrationDataTypeCompatibility.Compare(conflictingImport.Definition, definition);
                    string importedDifferences = importedComparison.IsCompatible ? null : TagIntegrationDataTypeCompatibility.FormatDifferences(importedComparison.Differences, 20);
                    differences = $"Conflicts with imported PLC path '{conflictingImport.Path}': {(string.IsNullOrWhiteSpace(importedDifferences) ? "the imported definitions have different structures" : importedDifferences)}";
                }
                else if (reserved.Contains(originalName))
                    differences = "The name is already reserved by an existing or persisted QUAMELIN SmartView DataType.";
                // A candidate counts as free when it was claimed earlier in this call by the same
                // structure, even if reserved. For example, "Pump" held by an incompatible data
                // type gives "Pump_2" unless that name is also occupied.
                sourceName = MakeUniqueName(originalName, candidate => IsNameOccupiedByDifferentStructure(candidate, structuralName, reserved, originalNames));
                status = "Create new";
                wasSuggested = !string.Equals(sourceName, originalName, StringComparison.OrdinalIgnoreCase);
            }
        }

        var resolution = new TagIntegrationDataTypeNameResolution
        {
            Definition = definition,
            Path = path,
            DefinitionKey = structuralName,
            OriginalName = originalName,
            SourceDataTypeName = requestedSourceName,
            TargetName = sourceName,
            Status = status,
            Differences = differences,
            IsRoot = isRoot,
            CreateNew = createNew,
            UseExisting = useExisting,
            WasSuggested = wasSuggested,
            ReusesExisting = reusesExisting
        };

        // Registering here lets later siblings and requests share this name through
        // structuralNames and avoid it through originalNames.
        resolvedByDefinition[definition] = resolution;
        result.Resolutions.Add(resolution);
        structuralNames[structuralName] = sourceName;
        originalNames[sourceName] = structuralName;
        firstByTargetName[sourceName] = resolution;
        // The name is written right away, so the parent's member loop and later signature sharing
        // see it.
        definition.Name = sourceName;
        return resolution;
    }

    /// <summary>
    /// Returns the resolution that claimed the name in this call only when its structure differs,
    /// which means a genuine clash between imports.
    /// </summary>
    private static TagIntegrationDataTypeNameResolution FindPathForName(string name, string structuralName, Dictionary<string, TagIntegrationDataTypeNameResolution> firstByTargetName)
    {
        if (string.IsNullOrWhiteSpace(name))
            return null;
        if (firstByTargetName.TryGetValue(name, out var resolution) && !string.Equals(resolution.DefinitionKey, structuralName, StringComparison.OrdinalIgnoreCase))
            return resolution;
        return null;
    }

    private static bool IsNameOccupiedByDifferentStructure(string candidate, string structuralName, HashSet<string> reserved, Dictionary<string, string> originalNames)
    {
        // This call's own assignments override the reserved set, so the decision depends on the
        // structure that claimed the name.
        if (originalNames.TryGetValue(candidate, out var candidateStructure))
            return !string.Equals(candidateStructure, structuralName, StringComparison.OrdinalIgnoreCase);
        return reserved.Contains(candidate);
    }

    /// <summary>
    /// Returns the first compatible candidate in the order EnumerateNameCandidates gives, or null
    /// if none exists or none matches.
    /// </summary>
    private static string FindCompatibleExisting(string desiredName, TagIntegrationDataTypeDefinition definition)
    {
        foreach (string candidate in EnumerateNameCandidates(desiredName))
        {
            var existing = Kernel.Tag.TagManager.GetManager(candidate, true);
            if (existing == null)
                continue;
            var comparison = TagIntegrationDataTypeCompatibility.Compare(existing, definition);
            if (comparison.IsCompatible)
                return candidate;
        }
        return null;
    }

    private static IEnumerable<string> EnumerateNameCandidates(string desiredName)
    {
        // With desired "Pump" and UDTs "Pump_10", "Pump_2", "Pump", "Pump_1", the order is Pump,
        // Pump_2, Pump_10, and "Pump_1" is excluded because suffixes start at 2.
        return (Kernel.Tag.TagManager.UDTList ?? Array.Empty<string>())
            .Where(name => string.Equals(name, desiredName, StringComparison.OrdinalIgnoreCase) || IsNumericSuffix(name, desiredName))
            .OrderBy(name => string.Equals(name, desiredName, StringComparison.OrdinalIgnoreCase) ? 0 : 1)
            .ThenBy(name => ParseNumericSuffix(name, desiredName))
            .ThenBy(name => name, StringComparer.OrdinalIgnoreCase);
    }

    private static bool IsNumericSuffix(string candidate, string desiredName)
    {
        if (string.IsNullOrWhiteSpace(candidate) || string.IsNullOrWhiteSpace(desiredName))
            return false;
        if (!candidate.StartsWith(desiredName + "_", StringComparison.OrdinalIgnoreCase))
            return false;
        // NumberStyles.None rejects signs and spaces, and a suffix too large for int fails to
        // parse, so such names are not suffix variants.
        return int.TryParse(candidate.Substring(desiredName.Length + 1), NumberStyles.None, CultureInfo.InvariantCulture, out int suffix) && suffix >= 2;
    }

    private static int ParseNumericSuffix(string candidate, string desiredName)
    {
        if (!IsNumericSuffix(candidate, desiredName))
            return 0;
        // Serves only as a sort key, with 0 for names that are not suffix variants.
        return int.TryParse(candidate.Substring(desiredName.Length + 1), out int suffix) ? suffix : 0;
    }

    private static string MakeUniqueName(string desiredName, Func<string, bool> reserved)
    {
        // An empty or blank name falls back to "DataType" before any suffix is added.
        string baseName = string.IsNullOrWhiteSpace(desiredName) ? "DataType" : desiredName;
        if (reserved == null || !reserved(baseName))
            return baseName;

        // Suffixes start at 2, matching the smallest suffix that IsNumericSuffix accepts.
        int suffix = 2;
        string candidate;
        do
        {
            candidate = $"{baseName}_{suffix++.ToString(CultureInfo.InvariantCulture)}";
        }
        while (reserved?.Invoke(candidate) == true);
        return candidate;
    }

    /// <summary>
    /// Builds a name-independent, case-insensitive signature of members, dimensions, sizes and
    /// nested structure that does not depend on member order.
    /// </summary>
    private static string GetStructuralSignature(TagIntegrationDataTypeDefinition definition)
    {
        return GetStructuralSignature(definition, new Dictionary<TagIntegrationDataTypeDefinition, int>(ReferenceEqualityComparer.Instance), 0);
    }

    private static string GetStructuralSignature(TagIntegrationDataTypeDefinition definition, IDictionary<TagIntegrationDataTypeDefinition, int> active, int depth)
    {
        if (definition == null)
            return "<null>";
        // The marker holds the depth at which the repeated definition was first entered, so a
        // definition that contains itself yields "<cycle:0>" for that member.
        if (active.TryGetValue(definition, out int cycleDepth))
            return $"<cycle:{cycleDepth.ToString(CultureInfo.InvariantCulture)}>";

        active[definition] = depth;
        // Members without a name are ignored, and for duplicate names (case-insensitive) only the
        // first counts.
        var members = (definition.Members ?? new List<TagIntegrationDataTypeMember>())
            .Where(member => member != null && !string.IsNullOrWhiteSpace(member.Name))
            .GroupBy(member => member.Name, StringComparer.OrdinalIgnoreCase)
            .Select(group => group.First())
            .OrderBy(member => member.Name, StringComparer.OrdinalIgnoreCase);

        string signature = string.Join("|", members.Select(member =>
        {
            int dimension;
            string sizes;
            string type;
            // Negative dimensions and dimensions above 3 are both treated as scalar, and each size
            // is raised to at least 1, so Dimension 2 with sizes 0 and 5 yields "2:1,5".
            switch (Math.Max(member.Dimension, 0))
            {
                case 1:
                    dimension = 1;
                    sizes = Math.Max(member.Size1, 1).ToString(CultureInfo.InvariantCulture);
                    break;
                case 2:
                    dimension = 2;
                    sizes = Math.Max(member.Size1, 1).ToString(CultureInfo.InvariantCulture) + "," + Math.Max(member.Size2, 1).ToString(CultureInfo.InvariantCulture);
                    break;
                case 3:
                    dimension = 3;
                    sizes = Math.Max(member.Size1, 1).ToString(CultureInfo.InvariantCulture) + "," + Math.Max(member.Size2, 1).ToString(CultureInfo.InvariantCulture) + "," + Math.Max(member.Size3, 1).ToString(CultureInfo.InvariantCulture);
                    break;
                default:
                    dimension = 0;
                    sizes = string.Empty;
                    break;
            }

            // A nested definition contributes its own signature in braces, so only its structure
            // matters and not its name.
            type = member.Definition != null
                ? "{" + GetStructuralSignature(member.Definition, active, depth + 1) + "}"
                : (member.Type ?? string.Empty).Trim().ToUpperInvariant();
            // For example, member "speed" with Dimension 1, Size1 10 and Type "real" yields
            // "SPEED:1:10:REAL".
            return member.Name.Trim().ToUpperInvariant() + ":" + dimension + ":" + sizes + ":" + type;
        }));
        // Removing the entry lets a sibling that uses the same definition expand it fully instead
        // of getting a cycle marker.
        active.Remove(definition);
        return signature;
    }

    private static HashSet<string> BuildReservedNames(IEnumerable<string> additionalReservedNames)
    {
        var reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        // Blank names are skipped and the others are trimmed, both here and for caller-supplied
        // names below.
        foreach (string name in Kernel.Tag.TagManager.UDTList ?? Array.Empty<string>())
        {
            if (!string.IsNullOrWhiteSpace(name))
                reserved.Add(name.Trim());
        }
        foreach (string name in GetPersistedDriverStructureReservedNames())
            reserved.Add(name);
        foreach (string name in additionalReservedNames ?? Enumerable.Empty<string>())
        {
            if (!string.IsNullOrWhiteSpace(name))
                reserved.Add(name.Trim());
        }
        return reserved;
    }

    /// <summary>
    /// Reads each serialized driver structure and reserves its DataType, or its Name when DataType
    /// is null.
    /// </summary>
    private static HashSet<string> GetPersistedDriverStructureReservedNames()
    {
        var result = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        try
        {
            foreach (string serialized in ConfigSuite.ProjectSettings.ProjectSettingsHandler.DriverStructureConfig ?? new List<string>())
            {
                // An entry that fails to deserialize is skipped, and a failure while reading the
                // configuration itself returns whatever was collected.
                try
                {
                    var driverStructure = DriverStructure.Deserialize(serialized);
                    string name = driverStructure?.DataType ?? driverStructure?.Name;
                    if (!string.IsNullOrWhiteSpace(name))
                        result.Add(name.Trim());
                }
                catch
                {
                }
            }
        }
        catch
        {
        }
        return result;
    }

    /// <summary>
    /// Replaces '.', ':' and '[' with '_' and drops ']' and quotes, so "Axis[1].Pos" becomes
    /// "Axis_1_Pos" before the tag manager's own name fixing with '_'.
    /// </summary>
    private static string FixUdtName(string name)
    {
        return Kernel.Tag.TagManager.FixInvalidTagName((name ?? string.Empty).Trim().Replace(".", "_").Replace(":", "_").Replace("[", "_").Replace("]", string.Empty).Replace("\"", string.Empty), '_');
    }
}
