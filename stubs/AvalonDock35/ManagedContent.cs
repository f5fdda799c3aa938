// Stand-in for AvalonDock 1.x ManagedContent, DockableContent and DocumentContent (not served): a content is a plain
// ContentControl; its pane and its host are the nearest Pane and IDockingHost above it in the element tree.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AvalonDock
{
    /// <summary>Where a dockable content is shown.</summary>
    public enum DockableContentState
    {
        Docked,
        Hidden,
    }

    /// <summary>A content shown by a docking host: a dockable panel or a document tab.</summary>
    public abstract class ManagedContent : ContentControl, IDisposable
    {
        /// <summary>Set by the host when this content becomes (or stops being) its active content.</summary>
        public bool IsActive { get; set; }

        public bool IsActiveContent
        {
            get { return IsActive; }
        }

        public bool IsActiveDocument
        {
            get { return IsActive && ContainerPane is DocumentPane; }
        }

        /// <summary>The pane that holds this content, null while it is not placed in one.</summary>
        public Pane ContainerPane
        {
            get { return FindAncestor<Pane>(this); }
        }

        /// <summary>The docking host that shows this content, null while it is not shown by one.</summary>
        public IDockingHost Manager
        {
            get { return FindAncestor<IDockingHost>(this); }
        }

        /// <summary>Makes this the active content and gives it the keyboard focus.</summary>
        public void Activate()
        {
            IsActive = true;
            Focus();
        }

        internal static T FindAncestor<T>(DependencyObject element) where T : class
        {
            DependencyObject parent = element;
            while (parent != null)
            {
                parent = LogicalTreeHelper.GetParent(parent) ?? (parent is Visual ? VisualTreeHelper.GetParent(parent) : null);
                if (parent is T found)
                    return found;
            }
            return null;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>A panel that can be docked, floated or hidden.</summary>
    public class DockableContent : ManagedContent
    {
        public DockableContentState State { get; set; }
    }

    /// <summary>A document shown as a tab of a DocumentPane.</summary>
    public class DocumentContent : ManagedContent
    {
        /// <summary>The element a DocumentPane holds for this document: the document itself.</summary>
        public UIElement GetUIElementForDocumentPane()
        {
            return this;
        }
    }
}
