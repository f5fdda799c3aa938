/*
 * Queries the PLC connection for type metadata under a relation id and writes log lines describing
 * each returned object, and resolves a display name for a data-type relation id. Exploration runs
 * one explore request, logs a summary line, and then logs one line per object, each built by
 * DescribeRelationObject. Name resolution tries the block-name map, then the object-name map, and
 * then a type lookup on the connection. Each stage falls through to the next when it finds nothing
 * usable, and the caller's fallback name is returned last.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Numerics;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using S7CommPlusDriver;
using S7CommPlusDriver.ClientApi;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Request failures never reach the caller: any exception is caught and logged with the
        /// same variant and relation id as the summary line. The variant text only labels the log
        /// lines.
        /// </summary>
        private void ExploreTypeMetadata(uint typeRelationId,
            uint[] tags,
            byte acceptsStructures,
            byte acceptsParents,
            string variant)
        {
            try
            {
                int tdr = connection.RunExploreRequest(
                    typeRelationId,
                    tags,
                    out List<S7CommPlusDriver.PObject> tup,
                    acceptsStructures,
                    acceptsParents);

                LogTreeEvent(
                    $"System type metadata explore variant={variant} " +
                    $"relationId={typeRelationId} relationIdHex=0x{typeRelationId:X8} " +
                    $"recursive={acceptsStructures} parents={acceptsParents} " +
                    $"result={tdr} objectCount={tup?.Count ?? 0}");

                // A result code other than zero, or a null list, leaves only the summary line.
                // Otherwise only the first 12 objects are described.
                if (tdr == 0 && tup != null)
                {
                    foreach (var obj in tup.Take(12))
                    {
                        LogTreeEvent(
                            $"System type metadata explore object variant={variant} rootRelationId=0x{typeRelationId:X8} " +
                            DescribeRelationObject(obj, 0));
                    }
                }
            }
            catch (Exception ex)
            {
                LogTreeEvent(
                    $"System type metadata explore failed variant={variant} " +
                    $"relationId={typeRelationId} relationIdHex=0x{typeRelationId:X8} " +
                    $"error={ex.Message}");
            }
        }

        private string DescribeRelationObject(PObject o, int depth)
        {
            // The context carries this instance and the depth so the formatting delegates below
            // can use them.
            var context = new DescribeContext();
            context.Owner = this;
            context.Depth = depth;

            if (o == null)
                return "<null>";

            var attributeSummary = o.Attributes != null && o.Attributes.Count > 0
                ? string.Join(", ", o.Attributes.Take(12).Select(context.FormatAttribute))
                : string.Empty;

            // Unlike attrs, which keeps the first 12 attributes before formatting, this formats
            // every attribute, drops parts that IsNonBlankPart rejects, and then keeps up to 8.
            var stringSummary = o.Attributes != null && o.Attributes.Count > 0
                ? string.Join(" | ", o.Attributes
                    .Select(context.FormatAttributeValue)
                    .Where(DelegateCache.Instance.IsNonBlankPart)
                    .Take(8))
                : string.Empty;

            var nameSummary = o.VarnameList != null && o.VarnameList.Names != null
                ? string.Join(", ", o.VarnameList.Names.Take(16))
                : string.Empty;

            var vartypeSummary = o.VartypeList != null && o.VartypeList.Elements != null
                ? string.Join(", ", o.VartypeList.Elements.Take(12).Select(context.FormatVartype))
                : string.Empty;

            // When Objects is null, an empty list keeps childCount at 0 and skips the child
            // summary.
            var children = o.Objects != null
                ? o.GetObjects()
                : new List<PObject>();

            var childSummary = string.Empty;
            // Only a call with depth below 1 adds a child summary, covering at most 6 children.
            if (depth < 1 && children.Count > 0)
            {
                childSummary =
                    " childSummary=[" +
                    string.Join(" || ", children.Take(6).Select(context.FormatChild)) +
                    "]";
            }

            // Each section is truncated on its own with its own limit, so one long section cannot
            // crowd out the others.
            return
                $"relationId={o.RelationId}/0x{o.RelationId:X8} " +
                $"classId={o.ClassId} attributeId={o.AttributeId} " +
                $"attrCount={o.Attributes?.Count ?? 0} " +
                $"attrs=[{TruncateForLog(attributeSummary, 360)}] " +
                $"strings=[{TruncateForLog(stringSummary, 240)}] " +
                $"names=[{TruncateForLog(nameSummary, 220)}] " +
                $"vartypes=[{TruncateForLog(vartypeSummary, 260)}] " +
                $"childCount={children.Count}" +
                childSummary;
        }

        /// <summary>
        /// Returns null for a null value, blank text, or text with no letter. A ValueWString is
        /// read through GetValue, and any other value through ToString. For example, relation 5
        /// with "Motor\nOn" yields "5=Motor On", while "12\r\n34" becomes "12 34" and yields null.
        /// </summary>
        private string FormatValueLine(uint relationId, PValue value)
        {
            if (value == null)
                return null;

            var ws = value as ValueWString;
            var text = ws != null
                ? ws.GetValue()
                : value.ToString();

            if (string.IsNullOrWhiteSpace(text))
                return null;

            // Environment.NewLine is replaced first, so on a platform where it is "\r\n" the pair
            // becomes one space instead of two.
            var normalized = text
                .Replace(Environment.NewLine, " ")
                .Replace("\r", " ")
                .Replace("\n", " ")
                .Trim();

            if (!normalized.Any(char.IsLetter))
                return null;

            return $"{relationId}={TruncateForLog(normalized, 120)}";
        }

        /// <summary>
        /// A relation id of 0 returns the fallback at once without touching any map. The fallback
        /// is also returned when the connection is null, the type lookup gives null, or the lookup
        /// throws, which is logged.
        /// </summary>
        private string ResolveDataTypeName(uint dataTypeRelId, string fallbackName)
        {
            if (dataTypeRelId == 0)
                return fallbackName;
            if (TryGetRelationName(dataTypeRelId, out var resolved))
                return resolved;
            if (TryGetTypeName(dataTypeRelId, out resolved))
                return resolved;

            try
            {
                if (connection != null)
                {
                    var type = connection.getTypeInfoByRelId(dataTypeRelId);
                    if (type != null)
                    {
                        return ResolveTypeInfoName(
                            type,
                            dataTypeRelId,
                            null);
                    }
                }
            }
            catch (Exception ex)
            {
                LogTreeEvent($"ResolveDataTypeNameForRelation failed relationId={dataTypeRelId} error={ex.Message}");
            }

            return fallbackName;
        }

        /// <summary>
        /// The maps are loaded before the lookup. A name that IsStructLike accepts counts as not
        /// found, so ResolveDataTypeName moves on to the next source. On any false result the name
        /// is null.
        /// </summary>
        private bool TryGetRelationName(uint relationId, out string name)
        {
            name = null;
            TryLoadUdtMaps();

            if (!BlockNamesById.TryGetValue(
                    relationId,
                    out name))
                return false;

            if (IsStructLike(name))
            {
                name = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same rules as TryGetRelationName, applied to ObjectNamesById.
        /// </summary>
        private bool TryGetTypeName(uint relationId, out string name)
        {
            name = null;
            TryLoadUdtMaps();

            if (!ObjectNamesById.TryGetValue(
                    relationId,
                    out name))
                return false;

            if (IsStructLike(name))
            {
                name = null;
                return false;
            }

            return true;
        }
    }
}
