/*
 * Wraps an ImagesView in a dockable panel and passes undo/redo, menu commands, highlighting and
 * property lookups straight through to it. SetContent must run before most members, because they
 * dereference the view without a null check. When the view raises its document-properties request,
 * the panel re-raises it as Selected. Dispose detaches the view and disposes it.
 */
namespace ImagesEditor.DockableWindows;

using AvalonDock;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using System;
using System.Windows.Input;
using System.ComponentModel;
using Editors;

public partial class ImagesDock : DockableContent, IView, ISelectable, IDisposable
{
	private ImagesView view;
	private bool disposedValue;
	
	public ImagesDock()
	{
		InitializeComponent();
	}
	
	/// <summary>
	/// Subscribes to the view's property request so it comes back out as Selected, then hosts the
	/// view inside gridImage; intended to be called once per panel.
	/// </summary>
	public void SetContent(ImagesView view)
	{
		this.view = view;
		view.SelectDocPropertiesEvent += OnSelectDocProperties;
		gridImage.Children.Add(this.view);
	}

	private void OnSelectDocProperties()
	{
		OnSelected();
	}

	public FrameworkElement Container
	{
		get
		{
			return view.Container;
		}
	}

	/// <summary>
	/// The getter returns null until a view is set, but the setter throws a NullReferenceException
	/// in that case.
	/// </summary>
	public IDocument Document
	{
		get
		{
			if (view != null)
				return view.Document;
			return null;
		}
		set
		{
			view.Document = value;
		}
	}

	public void UpdateData()
	{
		Keyboard.Focus(view);
	}

	public void MenuCommand(string cmd)
	{
		view.MenuCommand(cmd);
	}

	public int UndoCount
	{
		get
		{
			return view.UndoCount;
		}
	}

	public int RedoCount
	{
		get
		{
			return view.RedoCount;
		}
	}

	public void Undo()
	{
		view.Undo();
	}

	public void Redo()
	{
		view.Redo();
	}

	public void Highlight(Kernel.Messages.EditorReference reference)
	{
		view.Highlight(reference);
	}

	/// <summary>
	/// The accessors store no handler, so subscribers are dropped and this event is never raised.
	/// </summary>
	public event EventHandler Saved
	{
		add
		{
		}
		remove
		{
		}
	}

	public Kernel.Messages.EditorReference LateHighlight
	{
		get
		{
			return view.LateHighlight;
		}
		set
		{
			view.LateHighlight = value;
		}
	}

	/// <summary>
	/// Sends the view's property container as the sender, with null event args; it does nothing
	/// when no handler is attached.
	/// </summary>
	public void OnSelected()
	{
		if (Selected != null)
			Selected(this.getPropertyForDoc(), null);
	}

	public void OnSelected(Editors.BoolEventArgs e)
	{
		OnSelected();
	}

	public Editors.IPropertyContainer getPropertyForDoc()
	{
		return view.getPropertyForDoc();
	}

	public event MouseButtonEventHandler Selected;

	public void RefreshImages()
	{
		if (view != null)
			view.RefreshImages();
	}

	protected override void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			if (disposing)
			{
				Dispose();
			}

			base.Dispose(disposing);
			disposedValue = true;
		}
	}

	/// <summary>
	/// Unsubscribes before disposing so the view keeps no reference to this panel; after that, view
	/// is null, so later calls skip this block.
	/// </summary>
	public override void Dispose()
	{
		if (view != null)
		{
			view.SelectDocPropertiesEvent -= OnSelectDocProperties;
			view.Dispose();
			view = null;
		}
		base.Dispose(true);
	}
}
