/*
 * Reports whether secondary threads may run: only while no application is being validated and
 * graphics are not being opened.
 */
namespace Kernel.Helpers
{
    public class ThreadHelper
    {
        public static bool IsOpeningGraphics = false;

        public static bool CanExecuteSecondaryThreads
        {
            get
            {
                if (Kernel.Logic.LogicalCompiler.ValidatingApplication == false)
                    return IsOpeningGraphics == false;

                return false;
            }
        }
    }
}
