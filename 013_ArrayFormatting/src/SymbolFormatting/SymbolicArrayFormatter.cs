using Accon.AGLink;
using System;

namespace SymbolFormatting
{
    internal abstract class SymbolicArrayFormatter
    {
        /// <summary>
        /// Get the array dimension information of the elements in the array
        /// </summary>
        /// <param name="elementhandle">arrary element handle</param>
        /// <returns>element array dimensionname string</returns>
        public static string FormatArrayBounds(IntPtr elementhandle)
        {
            String ElementArrayInfo = "";
            Int32 nArrayDimensionCount = 0;
            Int32 nMinIndex;
            Int32 nMaxIndex;

            // If the count stays 0, the result is "{}".
            AGL4.Symbolic_GetArrayDimensionCount(elementhandle, ref nArrayDimensionCount);

            ElementArrayInfo += "{";
            for (int i = 0; i < nArrayDimensionCount; i++)
            {
                // Resetting keeps the previous dimension's bounds from carrying over if the read
                // leaves them unset.
                nMinIndex = 0;
                nMaxIndex = 0;
                AGL4.Symbolic_GetArrayDimension(elementhandle, i, ref nMinIndex, ref nMaxIndex);
                ElementArrayInfo += ("{" + nMinIndex.ToString() + ".." + nMaxIndex.ToString() + "}");
                // Commas go only between dimensions, so two dimensions give {{0..9},{1..5}}.
                if (i >= nArrayDimensionCount - 1)
                { break; }
                ElementArrayInfo += ",";
            }

            ElementArrayInfo += "}";

            return ElementArrayInfo;
        }

        ///<summary>
        ///Get the information of expanded indexes of array in an array element
        ///</summary>
        /// <param name="elementhandle">arrary element handle</param>
        /// <returns>element array indexname string</returns>
        public static string FormatIndices(IntPtr elementhandle)
        {
            String ElementArrayindex = "";
            UInt32 nIndexSize = 0;
            Int32 nIndex = 0;
            // A size of 0 yields "[]".
            AGL4.Symbolic_GetIndexSize(elementhandle, ref nIndexSize);

            ElementArrayindex = "[";
            for (int i = 0; i < nIndexSize; i++)
            {
                nIndex = 0;
                AGL4.Symbolic_GetIndex(elementhandle, i, ref nIndex);
                ElementArrayindex += (nIndex.ToString());
                // The loop body runs only when nIndexSize is at least 1, so the unsigned
                // nIndexSize - 1 never wraps below zero.
                if (i >= nIndexSize - 1)
                { break; }
                ElementArrayindex += ",";

            }
            ElementArrayindex += "]";

            return ElementArrayindex;
        }



    }
}
