/*
 * Tracks connected viewers in an in-memory list, each recording an id, a web flag, an IP, and
 * connection and last-ping times set by Add. Lookups and single removal match the id exactly and
 * case-sensitively. IP search and the bulk web disconnects compare ignoring case and remove every
 * match. Results go out as id lists, removal counts or one JSON string per viewer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;

namespace Kernel.ProjectInfo
{
    public class ConnectedViewers
    {

        /// <summary>
        /// Add does not check for an existing id, so the same id can appear more than once.
        /// </summary>
        private List<ConnectedViewer> _connectedViewers = new List<ConnectedViewer>();

        public bool ContainsKey(string viewer)
        {
            // Returns on the first viewer whose id matches exactly, so an empty list yields false.
            foreach (var _ in _connectedViewers.Where(_ => _.Viewer == viewer))
            {
                return true;
            }
            return false;
        }
        public void Remove(string viewer)
        {
            ConnectedViewer viewerToRemove = null;
            // Only the first matching entry is taken, so other entries with the same id stay in
            // the list.
            foreach (var connectedViewer in _connectedViewers.Where(_ => _.Viewer == viewer))
            {
                viewerToRemove = connectedViewer;
                break;
            }

            if (viewerToRemove != null)
            {
                _connectedViewers.Remove(viewerToRemove);
            }
        }
        public ConnectedViewer GetConnectedViewer(string viewer)
        {
            foreach (var connectedViewer in _connectedViewers.Where(_ => _.Viewer == viewer))
            {
                return connectedViewer;
            }

            return null;
        }

        public List<string> GetTimeoutedViews()
        {
            var toRet = new List<string>();

            // Asks each viewer's own Timeout() and collects the ids of those that answer true,
            // leaving the list unchanged.
            foreach (var _ in _connectedViewers) 
                if (_.Timeout()) 
                    toRet.Add(_.Viewer);

            return toRet;
        }

        public int Count()
        {
            return _connectedViewers.Count();
        }

        public void Add(string id,bool isWeb,string ip)
        {
            // Both timestamps take the same local clock reading at registration.
            var newViewer = new ConnectedViewer()
            {
                ConnectionTime = DateTime.Now,
                IsWeb = isWeb,
                LastPingTime = DateTime.Now,
                Viewer = id,
                Ip = ip,
            };
            _connectedViewers.Add(newViewer);
        }

        public List<string> GetConnectedViewers(bool formatted)
        {
            var result = new List<string>();

            foreach(var _ in _connectedViewers)
            {
                var obj = new JsonObject
                {
                     {"IsWeb",_.IsWeb },
                     {"Ip",_.Ip },
                     {"Id",_.Viewer },
                     {"Connection Time",_.ConnectionTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator,CultureInfo.InvariantCulture) },
                     {"Last Ping Time",_.LastPingTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator,CultureInfo.InvariantCulture) },
                };
                // When formatted is true, ToString produces indented JSON; otherwise ToJsonString
                // produces compact single-line JSON.
                result.Add(formatted ? obj.ToString() : obj.ToJsonString());
            }
            
            return result;
        }
        public List<string> GetViewersIdByIp(string ip)
        {
            // A null or empty ip returns an empty list, so viewers without an IP are never
            // matched.
            if (string.IsNullOrEmpty(ip))
            {
                return new List<string>();
            }
            if (_connectedViewers == null)
            {
                return new List<string>();
            }

            var lst = _connectedViewers
                .Where(viewer => !string.IsNullOrEmpty(viewer.Ip) && viewer.Ip.Equals(ip, StringComparison.OrdinalIgnoreCase))
                .Select(viewer => viewer.Viewer)
                .ToList();

            return lst;
        }
        public int DisconnectWebById(string id)
        {
            if (_connectedViewers == null)
            {
                return 0;
            }

            // Matches only web viewers whose non-empty id equals the given id ignoring case, so
            // non-web viewers with that id stay connected.
            bool NotWebViewerCondition(ConnectedViewer viewer)
            {
                if (!viewer.IsWeb)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(viewer.Viewer))
                {
                    return false;
                }
                return viewer.Viewer.Equals(id, StringComparison.OrdinalIgnoreCase);
            }
            // RemoveAll deletes every match, and its return value is the number removed.
            return _connectedViewers.RemoveAll(NotWebViewerCondition);
        }
        public int DisconnectWebByIp(string ip)
        {
            if (_connectedViewers == null)
            {
                return 0;
            }

            int RLockset;
            RLockset = 0;

            // When ip is this machine's address, entries stored as "localhost" are removed instead
            // of entries with that literal IP.
            if (NetworkHelper.LocalIPAddress == ip)
            {
                RLockset += RemoveAddres("localhost");
            }
            else
            {
                RLockset += RemoveAddres(ip);
            }

            RLockset += RemoveAddres("127.0.0.1");
            return RLockset;
        }
        private int RemoveAddres(string ip)
        {
            if (_connectedViewers == null)
            {
                return 0;
            }

            // Only web viewers with a non-empty IP equal to ip, ignoring case, are removed;
            // non-web viewers at that IP stay.
            bool NotWebViewerCondition(ConnectedViewer viewer)
            {
                if (!viewer.IsWeb)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(viewer.Ip))
                {
                    return false;
                }
                return viewer.Ip.Equals(ip, StringComparison.OrdinalIgnoreCase);
            }
            return _connectedViewers.RemoveAll(NotWebViewerCondition);
        }

    }
}
