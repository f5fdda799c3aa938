/*
 * Holds one column's description as mutable properties with no validation: a name, a type name
 * kept as free text beside a System.Data.DbType, and flags for key, nullability and identity, plus
 * a default value. Nothing here ties DataTypeName to DbType or checks that the flags agree, so
 * callers must keep them consistent themselves.
 */
using System.Data;
namespace Kernel.Schema
{
    internal sealed class ColumnDefinition
    {
        private string columnName;

        private string dataTypeName;

        /// <summary>
        /// The constructor does not set this, so a new instance holds DbType's zero value,
        /// AnsiString, until it is assigned.
        /// </summary>
        private DbType dbType;

        private bool isPrimaryKey;

        private bool isNullable;

        private string defaultValue;

        private bool isIdentity;

        public string ColumnName
        {
            get
            {
                return columnName;
            }
            set
            {
                columnName = value;
            }
        }

        public string DataTypeName
        {
            get
            {
                return dataTypeName;
            }
            set
            {
                dataTypeName = value;
            }
        }

        public DbType DbType
        {
            get
            {
                return dbType;
            }
            set
            {
                dbType = value;
            }
        }

        public bool IsPrimaryKey
        {
            get
            {
                return isPrimaryKey;
            }
            set
            {
                isPrimaryKey = value;
            }
        }

        public bool IsNullable
        {
            get
            {
                return isNullable;
            }
            set
            {
                isNullable = value;
            }
        }

        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        public bool IsIdentity
        {
            get
            {
                return isIdentity;
            }
            set
            {
                isIdentity = value;
            }
        }

        /// <summary>
        /// Strings start empty rather than null and the flags start false; the setters still accept
        /// null, so the empty start is not a lasting rule.
        /// </summary>
        public ColumnDefinition()
        {
            columnName = string.Empty;
            dataTypeName = string.Empty;
            defaultValue = string.Empty;
        }
    }
}
