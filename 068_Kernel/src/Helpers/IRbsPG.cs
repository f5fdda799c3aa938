namespace Kernel.Helpers
{
    /// <summary>
    /// Interface for the advanced rule based system data.
    /// </summary>
    public interface IRbsPG
    {
        /// <summary>
        /// If true then this property is shown
        /// </summary>
        bool ShowPG(string displayName);
    }
}
