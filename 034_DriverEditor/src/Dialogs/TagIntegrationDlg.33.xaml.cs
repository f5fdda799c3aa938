/*
 * Lazily yields bracketed index tokens for a one-, two- or three-dimensional grid, walking the
 * indices in row-major order from each lower bound. If the dimension is not 1 to 3, or a size it
 * needs is zero, it instead yields a one-dimensional run of quantity tokens.
 */
#nullable enable annotations

using System;
using System.Collections.Generic;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg
    {
        private IEnumerable<string> CreateSequence(int dimension, int size1, int size2, int size3, int quantity, int lowerBound1 = 0, int lowerBound2 = 0, int lowerBound3 = 0) // n-dimension name generator
        {
            // This runs only when enumeration starts. The clamp means the fallback always yields
            // at least one token: quantity 0 with lowerBound1 5 still gives "[5]".
            quantity = Math.Max(quantity, 1);
            size1 = Math.Max(size1, 0);
            size2 = Math.Max(size2, 0);
            size3 = Math.Max(size3, 0);

            // A dimension outside 1 to 3 matches no case and falls through to the fallback loop
            // below.
            switch (dimension)
            {
                case 1:
                    {
                        if (size1 > 0)
                        {
                            for (var x1 = lowerBound1; x1 < lowerBound1 + size1; x1++)
                            {
                                var token = $"[{x1.ToString()}]";

                                yield return token;
                            }

                            // Without this yield break, the fallback loop would append quantity
                            // more tokens after the grid.
                            yield break;
                        }

                        break;
                    }
                case 2:
                    {
                        if (size1 > 0 && size2 > 0)
                        {
                            for (var x1 = lowerBound1; x1 < lowerBound1 + size1; x1++)
                            {
                                // The last index varies fastest. Sizes 2 and 2 from zero give
                                // [0,0], [0,1], [1,0], [1,1].
                                for (var x2 = lowerBound2; x2 < lowerBound2 + size2; x2++)
                                {
                                    var token = $"[{x1.ToString()},{x2.ToString()}]";

                                    yield return token;
                                }
                            }

                            yield break;
                        }

                        break;
                    }
                case 3:
                    {
                        // If any of the three sizes is zero, no token is yielded here and control
                        // reaches the fallback.
                        if (size1 > 0 && size2 > 0 && size3 > 0)
                        {
                            for (var x1 = lowerBound1; x1 < lowerBound1 + size1; x1++)
                            {
                                for (var x2 = lowerBound2; x2 < lowerBound2 + size2; x2++)
                                {
                                    for (var x3 = lowerBound3; x3 < lowerBound3 + size3; x3++)
                                    {
                                        var token = $"[{x1.ToString()},{x2.ToString()},{x3.ToString()}]";

                                        yield return token;
                                    }
                                }
                            }

                            yield break;
                        }

                        break;
                    }
            }

            // The fallback counts quantity values from lowerBound1 and ignores the sizes and the
            // other bounds.
            for (var x1 = lowerBound1; x1 < lowerBound1 + quantity; x1++)
            {
                var token = $"[{x1.ToString()}]";

                yield return token;
            }
        }
    }
}
