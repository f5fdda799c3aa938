/*
 * A static hook through which other code provides windows by name. One handler is registered on
 * the GetGraphic event, and GetScreen invokes it with a screen name and optional tags.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;

namespace WPFHelpers.Controls
{
    public class GraphicsHelper
    {
        public delegate Window MsgHandler(string graphics, Dictionary<string,string> tags);

        public static event MsgHandler GetGraphic;

        /// <summary>
        /// With several handlers, invoking the multicast delegate returns the last handler's
        /// window.
        /// </summary>
        public static Window GetScreen(string screen, Dictionary<string, string> tags = null)
        {
            return GetGraphic(screen, tags);
        }

        /// <summary>
        /// Any earlier subscriber with the same method is removed first, so repeated registration
        /// leaves that method subscribed once.
        /// </summary>
        public static void RegisterGetScreen(MsgHandler handler)
        {
            if (GetGraphic != null)
                UnregisterGetScreen(handler);
            GetGraphic += handler;
        }

        public static void UnregisterGetScreen(MsgHandler handler)
        {
            Delegate[] subscribers;
            if (GetGraphic != null)
            {
                subscribers = GetGraphic.GetInvocationList();
                for (int i = 0; i < subscribers.Length; i++)
                {
                    Delegate sub = subscribers[i];
                    // The match is by Method alone, so the same method subscribed on a different
                    // instance is also removed.
                    if (sub.Method == handler.Method)
                        GetGraphic -= (MsgHandler) sub;
                }
            }
        }
    }

}
