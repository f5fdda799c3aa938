/*
 * Holds one chart series for an editor: a name, a brush, and two ordered ChartValue collections,
 * with the data values built from a ';'-separated Values text. The Values and NameSerie setters
 * check each part against tag picker names, against screen tags fetched through a registered
 * GetScreenTags callback, or as numbers, and put the messages into Error and ErrorSerie. The
 * IDataErrorInfo indexer serves those messages for the Values and NameSerie columns. Setters raise
 * PropertyChanging before and PropertyChanged after a change; while InUndoRedo is set, checks and
 * changing notices are skipped, which Clone uses to copy a series. Dispose detaches the item
 * handlers, disposes the items and drops the collections.
 */
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Tag;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using WPFHelpers.Collections;
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using System.Text;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// The contract name is fixed to "Serie", and only the members marked DataMember are written;
    /// the name-check message and the undo flags are not. DataContract deserialization does not run
    /// the constructor, so OnDeserialized fills in missing collections.
    /// </summary>
    [DataContract(Name = "Serie")]
    public class Serie : INotifyPropertyChanged, INotifyPropertyChanging, IComparable, ICloneable, IDisposable, IDataErrorInfo
    {
    
        #region Fields

            /// <summary>
            /// Series name as typed; it may hold a ';' list of '@' tag picker names or '#' screen
            /// tags, which the NameSerie setter checks.
            /// </summary>
            [DataMember(Name = "NameSerie")]
            string nameSerie;            

            /// <summary>
            /// Brush the series is drawn with; GetXamlFill turns it into XAML and CompareTo
            /// compares it by its ToString text.
            /// </summary>
            [DataMember(Name = "Color")]
            Brush color;

            /// <summary>
            /// Category items; the Values setter never touches this collection.
            /// </summary>
            [DataMember(Name = "CategoryValues")]
            RENRIVANObservableCollectionWpf<ChartValue> categoryValues;

            /// <summary>
            /// One ChartValue per ';' part of values, in the same order; the Values setter clears
            /// and refills it.
            /// </summary>
            [DataMember(Name = "DataValues")]
            RENRIVANObservableCollectionWpf<ChartValue> dataValues;

            /// <summary>
            /// Raw ';'-separated text last accepted by the Values setter, stored untrimmed.
            /// </summary>
            [DataMember(Name = "Values")]
            string values;

            /// <summary>
            /// Joined messages from the last Values check, one per failing part, with trailing line
            /// breaks cut off; it is serialized, so a loaded series keeps its message.
            /// </summary>
            [DataMember(Name = "Error")]
            protected string error;

            /// <summary>
            /// Message from the last NameSerie check; not serialized.
            /// </summary>
            string _errorSerie;

            /// <summary>
            /// Backing field of InUndoRedo; while true, the setters skip validation and
            /// PropertyChanging.
            /// </summary>
            bool _inUndoRedo;

            /// <summary>
            /// Set by Dispose(bool) so that a second call does nothing.
            /// </summary>
            bool disposed;

        #endregion

        #region Constructors

            // Default constructor
            public Serie()
            {
                // Every field starts non-null so the setters' comparisons and the getters work
                // before any value is set; the black brush matches the getter's fallback for a
                // null color.
                nameSerie = "";
                color = Brushes.Black;
                categoryValues = new RENRIVANObservableCollectionWpf<ChartValue>();
                dataValues = new RENRIVANObservableCollectionWpf<ChartValue>();
                values = "";
                
                error = string.Empty;
                _errorSerie = "";
            }

        #endregion

        #region Properties

            public string Values
            {
                get { return values; }
                set
                {
                    // The value must not be null, since Trim is called on it. Both texts are
                    // trimmed before they are compared; the untrimmed value is what gets stored.
                    if (value.Trim().CompareTo(values?.Trim()) != 0)
                    {
                        // Unlike the other setters this one does not consult
                        // RemovingChangingCategory, so the changing notice is held back only
                        // during undo or redo.
                        if (!InUndoRedo)
                            SetChanging("Values");

                        // Only the whole text is trimmed; each part keeps its own spaces, so " 5"
                        // is added to dataValues with its leading space.
                        string[] attributes = value.Trim().Split(';');

                        // Cleared before checking, so dataValues always ends up with exactly the
                        // new parts, valid or not, and no old message survives.
                        dataValues.Clear();
                        Error = "";

                        StringBuilder sb = new StringBuilder();
                        // This local shadows the error field; it holds the message for the current
                        // part only and is reset on each pass.
                        string error = "";

                        foreach (string att in attributes)
                        {
                            error = "";

                            // Checks run only outside undo/redo; during undo or redo every part is
                            // added as it is and no message is produced.
                            if (!InUndoRedo && att.Trim().StartsWith('@'.ToString()))
                            {
                                // The part is passed with any surrounding spaces, while the '@'
                                // test above looked at the trimmed part.
                                if (!Kernel.Tag.TagManager.IsValidTagPickerTagName(att, true))
                                    error = string.Format(StringTable.Graphics_Chart_InvalidTagInSerie, att, nameSerie);

                                if (!String.IsNullOrEmpty(error))
                                    sb.AppendLine(error);
                            }
                            else if (!InUndoRedo && att.Trim().StartsWith('#'.ToString()))
                            {
                                // Fetched once per '#' part; with no callback registered
                                // GetScreenTags returns an empty dictionary, so every screen tag
                                // fails, and null comes only from a callback that returns it.
                                var screenTags = GetScreenTags();

                                // The key is the trimmed part without its '#', so " #Level " is
                                // looked up as "Level".
                                if (screenTags == null || !screenTags.ContainsKey(att.Trim().Substring(1)))
                                {
                                    error = "Screen tag '" + att.Trim() + "' does not exists";
                                    sb.AppendLine(error);
                                }
                            }
                            else
                            {
                                // Any other non-empty part must parse as a number; an empty part,
                                // such as the one after a trailing ';', passes without a check.
                                if (!InUndoRedo && !String.IsNullOrEmpty(att))
                                {
                                    double auxValue;
                                    if (!ParserHelper.TryToConvertStringToDouble(att, out auxValue))
                                        error = string.Format(StringTable.Graphics_Chart_InvalidTagInSerie, att, nameSerie);
                                }

                                if (!String.IsNullOrEmpty(error))
                                    sb.AppendLine(error);
                            }

                            // Every part is added whether it passed or not, so the item count
                            // always equals the number of ';' parts.
                            dataValues.Add(new ChartValue(att));
                        }

                        // Each message was added with AppendLine, so the joined text ends with a
                        // line break that the loop below removes.
                        Error = sb.ToString();

                        // Strips trailing CR and LF one character at a time, so a final "\r\n"
                        // takes two passes; empty text leaves the loop at once.
                        while (Error.EndsWith("\n") || Error.EndsWith("\r"))
                            Error = Error.Substring(0, Error.Length - 1);

                        // Only a non-empty result is logged, at error severity.
                        if (!String.IsNullOrEmpty(Error))
                            Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Error);

                        // The text is stored even when parts failed, so the editor keeps what was
                        // typed and Error explains it.
                        values = value;

                        // Raised after the store, also during undo or redo.
                        SetChanged("Values");
                    }
                }
            }

            /// <summary>
            /// The getter turns a null field, as after Dispose or when no name was deserialized,
            /// into an empty string.
            /// </summary>
            public string NameSerie
            {
                get
                {
                    if (nameSerie == null)
                        nameSerie = "";

                    return nameSerie;
                }

                set
                {
                    // Compared against the field, not the getter, so a null field and an empty
                    // value count as different and go through the setter.
                    if (nameSerie != value)
                    {
                        // Both undo/redo and RemovingChangingCategory hold back the changing
                        // notice here; the new name is still stored and announced below.
                        if (!InUndoRedo && !RemovingChangingCategory)
                            SetChanging("NameSerie");

                        // Outside undo/redo the name is checked only when it contains '@' or '#';
                        // a plain name clears ErrorSerie, and a null value throws because Contains
                        // is called on it. During undo/redo ErrorSerie keeps its old text.
                        if (!InUndoRedo)
                        {
                            // A ';' part containing '@' is checked as a tag picker name; any other
                            // part is looked up as a screen tag. Checking stops at the first
                            // failing part.
                            if (value.Contains('@'.ToString()) || value.Contains('#'.ToString()))
                            {
                                // For "@A;#B" the first part goes to the tag picker check and the
                                // second to the screen tag lookup; in "#A;Plain" the plain part is
                                // looked up as a screen tag too.
                                string[] tags = value.Split(';');

                                // Reset before the loop so a name that now passes leaves no old
                                // message.
                                ErrorSerie = "";

                                foreach (string tag in tags)
                                {
                                    if (tag.Contains('@'.ToString()))
                                    {
                                        if (!Kernel.Tag.TagManager.IsValidTagPickerTagName(tag, true))
                                        {
                                            // Only the first failing part is reported, with a
                                            // localized syntax message.
                                            ErrorSerie = ConfigSuite.Internationalization.StringTable.tpErrorSintax;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Fetched for every part without '@'; an empty dictionary
                                        // when no callback is registered.
                                        var screenTags = GetScreenTags();

                                        // The current trimmed part is looked up without its '#'
                                        // prefix, so "#A;#B" is looked up as "A" and then "B".
                                        string screenTag = tag.Trim();
                                        if (screenTag.StartsWith('#'.ToString()))
                                            screenTag = screenTag.Substring(1);

                                        if (screenTags == null || !screenTags.ContainsKey(screenTag))
                                        {
                                            // The message quotes the trimmed part, still with its
                                            // '#'.
                                            ErrorSerie = "Screen tag '" + tag.Trim() + "' does not exists";
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                                ErrorSerie = "";
                        }

                        // Stored whether or not a check failed, so the typed name stays and
                        // ErrorSerie explains it.
                        nameSerie = value;
                        SetChanged("NameSerie");
                    }
                }
            }

            /// <summary>
            /// Set from outside; while true, the Color, NameSerie, DataValues and CategoryValues
            /// setters and the item handlers hold back PropertyChanging, while PropertyChanged
            /// still fires.
            /// </summary>
            public bool RemovingChangingCategory { get; set; }

            /// <summary>
            /// Setting a new value copies it to every item currently in CategoryValues and
            /// DataValues; items added later are not updated by this setter.
            /// </summary>
            public bool InUndoRedo { 
                get 
                { 
                    return _inUndoRedo; 
                } 
                set 
                {
                    // Only a real change walks the items, so setting the same value again does
                    // nothing.
                    if (_inUndoRedo != value)
                    {
                        _inUndoRedo = value;

                        // Both collections must be non-null here, which holds after construction
                        // and after OnDeserialized but not after Dispose.
                        foreach(var tmp in CategoryValues)
                        {
                            tmp.InUndoRedo = _inUndoRedo;
                        }

                        foreach (ChartValue tmp in DataValues)
                        {
                            tmp.InUndoRedo = _inUndoRedo;
                        }
                    }
                }
            }

            /// <summary>
            /// The getter turns a null brush, as after Dispose, into black.
            /// </summary>
            public Brush Color
            {
                get 
                {
                    if (color == null)
                        color = Brushes.Black;

                    return color; 
                }

                set
                {
                    // Reference comparison: an equal but separate brush instance counts as a
                    // change.
                    if (color != value)
                    {
                        if (!InUndoRedo && !RemovingChangingCategory)
                            SetChanging("Color");

                        color = value;

                        SetChanged("Color");
                    }
                }
            }

            /// <summary>
            /// Replacing the collection always raises both notices, even when the same instance is
            /// set again; the next change to Values clears and refills whatever collection is set
            /// here.
            /// </summary>
            public RENRIVANObservableCollectionWpf<ChartValue> DataValues {
                get { return dataValues; }
                set { 
                    if(!InUndoRedo && !RemovingChangingCategory) SetChanging("DataValues"); 
                    dataValues = value;
                    SetChanged("DataValues");
                }
            }

            /// <summary>
            /// Same notices as DataValues; unlike DataValues, this collection is only ever changed
            /// from outside.
            /// </summary>
            public RENRIVANObservableCollectionWpf<ChartValue> CategoryValues {
                get { return categoryValues; }
                set { 
                    if(!InUndoRedo && !RemovingChangingCategory) SetChanging("CategoryValues"); 
                    categoryValues = value;
                    SetChanged("CategoryValues");
                }
            }

            #region Serialization

                [OnDeserialized]
                void OnDeserialized(StreamingContext de)
                {
                    // Only when the text is missing; a stored text is kept as it is, without
                    // comparing it to the items.
                    if (values == null && dataValues != null)
                    {
                        foreach (ChartValue val in dataValues)
                            values = values + val.Header + ";";

                        values = String.IsNullOrEmpty(values) ? "" : values.Substring(0, values.Length - 1);
                    }

                    // Missing collections are set through the setters; right after deserialization
                    // nothing has subscribed yet, so the notices reach no one.
                    if (CategoryValues == null) CategoryValues = new RENRIVANObservableCollectionWpf<ChartValue>();

                    if (DataValues == null) DataValues = new RENRIVANObservableCollectionWpf<ChartValue>();
                }

            #endregion

        #endregion

        #region Methods

            /// <summary>
            /// Builds a XAML fragment of a Rectangle filled like Color. A radial or linear gradient
            /// with at least two stops is written with its first two stops only; anything else
            /// falls back to Color.ToString(), which for a solid brush is its color text such as
            /// "#FF000000".
            /// </summary>
            public string GetXamlFill()
            {
                if (Color is RadialGradientBrush && (Color as RadialGradientBrush).GradientStops.Count > 1)
                {
                    // The brush's own origin, center and radii are not read; the gradient is
                    // always written centred with radius 0.5.
                    RadialGradientBrush rb = Color as RadialGradientBrush;

                    // Offsets are formatted in the current culture and any ',' is turned into '.',
                    // so 0,5 from a comma culture becomes 0.5 as XAML expects.
                    return "<Rectangle><Rectangle.Fill><RadialGradientBrush GradientOrigin='0.5,0.5' Center='0.5,0.5' RadiusX='0.5' RadiusY='0.5'>" +
                              "<GradientStop Color='" + rb.GradientStops[0].Color.ToString() + "' Offset='" + rb.GradientStops[0].Offset.ToString().Replace(",", ".") + "'/>" +
                              "<GradientStop Color='" + rb.GradientStops[1].Color.ToString() + "' Offset='" + rb.GradientStops[1].Offset.ToString().Replace(",", ".") + "'/>" +
                           "</RadialGradientBrush></Rectangle.Fill></Rectangle>";
                }
                else if (Color is LinearGradientBrush && (Color as LinearGradientBrush).GradientStops.Count > 1)
                {
                    LinearGradientBrush rb = Color as LinearGradientBrush;

                    // Start and end points use the invariant culture, which writes a point like
                    // "0,1" with '.' as the decimal mark.
                    return "<Rectangle><Rectangle.Fill><LinearGradientBrush StartPoint='"
                            + rb.StartPoint.ToString(CultureInfo.InvariantCulture) + "' EndPoint='"
                            + rb.EndPoint.ToString(CultureInfo.InvariantCulture)
                            + "'><GradientStop Color='" + rb.GradientStops[0].Color.ToString() + "' Offset='" + rb.GradientStops[0].Offset.ToString().Replace(",", ".") + "'/>" +
                              "<GradientStop Color='" + rb.GradientStops[1].Color.ToString() + "' Offset='" + rb.GradientStops[1].Offset.ToString().Replace(",", ".") + "'/>" +
                           "</LinearGradientBrush></Rectangle.Fill></Rectangle>";
                }
                else
                    return "<Rectangle Fill = '" + Color.ToString() + "' ></Rectangle>";
            }

            /// <summary>
            /// Raises only the changing notice for CategoryValues, held back during undo/redo or
            /// category removal; Dispose detaches it from categoryValues.
            /// </summary>
            void RemovingCategorycategoryValues_CollectionChanging(object sender, PropertyChangingEventArgs e)
            {
                if (!InUndoRedo && !RemovingChangingCategory) SetChanging("CategoryValues");
            }

            /// <summary>
            /// Reports every collection change as a change of CategoryValues, then, for additions,
            /// attaches the item handlers to each new non-null item so edits inside an item are
            /// reported as well.
            /// </summary>
            void categoryValues_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                SetChanged("CategoryValues");

                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    if (e.NewItems.Count > 0)
                    {
                        foreach (ChartValue obj in e.NewItems)
                        {
                            if (obj != null)
                            {
                                obj.RegisterOnPropertyChanged(SourceCollection_PropertyChanged);
                                obj.RegisterOnPropertyChanging(SourceCollection_PropertyChanging);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Changing counterpart for DataValues, with the same undo/redo and removal conditions
            /// as the category handler.
            /// </summary>
            void dataValues_CollectionChanging(object sender, PropertyChangingEventArgs e)
            {
                if (!InUndoRedo && !RemovingChangingCategory) SetChanging("DataValues");
            }

            /// <summary>
            /// Same as the category handler, but attaches DataValues_PropertyChanged and
            /// DataValues_PropertyChanging, so item edits are reported as DataValues changes.
            /// </summary>
            void dataValues_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                SetChanged("DataValues");

                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    if (e.NewItems.Count > 0)
                    {
                        foreach (ChartValue obj in e.NewItems)
                        {
                            if (obj != null)
                            {
                                obj.RegisterOnPropertyChanged(DataValues_PropertyChanged);
                                obj.RegisterOnPropertyChanging(DataValues_PropertyChanging);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Any item property except ShowTagPicker counts as a change of CategoryValues, so
            /// opening or closing a tag picker is not reported.
            /// </summary>
            void SourceCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName != "ShowTagPicker")
                    SetChanged("CategoryValues");
            }

            /// <summary>
            /// Changing counterpart of the handler above, also held back during undo/redo or
            /// category removal.
            /// </summary>
            void SourceCollection_PropertyChanging(object sender, PropertyChangingEventArgs e)
            {
                if (!InUndoRedo && !RemovingChangingCategory && e.PropertyName != "ShowTagPicker") SetChanging("CategoryValues");
            }

            /// <summary>
            /// Same rule as for category items, reported as a change of DataValues.
            /// </summary>
            void DataValues_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName != "ShowTagPicker")
                    SetChanged("DataValues");
            }

            /// <summary>
            /// Changing counterpart for data items, with the same conditions.
            /// </summary>
            void DataValues_PropertyChanging(object sender, PropertyChangingEventArgs e)
            {
                if (!InUndoRedo && !RemovingChangingCategory && e.PropertyName != "ShowTagPicker") SetChanging("DataValues");
            }

            #region ICloneable

                /// <summary>
                /// Copies into a new Serie with InUndoRedo set, so NameSerie and Values are taken
                /// without checks and without changing notices.
                /// </summary>
                public object Clone()
                {
                    Serie result = new Serie();
                    // Set before any property so the setters below skip the tag checks and
                    // PropertyChanging.
                    result.InUndoRedo = true;

                    // ErrorSerie is not copied; the copy's stays empty.
                    result.NameSerie = NameSerie;
                    // The brush is cloned, so editing the copy's brush leaves the source's alone.
                    result.Color = Color.Clone();
                    // CategoryValues and DataValues get new collections with new ChartValue items,
                    // so the copy shares no items with the source.
                    result.CategoryValues = CategoryValues.Clone() as RENRIVANObservableCollectionWpf<ChartValue>;
                    result.DataValues = DataValues.Clone() as RENRIVANObservableCollectionWpf<ChartValue>;
                    // Whenever the trimmed Values is non-empty this clears and refills the copy's
                    // DataValues with new ChartValue items.
                    result.Values = Values;
                    // Set after Values because the Values setter resets Error; in this order the
                    // copy keeps the source's message.
                    result.Error = Error;


                    // Clearing the flag copies false to every item now in the copy's collections.
                    result.InUndoRedo = false;

                    return result;
                }

            #endregion

            #region INotifyPropertyChanged

                /// <summary>
                /// Raised by SetChanged after each property or collection change.
                /// </summary>
                public event PropertyChangedEventHandler PropertyChanged;

                /// <summary>
                /// Public, so other code can also raise a change notice on this series.
                /// </summary>
                public void SetChanged(string name)
                {
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs(name));
                }

                /// <summary>
                /// Adds handler after removing every subscriber whose method equals handler's, so
                /// repeated calls leave it subscribed once. Only the method is compared, not the
                /// target, so a subscriber with the same method on another object is removed too.
                /// Does nothing while LogicalCompiler.ValidatingApplication is true.
                /// </summary>
                public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
                {
                    if (LogicalCompiler.ValidatingApplication)
                        return;

                    if (PropertyChanged != null)
                    {
                        // The loop walks a copy of the invocation list, so removing entries inside
                        // it is allowed.
                        Delegate[] invocations = PropertyChanged.GetInvocationList();

                        for (int i = 0; i < invocations.Length; i++)
                        {
                            var invocation = invocations[i];

                            if (invocation.Method == handler.Method)
                                PropertyChanged -= (PropertyChangedEventHandler)invocation;
                        }
                    }
                    PropertyChanged += handler;
                }

                /// <summary>
                /// Removes every subscriber with the same method as handler; unlike the register
                /// method it is not skipped while validating.
                /// </summary>
                public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
                {
                    if (PropertyChanged != null)
                    {
                        Delegate[] invocations = PropertyChanged.GetInvocationList();

                        for (int i = 0; i < invocations.Length; i++)
                        {
                            var invocation = invocations[i];

                            if (invocation.Method == handler.Method)
                                PropertyChanged -= (PropertyChangedEventHandler)invocation;
                        }
                    }
                }

            #endregion

            #region INotifyPropertyChanging

                /// <summary>
                /// Raised by SetChanging before a change, unless undo/redo or category removal
                /// holds it back.
                /// </summary>
                public event PropertyChangingEventHandler PropertyChanging;

                /// <summary>
                /// Protected, so only this class and subclasses raise the changing notice.
                /// </summary>
                protected void SetChanging(string name)
                {
                    if (PropertyChanging != null)
                        PropertyChanging(this, new PropertyChangingEventArgs(name));
                }

                /// <summary>
                /// Same rules as RegisterOnPropertyChanged: skipped while validating, and any
                /// subscriber with the same method is replaced.
                /// </summary>
                public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
                {
                    if (LogicalCompiler.ValidatingApplication)
                        return;

                    if (PropertyChanging != null)
                    {
                        Delegate[] invocations = PropertyChanging.GetInvocationList();

                        foreach (var invocation in invocations)
                            if (invocation.Method == handler.Method)
                                PropertyChanging -= (PropertyChangingEventHandler)invocation;
                    }

                    PropertyChanging += handler;
                }

                /// <summary>
                /// Removes every changing subscriber with the same method as handler.
                /// </summary>
                public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
                {
                    if (PropertyChanging != null)
                    {
                        Delegate[] invocations = PropertyChanging.GetInvocationList();

                        for (int i = 0; i < invocations.Length; i++)
                        {
                            var invocation = invocations[i];

                            if (invocation.Method == handler.Method)
                                PropertyChanging -= (PropertyChangingEventHandler)invocation;
                        }
                    }
                }

            #endregion

            #region GetScreenTags Function

                /// <summary>
                /// Callback that supplies the screen tags; the checks look up names without their
                /// '#' prefix.
                /// </summary>
                public delegate Dictionary<string, string> GetScreenTagsHandler();

                /// <summary>
                /// Private, so callbacks only come in through RegisterGetScreenTags.
                /// </summary>
                private event GetScreenTagsHandler GetScreenTagsEvent;

                /// <summary>
                /// With several callbacks registered, invoking the event returns the last
                /// callback's dictionary; with none, an empty dictionary, so every screen tag
                /// lookup fails.
                /// </summary>
                public Dictionary<string, string> GetScreenTags()
                {
                    if (GetScreenTagsEvent != null)
                        return GetScreenTagsEvent();

                    return new Dictionary<string, string>();
                }

                /// <summary>
                /// Removes callbacks with the same method before adding, so registering again does
                /// not stack.
                /// </summary>
                public void RegisterGetScreenTags(GetScreenTagsHandler handler)
                {
                    if (GetScreenTagsEvent != null)
                        UnregisterRegisterGetScreenTags(handler);

                    GetScreenTagsEvent += handler;
                }

                /// <summary>
                /// For each entry with the same method as handler it removes handler itself rather
                /// than the matched entry.
                /// </summary>
                public void UnregisterRegisterGetScreenTags(GetScreenTagsHandler handler)
                {
                    if (GetScreenTagsEvent != null)
                    {
                        Delegate[] invocations = GetScreenTagsEvent.GetInvocationList();

                        for (int i = 0; i < invocations.Length; i++)
                        {
                            var invocation = invocations[i];

                            if (invocation.Method == handler.Method)
                                GetScreenTagsEvent -= handler;
                        }
                    }
                }

            #endregion

            #region IComparable

                /// <summary>
                /// Works as an equality test: returns 0 only when color text, name, both
                /// collections item by item and Values all match, and 1 otherwise, never a negative
                /// value, so it gives no sort order. A null or non-Serie argument also gives 1.
                /// </summary>
                public int CompareTo(object obj)
                {
                    Serie otherObj = obj as Serie;

                    if (otherObj == null)
                        return 1;
                    else if (!Color.ToString().Equals(otherObj.Color.ToString()))
                        return 1;
                    else if (!NameSerie.Equals(otherObj.NameSerie))
                        return 1;
                    else if (!CompareCategoryValues(otherObj.CategoryValues))
                        return 1;
                    else if (!CompareDataValues(otherObj.DataValues))
                        return 1;
                    else if (!Values.Equals(otherObj.Values))
                        return 1;

                    return 0;
                }

                /// <summary>
                /// True when the counts match and ChartValue.CompareTo returns 0 at every index;
                /// order matters, so the same items in another order differ.
                /// </summary>
                bool CompareCategoryValues(RENRIVANObservableCollectionWpf<ChartValue> axis)
                {
                    if (CategoryValues.Count != axis.Count)
                        return false;

                    for (int i = 0; i < CategoryValues.Count; i++)
                        if (CategoryValues[i].CompareTo(axis[i]) != 0)
                            return false;

                    return true;
                }

                /// <summary>
                /// Same item-by-item rule as for the category values.
                /// </summary>
                bool CompareDataValues(RENRIVANObservableCollectionWpf<ChartValue> data)
                {
                    if (DataValues.Count != data.Count)
                        return false;

                    for (int i = 0; i < DataValues.Count; i++)
                        if (DataValues[i].CompareTo(data[i]) != 0)
                            return false;

                    return true;
                }

            #endregion

            #region IDataErrorInfo

                /// <summary>
                /// Filled by the Values setter; setting it always raises PropertyChanged, even for
                /// the same text.
                /// </summary>
                public string Error
                {
                    get { return error; }
                    set
                    {
                        error = value;
                        SetChanged("Error");
                    }
                }

                /// <summary>
                /// Filled by the NameSerie setter; setting it always raises PropertyChanged.
                /// </summary>
                public string ErrorSerie
                {
                    get { return _errorSerie; }
                    set
                    {
                        _errorSerie = value;

                        SetChanged("ErrorSerie");
                    }
                }

                /// <summary>
                /// Per-column lookup: "NameSerie" gives ErrorSerie, "Values" gives Error, and any
                /// other column an empty string, which IDataErrorInfo treats as no error.
                /// </summary>
                public string this[string columnName]
                {
                    get
                    {
                        if (columnName == "NameSerie")
                        {
                            return ErrorSerie;
                        }
                        if (columnName == "Values")
                        {
                            return Error;
                        }
                        return string.Empty;
                    }
                }

            #endregion

            #region IDispose
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Detaches the handlers before touching the items, so nulling and clearing them below
            /// does not reach this series' handlers. Afterwards NameSerie and Color fall back to ""
            /// and black in their getters, but the collections stay null.
            /// </summary>
            protected void Dispose(bool disposing)
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        if (categoryValues != null)
                        {
                            categoryValues.CollectionChanged -= categoryValues_CollectionChanged;
                            categoryValues.UnregisterOnPropertyChanging(RemovingCategorycategoryValues_CollectionChanging);

                            // Items are disposed here, so the series owns them; a ChartValue also
                            // held by another series would be disposed as well.
                            for (int i = 0; i < categoryValues.Count; i++)
                            {
                                categoryValues[i].UnregisterOnPropertyChanged(SourceCollection_PropertyChanged);
                                categoryValues[i].UnregisterOnPropertyChanging(SourceCollection_PropertyChanging);

                                categoryValues[i].Dispose();
                                categoryValues[i] = null;
                            }

                            categoryValues.Clear();
                            categoryValues = null;
                        }

                        if (dataValues != null)
                        {
                            dataValues.CollectionChanged -= dataValues_CollectionChanged;
                            dataValues.UnregisterOnPropertyChanging(dataValues_CollectionChanging);

                            for (int i = 0; i < dataValues.Count; i++)
                            {
                                dataValues[i].UnregisterOnPropertyChanged(DataValues_PropertyChanged);
                                dataValues[i].UnregisterOnPropertyChanging(DataValues_PropertyChanging);

                                dataValues[i].Dispose();
                                dataValues[i] = null;
                            }

                            dataValues.Clear();
                            dataValues = null;
                        }

                        // Name and brush are dropped too; their getters turn the nulls back into
                        // "" and black.
                        nameSerie = null;

                        color = null;
                    }

                    // Indicates that the instance has been disposed.
                    disposed = true;
                }
            }
            #endregion

        #endregion
    }
}
