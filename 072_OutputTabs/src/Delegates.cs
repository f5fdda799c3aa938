using Kernel.Messages;

namespace OutputTabs
{
    /// <summary>Asks the suite to show the place of an error or message (a row of the build or output window).</summary>
    public delegate void MsgHandler(MessageData message);

    /// <summary>Raised when the output or log window is paused or resumed.</summary>
    public delegate void PauseChanged();

    /// <summary>Asks the runtime logger to read the log window's source and level settings again.</summary>
    public delegate void UpdateRuntimeLoggerDelegate();
}
