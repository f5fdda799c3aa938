using System.ComponentModel;
using Kernel.Tag;

namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// A row of a driver's tag grid: the tag name, its driver item (address) and the check whether
    /// a tag's communication settings differ from the row.
    /// </summary>
    public interface IDriverItem
    {
        string Tag { get; set; }
        string Item { get; set; }
        bool hasChangeConfig(ITag tag);
        // The editors' tag grids: the tag name before the last edit, the undo/redo flag, and change notifications.
        string OldTag { get; set; }
        bool InUndoRedo { get; set; }
        void RegisterOnPropertyChanged(PropertyChangedEventHandler handler);
        void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler);
        void RegisterOnPropertyChanging(PropertyChangingEventHandler handler);
        void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler);
    }
}
