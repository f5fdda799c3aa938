using System;
using System.Collections.Generic;
using System.Timers;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Tag;

namespace Kernel.ProjectInfo
{
    public class LicenseInfo
    {
        /// <summary>
        /// Tag limit used by CanCreateNewTagRT.
        /// </summary>
        public static int NumberOfTags = 1000;
        /// <summary>
        /// CheckNumberOfViewers allows new viewers only while the count is below this value, so
        /// with 2, a third distinct viewer is refused.
        /// </summary>
        public static int NumberOfViewers = 2;
        public static bool Educational = false;
        public static string LicenseSerialNumber;
        public static string LicenseType = String.Empty;
        public static DateTime LicenseExpirationDate;
        /// <summary>
        /// Shared viewer registry, and also the object every method here locks on, whether through
        /// Monitor.Enter or lock.
        /// </summary>
        public static ConnectedViewers MapIdsConnected = new ConnectedViewers();
        /// <summary>
        /// Ids registered as web viewers, each added at most once; the purge uses membership here
        /// to choose which message to log.
        /// </summary>
        public static List<string> lWebUrls = new List<string>();
        private static string _LicenseVersion;
        public static string LicenseVersion
        {
            get
            {
                // Until a value is assigned, the getter returns a fixed fallback string instead of
                // null.
                if (_LicenseVersion == null)
                {
                    return "4.0.X.Y";
                }
                return _LicenseVersion;
            }

            set
            {
                _LicenseVersion = value;
            }
        }
        /// <summary>
        /// Null means nothing has been flagged yet; the check methods treat null as "not
        /// disconnected".
        /// </summary>
        private static HashSet<string> HashIpToDisconnectedToWeb;
        private static HashSet<string> HashIdToDisconnectedToWeb;
        /// <summary>
        /// Null or empty ids are ignored. An unknown id is passed to AddViewerConnected, which
        /// enters the same monitor again while it is held; Monitor is reentrant, so this does not
        /// deadlock. For a known id, IsWeb and LastPingTime are updated, and ip is used only when
        /// the viewer is new.
        /// </summary>
        public static void UpdateConnectedViewerPing(string id, bool isWeb, string ip)
        {
            if (!string.IsNullOrEmpty(id))
            {
                ConnectedViewers m = MapIdsConnected;
                
                {
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(m, ref lockTaken);
                        // A null result from GetConnectedViewer is how an unregistered id is
                        // detected.
                        if ((MapIdsConnected.GetConnectedViewer(id) == null))
                        {
                            AddViewerConnected(id, isWeb, ip);
                        }
                        else
                        {
                            ConnectedViewer v = MapIdsConnected.GetConnectedViewer(id);
                            v.IsWeb = isWeb;
                            v.LastPingTime = DateTime.Now;
                        }
                        
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            System.Threading.Monitor.Exit(m);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// A new id is logged and then added to the map. An id already present only gets its
        /// LastPingTime refreshed; its IsWeb flag and ip stay as first registered.
        /// </summary>
        public static void AddViewerConnected(string id, bool isWeb, string ip)
        {
            if (!string.IsNullOrEmpty(id))
            {
                ConnectedViewers m = MapIdsConnected;
                
                {
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(m, ref lockTaken);
                        if (!MapIdsConnected.ContainsKey(id))
                        {
                            if (isWeb)
                            {
                                // lWebUrls is a public field and may have been set to null, so it
                                // is recreated before use.
                                if (lWebUrls == null)
                                {
                                    lWebUrls = new List<string>();
                                }

                                if (!lWebUrls.Contains(id))
                                {
                                    lWebUrls.Add(id);
                                }

                                string w = string.Format(StringTable.WebStarting, id);
                                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.Web, w);
                            }
                            else
                            {
                                // The ip is appended as format argument {1} after the string table
                                // message, and id fills argument {0}.
                                string s = string.Format(StringTable.Runtime_ViewerConnected + ". {1}", id, ip);
                                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.Viewer, s);
                            }

                            // Added after logging, so the map entry exists only once the branch
                            // above has run.
                            MapIdsConnected.Add(id, isWeb, ip);
                        }
                        else
                        {
                            MapIdsConnected.GetConnectedViewer(id).LastPingTime = DateTime.Now;
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            System.Threading.Monitor.Exit(m);
                        }
                    }

                }
                
            }
        }

