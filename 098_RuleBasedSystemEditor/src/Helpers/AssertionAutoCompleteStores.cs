using System.Collections.Generic;
using Kernel.RuleBasedSystem;

// The shared stores AssertionAutoComplete reads, declared in no part and written from that caller: named
// auto-complete descriptions (their columns), named data tables, and the assertion store linked to one table.
namespace RuleBasedSystemEditor.Helpers
{
    public class AutoCompleteInformation
    {
        public AutoCompleteInformation(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public List<ColumnInfo> ColumnInfos { get; } = new List<ColumnInfo>();
    }

    public class PrivateAutoCompleteInformations
    {
        private readonly Dictionary<string, AutoCompleteInformation> _items = new Dictionary<string, AutoCompleteInformation>();

        public static PrivateAutoCompleteInformations Current { get; } = new PrivateAutoCompleteInformations();

        /// <summary>
        /// The description of that name, created empty on first use.
        /// </summary>
        public AutoCompleteInformation Find(string name)
        {
            lock (_items)
            {
                if (!_items.TryGetValue(name, out AutoCompleteInformation info))
                {
                    info = new AutoCompleteInformation(name);
                    _items.Add(name, info);
                }
                return info;
            }
        }
    }

    public class IoDataTable
    {
        public IoDataTable(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class PrivateDataTables
    {
        private readonly Dictionary<string, IoDataTable> _tables = new Dictionary<string, IoDataTable>();

        public static PrivateDataTables Current { get; } = new PrivateDataTables();

        /// <summary>
        /// The table of that name, created on first use.
        /// </summary>
        public IoDataTable Find(string name)
        {
            lock (_tables)
            {
                if (!_tables.TryGetValue(name, out IoDataTable table))
                {
                    table = new IoDataTable(name);
                    _tables.Add(name, table);
                }
                return table;
            }
        }
    }

    public class PrivateAssertions
    {
        public static PrivateAssertions Current { get; } = new PrivateAssertions();

        public IoDataTable DataTable { get; private set; }

        public void SetDataTable(IoDataTable dataTable)
        {
            DataTable = dataTable;
        }
    }
}
