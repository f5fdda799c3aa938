/*
 * Window base class that shows itself as a modal dialog returning a plain bool and raises
 * property-change notifications for bound views.
 */
using System.ComponentModel;
using System.Windows;
namespace WPFHelpers
{ 
    public class WindowBase : Window, INotifyPropertyChanged
{
    public bool ShowDialogBool()
    {
        var rt = ShowDialog();
        // True only when the dialog's result was true.
        return rt.Value;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void SetChanged(string prop)
    {
        // No subscribers means nothing to raise.
        if (PropertyChanged == null)
            return;

        PropertyChanged(this, new PropertyChangedEventArgs(prop));
    }
}
}
