/*
 * Produces bracketed index labels for every element of an array of up to three dimensions, in
 * row-major order with the last index varying fastest.
 */
using System;
using System.Collections.Generic;
using static libplctag.NativeImport.plctag;
using libplctag;
using libplctag.DataTypes;
using libplctag.DataTypes.Simple;
using libplctag.NativeImport;
using System.Collections;

namespace SvDrivers
{
    public partial class Runtime
    {
        private IEnumerable<string> EnumerateIndexLabels(int dimension, int size1, int size2, int size3)
        {
            // A zero or negative dimension yields an empty sequence rather than throwing.
            if (dimension <= 0)
            {
                yield break;
            }
            // Sizes below one are raised to one, so dimension 2 with sizes 0 and 3 gives [0,0],
            // [0,1], [0,2].
            size1 = Math.Max(size1, 1);
            size2 = Math.Max(size2, 1);
            size3 = Math.Max(size3, 1);
            switch (dimension)
            {
                case 1:
                {
                    for (int i1 = 0; i1 < size1; i1++)
                    {
                        yield return $"[{i1}]";
                    }
                    break;
                }
                case 2:
                {
                    for (int i1 = 0; i1 < size1; i1++)
                    {
                        for (int i2 = 0; i2 < size2; i2++)
                        {
                            yield return $"[{i1},{i2}]";
                        }
                    }
                    break;
                }
                // Every dimension of three or more lands here and gets three indices; sizes 2, 1,
                // 2 give [0,0,0], [0,0,1], [1,0,0], [1,0,1].
                default:
                {
                    for (int i1 = 0; i1 < size1; i1++)
                    {
                        for (int i2 = 0; i2 < size2; i2++)
                        {
                            for (int i3 = 0; i3 < size3; i3++)
                            {
                                yield return $"[{i1},{i2},{i3}]";
                            }
                        }
                    }
                    break;
                }
            }
        }
    }
}
