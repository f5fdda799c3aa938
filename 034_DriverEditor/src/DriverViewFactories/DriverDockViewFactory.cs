/*
 * Builds the dockable driver view for a document and reports DriverDock as the view type it
 * creates.
 */
using DriverEditor;
using DriverEditor.DockableWindows;
using Editors;
using System;

namespace DriverViewFactories
{
    internal class DriverDockViewFactory : IViewFactory
    {
        public IView Create(ref IDocument document)
        {
            DriverDock driverDock = new DriverDock();
            driverDock.CreateView(document as DriverDocument);
            // A freshly opened view starts with its document marked as having no unsaved changes.
            document.IsDirty = false;
            return driverDock;
        }

        public Type ViewType => typeof(DriverDock);
    }
}
