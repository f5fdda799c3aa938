/*
 * Pairs a new ImagesDock with a new ImagesView for a document. If the document is not an
 * ImagesDocument, the `as` cast hands the view null.
 */
namespace ImagesEditor;

using Editors;
using System.Diagnostics.CodeAnalysis;
using global::ImagesEditor.DockableWindows;
using System;
using AvalonDock;
using System.Windows;

public class ImagesViewFactory : IViewFactory
{
	public IView Create(ref IDocument doc)
	{
		ImagesDock pnl = new ImagesDock();
		ImagesView view = new ImagesView(doc as ImagesDocument);
		pnl.SetContent(view);
		return pnl;
	}
	public Type ViewType
	{
		get
		{
			return typeof(ImagesDock);
		}
	}
}
