using System.Collections.Generic;

namespace Kernel.AppClient
{
    /// <summary>
    /// Used to represent licensing information.
    /// </summary>
    public class ProprietaryInfo
    {
        /// <summary>
        /// Gets or sets the number of alarms to be generated.
        /// </summary>
        public Dictionary<string, long> Alarms { get; set; }

        /// <summary>
        /// Gets or sets the number of events to be logged.
        /// </summary>
        public Dictionary<string, long> Events { get; set; }

        /// <summary>
        /// Gets or sets the number of historical points to be collected.
        /// </summary>
        public Dictionary<string, long> Histories { get; set; }
    }
}
