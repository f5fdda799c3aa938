/*
 * Picks a display name for a type-info object by trying a fixed chain of sources in order: the
 * object's own type-name attribute, two relation-id lookups, a shape-based match, a
 * caller-supplied context name, and finally a name generated from the relation id. The context
 * name is accepted only for a narrow case: the relation id falls in one of two object-type ranges,
 * the context looks like a type name, and the object's own attribute is empty or generic. Each
 * outcome is logged with the source that produced it. Before the context step, the first visit of
 * each relation/context pair also logs diagnostic metadata about the type.
 */
using S7CommPlusDriver;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;
using System;
using System.Linq;
using System.Text.Json;
using System.Collections.Generic;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Returns the first name found in this order: a non-generic attribute, the object-relation
        /// map, the relation map, the shape map, the context name, and the generated name. The
        /// generated name is computed up front because both the trace and the final fallback use
        /// it.
        /// </summary>
        private string ResolveTypeInfoName(PObject root, uint relationId, string contextTypeInfoName = null)
        {
            string attributeTypeInfoName = ReadTypeNameAttribute(root);

            // The id is written as eight hex digits, so relation id 0x1234 gives "S7DT_00001234".
            string generatedTypeInfoName = $"S7DT_{relationId:X8}";

            // A null, blank, "STRUCT" or "UDT" attribute counts as generic. Only a specific
            // attribute wins outright, and trimming it here is safe because null never reaches
            // this branch.
            if (!IsStructLike(attributeTypeInfoName))
            {
                string cleanedTypeInfoName = attributeTypeInfoName.Trim();

                LogTreeEvent($"TypeInfoName attribute relationId={relationId} finalName={cleanedTypeInfoName}");

                return cleanedTypeInfoName;
            }

            if (TryGetRelationName(relationId, out string objectRelationMapTypeInfoName))
            {
                LogTreeEvent(
                    $"TypeInfoName object-relation-map relationId={relationId} attributeName={(string.IsNullOrWhiteSpace(attributeTypeInfoName) ? "<empty>" : attributeTypeInfoName)} finalName={objectRelationMapTypeInfoName}");

                return objectRelationMapTypeInfoName;
            }

            if (TryGetTypeName(relationId, out string relationMapTypeInfoName))
            {
                LogTreeEvent(
                    $"TypeInfoName relation-map relationId={relationId} attributeName={(string.IsNullOrWhiteSpace(attributeTypeInfoName) ? "<empty>" : attributeTypeInfoName)} finalName={relationMapTypeInfoName}");

                return relationMapTypeInfoName;
            }

            if (TryGetUdtNameByShape(root, relationId, out string shapeKnownTypeInfoName))
            {
                LogTreeEvent(
                    $"TypeInfoName shape-map relationId={relationId} attributeName={(string.IsNullOrWhiteSpace(attributeTypeInfoName) ? "<empty>" : attributeTypeInfoName)} finalName={shapeKnownTypeInfoName}");

                return shapeKnownTypeInfoName;
            }

            // Runs only when every lookup before it has failed, and before the context fallback,
            // so each unresolved relation/context pair is traced once whichever way the fallback
            // goes.
            TraceSystemTypeMetadata(
                root,
                relationId,
                contextTypeInfoName,
                generatedTypeInfoName);

            if (TryGetContextTypeName(
                root,
                relationId,
                contextTypeInfoName,
                out string fallbackTypeInfoName))
            {
                LogTreeEvent(
                    $"TypeInfoName context fallback hit relationId={relationId} relationIdHex=0x{relationId:X8} attributeName={(string.IsNullOrWhiteSpace(attributeTypeInfoName) ? "<empty>" : attributeTypeInfoName)} context={TruncateForLog(contextTypeInfoName, 120)} finalName={fallbackTypeInfoName}");

                return fallbackTypeInfoName;
            }
            else
            {
                // The reason repeats the checks TryGetContextTypeName made, so the log states
                // which check rejected the context.
                string skipReason =
                    DescribeSkipReason(
                        root,
                        relationId,
                        contextTypeInfoName);

                LogTreeEvent(
                    $"TypeInfoName context fallback skipped relationId={relationId} relationIdHex=0x{relationId:X8} reason={skipReason} context={TruncateForLog(contextTypeInfoName, 120)} finalName={generatedTypeInfoName}");
            }

            LogTreeEvent(
                $"TypeInfoName fallback relationId={relationId} attributeName={(string.IsNullOrWhiteSpace(attributeTypeInfoName) ? "<empty>" : attributeTypeInfoName)} finalName={generatedTypeInfoName}");

            return generatedTypeInfoName;
        }

        /// <summary>
        /// Null and whitespace count as generic. The keyword match ignores case, so "struct" and
        /// "Udt" also match.
        /// </summary>
        private bool IsStructLike(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return true;

            if (string.Equals(value, "STRUCT", StringComparison.OrdinalIgnoreCase)
                || string.Equals(value, "UDT", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Succeeds only when the context normalizes to a non-generic name and IsSystemTypeContext
        /// accepts it. The returned name is the normalized form, not the raw context.
        /// </summary>
        private bool TryGetContextTypeName(
            PObject root,
            uint relationId,
            string contextTypeInfoName,
            out string typeInfoName)
        {
            typeInfoName = null;

            if (string.IsNullOrWhiteSpace(contextTypeInfoName))
                return false;

            string normalized =
                NormalizeTypeName(contextTypeInfoName);

            // NormalizeTypeName can return null, and IsStructLike treats null as generic, so an
            // empty normalized result also ends here.
            if (IsStructLike(normalized))
                return false;

            if (!IsSystemTypeContext(
                root,
                relationId,
                normalized))
            {
                return false;
            }

            typeInfoName = normalized;
            return true;
        }

        /// <summary>
        /// Checks the same conditions as TryGetContextTypeName, in the same order, and returns a
        /// label for the first one that fails. It returns "unknown" when every check passes.
        /// </summary>
        private string DescribeSkipReason(
            PObject root,
            uint relationId,
            string contextTypeInfoName)
        {
            if (string.IsNullOrWhiteSpace(contextTypeInfoName))
                return "empty-context";

            string normalized =
                NormalizeTypeName(contextTypeInfoName);

            if (string.IsNullOrWhiteSpace(normalized))
                return "empty-normalized-context";

            if (IsStructLike(normalized))
                return "generic-context";

            if (!IsSystemTypeContext(
                root,
                relationId,
                normalized))
            {
                return "not-system-context";
            }

            return "unknown";
        }

        /// <summary>
        /// All four conditions must hold. The context is not generic, the relation is a system
        /// relation, the context looks like a type name, and the object's own attribute is empty or
        /// generic, so a specific attribute always beats the context.
        /// </summary>
        private bool IsSystemTypeContext(
            PObject root,
            uint relationId,
            string contextTypeInfoName)
        {
            if (IsStructLike(contextTypeInfoName))
                return false;

            if (!IsSystemTypeRelation(relationId))
                return false;

            if (!LooksLikeTypeName(contextTypeInfoName))
                return false;

            string attributeTypeInfoName = ReadTypeNameAttribute(root);

            return IsStructLike(attributeTypeInfoName);
        }

        private bool IsSystemTypeRelation(uint relationId)
        {
            // Takes the upper 16 bits of the id. For example, 0x02000012 gives 0x0200, which is
            // 512, so it counts as a system relation.
            uint objectType = (relationId >> 16) & 0xFFFFu;

            return objectType == 512u
                || objectType == 515u;
        }

        /// <summary>
        /// The trimmed value must start with T in either case, must not end with a digit, and must
        /// hold at least three letters. So "TON_TIME" passes, while "T1" and "TX" fail.
        /// </summary>
        private bool LooksLikeTypeName(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            string trimmed = value.Trim();

            if (!trimmed.StartsWith("T", StringComparison.OrdinalIgnoreCase))
                return false;

            if (char.IsDigit(trimmed[trimmed.Length - 1]))
                return false;

            return trimmed.Count(char.IsLetter) >= 3;
        }

        private string NormalizeTypeName(string raw)
        {
            if (string.IsNullOrWhiteSpace(raw))
                return null;

            string value = raw.Trim();

            // Keeps only the text after the last dot, unless the dot is the final character, in
            // which case the value stays whole. For example, "Ns.IEC_TIMER" becomes "IEC_TIMER".
            int lastDot = value.LastIndexOf('.');

            if (lastDot >= 0 && lastDot < value.Length - 1)
                value = value.Substring(lastDot + 1);

            // Brackets and commas become separators, so "Foo[1,2]" becomes "Foo_1_2".
            value = value
                .Replace("[", "_")
                .Replace("]", string.Empty)
                .Replace(",", "_")
                .Trim('_', ' ');

            if (string.IsNullOrWhiteSpace(value))
                return null;

            char[] chars = value.ToCharArray();

            // Every character that is not a letter, digit or underscore becomes an underscore.
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];

                if (char.IsLetterOrDigit(c))
                    continue;

                if (c == '_')
                    continue;

                chars[i] = '_';
            }

            value = new string(chars).Trim('_');

            if (string.IsNullOrWhiteSpace(value))
                return null;

            // A leading digit gets a prefix. For example, "3 Phase" becomes "3_Phase" and then
            // "DT_3_Phase".
            if (char.IsDigit(value[0]))
                value = $"DT_{value}";

            return value;
        }

        private void TraceSystemTypeMetadata(
            PObject root,
            uint relationId,
            string contextTypeInfoName,
            string fallbackTypeInfoName)
        {
            // Returns without logging when the relation id is zero or there is no connection.
            if (relationId == 0)
                return;

            if (connection == null)
                return;

            string contextKey;

            if (string.IsNullOrWhiteSpace(contextTypeInfoName))
                contextKey = $"{relationId:X8}|<none>";
            else
                contextKey = $"{relationId:X8}|{contextTypeInfoName}";

            if (!ProcessedNames.Add(contextKey))
                return;

            string strongSignature = null;
            string looseSignature = null;

            // A signature failure is logged and both signatures are left null, so the start event
            // and the metadata exploration still run.
            try
            {
                strongSignature = BuildShapeSignature(root, new HashSet<uint>());
                looseSignature = BuildLooseSignature(root, new HashSet<uint>());
            }
            catch (Exception ex)
            {
                LogTreeEvent(
                    $"System type metadata signature failed relationId={relationId} relationIdHex=0x{relationId:X8} context={TruncateForLog(contextTypeInfoName, 80)} error={ex.Message}");
            }

            LogTreeEvent(
                $"System type metadata investigation start relationId={relationId} relationIdHex=0x{relationId:X8} context={TruncateForLog(contextTypeInfoName, 80)} fallback={fallbackTypeInfoName} currentTypeInfo={DescribeRelationObject(root, 0)} strongSignature={TruncateForLog(strongSignature, 240)} looseSignature={TruncateForLog(looseSignature, 240)}");

            uint[] attributes =
            {
                233u,
                4287u,
                4288u,
                4578u,
            };

            // The same attribute set is explored twice, first under the label "direct" and then
            // under "parents", with the fourth argument changed from 0 to 1.
            ExploreTypeMetadata(
                relationId,
                attributes,
                1,
                0,
                "direct");

            ExploreTypeMetadata(
                relationId,
                attributes,
                1,
                1,
                "parents");
        }
    }
}
