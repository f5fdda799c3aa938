using Kernel.win;
using Kernel.Helpers;

namespace Kernel.Helpers
{
    /// <summary>
    /// A specific URI which contains the necessary information for the MQTT protocol
    /// </summary>
    public class DriverMqttURI : CommURI, IDriverMqttURI
    {
        /// <summary>
        /// Constructor which pases the uri given as parameter
        /// </summary>
        /// <param name="uri">The DriverMqttURI which contains the necessary information for the mqtt protocol</param>
        public DriverMqttURI(string uri) : base(uri) { }

        /// <summary>
        /// Getter/Setter of the property topic of the DriverMqttURI
        /// </summary>
        public string Topic
        {
            get { return Item.GetElement(1); }
            // The change test runs before the write so SetChanged fires only when the topic text
            // differs.
            set{  bool b = Topic != value;
                Item = Item.SetElement(1,value);
                if (b)
                    SetChanged("Topic");
            }
        }

        /// <summary>
        /// Getter/Setter of the property QoS of the DriverMqttURI
        /// </summary>
        public byte QoS
        {
            // Element 2 is read and written as a byte; no range check is applied here.
            get { return Item.GetElementByte(2); }
            set{bool b = QoS != value;
                Item=Item.SetElementByte(2,value);
                    if (b)
                        SetChanged("QoS");
            }
        }

        /// <summary>
        /// Getter/Setter of the property retain of the DriverMqttURI
        /// </summary>
        public bool Retain
        {
            // Element 3 is read and written as a boolean.
            get { return Item.GetElementBool(3); }
            set
            {
                bool b = Retain != value;
                Item=Item.SetElementBool(3,value);
                if (b)
                    SetChanged("Retain");
            }
        }
    }

}
