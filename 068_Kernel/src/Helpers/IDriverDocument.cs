namespace Kernel.Helpers
{
    public interface IDriverDocument
    {
        /// <summary>
        /// Driver type here is a string, not the DriverTypes enum.
        /// </summary>
        string DriverType { get; }
    }
}
