namespace DatabaseEditor
{
    /// <summary>
    /// The ADO.NET provider a database document connects with. DBDocument.Provider turns it into the
    /// provider name that Kernel's DataProvider takes; DBDocument.UpdateConnectionItem sets it from
    /// the provider of the project's connection item.
    /// </summary>
    public enum DBProvider
    {
        OleDB,
        SqlClient,
        OracleClient,
        Odbc,
        PostgresSQL,
        MySQL,
        SQLite
    }
}
