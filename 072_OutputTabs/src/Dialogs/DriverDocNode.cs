/*
 * Holds one named document entry whose checked flag starts true, and raises PropertyChanged only
 * when IsChecked is assigned; renaming raises no notification.
 */
using System.ComponentModel;

namespace OutputTabs.Dialogs
{
    public class DriverDocNode : INotifyPropertyChanged
    {
        bool mIsChecked = true;
        string mName;
        
        public DriverDocNode(string name)
        {
            Name = name;
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }


        public bool IsChecked
        {
            get { return mIsChecked; }
            set
            {
                // The event fires on every assignment, even when the value is unchanged, so a
                // subscribed parent node hears each set.
                mIsChecked = value;
                SetChanged("IsChecked");
            }
        }

        #region "Property Changed"

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }
        #endregion

    }
}
