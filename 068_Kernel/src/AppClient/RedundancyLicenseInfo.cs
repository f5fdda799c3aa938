namespace Kernel.AppClient
{
    /// <summary>
    /// Used to represent redundancy licensing information.
    /// </summary>
    public class RedundancyLicenseInfo
    {
        /// <summary>
        /// Gets or sets the number of IO points to be processed.
        /// </summary>
        public long NumberOfTags { get; set; }

        /// <summary>
        /// Gets or sets the number of clients the server can support.
        /// </summary>
        public long NumberOfClients { get; set; }

        /// <summary>
        /// Gets or sets the license model.
        /// </summary>
        public string LicenseType { get; set; }

        /// <summary>
        /// Gets or sets the license version.
        /// </summary>
        public string LicenseVersion { get; set; }
    }
}
