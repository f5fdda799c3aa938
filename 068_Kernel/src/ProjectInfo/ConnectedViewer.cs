/*
 * Holds one viewer's connection details and decides if it has gone stale by comparing its last
 * ping with the web viewer timeout from project settings.
 */
using ConfigSuite.ProjectSettings;
using System;

namespace Kernel.ProjectInfo
{
    public class ConnectedViewer
    {
        private bool isWeb;
        private string viewer;
        private string ip;
        private DateTime connectionTime;
        private DateTime lastPingTime;

        public bool IsWeb { get => isWeb; set => isWeb = value; }
        public string Viewer { get => viewer; set => viewer = value; }
        public string Ip { get => ip; set => ip = value; }
        public DateTime ConnectionTime { get => connectionTime; set => connectionTime = value; }
        public DateTime LastPingTime { get => lastPingTime; set => lastPingTime = value; }

        public bool Timeout()
        {
            // lastPingTime defaults to DateTime.MinValue, so a viewer that never pinged times out
            // at once. With a 30-second setting, a ping 31 seconds ago gives true and one exactly
            // 30 seconds ago gives false.
            TimeSpan ts = DateTime.Now - lastPingTime;
            return ts.TotalSeconds > ProjectSettingsHandler.TimeoutWebViewer;
        }

        public ConnectedViewer()
        {
        }
    }
}
