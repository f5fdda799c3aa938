using Editors;
using Kernel.Tag;

namespace ReportEditor
{
    public partial class ReportDocument : AbstractDocument, IReferencedObject
    {
    }
}
