/*
 * Maps integer error codes to fixed message text through one static dictionary. The static
 * constructor fills it once, before the first use of the class or its field. Creating an instance
 * adds nothing, and callers look messages up by code.
 */
using System;
using System.Collections.Generic;

namespace SvDrivers
{
    /// <summary>
    /// Dictionary relating errors with a code
    /// </summary>
    public class Errors
    {

        /// <summary>
        /// The field is public and assignable, so code elsewhere can replace or change the table
        /// after the static constructor has filled it.
        /// </summary>
        public static Dictionary<int, string> TableOfErrors;

        #region Constructors

        /// <summary>
        /// Contructor for the error class.
        /// </summary>
        public Errors()
        {

        }

        #endregion

        #region Static Methods

        static Errors()
        {
            // Codes are not contiguous: 1 to 7, then 11 to 17. A lookup of 8 therefore finds
            // nothing, so the indexer throws KeyNotFoundException while TryGetValue returns false.
            TableOfErrors = new Dictionary<int, string>
            {
                { 1, "Unexpected exception on connect"},
                { 2, "Unexpected exception on disconnect"},
                { 3, "Unexpected exception on read" },
                { 4, "Unexpected exception on write" },
                { 5, "No server available" },
                { 6, "Multiprop Object not found" },
                { 7, "Invalid - Max Properties per Request config" },
                { 11, "Invalid parameter" },
                { 12, "The Port must be between 1 and 65535"},
                { 13, "Driver did not initialize correctly"},
                { 14, "Access denied, this item isn't writable"},
                { 15, "Could not find the specified device"},
                { 16, "Could not write because there was an error at parsing the xml"},
                { 17, "Write Priority needs a value between 0 and 16"}
            };
        }
        #endregion
    }
}
