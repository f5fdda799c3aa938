/*
 * Forwards tag queries and commands to the Pef4zYcSlf object, and publishes the current user's
 * name, profile and activity times, along with this machine's host name and IPv4 address, as named
 * viewer tags. The query methods first check that Pef4zYcSlf is not null. If it is, they return
 * the localized engine error text, -1 or null instead. UpdateViewerTags does nothing without a
 * runtime connection. Otherwise it writes the user tags, then the time tags, and finally calls
 * UpdateViewerIPName.
 */
using ConfigSuite.Internationalization;
using Kernel.Clients;
using Kernel.DataAccess;
using Kernel.Helpers;
using Kernel.Simulation;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Management;
using System.Security.Policy;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ServiceCommonTypes.Tag.DataValueClasses;
using ServiceCommonTypes.Tags.Collaboration;
using ServiceCommonTypes.Tag;
using Microsoft.CSharp.RuntimeBinder;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;

namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
        /// <summary>
        /// Passes each value of FpIFMw0oQ6 to Pef4zYcSlf.UnsubscribeProperty. Nothing happens when
        /// the collection is null, but Pef4zYcSlf itself is not checked.
        /// </summary>
        public static void UnsubscribeAll()
        {
            if (FpIFMw0oQ6 != null)
            {
                foreach (var p in FpIFMw0oQ6)
                    Pef4zYcSlf.UnsubscribeProperty(p.Value);
            }
        }

        /// <summary>
        /// When Pef4zYcSlf is null, the result is a one-element array holding the engine error
        /// text, so callers still receive an array.
        /// </summary>
        public static string[] GetChartValuesName(string[] tagNames, int chartType, string serieName)
        {
            if (Pef4zYcSlf != null)
                return Pef4zYcSlf.GetChartValuesName(tagNames, chartType, serieName);

            return new string[] { StringTable.ViewerTagManager_EngineError };
        }

        public static string GetManagerNameFromTagName(string tagName)
        {
            if (Pef4zYcSlf != null)
                return Pef4zYcSlf.GetManagerNameFromTagName(tagName);

            return StringTable.ViewerTagManager_EngineError;
        }

        public static int GetRowStructTypeFromTagName(string tagName)
        {
            if (Pef4zYcSlf != null)
                return Pef4zYcSlf.GetRowStructTypeFromTagName(tagName);

            return -1;
        }

        public static void StartStopTagSimulation(string tagName, bool startSimulation)
        {
            Pef4zYcSlf.StartStopTagSimulation(tagName, startSimulation);
        }

        public static void RemoveTagCommunication(string tagName)
        {
            Pef4zYcSlf.RemoveTagCommunication(tagName);
        }

        /// <summary>
        /// Returns null, not an empty list, when Pef4zYcSlf is null. tagsToImport is passed through
        /// unchanged and may be null.
        /// </summary>
        public static List<Kernel.Helpers.DataWatcherItem> LoadAllTagsDataWatcher(bool loadSystemTags, bool LoadAll, List<string> tagsToImport = null)
        {
            List<Kernel.Helpers.DataWatcherItem> _dwItems = null;

            if (Pef4zYcSlf != null)
            {
                _dwItems = Pef4zYcSlf.LoadAllTagsDataWatcher(loadSystemTags, LoadAll, tagsToImport);
            }

            return _dwItems;
        }

        /// <summary>
        /// Backed by the static field G0wFBaRlp6, so one value is shared by every user of this
        /// class.
        /// </summary>
        public static string CurrentUserName 
        {
            get { return G0wFBaRlp6; }
            set { G0wFBaRlp6 = value; }
        }

        

        public static string CurrentUserProfileName
        {
            get { return sQ7FOS8VXR; }
            set { sQ7FOS8VXR = value; }
        }
        

        /// <summary>
        /// DateTime.MinValue is read by UpdateViewerTags as "no activation recorded".
        /// </summary>
        public static DateTime LastActivatedTime
        {
            get => SOKFXZgAeJ;
            set => SOKFXZgAeJ = value;
        }

        public static DateTime LastUserInteraction
        {
            get => JdTFZhy8Ec;
            set => JdTFZhy8Ec = value;
        }


        public static void UpdateViewerTags()
        {
            if (!HelpersServiceClients.HasRuntimeConnection()) return;

            // Null and empty names both produce an empty-string tag value. CurrentUserProfileName,
            // by contrast, is sent as is and may be null.
            if(string.IsNullOrEmpty(CurrentUserName))
            {
                UpdateViewerTag("CurrentUser", "");
                
            }
            else
            {
                UpdateViewerTag("CurrentUser", CurrentUserName);
            }

            UpdateViewerTag("CurrentUserProfile", CurrentUserProfileName);

            // Zeroing the three time tags avoids computing elapsed seconds since year 1 when no
            // activation time is set.
            if (LastActivatedTime == DateTime.MinValue)
            {
                UpdateViewerTag("UserActiveTime", 0);
                UpdateViewerTag("UserActivatedTime", 0);
                UpdateViewerTag("InactiveTime", 0);
                
            }
            else
            {
                // Elapsed seconds are truncated by the int cast: activation 90.7 seconds ago gives
                // 90. The next two tags receive raw Ticks (100-nanosecond units since year 1), not
                // durations.
                UpdateViewerTag("UserActiveTime", (int)(DateTime.Now - LastActivatedTime).TotalSeconds);
                UpdateViewerTag("UserActivatedTime", LastActivatedTime.Ticks);
                UpdateViewerTag("InactiveTime", LastUserInteraction.Ticks);
                
            }

            UpdateViewerIPName();
        }

        /// <summary>
        /// GetViewerMachineName is called twice, once for each tag.
        /// </summary>
        public static void UpdateViewerIPName()
        {
            UpdateViewerTag("ViewerMachineName", GetViewerMachineName());
            UpdateViewerTag("ViewerIP", GetIPFromHostName(GetViewerMachineName()));
        }

        /// <summary>
        /// The object argument is cast to string. Any failure, in the cast or the DNS lookup, falls
        /// back to the loopback address. IPv6 entries are skipped.
        /// </summary>
        private static string GetIPFromHostName(object i_hostname)
        {
            try
            {
                var hostEntry = Dns.GetHostEntry((string)i_hostname);

                IPAddress ipAddress = null;

                // Look for an IPv4 address in the host entry's address list.
                for (int i = 0; i < hostEntry.AddressList.Length; i++)
                {
                    ipAddress = hostEntry.AddressList[i];

                    if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        // Return its string representation if an IPv4 address was found.
                        return ipAddress.ToString();
                    }
                }

                // Otherwise, return the loopback address.
                return "127.0.0.1";
            }
            catch
            {
                return "127.0.0.1";
            }

        }

        /// <summary>
        /// Dns.GetHostName returns the local computer's host name.
        /// </summary>
        private static string GetViewerMachineName()
        {
            return Dns.GetHostName();
        }

    }
}
