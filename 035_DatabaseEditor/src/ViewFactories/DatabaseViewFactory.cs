/*
 * Creates a new DatabaseDock on each call and has it build the view for the given document.
 */
using System;
using DatabaseEditor;
using DatabaseEditor.DockableWindows;
using Editors;
namespace ViewFactories;


internal class DatabaseViewFactory : IViewFactory
{
	public IView Create(ref IDocument doc)
	{
		DatabaseDock databaseDock = new DatabaseDock();
		// A document that isn't a DBDocument is passed on as null.
		return databaseDock.CreateView(doc as DBDocument);
	}

	public Type ViewType
	{
		get
		{
			return typeof(DatabaseDock);
		}
	}
}
