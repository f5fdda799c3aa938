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
        /// Entries stay in insertedTags after unsubscribing, so later updates write to the existing
        /// properties instead of creating them again.
        /// </summary>
        public static void UnsubscribeAll()
        {
            if (insertedTags == null)
                return;

            using (var dikItr = insertedTags.GetEnumerator())
            {
                while (dikItr.MoveNext())
                {
                    var dik = dikItr.Current;
                    tagEngine.UnsubscribeProperty(dik.Value);
                }
            }
        }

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
                UpdateViewerTag("CurrentUser", "");
                UpdateViewerTag("CurrentUserProfile", "");
                // These zeros are int, not long. InactiveTime and UserActivatedTime therefore take
                // their reset branches (0 and DateTime.MinValue) instead of being read as ticks.
                UpdateViewerTag("UserActiveTime", 0);
                UpdateViewerTag("UserActivatedTime", 0);
                UpdateViewerTag("InactiveTime", 0);
            }
            else
            {
                UpdateViewerTag("CurrentUser", CurrentUserName);
                UpdateViewerTag("CurrentUserProfile", CurrentUserProfileName);
                // Seconds since activation, truncated to int, which is the only type the
                // UserActiveTime branch keeps. For example, activation 2.7 s ago gives 2.
                UpdateViewerTag("UserActiveTime", (int)(DateTime.Now - LastActivatedTime).TotalSeconds);
                // Ticks are passed as long because the InactiveTime and UserActivatedTime branches
                // accept only a long.
                UpdateViewerTag("UserActivatedTime", LastActivatedTime.Ticks);
                UpdateViewerTag("InactiveTime", LastUserInteraction.Ticks);
            }

            //update viewer ip and machinename if it's necessary
            UpdateViewerIPName();
        }

        public static void UpdateViewerIPName()
        {
            // The host name is resolved once and used for both the IP tag and the machine name
            // tag.
            string hostName = GetHostName();

            UpdateViewerTag("ViewerIP", GetHostIP(hostName));
            UpdateViewerTag("ViewerMachineName", hostName);
        }

        private static string GetHostIP(string hostName)
        {
            // GetHostEntry runs outside any try block, so a resolution failure propagates out of
            // UpdateViewerTags.
            var hostEntry = System.Net.Dns.GetHostEntry(hostName);
            System.Net.IPAddress[] ipAdress = hostEntry.AddressList;

            // The first IPv4 address wins. A host with only IPv6 addresses reports the loopback
            // address below.
            for (int i = 0; i < ipAdress.Length; i++)
            {
                if (ipAdress[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return ipAdress[i].ToString();
                }
            }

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

            // Any exception in here is swallowed, including one from new DateTime with ticks above
            // DateTime.MaxValue, so a tag update never throws to the caller.
            try 
            { 
                // Until insertedTags exists, every viewer tag update is dropped.
                if (insertedTags == null)
                    return;

                //Check for static specific case
                TagKey currentUserKey = new TagKey("CurrentUser".ToUpper());
                // Keys use the upper-cased tag name, while viewerTag is compared below against the
                // mixed-case name.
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
                    if (!insertedTags.ContainsKey(currentUserKey))
                    {
                        // The first call for a tag only creates and stores its property, and the
                        // value passed in is not written. Values are applied only from the next
                        // call on.
                        var ip = GetTagProperty(currentUserKey, false);
                        // Checked again after GetTagProperty so that Add never receives a key that
                        // is already present.
                        if (!insertedTags.ContainsKey(currentUserKey))
                            insertedTags.Add(currentUserKey, ip);
                    }
                    else
                    {
                        //Update the value
                        insertedTags[currentUserKey].Value = value != null ? value.ToString() : "";
                    }
                }
                else if (viewerTag == "CurrentUserProfile")
                {
                    if (!insertedTags.ContainsKey(currentUserProfileKey))
                    {
                        var ip = GetTagProperty(currentUserProfileKey, false);
                        if (!insertedTags.ContainsKey(currentUserProfileKey))
                            insertedTags.Add(currentUserProfileKey, ip);
                    }
                    else
                    {
                        insertedTags[currentUserProfileKey].Value = value != null ? value.ToString() : "";
                    }
                }
                else if (viewerTag == "InactiveTime")
                {
                    if (!insertedTags.ContainsKey(inactiveTimeKey))
                    {
                        var ip = GetTagProperty(inactiveTimeKey, false);
                        if (!insertedTags.ContainsKey(inactiveTimeKey))
                            insertedTags.Add(inactiveTimeKey, ip);
                    }
                    else if (value == null || !(value is long) || string.IsNullOrEmpty(CurrentUserName))
                    {
                        insertedTags[inactiveTimeKey].Value = 0;
                    }
                    else
                    {
                        long lastTime = 0;

                        // Zero or negative ticks leave the inactive time at 0.
                        if ((long)value > 0)
                        {
                            // The value holds the ticks of the last user interaction, so this is
                            // the idle time in whole seconds. For example, an interaction 90 s ago
                            // gives 90.
                            var diff = DateTime.Now - new DateTime(long.Parse(value.ToString()));
                            lastTime = (int)diff.TotalSeconds;
                        }

                        object val = insertedTags[inactiveTimeKey].Value;

                        if (val is int && (int)val == 0 && lastTime > 1)
                            LastUserInteraction = DateTime.Now;

                        insertedTags[inactiveTimeKey].Value = lastTime;
                    }
                }
                else if (viewerTag == "UserActiveTime")
                {
                    // A key that is present but maps to null is removed and created again, rather
                    // than being written through.
                    if (!insertedTags.ContainsKey(currentUserActiveTimeKey) || insertedTags[currentUserActiveTimeKey] == null)
                    {
                        if (insertedTags.ContainsKey(currentUserActiveTimeKey))
                            insertedTags.Remove(currentUserActiveTimeKey);

                        var ip = GetTagProperty(currentUserActiveTimeKey, false);
                        if (!insertedTags.ContainsKey(currentUserActiveTimeKey))
                            insertedTags.Add(currentUserActiveTimeKey, ip);
                    }
                    else if (value is int)
                    {
                        insertedTags[currentUserActiveTimeKey].Value = (int)value;
                    }
                    else
                    {
                        insertedTags[currentUserActiveTimeKey].Value = 0;
                    }
                }

                else if (viewerTag == "UserActivatedTime")
                {
                    if (!insertedTags.ContainsKey(currentUserActivatedTimeKey))
                    {
                        var ip = GetTagProperty(currentUserActivatedTimeKey, false);
                        if (!insertedTags.ContainsKey(currentUserActivatedTimeKey))
                            insertedTags.Add(currentUserActivatedTimeKey, ip);
                    }
                    else
                    {
                        insertedTags[currentUserActivatedTimeKey].Value = DateTime.MinValue;

                        if (value == null || !(value is long))
                        {
                            insertedTags[currentUserActivatedTimeKey].Value = DateTime.MinValue;
                        }
                        else
                        {
                            // Zero or negative ticks mean no activation and give
                            // DateTime.MinValue.
                            insertedTags[currentUserActivatedTimeKey].Value = (long)value <= 0 ? DateTime.MinValue : new DateTime((long.Parse(value.ToString())));
                        }
                    }
                }

                //Check for static specific case
                else if (viewerTag == "ViewerIP")
                {
                    if (!insertedTags.ContainsKey(viewerIpKey))
                    {
                        var ip = GetTagProperty(viewerIpKey, false);
                        if (!insertedTags.ContainsKey(viewerIpKey))
                            insertedTags.Add(viewerIpKey, ip);
                    }
                    else
                    {
                        insertedTags[viewerIpKey].Value = value != null ? value.ToString() : "";
                    }
                }

                else if (viewerTag == "ViewerMachineName")
                {
                    if (!insertedTags.ContainsKey(viewerMachineNameKey))
                    {
                        var ip = GetTagProperty(viewerMachineNameKey, false);
                        if (!insertedTags.ContainsKey(viewerMachineNameKey))
                            insertedTags.Add(viewerMachineNameKey, ip);
                    }
                    else
                    {
                        insertedTags[viewerMachineNameKey].Value = value != null ? value.ToString() : "";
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
            // With no engine, callers get one entry holding the error text instead of an empty
            // list.
            if (tagEngine == null)
                return new string[] { StringTable.ViewerTagManager_EngineError };

            return tagEngine.RetrieveAllTagsName(includeSystemTags);
        }

        /// <summary>
        /// Retrieve all declared managers names (flatten) in the client engine
        /// </summary>
        public static string[] RetrieveAllManagersNames()
        {
            if (tagEngine == null)
                return new string[] { StringTable.ViewerTagManager_EngineError };

            return tagEngine.RetrieveAllManagersNames();
        }

        public static string[] RetrieveTagsNameByManager(string managerName, bool flatTags)
        {
            if (tagEngine == null)
                return new string[] { StringTable.ViewerTagManager_EngineError };

            return tagEngine.RetrieveTagsNameByManager(managerName, flatTags);
        }

        public static Dictionary<string, string> RetrieveTagsNameTypeByManager(string managerName, bool flatTags)
        {
            // Unlike the name lists, this returns an empty dictionary when there is no engine, not
            // an error entry.
            if (tagEngine != null)
                return tagEngine.RetrieveTagsNameTypeByManager(managerName, flatTags);

            return new Dictionary<string, string>();
        }
    }
}
