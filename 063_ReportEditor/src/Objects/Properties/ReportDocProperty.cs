/*
 * Exposes a ReportDocument through the generic document property base, adding only a display-name
 * resource key for its label.
 */
using AvalonDock;
using ConfigSuite.AttributeHelper;

namespace ReportEditor.Objects.Properties
{
    [AttributeDisplayName("DisplayName_ReportDocument")]
    public class ReportDocProperty : GenericDocProperty
    {
        public ReportDocProperty(ReportDocument doc)
            : base(doc)
        {}
    }
}
