/*
 * Creates a DriverDock view bound to the given document, then clears the document's dirty flag so
 * it opens unmodified; ViewType reports the same type.
 */
using System;
using Editors;
using DriverEditor.DockableWindows;

namespace DriverEditor.Factories
{
    class DriverDockViewFactory : IViewFactory
    {
        public IView Create(ref IDocument document)
        {
            var view = new DriverDock();
            view.CreateView(document as DriverDocument);
            document.IsDirty = false;
            return view;
        }

        public Type ViewType
        {
            get
            {
                return typeof(DriverDock);
            }
        }
    }
}
