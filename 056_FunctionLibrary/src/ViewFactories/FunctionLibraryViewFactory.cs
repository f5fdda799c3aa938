/*
 * Builds the docked function-library view: Create hands a new FunctionLibraryDock the document as
 * FunctionLibraryDocument (null for other types), and ViewType reports that dock type.
 */
using System;
using Editors;
using FunctionLibrary;
using FunctionLibrary.DockableWindows;
using Kernel;

namespace ViewFactories
{
	internal class FunctionLibraryViewFactory : IViewFactory
	{
		public IView Create(ref IDocument document)
		{
			FunctionLibraryDock library = new FunctionLibraryDock();
			library.CreateView(document as FunctionLibraryDocument);
			return library;
		}

		public Type ViewType
		{
			get
			{
				return typeof(FunctionLibraryDock);
			}
		}
	}
}
