/*
 * Declares two routed event argument types for TagsGrid: one carries a current and a new item
 * string and can be disposed, which nulls both; the other carries a TGAction that defaults to
 * Deleted.
 */
using Kernel;
using System;
using System.Windows;

namespace Editors.Controls {
    /// <summary>
    /// Interaction logic for TagsGrid.xaml
    /// </summary>
    public partial class TagsGrid : WPFHelpers.Controls.DataGridFix, IDisposable {
    }

    public class TGRoutedEventArgs : RoutedEventArgs, IDisposable {
        /// <summary>
        /// Both strings start non-null, so handlers read an empty value, not null, until Dispose
        /// runs.
        /// </summary>
        private string _currentItem = "";
        private string _newItem = "";
        private bool disposedValue;

        public TGRoutedEventArgs(RoutedEvent routedEvent) : base(routedEvent) {
        }

        public string CurrentItem {
            get => _currentItem;

            set => _currentItem = value;
        }

        public string NewItem {
            get => _newItem;

            set => _newItem = value;
        }

        /// <summary>
        /// The disposedValue flag turns repeated calls into no-ops, and the strings are only
        /// cleared when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    _currentItem = null;
                    _newItem = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public class TGChangedRoutedEventArgs : RoutedEventArgs {
        /// <summary>
        /// Raisers that never set Action report Deleted.
        /// </summary>
        private TGAction _action = TGAction.Deleted;

        public TGChangedRoutedEventArgs(RoutedEvent routedEvent) : base(routedEvent) {
        }

        public TGAction Action {
            get => _action;

            set => _action = value;
        }
    }
}