        /// <summary>
        /// Removes the id under the lock, without logging and without touching lWebUrls or tag
        /// subscriptions, unlike the purge below.
        /// </summary>
        public static void RemoveViewer(string id)
        {
            ConnectedViewers m = MapIdsConnected;
             
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(m, ref lockTaken);
                    MapIdsConnected.Remove(id);
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(m);
                    }
                }

            }
            
        }

        /// <summary>
        /// For each viewer the map reports as timed out, this logs a web stop or a viewer
        /// disconnect, removes the viewer from the map, and unsubscribes its tags.
        /// </summary>
        public static void tryRemoveViewerConnected()
        {
            ConnectedViewers m = MapIdsConnected;
            
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(m, ref lockTaken);
                    foreach (var f in MapIdsConnected.GetTimeoutedViews())
                    {
                        // Only ids found in lWebUrls are logged as web stops, and they are removed
                        // from that list here.
                        if (lWebUrls != null && lWebUrls.Contains(f))
                        {
                            lWebUrls.Remove(f);
                            string w = string.Format(StringTable.WebStopping, f);
                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.Web, w);
                        }
                        else
                        {
                            string s = string.Format(StringTable.Runtime_ViewerDisconnected, f);
                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.Viewer, s);
                        }

                        MapIdsConnected.Remove(f);
                        TagManager.UnsubscribeFromViewerClosed(f);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(m);
                    }
                }

            }
            
        }

        /// <summary>
        /// Reads the count without taking the lock.
        /// </summary>
        public static int NumberOfViewersConnected()
        {
            return MapIdsConnected.Count();
        }

        public static bool CheckNumberOfViewers()
        {
            return MapIdsConnected.Count() < NumberOfViewers;
        }

        /// <summary>
        /// A key already in the map is accepted even when the limit is reached, because it does not
        /// add a new viewer; any other key falls through to the limit check.
        /// </summary>
        public static bool CanAddNewViewer(string ip)
        {
            if (MapIdsConnected.ContainsKey(ip))
            {
                return true;
            }
            else
            {
                return CheckNumberOfViewers();
            }
            
        }

        /// <summary>
        /// Returns false for "RT" and "RED" and true for anything else, including the empty
        /// default.
        /// </summary>
        public static bool CheckEngineeringLicense()
        {
            if (LicenseType == "RT")
            {
                return false;
            }

            return LicenseType != "RED";
        }

        /// <summary>
        /// Worked example: with NumberOfTags = 1000 and 990 tags in the database, a request for 10
        /// gives 1000 &gt;= 1000, which is true; a request for 11 is false.
        /// </summary>
        public static bool CanCreateNewTagRT(int qtdeTags)
        {
            bool canCreate = false;
            int qtdeTagsInDB = TagManager.findNumberOfTags();

            if (NumberOfTags >= qtdeTagsInDB + qtdeTags)
            {
                canCreate = true;
            }

            return canCreate;
        }

        /// <summary>
        /// The limit comes from a project setting string, and if that string does not parse as an
        /// int the method returns false.
        /// </summary>
        public static bool CanCreateNewTag(int qtdeTags)
        {
            bool canCreate = false;
            int qtdeMaxTags;
            if (int.TryParse(ProjectSettingsHandler.EngineeringNumberOfTags, out qtdeMaxTags))
            {
                int qtdeTagsInDB = TagManager.findNumberOfTags();
                if (qtdeMaxTags >= qtdeTagsInDB + qtdeTags)
                {
                    canCreate = true;
                }
            }

            return canCreate;
        }

        public static List<string> GetConnectedViewers(bool formatted)
        {
            lock (MapIdsConnected)
            {
                return MapIdsConnected.GetConnectedViewers(formatted);
            }
        }

        /// <summary>
        /// The null-conditional operator yields null if the map is null, and this call takes no
        /// lock.
        /// </summary>
        public static List<string> GetViewersIdByIp(string ip) => MapIdsConnected?.GetViewersIdByIp(ip);

        /// <summary>
        /// The ip is recorded before the map is consulted, so it stays flagged even when the map is
        /// null. When the ip is this machine's address, both loopback aliases are recorded too, so
        /// later checks from either alias match. The return value is whatever the map's
        /// DisconnectWebByIp returns, or 0 if there is no map.
        /// </summary>
        public static int DisconnectWebByIp(string ip)
        {
            if (HashIpToDisconnectedToWeb == null)
            {
                HashIpToDisconnectedToWeb = new HashSet<string>();
            }

            if (!HashIpToDisconnectedToWeb.Contains(ip))
            {
                HashIpToDisconnectedToWeb.Add(ip);
            }

            if (ip == NetworkHelper.LocalIPAddress)
            {
                if (!HashIpToDisconnectedToWeb.Contains("localhost"))
                {
                    HashIpToDisconnectedToWeb.Add("localhost");
                }

                if (!HashIpToDisconnectedToWeb.Contains("127.0.0.1"))
                {
                    HashIpToDisconnectedToWeb.Add("127.0.0.1");
                }
            }

            if (MapIdsConnected == null)
            {
                return 0;
            }

            lock (MapIdsConnected)
            {
                return MapIdsConnected.DisconnectWebByIp(ip);
            }
        }

        /// <summary>
        /// An empty id returns 0 without being recorded; otherwise the id is recorded before the
        /// map is consulted.
        /// </summary>
        public static int DisconnectWebById(string id)
        {
            if (string.IsNullOrEmpty(id))
                return 0;

            if (HashIdToDisconnectedToWeb == null)
            {
                HashIdToDisconnectedToWeb = new HashSet<string>();
            }

            if (!HashIdToDisconnectedToWeb.Contains(id))
            {
                HashIdToDisconnectedToWeb.Add(id);
            }

            if (MapIdsConnected == null)
            {
                return 0;
            }

            lock (MapIdsConnected)
            {
                return MapIdsConnected.DisconnectWebById(id);
            }
        }

        public static bool CheckDisconnectedIpAtWeb(string ip)
        {
            if (HashIpToDisconnectedToWeb == null)
            {
                return false;
            }

            if (HashIpToDisconnectedToWeb.Contains(ip))
            {
                return true;
            }

            if (ip == NetworkHelper.LocalIPAddress)
            {
                if (HashIpToDisconnectedToWeb.Contains("localhost"))
                {
                    return true;
                }

                return HashIpToDisconnectedToWeb.Contains("127.0.0.1");
            }

            return false;
        }

        public static bool CheckDisconnectedIdAtWeb(string id)
        {
            if (HashIdToDisconnectedToWeb == null)
            {
                return false;
            }

            return HashIdToDisconnectedToWeb.Contains(id);
        }

        public static void RemoveDisconnectedIpAtWeb(string ip)
        {
            if (HashIpToDisconnectedToWeb == null)
            {
                return;
            }

            HashIpToDisconnectedToWeb.Remove(ip);
            if (ip == NetworkHelper.LocalIPAddress)
            {
                HashIpToDisconnectedToWeb.Remove("localhost");
                HashIpToDisconnectedToWeb.Remove("127.0.0.1");
            }
        }

        public static void RemoveDisconnectedIdAtWeb(string id)
        {
            if (HashIdToDisconnectedToWeb == null)
            {
                return;
            }

            // Removing an id that is not present has no effect.
            HashIdToDisconnectedToWeb.Remove(id);
        }
    }
}
