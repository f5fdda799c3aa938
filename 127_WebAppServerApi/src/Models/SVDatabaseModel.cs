namespace WebAppServerApi.Models
{
    /// <summary>
    /// Request body of SVDatabase Select/Insert/Delete/Update: the provider (empty for a connection
    /// parameter alone), the connection string and the SQL command text. Written from SVDatabaseController.
    /// </summary>
    public class SVDatabaseModel
    {
        public string ProvString { get; set; }
        public string ConnString { get; set; }
        public string CmdString { get; set; }
    }
}
