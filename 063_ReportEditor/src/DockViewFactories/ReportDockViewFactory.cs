/*
 * Creates report views by building a new ReportDock per document; non-report documents reach
 * CreateView as null through the 'as' cast.
 */
using System;
using Editors;
using ReportEditor;

namespace DockViewFactories
{
    internal class ReportDockViewFactory : IViewFactory
    {
        public IView Create(ref IDocument o) {
            return new ReportEditor.DockableWindows.ReportDock().CreateView(o as ReportDocument);
        }

        public Type ViewType => typeof(ReportEditor.DockableWindows.ReportDock);
    }
}
