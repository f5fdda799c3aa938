using Kernel.Messages;

namespace FunctionLibrary
{
    /// <summary>
    /// Progress of a validation: Validate raises it once per function of a document with the
    /// document name, the function count and false; RaiseProgressBarEvent raises ("", 0, true)
    /// at the end.
    /// </summary>
    public delegate void UpdateValidatingProgressBarHandler(string documentName, int count, bool finished);

    /// <summary>
    /// Answers the editor reference of the view that is active, for the compile messages.
    /// </summary>
    public delegate EditorReference GetActiveViewReferenceHandler();

    /// <summary>
    /// The import dialog imported these classes: the open views of them reload their code.
    /// </summary>
    public delegate void UpdateViews(System.Collections.Generic.List<string> classNames);

    /// <summary>
    /// Result of FunctionLibraryManager.RegionTagsSanityCheck: balanced, a #endregion missing, or
    /// one #endregion too many.
    /// </summary>
    internal enum RegionScanResult
    {
        Right,
        RegionFail,
        EndRegionFail
    }
}
