/*
 * Carries the value as text with a DataType name beside it, leaving the receiver to interpret the
 * text. Unlike the other exchange types, its strings have no defaults and start null, and HasValue
 * is a separate flag that nothing here derives from Value.
 */
using System;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// The current value of one namespace path, as published by its source application.
    /// </summary>
    public class DataExchangeValuePayload
    {
        public string NamespacePath { get; set; }

        public string Value { get; set; }

        public string DataType { get; set; }

        public string Quality { get; set; }

        public int QualityCode { get; set; }

        public DateTime TimestampUtc { get; set; }

        public string SourceApplicationName { get; set; }

        public string SourceMachineName { get; set; }

        public string SourceTagName { get; set; }

        public string SourceAddress { get; set; }

        public PublishAccess AccessMode { get; set; }

        public long SequenceNumber { get; set; }

        public bool HasValue { get; set; }
    }
}
