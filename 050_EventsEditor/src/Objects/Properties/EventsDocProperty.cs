using AvalonDock;
using ConfigSuite.AttributeHelper;

namespace EventsEditor.Objects.Properties
{
    /// <summary>
    /// The property grid entry of an events document (EventsView.getPropertyForDoc); all behaviour comes from
    /// GenericDocProperty.
    /// </summary>
    [AttributeDisplayName("DisplayName_EventsDocument")]
    public class EventsDocProperty : GenericDocProperty
    {
        public EventsDocProperty(EventsDocument doc)
            : base(doc)
        {
        }
    }
}
