using System;
using Editors;
using OPCDAClientEditor.DockableWindows;

namespace OPCDAClientEditor
{
    internal class OPCDAViewFactory : IViewFactory
    {
        /// <summary>
        /// A document that is not an OPCDADocument reaches CreateView as null.
        /// </summary>
        public IView Create(ref IDocument document)
        {
            var dock = new OPCDock();
            return dock.CreateView(document as OPCDADocument);
        }

        public Type ViewType
        {
            get { return typeof(OPCDock); }
        }
    }
}
