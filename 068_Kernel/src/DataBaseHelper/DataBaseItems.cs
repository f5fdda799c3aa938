namespace Kernel.DataBaseHelper
{
  /// <summary>
  /// One column of a table as the database helpers see it; ColumnType keeps the native type name,
  /// and DbType holds the generic type alongside it.
  /// </summary>
  public class DataBaseItems
  {
    private string _columnName;

    private object _columnValue;

    private string _columnType;

    private System.Data.DbType _dbType;

    private bool _isNotNull;

    private bool _isIdentity;

    public string ColumnName
    {
      get
      {
        return this._columnName;
      }
      set
      {
        if (_columnName == value) { return; }
        _columnName = (value);
      }
    }

    /// <summary>
    /// The value of the database table column.
    /// </summary>
    public object ColumnValue
    {
      get
      {
        return this._columnValue;
      }
      set
      {
        // With object operands == compares references, so an equal boxed value still passes and is
        // stored; only the same instance, or null over null, is skipped.
        if (_columnValue == value) { return; }
        _columnValue = (value);
      }
    }

    /// <summary>
    /// The original database type of the column.
    /// </summary>
    public string ColumnType
    {
      get
      {
        return this._columnType;
      }
      set
      {
        if (_columnType == value) { return; }
        _columnType = (value);
      }
    }

    /// <summary>
    /// The data type of the database column, see DbType.
    /// </summary>
    public System.Data.DbType DbType
    {
      get
      {
        return this._dbType;
      }
      set
      {
        if (_dbType == value) { return; }
        _dbType = (value);
      }
    }

    /// <summary>
    /// Indicating whether the data item is NOT NULL
    /// </summary>
    public bool IsNotNull
    {
      get
      {
        return this._isNotNull;
      }
      set
      {
        if (_isNotNull == value) { return; }
        _isNotNull = (value);
      }
    }

    /// <summary>
    /// Indicates whether the data item is identity.
    /// </summary>
    public bool IsIdentity
    {
      get
      {
        return this._isIdentity;
      }
      set
      {
        if (_isIdentity == value) { return; }
        _isIdentity = value;
      }
    }

    /// <summary>
    /// Both flags default to false. Guards only skip values already holding field defaults.
    /// </summary>
    public DataBaseItems(string columName, object columValue, string columnType,
    System.Data.DbType dbType, bool isNotNull = false, bool isIdentity = false)
    {
      ColumnName = columName;
      ColumnType = columnType;
      ColumnValue = columValue;
      DbType = dbType;
      IsNotNull = isNotNull;
      IsIdentity = isIdentity;
    }
  }
}
