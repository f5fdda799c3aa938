/*
 * Lazily produces bracketed index strings for an array-typed list element: one per element for
 * single-dimension arrays, while multi-dimensional results are first gathered into a list and then
 * yielded.
 */
using System.Collections.Generic;
using System.Linq;
using S7CommPlusDriver;

namespace SvDrivers;

public partial class Runtime
{
    private IEnumerable<string> EnumerateIndexPaths(PVartypeListElement element)
    {
        // A missing element or offset info, and any offset type that is neither 1-dim nor M-dim,
        // yields an empty sequence.
        if (element == null || element.OffsetInfoType == null)
        {
            yield break;
        }

        if (element.OffsetInfoType.Is1Dim())
        {
            var arrayDim = (IOffsetInfoType_1Dim)element.OffsetInfoType;
            int lowerBound = arrayDim.GetArrayLowerBounds();
            uint elementCount = arrayDim.GetArrayElementCount();

            for (uint index = 0; index < elementCount; index++)
            {
                // Indices start at the lower bound, so lower bound -2 with 3 elements gives [-2],
                // [-1], [0].
                string arrayElement = "["+(lowerBound + (int)index)+"]";
                yield return arrayElement;
            }
        }
        else if (element.OffsetInfoType.IsMDim())
        {
            var mdimArray = (IOffsetInfoType_MDim)element.OffsetInfoType;

            int[] lowerBounds = mdimArray.GetMdimArrayLowerBounds(); 
            uint[] elementCounts = mdimArray.GetMdimArrayElementCount();
            if (lowerBounds == null || elementCounts == null)
            {
                yield break;
            }

            // Only nonzero dimension lengths are counted, so counts {3, 4, 0} give two dimensions.
            int dimensionCount = elementCounts.Aggregate(0, (acc, len) => len != 0 ? acc + 1 : acc);
            if (dimensionCount == 0)
            {
                yield break;
            }

            List<string> segments = new List<string>();
            CollectArrayIndices(segments, new int[dimensionCount], lowerBounds, elementCounts, 0, dimensionCount);
            foreach (var seg in segments)
                yield return seg;
        }
    }
}
