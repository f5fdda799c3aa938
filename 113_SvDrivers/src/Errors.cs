using System.Collections.Generic;

namespace SvDrivers
{
    /// <summary>
    /// Texts of the codes Runtime returns and sets as item Status (GetErrorInfo).
    /// </summary>
    public class Errors
    {
        public static Dictionary<int, string> TableOfErrors = new Dictionary<int, string>()
        {
            { 1, "Could not connect" },
            { 2, "Unexpected exception on executing" },
            { 4, "Unexpected exception on disconnect" },
            { 5, "Timeout" },
        };
    }
}
