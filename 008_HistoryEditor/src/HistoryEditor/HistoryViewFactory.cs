/*
 * Builds history views. It creates a HistoryDock, has it create its view from the document, and
 * then fills that view.
 */
using Editors;
using System;

namespace HistoryEditor
{
    public class HistoryViewFactory : IViewFactory
    {
		#region IViewFactory Members

		public IView Create(ref IDocument doc)
		{
            DockableContent.HistoryDock dock = new DockableContent.HistoryDock();
			// The as-cast yields null when doc is not a HistoryDocument.
			dock.CreateView(doc as HistoryDocument);
            dock.HistoryView.FillView(doc as HistoryDocument);
			return dock;
		}

		#endregion

		#region IViewFactory Members


		public Type ViewType
		{
			get {
				// This is the document type the factory answers for.
				return typeof(HistoryDocument);
			}
		}

        #endregion
    }
}
