namespace RedundancyIHM.Avalonia.Classes
{
    /// <summary>
    /// The settings given on the command line of the redundancy server window (see RedundancyServerWindow.ExecuteArgs):
    /// "run", the listening port, the projects folder and the log folder. Unset values stay null/false.
    /// </summary>
    public class ArgumentsInfo
    {
        public bool Run { get; set; }

        public string Port { get; set; }

        public string ProjectPath { get; set; }

        public string LogPath { get; set; }
    }
}
