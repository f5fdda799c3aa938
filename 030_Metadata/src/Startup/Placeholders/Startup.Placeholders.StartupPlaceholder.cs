namespace Startup.Placeholders
{
    internal class StartupPlaceholder
    {
        /// <summary>
        /// Has no effect, so it may be called any number of times.
        /// </summary>
        internal static void Initialize()
        {
        }

        private static bool initialized = false;
    }
}
