/*
 * Compares imported data type definitions, which are trees of members that may carry nested
 * definitions, against each other and against the system TagManager registry, and can rebuild
 * registered types to match. CollectUniqueDefinitions flattens the input graph depth first, merges
 * definitions that share a name case-insensitively, and rejects conflicting ones. The Compare
 * overloads then walk member by member and record differences labelled with dotted paths.
 * Reconcile first refuses any unauthorized incompatible type, then snapshots and rebuilds each
 * missing or incompatible manager, saves it and re-checks it. It also propagates changes and
 * returns deferred rollback and discard actions; a failure at any point undoes everything recorded
 * so far.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Kernel.Tag;

namespace Kernel.Helpers.Drivers;

/// <summary>
/// Declares only static members and private nested helper types, so all working state is either
/// passed in or held by the static TagManager registry.
/// </summary>
public abstract class TagIntegrationDataTypeCompatibility
{
    /// <summary>
    /// A null side yields a single root-level difference. Otherwise the recursive walk starts at an
    /// empty path, so member paths begin with the member name, and uses a case-insensitive set of
    /// "manager|definition" keys so that recursive types are not walked twice.
    /// </summary>
    public static TagIntegrationDataTypeComparison Compare(
        TagManager? existing,
        TagIntegrationDataTypeDefinition? expected)
    {
        var result = new TagIntegrationDataTypeComparison();

        if (existing == null)
        {
            result.Differences.Add(new TagIntegrationDataTypeDifference
            {
                Path = expected?.Name ?? "Data type",
                Existing = "<missing>",
                Expected = expected?.Name ?? "<invalid>",
            });
            return result;
        }

        // Reached only when a manager exists but there is no definition to compare it against.
        if (expected == null)
        {
            result.Differences.Add(new TagIntegrationDataTypeDifference
            {
                Path = existing.Name ?? "Data type",
                Existing = existing.Name ?? "<unknown>",
                Expected = "<invalid>",
            });
            return result;
        }

        CompareTagManager(
            existing,
            expected,
            string.Empty,
            result.Differences,
            new HashSet<string>(StringComparer.OrdinalIgnoreCase));
        return result;
    }

    /// <summary>
    /// Definition-to-definition form, used to detect conflicting duplicates during collection and
    /// when checking that repeated members agree. The root path falls back to the expected name,
    /// then the existing name, then "Data type".
    /// </summary>
    public static TagIntegrationDataTypeComparison Compare(
        TagIntegrationDataTypeDefinition? existing,
        TagIntegrationDataTypeDefinition? expected)
    {
        var result = new TagIntegrationDataTypeComparison();

        if (existing == null || expected == null)
        {
            result.Differences.Add(new TagIntegrationDataTypeDifference
            {
                Path = expected?.Name ??
                       existing?.Name ??
                       "Data type",
                Existing = existing == null ? "<missing>" : existing.Name,
                Expected = expected == null ? "<invalid>" : expected.Name,
            });
            return result;
        }

        CompareDefinition(
            existing,
            expected,
            string.Empty,
            result.Differences,
            new HashSet<string>(StringComparer.OrdinalIgnoreCase));
        return result;
    }

    /// <summary>
    /// Runs the collection only for its checks. On success it returns an empty list; otherwise it
    /// returns one message from the first InvalidOperationException thrown. Exceptions of other
    /// types are not caught here.
    /// </summary>
    public static IReadOnlyList<string> ValidateDefinitionGraph(
        IEnumerable<TagIntegrationDataTypeDefinition> definitions)
    {
        var result = new List<string>();
        try
        {
            CollectUniqueDefinitions(definitions);
        }
        catch (InvalidOperationException exception)
        {
            result.Add(exception.Message);
        }
        return result;
    }

    /// <summary>
    /// Definitions with no registered system manager contribute nothing. Each difference path is
    /// prefixed with the definition name, so member "Speed" of type "Motor" is reported as
    /// "Motor.Speed".
    /// </summary>
    public static List<TagIntegrationDataTypeDifference> GetExistingDifferences(
        IEnumerable<TagIntegrationDataTypeDefinition> definitions)
    {
        var result = new List<TagIntegrationDataTypeDifference>();
        foreach (var unique in CollectUniqueDefinitions(definitions))
        {
            var definition = unique.Definition;
            var existing = TagManager.GetManager(definition.Name, system: true);
            if (existing == null)
            {
                continue;
            }

            var comparison = Compare(existing, definition);
            foreach (var difference in comparison.Differences)
            {
                result.Add(new TagIntegrationDataTypeDifference
                {
                    Path = Combine(definition.Name, difference.Path),
                    Existing = difference.Existing,
                    Expected = difference.Expected,
                });
            }
        }
        return result;
    }

    /// <summary>
    /// Authorizes replacement only for registered types that currently differ. The flag is set on
    /// the caller's own definition objects, so a later Reconcile, which rebuilds its unique list
    /// from those objects, sees it.
    /// </summary>
    public static void AuthorizeExistingReplacements(
        IEnumerable<TagIntegrationDataTypeDefinition> definitions)
    {
        var unique = CollectUniqueDefinitions(definitions);
        var authorized = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var entry in unique)
        {
            var existing = TagManager.GetManager(entry.Definition.Name, system: true);
            if (existing == null)
            {
                continue;
            }

            if (!Compare(existing, entry.Definition).IsCompatible)
            {
                authorized.Add(entry.Definition.Name);
            }
        }

        // Matching is by name, so every reachable definition object with an authorized name is
        // flagged, including nested and duplicate copies.
        MarkReplacements(definitions, authorized, new HashSet<object>());
    }

    /// <summary>
    /// Entries are never removed from visited, so each definition object is processed at most once,
    /// even when the graph contains cycles or shared nested definitions.
    /// </summary>
    private static void MarkReplacements(
        IEnumerable<TagIntegrationDataTypeDefinition> definitions,
        ISet<string> authorized,
        ISet<object> visited)
    {
        foreach (var definition in definitions ?? Enumerable.Empty<TagIntegrationDataTypeDefinition>())
        {
            if (definition == null || !visited.Add(definition))
            {
                continue;
            }

            if (authorized.Contains(definition.Name))
            {
                definition.ReplaceExisting = true;
            }

            foreach (var member in definition.Members ?? new List<TagIntegrationDataTypeMember>())
            {
                if (member?.Definition != null)
                {
                    MarkReplacements(new[] { member.Definition }, authorized, visited);
                }
            }
        }
    }

    /// <summary>
    /// Validation pass before anything is changed. An incompatible registered type without
    /// ReplaceExisting throws here, outside the try block, so no rollback runs and no registry
    /// state has been touched yet.
    /// </summary>
    public static TagIntegrationDataTypeReconcileResult Reconcile(
        IEnumerable<TagIntegrationDataTypeDefinition> definitions,
        TagIntegrationDataTypeReconcileOptions? options = null)
    {
        options ??= new TagIntegrationDataTypeReconcileOptions();
        var unique = CollectUniqueDefinitions(definitions);
        var existingSnapshots = new List<DataTypeSnapshot>();
        var createdByUs = new List<string>();
        var updatedByUs = new List<string>();
        var result = new TagIntegrationDataTypeReconcileResult();

        foreach (var entry in unique)
        {
            var existing = TagManager.GetManager(entry.Definition.Name, system: true);
            if (existing == null)
            {
                continue;
            }

            var comparison = Compare(existing, entry.Definition);
            if (!comparison.IsCompatible && !entry.ReplaceExisting)
            {
                throw new InvalidOperationException(
                    $"Data type '{entry.Definition.Name}' is incompatible and replacement was not authorized: " +
                    FormatDifferences(comparison.Differences));
            }
        }

        // Everything done from here is recorded in existingSnapshots and createdByUs so that the
        // catch block can undo it.
        try
        {
            foreach (var entry in unique)
            {
                var definition = entry.Definition;
                var existing = TagManager.GetManager(definition.Name, system: true);
                var isNew = existing == null;
                // Registered types that already match are skipped entirely: they are neither
                // snapshotted, replaced, propagated nor rolled back.
                var comparison = existing == null ? null : Compare(existing, definition);
                if (existing != null && comparison!.IsCompatible)
                {
                    continue;
                }

                if (existing != null)
                {
                    var snapshot = new DataTypeSnapshot { Name = definition.Name };
                    snapshot.Manager = existing;
                    // The clone is taken before SynchronizeManager rewrites the members, so
                    // RestoreManagerContents can later rebuild the original member set from it.
                    snapshot.Clone = existing.Clone() as TagManager;
                    existingSnapshots.Add(snapshot);
                }
                else
                {
                    // Newly created types are recorded so that rollback can unregister them and
                    // delete their saved file.
                    existing = TagManager.CreateManager(definition.Name, system: true);
                    if (existing == null)
                    {
                        throw new InvalidOperationException($"Unable to create data type '{definition.Name}'.");
                    }

                    createdByUs.Add(definition.Name);
                }

                // The snapshot or creation record is added before this rewrite, so if
                // synchronization, saving or the re-check below throws, this type is rolled back
                // along with the earlier ones.
                SynchronizeManager(existing, definition);
                SavePending(existing, options);
                var afterRepair = Compare(existing, definition);
                if (!afterRepair.IsCompatible)
                {
                    throw new InvalidOperationException(
                        $"Data type '{definition.Name}' remained incompatible after repair: " +
                        FormatDifferences(afterRepair.Differences));
                }

                // Recorded only after the post-repair comparison succeeds.
                updatedByUs.Add(definition.Name);
                if (isNew)
                {
                    result.CreatedDataTypes.Add(definition.Name);
                }
                else
                {
                    result.ReplacedDataTypes.Add(definition.Name);
                }
            }

            // Propagation runs only after every type has been rebuilt, and only for replaced
            // types; names in createdByUs are excluded case-insensitively. A failure here still
            // triggers the full rollback below.
            foreach (var name in updatedByUs.Where(name => !createdByUs.Contains(name, StringComparer.OrdinalIgnoreCase)))
            {
                PropagateChanges(name, options);
            }

            // Copies the lists so the deferred actions keep their own fixed contents. The first
            // action restores snapshots and removes created types, and the second only disposes
            // the clones.
            var snapshots = existingSnapshots.ToList();
            var created = createdByUs.ToList();
            result.SetActions(
                () => RollbackUpdates(snapshots, created, options),
                () => DiscardSnapshots(snapshots));
            return result;
        }
        catch (Exception error)
        {
            Exception? rollbackError = null;
            try
            {
                RollbackUpdates(existingSnapshots, createdByUs, options);
            }
            catch (Exception nested)
            {
                rollbackError = nested;
            }

            var message = "Data type import was rolled back: " + error.Message;
            if (rollbackError != null)
            {
                message += " Rollback also reported: " + rollbackError.Message;
            }

            throw new InvalidOperationException(message, error);
        }
    }

    /// <summary>
    /// A null sequence or an empty one yields "none". A maximum below 1 is treated as 1. With the
    /// default of 20 and 25 differences, only the first 20 are joined with "; ", and nothing
    /// indicates the rest.
    /// </summary>
    public static string FormatDifferences(
        IEnumerable<TagIntegrationDataTypeDifference> differences,
        int maximum = 20)
    {
        var parts = (differences ?? Enumerable.Empty<TagIntegrationDataTypeDifference>())
            .Take(Math.Max(maximum, 1))
            .Select(item => item.ToString())
            .ToList();
        return parts.Count == 0 ? "none" : string.Join("; ", parts);
    }

    /// <summary>
    /// A null member has dimension 0 and therefore counts as one element. Because MemberDimension
    /// maps anything outside 1–3 to 0, this overload never reaches the three-dimension exception.
    /// </summary>
    public static int GetArrayElementCount(TagIntegrationDataTypeMember member)
    {
        var dimension = MemberDimension(member);
        var size1 = member?.Size1 ?? 0;
        var size2 = member?.Size2 ?? 0;
        var size3 = member?.Size3 ?? 0;
        return GetArrayElementCount(dimension, size1, size2, size3);
    }

    /// <summary>
    /// Sizes below 1 count as 1, and sizes beyond the given dimension are ignored. For example,
    /// dimension 2 with sizes 10, 0 and 5 gives 10 × 1 = 10. The product is kept in a long so that
    /// three sizes of 50000 (1.25e14) are caught and rejected rather than wrapping.
    /// </summary>
    public static int GetArrayElementCount(int dimension, int size1, int size2, int size3)
    {
        if (dimension <= 0)
        {
            return 1;
        }

        if (dimension > 3)
        {
            throw new InvalidOperationException("Only arrays with up to three dimensions are supported.");
        }

        var result = (long)Math.Max(size1, 1);
        if (dimension > 1)
        {
            result *= Math.Max(size2, 1);
        }
        if (dimension > 2)
        {
            result *= Math.Max(size3, 1);
        }
        if (result > int.MaxValue)
        {
            throw new InvalidOperationException("The imported data type array is too large.");
        }
        return (int)result;
    }

    /// <summary>
    /// A null target or snapshot makes this a no-op. Unlike RollbackUpdates, this method always
    /// saves afterwards, passing the caller's dataType flag.
    /// </summary>
    public static void RestoreManagerSnapshot(
        TagManager target,
        TagManager? snapshot,
        bool dataType)
    {
        if (target == null || snapshot == null)
        {
            return;
        }

        RestoreManagerContents(target, snapshot);
        target.Save(dataType);
    }

    /// <summary>
    /// The member names are materialized with ToList before removing, because Remove changes
    /// target.Tags during the loop. The target receives a Clone() of each snapshot member rather
    /// than the snapshot's own instance. If an Add fails, members already removed stay removed.
    /// </summary>
    private static void RestoreManagerContents(TagManager target, TagManager snapshot)
    {
        foreach (var name in target.Tags.OfType<ITypeString>().Select(item => item.AtomicName).ToList())
        {
            target.Remove(name, save: true);
        }

        foreach (var original in snapshot.Tags.OfType<AbstractTypeString>())
        {
            object clone = original.Clone();
            if (!target.Add(original.AtomicName, clone))
            {
                throw new InvalidOperationException(
                    $"Unable to restore member '{original.AtomicName}' in data type '{target.Name}'.");
            }
        }
    }

    /// <summary>
    /// Returns definitions in post-order, so nested definitions come before the definitions that
    /// use them; otherwise the order is first seen. Only the first object seen for each
    /// case-insensitive name is kept. A null input gives an empty list.
    /// </summary>
    private static List<UniqueDefinition> CollectUniqueDefinitions(
        IEnumerable<TagIntegrationDataTypeDefinition> definitions)
    {
        var byName = new Dictionary<string, UniqueDefinition>(StringComparer.OrdinalIgnoreCase);
        var ordered = new List<UniqueDefinition>();
        var visited = new HashSet<object>();
        foreach (var definition in definitions ?? Enumerable.Empty<TagIntegrationDataTypeDefinition>())
        {
            CollectUniqueDefinition(definition, byName, ordered, visited);
        }

        return ordered;
    }

    /// <summary>
    /// Definitions that are null or have a blank name are skipped, together with everything nested
    /// under them.
    /// </summary>
    private static void CollectUniqueDefinition(
        TagIntegrationDataTypeDefinition definition,
        IDictionary<string, UniqueDefinition> byName,
        ICollection<UniqueDefinition> ordered,
        ISet<object> visited)
    {
        if (definition == null || string.IsNullOrWhiteSpace(definition.Name))
        {
            return;
        }

        if (!visited.Add(definition))
        {
            // Self-references and cycles are represented by the already
            // tracked definition instead of being expanded again.
            return;
        }

        // Validates before recursing, so a definition whose same-named members disagree throws
        // before any of its children are collected.
        ValidateDefinitionMembers(definition);
        // GetDistinctMembers has already dropped null members. Members without a nested definition
        // pass null here, which the guard above ignores.
        foreach (var member in GetDistinctMembers(definition))
        {
            CollectUniqueDefinition(member.Definition!, byName, ordered, visited);
        }

        // visited holds only the current recursion path. A definition shared by two parents is
        // therefore expanded again under the second parent and then merged by name below; only a
        // definition already on the current path is cut off.
        visited.Remove(definition);

        // A second definition with the same name must match the first structurally. When it does,
        // the flags are ORed, so if either copy allows replacement, the single collected entry
        // does.
        if (byName.TryGetValue(definition.Name, out var existing))
        {
            var comparison = Compare(existing.Definition, definition);
            if (!comparison.IsCompatible)
            {
                throw new InvalidOperationException(
                    $"Imported data type '{definition.Name}' has conflicting definitions: " +
                    FormatDifferences(comparison.Differences));
            }

            existing.ReplaceExisting |= definition.ReplaceExisting;
            return;
        }

        // Added only after all of its nested definitions, which gives the post-order that
        // Reconcile relies on to build inner types first.
        var model = new UniqueDefinition
        {
            Definition = definition,
            ReplaceExisting = definition.ReplaceExisting,
        };
        byName.Add(definition.Name, model);
        ordered.Add(model);
    }

    /// <summary>
    /// Members that repeat a case-insensitive name must agree with the first one by type,
    /// dimension, sizes and nested definition. Element entries such as "Arr[0]" have already been
    /// filtered out when "Arr" is present.
    /// </summary>
    private static void ValidateDefinitionMembers(
        TagIntegrationDataTypeDefinition definition)
    {
        var grouped = GetDistinctMembers(definition)
            .GroupBy(member => member.Name, StringComparer.OrdinalIgnoreCase);
        foreach (var group in grouped)
        {
            var first = group.First();
            foreach (var member in group.Skip(1))
            {
                if (!IsConsistentMember(first, member))
                {
                    throw new InvalidOperationException(
                        $"Imported data type '{definition.Name}' contains different definitions for member '{group.Key}'.");
                }
            }
        }
    }

    /// <summary>
    /// Types match ignoring case, surrounding whitespace and slash direction. Sizes are normalized
    /// to at least 1, so size 0 and size 1 agree. Nested definitions match if both are null, or if
    /// both are present and structurally compatible; one null and one present does not match.
    /// </summary>
    private static bool IsConsistentMember(
        TagIntegrationDataTypeMember? left,
        TagIntegrationDataTypeMember? right)
    {
        if (left == null || right == null)
        {
            return false;
        }

        if (!TypesMatch(left.Type, right.Type) ||
            MemberDimension(left) != MemberDimension(right) ||
            !ExpectedSizes(left).SequenceEqual(ExpectedSizes(right)))
        {
            return false;
        }

        if (left.Definition == null || right.Definition == null)
        {
            return left.Definition == right.Definition;
        }

        return Compare(left.Definition, right.Definition).IsCompatible;
    }

    /// <summary>
    /// visitKey entries are never removed, so each pairing of manager name and definition name is
    /// compared once per top-level call. A nested type used by several members reports its
    /// differences only under the first path in sorted order.
    /// </summary>
    private static void CompareTagManager(
        TagManager existing,
        TagIntegrationDataTypeDefinition expected,
        string path,
        ICollection<TagIntegrationDataTypeDifference> differences,
        ISet<string> visited)
    {
        var visitKey = (existing.Name ?? existing.StringType ?? "<manager>") +
                       "|" + (expected.Name ?? "<definition>");
        if (!visited.Add(visitKey))
        {
            return;
        }

        // Names on both sides are unioned and sorted case-insensitively, which keeps the order of
        // differences stable from run to run.
        var existingMembers = GetExistingMembers(existing);
        var expectedMembers = GetDistinctMembers(expected)
            .GroupBy(member => member.Name, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(group => group.Key, group => group.First(), StringComparer.OrdinalIgnoreCase);

        foreach (var name in existingMembers.Keys.Union(expectedMembers.Keys, StringComparer.OrdinalIgnoreCase)
                     .OrderBy(item => item, StringComparer.OrdinalIgnoreCase))
        {
            var memberPath = Combine(path, name);
            var hasExisting = existingMembers.TryGetValue(name, out var existingMember);
            var hasExpected = expectedMembers.TryGetValue(name, out var expectedMember);
            // A name present only on the registered side is reported as "<removed>" on the
            // expected side, and a name present only in the definition is reported as "<missing>"
            // on the existing side.
            if (!hasExisting || !hasExpected)
            {
                differences.Add(new TagIntegrationDataTypeDifference
                {
                    Path = memberPath,
                    Existing = hasExisting ? DescribeExisting(existingMember!) : "<missing>",
                    Expected = hasExpected ? DescribeMember(expectedMember!) : "<removed>",
                });
                continue;
            }

            // Existing dimensions and sizes come from the vector class and its raw size values,
            // while expected ones are clamped to at least 1. An existing size of 0 therefore
            // differs from an expected size of 0, which is compared as 1.
            if (!TypesMatch(existingMember!.StringType, expectedMember!.Type) ||
                ExistingDimension(existingMember) != MemberDimension(expectedMember) ||
                !ExistingSizes(existingMember).SequenceEqual(ExpectedSizes(expectedMember)))
            {
                differences.Add(new TagIntegrationDataTypeDifference
                {
                    Path = memberPath,
                    Existing = DescribeExisting(existingMember),
                    Expected = DescribeMember(expectedMember),
                });
                // A shape mismatch is reported once, and the nested type under it is not examined.
                continue;
            }

            // Nested structure is checked only when the definition provides one; an existing
            // nested manager with no expected definition is not compared.
            var nestedExpected = expectedMember!.Definition;
            if (nestedExpected != null)
            {
                var nestedExistingManager = ResolveManager(existingMember!);
                if (nestedExistingManager == null)
                {
                    differences.Add(new TagIntegrationDataTypeDifference
                    {
                        Path = memberPath,
                        Existing = DescribeExisting(existingMember!) + " (definition unavailable)",
                        Expected = DescribeMember(expectedMember!),
                    });
                }
                else
                {
                    CompareTagManager(
                        nestedExistingManager,
                        nestedExpected,
                        memberPath,
                        differences,
                        visited);
                }
            }
        }
    }

    /// <summary>
    /// Mirrors CompareTagManager, but both sides are definitions. When a nested definition is
    /// present on only one side, the difference marks the side that lacks it with "(definition
    /// unavailable)".
    /// </summary>
    private static void CompareDefinition(
        TagIntegrationDataTypeDefinition existing,
        TagIntegrationDataTypeDefinition expected,
        string path,
        ICollection<TagIntegrationDataTypeDifference> differences,
        ISet<string> visited)
    {
        var visitKey = (existing.Name ?? "<existing>") +
                       "|" + (expected.Name ?? "<expected>");
        if (!visited.Add(visitKey))
        {
            return;
        }

        var existingMembers = GetDistinctMembers(existing)
            .GroupBy(member => member.Name, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(group => group.Key, group => group.First(), StringComparer.OrdinalIgnoreCase);
        var expectedMembers = GetDistinctMembers(expected)
            .GroupBy(member => member.Name, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(group => group.Key, group => group.First(), StringComparer.OrdinalIgnoreCase);

        foreach (var name in existingMembers.Keys.Union(expectedMembers.Keys, StringComparer.OrdinalIgnoreCase)
                     .OrderBy(item => item, StringComparer.OrdinalIgnoreCase))
        {
            var memberPath = Combine(path, name);
            var hasExisting = existingMembers.TryGetValue(name, out var existingMember);
            var hasExpected = expectedMembers.TryGetValue(name, out var expectedMember);
            if (!hasExisting || !hasExpected)
            {
                differences.Add(new TagIntegrationDataTypeDifference
                {
                    Path = memberPath,
                    Existing = hasExisting ? DescribeMember(existingMember!) : "<missing>",
                    Expected = hasExpected ? DescribeMember(expectedMember!) : "<removed>",
                });
                continue;
            }

            if (!TypesMatch(existingMember!.Type, expectedMember!.Type) ||
                MemberDimension(existingMember) != MemberDimension(expectedMember) ||
                !ExpectedSizes(existingMember).SequenceEqual(ExpectedSizes(expectedMember)))
            {
                differences.Add(new TagIntegrationDataTypeDifference
                {
                    Path = memberPath,
                    Existing = DescribeMember(existingMember),
                    Expected = DescribeMember(expectedMember),
                });
                continue;
            }

            if (existingMember!.Definition != null || expectedMember!.Definition != null)
            {
                if (existingMember.Definition == null || expectedMember.Definition == null)
                {
                    differences.Add(new TagIntegrationDataTypeDifference
                    {
                        Path = memberPath,
                        Existing = existingMember.Definition == null
                            ? DescribeMember(existingMember) + " (definition unavailable)"
                            : DescribeMember(existingMember),
                        Expected = expectedMember.Definition == null
                            ? DescribeMember(expectedMember) + " (definition unavailable)"
                            : DescribeMember(expectedMember),
                    });
                    continue;
                }

                CompareDefinition(
                    existingMember.Definition,
                    expectedMember.Definition,
                    memberPath,
                    differences,
                    visited);
            }
        }
    }

    /// <summary>
    /// A null manager gives an empty map. Members with blank names are dropped, as are element
    /// entries like "Arr[0]" when "Arr" itself is present. Among names that differ only by case,
    /// the first one wins.
    /// </summary>
    private static Dictionary<string, AbstractTypeString> GetExistingMembers(TagManager? manager)
    {
        var members = (manager?.Tags ?? new List<object>()).OfType<AbstractTypeString>()
            .Where(member => !string.IsNullOrWhiteSpace(member.AtomicName))
            .ToList();
        var memberNames = new HashSet<string>(
            members.Select(member => member.AtomicName),
            StringComparer.OrdinalIgnoreCase);
        return members
            .Where(member => !IsArrayElementName(member.AtomicName, memberNames))
            .GroupBy(member => member.AtomicName, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(group => group.Key, group => group.First(), StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Same filtering for definition members. Same-named members are not merged here; callers group
    /// them or check them against each other.
    /// </summary>
    private static IEnumerable<TagIntegrationDataTypeMember> GetDistinctMembers(
        TagIntegrationDataTypeDefinition? definition)
    {
        var members = (definition?.Members ?? new List<TagIntegrationDataTypeMember>())
            .Where(member => member != null && !string.IsNullOrWhiteSpace(member.Name))
            .ToList();
        var memberNames = new HashSet<string>(
            members.Select(member => member.Name),
            StringComparer.OrdinalIgnoreCase);
        return members.Where(member => !IsArrayElementName(member.Name, memberNames));
    }

    /// <summary>
    /// "Arr[0]" counts as an element only when "Arr" is in the set. A name starting with '[' gives
    /// open = 0 and is never treated as an element, and only the first '[' is considered.
    /// </summary>
    private static bool IsArrayElementName(string? name, ISet<string> systemNames)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            return false;
        }

        var open = name.IndexOf('[');
        return open > 0 && systemNames.Contains(name.Substring(0, open));
    }

    /// <summary>
    /// Resolution order: a registered system manager named by the member's type string, then the
    /// member itself if it is a manager, then for vectors the first manager among its tags, and
    /// finally its sample.
    /// </summary>
    private static TagManager? ResolveManager(AbstractTypeString? member)
    {
        if (member == null || string.IsNullOrWhiteSpace(member.StringType))
        {
            return null;
        }

        var registered = TagManager.GetManager(member.StringType, system: true);
        if (registered != null)
        {
            return registered;
        }

        if (member is TagManager manager)
        {
            return manager;
        }

        if (member is AbstractVector vector)
        {
            var sampleManager = vector.GetTags()?.OfType<TagManager>().FirstOrDefault();
            if (sampleManager != null)
            {
                return sampleManager;
            }

            return vector.getSample() as TagManager;
        }

        return null;
    }

    /// <summary>
    /// Every new member tag is built before the manager is touched, so a blank type or a failed
    /// creation throws while the manager is still unchanged. Only the first member is used for each
    /// case-insensitive name.
    /// </summary>
    private static void SynchronizeManager(
        TagManager manager,
        TagIntegrationDataTypeDefinition definition)
    {
        var addedMembers = new List<KeyValuePair<string, object>>();
        var members = GetDistinctMembers(definition)
            .GroupBy(member => member.Name, StringComparer.OrdinalIgnoreCase)
            .Select(group => group.First());
        foreach (var member in members)
        {
            if (string.IsNullOrWhiteSpace(member.Type))
            {
                throw new InvalidOperationException(
                    $"Member '{member.Name}' in data type '{definition.Name}' has no QUAMELIN SmartView type.");
            }

            object clone = CreateMemberTag(member);
            if (clone == null)
            {
                throw new InvalidOperationException(
                    $"Unable to create member '{member.Name}' in data type '{definition.Name}'.");
            }

            addedMembers.Add(new KeyValuePair<string, object>(member.Name, clone));
        }

        // The names are materialized with ToList before removing. If a later Add fails, the
        // manager is left partly filled, and Reconcile restores it from its snapshot.
        foreach (var name in manager.Tags.OfType<ITypeString>().Select(item => item.AtomicName).ToList())
        {
            manager.Remove(name, save: true);
        }

        foreach (var added in addedMembers)
        {
            if (!manager.Add(added.Key, added.Value))
            {
                throw new InvalidOperationException(
                    $"Unable to add member '{added.Key}' to data type '{definition.Name}'.");
            }
        }
    }

    /// <summary>
    /// Sizes below 1 become 1, and a dimension outside 1–3 uses the scalar overload. For example,
    /// dimension 2 with sizes 4 and 0 creates a 4 × 1 tag.
    /// </summary>
    private static object CreateMemberTag(TagIntegrationDataTypeMember member)
    {
        return MemberDimension(member) switch
        {
            1 => TagFactory.CreateTag(member.Type, Math.Max(member.Size1, 1)),
            2 => TagFactory.CreateTag(
                member.Type,
                Math.Max(member.Size1, 1),
                Math.Max(member.Size2, 1)),
            3 => TagFactory.CreateTag(
                member.Type,
                Math.Max(member.Size1, 1),
                Math.Max(member.Size2, 1),
                Math.Max(member.Size3, 1)),
            _ => TagFactory.CreateTag(member.Type),
        };
    }

    /// <summary>
    /// BeforeSave runs even when SkipPersistence is set, so callers can observe each rebuilt
    /// manager without anything being written.
    /// </summary>
    private static void SavePending(
        TagManager manager,
        TagIntegrationDataTypeReconcileOptions options)
    {
        options.BeforeSave?.Invoke(manager);
        if (!options.SkipPersistence)
        {
            manager.Save(dataType: true);
        }
    }

    /// <summary>
    /// BeforePropagate also runs when persistence is skipped. The notification passes the same name
    /// as both of its arguments.
    /// </summary>
    private static void PropagateChanges(
        string? name,
        TagIntegrationDataTypeReconcileOptions options)
    {
        options.BeforePropagate?.Invoke(name!);
        if (options.SkipPersistence)
        {
            return;
        }

        TagManager.OnUDTChanged(name, name);
    }

    /// <summary>
    /// Disposal errors are swallowed for each clone, so one failing clone does not stop the others
    /// from being disposed. A null sequence does nothing.
    /// </summary>
    private static void DiscardSnapshots(IEnumerable<DataTypeSnapshot> models)
    {
        foreach (var model in models ?? Enumerable.Empty<DataTypeSnapshot>())
        {
            try
            {
                model.Clone?.Dispose();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Each stage collects errors instead of stopping at the first one. Snapshots are restored,
    /// then created types are unregistered, then restored types are announced, and finally all
    /// clones are disposed. Any collected errors are thrown together in one AggregateException.
    /// </summary>
    private static void RollbackUpdates(
        IEnumerable<DataTypeSnapshot> models,
        IEnumerable<string> createdByUs,
        TagIntegrationDataTypeReconcileOptions options)
    {
        var ordered = models.ToList();
        var errors = new List<Exception>();
        foreach (var model in ordered)
        {
            try
            {
                RestoreManagerContents(model.Manager, model.Clone);
                if (!options.SkipPersistence)
                {
                    model.Manager.Save(dataType: true);
                }
            }
            catch (Exception error)
            {
                errors.Add(error);
            }
        }

        // Created types are removed in reverse creation order, which is the reverse of the
        // nested-first order used to build them. Each one is taken out of the pending-save list
        // and the registry, and its saved file is deleted.
        foreach (var name in createdByUs.Reverse())
        {
            try
            {
                TagManager.RemoveDataTypeToSave(name);
                TagManager.RemoveManager(name, system: true);
                if (!options.SkipPersistence)
                {
                    // The UDT path helper's result has '/' replaced with the platform directory
                    // separator before the file is looked up.
                    var path = Paths.AppendUDTPath(name + ".dt")
                                    .Replace('/'.ToString(), Path.DirectorySeparatorChar.ToString());
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
            }
            catch (Exception error)
            {
                errors.Add(error);
            }
        }

        // Change notifications are sent only for restored types, and only when persisting.
        if (!options.SkipPersistence)
        {
            foreach (var model in ordered)
            {
                try
                {
                    TagManager.OnUDTChanged(model.Name, model.Name);
                }
                catch (Exception error)
                {
                    errors.Add(error);
                }
            }
        }

        // The clones are disposed even when earlier stages failed, so the snapshots cannot be
        // restored a second time afterwards.
        DiscardSnapshots(ordered);

        if (errors.Count > 0)
        {
            throw new AggregateException("One or more data type rollback operations failed.", errors);
        }
    }

    /// <summary>
    /// A null member, a missing dimension, or one outside 1–3 gives 0, meaning scalar; for example,
    /// a Dimension of 4 is treated as 0.
    /// </summary>
    private static int MemberDimension(TagIntegrationDataTypeMember? member) =>
        member?.Dimension is int dimension && dimension >= 1 && dimension <= 3 ? dimension : 0;

    /// <summary>
    /// The dimension is read from the vector class alone; any other tag kind counts as scalar.
    /// </summary>
    private static int ExistingDimension(AbstractTypeString? member)
    {
        return member is Vector3Dim ? 3 :
            member is Vector2Dim ? 2 :
            member is Vector1Dim ? 1 : 0;
    }

    /// <summary>
    /// Returns the raw ValueInt sizes without clamping, unlike ExpectedSizes, and an empty list for
    /// non-vector tags.
    /// </summary>
    private static IReadOnlyList<int> ExistingSizes(AbstractTypeString? member)
    {
        return member switch
        {
            Vector3Dim typed => new[]
            {
                typed.Size1.ValueInt,
                typed.Size2.ValueInt,
                typed.Size3.ValueInt,
            },
            Vector2Dim typed => new[]
            {
                typed.Size1.ValueInt,
                typed.Size2.ValueInt,
            },
            Vector1Dim typed => new[]
            {
                typed.Size1.ValueInt,
            },
            _ => Array.Empty<int>(),
        };
    }

    /// <summary>
    /// Each size is clamped to at least 1, so a definition with dimension 1 and Size1 0 is expected
    /// as [1].
    /// </summary>
    private static IReadOnlyList<int> ExpectedSizes(TagIntegrationDataTypeMember? member)
    {
        return MemberDimension(member) switch
        {
            1 => new[] { Math.Max(member!.Size1, 1) },
            2 => new[] { Math.Max(member!.Size1, 1), Math.Max(member.Size2, 1) },
            3 => new[]
            {
                Math.Max(member!.Size1, 1),
                Math.Max(member.Size2, 1),
                Math.Max(member.Size3, 1),
            },
            _ => Array.Empty<int>(),
        };
    }

    private static string DescribeExisting(AbstractTypeString? member)
    {
        return DescribeType(member?.StringType, ExistingSizes(member));
    }

    private static string DescribeMember(TagIntegrationDataTypeMember? member)
    {
        return DescribeType(member?.Type, ExpectedSizes(member));
    }

    /// <summary>
    /// A blank type name becomes "&lt;unknown&gt;". Sizes are appended in brackets, so type "T"
    /// with sizes [10, 5] is shown as "T[10,5]".
    /// </summary>
    private static string DescribeType(string? typeName, IReadOnlyList<int> sizes)
    {
        var type = string.IsNullOrWhiteSpace(typeName) ? "<unknown>" : typeName.Trim();
        if (sizes.Count == 0)
        {
            return type;
        }

        return $"{type}[{string.Join(",", sizes)}]";
    }

    private static bool TypesMatch(string? left, string? right)
    {
        return string.Equals(NormalizeType(left), NormalizeType(right), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// A null value becomes empty, and the result is trimmed with backslashes turned into slashes,
    /// so "A\B " and "a/b" compare equal. Two null or blank types also match each other.
    /// </summary>
    private static string NormalizeType(string? value)
    {
        return (value ?? string.Empty).Trim().Replace('\\', '/');
    }

    /// <summary>
    /// A null or empty parent returns the child unchanged; otherwise the names are joined with a
    /// dot, so "Motor" and "Speed" give "Motor.Speed".
    /// </summary>
    private static string Combine(string? parent, string child)
    {
        return string.IsNullOrEmpty(parent) ? child : parent + "." + child;
    }

    /// <summary>
    /// Holds the first definition seen for a name together with the merged replace flag, so merging
    /// duplicates does not write to the input definitions.
    /// </summary>
    private sealed class UniqueDefinition
    {
        public TagIntegrationDataTypeDefinition Definition { get; set; } = null!;

        public bool ReplaceExisting { get; set; }
    }

    /// <summary>
    /// Pairs the live registered manager with the Clone() taken before it was rewritten, plus the
    /// name used for change notifications after a restore.
    /// </summary>
    private sealed class DataTypeSnapshot
    {
        public string Name { get; set; } = null!;

        public TagManager Manager { get; set; } = null!;

        public TagManager Clone { get; set; } = null!;
    }
}
