/*
 * Result codes for remote project tasks: adding a project to startup, making a shortcut, checking
 * the running runtime, checking an upload and validating. In each enum UnexpectedError is -1 and
 * the success value is zero, so any negative result is an unexpected error and positive values
 * name specific refusals.
 */
using Kernel;
using System.IO.Compression; 
using System.Security.Cryptography;

namespace Kernel.Helpers
{
    public enum RemoteAddStartup 
    { 
        UnexpectedError = -1, 
        Success,
        NeedsOverwrite,
        ProjectDoesNotExists,
        NotImplemented,
    }

    public enum RemoteShortcutEnum 
    { 
        UnexpectedError = -1, 
        Success,
        WrongTargetPath,
        PlatformNotSupported,
    }

    public enum RemoteIsRunning 
    { 
        UnexpectedError = -1, 
        Success,
        WrongTargetPath,
        AnotherRuntimeRunning,
        RuntimeExeNotFound
    }

    public enum RemoteToolsCanUpload
    {
        UnexpectedError = -1, 
        Success,
        PathAlreadyExists,
        RuntimeRunning
    }

    public enum RemoteValidateStatus
    {
        UnexpectedError = -1,
        Sucess,
        DongleNotFound
    }
}
