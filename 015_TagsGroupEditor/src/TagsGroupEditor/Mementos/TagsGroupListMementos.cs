using System.Collections;
using System.Collections.Generic;

namespace TagsGroupEditor.Mementos
{
    /// <summary>
    /// A group removed from the grid (target[list] is the view's group list): Restore puts it back at its index, and
    /// the redo (made with no item) removes it again.
    /// </summary>
    public class TagRemovalMemento : TagsGroupMemento
    {
        private readonly int list;
        private readonly int index;
        private readonly TagsGroupItem item;

        public TagRemovalMemento(int list, int index, TagsGroupItem item)
        {
            this.list = list;
            this.index = index;
            this.item = item;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            var items = (IList<TagsGroupItem>)target[list];
            if (item != null)
            {
                items.Insert(index, item);
                return new TagRemovalMemento(list, index, null);
            }

            TagsGroupItem removed = items[index];
            items.RemoveAt(index);
            return new TagRemovalMemento(list, index, removed);
        }
    }

    /// <summary>
    /// An alarm notification as it was before a change of one of its properties (target[list] is the document's
    /// AlarmNotification): Restore puts the stored copy back at its index.
    /// </summary>
    public class AlarmItemRemovalMemento : TagsGroupMemento
    {
        private readonly int list;
        private readonly int index;
        private readonly AlarmNotificationItem item;

        public AlarmItemRemovalMemento(int list, int index, AlarmNotificationItem item)
        {
            this.list = list;
            this.index = index;
            this.item = item;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            var items = ((AlarmNotification)target[list]).AlarmNotificationItems;
            var redo = new AlarmItemRemovalMemento(list, index, items[index]);
            items[index] = item;
            return redo;
        }
    }

    /// <summary>
    /// A removed alarm notification: Restore adds it back at its index.
    /// </summary>
    public class AlarmItemAdditionMemento : TagsGroupMemento
    {
        private readonly int list;
        private readonly int index;
        private readonly AlarmNotificationItem item;

        public AlarmItemAdditionMemento(int list, int index, AlarmNotificationItem item)
        {
            this.list = list;
            this.index = index;
            this.item = item;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            ((AlarmNotification)target[list]).AlarmNotificationItems.Insert(index, item);
            return new AlarmItemIndexMemento(list, index);
        }
    }

    /// <summary>
    /// An added alarm notification (the index it was added at): Restore removes it.
    /// </summary>
    public class AlarmItemIndexMemento : TagsGroupMemento
    {
        private readonly int list;
        private readonly int index;

        public AlarmItemIndexMemento(int list, int index)
        {
            this.list = list;
            this.index = index;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            var items = ((AlarmNotification)target[list]).AlarmNotificationItems;
            AlarmNotificationItem removed = items[index];
            items.RemoveAt(index);
            return new AlarmItemAdditionMemento(list, index, removed);
        }
    }
}
