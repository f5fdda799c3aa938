/*
 * Holds one key and numeric value for a chart and raises PropertyChanged when either changes, so
 * data-bound views can refresh. Both setters compare before assigning.
 */
using System.ComponentModel;
namespace Editors.PropertyObjects
{
    public class ChartDataPoint : INotifyPropertyChanged
    {
        private string dataKey;
        private double dataValue;
        /// <summary>
        /// Assigns the fields directly, so building a point raises no change event.
        /// </summary>
        public ChartDataPoint(string key, double value)
        {
            dataKey = key;
            dataValue = value;
        }
        public string Key
        {
            get
            {
                return dataKey;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string raises
                // nothing.
                if (dataKey != value)
                {
                    dataKey = value;
                    OnPropertyChanged("Key");
                }
                return;
            }
        }
        public double Value
        {
            get
            {
                return dataValue;
            }
            set
            {
                // NaN never equals itself, so assigning NaN again still raises an event.
                if (dataValue != value)
                {
                    dataValue = value;
                    OnPropertyChanged("Value");
                }
                return;
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The local copy keeps a handler removed after the null check from causing a null
            // call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
