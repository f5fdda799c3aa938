using AvalonDock;
using ConfigSuite.AttributeHelper;

namespace DatabaseEditor.Objects.Properties
{
    /// <summary>
    /// The property grid entry of a database document (DBView.getPropertyForDoc); all behaviour comes from
    /// GenericDocProperty.
    /// </summary>
    [AttributeDisplayName("DisplayName_DBDocument")]
    public class DatabaseDocProperty : GenericDocProperty
    {
        public DatabaseDocProperty(DBDocument doc)
            : base(doc)
        {
        }
    }
}
