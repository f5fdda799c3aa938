/*
 * Sorts address strings as numbers when both parse as integers, otherwise as text; a static
 * instance field is read through two internal accessors.
 */
using System.Collections.Generic;

namespace SvDrivers;
    public class AddressComparer : IComparer<string>
        {
        static AddressComparer instance = null;
        public int Compare(string s1, string s2)
            {
            // Example: "2" sorts before "10" here, though text order would put "10" first.
            if (int.TryParse(s1, out int i) && int.TryParse(s2, out int j))
                {
                return i.CompareTo(j);
                }
            // Reached when either string is not an integer, e.g. "2" versus "A1".
            return s1.CompareTo(s2);
            }
        internal static bool IsInstanceMissing()
            {
            return instance == null;
            }
        internal static AddressComparer GetInstance()
            {
            return instance;
            }
        }
