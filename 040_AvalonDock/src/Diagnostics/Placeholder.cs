/*
 * Provides an empty static Initialize method and a private static flag.
 */
using System.Windows.Forms;

namespace Diagnostics
{
    internal class Placeholder
    {
        internal static void Initialize()
        {
        }

        private static bool initialized;
    }

}
