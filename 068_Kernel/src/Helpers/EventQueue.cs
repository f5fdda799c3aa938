/*
 * Pairs a boolean event value with a DateTime, both fixed once the constructor sets them.
 */
namespace Kernel.Helpers
{
    internal class EventQueue
    {
        public EventQueue(bool value, System.DateTime time)
        {
            this.Event = value;
            this.Time = time;
        }

        public bool Event { get; }
        public System.DateTime Time { get; }
    }
}
