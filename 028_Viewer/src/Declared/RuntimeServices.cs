// The services the viewer's start-up task (MainWindow.StartBackgroundTask) starts, declared nowhere else in the code:
// only the members it calls. The code holds no data store, notification or action service, so there is nothing for
// them to run; the runtime log file is written by Kernel's RuntimeLogger.
using System.Collections.Generic;
using System.Threading;

namespace Kernel.DataStores
{
    public interface IDataStore
    {
        void Start(CancellationToken token);
    }

    public static class DataStoreManager
    {
        public static IList<IDataStore> DataStores { get; } = new List<IDataStore>();
    }
}

namespace Kernel.Logger
{
    public static class LoggerFileWriter
    {
        /// <summary>
        /// Writes the log lines queued so far to the runtime log file.
        /// </summary>
        public static void Start()
        {
            Kernel.Helpers.RuntimeLogger.LogWritingTask();
        }
    }
}

namespace Kernel.Notifications
{
    public static class NotificationManager
    {
        public static void Start()
        {
        }
    }
}

namespace Kernel.Actions
{
    public static class ActionManager
    {
        public static void Start()
        {
        }
    }
}

namespace Viewer
{
    public static class VConstants
    {
        /// <summary>
        /// The project model assembly the viewer loads at its start (Model.dll of the install folder, if there).
        /// </summary>
        public const string MODEL_ASSEMBLY = "Model";
    }
}
