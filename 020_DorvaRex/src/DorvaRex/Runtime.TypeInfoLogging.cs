/*
 * Records UDT shape-to-name decisions, normalizes type keys and S7 data type names, and renders
 * PLC values, strings and type metadata as bounded single-line text for LogTreeEvent.
 * RegisterLooseShapeNameDecision maintains the LooseShapeNames map, keyed by comparable signature,
 * and blanks an entry when two names compete for it. GetOrderedMembers and LogTypeInfo combine the
 * formatting helpers with attribute and list lookups to trace how a type object's members are
 * ordered and described.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Text.Json;
using S7CommPlusDriver;
using S7CommPlusDriver.ClientApi;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// The first name registered for a signature wins. A later name that matches it, ignoring
        /// case, changes nothing. A differing name turns the entry into an empty string, which
        /// marks the signature as ambiguous. A null or whitespace signature or name is ignored
        /// without logging.
        /// </summary>
        private void RegisterLooseShapeNameDecision(string comparableSignature, string name, string source)
        {
            string existing;
            if (string.IsNullOrWhiteSpace(comparableSignature))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            if (LooseShapeNames.TryGetValue(comparableSignature, out existing))
            {
                if (!string.Equals(existing, name, StringComparison.OrdinalIgnoreCase))
                {
                    // The key is blanked rather than removed, so it stays present. Any later name
                    // for it reaches this branch again, differs from the empty value, and logs
                    // another duplicate while the entry stays empty.
                    LooseShapeNames[comparableSignature] = string.Empty;
                    LogTreeEvent("UDT loose shape map duplicate signature existing=" + existing + " ignored=" + name + " source=" + source + " signature=" + comparableSignature);
                }
                return;
            }

            LooseShapeNames.Add(comparableSignature, name);
            LogTreeEvent("UDT loose shape map item name=" + name + " source=" + source + " signature=" + comparableSignature);
        }
        private string NormalizeTypeKey(string signature)
        {
            // Trimming, removing every space and upper-casing turn " int 16 " into "INT16". Null
            // gives an empty key rather than throwing.
            return signature == null ? string.Empty : signature.Trim().Replace(" ", string.Empty).ToUpperInvariant();
        }
        /// <summary>
        /// "s7_Boolean" loses its prefix through the case-insensitive check, becomes "BOOLEAN" and
        /// maps to "BOOL". Names without a mapping come back trimmed, spaceless and upper-cased.
        /// Null becomes an empty string.
        /// </summary>
        private string MapS7DataType(string value)
        {
            if (value == null) value = string.Empty;
            var result = value.Trim();
            if (result.StartsWith("S7_", StringComparison.OrdinalIgnoreCase))
            {
                result = result.Substring(3);
            }
            // This Replace is case-sensitive and runs before upper-casing, so only the prefix in
            // exactly this spelling is stripped.
            result = result.Replace("S7COMMP_SOFTDATATYPE_", string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
            if (result == "FLOAT")
            {
                return "REAL";
            }
            if (result == "BOOLEAN")
            {
                return "BOOL";
            }
            if (result == "INT16") return "INT";
            if (result == "UINT16") return "UINT";
            if (result == "INT32") return "DINT";
            if (result == "UINT32") return "UDINT";
            if (result == "INTEGER") return "INT";
            return result;
        }
        /// <summary>
        /// A WString value logs its text through GetValue, and any other value uses ToString. Line
        /// breaks become spaces, and anything longer than 160 characters is cut and suffixed with
        /// "...", so the output is at most 163 characters.
        /// </summary>
        private string FormatValueForLog(PValue value)
        {
            ValueWString text;
            string rendered;
            if (value == null) return "<null>";
            text = value as ValueWString;
            if (text != null)
            {
                rendered = text.GetValue();
            }
            else
            {
                rendered = value.ToString();
            }
            if (rendered == null) return "<null>";
            // Environment.NewLine is replaced first so that a "\r\n" pair becomes one space
            // instead of two.
            rendered = rendered.Replace(Environment.NewLine, " ").Replace("\r", " ").Replace("\n", " ");
            if (rendered.Length <= 160) return rendered;
            return rendered.Substring(0, 160) + "...";
        }
        private string TruncateForLog(string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return "<empty>";
            var rendered = value.Replace(Environment.NewLine, " ").Replace("\r", " ").Replace("\n", " ");
            if (rendered.Length <= maxLength) return rendered;
            // Math.Max stops Substring from throwing on a negative maxLength. In that case the
            // result is just "...".
            return rendered.Substring(0, Math.Max(0, maxLength)) + "...";
        }
        private string JoinLeadingParts(string[] parts)
        {
            if (parts == null) return "<empty>";
            if (parts.Length == 0) return "<empty>";
            // Only the first two parts are shown. Each is passed through TruncateText and they are
            // joined with " | ".
            return string.Join(" | ", parts.Take(2).Select(TruncateText));
        }
        private int SafeLength(string value)
        {
            if (string.IsNullOrEmpty(value)) return 0;
            return value.Length;
        }
        private int SafeArrayLength(Array values)
        {
            if (values == null) return 0;
            return values.Length;
        }
        private string DescribeVartypeElement(PVartypeListElement element)
        {
            List<string> parts;
            if (element == null) return "<null>";
            // The result is the soft data type name followed by slash-separated array and relation
            // flags, for example "NAME/array1=False/arrayM=False/relation=True/relationId=N".
            parts = new List<string> { GetSoftDataTypeName(element.Softdatatype) };
            if (element.OffsetInfoType != null)
            {
                parts.Add("array1=" + element.OffsetInfoType.Is1Dim().ToString());
                parts.Add("arrayM=" + element.OffsetInfoType.IsMDim().ToString());
                parts.Add("relation=" + element.OffsetInfoType.HasRelation().ToString());
                if (element.OffsetInfoType.HasRelation())
                {
                    // The cast is reached only after HasRelation returns true.
                    parts.Add("relationId=" + ((IOffsetInfoType_Relation)element.OffsetInfoType).GetRelationId().ToString());
                }
            }
            return string.Join("/", parts);
        }
        private List<ChannelState> GetOrderedMembers(PObject typeObject, string context)
        {
            // Members are sorted by GetIntKey, then by the first id, second id and index keys, and
            // last by member level. Because LINQ ordering is stable, full ties keep the order
            // BuildVarEntries produced. Only the first ten composite keys are logged.
            var members = BuildVarEntries(typeObject).OrderBy(GetIntKey).ThenBy(GetFirstIdKey).ThenBy(GetSecondIdKey).ThenBy(GetIndexKey).ThenBy(DelegateCache.Instance.GetMemberLevel).ToList();
            LogTreeEvent("Siemens-TIA-TLS member order context=" + context + " count=" + members.Count.ToString() + " first=" + string.Join(", ", members.Take(10).Select(BuildCompositeKey)));
            return members;
        }
        private string ReadTypeNameAttribute(PObject typeObject)
        {
            if (typeObject == null || typeObject.Attributes == null) return null;
            PValue value;
            // The name comes from attribute 233. A missing or null attribute returns null, and a
            // value that is not a WString falls back to ToString.
            if (!typeObject.Attributes.TryGetValue(233u, out value)) return null;
            if (value == null) return null;
            var text = value as ValueWString;
            if (text != null) return text.GetValue();
            return value.ToString();
        }
        /// <summary>
        /// The caller's relationId is logged next to the object's own RelationId, so any mismatch
        /// between them shows. An empty type name is printed as &lt;empty&gt;, and missing
        /// attribute, name or vartype lists appear as empty brackets.
        /// </summary>
        private void LogTypeInfo(string prefix, PObject typeObject, uint relationId, string finalName)
        {
            string typeName;
            if (typeObject == null)
            {
                LogTreeEvent(prefix + " typeInfo=null relationId=" + relationId.ToString());
                return;
            }
            typeName = ReadTypeNameAttribute(typeObject);
            string attributes = (typeObject.Attributes != null) ? string.Join(", ", typeObject.Attributes.Select(FormatEntry)) : string.Empty;
            string names = (typeObject.VarnameList != null && typeObject.VarnameList.Names != null) ? string.Join(", ", typeObject.VarnameList.Names) : string.Empty;
            string vartypes = (typeObject.VartypeList != null && typeObject.VartypeList.Elements != null)
                ? string.Join(", ", typeObject.VartypeList.Elements.Select(FormatListElement))
                : string.Empty;
            LogTreeEvent(prefix + " typeInfo relationId=" + relationId.ToString()
                + " objectRelationId=" + typeObject.RelationId.ToString()
                + " classId=" + typeObject.ClassId.ToString()
                + " objectVariableTypeName=" + (string.IsNullOrWhiteSpace(typeName) ? "<empty>" : typeName)
                + " finalName=" + finalName
                + " attributes=[" + attributes + "]"
                + " names=[" + names + "]"
                + " vartypes=[" + vartypes + "]");
        }
    }
}
