using System;
using System.Collections.Generic;
using System.Threading;
#if WINDOWS
using System.Windows.Forms;
#endif
using Kernel.AppClient;
using Kernel.ProjectInfo;
using Kernel.Engine;
using ConfigSuite.Internationalization;
using HistoryEngine;
using AlarmsEngine;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        private IList<IEngine> _engines = new List<IEngine>();

        public const int ERROR_INSUFFICIENT_PRIVILEGES = 5;

        Mutex _singleInstance;
        Mutex _runningSignal;
#if WINDOWS
        WPFHelpers.Splash.SplashScreen splashScreen = null;
#endif

        Thread threadSplash;
#if WINDOWS
        private NotifyIcon m_oNotifyIcon;
#endif

        #region Private members
        /// <summary>
        /// Timer to stop application engines
        /// </summary>
        private System.Threading.Timer m_timerStop;
        /// <summary>
        /// Timer to check for client systems tags
        /// </summary>
        private System.Threading.Timer m_timerSystemTags;
        private System.Threading.Timer m_timerClientsAlive;
        /// <summary>
        /// Timer for Garbage collector invocations
        /// </summary>
        private System.Threading.Timer m_tGarbageCollector;

        /// <summary>
        /// Timer for Licence
        /// </summary>
        private System.Threading.Timer m_timerLicense;

        private System.Threading.Timer m_timerClientsConnected;

        #endregion

        private ProjectInfo projectInfo;

        private HistoryEngine.HistoryEngine _historyEngine;
        private AEngine _alarmEngine;
        private System.Timers.Timer m_oVerifyRedundancyTimer;
        byte[] _buffer = new byte[4095];
        string m_sSuitePath;
        private int ActiveRuntimeTime = 0;
        bool IsRedundancyLicense = true;
        private bool _alreadyCheckedRedundancyLicense;

        private static MasterListenerClientHelper Client;

        private List<string> localIps;
        private int licenseCheckTries = 0;

        /// <summary>
        /// Readonly so every lock on it uses the same object.
        /// </summary>
        private readonly object lockVerifyRedundant = new object();

        /// <summary>
        /// Zero ticks, the same value as DateTime.MinValue.
        /// </summary>
        DateTime dtActivateRedundancyTime = new DateTime(0);

        private System.Threading.Timer Clock;
        /// <summary>
        /// Read as milliseconds, the unit System.Threading.Timer uses, 3600000 is one hour (60 × 60
        /// × 1000).
        /// </summary>
        private int timeToCloseApp = 3600000;
        private bool alreadyExit = false;

        private static RunTimeManager Instance;

        public RunTimeManager()
        {


            System.Globalization.CultureInfo newCulture = ConfigSuite.Internationalization.InternationalizationHelper.GetCulture();
            // These apply only to the thread running the constructor; the timer callbacks below
            // run on pool threads and keep the process default culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = newCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = newCulture;
            // Set from the same culture object so string lookups use the configured language, not
            // the culture of whichever thread reads them.
            ConfigSuite.Internationalization.StringTable.Culture = newCulture;




        }
    }
}
