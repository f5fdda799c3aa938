/*
 * Routed-event data that carries two lists, AddedItems and RemovedItems, to handlers. The setters
 * are internal, so only code in this assembly can replace the lists after construction.
 */
using System.Collections.Generic;
using System.Windows;

namespace WPFHelpers.Controls
{
    public class ItemCheckChangedEventArgs : RoutedEventArgs
    {
        private IList<object> addeditems;
        private IList<object> removeditems;

        public IList<object> AddedItems { get => addeditems; internal set => addeditems = value; }
        public IList<object> RemovedItems { get => removeditems; internal set => removeditems = value; }

        public ItemCheckChangedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source) { }

        /// <summary>
        /// The lists are stored as given. A null argument leaves the matching property null for
        /// handlers.
        /// </summary>
        public ItemCheckChangedEventArgs(RoutedEvent routedEvent, object source, IList<object> addedItems, IList<object> removedItems) :
            this(routedEvent, source)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }
    }
}
