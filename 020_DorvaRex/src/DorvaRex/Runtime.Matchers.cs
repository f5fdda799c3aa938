/*
 * Supplies name predicates and an index-label generator for walking XML metadata and PLC variable
 * information. XML names compare by local name only and ignore case, while variable names and
 * scope names compare ordinally with case. The predicates are instance methods on small holder
 * objects, so the value to match against is set in a field before each method is passed as a
 * delegate. The array enumerator turns array metadata into bracketed index strings, one per
 * element.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Linq;
using S7CommPlusDriver;

namespace SvDrivers
{
    public partial class Runtime
    {
        private sealed partial class CaptureScope
        {
            /// <summary>
            /// Matches only an element whose local name is "Member" in any case and namespace, and
            /// whose Name attribute, read through Owner, equals ExpectedName ignoring case.
            /// </summary>
            internal bool MatchesMember(XElement element)
            {
                if (!string.Equals(element.Name.LocalName, "Member", StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                return string.Equals(Owner.GetAttributeValue(element, "Name"), ExpectedName, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Namespaces are ignored, so "x:Item" and "Item" both match an ExpectedName of "item".
        /// </summary>
        private sealed class LocalNameMatcher
        {
            public string ExpectedName;

            internal bool MatchesAttribute(XAttribute item)
            {
                return string.Equals(item.Name.LocalName, ExpectedName, StringComparison.OrdinalIgnoreCase);
            }

            internal bool MatchesElement(XElement item)
            {
                return string.Equals(item.Name.LocalName, ExpectedName, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class RelationFilter
        {
            public HashSet<uint> RelatedIds;

            public Func<uint, bool> Predicate;

            /// <summary>
            /// Returns true when the id is absent from RelatedIds, so a filter built from it keeps
            /// the unrelated ids.
            /// </summary>
            internal bool IsNotRelated(uint relationId)
            {
                return !RelatedIds.Contains(relationId);
            }
        }

        private sealed class ResolvedSymbol
        {
            public string TargetName;

            /// <summary>
            /// Unlike the XML matchers, this comparison is case-sensitive, and a null item never
            /// matches.
            /// </summary>
            internal bool MatchesVariableName(VarInfo item)
            {
                if (item is null)
                {
                    return false;
                }
                return string.Equals(item.Name, TargetName, StringComparison.Ordinal);
            }
        }

        private sealed class NamespacePrefixMatcher
        {
            public string ScopeName;

            /// <summary>
            /// Matches the name itself or any dotted ancestor of ScopeName: with ScopeName "A.B.C",
            /// "A" and "A.B" match but "A.Bx" does not.
            /// </summary>
            internal bool IsInScope(string name)
            {
                if (string.Equals(ScopeName, name, StringComparison.Ordinal))
                {
                    return true;
                }
                return ScopeName.StartsWith(name + ".", StringComparison.Ordinal);
            }
        }

        private IEnumerable<ArrayElement> EnumerateIndexRanges(ArrayInfo o)
        {
            if (o == null)
            {
                yield break;
            }

            if (!o.IsMultiDimensional)
            {
                // Labels start at FirstBound, so a FirstBound of -1 yields "[-1]", "[0]" and so
                // on, with First and Second identical.
                for (uint linearIndex = 0u; linearIndex < o.ByteSize; linearIndex++)
                {
                    yield return new ArrayElement
                    {
                        First = "[" + (o.FirstBound + (int)linearIndex).ToString() + "]",
                        Second = "[" + (o.FirstBound + (int)linearIndex).ToString() + "]"
                    };
                }
                yield break;
            }

            if (o.MdimElementCounts == null || o.MdimLowerBounds == null)
            {
                yield break;
            }

            int dimensionCount = o.Dimension;
            if (dimensionCount <= 0)
            {
                yield break;
            }

            // Holds an odometer of zero-based positions, where dimension 0 changes fastest.
            uint[] indices = new uint[dimensionCount];
            for (uint flatIndex = 0u; flatIndex < o.ByteSize; flatIndex++)
            {
                string first = "[";
                string second = "[";
                // Labels print the highest dimension first, so the last printed index varies
                // fastest.
                for (int dimension = dimensionCount - 1; dimension >= 0; dimension--)
                {
                    first += (indices[dimension] + o.MdimLowerBounds[dimension]).ToString();
                    second += (indices[dimension] + o.MdimLowerBounds[dimension]).ToString();
                    first += (dimension > 0) ? "," : "]";
                    second += (dimension > 0) ? "," : "]";
                }

                yield return new ArrayElement
                {
                    First = first,
                    Second = second
                };

                // With counts [3,2] and zero bounds, this yields "[0,0]", "[0,1]", "[0,2]", then
                // dimension 0 wraps and carries to give "[1,0]".
                indices[0]++;
                for (int dimension = 0; dimension < dimensionCount - 1; dimension++)
                {
                    if (indices[dimension] >= o.MdimElementCounts[dimension])
                    {
                        indices[dimension] = 0u;
                        indices[dimension + 1]++;
                    }
                }
            }
        }
    }
}
