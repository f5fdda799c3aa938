/*
 * Holds one chart series: a name, a fill brush, a list of category values and a list of data
 * values, plus a semicolon-separated text that the Values setter splits into data values and
 * checks entry by entry. Edits raise PropertyChanging before and PropertyChanged after the change.
 * The changing notification is skipped while InUndoRedo or RemovingChangingCategory is set.
 * InUndoRedo is also pushed down to every ChartValue and turns off validation. Validation messages
 * are exposed through the IDataErrorInfo indexer, Clone builds a copy while InUndoRedo is set, and
 * Dispose unhooks and disposes every ChartValue.
 */
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Graphics;
using Kernel.Helpers;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Windows.Media;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
    [DataContract(Name = "Serie")]
    public class Serie :
        INotifyPropertyChanged,
        INotifyPropertyChanging,
        IComparable,
        ICloneable,
        IDisposable,
        IDataErrorInfo
    {
        [DataMember(Name = "NameSerie")] private string _NameSerie = "";
        [DataMember(Name = "Color")] private Brush _color = Brushes.Black;
        /// <summary>
        /// Category and data items are ChartValue objects whose own change events are forwarded as
        /// "CategoryValues" or "DataValues" changes by the handlers in the collection events
        /// region.
        /// </summary>
        [DataMember(Name = "CategoryValues")] private PHIObservableCollectionWpf<ChartValue> _categories = new PHIObservableCollectionWpf<ChartValue>();
        [DataMember(Name = "DataValues")] private PHIObservableCollectionWpf<ChartValue> _dataValues = new PHIObservableCollectionWpf<ChartValue>();
        [DataMember(Name = "Values")] private string _Values = "";
        [DataMember(Name = "Error")] protected string error = string.Empty;

        #region Not serialized
        /// <summary>
        /// Message shown for NameSerie, while the serialized error field holds the messages for
        /// Values.
        /// </summary>
        private string _ErrorSerie = "";

        /// <summary>
        /// Set during undo/redo and cloning. It suppresses PropertyChanging and skips validation,
        /// so replaying a stored state neither records a new undo step nor reports errors again.
        /// </summary>
        private bool inUndoRedo = false;
        private bool _RemovingChangingCategory = false;
        private bool _disposed = false;

        public string Values
        {
            get
            {
                return _Values;
            }
            set
            {
                // Entries starting with this character are treated as tag picker references, not
                // numbers.
                char c = '@';
                // Both texts are trimmed before they are compared, so " 1;2 " against a stored
                // "1;2" is treated as no change.
                if (value.Trim().CompareTo(_Values?.Trim()) == 0)
                    return;
                // Value must not be null, since it is trimmed before use.
                if (!InUndoRedo)
                    SetChanging("Values");
                // Existing data values are discarded and rebuilt from the text. An empty text
                // after a non-empty one gives a single empty entry, which fails the number check
                // and produces an error line.
                string[] values = value.Trim().Split(';');
                _dataValues.Clear();
                Error = "";
                StringBuilder b = new StringBuilder();
                string s = "";
                foreach (string d in values)
                {
                    s = "";
                    if (!InUndoRedo)
                    {
                        // The prefix check trims the entry, but the untrimmed entry is what gets
                        // validated and stored in the ChartValue.
                        if (d.Trim().StartsWith(c.ToString()))
                        {
                            // tag picker case
                            if (!Kernel.Tag.TagManager.IsValidTagPickerTagName(d, true))
                            {
                                s = string.Format(StringTable.Graphics_Chart_InvalidTagInSerie, d, _NameSerie);
                            }
                        }
                        else
                        {
                            // Parsing uses the current culture, so whether "1.5" is accepted
                            // depends on the decimal separator of the running machine.
                            if (!double.TryParse(d, out double valueDouble))
                                // fin sau un tag invalid sau o valoare 
                                // care nu poate fii convertita
                            {
                                s = string.Format(StringTable.Graphics_Chart_InvalidTagInSerie, d, _NameSerie);
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(s))
                        b.AppendLine(s);
                    // Invalid entries are still added, so DataValues always has one item per
                    // ';'-separated part, with validation only filling Error.
                    _dataValues.Add(new ChartValue(d));
                }
                Error = b.ToString();
                // Strips the line break that AppendLine leaves after the last message. Each
                // assignment also raises a changed event for "Error".
                while (Error.EndsWith("\n") || Error.EndsWith("\r"))
                    Error = Error.Substring(0, Error.Length - 1);
                if (!string.IsNullOrEmpty(Error))
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Error);
                _Values = value;
                SetChanged("Values");
            }

        }
        #endregion // Not serialized

        public string NameSerie
        {
            get
            {
                if (_NameSerie == null)
                    _NameSerie = "";
                return _NameSerie;
            }
            set
            {
                char at = '@';
                if (_NameSerie == value)
                    return;

                // The non-short-circuit '&' evaluates both flags. The changing event is raised
                // only when neither undo/redo nor category removal is in progress.
                if (InUndoRedo == false & RemovingChangingCategory == false)
                    SetChanging("NameSerie");

                // Only names containing '@' are validated. Every ';'-separated piece must then be
                // a valid tag picker name, and the first failing piece sets the syntax error and
                // stops the check.
                if (!InUndoRedo && value.Contains(at.ToString()))
                {
                    string[] names = value.Split(';');
                    ErrorSerie = "";

                    foreach (var name in names)
                        if (!Kernel.Tag.TagManager.IsValidTagPickerTagName(name, true))
                        {
                            ErrorSerie = StringTable.tpErrorSintax;
                            break;
                        }
                }
                else if (!InUndoRedo)
                    ErrorSerie = "";

                _NameSerie = value;
                SetChanged("NameSerie");
            }
        }

        public bool RemovingChangingCategory
        {
            get => _RemovingChangingCategory;
            set => _RemovingChangingCategory = value;
        }

        public bool InUndoRedo
        {
            get
            {
                return inUndoRedo;
            }
            // Setting the same value returns early. Otherwise the flag is copied to every item
            // currently in both collections.
            set
            {
                if (inUndoRedo == value)
                    return;
                inUndoRedo = value;

                foreach (var d in _categories)
                {
                    d.InUndoRedo = inUndoRedo;
                }

                foreach (var d in _dataValues)
                {
                    d.InUndoRedo = inUndoRedo;
                }
            }
        }

        public Brush Color
        {
            get
            {
                // A null brush, for example after deserialization without a colour or after
                // Dispose, reads back as black.
                if (_color == null)
                    _color = Brushes.Black;
                return _color;
            }
            set
            {
                if (_color == value)
                    return;
                if (InUndoRedo == false & RemovingChangingCategory == false)
                    SetChanging("Color");
                _color = value;
                SetChanged("Color");
            }
        }

        public PHIObservableCollectionWpf<ChartValue> DataValues
        {
            get
            {
                return _dataValues;
            }
            // There is no equality check here, so assigning the same collection still raises both
            // events. The old collection is replaced as it is.
            set
            {
                if (InUndoRedo == false & RemovingChangingCategory == false)
                    SetChanging("DataValues");
                _dataValues = value;
                SetChanged("DataValues");
            }
        }

        public PHIObservableCollectionWpf<ChartValue> CategoryValues
        {
            get
            {
                return _categories;
            }
            set
            {
                if (InUndoRedo == false & RemovingChangingCategory == false)
                    SetChanging("CategoryValues");
                _categories = value;
                SetChanged("CategoryValues");
            }
        }

        /// <summary>
        /// Data contract deserialization does not run field initializers, so members absent from
        /// the stored data arrive as null and are repaired here.
        /// </summary>
        [OnDeserialized]
        void onDeserialized(StreamingContext c)
        {
            // Rebuilds the text from item headers when it was not stored. Headers "1" and "2" give
            // "1;2;", and the trailing ';' is then cut to "1;2".
            if (_Values == null && _dataValues != null)
            {
                foreach (var d in _dataValues)
                {
                    _Values += d.Header + ";";
                }
                if (string.IsNullOrEmpty(_Values))
                    _Values = "";
                else
                    _Values = _Values.Substring(0, _Values.Length - 1);
            }
            // Missing collections are set through the properties, which raise changing and changed
            // events for them.
            if (_categories == null)
                CategoryValues = new PHIObservableCollectionWpf<ChartValue>();
            if (_dataValues == null)
                DataValues = new PHIObservableCollectionWpf<ChartValue>();
        }

        /// <summary>
        /// Returns XAML markup for a rectangle filled like this series. Only gradients with at
        /// least two stops are exported as gradients.
        /// </summary>
        public string GetXamlFill()
        {
            LinearGradientBrush g = Color as LinearGradientBrush;
            if (Color is LinearGradientBrush &&
                g.GradientStops.Count > 1)
            {
                // Points are written with the invariant culture, which gives markup like "0.5,1"
                // in any culture. Only the first two gradient stops are exported.
                return "<Rectangle><Rectangle.Fill><LinearGradientBrush StartPoint='" + g.StartPoint.ToString(CultureInfo.InvariantCulture) + "' EndPoint='" + g.EndPoint.ToString(CultureInfo.InvariantCulture) + "'>" +
                    "<GradientStop Color='" + g.GradientStops[0].Color + "' Offset='" + g.GradientStops[0].Offset.ToString().Replace(",", ".") + "'/>" +
                    "<GradientStop Color='" + g.GradientStops[1].Color + "' Offset='" + g.GradientStops[1].Offset.ToString().Replace(",", ".") + "'/>" +
                    "</LinearGradientBrush></Rectangle.Fill></Rectangle>";
            }
            RadialGradientBrush r = Color as RadialGradientBrush;
            if (Color is RadialGradientBrush &&
                r.GradientStops.Count > 1)
            {
                // The radial brush's own centre and radii are not used. Fixed centred values are
                // written, with only the first two stop colours and offsets taken from the brush.
                return "<Rectangle><Rectangle.Fill><RadialGradientBrush GradientOrigin='0.5,0.5' Center='0.5,0.5' RadiusX='0.5' RadiusY='0.5'>" +
                    "<GradientStop Color='" + r.GradientStops[0].Color + "' Offset='" + r.GradientStops[0].Offset.ToString().Replace(",", ".") + "'/>" +
                    "<GradientStop Color='" + r.GradientStops[1].Color + "' Offset='" + r.GradientStops[1].Offset.ToString().Replace(",", ".") + "'/>" +
                    "</RadialGradientBrush></Rectangle.Fill></Rectangle>";
            }
            // Solid brushes, and gradients with fewer than two stops, fall back to the brush's
            // string form as the Fill attribute.
            return "<Rectangle Fill = '" + Color + "' ></Rectangle>";
        }

        #region collection events
        void _categories_CollectionChanging(object sender, PropertyChangingEventArgs e)
        {
            //pentru categorii
            if (InUndoRedo | RemovingChangingCategory)
                return;
            SetChanging("CategoryValues");
        }

        void _categories_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //pentru categorii
            SetChanged("CategoryValues");
            // Only added items get hooked. Their property changes are then reported as a change of
            // the whole CategoryValues list.
            if ((e.Action == NotifyCollectionChangedAction.Add && e.NewItems.Count > 0))
            {
                foreach (ChartValue o in e.NewItems)
                {
                    if (o != null)
                    {
                        o.RegisterOnPropertyChanged(ChartValueChanged);
                        o.RegisterOnPropertyChanging(ChartValueChanging);
                    }
                }
            }
        }

        void ChartValueChanging(object sender, PropertyChangingEventArgs e)
        {
            //Proprietati pentru un obiect din categorii

            if (InUndoRedo | RemovingChangingCategory)
                return;
            switch (e.PropertyName)
            {
                // ShowTagPicker changes are ignored, so toggling it raises no notification for the
                // series.
                case "ShowTagPicker":
                    return;
                default:
                    SetChanging("CategoryValues");
                    break;
            }
        }

        void ChartValueChanged(object sender, PropertyChangedEventArgs e)
        {
            //Proprietati pentru un obiect din categorii
            switch (e.PropertyName)
            {
                case "ShowTagPicker":
                    return;
                default:
                    SetChanged("CategoryValues");
                    break;
            }

        }

        void _dataValues_CollectionChanging(object sender, PropertyChangingEventArgs e)
        {
            //pentru date
            if (InUndoRedo | RemovingChangingCategory)
                return;
            SetChanging("DataValues");
        }

        void _dataValues_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //pentru date
            SetChanged("DataValues");
            // Same hooking as for categories, but forwarded as DataValues changes.
            if ((e.Action == NotifyCollectionChangedAction.Add && e.NewItems.Count > 0))
            {
                foreach (ChartValue o in e.NewItems)
                {
                    if (o != null)
                    {
                        o.RegisterOnPropertyChanged(ValueChanged);
                        o.RegisterOnPropertyChanging(ValueChanging);
                    }
                }
            }
        }

        void ValueChanging(object sender, PropertyChangingEventArgs e)
        {
            //proprietati pentru date
            if (InUndoRedo | RemovingChangingCategory)
                return;
            switch (e.PropertyName)
            {
                // ShowTagPicker changes are ignored, so toggling it raises no notification for the
                // series.
                case "ShowTagPicker":
                    return;
                default:
                    SetChanging("DataValues");
                    break;
            }
        }

        void ValueChanged(object sender, PropertyChangedEventArgs e)
        {
            //proprietati pentru date
            switch (e.PropertyName)
            {
                case "ShowTagPicker":
                    return;
                default:
                    SetChanged("DataValues");
                    break;
            }
        }
        #endregion // collection events

        #region Clone
        public object Clone()
        {
            Serie s = new Serie();
            // The copy is built with InUndoRedo set, so the setters raise no changing events and
            // the Values setter skips validation.
            s.InUndoRedo = true;
            s.NameSerie = NameSerie;
            s.Color = Color.Clone();
            s.CategoryValues = CategoryValues.Clone() as PHIObservableCollectionWpf<ChartValue>;
            s.DataValues = DataValues.Clone() as PHIObservableCollectionWpf<ChartValue>;
            // Values is assigned after DataValues. When the trimmed text is non-empty, the setter
            // clears the cloned data values and rebuilds them from the text.
            s.Values = Values;
            s.Error = Error;
            // Clearing the flag walks both collections of the copy and sets each cloned item back
            // to false.
            s.InUndoRedo = false;
            return s;
        }
        #endregion // Clone

        #region INotifyPropertyChanged, INotifyPropertyChanging
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised after a change. Together with SetChanging it brackets every edit.
        /// </summary>
        public void SetChanged(string name)
        {
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            Delegate[] subscribers;
            // While the application is being validated, no handler is attached at all.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
                return;
            if (PropertyChanged == null)
                subscribers = null;
            else
                subscribers = PropertyChanged.GetInvocationList();

            if (subscribers == null)
            {
                PropertyChanged += handler;
                return;
            }

            // Matching is by method only, not by target object. An existing subscriber using the
            // same method, even on another instance, is removed before the new handler is added,
            // so at most one subscriber per method remains.
            for (int i = 0; i < subscribers.Length; i++)
            {
                Delegate d = subscribers[i];
                // Prevent out duplicated subscribers
                if (d.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler)d;
                }
            }

            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
                return;
            Delegate[] allSubscribers;
            allSubscribers = PropertyChanged.GetInvocationList();

            for (int i = 0; i < allSubscribers.Length; i++)
            {
                Delegate d = allSubscribers[i];
                // Removes every subscriber with the same method, whatever object it is bound to.
                if (d.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler)d;
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised before a change, so listeners can capture the old state, for example for undo.
        /// </summary>
        protected void SetChanging(string name)
        {
            if (PropertyChanging == null)
                return;
            PropertyChanging(this, new PropertyChangingEventArgs(name));
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            Delegate[] subscribers;
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
                return;
            // With no subscribers yet, the handler is added directly without a duplicate scan.
            if (PropertyChanging == null)
            {
                PropertyChanging += handler;
                return;
            }

            subscribers = PropertyChanging.GetInvocationList();
            for (int i = 0; i < subscribers.Length; i++)
            {
                Delegate d = subscribers[i];
                // Prevent out duplicated subscribers
                if (d.Method == handler.Method)
                    PropertyChanging -= (PropertyChangingEventHandler)d;
            }

            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
                return;
            Delegate[] allSubscribers;
            allSubscribers = PropertyChanging.GetInvocationList();

            for (int i = 0; i < allSubscribers.Length; i++)
            {
                Delegate d = allSubscribers[i];
                // Matches by method only, as in the changed variant, so handlers of the same
                // method on other objects are removed too.
                if (d.Method == handler.Method)
                {
                    PropertyChanging -= (PropertyChangingEventHandler)d;
                }
            }
        }
        #endregion // INotifyPropertyChanged, INotifyPropertyChanging

        #region IComparable

        /// <summary>
        /// Acts as an equality test, not an ordering. It returns 0 only when brush text, name, both
        /// lists and Values all match, and 1 otherwise, including for null or a non-Serie argument.
        /// </summary>
        public int CompareTo(object obj)
        {
            Serie a = obj as Serie;
            if (a == null)
                return 1;
            // Brushes are compared by their string form, not by reference.
            if(!Color.ToString().Equals(a.Color.ToString()))
                return 1;
            if (!NameSerie.Equals(a.NameSerie))
                return 1;
            if(!compareCategories(a._categories))
                return 1;
            if(!compareDataValues(a._dataValues))
                return 1;
            if(!Values.Equals(a.Values))
                return 1;
            return 0;

        }

        /// <summary>
        /// Lists match only when they have the same length and each pair at the same index compares
        /// as 0.
        /// </summary>
        private bool compareCategories(PHIObservableCollectionWpf<ChartValue> values)
        {
            if (_categories.Count != values.Count)
                return false;
            for(int j = 0; j < _categories.Count; j++)
                if (_categories[j].CompareTo(values[j]) != 0)
                    return false;
            return true;
        }

        private bool compareDataValues(PHIObservableCollectionWpf<ChartValue> values)
        {
            if (_dataValues.Count != values.Count)
                return false;
            for (int j = 0; j < _dataValues.Count; j++)
                if (_dataValues[j].CompareTo(values[j]) != 0)
                    return false;
            return true;
        }

        #endregion // IComparable

        #region IDataErrorInfo
        public string Error
        {
            get
            {
                return error;
            }
            // Always raises the changed event, even when the text is unchanged.
            set
            {
                error = value;
                SetChanged("Error");
            }
        }
        public string ErrorSerie
        {
            get
            {
                return _ErrorSerie;
            }
            set
            {
                _ErrorSerie = value;
                SetChanged("ErrorSerie");
            }
        }

        /// <summary>
        /// Maps bound property names to their messages. NameSerie reads ErrorSerie, Values reads
        /// Error, and any other column reports no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch(columnName)
                {
                    case "NameSerie":
                        return ErrorSerie;
                    case "Values":
                        return Error;
                    default:
                        return string.Empty;
                }
            }
        }

        #endregion // IDataErrorInfo

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call returns at once. Called with false, it only marks the object disposed and
        /// releases nothing.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Managed resources
                if (_categories != null)
                {
                    _categories.UnregisterOnCollectionChanged(_categories_CollectionChanged);
                    _categories.UnregisterOnPropertyChanging(_categories_CollectionChanging);
                    // Each item is unhooked before being disposed and its slot set to null, so
                    // disposed items no longer forward events into this series.
                    for (int i = 0; i < _categories.Count; i++)
                    {
                        _categories[i].UnregisterOnPropertyChanged(ChartValueChanged);
                        _categories[i].UnregisterOnPropertyChanging(ChartValueChanging);
                        _categories[i].Dispose();
                        _categories[i] = null;
                    }
                    _categories.Clear();
                    _categories = null;
                }
                if (_dataValues != null)
                {
                    _dataValues.UnregisterOnCollectionChanged(_dataValues_CollectionChanged);
                    _dataValues.UnregisterOnPropertyChanging(_dataValues_CollectionChanging);
                    for (int i = 0; i < _dataValues.Count; i++)
                    {
                        _dataValues[i].UnregisterOnPropertyChanged(ValueChanged);
                        _dataValues[i].UnregisterOnPropertyChanging(ValueChanging);
                        _dataValues[i].Dispose();
                        _dataValues[i] = null;
                    }
                    _dataValues.Clear();
                    // After disposal both collections are null, so DataValues and CategoryValues
                    // read back null, while Color reads back black.
                    _dataValues = null;
                }
                _NameSerie = null;
                _color = null;
            }

            _disposed = true;
        }
        #endregion Dispose

    }
}
