/*
 * Holds a string value paired with a WPF brush (solid, linear gradient, radial gradient or image)
 * and raises PropertyChanging and PropertyChanged when the value or brush changes. Brush equality
 * is structural: each brush is read on its own dispatcher thread into a private Wrapper snapshot,
 * and the snapshots are compared field by field. Text written through WriteValue first goes to an
 * optional veto callback. A vetoed entry never reaches Value and is reported through the
 * IDataErrorInfo indexer instead. A brush coming from another thread is cloned and frozen on its
 * owner thread before it is stored.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Kernel.Logic;
using System.Windows.Media;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace WPFHelpers.Controls
{
    #region class DynamicColorColumns
    /// <summary>
    /// Only the four fields marked DataMember (Color, Value, PathPicture and the contract-named
    /// members) are serialized; WriteValue, the veto flag, Index and the image and gradient flags
    /// are not written.
    /// </summary>
    [DataContract(Name = "DynamicColorColumns", Namespace = "WPFHelpers.Controls")]
    public class DynamicColorColumns : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IComparable, IDataErrorInfo, IDisposable
    {
        #region Property
        /// <summary>
        /// A handler returns false to reject the text being written through WriteValue.
        /// </summary>
        public delegate bool CanAddValueHandler(DynamicColorColumns col);

        public const string DefaultColorValue = "_default_";

        /// <summary>
        /// Backing store for Color; it is only assigned through the Color setter or cleared by
        /// Dispose.
        /// </summary>
        [DataMember(Name = "Color")] private Brush                _Color;

        private bool _disposed;

        #region Value: string
        [DataMember(Name = "Value")] private string               _Value;
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                // An identical string returns early, so no Changing or Changed event is raised for
                // a no-op write.
                if (_Value == value)
                    return;

                // During undo or redo only the Changing notification is skipped; PropertyChanged
                // below is still raised.
                if (!InUndoRedo)
                    NotifyPropertyChanging("Value");

                _Value = value;

                NotifyPropertyChanged("Value");
            }
        }
        #endregion

        [DataMember(Name = "PathPicture")] private string         _PathPicture;
        public string PathPicture
        {
            get
            {
                return _PathPicture;
            }
            set
            {
                // No equality check and no notification here; the Color setter also writes this
                // when the new brush is an image brush.
                _PathPicture = value;
            }
        }

        /// <summary>
        /// Last text entered through WriteValue, kept even when it was rejected, so the entry
        /// remains visible to the user.
        /// </summary>
        private string _WriteValue;
        /// <summary>
        /// True when the veto callback rejected the last WriteValue; the "WriteValue" indexer reads
        /// it to return the error text.
        /// </summary>
        private bool   _WriteValueRed;
        public string WriteValue
        {
            get
            {
                return _WriteValue;
            }
            set
            {
                _WriteValue = value;

                // With several handlers attached, invoking the multicast delegate yields only the
                // last handler's result. With no handler attached, every write is accepted. For
                // example, a handler returning false sets the flag to true and leaves Value
                // unchanged.
                _WriteValueRed = CanAddValueEvent != null && !CanAddValueEvent(this);

                if (!_WriteValueRed)
                    Value = _WriteValue;
            }
        }

        private bool _InUndoRedo;
        /// <summary>
        /// When true, the Value and Color setters suppress PropertyChanging but still raise
        /// PropertyChanged.
        /// </summary>
        public bool InUndoRedo
        {
            get
            {
                return _InUndoRedo;
            }

            set
            {
                _InUndoRedo = value;
            }
        }

        /// <summary>
        /// Starts at -1 and changes without notification; CompareTo treats it as part of identity.
        /// </summary>
        private int _Index = -1;
        public int Index
        {
            get
            {
                return _Index;
            }

            set
            {
                _Index = value;
            }
        }

        private bool _HasImage = true;
        public bool HasImage
        {
            get
            {
                return _HasImage;
            }

            set
            {
                // HasImage and HasGradient raise only PropertyChanged, never PropertyChanging, and
                // only on an actual change.
                if (_HasImage == value)
                    return;

                _HasImage = value;

                NotifyPropertyChanged("HasImage");
            }
        }

        private bool _HasGradient = true;
        public bool HasGradient
        {
            get
            {
                return _HasGradient;
            }

            set
            {
                if (_HasGradient == value)
                    return;

                _HasGradient = value;

                NotifyPropertyChanged("HasGradient");
            }
        }

        public Brush Color
        {
            get
            {
                return _Color;
            }
            set
            {
                // The brush is normalized before the comparison, so a brush owned by another
                // thread is compared and stored as its frozen clone.
                Brush cleanColor = FreezeImageBrush(value);

                // Equality is structural, so assigning a distinct brush with the same color, stops
                // or image settings is a no-op and raises no events.
                if (IsColorEquals(cleanColor))
                    return;

                if (!InUndoRedo)
                    NotifyPropertyChanging("Color");

                _Color = cleanColor;

                // ToPictureString returns null for any brush that is not an image brush with a
                // source. PathPicture is updated only on a non-null result, so switching to a
                // solid color keeps the previous picture path.
                string path = ToPictureString(_Color);

                if (path != null)
                    PathPicture = path;

                NotifyPropertyChanged("Color");
            }
        }

        /// <summary>
        /// Two nulls count as equal and one null as unequal; otherwise the comparison goes through
        /// BrushesEquals.
        /// </summary>
        public bool IsColorEquals(Brush brush)
        {
            if (_Color == null && brush == null)
                return true;

            if (_Color == null || brush == null)
                return false;

            if (BrushesEquals(_Color, brush))
                return true;

            return false;
        }
        /// <summary>
        /// The brush types must match exactly, because GetType is compared and not assignability.
        /// The type-specific properties and then Opacity are compared. Brush types other than the
        /// four handled here are equal only when they are the same reference.
        /// </summary>
        public static bool BrushesEquals(Brush aBrush1, Brush aBrush2)
        {
            if (aBrush1 == aBrush2)
                return true;

            // Make sure they're both non-null
            if (aBrush1 == null)
                return false;
            if (aBrush2 == null)
                return false;

            // Each snapshot is taken on its brush's owning thread, so brushes from different
            // dispatchers can be compared from any thread.
            Wrapper wrap1 = GetWrapper(aBrush1);
            Wrapper wrap2 = GetWrapper(aBrush2);

            if (wrap1.GetBrushType() != wrap2.GetBrushType())
                return false;

            bool result = true;

            if (typeof(SolidColorBrush).IsAssignableFrom(wrap1.GetBrushType()))
            {
                result = wrap1.GetColor() == wrap2.GetColor() && result;
            }
            else if (typeof(LinearGradientBrush).IsAssignableFrom(wrap1.GetBrushType()))
            {
                result = true;
                // Gradient stops are compared pairwise by index. Two brushes holding the same
                // stops in a different order therefore count as unequal. The loop returns as soon
                // as a stop differs.
                result = wrap1.GetGradientStops().Count == wrap2.GetGradientStops().Count && result;

                if (result)
                {
                    for (int i = 0; i < wrap1.GetGradientStops().Count; i++)
                    {
                        var gsWrap1 = wrap1.GetGradientStops()[i];
                        var gsWrap2 = wrap2.GetGradientStops()[i];
                        result = gsWrap1.Color == gsWrap2.Color && result;
                        result = gsWrap1.Offset == gsWrap2.Offset && result;
                        if (!result)
                            return result;
                    }
                }

                result = wrap1.GetColorInterpolationMode() == wrap2.GetColorInterpolationMode() && result;
                result = wrap1.GetMappingMode() == wrap2.GetMappingMode() && result;
                result = wrap1.GetSpreadMethod() == wrap2.GetSpreadMethod() && result;
                result = wrap1.StartPoint == wrap2.StartPoint && result;
                result = wrap1.EndPoint == wrap2.EndPoint && result;
            }
            else if (typeof(RadialGradientBrush).IsAssignableFrom(wrap1.GetBrushType()))
            {
                result = true;
                result = wrap1.GetGradientStops().Count == wrap2.GetGradientStops().Count && result;

                if (result)
                {
                    for (int i = 0; i < wrap1.GetGradientStops().Count; i++)
                    {
                        var gsWrap1 = wrap1.GetGradientStops()[i];
                        var gsWrap2 = wrap2.GetGradientStops()[i];
                        result = gsWrap1.Color == gsWrap2.Color && result;
                        result = gsWrap1.Offset == gsWrap2.Offset && result;
                        if (!result)
                            return result;
                    }
                }

                result = wrap1.GetColorInterpolationMode() == wrap2.GetColorInterpolationMode() && result;
                result = wrap1.GetMappingMode() == wrap2.GetMappingMode() && result;
                result = wrap1.GetSpreadMethod() == wrap2.GetSpreadMethod() && result;
                result = wrap1.RadiusX == wrap2.RadiusX && result;
                result = wrap1.RadiusY == wrap2.RadiusY && result;
                result = wrap1.GetGradientOrigin() == wrap2.GetGradientOrigin() && result;
                result = wrap1.Center == wrap2.Center && result;
            }
            else if (typeof(ImageBrush).IsAssignableFrom(wrap1.GetBrushType()))
            {
                result = wrap1.GetAlignmentX() == wrap2.GetAlignmentX() && result;
                result = wrap1.GetAlignmentY() == wrap2.GetAlignmentY() && result;
                result = wrap1.Stretch == wrap2.Stretch && result;
                result = wrap1.GetTileMode() == wrap2.GetTileMode() && result;
                result = wrap1.GetViewbox() == wrap2.GetViewbox() && result;
                result = wrap1.GetViewboxUnits() == wrap2.GetViewboxUnits() && result;
                result = wrap1.GetViewport() == wrap2.GetViewport() && result;
                result = wrap1.GetViewportUnits() == wrap2.GetViewportUnits() && result;
                // ImageSource is compared by reference, so two sources loaded separately from the
                // same file are unequal.
                result = wrap1.ImageSource == wrap2.ImageSource && result;
            }
            else
            {
                return false;
            }

            // Opacity is checked for every handled brush type, after the type-specific checks.
            result = wrap1.Opacity == wrap2.Opacity && result;

            return result;
        }

        public event CanAddValueHandler CanAddValueEvent;

        /// <summary>
        /// Before adding, every attached handler whose target method matches is removed, whatever
        /// its target object. Registering the same method twice therefore leaves a single
        /// subscription.
        /// </summary>
        public void RegisterCanAddValue(CanAddValueHandler handler)
        {
            if (CanAddValueEvent != null)
                UnregisterCanAddValue(handler);

            CanAddValueEvent += handler;
        }

        public void UnregisterCanAddValue(CanAddValueHandler handler)
        {
            if (CanAddValueEvent == null)
                return;

            foreach (CanAddValueHandler h in CanAddValueEvent.GetInvocationList())
            {
                // Matching is by MethodInfo only, so handlers bound to different instances of the
                // same method are all removed together.
                if (h.Method != handler.Method)
                    continue;

                CanAddValueEvent -= h;
            }
        }

        /// <summary>
        /// Runs on the brush's dispatcher through SafeAccess. Fields that do not apply to the brush
        /// type keep their default values. A null brush yields a null Wrapper.
        /// </summary>
        static Wrapper GetWrapper(Brush aBrush)
        {
            return SafeAccess(aBrush, brush =>
            {
                Wrapper wrap = new Wrapper();
                wrap.SetBrushType(brush.GetType());
                wrap.Opacity = brush.Opacity;

                // Each branch returns once its type matches, except the image branch, which falls
                // through to the shared return.
                SolidColorBrush solidBrush = brush as SolidColorBrush;
                if (solidBrush != null)
                {
                    wrap.SetColor(solidBrush.Color);
                    return wrap;
                }

                LinearGradientBrush linearBrush = brush as LinearGradientBrush;
                if (linearBrush != null)
                {
                    wrap.SetColorInterpolationMode(linearBrush.ColorInterpolationMode);
                    wrap.EndPoint = linearBrush.EndPoint;
                    wrap.SetMappingMode(linearBrush.MappingMode);
                    wrap.StartPoint = linearBrush.StartPoint;
                    wrap.SetSpreadMethod(linearBrush.SpreadMethod);
                    wrap.SetGadientStops(GetGradientStopWrapper(linearBrush.GradientStops));
                    return wrap;
                }

                RadialGradientBrush radialBrush = brush as RadialGradientBrush;
                if (radialBrush != null)
                {
                    wrap.SetColorInterpolationMode(radialBrush.ColorInterpolationMode);
                    wrap.SetGradientOrigin(radialBrush.GradientOrigin);
                    wrap.Center = radialBrush.Center;
                    wrap.SetMappingMode(radialBrush.MappingMode);
                    wrap.RadiusX = radialBrush.RadiusX;
                    wrap.RadiusY = radialBrush.RadiusY;
                    wrap.SetSpreadMethod(radialBrush.SpreadMethod);
                    wrap.SetGadientStops(GetGradientStopWrapper(radialBrush.GradientStops));
                    return wrap;
                }

                ImageBrush imageBrush = brush as ImageBrush;
                if (imageBrush != null)
                {
                    wrap.SetAlignmentX(imageBrush.AlignmentX);
                    wrap.SetAlignmentY(imageBrush.AlignmentY);
                    wrap.Stretch = imageBrush.Stretch;
                    wrap.SetTileMode(imageBrush.TileMode);
                    wrap.SetViewBox(imageBrush.Viewbox);
                    wrap.SetViewboxUnits(imageBrush.ViewboxUnits);
                    wrap.SetViewport(imageBrush.Viewport);
                    wrap.SetViewportUnits(imageBrush.ViewportUnits);
                    wrap.ImageSource = imageBrush.ImageSource;
                }

                return wrap;
            });
        }

        /// <summary>
        /// Copies the color and offset of each stop into immutable values, so later comparisons
        /// never touch the thread-bound GradientStop objects.
        /// </summary>
        static List<GradientStopWrapper> GetGradientStopWrapper(GradientStopCollection gradientStopCollection)
        {
            List<GradientStopWrapper> list = new List<GradientStopWrapper>();
            foreach (GradientStop gs in gradientStopCollection)
            {
                list.Add(new GradientStopWrapper(gs.Color, gs.Offset));
            }

            return list;
        }

        /// <summary>
        /// A null brush gives default(T) without calling func. When the caller cannot access the
        /// brush, func runs through Dispatcher.Invoke, which blocks the caller until the owning
        /// thread has run it.
        /// </summary>
        static T SafeAccess<T>(Brush brush, Func<Brush, T> func)
        {
            if (brush == null)
                return default(T);

            if (brush.CheckAccess())
                return func(brush);

            return brush.Dispatcher.Invoke(new Func<T>(() => func(brush)));
        }

        /// <summary>
        /// Immutable snapshot of one gradient stop's color and offset.
        /// </summary>
        readonly struct GradientStopWrapper
        {
            readonly Color _Color;
            readonly double _Offset;

            public GradientStopWrapper(Color aColor, double aOffset)
            {
                _Color = aColor;
                _Offset = aOffset;
            }

            public Color Color
            {
                get
                {
                    return _Color;
                }
            }

            public double Offset
            {
                get
                {
                    return _Offset;
                }
            }
        }

        /// <summary>
        /// A plain, thread-free snapshot of the brush properties that BrushesEquals compares. Only
        /// the fields for the recorded brush type are filled; the others keep their defaults.
        /// </summary>
        sealed class Wrapper
        {
            public Type GetBrushType()
            {
                return m_type;
            }

            public void SetBrushType(Type value)
            {
                m_type = value;
            }

            public double Opacity
            {
                get
                {
                    return m_opacity;
                }
                set
                {
                    m_opacity = value;
                }
            }

            public Color GetColor()
            {
                return m_color;
            }

            public void SetColor(Color value)
            {
                m_color = value;
            }

            public ColorInterpolationMode GetColorInterpolationMode()
            {
                return m_colorInterpolationMode;
            }

            public void SetColorInterpolationMode(ColorInterpolationMode value)
            {
                m_colorInterpolationMode = value;
            }

            public Point EndPoint
            {
                get
                {
                    return m_endPoint;
                }
                set
                {
                    m_endPoint = value;
                }
            }

            public BrushMappingMode GetMappingMode()
            {
                return m_mappingMode;
            }

            public void SetMappingMode(BrushMappingMode value)
            {
                m_mappingMode = value;
            }

            public Point StartPoint
            {
                get
                {
                    return m_startPoint;
                }
                set
                {
                    m_startPoint = value;
                }
            }

            public GradientSpreadMethod GetSpreadMethod()
            {
                return m_spreadMethod;
            }

            public void SetSpreadMethod(GradientSpreadMethod value)
            {
                m_spreadMethod = value;
            }

            public Point GetGradientOrigin()
            {
                return m_gradientOrigin;
            }

            public void SetGradientOrigin(Point value)
            {
                m_gradientOrigin = value;
            }

            public double RadiusX
            {
                get
                {
                    return m_RadiusX;
                }
                set
                {
                    m_RadiusX = value;
                }
            }

            public double RadiusY
            {
                get
                {
                    return m_RadiusY;
                }
                set
                {
                    m_RadiusY = value;
                }
            }

            public Point Center { get; set; }

            public List<GradientStopWrapper> GetGradientStops()
            {
                return m_gsCollection;
            }

            public void SetGadientStops(List<GradientStopWrapper> value)
            {
                m_gsCollection = value;
            }

            public AlignmentX GetAlignmentX()
            {
                return m_alignmentX;
            }

            public void SetAlignmentX(AlignmentX value)
            {
                m_alignmentX = value;
            }

            public AlignmentY GetAlignmentY()
            {
                return m_alignmentY;
            }

            public void SetAlignmentY(AlignmentY value)
            {
                m_alignmentY = value;
            }

            public Stretch Stretch
            {
                get
                {
                    return m_stretch;
                }
                set
                {
                    m_stretch = value;
                }
            }

            public TileMode GetTileMode()
            {
                return m_tileMode;
            }

            public void SetTileMode(TileMode value)
            {
                m_tileMode = value;
            }

            public Rect GetViewbox()
            {
                return m_viewbox;
            }

            public void SetViewBox(Rect value)
            {
                m_viewbox = value;
            }

            public BrushMappingMode GetViewboxUnits()
            {
                return m_viewboxUnits;
            }

            public void SetViewboxUnits(BrushMappingMode value)
            {
                m_viewboxUnits = value;
            }

            public Rect GetViewport()
            {
                return m_viewport;
            }

            public void SetViewport(Rect value)
            {
                m_viewport = value;
            }

            public BrushMappingMode GetViewportUnits()
            {
                return m_viewportUnits;
            }

            public void SetViewportUnits(BrushMappingMode value)
            {
                m_viewportUnits = value;
            }

            public ImageSource ImageSource
            {
                get
                {
                    return m_imageSource;
                }
                set
                {
                    m_imageSource = value;
                }
            }

            public Wrapper()
            {
                // The list starts empty, so GetGradientStops never returns null even for a solid
                // or image brush.
                m_gsCollection = new List<GradientStopWrapper>();

            }

            Type m_type;
            double m_opacity;
            Color m_color;
            ColorInterpolationMode m_colorInterpolationMode;
            Point m_endPoint;
            BrushMappingMode m_mappingMode;
            Point m_startPoint;
            GradientSpreadMethod m_spreadMethod;
            Point m_gradientOrigin;
            double m_RadiusX;
            double m_RadiusY;
            List<GradientStopWrapper> m_gsCollection;
            AlignmentX m_alignmentX;
            AlignmentY m_alignmentY;
            Stretch m_stretch;
            TileMode m_tileMode;
            Rect m_viewbox;
            BrushMappingMode m_viewboxUnits;
            Rect m_viewport;
            BrushMappingMode m_viewportUnits;
            ImageSource m_imageSource;
        }

        /// <summary>
        /// A null brush gives null. A brush the current thread can already access is returned
        /// unchanged. Otherwise the brush is cloned on its owner thread and frozen when CanFreeze
        /// allows, so the stored copy can be read from other threads. If no clone was produced, the
        /// original brush is returned.
        /// </summary>
        static Brush FreezeImageBrush(Brush brush)
        {
            Brush ImgBrushNew = null;
            if (brush == null)
                return ImgBrushNew;
            if (brush.CheckAccess())
                return brush;
            brush.Dispatcher.Invoke(new Action(() =>
            {
                ImgBrushNew = brush.Clone();
                if (ImgBrushNew.CanFreeze)
                {
                    ImgBrushNew.Freeze();
                }
            }));
            if (ImgBrushNew == null)
                return brush;
            return ImgBrushNew;
        }

        static string ToPictureString(Brush brush)
        {
            var ImgString = SafeAccess(brush, b =>
            {
                ImageBrush ImgBrush = b as ImageBrush;
                if (ImgBrush == null)
                    return null;
                if (ImgBrush.ImageSource == null)
                    return null;

                return ImgBrush.ImageSource.ToString().Replace("file:///", "");
            });

            return ImgString;
        }

        #endregion Property

        #region Method

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// While LogicalCompiler.ValidatingApplication is true the handler is not attached at all.
        /// Otherwise any handlers with the same target method are removed first, then the new one
        /// is added.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (PropertyChanged != null)
                UnregisterOnPropertyChanged(handler);

            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
                return;

            foreach (PropertyChangedEventHandler h in PropertyChanged.GetInvocationList())
            {
                if (h.Method != handler.Method)
                    continue;

                PropertyChanged -= h;
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given property name, synchronously on the calling
        /// thread. Nothing happens when no handler is attached.
        /// </summary>
        void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Follows the same rules as RegisterOnPropertyChanged: it is skipped during validation,
        /// and a handler with the same method replaces the previous one.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (PropertyChanging != null)
                UnregisterOnPropertyChanging(handler);

            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
                return;

            foreach (PropertyChangingEventHandler h in PropertyChanging.GetInvocationList())
            {
                if (h.Method != handler.Method)
                    continue;

                PropertyChanging -= h;
            }
        }

        /// <summary>
        /// Only the Value and Color setters call this, and only when InUndoRedo is false.
        /// </summary>
        void NotifyPropertyChanging(String info)
        {
            if (PropertyChanging == null)
                return;

            PropertyChanging(this, new PropertyChangingEventArgs(info));
        }
        #endregion Events

        /// <summary>
        /// No handlers can be attached yet, so these assignments raise no events. WriteValue = ""
        /// is accepted because no veto callback exists, and it leaves Value at "". Brushes.White is
        /// frozen, so it is stored as-is and PathPicture stays "".
        /// </summary>
        public DynamicColorColumns()
        {
            Value       = "";
            PathPicture = "";
            WriteValue  = "";
            HasImage    = true;
            HasGradient = true;
            Index       = -1;

            Color       = Brushes.White;
        }

        /// <summary>
        /// The clone starts with no event handlers and no veto callback. Its WriteValue is taken
        /// from Value rather than the pending entry, so a rejected entry and its error state are
        /// not carried over. The clone may hold the same Brush instance as the original.
        /// </summary>
        public object Clone()
        {
            DynamicColorColumns r = new DynamicColorColumns();
            // A null Color is not copied, so the clone keeps the constructor's white brush
            // instead.
            if (Color != null)
                r.Color      = Color;
            r.Value          = Value;
            r.WriteValue     = Value;
            r.PathPicture    = PathPicture;
            r.HasImage       = HasImage;
            r.HasGradient    = HasGradient;
            r.Index          = Index;

            return r;
        }

        /// <summary>
        /// This method defines only equality, not ordering. It returns 0 when color (structurally),
        /// Value (ordinally) and Index all match, and 1 in every other case, including a null
        /// argument or an object of another type.
        /// </summary>
        public int CompareTo(object obj)
        {
            DynamicColorColumns col = obj as DynamicColorColumns;
            if (col == null)
                return 1;

            if (!col.IsColorEquals(Color))
                return 1;

            if (!string.Equals(col.Value, Value, StringComparison.Ordinal))
                return 1;

            if (col.Index != Index)
                return 1;

            return 0;
        }
        #endregion Method

        #region IDataErrorInfo Members

        /// <summary>
        /// A null Error means no object-level error is ever reported; errors are reported only per
        /// property through the indexer.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only the "WriteValue" column can report an error, and only while the last write
                // was vetoed. Every other column name, and an accepted write, yields "".
                if (columnName == "WriteValue")
                {
                    if (_WriteValueRed)
                        return ConfigSuite.Internationalization.StringTable.DynamicColError;
                }

                return "";
            }
        }

        #endregion IDataErrorInfo Members

        #region Membres de IDisposable

        public void Dispose()
        {
            // Ceci ne doit pas être enlevé.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call returns at once through the _disposed flag. After disposal Value,
        /// PathPicture, Color and WriteValue read as null. The setters are not blocked, so later
        /// assignments still take effect.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (_disposed)
                return;
            if (disposing)
            {
                _Value = null;
                _PathPicture = null;
                _Color = null;
                _WriteValue = null;
            }

            _disposed = true;
        }
        #endregion Membres de IDisposable
    }
    #endregion class DynamicColorColumns
}
