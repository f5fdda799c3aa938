namespace DatabaseEditor
{
    /// <summary>
    /// The kind of database a document connects to, from the source of the project's connection
    /// item. Access and SQL Server file sources carry a file path in the connection string.
    /// </summary>
    public enum DBSource
    {
        Unspecified,
        SqlServer,
        SqlServerFile,
        Oracle,
        Access,
        Odbc,
        PostgresSQL,
        MySQL,
        SQLite
    }
}
