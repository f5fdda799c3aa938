/*
 * Holds one historical tag reading, made up of a value string, an integer quality and a tick-count
 * timestamp, serialized through its three ordered private fields.
 */
using ProtoBuf;
using System;
using System.Runtime.Serialization;

namespace Kernel.Helpers
{
    [ProtoContract]
    [DataContract(Name = "HistoryTagValues", Namespace = "Kernel.Helpers")]
    public class HistoryTagValues
    {
        [DataMember(Order = 1, Name = "Value")] private string value;
        [DataMember(Order = 2, Name = "Quality")] private int quality;
        [DataMember(Order = 3, Name = "Timestamp")] private long time;
        /// <summary>
        /// Carries no data member attribute, so it is not serialized with the other three fields.
        /// </summary>
        DateTime timef;
        public string Value { get { return this.value; } set { if (this.value != value) this.value = value; } }
        public int Quality { get { return this.quality; } set { if (this.quality != value) this.quality = value; } }
        public long Timestamp { get { return this.time; } set { if (this.time != value) this.time = value; } }
        /// <summary>
        /// The getter treats Timestamp as DateTime ticks, in 100-nanosecond units, and builds a new
        /// DateTime on each read.
        /// </summary>
        public DateTime TimeFormatted { get { return new DateTime(this.time); } set { if (this.timef != value) this.timef = value; } }
    }
}
