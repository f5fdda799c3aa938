/*
 * Holds two process-wide flags, both false until set.
 */
namespace ConfigSuite.Log
{
    public class LogHelper
    {
        public static bool PauseOutPut { get; set; } = false;
        public static bool PauseLog { get; set; } = false;
    }
}
