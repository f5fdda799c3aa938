namespace Editors
{
    /// <summary>
    /// Where an editor and its documents sit in the logical tree of the suite. The editors name
    /// their place in several spellings (a Windows editor and its Linux twin often differ); a
    /// spelling that means the same place is given the same value.
    /// </summary>
    public enum ELogicalTreeOrder
    {
        None = 0,

        // Script services
        AtStart,
        // Drivers (communication)
        Communication,
        AsFirst = Communication,
        SECOND = Communication,
        // OPC DA client
        BetweenComAndOpcUa,
        // OPC UA client
        Groups,
        BasedOnVersion = Groups,
        // OPC HDA client
        DOCUMENT,
        // Database
        EditorsAndDocuments,
        // Tags groups
        Directory,
        Logic = Directory,
        // History
        AfterVendor,
        After = AfterVendor,
        LAST_CHILD = AfterVendor,
        // Events
        AfterApplication,
        Execute = AfterApplication,
        // Recipes
        NewHeader,
        ByDocument = NewHeader,
        // Tunneling
        High,
        System = High,
        // Function library
        DocGrp,
        // Libraries
        PhiLibrary,
        AT_THE_END = PhiLibrary,
        // Languages
        Last,
        SORTED = Last,
    }
}
