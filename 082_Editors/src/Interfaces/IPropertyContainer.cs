using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Editors
{
    /// <summary>
    /// An object whose properties are shown as rows of a property grid (see PropertyWrapper).
    /// </summary>
    public interface IPropertyContainer : INotifyPropertyChanged, INotifyPropertyChanging, IDisposable
    {
        IList<object> Items { get; }

        void RegisterOnPropertyChanged(PropertyChangedEventHandler handler);

        void RegisterOnPropertyChanging(PropertyChangingEventHandler handler);
    }
}
