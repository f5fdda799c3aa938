/*
 * Holds a settable string-to-string dictionary of screen tags.
 */
using System.Collections.Generic;

namespace Kernel.Helpers
{
    public interface ScreenTagDic
    {
        Dictionary<string, string> ScreenTagDic { get; set; }
    }
}
