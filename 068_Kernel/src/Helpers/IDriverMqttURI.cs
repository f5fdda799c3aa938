/*
 * MQTT driver address: topic, QoS level and retain flag.
 */
namespace Kernel.Helpers
{
    public interface IDriverMqttURI : ICommURI
    {
        string Topic { get; set; }
        byte QoS { get; set; }
        bool Retain { get; set; }
    }
}
