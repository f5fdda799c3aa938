namespace AlarmsEditor.Objects.Properties
{
    using AvalonDock;
    using ConfigSuite.AttributeHelper;

    /// <summary>
    /// The properties of an alarms document in the property grid; all behaviour comes from GenericDocProperty.
    /// </summary>
    [AttributeDisplayName("DisplayName_ADocument")]
    public class AlarmDocProperty : GenericDocProperty
    {
        public AlarmDocProperty(ADocument doc) :
            base(doc)
        { }
    }
}
