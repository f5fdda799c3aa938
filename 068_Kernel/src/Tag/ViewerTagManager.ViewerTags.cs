/*
 * Keeps a fixed set of viewer tags in the client engine up to date: current user, profile, the
 * user's active, activated and inactive times, and the viewer's machine name and IP.
 * UpdateViewerTags reads the static user fields and the host details, then passes each value to
 * UpdateViewerTag. On the first call for a key, UpdateViewerTag only creates and stores the tag
 * property through GetTagProperty, and writes values only on later calls. SubscribeAll and
 * UnsubscribeAll walk that same m_tdpDictionaryTags and hand each property to m_tstRTagActions.
 * The Retrieve methods forward name queries to m_tstRTagActions, with a fallback when it is null.
 */
using ConfigSuite.Internationalization;
using Kernel.Clients;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;

namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
        /// <summary>
        /// Entries stay in m_tdpDictionaryTags after unsubscribing, so later updates write to the existing
        /// properties instead of creating them again.
        /// </summary>
        public static void UnsubscribeAll()
        {
            // Without the dictionary there is nothing to unsubscribe, so the call does nothing.
            if (m_tdpDictionaryTags == null)
                return;

            using (var dikItr = m_tdpDictionaryTags.GetEnumerator())
            {
                while (dikItr.MoveNext())
                {
                    var dik = dikItr.Current;
                    // Each property is handed to the tag actions object. The dictionary itself is
                    // only read here.
                    m_tstRTagActions.UnsubscribeProperty(dik.Value);
                }
            }
        }

        /// <summary>
        /// Subscribes again every tag property of m_tdpDictionaryTags (the counterpart of UnsubscribeAll).
        /// </summary>
        public static void SubscribeAll()
        {
            if (m_tdpDictionaryTags == null)
                return;

            // Iterates the same dictionary as UnsubscribeAll, so exactly the properties
            // unsubscribed there are subscribed again.
            foreach (var dik in m_tdpDictionaryTags)
                m_tstRTagActions.SubscribeProperty(dik.Value);
        }

        /// <summary>
        /// Plain static backing fields with no locking. The properties below and UpdateViewerTags
        /// read and write them directly.
        /// </summary>
        private static string currentUserName;
        private static string currentUserProfileName;
        /// <summary>
        /// Feeds two tags: seconds elapsed since it for UserActiveTime, and its raw ticks for
        /// UserActivatedTime.
        /// </summary>
        private static DateTime lastActivatedTime;
        /// <summary>
        /// Its ticks go to InactiveTime. UpdateViewerTag can also reset it to DateTime.Now while
        /// handling that tag.
        /// </summary>
        private static DateTime lastUserInteraction;

        public static string CurrentUserName { get { return currentUserName; } set { currentUserName = value; } }

        public static string CurrentUserProfileName { get { return currentUserProfileName; } set { currentUserProfileName = value; } }

        public static DateTime LastActivatedTime { get { return lastActivatedTime; } set { lastActivatedTime = value; } }


        public static DateTime LastUserInteraction { get { return lastUserInteraction; } set { lastUserInteraction = value; } }

        /// <summary>
        /// Update the viewer tags at client side engine
        /// </summary>
        public static void UpdateViewerTags()
        {
            //if don't has anyconnection present
            if (!Kernel.Clients.HelpersServiceClients.HasRuntimeConnection())
                return;

            //update the current user
            if (string.IsNullOrEmpty(CurrentUserName))
            {
                // With no user, zeros are sent as int. The InactiveTime and UserActivatedTime
                // branches accept only long, so they store 0 and DateTime.MinValue, while
                // UserActiveTime stores the int 0.
                UpdateViewerTag("CurrentUser", "");
                UpdateViewerTag("CurrentUserProfile", "");
                UpdateViewerTag("UserActiveTime", 0);
                UpdateViewerTag("UserActivatedTime", 0);
                UpdateViewerTag("InactiveTime", 0);
            }
            else
            {
                UpdateViewerTag("CurrentUser", CurrentUserName);
                UpdateViewerTag("CurrentUserProfile", CurrentUserProfileName);
                // Whole seconds since activation, truncated by the cast. For example, activation
                // 90.7 s ago gives 90.
                UpdateViewerTag("UserActiveTime", (int)(DateTime.Now - LastActivatedTime).TotalSeconds);
                // Sent as long ticks, which UpdateViewerTag turns back into a DateTime.
                UpdateViewerTag("UserActivatedTime", LastActivatedTime.Ticks);
                // Sent as long ticks, which UpdateViewerTag turns into seconds elapsed since that
                // moment.
                UpdateViewerTag("InactiveTime", LastUserInteraction.Ticks);
            }

            //update viewer ip and machinename if it's necessary
            UpdateViewerIPName();
        }

        public static void UpdateViewerIPName()
        {
            // The host name is resolved once and used both for the IP lookup and as the machine
            // name tag.
            string hostName = GetHostName();

            UpdateViewerTag("ViewerIP", GetHostIP(hostName));
            UpdateViewerTag("ViewerMachineName", hostName);
        }

        private static string GetHostIP(string hostName)
        {
            // A DNS lookup on every call. Exceptions from Dns.GetHostEntry are not caught here and
            // reach the caller of UpdateViewerIPName.
            var hostEntry = System.Net.Dns.GetHostEntry(hostName);
            System.Net.IPAddress[] ipAdress = hostEntry.AddressList;

            for (int i = 0; i < ipAdress.Length; i++)
            {
                // Returns the first IPv4 address in the order the resolver lists them. IPv6
                // entries are skipped.
                if (ipAdress[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return ipAdress[i].ToString();
                }
            }

            // Returned when the host resolves to no IPv4 address at all.
            return "127.0.0.1";

        }
        private static string GetHostName()
        {
            return System.Net.Dns.GetHostName();
        }

        /// <summary>
        /// Atualiza a tag de visualizador no documento caso a tag tenha sido declarada no
        /// arquivo de configuração.
        /// </summary>
        /// <param name="viewerTag">Nome da tag de visualizador</param>
        /// <param name="value">Valor da tag a ser atualizado</param>
        public static void UpdateViewerTag(string viewerTag, object value)
        {
            //Todas as tags de visualizador declaradas
            if (viewerTag == null || !TagManager.ViewerSystemTags.Contains(viewerTag))
                return;

            // The empty catch below swallows every exception in the block, including those from
            // GetTagProperty and the casts, so a failed update leaves the tag as it was.
            try 
            { 
                // Until m_tdpDictionaryTags exists, every viewer tag update is dropped.
                if (m_tdpDictionaryTags == null)
                    return;

                //Check for static specific case
                TagKey currentUserKey = new TagKey("CurrentUser".ToUpper());
                // Keys are built on every call from upper-cased names, while viewerTag itself is
                // matched case-sensitively against the mixed-case literals below.
                TagKey currentUserProfileKey = new TagKey("CurrentUserProfile".ToUpper());
                TagKey currentUserActiveTimeKey = new TagKey("UserActiveTime".ToUpper());
                TagKey currentUserActivatedTimeKey = new TagKey("UserActivatedTime".ToUpper());

                TagKey inactiveTimeKey = new TagKey("InactiveTime".ToUpper());
                TagKey viewerMachineNameKey = new TagKey("ViewerMachineName".ToUpper());
                TagKey viewerIpKey = new TagKey("ViewerIP".ToUpper());

                //if the request tag is for a current user
                if (viewerTag == "CurrentUser")
                {
                    //If the tag does not exist yet, Create the property
                    if (!m_tdpDictionaryTags.ContainsKey(currentUserKey))
                    {
                        // On this creating call the passed value is not written. The key is
                        // checked again after GetTagProperty so that Add cannot throw on a key
                        // that is already present.
                        var ip = GetTagProperty(currentUserKey, false);
                        if (!m_tdpDictionaryTags.ContainsKey(currentUserKey))
                            m_tdpDictionaryTags.Add(currentUserKey, ip);
                    }
                    else
                    {
                        //Update the value
                        m_tdpDictionaryTags[currentUserKey].Value = value != null ? value.ToString() : "";
                    }
                }
                else if (viewerTag == "CurrentUserProfile")
                {
                    if (!m_tdpDictionaryTags.ContainsKey(currentUserProfileKey))
                    {
                        var ip = GetTagProperty(currentUserProfileKey, false);
                        if (!m_tdpDictionaryTags.ContainsKey(currentUserProfileKey))
                            m_tdpDictionaryTags.Add(currentUserProfileKey, ip);
                    }
                    else
                    {
                        m_tdpDictionaryTags[currentUserProfileKey].Value = value != null ? value.ToString() : "";
                    }
                }
                else if (viewerTag == "InactiveTime")
                {
                    if (!m_tdpDictionaryTags.ContainsKey(inactiveTimeKey))
                    {
                        var ip = GetTagProperty(inactiveTimeKey, false);
                        if (!m_tdpDictionaryTags.ContainsKey(inactiveTimeKey))
                            m_tdpDictionaryTags.Add(inactiveTimeKey, ip);
                    }
                    else if (value == null || !(value is long) || string.IsNullOrEmpty(CurrentUserName))
                    {
                        // Writes 0 when there is no logged-in user or the value is not a long. For
                        // example, the int 0 sent by UpdateViewerTags for a missing user lands
                        // here.
                        m_tdpDictionaryTags[inactiveTimeKey].Value = 0;
                    }
                    else
                    {
                        long lastTime = 0;

                        // Only positive ticks count. For example, ticks from 30 s ago give
                        // lastTime = 30, while 0 or negative ticks leave lastTime at 0.
                        if ((long)value > 0)
                        {
                            // The long.Parse of value.ToString() yields the same number as the
                            // (long) cast, so this rebuilds the DateTime from the ticks.
                            var diff = DateTime.Now - new DateTime(long.Parse(value.ToString()));
                            lastTime = (int)diff.TotalSeconds;
                        }

                        object val = m_tdpDictionaryTags[inactiveTimeKey].Value;

                        // If the stored value is still the int 0 written at reset and more than
                        // one second has passed, LastUserInteraction moves to now. Later calls
                        // then measure from that moment. The elapsed value is still written below.
                        if (val is int && (int)val == 0 && lastTime > 1)
                            LastUserInteraction = DateTime.Now;

                        m_tdpDictionaryTags[inactiveTimeKey].Value = lastTime;
                    }
                }
                else if (viewerTag == "UserActiveTime")
                {
                    // Unlike the other branches, a key whose stored property is null is treated as
                    // missing: the key is removed and the property is created again.
                    if (!m_tdpDictionaryTags.ContainsKey(currentUserActiveTimeKey) || m_tdpDictionaryTags[currentUserActiveTimeKey] == null)
                    {
                        if (m_tdpDictionaryTags.ContainsKey(currentUserActiveTimeKey))
                            m_tdpDictionaryTags.Remove(currentUserActiveTimeKey);

                        var ip = GetTagProperty(currentUserActiveTimeKey, false);
                        if (!m_tdpDictionaryTags.ContainsKey(currentUserActiveTimeKey))
                            m_tdpDictionaryTags.Add(currentUserActiveTimeKey, ip);
                    }
                    else if (value is int)
                    {
                        // Only an int is accepted. Any other type, or null, stores 0 in the else
                        // branch.
                        m_tdpDictionaryTags[currentUserActiveTimeKey].Value = (int)value;
                    }
                    else
                    {
                        m_tdpDictionaryTags[currentUserActiveTimeKey].Value = 0;
                    }
                }

                else if (viewerTag == "UserActivatedTime")
                {
                    if (!m_tdpDictionaryTags.ContainsKey(currentUserActivatedTimeKey))
                    {
                        var ip = GetTagProperty(currentUserActivatedTimeKey, false);
                        if (!m_tdpDictionaryTags.ContainsKey(currentUserActivatedTimeKey))
                            m_tdpDictionaryTags.Add(currentUserActivatedTimeKey, ip);
                    }
                    else
                    {
                        // DateTime.MinValue is stored first, so a non-long value or non-positive
                        // ticks leave the tag at DateTime.MinValue.
                        m_tdpDictionaryTags[currentUserActivatedTimeKey].Value = DateTime.MinValue;

                        if (value == null || !(value is long))
                        {
                            m_tdpDictionaryTags[currentUserActivatedTimeKey].Value = DateTime.MinValue;
                        }
                        else
                        {
                            // Positive ticks become the same DateTime they came from. For example,
                            // LastActivatedTime.Ticks restores LastActivatedTime.
                            m_tdpDictionaryTags[currentUserActivatedTimeKey].Value = (long)value <= 0 ? DateTime.MinValue : new DateTime((long.Parse(value.ToString())));
                        }
                    }
                }

                //Check for static specific case
                else if (viewerTag == "ViewerIP")
                {
                    if (!m_tdpDictionaryTags.ContainsKey(viewerIpKey))
                    {
                        var ip = GetTagProperty(viewerIpKey, false);
                        if (!m_tdpDictionaryTags.ContainsKey(viewerIpKey))
                            m_tdpDictionaryTags.Add(viewerIpKey, ip);
                    }
                    else
                    {
                        // A null value becomes an empty string. Any other value is stored through
                        // ToString().
                        m_tdpDictionaryTags[viewerIpKey].Value = value != null ? value.ToString() : "";
                    }
                }

                else if (viewerTag == "ViewerMachineName")
                {
                    if (!m_tdpDictionaryTags.ContainsKey(viewerMachineNameKey))
                    {
                        var ip = GetTagProperty(viewerMachineNameKey, false);
                        if (!m_tdpDictionaryTags.ContainsKey(viewerMachineNameKey))
                            m_tdpDictionaryTags.Add(viewerMachineNameKey, ip);
                    }
                    else
                    {
                        // Same rule as ViewerIP: null becomes an empty string, and other values
                        // use ToString().
                        m_tdpDictionaryTags[viewerMachineNameKey].Value = value != null ? value.ToString() : "";
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Retrieve all declared tag names (flatten) in the client engine
        /// </summary>
        public static string[] RetrieveAllTagsName(bool includeSystemTags = true)
        {
            // Without an engine this returns a one-element array holding the localized error text,
            // not null or an empty array, so callers still get a string to show.
            if (m_tstRTagActions == null)
                return new string[] { StringTable.ViewerTagManager_EngineError };

            return m_tstRTagActions.RetrieveAllTagsName(includeSystemTags);
        }

        /// <summary>
        /// Retrieve all declared managers names (flatten) in the client engine
        /// </summary>
        public static string[] RetrieveAllManagersNames()
        {
            // Same fallback as RetrieveAllTagsName: a single error string in place of manager
            // names.
            if (m_tstRTagActions == null)
                return new string[] { StringTable.ViewerTagManager_EngineError };

            return m_tstRTagActions.RetrieveAllManagersNames();
        }

        public static string[] RetrieveTagsNameByManager(string managerName, bool flatTags)
        {
            if (m_tstRTagActions == null)
                return new string[] { StringTable.ViewerTagManager_EngineError };

            // Both arguments are forwarded unchanged. The engine decides how flatTags shapes the
            // names.
            return m_tstRTagActions.RetrieveTagsNameByManager(managerName, flatTags);
        }

        public static Dictionary<string, string> RetrieveTagsNameTypeByManager(string managerName, bool flatTags)
        {
            // Unlike the string[] methods, a missing engine yields an empty dictionary rather than
            // an error entry.
            if (m_tstRTagActions != null)
                return m_tstRTagActions.RetrieveTagsNameTypeByManager(managerName, flatTags);

            return new Dictionary<string, string>();
        }
    }
}
