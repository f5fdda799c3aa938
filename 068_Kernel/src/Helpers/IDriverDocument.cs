namespace Kernel.Helpers
{
    public interface IDriverDocument
    {
        /// <summary>
        /// Driver type here is a string, not the DriverTypes enum.
        /// </summary>
        string DriverType { get; }

        /// <summary>The kind of driver of the document.</summary>
        DriverTypes Type { get; }
    }
}
