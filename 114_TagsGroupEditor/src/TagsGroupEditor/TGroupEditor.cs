/*
 * Supplies the "Tags Group" document type to the AbstractEditor base: a document factory for
 * creating documents, plus fixed values for display name, file extension, directory and
 * logical-tree placement.
 */
using System;
using Editors;

namespace TagsGroupEditor
{
    public class TGroupEditor : AbstractEditor
    {
        public TGroupEditor() : base(new App.TagsGroups.TagsGroupDocumentFactory(), null)
        {
        }

        public override string Name => "Tags Group";

        public override string Extention
        {
            get { return "tgr"; }
        }

        /// <summary>
        /// The doubled backslash is a C# escape, so the value is Tags\Tags Group.
        /// </summary>
        public override string DocDirectory => "Tags\\Tags Group";

        public override Uri DocumentIconUri
        {
            get { throw new NotImplementedException("Not implemented on Linux"); }
        }

        public override bool IncludeInLogicalTree => true;

        public override bool IncludeDocsInLogicalTree => true;

        public override ELogicalTreeOrder getLogicalTreeOrder => ELogicalTreeOrder.Directory;
    }
}
