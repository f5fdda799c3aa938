namespace Kernel.Helpers
{
    public interface IDriverBacnetURI : ICommURI
    {
        int ObjectIndex { get; set; }

        /// <summary>
        /// Instance is a string, while the object and property are chosen by index.
        /// </summary>
        string Instance { get; set; }

        int PropertyIndex { get; set; }

        // gets the device source (device or points)
        object PropertySource { get; set; }
    }
}
