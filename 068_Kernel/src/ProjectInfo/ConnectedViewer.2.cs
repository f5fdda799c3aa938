using ConfigSuite.ProjectSettings;
using System;
namespace Kernel.ProjectInfo
{
    /// <summary>
    /// Plain record of one connected client; the setters raise no change notification.
    /// </summary>
    public class ConnectedViewer
    {
        private bool _IsWeb = false;

        /// <summary>
        /// True if the viewer is a WebViewer
        /// </summary>
        public bool IsWeb
        {
            get { return _IsWeb; }
            set
            {
                _IsWeb = value;
            }
        }

        private string _Viewer = string.Empty;

        /// <summary>
        /// Name of the viewer
        /// </summary>
        public string Viewer
        {
            get { return _Viewer; }
            set
            {
                _Viewer = value;
            }
        }

        private string _Ip = string.Empty;

        /// <summary>
        /// Ip of the viewer
        /// </summary>
        public string Ip
        {
            get { return _Ip; }
            set
            {
                _Ip = value;
            }
        }

        private DateTime _ConnectionTime = new DateTime();

        /// <summary>
        /// Connection date of the viewer
        /// </summary>
        public DateTime ConnectionTime
        {
            get { return _ConnectionTime; }
            set
            {
                _ConnectionTime = value;
            }
        }

        private DateTime _LastPingTime = new DateTime();

        /// <summary>
        /// Last ping date of the viewer
        /// </summary>
        public DateTime LastPingTime
        {
            get { return _LastPingTime; }
            set
            {
                _LastPingTime = value;
            }
        }

        /// <summary>
        /// Check if the viewer has timeout
        /// </summary>
        public bool Timeout()
        {
            // Uses local time, so LastPingTime must also be local; the default DateTime value
            // counts as timed out right away.
            TimeSpan inter = DateTime.Now - LastPingTime;
            // The limit is in seconds and the check is strict: with a 30 s limit, a gap of exactly
            // 30 s has not timed out.
            return inter.TotalSeconds > ProjectSettingsHandler.TimeoutWebViewer;
        }
    }
}
