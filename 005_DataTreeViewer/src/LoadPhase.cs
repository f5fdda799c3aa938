namespace DataTreeViewer
{
    /// <summary>
    /// Sort state of the watcher's rows: none until a column header is clicked, then it alternates.
    /// </summary>
    public enum LoadPhase
    {
        None,
        Ascending,
        Descending
    }
}
