using System.ComponentModel;

namespace WPFHelpers.DataVirtualization
{
    /// <summary>
    /// One row of a VirtualizingCollection: its index and its item, which stays null until the page is loaded.
    /// A wrapper someone listens to (a bound row) is in use, and its page is kept in the cache.
    /// </summary>
    public class DataWrapper<T> : INotifyPropertyChanged where T : class
    {
        private T data;

        public DataWrapper(int index)
        {
            Index = index;
        }

        public DataWrapper(int index, T data)
        {
            Index = index;
            this.data = data;
        }

        public int Index { get; set; }

        public T Data
        {
            get { return data; }
            set
            {
                data = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Data"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsLoading"));
            }
        }

        public bool IsLoading => data == null;

        public bool IsInUse => PropertyChanged != null;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
