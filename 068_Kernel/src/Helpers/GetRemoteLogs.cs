/*
 * Remote log fetch results: UnexpectedError is -1, Success zero, others positive.
 */
namespace Kernel.Helpers
{
    public enum GetRemoteLogs 
    {
        UnexpectedError = -1,
        Success,
        NoFolder,
        NoLogs
    }
}
