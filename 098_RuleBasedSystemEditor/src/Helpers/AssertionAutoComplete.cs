/*
 * Provides an "Assertion" fact whose columns come from shared auto-complete data; constructing it
 * also binds the shared assertions object to the input/output table.
 */
using Kernel.Helpers;
using Kernel.RuleBasedSystem;
using System.Collections.Generic;

namespace RuleBasedSystemEditor.Helpers
{
    public class AssertionAutoComplete : IFact
    {
        private readonly List<ColumnInfo> _columnInfos = 
            PrivateAutoCompleteInformations.Current.Find("AssertionsAutoCompleteInformations").ColumnInfos;
        private string _tag;

        public List<ColumnInfo> ColumnInfos => _columnInfos;
        public string Type => "Assertion";

        public AssertionAutoComplete()
        {
            // Side effect on shared state: each new instance re-binds PrivateAssertions.Current to
            // this table.
            IoDataTable dataTable = PrivateDataTables.Current.Find("InputOutputData");
            PrivateAssertions.Current.SetDataTable(dataTable);
        }

        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public void Dispose(bool disposing)
        {
        }
    }
}
