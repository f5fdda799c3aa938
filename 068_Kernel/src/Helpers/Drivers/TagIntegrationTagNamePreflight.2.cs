/*
 * Checks a batch of driver item names before any edit is made, stopping at the first bad name and
 * saying where and why it fails. ValidateBatch turns parent items and submitted items into
 * candidates, giving each a kind label and a syntax chosen from the item's identity, and puts the
 * parents first. Validate walks the candidates in that order, skips null entries and rejects blank
 * names before ValidateCandidate applies the rule for the candidate's syntax. Invalid turns a
 * failing name into a result that points to the first illegal character and the dot-separated
 * segment around it, while a result with no failure fields set means every name passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Tag;

namespace Kernel.Helpers.Drivers;

/// <summary>Validates driver item names as one preflight before no partial driver edits are applied.</summary>
public abstract class TagIntegrationTagNamePreflight
{
    /// <summary>Checks every candidate name in input order and returns the first failure.</summary>
    public static TagIntegrationTagNamePreflightResult Validate(IEnumerable<TagIntegrationTagNameCandidate> candidates)
    {
        // A null sequence counts as empty, so it yields the passing result.
        foreach (var candidate in candidates ?? Enumerable.Empty<TagIntegrationTagNameCandidate>())
        {
            // Null entries are skipped rather than reported.
            if (candidate == null) continue;
            if (string.IsNullOrWhiteSpace(candidate.Name))
                return Failure(TagIntegrationTagNameFailure.Empty, candidate);
            var result = ValidateCandidate(candidate);
            if (result != null) return result;
        }

        // Reached only when every non-null candidate passed.
        return new TagIntegrationTagNamePreflightResult();
    }

    public static TagIntegrationTagNamePreflightResult ValidateBatch<T>(
        IEnumerable<T> items,
        IEnumerable<T> parentItems,
        Func<T, string>? sourceSelector = null,
        string? sourceLabel = null)
        where T : TagIntegrationItem
    {
        // Parents are always checked as simple tag or root names, and because they come first, a
        // bad parent is reported before any of its members.
        var parents = (parentItems ?? Enumerable.Empty<T>())
            .Select(item => Candidate(item, "structured or array parent",
                TagIntegrationTagNameSyntax.SimpleTagOrRoot, sourceSelector, sourceLabel));
        // The structured-member test is made first, so an item that is both a structured member
        // and an array element gets StructuredMember syntax.
        var submitted = (items ?? Enumerable.Empty<T>()).Select(item => Candidate(item,
            TagIntegrationItemIdentity.IsStructuredMember(item) ? "structured member" :
            TagIntegrationItemIdentity.IsParentArrayElement(item) ? "array element" : "item",
            TagIntegrationItemIdentity.IsStructuredMember(item) ? TagIntegrationTagNameSyntax.StructuredMember :
            TagIntegrationItemIdentity.IsParentArrayElement(item) ? TagIntegrationTagNameSyntax.ArrayReference :
            TagIntegrationTagNameSyntax.SimpleTagOrRoot, sourceSelector, sourceLabel));
        return Validate(parents.Concat(submitted));
    }

    /// <summary>
    /// Source comes from the selector, or from OpcUaSource when there is no selector or it returns
    /// null. Root and member path are read from comm values only for the syntaxes that use them.
    /// </summary>
    private static TagIntegrationTagNameCandidate Candidate<T>(T item, string kind,
        TagIntegrationTagNameSyntax syntax, Func<T, string>? sourceSelector, string? sourceLabel)
        where T : TagIntegrationItem
        => new()
        {
            Name = item?.TagName, Kind = kind,
            Source = item == null ? null : sourceSelector?.Invoke(item) ?? OpcUaSource(item),
            SourceLabel = sourceLabel, Syntax = syntax,
            RootName = syntax == TagIntegrationTagNameSyntax.StructuredMember
                ? TagIntegrationItemIdentity.GetCommValue(item, "__StructuredRoot")
                : syntax == TagIntegrationTagNameSyntax.ArrayReference
                    ? TagIntegrationItemIdentity.GetCommValue(item, "__ParentArrayTagName")
                    : null,
            MemberPath = syntax == TagIntegrationTagNameSyntax.StructuredMember
                ? TagIntegrationItemIdentity.GetCommValue(item, "__StructuredPath")
                : null,
        };

    /// <summary>
    /// Returns null when the candidate passes, otherwise the failure result.
    /// </summary>
    private static TagIntegrationTagNamePreflightResult? ValidateCandidate(TagIntegrationTagNameCandidate candidate)
    {
        string? resolved;
        switch (candidate.Syntax)
        {
            case TagIntegrationTagNameSyntax.SimpleTagOrRoot:
                return SimpleNameIsValid(candidate.Name)
                    ? null
                    : Invalid(candidate, candidate.Name, "the simple tag or root name is not valid");
            case TagIntegrationTagNameSyntax.ArrayReference:
                // The array root is checked only when one is recorded. The name itself must parse
                // as a path and contain '[', so "Motor[2].Speed" passes but "Motor.Speed" does
                // not.
                if (!string.IsNullOrEmpty(candidate.RootName) && !SimpleNameIsValid(candidate.RootName))
                    return Invalid(candidate, candidate.RootName, $"the array root '{candidate.RootName}' is not valid");
                if (!IsStructuredPath(candidate.Name) || !candidate.Name!.Contains("[", StringComparison.Ordinal))
                    return Invalid(candidate, candidate.Name, "the array reference is malformed");
                return null;
            case TagIntegrationTagNameSyntax.StructuredMember:
                if (!string.IsNullOrEmpty(candidate.RootName) && !SimpleNameIsValid(candidate.RootName))
                    return Invalid(candidate, candidate.RootName, $"the structured root '{candidate.RootName}' is not valid");
                // Only when both root and member path are known is the name rebuilt from them. The
                // rebuilt name must then equal the submitted name, trimmed and compared without
                // regard to case.
                var combined = !string.IsNullOrEmpty(candidate.RootName) && !string.IsNullOrEmpty(candidate.MemberPath);
                resolved = combined
                    ? TagIntegrationItemIdentity.CombineStructuredName(candidate.RootName, candidate.MemberPath)
                    : candidate.Name;
                if (combined && !string.Equals(candidate.Name?.Trim(), resolved, StringComparison.OrdinalIgnoreCase))
                    return Invalid(candidate, resolved,
                        $"the structured identity resolves to '{resolved}', not to the submitted name '{candidate.Name}'");
                return IsStructuredPath(resolved)
                    ? null
                    : Invalid(candidate, resolved, "the structured member path is malformed");
            // Any other syntax value falls back to the tag picker rule.
            default:
                return TagManager.IsValidTagPickerTagName(candidate.Name, false)
                    ? null
                    : Invalid(candidate, candidate.Name, "the tag expression is not valid");
        }
    }

    /// <summary>
    /// A simple name must pass both the regular expression and the TagManager check.
    /// </summary>
    private static bool SimpleNameIsValid(string? name)
        => !string.IsNullOrEmpty(name) && RegularExpressions.ValidTagSintax.IsMatch(name)
            && TagManager.IsValidTagName(name, false);

    /// <summary>
    /// The accepted form is identifiers of ASCII letters, digits and underscores that start with a
    /// letter or underscore, each optionally followed by one index, joined by single dots. For
    /// example, "A.b[1, 2]" is true, while "A.", "1A", "A..b" and "A[1][2]" are false.
    /// </summary>
    private static bool IsStructuredPath(string? name)
    {
        if (string.IsNullOrEmpty(name)) return false;
        var index = 0;
        while (index < name.Length)
        {
            if (!IsAsciiNameStart(name[index])) return false;
            index++;
            while (index < name.Length && IsAsciiNameCharacter(name[index])) index++;
            if (index < name.Length && name[index] == '[' && !TryReadIndex(name, ref index)) return false;
            if (index == name.Length) return true;
            if (name[index] != '.') return false;
            index++;
            if (index == name.Length) return false;
        }

        return false;
    }

    /// <summary>
    /// Reads one index of one to three comma-separated unsigned numbers, with spaces allowed only
    /// after a comma, and leaves index just past ']'. For example, "[1, 2,3]" is true, while "[]",
    /// "[ 1]" and "[1,2,3,4]" are false.
    /// </summary>
    private static bool TryReadIndex(string name, ref int index)
    {
        if (index >= name.Length || name[index] != '[') return false;
        index++;
        var dimensions = 0;
        while (index < name.Length)
        {
            var start = index;
            while (index < name.Length && name[index] >= '0' && name[index] <= '9') index++;
            if (index == start || ++dimensions > 3) return false;
            if (index >= name.Length) return false;
            if (name[index] == ']')
            {
                index++;
                return true;
            }
            if (name[index] != ',') return false;
            index++;
            while (index < name.Length && name[index] == ' ') index++;
        }

        return false;
    }
    private static bool IsAsciiNameStart(char c)
        => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || c == '_';
    private static bool IsAsciiNameCharacter(char c)
        => IsAsciiNameStart(c) || (c >= '0' && c <= '9');

    /// <summary>
    /// When an illegal character is found, the detail names its segment and gives a one-based
    /// position in place of the reason. For example, simple name "Tank 1" gives "segment 'Tank 1'
    /// contains &lt;space&gt; (U+0020) at position 5".
    /// </summary>
    private static TagIntegrationTagNamePreflightResult Invalid(
        TagIntegrationTagNameCandidate candidate, string? resolved, string reason)
    {
        var invalidPosition = FindInvalidPosition(resolved, candidate.Syntax);
        var segment = FindInvalidSegment(resolved, invalidPosition);
        var character = invalidPosition >= 0 && resolved != null && invalidPosition < resolved.Length
            ? DescribeInvalidCharacter(resolved[invalidPosition]) : null;
        var detail = reason;
        if (!string.IsNullOrEmpty(character))
            detail = $"segment '{segment}' contains {character} at position {invalidPosition + 1}";
        else if (!string.IsNullOrEmpty(segment))
            detail += $" near segment '{segment}'";
        return Failure(TagIntegrationTagNameFailure.Invalid, candidate, detail, segment, character, invalidPosition);
    }

    /// <summary>
    /// Returns the index of the first character outside the allowed set, or -1 if there is none.
    /// Only characters are judged, so a structural failure such as "A..b" gets -1 and keeps its
    /// reason text.
    /// </summary>
    private static int FindInvalidPosition(string? name, TagIntegrationTagNameSyntax syntax)
    {
        if (string.IsNullOrEmpty(name)) return -1;
        // Simple names allow only letters, digits and underscore, while the other syntaxes also
        // allow '.', '[', ']', ',' and a space right after a comma.
        var allowStructured = syntax != TagIntegrationTagNameSyntax.SimpleTagOrRoot;
        for (var index = 0; index < name.Length; index++)
        {
            var c = name[index];
            if (IsAsciiLetterOrDigit(c) || c == '_') continue;
            // A leading '@' is tolerated only when the syntax equals the enum's default value.
            if (syntax == default && c == '@' && index == 0) continue;
            if (allowStructured && (c == '.' || c == '[' || c == ']' || c == ',')) continue;
            if (allowStructured && c == ' ' && index > 0 && name[index - 1] == ',') continue;
            return index;
        }

        return -1;
    }

    private static bool IsAsciiLetterOrDigit(char c)
        => (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9');

    /// <summary>
    /// Returns the text between the dots around position, and a position of -1 is clamped to 0. For
    /// example, "A.B c.D" with position 3 finds the dot at 1 and the dot at 5, giving "B c".
    /// </summary>
    private static string? FindInvalidSegment(string? name, int position)
    {
        if (string.IsNullOrEmpty(name)) return null;
        var index = Math.Min(Math.Max(position, 0), name.Length - 1);
        var segmentStart = name.LastIndexOf('.', index <= 0 ? 0 : index - 1);
        var start = segmentStart < 0 ? 0 : segmentStart + 1;
        var end = name.IndexOf('.', Math.Min(index + 1, name.Length));
        return name[start..(end < 0 ? name.Length : end)];
    }

    /// <summary>
    /// Named placeholders make whitespace visible, and every result ends with the code point as
    /// four hex digits.
    /// </summary>
    private static string DescribeInvalidCharacter(char c) => c switch
    {
        ' ' => "<space>",
        '\t' => "<tab>",
        '\r' => "<carriage-return>",
        '\n' => "<line-feed>",
        '\u00A0' => "<non-breaking-space>",
        '\u200B' => "<zero-width-space>",
        '\f' or '\v' => $"'{c}'",
        _ => $"'{c}'",
    } + $" (U+{(int)c:X4})";

    /// <summary>
    /// OPC UA items report their Item, and other items report their "Address" comm value.
    /// </summary>
    private static string OpcUaSource(TagIntegrationItem item)
        => item is TagIntegrationOpcUaItem opcUa ? opcUa.Item
        : TagIntegrationItemIdentity.GetCommValue(item, "Address");

    /// <summary>
    /// A null candidate leaves the name fields null, and a position of -1 means no character was
    /// pinpointed.
    /// </summary>
    private static TagIntegrationTagNamePreflightResult Failure(
        TagIntegrationTagNameFailure failure, TagIntegrationTagNameCandidate candidate,
        string? reason = null, string? segment = null, string? character = null, int position = -1)
        => new()
        {
            Failure = failure, Name = candidate?.Name, Kind = candidate?.Kind,
            Source = candidate?.Source, SourceLabel = candidate?.SourceLabel,
            Reason = reason, InvalidSegment = segment, InvalidCharacter = character, InvalidPosition = position,
        };
}
