/*
 * Holds process-wide license limits and a registry of connected viewers in static fields that
 * every caller shares. Viewers enter through UpdateConnectedViewerPing or AddViewerConnected,
 * which refresh ping times. tryRemoveViewerConnected drops the ones that ConnectedViewers reports
 * as timed out and unsubscribes their tags. Ids of web viewers are also kept in lWebUrls so that
 * start and stop messages can be told apart. Most operations on MapIdsConnected lock on the map
 * object itself. A separate list of disconnected web IPs treats the local machine's address and
 * its loopback aliases as one.
 */
using System;
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.ProjectInfo
{
    public class LicenseInfo
    {
        #region properties

        /// <summary>
        /// Runs before any member is used and sets the defaults: 1000 tags, 2 viewers, not
        /// educational, an empty license type, and an empty viewer map and web list. licenseVersion
        /// and disconnectedWebIps stay null until they are assigned or created on demand.
        /// </summary>
        static LicenseInfo()
        {
            NumberOfTags = 1000;
            NumberOfViewers = 2;
            Educational = false;
            LicenseType = string.Empty;
            MapIdsConnected = new ConnectedViewers();
            lWebUrls = new List<string>();
            licenseVersion = null;
            disconnectedWebIps = null;
        }

        public static string LicenseVersion
        {
            // Returns the fixed fallback "4.0.X.Y" until a version is assigned, and again if null
            // is assigned later.
            get
            {
                if (licenseVersion == null)
                {
                    return "4.0.X.Y";
                }

                return licenseVersion;
            }
            set => licenseVersion = value;
        }

        public static int NumberOfTags;

        public static int NumberOfViewers;

        public static bool Educational;

        public static string LicenseSerialNumber;

        public static string LicenseType;

        public static DateTime LicenseExpirationDate;

        public static ConnectedViewers MapIdsConnected;

        public static List<string> lWebUrls;

        private static string licenseVersion;

        private static List<string> disconnectedWebIps;

        #endregion

        #region methods

        /// <summary>
        /// Null or empty ids are ignored. A known viewer only gets its web flag and ping time
        /// updated; an unknown one is registered.
        /// </summary>
        public static void UpdateConnectedViewerPing(string id, bool isWeb, string ip)
        {
            if (string.IsNullOrEmpty(id)) return;

            lock (MapIdsConnected)
            {
                var connectedViewer = MapIdsConnected.GetConnectedViewer(id);
                if (connectedViewer == null)
                {
                    // Monitor locks are reentrant, so AddViewerConnected can take the same lock on
                    // MapIdsConnected without blocking.
                    AddViewerConnected(id, isWeb, ip);
                }
                else
                {
                    connectedViewer.IsWeb = isWeb;
                    connectedViewer.LastPingTime = DateTime.Now;
                }
            }
        }

        public static void AddViewerConnected(string id, bool isWeb, string ip)
        {
            if (string.IsNullOrEmpty(id)) return;

            lock (MapIdsConnected)
            {
                // For an id that is already registered, only the ping time is refreshed; the ip
                // and web flag are left unchanged and nothing is logged.
                if (MapIdsConnected.ContainsKey(id))
                {
                    MapIdsConnected.GetConnectedViewer(id).LastPingTime = DateTime.Now;
                    return;
                }

                if (isWeb)
                {
                    if (lWebUrls == null) lWebUrls = new List<string>();
                    if (!lWebUrls.Contains(id)) lWebUrls.Add(id);
                    var str = string.Format(StringTable.WebStarting, id);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Web, str);
                }
                else
                {
                    // The localized message takes the id as {0}, and the appended ". {1}" places
                    // the ip after it.
                    var message = string.Format(StringTable.Runtime_ViewerConnected + ". {1}", id, ip);
                    RuntimeLogger.Log(MessageSeverity.Normal, RuntimeSource.Viewer, message);
                }

                MapIdsConnected.Add(id, isWeb, ip);
            }
        }

        public static void RemoveViewer(string id)
        {
            lock (MapIdsConnected)
            {
                MapIdsConnected.Remove(id);
            }
        }

        /// <summary>
        /// Handles each id returned by GetTimeoutedViews. Ids found in lWebUrls are removed from
        /// that list and logged as a web stop, while all others are logged as viewer disconnects.
        /// Each id is then removed from the map, and its tag subscriptions are dropped.
        /// </summary>
        public static void tryRemoveViewerConnected()
        {
            lock (MapIdsConnected)
            {
                var viewers = MapIdsConnected.GetTimeoutedViews();
                foreach (var item in viewers)
                {
                    string message;
                    if (lWebUrls != null && lWebUrls.Contains(item))
                    {
                        lWebUrls.Remove(item);
                        message = string.Format(StringTable.WebStopping, item);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Web, message);
                    }
                    else
                    {
                        message = string.Format(StringTable.Runtime_ViewerDisconnected, item);
                        RuntimeLogger.Log(MessageSeverity.Normal, RuntimeSource.Viewer, message);
                    }

                    MapIdsConnected.Remove(item);
                    TagManager.UnsubscribeFromViewerClosed(item);
                }
            }
        }

        public static int NumberOfViewersConnected()
        {
            return MapIdsConnected.Count();
        }

        public static bool CheckNumberOfViewers()
        {
            // True only while the count is strictly below the limit; with the default of 2, a
            // third viewer is refused.
            return MapIdsConnected.Count() < NumberOfViewers;
        }

        public static bool CanAddNewViewer(string ip)
        {
            // The argument is looked up as a map key, so a key that is already present is accepted
            // even when the limit has been reached.
            if (MapIdsConnected.ContainsKey(ip)) return true;
            return CheckNumberOfViewers();
        }

        /// <summary>
        /// Returns false for the license types "RT" and "RED", and true for anything else,
        /// including the empty default.
        /// </summary>
        public static bool CheckEngineeringLicense()
        {
            if (LicenseType == "RT") return false;
            return LicenseType != "RED";
        }

        public static bool CanCreateNewTagRT(int qtdeTags)
        {
            var result = false;
            var num = TagManager.findNumberOfTags();
            // Example: with a limit of 1000 and 990 existing tags, a request for 10 gives 1000 >=
            // 1000, which is true; a request for 11 is refused.
            if (NumberOfTags >= num + qtdeTags) result = true;
            return result;
        }

        public static bool CanCreateNewTag(int qtdeTags)
        {
            var result = false;
            // The engineering limit is parsed from project settings, and a value that cannot be
            // parsed refuses every request.
            if (!int.TryParse(ConfigSuite.ProjectSettings.ProjectSettingsHandler.EngineeringNumberOfTags, out var obj))
            {
                return result;
            }

            var num = TagManager.findNumberOfTags();
            if (obj >= num + qtdeTags) result = true;
            return result;
        }

        public static List<string> GetConnectedViewers(bool formatted)
        {
            lock (MapIdsConnected)
            {
                return MapIdsConnected.GetConnectedViewers(formatted);
            }
        }

        public static List<string> GetViewersIdByIp(string ip)
        {
            // Returns null when there is no map; no lock is taken here.
            return MapIdsConnected?.GetViewersIdByIp(ip);
        }

        public static int DisconnectWebByIp(string ip)
        {
            if (disconnectedWebIps == null)
            {
                disconnectedWebIps = new List<string>();
            }

            if (!disconnectedWebIps.Contains(ip))
            {
                disconnectedWebIps.Add(ip);
            }

            if (NetworkHelper.LocalIPAddress == ip)
            {
                if (!disconnectedWebIps.Contains("localhost"))
                {
                    disconnectedWebIps.Add("localhost");
                }

                if (!disconnectedWebIps.Contains("127.0.0.1"))
                {
                    disconnectedWebIps.Add("127.0.0.1");
                }
            }

            if (MapIdsConnected != null) lock (MapIdsConnected) return MapIdsConnected.DisconnectWebByIp(ip);
            return 0;
        }

        public static bool CheckDisconnectedIpAtWeb(string ip)
        {
            // Checks for an exact match first. For the local address it also matches the loopback
            // aliases added by DisconnectWebByIp.
            if (disconnectedWebIps == null) return false;

            var result = disconnectedWebIps.Contains(ip);
            if (result) return result;
            if (!(NetworkHelper.LocalIPAddress == ip)) return result;
            if (disconnectedWebIps.Contains("localhost")) return true;
            return disconnectedWebIps.Contains("127.0.0.1");
        }

        /// <summary>
        /// Reverses DisconnectWebByIp, also dropping the loopback aliases when the ip is the local
        /// address.
        /// </summary>
        public static void RemoveDisconnectedIpAtWeb(string ip)
        {
            if (disconnectedWebIps == null) return;

            disconnectedWebIps.Remove(ip);
            if (!(NetworkHelper.LocalIPAddress == ip)) return;

            disconnectedWebIps.Remove("localhost");
            disconnectedWebIps.Remove("127.0.0.1");
        }

        #endregion
    }
}
