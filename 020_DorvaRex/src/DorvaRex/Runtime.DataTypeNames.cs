/*
 * Pulls symbol names and PLC data type names out of XML tree elements by checking a list of
 * spellings for each value and cleaning what it finds. GetDataTypeName tries an explicit type
 * value first, then a numeric RID on Member elements that MapPlcTypeCode turns into a type name,
 * then the text of a nested Member element. Array declarations are reduced to their element type.
 * Results that fail the identifier or elementary-type checks come back as null, so callers treat
 * null as "not found".
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using S7CommPlusDriver;


namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Scans descendants in document order, skipping o itself, and returns the first usable
        /// type name, so a shallower match beats a deeper one.
        /// </summary>
        private string FindDataTypeName(XElement o)
        {
            string x;
            foreach (var el in o.Descendants())
            {
                x = GetDataTypeName(el);
                if (!string.IsNullOrWhiteSpace(x))
                    return x;
            }
            return null;
        }
        private string GetSymbolName(XElement o)
        {
            // Direct name spellings win over path spellings, and both are cut down to their last
            // segment.
            var x = GetAttributeOrChildValue(o, new[] { "Name", "name", "VariableName", "variableName", "MemberName", "memberName", "Member", "member", "SymbolName", "symbolName", "Identifier", "identifier", "LocalName", "localName" });
            if (!string.IsNullOrWhiteSpace(x))
                return TrimToLastSegment(x);
            var path = GetAttributeOrChildValue(o, new[] { "Path", "path", "SymbolPath", "symbolPath", "AccessPath", "accessPath", "QualifiedName", "qualifiedName" });
            return TrimToLastSegment(path);
        }
        private string GetDataTypeName(XElement o)
        {
            // The explicit type value, the RID lookup and the nested Member text are tried in that
            // order, and only a non-empty result stops the search.
            var x = GetAttributeOrChildValue(o, new[] { "DataType", "dataType", "Datatype", "datatype", "DataTypeName", "dataTypeName", "DatatypeName", "datatypeName", "Type", "type", "TypeName", "typeName", "BaseType", "baseType", "Softdatatype", "softdatatype" });
            if (!string.IsNullOrWhiteSpace(x))
                return GetElementaryTypeName(x);
            var resolved = ResolveMemberTypeRid(o);
            if (!string.IsNullOrWhiteSpace(resolved))
                return resolved;
            // Only the first Member descendant is checked, and its Value joins all of its nested
            // text.
            var typeElement = o.Descendants().FirstOrDefault(e => string.Equals(e.Name.LocalName, "Member", StringComparison.OrdinalIgnoreCase));
            return GetElementaryTypeName(typeElement?.Value);
        }
        private string TrimToLastSegment(string o)
        {
            var x = o;
            if (x == null) x = string.Empty;
            x = x.Trim();
            if (string.IsNullOrWhiteSpace(x)) return null;
            // Each separator is applied in turn to what the previous one left, so
            // "[DB1.Motor/Speed]" becomes "Motor/Speed" after "." and "Speed" after "/".
            x = x.Trim('[', ']');
            var separators = new[] { ".", "/", "\\", "::" };
            foreach (var separator in separators)
            {
                var index = x.LastIndexOf(separator, StringComparison.Ordinal);
                // A separator at the very end is ignored, so "Motor." keeps its full text instead
                // of becoming empty.
                if (index >= 0 && index + separator.Length < x.Length)
                    x = x.Substring(index + separator.Length);
            }
            // Text that is not a usable identifier yields null, not the trimmed string.
            if (!HasIdentifierText(x)) return null;
            return x;
        }
        private string GetElementaryTypeName(string o)
        {
            var x = o;
            if (x == null) x = string.Empty;
            x = x.Trim();
            if (string.IsNullOrWhiteSpace(x)) return null;
            x = x.Trim('[', ']');
            // Keeps only the part after the last "::", so "Lib::INT" becomes "INT".
            var namespaceIndex = x.LastIndexOf("::", StringComparison.Ordinal);
            if (namespaceIndex >= 0 && namespaceIndex + 2 < x.Length)
                x = x.Substring(namespaceIndex + 2);
            // For array declarations only the element type after " OF " is kept, matched without
            // regard to case, so "Array[0..9] of Int" becomes "Int".
            var ofIndex = x.IndexOf(" OF ", StringComparison.OrdinalIgnoreCase);
            if (x.StartsWith("ARRAY", StringComparison.OrdinalIgnoreCase))
            {
                if (ofIndex >= 0)
                    x = x.Substring(ofIndex + " OF ".Length).Trim();
            }
            if (!IsElementaryTypeName(x)) return null;
            return x;
        }
        private string ResolveMemberTypeRid(XElement o)
        {
            // RID lookup applies only to elements named Member, in any letter case.
            if (o == null || !string.Equals(o.Name.LocalName, "Member", StringComparison.OrdinalIgnoreCase))
                return null;
            var x = GetAttributeOrChildValue(o, new[] { "RID", "Rid", "rid" });
            if (string.IsNullOrWhiteSpace(x))
                return null;
            var rid = x.Trim();
            uint code;
            // A "0x" prefix means hexadecimal and anything else is parsed as decimal, so
            // "0x2000005" and "33554437" both resolve to INT.
            if (rid.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                if (!uint.TryParse(rid.Substring(2), NumberStyles.HexNumber, null, out code))
                    return null;
            }
            else if (!uint.TryParse(rid, out code))
            {
                return null;
            }
            var typeName = MapPlcTypeCode(code);
            if (!string.IsNullOrWhiteSpace(typeName)) return typeName;
            // An RID that parses but has no mapped name is logged with the member's name before
            // null is returned.
            LogTreeEvent($"UDT interface member RID unresolved rid={rid} name={GetAttributeOrChildValue(o, new[] { "Name", "name" })}");
            return null;
        }
        private string MapPlcTypeCode(uint o)
        {
            // Codes that are not listed return null, and the caller treats that as unresolved.
            switch (o)
            {
                case 0x2000001: return "BOOL";
                case 0x2000002: return "BYTE";
                case 0x2000003: return "CHAR";
                case 0x2000004: return "WORD";
                case 0x2000005: return "INT";
                case 0x2000006: return "DWORD";
                case 0x2000007: return "DINT";
                case 0x2000008: return "REAL";
                case 0x2000009: return "DATE";
                case 0x200000A: return "TOD";
                case 0x200000B: return "TIME";
                case 0x200000E: return "DT";
                case 0x2000013: return "STRING";
                case 0x2000028: return "BOOL";
                case 0x2000030: return "LREAL";
                case 0x2000031: return "ULINT";
                case 0x2000032: return "LINT";
                case 0x2000033: return "LWORD";
                case 0x2000034: return "USINT";
                case 0x2000035: return "UINT";
                case 0x2000036: return "UDINT";
                case 0x2000037: return "SINT";
                case 0x200003D: return "WCHAR";
                case 0x200003E: return "WSTRING";
                case 0x2000043: return "DTL";
            }
            return null;
        }
        private bool HasIdentifierText(string o)
        {
            string x;
            if (string.IsNullOrWhiteSpace(o)) return false;
            x = o.Trim();
            // Values carrying either of these prefixes are refused as identifiers.
            if (x.StartsWith("BIVE:", StringComparison.OrdinalIgnoreCase))
                return false;
            if (x.StartsWith("_BIVE:", StringComparison.OrdinalIgnoreCase))
                return false;
            // Text containing markup or quote characters is refused, and any other text needs at
            // least one letter, so "_1" is rejected.
            if (x.IndexOfAny(new[] { '<', '>', '=', '"' }) >= 0) return false;
            return x.Any(char.IsLetter);
        }
    }
}
