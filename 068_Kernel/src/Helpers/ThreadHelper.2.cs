/*
 * Reports whether secondary threads may run: false while the logical compiler is validating the
 * application or IsOpeningGraphics is set, otherwise true.
 */
using Kernel.Logic;

namespace Kernel.Helpers
{
    public class ThreadHelper
    {
        public static bool IsOpeningGraphics;


        public static bool CanExecuteSecondaryThreads
        {
            get
            {
                if (LogicalCompiler.ValidatingApplication) return false;

                if (IsOpeningGraphics)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
