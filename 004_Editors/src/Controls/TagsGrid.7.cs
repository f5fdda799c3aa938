/*
 * Defines routed event argument types for the tags grid. One carries a current and a new item
 * string and can be disposed to release them. The other carries a TGAction value describing a
 * change.
 */
using System;
using System.Windows;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagsGrid.xaml
    /// </summary>
    public partial class TagsGrid : WPFHelpers.Controls.DataGridFix, IDisposable
    {
    }

    /// <summary>
    /// Both strings start as empty strings, so readers see "" rather than null until Dispose runs;
    /// after Dispose they read null.
    /// </summary>
    public class TGRoutedEventArgs : RoutedEventArgs, IDisposable
    {
        public TGRoutedEventArgs(RoutedEvent routedEvent) : base(routedEvent)
        {
        }

        private string _CurrentItem = "";
        public string CurrentItem
        {
            get { return _CurrentItem; }
            set { _CurrentItem = value; }
        }

        private string _NewItem = "";
        public string NewItem
        {
            get { return _NewItem; }
            set { _NewItem = value; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Makes repeated Dispose calls no-ops after the first.
        /// </summary>
        bool disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // The strings are cleared only on the explicit Dispose path, not when disposing is
            // false.
            if (disposing)
            {
                _NewItem = null;
                _CurrentItem = null;
            }

            disposed = true;
        }
    }

    public class TGChangedRoutedEventArgs : RoutedEventArgs
    {
        public TGChangedRoutedEventArgs(RoutedEvent routedEvent) : base(routedEvent)
        {
        }

        /// <summary>
        /// Starts as TGAction.Deleted until the raiser sets Action.
        /// </summary>
        private TGAction _action = TGAction.Deleted;

        public TGAction Action
        {
            get { return _action; }
            set { _action = value; }
        }
    }
}
