/*
 * Maps integer error codes to message strings in one shared table, filled once by the static
 * constructor.
 */
using System.Collections.Generic;

namespace SvDrivers
{
    public class Errors
    {
        public static Dictionary<int, string> TableOfErrors;

        public Errors()
        {
        }

        static Errors()
        {
            TableOfErrors = new Dictionary<int, string>() { { 1, "Error - Not Connect" }, { 2, "Error - Reading" }, { 3, "Error - Writing" }, };
        }
    }
}
