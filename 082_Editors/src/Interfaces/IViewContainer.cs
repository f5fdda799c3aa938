using System.Collections.Generic;
using System.ComponentModel;

namespace Editors
{
    /// <summary>
    /// The host that shows the views of the editors and knows which one is active.
    /// </summary>
    public interface IViewContainer
    {
        IView ActiveView { get; }

        IView IsViewOpened(string path);

        IList<IView> GetChannelDriversOpened(string channelName);

        void UpdateNumberOfTags();

        void RegisterOnPropertyChanged(PropertyChangedEventHandler handler);

        void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler);
    }
}
