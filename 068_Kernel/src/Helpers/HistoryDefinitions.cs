/*
 * Holds constants for history files, and on construction combines the redundancy project path with
 * the History folder name into a private path field.
 */
using ConfigSuite.ProjectSettings;
using System.IO;

namespace Kernel.Helpers
{
    public class HistoryDefinitions
    {

        public const string HISTORY_FILE_EXTENSION = "HF";


        public const string HistoryFilesFolder = "History";
        public const string MUTEX_KEY_READWRITE_FILE = "MUTEX_KEYFILE";

        string historyPath;
        public HistoryDefinitions()
        {
            historyPath = Path.Combine(ProjectSettingsHandler.RedundancyProjectPath, HistoryFilesFolder);
        }
    }
}
