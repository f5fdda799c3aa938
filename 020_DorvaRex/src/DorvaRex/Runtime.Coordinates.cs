/*
 * Yields index labels such as "[3]" or "[1,2,0]" for every element of a one-, two- or
 * three-dimensional DB member array, with the last index varying fastest; null or non-array
 * members yield nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using S7CommPlusDriver;

namespace SvDrivers
{
    public partial class Runtime
    {
        private IEnumerable<string> EnumerateCoordinates(DbMember member)
        {
            if (member == null || member.ArrayDimension <= 0)
                yield break;
            // Sizes below 1 count as 1, so an empty dimension still yields one index at its lower
            // bound; e.g. LowerBound1 = 2 and Size1 = 3 give [2], [3], [4].
            int rowCount = Math.Max(member.Size1, 1);
            int columnCount = Math.Max(member.Size2, 1);
            int depthCount = Math.Max(member.Size3, 1);
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                if (member.ArrayDimension == 1)
                {
                    yield return $"[{member.LowerBound1 + rowIndex}]";
                    // One-dimensional arrays stop here, so the column and depth loops never run
                    // for them.
                    continue;
                }
                for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
                {
                    if (member.ArrayDimension == 2)
                    {
                        yield return $"[{member.LowerBound1 + rowIndex},{member.LowerBound2 + columnIndex}]";
                        continue;
                    }
                    for (int depthIndex = 0; depthIndex < depthCount; depthIndex++)
                        yield return $"[{member.LowerBound1 + rowIndex},{member.LowerBound2 + columnIndex},{member.LowerBound3 + depthIndex}]";
                }
            }
        }

        private struct ArrayElement
        {
            public string First;
            public string Second;
        }
    }
}
