// Stand-in for AvalonDock 1.x Pane, DocumentPane, DockablePane, FloatingWindow, IDockingHost and
// ManagedContentCollection (not served): plain WPF item controls and a window; no real docking.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace AvalonDock
{
    /// <summary>The host of the panes and contents (the product's DockingManager).</summary>
    public interface IDockingHost
    {
        void SelectDocument(ManagedContent document);
    }

    /// <summary>A pane: a list of contents.</summary>
    public abstract class Pane : ItemsControl
    {
        /// <summary>The docking host that shows this pane, null while it is not shown by one.</summary>
        public IDockingHost GetManager()
        {
            return ManagedContent.FindAncestor<IDockingHost>(this);
        }
    }

    /// <summary>The pane of the document tabs.</summary>
    public class DocumentPane : Pane
    {
    }

    /// <summary>A pane of dockable panels.</summary>
    public class DockablePane : Pane
    {
    }

    /// <summary>The window of a floating pane.</summary>
    public class FloatingWindow : Window
    {
    }

    /// <summary>The contents of one kind a host holds, most recently used first.</summary>
    public class ManagedContentCollection<T> : ObservableCollection<T> where T : ManagedContent
    {
        /// <summary>Moves the content to the front, adding it when it is not held yet.</summary>
        public void BringToFront(T content)
        {
            int index = IndexOf(content);
            if (index < 0)
                Insert(0, content);
            else if (index > 0)
                Move(index, 0);
        }

        /// <summary>Tells the listeners that the content changed (a Replace of the item in its place).</summary>
        public void Refresh(T content)
        {
            int index = IndexOf(content);
            if (index < 0)
                return;
            SetItem(index, content);
        }
    }
}
