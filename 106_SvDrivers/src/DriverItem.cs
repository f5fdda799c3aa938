using System.Collections.Generic;

namespace SvDrivers
{
    /// <summary>
    /// One tag of the MQTT driver, as Runtime uses it: Read subscribes to Topic, Write publishes Values on it. The engine
    /// fills the properties from the tag's item text in the order of DriversConfiguration/Mqtt.json.
    /// </summary>
    public class DriverItem
    {
        public string Topic { get; set; }

        /// <summary>0, 1 or 2.</summary>
        public int QoS { get; set; }

        public bool Retain { get; set; }

        public List<object> Values { get; set; }

        /// <summary>0 is good; otherwise a key of Errors.TableOfErrors.</summary>
        public int Status { get; set; }
    }
}
