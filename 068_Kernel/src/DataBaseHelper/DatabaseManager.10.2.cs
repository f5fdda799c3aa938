using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ConfigSuite.ProjectSettings;

namespace Kernel.DataBaseHelper;

public partial class DatabaseManager
{
    // Replaces double-quoted identifiers with square brackets, as expected by Microsoft Access
    private static string ACTempalte(string query)
    {
        if (string.IsNullOrEmpty(query))
            return query;

        if (query.Length == 1)
            return query;

        if (!query.Contains('"'))
            return query;

        var charArray = query.ToCharArray();
        var previous = charArray[0];
        var insideBrackets = previous == '"';

        if (insideBrackets)
            charArray[0] = '[';

        for (var i = 1; i < charArray.Length; i++)
        {
            var current = charArray[i];
            if (current == '"' && previous != '\\')
            {
                charArray[i] = insideBrackets ? ']' : '[';
                insideBrackets = !insideBrackets;
            }
            previous = current;
        }

        return new string(charArray);
    }

    public List<List<object>> ReadTable(string queryString, int maxColumns, bool formatDateTime = false, string dateTimeFields = "")
    {
        if (dataSource == "MicrosoftAccess")
        {                    
            queryString = ACTempalte(queryString);            
        }
        var countRows = new List<List<object>>();
        ConnectToDataBase(AnnJOU2DI1, dhwJXrf4VZ);

        if (!IsConfigured())
            Thread.Sleep(1000);

        if (IsConfigured())
        {
            IDataReader reader = null;
            IDbCommand readSQL = null;
            if (JL7J4KF9cK != null)
                lock (JL7J4KF9cK.ConnectionString) // We need this lock to ensure that no other thread is using the connection at this moment.
                {
                    try
                    {                        
                        var cultureInfo = Thread.CurrentThread.CurrentCulture;
                        if (formatDateTime && ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length)!= -1)
                        {
                            cultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("en-US"); // For the tt to be accepted on the formatting, the culture needs to be en-US
                        }
                        readSQL = JL7J4KF9cK.CreateCommand();
                        readSQL.CommandText = queryString;
                        reader = readSQL.ExecuteReader();
                        while (reader.Read())
                        {
                            var record = new List<object>();
                            for (var i = 0; i < reader.FieldCount && i <= maxColumns; i++)
                            {
                                var value = reader.GetValue(i);
                                if (formatDateTime || dateTimeFields.Split(',').Contains(i.ToString()))
                                {
                                    if (value is DateTime)
                                        value = ((DateTime)value).ToLocalTime().ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, cultureInfo);
                                }
                                // A bit hacky: This way we format audit timestamp that is a long no a DateTime
                                if (queryString.Contains(" FROM audit_") && i == 4 || dateTimeFields.Split(',').Contains(i.ToString()))
                                {
                                    var valueDouble = new long();
                                    if (long.TryParse(value.ToString(), out valueDouble))
                                        value = new DateTime(valueDouble).ToLocalTime().ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, cultureInfo);
                                }                                
                                record.Add(value);
                            }
                            countRows.Add(record);
                        }
                        return countRows;
                    }
                    catch (Exception ex)
                    {
                        TryReconnection(ex);
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Close();
                            reader.Dispose();
                            reader = null;
                        }
                        
                        if (readSQL != null)
                        {
                            readSQL.Dispose();
                            readSQL = null;
                        }
                    }
                }
        }

        return countRows;
    }

    public List<List<object>> ReadTable(string tableName, string columns, string filter, int maxColumns, string orderBy = "")
    {
        if (tableName == null)
            return new List<List<object>>();
        if (!String.IsNullOrEmpty(filter))
            filter = " WHERE " + filter;
        if (!string.IsNullOrEmpty(orderBy))
            orderBy = "ORDER BY " + orderBy;
        if (String.IsNullOrEmpty(columns))
            columns = "*";

        if (dataSource != "MicrosoftAccess" && !IsOdbcMySql() && !IsOracle)
        {
            if (!tableName.StartsWith("\""))
                tableName = "\"" + tableName;
            if (!tableName.EndsWith("\""))
                tableName += "\"";
        }       

        string queryString = string.Format("SELECT {0} FROM {1} {2} {3}", columns, tableName, filter, orderBy);
        return ReadTable(queryString, maxColumns);
    }

    public string UpdateTableNameFreeQuery(string query)
    {
        if (string.IsNullOrEmpty(query))
            return "";

        if (dataSource == "MicrosoftAccess" || IsOdbcMySql())
            return query;        

        var parts = query.Split(" ");
        bool fromDetected = false;

        for (var i = 0; i < parts.Length; i++)
        {
            var part = parts[i];

            if (string.IsNullOrEmpty(part))
                continue;

            if (!fromDetected)
            {
                if (part.ToUpper().Trim() == "FROM")
                    fromDetected = true;
                continue;
            }

            var charArray = part.ToCharArray();

            bool addOpeningQuote = false;
            bool addClosingQuote = false;

            if (charArray[0] != '"')
            {
                if (charArray[0] == '\'')
                    charArray[0] = '"';
                else
                    addOpeningQuote = true;
            }

            if (charArray[charArray.Length - 1] != '"')
            {
                if (charArray[charArray.Length - 1] == '\'')
                    charArray[charArray.Length - 1] = '"';
                else
                    addClosingQuote = true;
            }

            part = new string(charArray);

            if (addOpeningQuote)
                part = "\"" + part;

            if (addClosingQuote)
                part += "\"";

            parts[i] = part;
            break;
        }

        return string.Join(" ", parts);
    }

    public List<DataBaseItems> GetDefaultDataBaseItems(bool saveTsFormatted)
    {
        var _dataBaseItems = new List<DataBaseItems>();
        var DataBaseItemTagValue = new DataBaseItems("tagValue", null, "VARCHAR", System.Data.DbType.String, false, false);
        var DataBaseItemTagQuality = new DataBaseItems("quality", null, "INTEGER", System.Data.DbType.Int32, false, false);
        var DataBaseItemTagTimestamp = new DataBaseItems("ts", null, "DECIMAL", System.Data.DbType.Decimal, false, false);

        _dataBaseItems.Add(DataBaseItemTagValue);
        _dataBaseItems.Add(DataBaseItemTagQuality);
        _dataBaseItems.Add(DataBaseItemTagTimestamp);

        if (saveTsFormatted)
        {
            var DataBaseItemtsFormatted = new DataBaseItems("tsFormatted", null, "VARCHAR", System.Data.DbType.String, false, false);
            _dataBaseItems.Add(DataBaseItemtsFormatted);
        }

        return _dataBaseItems;
    }        

    private void TryStuffAfterConnectionCompleted(Task task)
    {                
        FWfJZa6aEW = null;
    }

    private string CreateColumn(DataBaseItems item)
    {
        string columnName = ApplyCorrectDataBaseFormat(item.ColumnName);
        string columnType = ApplyCorrectDataBaseColumnType(item.ColumnType);
        return columnName + " " + columnType;
    }

    private string GetColumnName(DataBaseItems column) // returns a string with the correct column name depending on whether it's a keyword for a database or not
    {                
        if (column.ColumnName.ToUpper() == "COMMENT")
            return ApplyColumnNameFormat("commentary");

        return ApplyColumnNameFormat(column.ColumnName);
    }

    private string GetColumnNameWithoutFormat(DataBaseItems column)
    {
        return ApplyColumnNameFormat(column.ColumnName);
    }
}
