namespace Kernel.Helpers
{
    /// <summary>
    /// Common interface for the property grid.
    /// </summary>
    public interface IPropertyGridHelper
    {
        /// <summary>
        /// Gets the property grid name.
        /// </summary>
        string PGName { get; }
    }
}
