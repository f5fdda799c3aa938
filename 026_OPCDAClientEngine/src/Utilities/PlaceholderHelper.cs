/*
 * Reset has an empty body, so calling it changes no state.
 */
using System.Security.Cryptography;
using System.IO.Compression;

namespace Utilities
{
    internal class PlaceholderHelper
    {
        private static bool initialized;

        internal static void Reset()
        {
        }
    }
}
