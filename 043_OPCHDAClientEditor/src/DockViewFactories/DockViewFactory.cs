using System;
using Editors;
using OPCHDAClientEditor;
using OPCHDAClientEditor.DockableWindows;

namespace DockViewFactories
{
    internal class DockViewFactory : IViewFactory
    {
        #region IViewFactory Members
        /// <summary>
        ///     Creates the specified document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns></returns>
        public IView Create(ref IDocument document)
        {
            var control = new OPCHDADock();
            control.CreateView(document as OPCHDADocument);
            // Cleared after CreateView so that a document which has just been opened shows no
            // unsaved changes, whatever building the view did to it.
            document.IsDirty = false;
            return control;
        }

        /// <summary>
        ///     Gets the type of the view.
        /// </summary>
        /// <value>
        ///     The type of the view.
        /// </value>
        public Type ViewType
        {
            get { return typeof(OPCHDADock); }
        }
        #endregion
    }
}
