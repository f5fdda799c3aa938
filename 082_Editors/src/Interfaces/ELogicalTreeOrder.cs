namespace Editors
{
    /// <summary>
    /// Where an editor and its documents sit in the logical tree of the suite (one member per editor;
    /// a Windows editor and its Linux twin use the same member).
    /// </summary>
    public enum ELogicalTreeOrder
    {
        None = 0,

        // Script services
        AtStart,
        // Drivers (communication)
        Communication,
        // OPC DA client
        BetweenComAndOpcUa,
        // OPC UA client
        Groups,
        // OPC HDA client
        DOCUMENT,
        // Database
        EditorsAndDocuments,
        // Tags groups
        Directory,
        // History
        AfterVendor,
        // Events
        AfterApplication,
        // Recipes
        NewHeader,
        // Tunneling
        High,
        // Function library
        DocGrp,
        // Libraries
        PhiLibrary,
        // Languages
        Last,
    }
}
