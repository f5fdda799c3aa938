namespace Kernel.Helpers
{
    /// <summary>
    /// Common Interface for the multiselection property grid.
    /// </summary>
    public interface ICommomProperties
    {
        /// <summary>
        /// Gets the property grid name.
        /// </summary>
        string PGName { get; }
    }
}
