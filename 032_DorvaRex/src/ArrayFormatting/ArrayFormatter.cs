/*
 * Turns an AGLink symbolic handle into text, showing its index list as "[a,b]" and its array
 * dimensions as "{{start..length},...}".
 */
using Accon.AGLink;

namespace ArrayFormatting
{
    abstract class ArrayFormatter
    {
        public static string FormatIndices(nint l)
        {
            uint siz = 0;
            AGL4.Symbolic_GetIndexSize(l, ref siz);
            string s = "[";
            for (int i = 0; i < siz; i++)
            {
                int index = 0;
                AGL4.Symbolic_GetIndex(l, i, ref index);
                s += index.ToString();
                // A comma goes only between entries, so three indices give "[1,2,3]" and a size of
                // zero gives "[]".
                if (i < siz - 1)
                {
                    s += ",";
                }
            }
            s += "]";
            return s;
        }

        public static string FormatDimensions(nint l)
        {
            string s = "";
            int sliceCount = 0;
            AGL4.Symbolic_GetArrayDimensionCount(l, ref sliceCount);
            s += "{";
            for (int i = 0; i < sliceCount; i++)
            {
                int start = 0;
                int len = 0;
                AGL4.Symbolic_GetArrayDimension(l, i, ref start, ref len);
                // The second number is the length the call returns, not an end bound, so start 0
                // with length 10 prints "{0..10}".
                s += "{" + start + ".." + len + "}";
                if (i < sliceCount - 1)
                {
                    s += ",";
                }
            }
            s += "}";
            return s;
        }
    }
}
