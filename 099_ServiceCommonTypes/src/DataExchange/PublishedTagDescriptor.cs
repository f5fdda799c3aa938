namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// One tag an application publishes to the broker under a namespace path.
    /// </summary>
    public class PublishedTagDescriptor
    {
        public string NamespacePath { get; set; }

        public string SourceApplicationName { get; set; }

        public string SourceMachineName { get; set; }

        public string SourceTagName { get; set; }

        public string DataType { get; set; }

        public PublishAccess AccessMode { get; set; }

        public bool PublishOnChange { get; set; }

        public int PublishIntervalMs { get; set; }

        /// <summary>
        /// Null when the tag is published without a deadband.
        /// </summary>
        public double? PublishDeadband { get; set; }

        public bool PublishQuality { get; set; }

        public bool PublishTimestamp { get; set; }

        public string Description { get; set; }

        public string EngineeringUnit { get; set; }

        public string NamespaceProfile { get; set; }
    }
}
