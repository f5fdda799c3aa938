namespace Kernel.Helpers
{
    public interface IMLDocument
    {
        /// <summary>
        /// Gets or sets the type of the server.
        /// </summary>
        int Type { get; set; }
    }
}
