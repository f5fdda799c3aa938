/*
 * Describes one table as plain mutable properties: identity and naming text, a connection name,
 * display text, an enabled flag, a sort position, two long values for creation and change, tags,
 * and groups of columns. Columns are reached only through Groups, so walking every column of a
 * table means looping over each group and then over its Columns list. Nothing is validated or
 * recomputed, and setting one property never changes another.
 */
using System.Collections.Generic;
namespace Kernel.Schema
{
    internal sealed class TableDefinition
    {
        private string id;

        private string name;

        private string schemaName;

        private string connectionName;

        private string description;

        private string displayName;

        private bool isEnabled;

        /// <summary>
        /// A plain int with no range rule; its default of zero can tie with values set on other
        /// tables, and the order among ties is left to whatever code sorts them.
        /// </summary>
        private int sortOrder;

        /// <summary>
        /// The constructor leaves both of these at zero, and nothing here fills or updates them, so
        /// ModifiedTicks keeps its last set value even when other properties change.
        /// </summary>
        private long createdTicks;

        private long modifiedTicks;

        private string remark;

        private List<string> tags;

        private List<ColumnGroup> groups;

        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string SchemaName
        {
            get
            {
                return schemaName;
            }
            set
            {
                schemaName = value;
            }
        }

        public string ConnectionName
        {
            get
            {
                return connectionName;
            }
            set
            {
                connectionName = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
            }
        }

        public int SortOrder
        {
            get
            {
                return sortOrder;
            }
            set
            {
                sortOrder = value;
            }
        }

        public long CreatedTicks
        {
            get
            {
                return createdTicks;
            }
            set
            {
                createdTicks = value;
            }
        }

        public long ModifiedTicks
        {
            get
            {
                return modifiedTicks;
            }
            set
            {
                modifiedTicks = value;
            }
        }

        public string Remark
        {
            get
            {
                return remark;
            }
            set
            {
                remark = value;
            }
        }

        public List<string> Tags
        {
            get
            {
                return tags;
            }
            set
            {
                tags = value;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it alter this table directly;
        /// the setter shares the caller's list reference.
        /// </summary>
        public List<ColumnGroup> Groups
        {
            get
            {
                return groups;
            }
            set
            {
                groups = value;
            }
        }

        /// <summary>
        /// Every string starts empty and both lists start empty, so a fresh instance can be read or
        /// iterated without null checks; IsEnabled starts false until it is set.
        /// </summary>
        public TableDefinition()
        {
            id = string.Empty;
            name = string.Empty;
            schemaName = string.Empty;
            connectionName = string.Empty;
            description = string.Empty;
            displayName = string.Empty;
            remark = string.Empty;
            tags = new List<string>();
            groups = new List<ColumnGroup>();
        }
    }
}
