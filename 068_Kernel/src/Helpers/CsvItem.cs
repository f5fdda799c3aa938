/*
 * Holds one CSV row as a list of column strings, and can be serialized both as a data contract and
 * in binary form.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Kernel.Helpers
{
    [DataContract(Name = "CsvItem", Namespace = "Kernel.Helper")]
    [Serializable]
    public class CsvItem
    {
        public CsvItem()
        {
            Columns = new List<string>();
        }

        /// <summary>
        /// The DataMember attribute sits on the private field, so data contract serialization reads
        /// and writes the field directly.
        /// </summary>
        [DataMember(Name = "Columns", Order = 1)] private List<string> _Columns;

        public List<string> Columns
        {
            get { return _Columns; }

            set { _Columns = value; }
        }
    }
}
