/*
 * Turns PLC data-type definitions, with byte offsets, element sizes and array dimensions, into
 * serialized DriverStructure layouts and merges them into an existing list of layouts. It also
 * builds tag items that read a whole structure at once. TryBuildStructureLayout recursively walks
 * a definition and its nested member definitions, collecting one layout per data type into a
 * dictionary keyed case-insensitively by type name. The private Apply then maps each collected
 * type to a structure name, rewrites nested member types to those names, and replaces or appends
 * serialized layouts, recording each changed replacement as a Conflict. The public Apply throws
 * unless every conflicting definition has ReplaceStructureLayout set, while GetConflicts returns
 * the same conflicts without throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Kernel.Helpers.Drivers;

public abstract class TagIntegrationStructureLayout
{
  /// <summary>
  /// Comm key marking an item that reads a whole structure; its value is read with bool.TryParse,
  /// so a missing or unparsable value counts as false.
  /// </summary>
  public const string WholeStructureCommKey = "__WholeStructure";
  /// <summary>
  /// Comm key marking a whole-structure item that stands for an element of a structure array rather
  /// than a single tag.
  /// </summary>
  public const string WholeArrayCommKey = "__WholeStructureArray";


  public static bool IsWholeStructure(TagIntegrationItem item) =>
    bool.TryParse(
      TagIntegrationItemIdentity.GetCommValue(item, WholeStructureCommKey),
      out var value) && value;

  /// <summary>
  /// True when the incoming item reads a whole structure and both the tag name and the address lie
  /// at or under that structure, as decided by Matches. Example: owner "Tank" with address
  /// "DB1.Data" covers tag "Tank.Level" at "DB1.Data.Level", but not tag "TankB".
  /// </summary>
  public static bool OverlapsWholeStructure(
    TagIntegrationItem incoming,
    string tagName,
    string address)
  {
    if (!IsWholeStructure(incoming))
    {
      return false;
    }

    if (string.IsNullOrEmpty(tagName))
    {
      return false;
    }

    if (string.IsNullOrEmpty(address))
    {
      return false;
    }

    var isWholeArray = bool.TryParse(
      TagIntegrationItemIdentity.GetCommValue(incoming, WholeArrayCommKey),
      out var wholeArray) && wholeArray;
    // For an array element, the owner is the parent array tag read from Comm, not the item's own
    // TagName.
    var ownerTag = isWholeArray
      ? TagIntegrationItemIdentity.GetCommValue(incoming, "__ParentArrayTagName")
      : incoming.TagName;
    var structureAddress = TagIntegrationItemIdentity.GetCommValue(
      incoming,
      "Address");

    // Strips the trailing index, so "Data[3]" becomes "Data" and an address under any element of
    // the array matches.
    if (isWholeArray &&
      structureAddress != null &&
      structureAddress.EndsWith("]", StringComparison.Ordinal))
    {
      structureAddress = structureAddress.Substring(
        0,
        structureAddress.LastIndexOf('['));
    }

    if (Matches(tagName, ownerTag))
    {
      // A null structure address makes Matches return false, because a blank prefix never matches.
      return Matches(address, structureAddress);
    }

    return false;
  }

  /// <summary>
  /// Builds a one-element tag item that reads a whole structure through an already staged Driver
  /// Structure. The layout built from the definition is used only as a completeness check and is
  /// then discarded. The staged layout must have a DataType equal to the definition name.
  /// </summary>
  public static TagIntegrationItem CreateWholeStructureItem(
    TagIntegrationDataTypeDefinition definition,
    IEnumerable<string> stagedLayouts,
    string tagName,
    string address)
  {
    var requestedLayouts =
      new Dictionary<string, (TagIntegrationDataTypeDefinition Definition, DriverStructure Layout)>(
        StringComparer.OrdinalIgnoreCase);
    // A fresh path set and a throwaway dictionary are passed; TryBuildStructureLayout can also
    // throw on recursive, overlapping or oversized layouts.
    if (TryBuildStructureLayout(
          definition,
          new HashSet<string>(StringComparer.OrdinalIgnoreCase),
          requestedLayouts) == null)
    {
      throw new InvalidOperationException(
        "The PLC did not provide a complete supported byte layout for structure '" +
        tagName + "'. Link its members separately or configure the Driver Structure manually.");
    }

    if (string.IsNullOrWhiteSpace(address))
    {
      throw new InvalidOperationException(
        "Missing PLC address for structure '" + tagName + "'.");
    }

    var layouts = stagedLayouts.Select(DriverStructure.Deserialize)
      .Where(layout => string.Equals(
        layout.DataType,
        definition.Name,
        StringComparison.OrdinalIgnoreCase))
      .ToList();
    // Prefers the staged layout whose Name equals the data type. Otherwise it takes the only
    // match; SingleOrDefault throws if several match and none has that name.
    var stagedLayout = layouts.FirstOrDefault(layout => string.Equals(
      layout.Name,
      definition.Name,
      StringComparison.OrdinalIgnoreCase)) ?? layouts.SingleOrDefault();
    if (stagedLayout == null)
    {
      throw new InvalidOperationException(
        $"Missing Driver Structure for data type '{definition.Name}'.");
    }

    return new TagIntegrationItem
    {
      TagName = tagName,
      TagType = definition.Name,
      Comm = new Dictionary<string, string>
      {
        ["Address"] = address,
        ["Type"] = stagedLayout.Name,
        ["TagType"] = stagedLayout.Name,
        ["Length"] = "1",
        ["Quantity"] = "1",
        [WholeStructureCommKey] = bool.TrueString
      }
    };
  }

  /// <summary>
  /// Runs the merge only to collect conflicts and discards the merged layouts. The `is var _`
  /// pattern always matches, so the expression yields conflicts.
  /// </summary>
  public static List<Conflict> GetConflicts(
    IEnumerable<TagIntegrationDataTypeDefinition> definitions,
    IEnumerable<string> existing) =>
    Apply(definitions, existing, out var conflicts) is var _ ? conflicts : conflicts;

  public static List<string> Apply(
    IEnumerable<TagIntegrationDataTypeDefinition> definitions,
    IEnumerable<string> existing)
  {
    var layouts = Apply(definitions, existing, out var conflicts);
    // Replacements are confirmed per definition through ReplaceStructureLayout; the message lists
    // each unconfirmed change.
    var unconfirmed = conflicts.Where(c => !c.Definition.ReplaceStructureLayout).ToList();
    if (unconfirmed.Count > 0)
    {
      throw new InvalidOperationException(
        "Driver Structure replacement requires confirmation:\n" +
        string.Join("\n", unconfirmed.Select(c => c.Description)));
    }

    return layouts;
  }

  private static List<string> Apply(
    IEnumerable<TagIntegrationDataTypeDefinition> definitions,
    IEnumerable<string> existing,
    out List<Conflict> conflicts)
  {
    // A null existing list counts as empty. layouts and parsed stay index-aligned, so an index
    // found in parsed replaces the same entry in layouts.
    var layouts = (existing ?? Enumerable.Empty<string>()).ToList();
    var parsed = layouts.Select(DriverStructure.Deserialize).ToList();
    var requestedLayouts =
      new Dictionary<string, (TagIntegrationDataTypeDefinition Definition, DriverStructure Layout)>(
        StringComparer.OrdinalIgnoreCase);

    // Each definition gets its own recursion path but shares requestedLayouts. A nested type used
    // by several definitions is stored once, and differing layouts for one type throw.
    foreach (var definition in definitions ?? Enumerable.Empty<TagIntegrationDataTypeDefinition>())
    {
      TryBuildStructureLayout(
        definition,
        new HashSet<string>(StringComparer.OrdinalIgnoreCase),
        requestedLayouts);
    }

    // Maps each requested data type to the structure name its layout will be stored under.
    var assignedNames =
      new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    foreach (var request in requestedLayouts)
    {
      var candidates = parsed.Where(s => string.Equals(
        s.DataType,
        request.Key,
        StringComparison.OrdinalIgnoreCase)).ToList();
      // An existing structure named after the data type wins. Example: structures "MotorA" and
      // "MotorB", both with DataType "Motor", throw; a structure named "Motor" would be chosen
      // instead.
      var configured = candidates.FirstOrDefault(s => string.Equals(
        s.Name,
        request.Key,
        StringComparison.OrdinalIgnoreCase));
      if (configured == null && candidates.Count > 1)
      {
        throw new InvalidOperationException(
          "Multiple Driver Structures reference " + request.Key +
          ". Select a distinct DataType for this import.");
      }

      configured = configured ?? candidates.SingleOrDefault();

      // With no existing candidate, the data type name itself becomes the structure name.
      assignedNames.Add(
        request.Key,
        configured?.Name ?? request.Key);
    }

    conflicts = new List<Conflict>();
    // Runs after every name is assigned, so nested member types can be rewritten to the names
    // their layouts are stored under.
    foreach (var entry in requestedLayouts.Values)
    {
      var generated = entry.Layout;
      generated.Name = assignedNames[generated.DataType];
      foreach (var member in entry.Definition.Members.Where(
        m => m.Definition != null))
      {
        // Single finds the item because a layout is only stored when every member produced an
        // item; the match is case-sensitive.
        var memberItem = generated.Items.Single(i => i.Member == member.Name);
        memberItem.PlcType = assignedNames[member.Definition.Name];
        memberItem.Length = member.ElementByteSize!.Value;
      }

      var index = parsed.FindIndex(s =>
        string.Equals(s.Name, generated.Name, StringComparison.OrdinalIgnoreCase));
      if (index >= 0)
      {
        // A structure with the same name but another DataType is never overwritten.
        if (!string.Equals(parsed[index].DataType, generated.DataType, StringComparison.OrdinalIgnoreCase))
        {
          throw new InvalidOperationException(
            "Driver Structure name " + generated.Name +
            " is already used by another DataType.");
        }
        // An unchanged layout is kept and produces no conflict.
        if (Equivalent(parsed[index], generated)) continue;
        conflicts.Add(new Conflict
        {
          Definition = entry.Definition,
          Description = Describe(parsed[index], generated)
        });
        // The replacement happens even for a conflict; only the public Apply refuses unconfirmed
        // ones.
        layouts[index] = generated.Serialize();
      }
      else
      {
        layouts.Add(generated.Serialize());
      }
    }
    return layouts;
  }

  /// <summary>
  /// Pairs a definition with a readable old-to-new summary of the Driver Structure it would
  /// replace.
  /// </summary>
  public sealed class Conflict
  {
    public TagIntegrationDataTypeDefinition Definition { get; internal set; }
    public string Description { get; internal set; }
  }

  /// <summary>
  /// Returns null when the definition is null or unnamed, or when any member lacks complete byte
  /// information. Throws on a type cycle, overlapping or empty items, offset overflow, a layout
  /// exceeding ByteSize, or a second differing layout for the same type. Each built layout is
  /// stored in requestedLayouts, nested types before their parent.
  /// </summary>
  private static DriverStructure TryBuildStructureLayout(
    TagIntegrationDataTypeDefinition definition,
    HashSet<string> activePath,
    Dictionary<string, (TagIntegrationDataTypeDefinition Definition, DriverStructure Layout)>
      requestedLayouts)
  {
    if (definition == null || string.IsNullOrWhiteSpace(definition.Name))
    {
      return null;
    }

    // activePath holds only the names on the current recursion chain and is cleared in finally, so
    // a type may recur in sibling members; only a cycle throws.
    if (!activePath.Add(definition.Name))
    {
      throw new System.IO.InvalidDataException("Recursive Driver Structure layout.");
    }

    try
    {
      // A usable block needs a positive ByteSize and at least one member.
      var completeByteBlock = definition.ByteSize > 0 &&
        definition.Members?.Count > 0;
      var items = new List<DriverStructureItem>();
      foreach (var member in definition.Members ??
        new List<TagIntegrationDataTypeMember>())
      {
        // Nested definitions are built before the checks, so they are still recorded after an
        // earlier member has failed.
        var nested = member.Definition == null
          ? null
          : TryBuildStructureLayout(
              member.Definition,
              activePath,
              requestedLayouts);
        // Once false, the flag stays false through &=, and later members add no items. Dimension
        // must be 0 to 3, and each used dimension needs a positive size.
        completeByteBlock &= member.ByteOffset >= 0 &&
          member.ElementByteSize > 0 &&
          member.Dimension >= 0 &&
          member.Dimension <= 3 &&
          (member.Dimension < 1 || member.Size1 > 0) &&
          (member.Dimension < 2 || member.Size2 > 0) &&
          (member.Dimension < 3 || member.Size3 > 0);
        if (member.Definition != null)
        {
          // The nested layout's byte size must equal this member's element size.
          completeByteBlock &= nested != null &&
            nested.ByteSize == member.ElementByteSize;
        }
        else
        {
          completeByteBlock &= IsSupportedPrimitive(member.PlcType);
        }

        if (!completeByteBlock)
        {
          continue;
        }

        // PlcType holds the nested type name, renamed later in Apply, or the primitive type. Lower
        // bounds of unused dimensions are zeroed.
        items.Add(new DriverStructureItem("", "", 1)
        {
          Member = member.Name,
          Type = member.Type,
          PlcType = nested?.Name ?? member.PlcType,
          ArraySize = TagIntegrationDataTypeCompatibility.GetArrayElementCount(member),
          Offset = member.ByteOffset.Value,
          Length = member.ElementByteSize.Value,
          StringEncoding = member.StringEncoding,
          LowerBound1 = member.Dimension > 0 ? member.LowerBound1 : 0,
          LowerBound2 = member.Dimension > 1 ? member.LowerBound2 : 0,
          LowerBound3 = member.Dimension > 2 ? member.LowerBound3 : 0
        });
      }

      if (!completeByteBlock)
      {
        return null;
      }

      var expectedEnd = 0;
      // Items are checked in offset order, and gaps are allowed. Example: an item at offset 0
      // whose GetItemLength is 8 rejects a next item at offset 4 but accepts one at 8. checked
      // raises OverflowException on overflow.
      foreach (var item in items.OrderBy(i => i.Offset))
      {
        if (item.Offset < expectedEnd || item.ArraySize <= 0)
        {
          throw new System.IO.InvalidDataException(
            $"Invalid PLC layout: {definition.Name}.{item.Member}.");
        }
        expectedEnd = checked(item.Offset + item.GetItemLength());
      }
      // A layout shorter than ByteSize passes, leaving trailing bytes unmapped.
      if (expectedEnd > definition.ByteSize)
      {
        throw new System.IO.InvalidDataException(
          $"PLC layout exceeds {definition.Name} byte size.");
      }

      var layout = new DriverStructure
      {
        Name = definition.Name,
        DataType = definition.Name,
        ByteSize = definition.ByteSize,
        Items = items
      };
      // The same type reached twice, through any definition, must build an equivalent layout.
      if (requestedLayouts.TryGetValue(definition.Name, out var duplicate) &&
        !Equivalent(duplicate.Layout, layout))
      {
        throw new InvalidOperationException(
          "Different PLC layouts target DataType " + definition.Name +
          ". Select distinct DataTypes for these structures.");
      }

      requestedLayouts[definition.Name] = (definition, layout);
      return layout;
    }
    finally
    {
      activePath.Remove(definition.Name);
    }
  }

  /// <summary>
  /// Case-insensitive list of primitive PLC types allowed in a byte layout; null becomes an empty
  /// string and is rejected.
  /// </summary>
  private static bool IsSupportedPrimitive(string plcType)
  {
    switch ((plcType ?? "").ToUpperInvariant())
    {
      case "BOOL":
      case "SINT":
      case "USINT":
      case "BYTE":
      case "INT":
      case "UINT":
      case "WORD":
      case "DINT":
      case "UDINT":
      case "DWORD":
      case "LINT":
      case "ULINT":
      case "LWORD":
      case "REAL":
      case "LREAL":
      case "STRING":
      case "WSTRING":
      case "TIME":
      case "DATE":
      case "TOD":
      case "TIME_OF_DAY":
      case "DT":
      case "DATE_TIME":
      case "DATE_AND_TIME":
        return true;
      default:
        return false;
    }
  }

  /// <summary>
  /// Compares byte shape only: Name and DataType are ignored. Items are paired in list order, so
  /// the same members in another order differ. A declared ByteSize must equal the computed length,
  /// and a blank encoding counts as utf-8.
  /// </summary>
  public static bool Equivalent(DriverStructure left, DriverStructure right) =>
    left != null && right != null &&
    left.GetStructureLength() == right.GetStructureLength() &&
    left.Items.Count == right.Items.Count &&
    (!left.ByteSize.HasValue || left.ByteSize.Value == left.GetStructureLength()) &&
    (!right.ByteSize.HasValue || right.ByteSize.Value == right.GetStructureLength()) &&
    left.Items.Zip(right.Items).All(pair =>
      string.Equals(pair.Item1.Member, pair.Item2.Member, StringComparison.OrdinalIgnoreCase) &&
      string.Equals(pair.Item1.Type, pair.Item2.Type, StringComparison.OrdinalIgnoreCase) &&
      string.Equals(pair.Item1.PlcType, pair.Item2.PlcType, StringComparison.OrdinalIgnoreCase) &&
      string.Equals(NormalizeEncoding(pair.Item1.StringEncoding), NormalizeEncoding(pair.Item2.StringEncoding), StringComparison.OrdinalIgnoreCase) &&
      pair.Item1.LowerBound1 == pair.Item2.LowerBound1 &&
      pair.Item1.LowerBound2 == pair.Item2.LowerBound2 &&
      pair.Item1.LowerBound3 == pair.Item2.LowerBound3 &&
      pair.Item1.Offset == pair.Item2.Offset &&
      pair.Item1.Length == pair.Item2.Length &&
      pair.Item1.ArraySize == pair.Item2.ArraySize);

  private static string NormalizeEncoding(string encoding) =>
    string.IsNullOrWhiteSpace(encoding) ? "utf-8" : encoding;


  /// <summary>
  /// Lists each member of the new layout against the existing member with the same name, printing
  /// "missing" where none exists. Members only in the existing layout are not listed.
  /// </summary>
  private static string Describe(DriverStructure existingLayout, DriverStructure layout) =>
    $"{layout.Name}: total bytes {existingLayout.GetStructureLength()} -> {layout.GetStructureLength()}; " +
    string.Join("; ", layout.Items.Select(item => {
      var existing = existingLayout.Items.FirstOrDefault(i =>
        string.Equals(i.Member, item.Member, StringComparison.OrdinalIgnoreCase));
      return
        $"{item.Member}: offset {existing?.Offset.ToString() ?? "missing"} -> {item.Offset}, " +
        $"bytes {existing?.Length.ToString() ?? "missing"} -> {item.Length}, " +
        $"count {existing?.ArraySize.ToString() ?? "missing"} -> {item.ArraySize}, " +
        $"type {existing?.PlcType} -> {item.PlcType}, encoding {existing?.StringEncoding ?? "utf-8"} -> " +
        $"{item.StringEncoding ?? "utf-8"}, lower bounds [{existing?.LowerBound1},{existing?.LowerBound2},{existing?.LowerBound3}] -> " +
        $"[{item.LowerBound1},{item.LowerBound2},{item.LowerBound3}]";
    }));

  /// <summary>
  /// True for an exact match or a member or index path under prefix, ignoring case. Example: with
  /// prefix "Tank", "tank.Level" and "Tank[2]" match but "Tanker" does not. A blank prefix never
  /// matches.
  /// </summary>
  internal static bool Matches(string candidate, string prefix)
  {
    if (string.IsNullOrWhiteSpace(prefix))
    {
      return false;
    }

    return string.Equals(candidate, prefix, StringComparison.OrdinalIgnoreCase) ||
      candidate.StartsWith(prefix + ".", StringComparison.OrdinalIgnoreCase) ||
      candidate.StartsWith(prefix + "[", StringComparison.OrdinalIgnoreCase);
  }
}
