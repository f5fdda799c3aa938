using System.ComponentModel;

namespace WPFHelpers.ViewModels;

/// <summary>
/// Base of the view models bound in the dialogs (ClassViewModel).
/// </summary>
public abstract class ViewModelBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;
}
