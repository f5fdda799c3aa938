using System;
using Editors;
using OPCUAClientEditor.DockableWindows;

namespace OPCUAClientEditor
{
    internal class OPCUAViewFactory : IViewFactory
    {
        /// <summary>
        /// A document that is not an OPCUADocument reaches CreateView as null.
        /// </summary>
        public IView Create(ref IDocument document)
        {
            var dock = new OPCUADock();
            return dock.CreateView(document as OPCUADocument);
        }

        public Type ViewType
        {
            get { return typeof(OPCUADock); }
        }
    }
}
