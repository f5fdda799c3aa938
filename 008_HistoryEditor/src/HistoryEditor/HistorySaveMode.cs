namespace HistoryEditor
{
    // Moved here from HistoryItem.2.cs (unchanged): the save mode of a history item, for every copy of HistoryItem.
    #region Enumerations

    /// <summary>
    /// Enum type for SaveMode
    /// </summary>
    public enum HistorySaveMode
    {
        /// <summary>
        /// DataContractSerializer stores enum values by name, so members can be reordered, but
        /// renaming one breaks stored data.
        /// </summary>
        OnTagChange,
        TimeFrequency,
        Trigger,
        /// <summary>
        /// The constructor starts every item in this mode, until a save mode is chosen.
        /// </summary>
        Null          //If none commands is set this value will be taken
    }
    #endregion
}
