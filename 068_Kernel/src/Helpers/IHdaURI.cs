using System;

namespace Kernel.Helpers
{
    public interface IHdaURI :  ICommURI
    {
        /// <summary>
        /// Gets or sets the name of the historical tag.
        /// The name contains the branches separated by
        /// the dot notation in a string.
        /// </summary>
        string ItemHda { get; set; }

        /// <summary>
        /// Start and end can each be given as a fixed time, an index choice or a tag name, and all
        /// three sit side by side.
        /// </summary>
        DateTime StartTime { get; set; }
        DateTime EndTime { get; set; }

        int IndexStartDate { get; set; }
        int IndexEndDate { get; set; }

        string StartDateTagName { get; set; }
        string EndDateTagName { get; set; }

        int NumberOfValues { get; set; }
        bool Bounds { get; set; }
        string Sync { get; set; }
        /// <summary>
        /// SyncIndex is read-only, while Sync is a settable string.
        /// </summary>
        int SyncIndex { get; }

        string ItemType { get; set; }

        /// <summary>
        /// Gets or sets the name of the initial tag
        /// </summary>
        string InitialTag { get; set; }

        /// <summary>
        /// Gets if the tag is enabled or not due to the
        /// time based frequency logger.
        /// </summary>
        bool IsEnabled { get; set; }
    }
}
