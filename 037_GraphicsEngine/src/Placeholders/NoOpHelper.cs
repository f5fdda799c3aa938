/*
 * A static method with an empty body, so calling it has no effect.
 */
namespace Placeholders
{
    internal class NoOpHelper
    {
        internal static void DoNothing()
        {
        }
    }
}
