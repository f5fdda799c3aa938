/*
 * Builds bracketed text for a symbol handle by asking the library for a count and then reading
 * each element in turn. FormatIndices gives an index list such as "[2,0]", and FormatDimensions
 * gives per-dimension bounds such as "{{0..3},{1..5}}".
 */
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
#nullable disable warnings


namespace ArrayFormatting
{
    internal abstract class SymbolFormatter
    {
        public static string FormatIndices(nint l)
        {
            string result = "";
            uint num = 0u;
            // The count is written into num; if it is zero the loop never runs and the result is
            // "[]".
            Accon.AGLink.AGL4.Symbolic_GetIndexSize(l, ref num);
            result = "[";
            int num2 = 0;
            while ((long)num2 < (long)((ulong)num))
            {
                int value = 0;
                Accon.AGLink.AGL4.Symbolic_GetIndex(l, num2, ref value);
                result += value.ToString();
                // A comma follows every index except the last, so indices 4, 0, 7 give "[4,0,7]".
                if ((long)num2 < (long)((ulong)(num - 1u)))
                {
                    result += ",";
                }
                num2++;
            }
            return result + "]";
        }

        public static string FormatDimensions(nint l)
        {
            string text = "";
            int i = 0;
            Accon.AGLink.AGL4.Symbolic_GetArrayDimensionCount(l, ref i);
            text += "{";
            int j = 0;
            while (j < i)
            {
                int start = 0;
                int end = 0;
                // The start and end values are written as returned, so 0 and 3 become "{0..3}".
                Accon.AGLink.AGL4.Symbolic_GetArrayDimension(l, j, ref start, ref end);
                text = string.Concat(new string[]
                {
                    text,
                    "{",
                    start.ToString(),
                    "..",
                    end.ToString(),
                    "}"
                });
                // Commas go only between dimension groups; with no dimensions the result is "{}".
                if (j < i - 1)
                {
                    text += ",";
                }
                j++;
            }
            return text + "}";
        }
    }
}
