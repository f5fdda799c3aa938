/*
 * Creates an events dock, hands it the document cast to an events document, returns the dock as
 * the view, and reports the dock's type as ViewType.
 */
using System;
using Editors;

namespace ViewFactories {
    class EventsViewFactory : IViewFactory {
        public IView Create(ref IDocument e) {
            EventsEditor.DockableWindows.EventsDock oDoc = new EventsEditor.DockableWindows.EventsDock();
            oDoc.CreateView(e as EventsEditor.EventsDocument);
            return oDoc;
        }

        public Type ViewType {
            get { return typeof(EventsEditor.DockableWindows.EventsDock); }
        }
    }
}
