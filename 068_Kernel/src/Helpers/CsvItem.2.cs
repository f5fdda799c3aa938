/*
 * Holds one CSV row as an ordered list of column strings, serializable by data contract, plus a
 * static instance slot that callers can test for null and read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Kernel.Helpers
{
    [DataContract(Name  = "CsvItem", Namespace = "Kernel.Helper")]
    [Serializable]
    public class CsvItem
    {
        [DataMember(Name  = "Columns", Order = 1)]
        private List<string> columns;
        public List<string> Columns
        {
            get { return columns; }
            // Stores the given list itself, so null replaces the constructor's empty list.
            set { columns = value; }
        }
        
        public CsvItem()
        {
            columns = new List<string>();
        }
        private static CsvItem instance;
        
        internal static bool IsInstanceNull()
        {
            return instance == null;
        }

        internal static CsvItem GetInstance()
        {
            return instance;
        }
    } // End of CsvItem
}
