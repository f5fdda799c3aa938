/*
 * Builds alarm views for the editor framework, creating a fresh AlarmsDock per request and asking
 * it for a view of the document.
 */
using System;
using AlarmsEditor;
using AlarmsEditor.DockableWindows;
using Editors;

namespace Integration
{
    internal class AlarmViewFactory : IViewFactory
    {
        public IView Create(ref IDocument document)
        {
            var dock = new AlarmsDock();
            // The cast yields null for documents that are not ADocument.
            return dock.CreateView(document as ADocument);
        }

        public Type ViewType
        {
            get { return typeof(AlarmsDock); }
        }
    }
}
