/*
 * Holds redundancy license values in mutable properties, each backed by a field that keeps its
 * initial default until a caller assigns a new value.
 */
using System.ServiceModel;
using System.ServiceModel.Description;

namespace Kernel.AppClient
{
    public class RedundancyLicenseInfo
    {
        /// <summary>
        /// Both counts start at long.MaxValue, the largest possible long, until set.
        /// </summary>
        private long _numberOfTags = long.MaxValue;

        private long _numberOfClients = long.MaxValue;

        /// <summary>
        /// The type and version strings start at these literals until assigned.
        /// </summary>
        private string _licenseType = "TRIAL";

        private string _licenseVersion = "3";

        public long NumberOfTags { get => _numberOfTags; set => _numberOfTags = value; }
        public long NumberOfClients { get => _numberOfClients; set => _numberOfClients = value; }
        public string LicenseType { get => _licenseType; set => _licenseType = value; }
        public string LicenseVersion { get => _licenseVersion; set => _licenseVersion = value; }
    }
}
