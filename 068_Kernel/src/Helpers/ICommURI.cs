using System.ComponentModel;

namespace Kernel.Helpers
{
    /// <summary>
    /// Besides the PropertyChanged event from INotifyPropertyChanged, handlers can also be attached
    /// through RegisterOnPropertyChanged. Implementations must also be cloneable and disposable.
    /// </summary>
    public interface ICommURI :
        System.IDisposable,
        System.ICloneable,
        INotifyPropertyChanged
    {
        string Uri { get; set; }
        string Server { get; set; }
        /// <summary>
        /// Sets server name for the editor.
        /// </summary>
        /// <param name="name">Server name.</param>
        void SetServerFromEditorName(string name);
        string Group { get; set; }
        string Item { get; set; }
        /// <summary>
        /// The transformation applied to the value at the address, and its parameters.
        /// </summary>
        string Transformation { get; set; }
        string TransformationParams { get; set; }
        void RegisterOnPropertyChanged(PropertyChangedEventHandler handler);
        void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler);
    }
}
