using System;
using Editors;
using TunnelingEditor;
using TunnelingEditor.DockableWindows;
namespace TunnelingViews;
/// <summary>
/// Factory for creating a view which contains the actual visual representation of the document
/// </summary>
internal class TunnelingViewFactory : Editors.IViewFactory
{
    /// <summary>
    /// Creates the view for the given document through a tunneling dock
    /// </summary>
    public Editors.IView Create(ref Editors.IDocument e)
    {
        // Each call builds its own dock, so no dock instance is shared between views.
        TunnelingDock tdock = new();
        // Documents that are not TunDocument reach CreateView as null.
        return tdock.CreateView(e as TunDocument);
    }

    /// <summary>
    /// The type of the view that this factory creates.
    /// </summary>
    public Type ViewType => typeof(TunnelingDock);
}
