/*
 * Holds one requested column path for the multi-tag viewer; the helper sets only Path.
 */
using Kernel.Logic;

namespace GrpcService.HelpersGrpc
{
    public class MultiTagViewerItem
    {
        private string _Path;
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        private EnumLogicalExprItemReferenceType ReferenceType { get; set; }
    }
}
