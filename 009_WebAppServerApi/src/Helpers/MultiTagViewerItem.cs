/*
 * Holds one column request of the multi-tag viewer: the tag path that GetTagProperties resolves
 * for that column.
 */
using Kernel.Logic;

namespace WebAppServerApi.Helpers
{
    public class MultiTagViewerItem
    {
        private string path;

        private EnumLogicalExprItemReferenceType referenceType;

        /// <summary>
        /// Column path, possibly dotted, set from one entry of columnPaths.
        /// </summary>
        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
            }
        }

        private EnumLogicalExprItemReferenceType ReferenceType
        {
            get
            {
                return this.referenceType;
            }
            set
            {
                this.referenceType = value;
            }
        }
    }
}
