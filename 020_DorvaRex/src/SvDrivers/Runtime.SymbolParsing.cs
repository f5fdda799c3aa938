/*
 * Turns XML symbol elements into DbMember descriptions of data block members, reading attributes
 * by name without regard to case and parsing numeric ids, offsets and array bounds.
 * ParseSymbolElement fills a member from the declared type first, then re-derives the type fields
 * when the declaration is an array. ResolveTypeName falls back to a fixed relation-id table when
 * the declared type is blank or an array. Missing or unparseable numbers become 0, or int.MaxValue
 * for offsets, instead of throwing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using S7CommPlusDriver.ClientApi;
namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Returns null when the element is null or has a blank Name, so callers must skip null
        /// results; otherwise every other attribute is optional.
        /// </summary>
        private DbMember ParseSymbolElement(XElement element)
        {
            if (element == null) return null;
            string name = GetAttributeValue(element, "Name");
            if (string.IsNullOrWhiteSpace(name)) return null;
            string typeName = GetAttributeValue(element, "Type");
            DbMember member;
            string relationId = GetAttributeValue(element, "RID");
            // RID accepts hex with a 0x prefix or decimal, while LID on the next line goes through
            // ParseUInt, which reads decimal only.
            uint relId = ParseUIntLiteral(relationId);
            uint localId = ParseUInt(GetAttributeValue(element, "LID"));
            string normalizedType = CompactUpperTypeName(typeName);
            // For an array declaration this falls back to the RID lookup, because the declared
            // type starts with Array[, and the array block below then overwrites the type fields
            // with the element type.
            string plcType = ResolveTypeName(relationId, typeName);
            uint softDataType = ResolveSoftDataType(plcType);
            member = new DbMember
            {
                MemberName = name,
                PlcType = plcType,
                ElementUdtName = softDataType != 0 ? MapDataTypeName(softDataType) : MapToNetType(plcType),
                SoftDataType = softDataType,
                DeclaredType = typeName,
                UdtTypeName = normalizedType,
                UdtRelId = relId,
                LocalId = localId,
                StandardOffset = ParseIntOrDefault(GetAttributeValue(element, "StdO"), int.MaxValue)
            };
            // Only the type fields and the dimension and bound fields change for arrays; name,
            // ids, DeclaredType and offset stay as set above.
            if (TryParseArrayType(typeName, out string elementType, out int dimension, out int size1, out int size2, out int size3, out int lowerBound1, out int lowerBound2, out int lowerBound3))
            {
                member.PlcType = elementType;
                member.UdtTypeName = elementType;
                member.SoftDataType = ResolveSoftDataType(elementType);
                member.ElementUdtName = member.SoftDataType != 0 ? MapDataTypeName(member.SoftDataType) : MapToNetType(elementType);
                member.ArrayDimension = dimension;
                member.Size1 = size1;
                member.Size2 = size2;
                member.Size3 = size3;
                member.LowerBound1 = lowerBound1;
                member.LowerBound2 = lowerBound2;
                member.LowerBound3 = lowerBound3;
            }
            // StructName is left at its default unless TryGetUdtName succeeds.
            if (TryGetUdtName(member, out string udtName))
            {
                member.StructName = udtName;
            }
            return member;
        }

        private string GetAttributeValue(XElement element, string name)
        {
            if (element == null) return null;
            // Only the first attribute matching case-insensitively is used, so "name" and "Name"
            // both satisfy a lookup for Name.
            XAttribute attribute = element.Attributes().FirstOrDefault(a => StringComparer.OrdinalIgnoreCase.Equals(a.Name.LocalName, name));
            return attribute == null ? null : attribute.Value;
        }

        private int FindElementInt(XDocument document, string name)
        {
            if (document == null || string.IsNullOrWhiteSpace(name)) return int.MaxValue;
            // Searches all descendants in document order and takes the first whose Name matches;
            // when none matches, found is null, GetAttributeValue yields null and the parse fails,
            // giving int.MaxValue.
            XElement found = document.Descendants().FirstOrDefault(e => StringComparer.OrdinalIgnoreCase.Equals(GetAttributeValue(e, "Name"), name));
            return !int.TryParse(GetAttributeValue(found, "StdO"), out int value) ? int.MaxValue : value;
        }

        private uint ParseUIntLiteral(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return 0u;
            string trimmed = default;
            // For example "0x1A" gives 26 and " 26 " gives 26, while "0xZZ" or "abc" gives 0.
            if ((trimmed = text.Trim()).StartsWith("0x", StringComparison.OrdinalIgnoreCase)) return uint.TryParse(trimmed.Substring(2), NumberStyles.HexNumber, null, out uint hexValue) ? hexValue : 0u;
            if (uint.TryParse(trimmed, out uint value)) return value;
            return 0u;
        }

        private uint ParseUInt(string text)
        {
            // Decimal only, so "0x10" yields 0.
            return string.IsNullOrWhiteSpace(text) || !uint.TryParse(text.Trim(), out uint value) ? 0u : value;
        }

        private int ParseIntOrDefault(string text, int defaultValue)
        {
            return !string.IsNullOrWhiteSpace(text) && int.TryParse(text.Trim(), out int value) ? value : defaultValue;
        }

        private bool TryParseArrayType(string typeName, out string elementType, out int dimension, out int size1, out int size2, out int size3, out int lowerBound1, out int lowerBound2, out int lowerBound3)
        {
            elementType = null;
            dimension = 0;
            size1 = size2 = size3 = lowerBound1 = lowerBound2 = lowerBound3 = 0;
            if (string.IsNullOrWhiteSpace(typeName)) return false;
            string trimmed = typeName.Trim();
            if (!trimmed.StartsWith("Array[", StringComparison.OrdinalIgnoreCase)) return false;
            int closeIndex = trimmed.IndexOf(']');
            if (closeIndex < 0) return false;
            // The " of " separator must come after the first ']', so "Array[0..9] of Int" passes
            // but a text missing " of " after the brackets is rejected.
            int ofIndex = trimmed.IndexOf(" of ", StringComparison.OrdinalIgnoreCase);
            if (ofIndex <= closeIndex) return false;
            string ranges = trimmed.Substring("Array[".Length, closeIndex - "Array[".Length);
            // Adding 4 skips the four characters of " of ", leaving only the element type text.
            elementType = CompactUpperTypeName(trimmed.Substring(ofIndex + 4));
            string[] parts = ranges.Split(',');
            int[] sizes = new int[3];
            int[] lowerBounds = new int[3];
            for (int index = 0; index < parts.Length; index++)
            {
                if (index >= 3) break;
                string[] bounds = parts[index].Split(new string[] { ".." }, StringSplitOptions.None);
                if (bounds.Length != 2) return false;
                if (!int.TryParse(bounds[0].Trim(), out int lower)) return false;
                if (!int.TryParse(bounds[1].Trim(), out int upper)) return false;
                lowerBounds[index] = lower;
                // For "Array[1..3,0..1] of Bool" the sizes come out as 3 and 2 with dimension 2; a
                // reversed range such as 5..2 gives size 0 and leaves dimension unchanged, and
                // ranges after the third are ignored.
                sizes[index] = Math.Max(upper - lower + 1, 0);
                if (sizes[index] <= 0) continue;
                dimension = index + 1;
            }

            size1 = sizes[0];
            size2 = sizes[1];
            size3 = sizes[2];
            lowerBound1 = lowerBounds[0];
            lowerBound2 = lowerBounds[1];
            lowerBound3 = lowerBounds[2];
            return dimension > 0 && !string.IsNullOrWhiteSpace(elementType);
        }

        private string ResolveTypeName(string relationId, string typeName)
        {
            if (!string.IsNullOrWhiteSpace(typeName) && !typeName.Trim().StartsWith("Array[", StringComparison.OrdinalIgnoreCase))
            {
                return CompactUpperTypeName(typeName);
            }

            // Upper-casing makes "0x02000001" and "0X02000001" match the same case, and any
            // unmatched or null id gives "UNKNOWN".
            string key = (relationId ?? string.Empty).Trim().ToUpperInvariant();
            switch (key)
            {
                case "0X02000001": return "BOOL";
                case "0X02000002": return "BYTE";
                case "0X02000004": return "WORD";
                case "0X02000005": return "INT";
                case "0X02000008": return "REAL";
                case "0X02000013": return "STRING";
                case "0X0200003F":
                    return "POINTER";
                case "0X02000035":
                    return "UINT";
                default: return "UNKNOWN";
            }
        }
    }
}
