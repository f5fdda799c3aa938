using System;
using Editors;
using VXLEditor.DockableWindows;

namespace VXLEditor
{
    internal class VXLViewFactory : IViewFactory
    {
        /// <summary>
        /// A document that is not a VXLDocument reaches CreateView as null.
        /// </summary>
        public IView Create(ref IDocument document)
        {
            var dock = new VXLDock();
            return dock.CreateView(document as VXLDocument);
        }

        public Type ViewType
        {
            get { return typeof(VXLDock); }
        }
    }
}
