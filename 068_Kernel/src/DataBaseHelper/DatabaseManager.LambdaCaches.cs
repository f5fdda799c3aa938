/*
 * Builds dialect-specific SQL that turns boolean-like column values into each database's boolean
 * form, and provides helpers that pair an encoded column name with its mapped type. It also holds
 * the static constructor that compiles a regex for masking passwords. Static accessors expose
 * `_instance`. Nested classes carry captured values (a name, a suffix, an index, an owning
 * manager) and expose instance methods that act as predicates and selectors over `DataBaseItems`
 * or plain objects. Each nested class reports its static `CachedInstance` through `IsInstanceNull`
 * and `GetInstance`. Methods that dereference `Owner` or `Mapping` need those fields set before
 * they are called.
 */
using Kernel.Alarm;

using System.Data;


using System.Text.RegularExpressions;

using System.Threading.Tasks;
using System;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        static DatabaseManager()
        {
            // The regex is case-insensitive. It matches "password", "user password" or "pwd" at a
            // word boundary, optional spaces around "=", and the value up to the next semicolon.
            // Group 1 captures the key as written. For example, "Server=x;Pwd = abc;" matches "Pwd
            // = abc" with group 1 "Pwd".
            SensitiveCredentialRegex = new Regex("(?i)\\b((?:user\\s+)?password|pwd)\\s*=\\s*[^;]*", RegexOptions.Compiled);
        }

        /// <summary>
        /// Returns a select-list expression that maps textual true/false tokens to the dialect's
        /// boolean representation and falls back to a native cast for other values. The first
        /// matching provider check wins. `column` and `alias` are inserted verbatim, so they must
        /// already be valid identifiers for the target SQL.
        /// </summary>
        private string BuildBooleanColumnExpression(string column, string alias)
        {
            if (IsOracle)
            {
                // Oracle compares upper-cased text and yields 1 or 0. Any other value goes through
                // TO_NUMBER, so '2' yields 2 and non-numeric text fails in the database.
                return $"CASE WHEN UPPER(TRIM(CAST({column} AS VARCHAR2(4000)))) IN ('1','Y','YES','TRUE','T') THEN 1 WHEN UPPER(TRIM(CAST({column} AS VARCHAR2(4000)))) IN ('0','N','NO','FALSE','F') THEN 0 ELSE TO_NUMBER({column}) END AS {alias}";
            }

            if (IsPostgresSQL)
            {
                // Only this branch yields real TRUE/FALSE values rather than 1/0.
                return $"CASE WHEN LOWER(TRIM({column}::TEXT)) IN ('true','t','yes','y','1') THEN TRUE WHEN LOWER(TRIM({column}::TEXT)) IN ('false','f','no','n','0') THEN FALSE ELSE CAST({column} AS BOOLEAN) END AS {alias}";
            }

            // MySQL is detected by the connection's runtime type rather than by a flag property
            // like the other branches.
            if (_cnn is MySqlConnector.MySqlConnection)
            {
                return $"CASE WHEN LOWER(TRIM(CAST({column} AS CHAR))) IN ('true','t','yes','y','1') THEN 1 WHEN LOWER(TRIM(CAST({column} AS CHAR))) IN ('false','f','no','n','0') THEN 0 ELSE CAST({column} AS UNSIGNED) END AS {alias}";
            }

            if (IsMicrosoftAccess)
            {
                // Access has no CASE expression, so two nested IIF calls give the same three-way
                // choice, with CBOOL as the fallback.
                return $"IIF(UCase(Trim(CStr({column}))) IN ('TRUE','T','YES','Y','1'), True, IIF(UCase(Trim(CStr({column}))) IN ('FALSE','F','NO','N','0'), False, CBOOL({column}))) AS {alias}";
            }

            if (IsSqlLite())
            {
                return $"CASE WHEN LOWER(TRIM(CAST({column} AS TEXT))) IN ('true','t','yes','y','1') THEN 1 WHEN LOWER(TRIM(CAST({column} AS TEXT))) IN ('false','f','no','n','0') THEN 0 ELSE CAST({column} AS INTEGER) END AS {alias}";
            }

            if (IsSqlClient)
            {
                // LTRIM(RTRIM()) is used here instead of TRIM. The outer CAST to BIT gives every
                // branch the same type. Text longer than 100 characters is cut before the
                // comparison.
                return $"CAST(CASE WHEN LOWER(LTRIM(RTRIM(CAST({column} AS NVARCHAR(100))))) IN ('true','t','yes','y','1') THEN 1 WHEN LOWER(LTRIM(RTRIM(CAST({column} AS NVARCHAR(100))))) IN ('false','f','no','n','0') THEN 0 ELSE CAST({column} AS BIT) END AS BIT) AS {alias}";
            }

            if (IsOdbcSqlServer())
            {
                // Emits the same expression as the SqlClient branch.
                return $"CAST(CASE WHEN LOWER(LTRIM(RTRIM(CAST({column} AS NVARCHAR(100))))) IN ('true','t','yes','y','1') THEN 1 WHEN LOWER(LTRIM(RTRIM(CAST({column} AS NVARCHAR(100))))) IN ('false','f','no','n','0') THEN 0 ELSE CAST({column} AS BIT) END AS BIT) AS {alias}";
            }

            if (IsOdbcSqlLite())
            {
                return $"CASE WHEN LOWER(TRIM(CAST({column} AS TEXT))) IN ('true','t','yes','y','1') THEN 1 WHEN LOWER(TRIM(CAST({column} AS TEXT))) IN ('false','f','no','n','0') THEN 0 ELSE CAST({column} AS INTEGER) END AS {alias}";
            }

            if (IsOdbcMySql())
            {
                return $"CASE WHEN LOWER(TRIM(CAST({column} AS CHAR))) IN ('true','t','yes','y','1') THEN 1 WHEN LOWER(TRIM(CAST({column} AS CHAR))) IN ('false','f','no','n','0') THEN 0 ELSE CAST({column} AS UNSIGNED) END AS {alias}";
            }

            // No provider matched: the column is returned bare, without the alias.
            return column;
        }

        /// <summary>
        /// The `Task` parameter is never read. It only gives the method the shape of an
        /// `Action&lt;Task&gt;`, such as a continuation, and its one effect is clearing
        /// `_connectionError`.
        /// </summary>
        private void ResetCachedText(Task task)
        {
            _connectionError = null;
        }

        /// <summary>
        /// Joins the encoded name and the mapped type with a single space. No NOT NULL or identity
        /// clause is added, even if the item carries those flags.
        /// </summary>
        private string BuildColumnDefinition(DataBaseItems dataBaseItems)
        {
            string columnName = EncodeColumnName(dataBaseItems.ColumnName);
            string columnType = MapColumnType(dataBaseItems.ColumnType);
            string definition = columnName + " " + columnType;
            return definition;
        }

        /// <summary>
        /// Uses the same encoding as `BuildColumnDefinition`, so names listed alone match those in
        /// definitions.
        /// </summary>
        private string BuildColumnName(DataBaseItems dataBaseItems)
        {
            string columnName = EncodeColumnName(dataBaseItems.ColumnName);
            return columnName;
        }

        internal static bool IsInstanceNull()
        {
            return _instance == null;
        }

        internal static DatabaseManager? GetInstance()
        {
            return _instance;
        }
        /// <summary>
        /// A single instance is created by the static constructor and exposed as `Instance`. The
        /// static delegate fields start null. `IsInstanceNull` and `GetInstance` read
        /// `CachedInstance`, which is a separate field from `Instance` and is not set by the static
        /// constructor.
        /// </summary>
        [Serializable]
        private sealed class LambdaCache
        {
            public static readonly LambdaCache? Instance;
            public static MatchEvaluator? PasswordMaskEvaluator;
            public static Func<object, bool>? NotBlankPredicate;
            public static Func<object, string>? ToStringSelector;
            public static Func<string, string>? QuoteSelector;
            public static Func<DataBaseItems, bool>? NotIdentityPredicate;
            public static Func<DataBaseItems, DataBaseItems>? PlainCopySelector;
            private static LambdaCache? CachedInstance;

            static LambdaCache()
            {
                Instance = new LambdaCache();
            }

            internal string MaskPassword(Match match)
            {
                // Keeps the key exactly as captured and replaces the spacing and value with
                // "=***". For example, "User Password = x" becomes "User Password=***". The
                // terminating semicolon lies outside the match and stays in place.
                return match.Groups[1].Value + "=***";
            }
            internal bool IsNotBlank(object value)
            {
                // A null value, or one whose text is empty or whitespace only, counts as blank.
                if (value != null)
                {
                    return !string.IsNullOrWhiteSpace(value.ToString());
                }
                else
                {
                    return false;
                }
            }
            internal string ConvertToString(object value)
            {
                // A null argument throws here, unlike `IsNotBlank`.
                return value.ToString();
            }

            internal string Quote(string value)
            {
                // Wraps the text as it is, so abc becomes 'abc'.
                return "'" + value + "'";

            }

            internal bool IsNotIdentity(DataBaseItems column)
            {
                return !column.IsIdentity;
            }

            internal DataBaseItems CopyAsPlain(DataBaseItems column)
            {
                // Keeps name, value and both type fields but clears the not-null and identity
                // flags, so the copy adds no constraints.
                return new DataBaseItems(column.ColumnName, column.ColumnValue, column.ColumnType, column.DbType, isNotNull: false, isIdentity: false);
            }
            
            internal static bool IsInstanceNull()
            {
                return CachedInstance == null;
            }

            
            internal static LambdaCache? GetInstance()
            {
                return CachedInstance;
            }
        }
        /// <summary>
        /// `MatchesAlarmField` compares a string case-insensitively with the enum name in
        /// `Mapping.Item2`. Non-string objects give false without touching `Mapping`, but a string
        /// input needs `Mapping` set.
        /// </summary>
        private sealed class AlarmFieldClosure
        {
            public Tuple<string, AlarmFields>? Mapping;
            internal static AlarmFieldClosure? CachedInstance;
            internal bool MatchesAlarmField(object obj)
            {
                string text = obj as string;
                if (text != null)
                {
                    return string.Equals(text, Mapping.Item2.ToString(), StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    return false;
                }
            }
            internal static bool IsInstanceNull()
            {
                return CachedInstance == null;
            }

            internal static AlarmFieldClosure? GetInstance()
            {
                return CachedInstance;
            }
        }
        /// <summary>
        /// Both match methods use the same case-insensitive comparison with `Name`, one for object
        /// input and one for string input. When `Name` is null, no non-null text matches.
        /// </summary>
        private sealed class NameMatchClosure
        {
            public string? Name;
            public Func<string, bool>? NamePredicate;
            internal static NameMatchClosure? CachedInstance;
            internal bool MatchesObject(object obj)
            {
                string text = obj as string;
                if (text != null)
                {
                    return string.Equals(text, Name, StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    return false;
                }
            }
            internal bool MatchesText(string obj)
            {
                if (obj != null)
                {
                    string text = obj;
                    return string.Equals(text, Name, StringComparison.OrdinalIgnoreCase);
                }
                return false;
            }

            internal static bool IsInstanceNull()
            {
                return CachedInstance == null;
            }

            internal static NameMatchClosure? GetInstance()
            {
                return CachedInstance;
            }
        }
        /// <summary>
        /// `QuoteColumnName` and `BuildParameterName` both dereference `Owner`, so `Owner` must be
        /// set first. A null `Suffix` adds nothing to the name.
        /// </summary>
        private sealed class ParameterNameClosure
        {
            public DatabaseManager? Owner;
            public string? Suffix;
            internal static ParameterNameClosure? CachedInstance;


            internal string QuoteColumnName(DataBaseItems column)
            {
                // Same encoding as `BuildColumnName` in the outer class.
                return Owner.EncodeColumnName(column.ColumnName);
            }

            internal string BuildParameterName(DataBaseItems column)
            {
                // The suffix is added after MapColumnName has transformed the column name, then the
                // combined text goes to CheckColumnName.
                return Owner.CheckColumnName(Owner.MapColumnName(column.ColumnName) + Suffix);
            }

            internal static bool IsInstanceNull()
            {
                return CachedInstance == null;
            }

            internal static ParameterNameClosure? GetInstance()
            {
                return CachedInstance;
            }
        }
        /// <summary>
        /// `Owner` must be set before `BuildParameterName` is called. An Index of 0 still appends
        /// "0".
        /// </summary>
        private sealed class IndexedParameterClosure
        {
            public int Index;
            public DatabaseManager? Owner;
            internal static IndexedParameterClosure? CachedInstance;
            internal string BuildParameterName(DataBaseItems column)
            {
                // The index is added to the untransformed column name, so "Qty" with Index 2 gives
                // "Qty2" before CheckColumnName.
                return Owner.CheckColumnName($"{column.ColumnName}{Index}");
            }
            internal static bool IsInstanceNull()
            {
                return CachedInstance == null;
            }

            internal static IndexedParameterClosure? GetInstance()
            {
                return CachedInstance;
            }
        }
        private sealed class ColumnNameClosure
        {
            public string ColumnName;
            internal static ColumnNameClosure? CachedInstance;
            /// <summary>
            /// Case-insensitive match on the column name. An item whose `ColumnName` is null throws
            /// here.
            /// </summary>
            internal bool HasColumnName(DataBaseItems item)
            {
                return item.ColumnName.Equals(ColumnName, StringComparison.OrdinalIgnoreCase);
            }
            internal static bool IsInstanceNull()
            {
                return CachedInstance == null;
            }

            internal static ColumnNameClosure? GetInstance()
            {
                return CachedInstance;
            }
        }
        private sealed partial class QueryClosure
        {
            public DatabaseManager Owner;
            public string FirstValue;
            public string SecondValue;
            public bool Flag;
            internal static QueryClosure? CachedInstance;
        }
    }
}
