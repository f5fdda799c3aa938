/*
 * Keeps an in-memory list of connected viewers and answers lookups, timeout scans, JSON listings
 * and disconnects against it. Each entry is keyed by its Viewer string, which ContainsKey, Remove
 * and GetConnectedViewer compare with ==. DisconnectWebByIp removes only web entries, matching
 * them by IP. The constructor creates the list that every member shares.
 */
using Kernel.Exceptions;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.ProjectSettings;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Kernel.ProjectInfo
{
    public class ConnectedViewers
    {
        /// <summary>
        /// Entries stay in insertion order, and the same Viewer may appear more than once because
        /// Add does not check for duplicates.
        /// </summary>
        private List<ConnectedViewer> _connected;

        public bool ContainsKey(string viewer)
        {
            foreach (ConnectedViewer v in _connected)
            {
                if (v.Viewer == viewer)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Removes every entry with this Viewer. For entries A, B, A, the first scan picks the last
        /// A, and a rescan after each removal finds the other A. The loop ends when a scan finds no
        /// match.
        /// </summary>
        public void Remove(string viewer)
        {
            ConnectedViewer toRemove = null;

            foreach (ConnectedViewer v in _connected)
            {
                if (v.Viewer == viewer)
                {
                    toRemove = v;
                }
            }

            while (toRemove != null)
            {
                _connected.Remove(toRemove);
                toRemove = null;
                foreach (ConnectedViewer v in _connected)
                {
                    if (v.Viewer == viewer)
                    {
                        toRemove = v;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first matching entry, or null when none matches.
        /// </summary>
        public ConnectedViewer GetConnectedViewer(string viewer)
        {
            foreach (ConnectedViewer v in _connected)
            {
                if (v.Viewer == viewer)
                {
                    return v;
                }
            }

            return null;
        }

        /// <summary>
        /// Only collects the Viewer strings of entries whose Timeout() is true. It does not remove
        /// them.
        /// </summary>
        public List<string> GetTimeoutedViews()
        {
            var timeout = new List<string>();
            foreach (ConnectedViewer v in _connected)
            {
                if (v.Timeout())
                {
                    timeout.Add(v.Viewer);
                }
            }

            return timeout;
        }

        public int Count()
        {
            return _connected.Count();
        }

        public void Add(string id, bool isWeb, string ip)
        {
            // A null id is rejected, but an id that is already present is added again.
            if (id == null)
            {
                throw new KernelException(ExceptionTypes.Error, "Id not defined");
            }

            // Both times come from DateTime.Now, so a new entry starts with its connection and
            // last ping times equal, in local time.
            _connected.Add(new ConnectedViewer
            {
                ConnectionTime = DateTime.Now,
                IsWeb = isWeb,
                LastPingTime = DateTime.Now,
                Viewer = id,
                Ip = ip
            });

        }

        public List<string> GetConnectedViewers(bool formatted)
        {
            var viewers = new List<string>();

            foreach (ConnectedViewer v in _connected)
            {
                var jObj = new JsonObject()
                {
                    { "IsWeb", v.IsWeb }
                };


                // For web entries, the "Ip" key carries the Viewer string rather than the Ip
                // field. Non-web entries get both their Ip and their Id.
                if (v.IsWeb)
                {
                    jObj.Add("Ip", v.Viewer);
                }
                else
                {
                    jObj.Add("Ip", v.Ip);
                    jObj.Add("Id", v.Viewer);
                }

                jObj.Add("Connection Time", v.ConnectionTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture));
                jObj.Add("Last Ping Time", v.LastPingTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture));

                // When formatted is true, JsonNode.ToString() gives indented output. Otherwise
                // ToJsonString gives compact output.
                viewers.Add(formatted ? jObj.ToString() : jObj.ToJsonString());
            }

            return viewers;
        }

        public List<string> GetViewersIdByIp(string ip)
        {
            var viewers = new List<string>();

            // A null or empty ip returns an empty list, so entries without an IP are never
            // matched.
            if (string.IsNullOrEmpty(ip))
            {
                return viewers;
            }

            if (_connected != null)
            {
                foreach (ConnectedViewer v in _connected)
                {
                    if (!string.IsNullOrEmpty(v.Ip))
                    {
                        if (v.Ip.Equals(ip, StringComparison.OrdinalIgnoreCase))
                        {
                            viewers.Add(v.Viewer);
                        }
                    }
                }
            }

            return viewers;
        }

        public int DisconnectWebByIp(string ip)
        {
            int count = 0;

            if (NetworkHelper.LocalIPAddress == ip)
            {
                count += DisconnectedByIp("localhost");
                count += DisconnectedByIp("127.0.0.1");
            }
            else
            {
                count += DisconnectedByIp(ip);
            }

            return count;
        }

        private int DisconnectedByIp(string ip)
        {
            if (_connected != null)
            {
                // Only web entries match, and the IP comparison ignores case.
                return _connected.RemoveAll(v => v.IsWeb && v.Ip.Equals(ip, StringComparison.OrdinalIgnoreCase));
            }

            return 0;
        }

        public ConnectedViewers()
        {
            _connected = new List<ConnectedViewer>();
        }
    }
}
