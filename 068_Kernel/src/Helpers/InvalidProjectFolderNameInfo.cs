/*
 * Immutable description of one rejected project folder path, holding its full and relative paths,
 * the offending segment and the reason, and formatting them into a single log line.
 */
namespace Kernel.Helpers;

public sealed class InvalidProjectFolderNameInfo
{
    private readonly string _fullPath;
    private readonly string _relativePath;
    private readonly string _segmentName;
    private readonly string _reason;

    public InvalidProjectFolderNameInfo(
        string fullPath,
        string relativePath,
        string segmentName,
        string reason)
    {
        _fullPath = fullPath;
        _relativePath = relativePath;
        _segmentName = segmentName;
        _reason = reason;
    }

    public string FullPath => _fullPath;
    public string RelativePath => _relativePath;
    public string SegmentName => _segmentName;
    public string Reason => _reason;

    public string ToLogText()
    {
        // Example: relative path "x/y z", reason "R" and segment "y z" produce "x/y z" (R: "y z")
        // with the quotes shown.
        return $"\"{RelativePath}\" ({Reason}: \"{SegmentName}\")";
    }
}
