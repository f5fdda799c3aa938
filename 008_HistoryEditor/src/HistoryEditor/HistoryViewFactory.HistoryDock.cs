using System;
using Editors;
using HistoryEditor.DockableContent;

namespace HistoryEditor
{
	/// <summary>
	/// Creates the views for history documents.
	/// </summary>
	public class HistoryViewFactory : IViewFactory
	{
		/// <summary>
		/// Creates the view for the specified document.
		/// </summary>
		/// <param name="doc">The document.</param>
		/// <returns>The created view.</returns>
		public IView Create(ref IDocument doc)
		{
			var dock = new HistoryDock();
			// The view is created first and then filled from the same document. Any other document
			// type is passed on as null.
			dock.CreateView(doc as HistoryDocument);
			dock.HistoryView.FillView(doc as HistoryDocument);
			return dock;
		}

		/// <summary>
		/// Gets the type of the view.
		/// </summary>
		public Type ViewType
		{
			get
			{
				return typeof(HistoryDock);
			}
		}
	}
}
