namespace HistoryEditor.Objects.Properties
{
    using AvalonDock;
    using ConfigSuite.AttributeHelper;

    /// <summary>
    /// The properties of a history document in the property grid; all behaviour comes from GenericDocProperty.
    /// </summary>
    [AttributeDisplayName("DisplayName_HistoryDocument")]
    public class HistoryDocProperty : GenericDocProperty
    {
        public HistoryDocProperty(HistoryDocument doc) :
            base(doc)
        { }
    }
}
