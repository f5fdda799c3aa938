/*
 * Holds three string-keyed maps of long values, one each for alarms, events and histories, with
 * public get and set access through plain properties.
 */
using Kernel.Helpers;
using System.Collections.Generic;

namespace Kernel.AppClient
{
    public class ProprietaryInfo
    {
        private Dictionary<string, long> _alarms;
        private Dictionary<string, long> _events;
        private Dictionary<string, long> _histories;

        public Dictionary<string, long> Alarms { get => _alarms; set => _alarms = value; }
        public Dictionary<string, long> Events { get => _events; set => _events = value; }
        public Dictionary<string, long> Histories { get => _histories; set => _histories = value; }
    }
}
