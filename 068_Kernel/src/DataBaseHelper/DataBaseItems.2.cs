/*
 * Holds the settings for one database column: name or expression text, value, SQL type text,
 * ADO.NET DbType, and not-null and identity flags. Each property only reads or writes its private
 * field, and the single constructor fills every field at once.
 */
using System.Data;

namespace Kernel.DataBaseHelper
{
    /// <summary>
    /// SQL查詢表達式/SQL列名稱(Insert/Create/Update),SQL列值(Insert/Update),SQL列類型(Create),SQL列是否為空(Create/Update)
    /// </summary>
    public class DataBaseItems
    {
        private string columnName_ = null;
        /// <summary>
        /// Typed as object so that any value or null can be kept; value types are boxed when
        /// assigned.
        /// </summary>
        private object columnValue_ = null;
        private string columnType_ = null;
        /// <summary>
        /// Kept apart from columnType_: this holds the DbType enum, while columnType_ holds the SQL
        /// type as free text.
        /// </summary>
        private DbType dbType_;

        private bool isNotNull_ = false;
        private bool isIdentity_ = false;

        /// <summary>
        /// SQL查詢表達式/SQL列名稱(Insert/Create/Update)
        /// </summary>
        public string ColumnName
        {
            get => columnName_;
            set => columnName_ = value;
        }

        /// <summary>
        /// SQL列值(Insert/Update)
        /// </summary>
        public object ColumnValue
        {
            get => columnValue_;
            set => columnValue_ = value;
        }

        /// <summary>
        /// SQL列類型(Create)
        /// </summary>
        public string ColumnType
        {
            get => columnType_;
            set => columnType_ = value;
        }

        /// <summary>
        /// Db类型(Create/Query)
        /// </summary>
        public DbType DbType
        {
            get => dbType_;
            set => dbType_ = value;
        }

        /// <summary>
        /// SQL列是否為空(Create/Update)
        /// </summary>
        public bool IsNotNull
        {
            get => isNotNull_;
            set => isNotNull_ = value;
        }

        /// <summary>
        /// (Create)
        /// </summary>
        public bool IsIdentity
        {
            get => isIdentity_;
            set => isIdentity_ = value;
        }

        /// <summary>
        /// 構造子
        /// </summary>
        /// <param name="columName"></param>
        /// <param name="columValue"></param>
        /// <param name="columnType"></param>
        /// <param name="dbType"></param>
        /// <param name="isNotNull"></param>
        /// <param name="isIdentity"></param>
        public DataBaseItems(string columName, object columValue, string columnType, DbType dbType, bool isNotNull = false, bool isIdentity = false)
        {
            // Every argument is stored through its property without any check, so a null name,
            // value or type text stays null; omitted isNotNull and isIdentity leave both flags
            // false.
            ColumnName = columName;
            ColumnValue = columValue;
            ColumnType = columnType;
            DbType = dbType;
            IsNotNull = isNotNull;
            IsIdentity = isIdentity;
        }
    }
}
