/*
 * Holds a static event that returns a Window for a screen name and optional tags.
 */
using System.Windows;
using System.Collections.Generic;

namespace WPFHelpers.Controls
{
    public class GraphicsHelper
    {
        public delegate Window MsgHandler(string screen, Dictionary<string, string> tags = null);
        public static event MsgHandler GetGraphic;

        public static Window GetScreen(string screen, Dictionary<string, string> tags = null)
        {
            return GetGraphic(screen, tags);
        }

        public static void RegisterGetScreen(MsgHandler handler)
        {
            // Removing matching handlers first means registering the same method twice leaves one
            // copy.
            if (GetGraphic != null)
                UnregisterGetScreen(handler);

            GetGraphic += handler;
        }

        public static void UnregisterGetScreen(MsgHandler handler)
        {
            if (GetGraphic == null)
                return;

            var ds = GetGraphic.GetInvocationList();
            foreach (MsgHandler d in ds)
            {
                // Matches by method only, so handlers of that method bound to other instances are
                // removed too.
                if (d.Method == handler.Method)
                    GetGraphic -= d;
            }
        }
    }
}
