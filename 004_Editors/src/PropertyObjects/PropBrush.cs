/*
 * Holds a WPF brush for a graphics property, together with an image file path, an expression and a
 * list of value-to-color entries, and turns the brush into CSS or property-grid forms. Setting
 * SelectedBrush records a picture path for file-based image brushes. It raises change
 * notifications through the base container only when BrushesEquals reports a difference, and skips
 * SetChanging during undo or redo. GetDefaultColor matches the Expression text against the
 * DynamicColors entries and falls back to an entry whose value is "_default_". After data-contract
 * deserialization the loaded brush is copied into InitialValue, and UpdateImageSource rebuilds an
 * image brush's bitmap from PicturePath.
 */
namespace Editors.PropertyObjects
{
    using Kernel.AppClient;
    using Kernel.Helpers;
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Linq;
    using System.Runtime.Serialization;
    using WPFHelpers;
    using WPFHelpers.Collections;
    using WPFHelpers.Controls;
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using System.IO;
    using System.Windows.Media.Imaging;
    using System.ComponentModel;
    using System.Threading;
    using ConfigSuite;

    /// <summary>
    /// Contains the brush and picture path for graphics.
    /// </summary>
    [KnownType(typeof(ArcSegment))]
    [KnownType(typeof(DrawingGroup))]
    [KnownType(typeof(GeometryDrawing))]
    [KnownType(typeof(RectangleGeometry))]
    [KnownType(typeof(PathGeometry))]
    [KnownType(typeof(LineSegment))]
    [DataContract(Name = "PropBrush", Namespace = "Editors.PropertyObjects")]
    [KnownType(typeof(DrawingBrush))]
    [KnownType(typeof(SolidColorBrush))]
    [KnownType(typeof(ImageBrush))]
    [KnownType(typeof(BitmapImage))]
    [KnownType(typeof(RadialGradientBrush))]
    [KnownType(typeof(LinearGradientBrush))]
    public class PropBrush : AbstractPropertyContainer, ICloneable, IComparable
    {
        /// <summary>
        /// Serialized under the member name SelectedBrush. The serializer can only round-trip
        /// concrete brush, geometry and image types that are listed as known types on the class.
        /// </summary>
        [DataMember(Name = "SelectedBrush")]
        protected Brush m_Brush;

        /// <summary>
        /// Not a data member. It is filled only by the OnDeserialized handler, so an instance built
        /// with the constructor keeps null here.
        /// </summary>
        private Brush m_InitialValue;

        [DataMember(Name = "PicturePath")]
        protected string m_PicturePath;

        /// <summary>
        /// Flag that denotes if this prop has changed.
        /// </summary>
        private bool m_hasChanged;

        /// <summary>
        /// Flags that tells if the prop is being changed by the system.
        /// </summary>
        private bool m_DynamicChanged;

        /// <summary>
        /// Backing text for Expression. IsDynamic is true whenever it is non-empty, and
        /// GetDefaultColor compares it against each DynamicColors entry's value.
        /// </summary>
        protected string _expression;

        /// <summary>
        /// Colors list used by the dynamic brushes
        /// </summary>
        private RENRIVANObservableCollectionWpf<DynamicColorColumns> m_DynamicColors;

        /// <summary>
        /// Flag that tells if this instance has already been disposed.
        /// </summary>
        private bool m_IsDisposed;

        /// <summary>
        /// Gets or sets the selected brush
        /// </summary>
        [HideProperty]
        public virtual Brush SelectedBrush
        {
            get
            {
                // On a thread whose name equals this string table caption, the getter returns
                // black whatever brush is stored. Every member that reads SelectedBrush, including
                // the CSS conversion and Clone, sees black on such a thread.
                if (Thread.CurrentThread.Name == StringTable.ValidateApp_Caption)
                {
                    return Brushes.Black;
                }
                return this.m_Brush;
            }

            set
            {
                if (value is ImageBrush && ((ImageBrush)value).ImageSource != null)
                {
                    string imageURI = ((ImageBrush)value).ImageSource.ToString().Replace("file:///", "");
                    if (!string.IsNullOrWhiteSpace(imageURI))
                    {
                        if (imageURI.Contains('/'))
                        {
                            PicturePath = imageURI;
                        }
                        else if (imageURI.Contains('\\'))
                        {
                            PicturePath = imageURI;
                        }
                    }
                }
                // The null check comes first, so assigning a brush to an empty property always
                // notifies. Assigning null while the brush is already null also notifies, even
                // though BrushesEquals would call the two equal.
                if (m_Brush == null || !BrushesEquals(value))
                {
                    // History recording through SetChanging is skipped while the undo/redo
                    // mechanism is replaying. The two SetChanged calls still run, so bindings to
                    // the brush and its description refresh either way.
                    if (!InUndoRedo)
                    {
                        SetChanging("SelectedBrush");
                    }
                    m_Brush = value;
                    SetChanged("SelectedBrush");
                    SetChanged("SelectedBrushDesc");
                }
            }
        }

        /// <summary>
        /// Gets the initial state of the prop, it can be used to reset the brush.
        /// </summary>
        [Browsable(false)]
        public Brush InitialValue
        {
            get
            {
                return this.m_InitialValue;
            }
        }

        /// <summary>
        /// Method to compare two brushes.
        /// </summary>
        /// <param name="value">The brush to compare.</param>
        /// <returns>True if the two arguments are the same brush, otherwise false.</returns>
        public bool BrushesEquals(Brush value)
        {
            // Stays true for brush types that no branch below handles, such as DrawingBrush. Two
            // brushes of such a type therefore compare equal as soon as their types match. Two
            // null brushes also end here and compare equal.
            bool equals = true;
            // A null brush equals only a null argument.
            if ((this.m_Brush == null) != (value == null))
            {
                return false;
            }
            if (this.m_Brush != null && value != null && !this.m_Brush.GetType().Equals(value.GetType()))
            {
                return false;
            }

            // Solid brushes are compared through their string forms, which WPF renders as the
            // color's hex text.
            if (value is SolidColorBrush)
            {
                equals = this.m_Brush.ToString().Equals(value.ToString());
            }
            else if (value is ImageBrush)
            {
                var brush = (ImageBrush)this.m_Brush;
                var val = (ImageBrush)value;
                equals = this.m_Brush.GetType().Equals(value.GetType());
                if (equals)
                {
                    if (brush.ImageSource != null && val.ImageSource != null)
                    {
                        equals = brush.ImageSource.ToString().Equals(val.ImageSource.ToString());
                    }
                    else
                    {
                        equals = (brush.ImageSource == null && val.ImageSource == null);
                    }
                }
                if (equals)
                {
                    // The image sources are equal at this point, so the remaining checks require
                    // the same alignment, stretch, tiling and viewport as well. Any single
                    // difference makes the brushes unequal.
                    equals = brush.AlignmentX.Equals(val.AlignmentX);
                    equals &= brush.AlignmentY.Equals(val.AlignmentY);
                    equals &= brush.Stretch.Equals(val.Stretch);
                    equals &= brush.TileMode.Equals(val.TileMode);
                    equals &= brush.Viewport.Equals(val.Viewport);
                    equals &= brush.Viewport.Width.Equals(val.Viewport.Width);
                    equals &= brush.Viewport.Height.Equals(val.Viewport.Height);
                    equals &= brush.ViewportUnits.Equals(val.ViewportUnits);
                }
            }
            else if (value is GradientBrush)
            {
                // Radial gradients skip the point check and are compared only by their stop
                // colors. Linear gradients must also share start and end points.
                equals = this.m_Brush.GetType().Equals(value.GetType());
                if (equals && value is LinearGradientBrush)
                {
                    var sPoint = ((LinearGradientBrush)this.m_Brush).StartPoint;
                    var ePoint = ((LinearGradientBrush)this.m_Brush).EndPoint;

                    equals = sPoint.Equals(((LinearGradientBrush)value).StartPoint);
                    equals = equals && ePoint.Equals(((LinearGradientBrush)value).EndPoint);
                }
                if (equals)
                {
                    // Both gradients must have at least two stops. Stop 2 is compared when both
                    // brushes have three or more, stop 3 when both have four or more.
                    var stops = ((GradientBrush)this.m_Brush).GradientStops;
                    var valueStops = ((GradientBrush)value).GradientStops;
                    equals = stops[0].Color.Equals(valueStops[0].Color);
                    equals &= stops[1].Color.Equals(valueStops[1].Color);
                    if (stops.Count > 2 && valueStops.Count > 2)
                    {
                        equals &= stops[2].Color.Equals(valueStops[2].Color);
                    }
                    if (stops.Count > 3 && valueStops.Count > 3)
                    {
                        equals &= stops[3].Color.Equals(valueStops[3].Color);
                    }
                }
            }
            return equals;
        }

        /// <summary>
        /// Gets or sets a string description od the brush.
        /// </summary>
        [HideProperty]
        [DataMember(Name = "SelectedBrushDesc")]
        public virtual string SelectedBrushDesc
        {
            // Returns the brush's string form, for example "#FF112233" for an opaque solid brush.
            // The getter returns an empty string when no brush is set. The setter ignores its
            // value, so the serialized description is recomputed from the brush rather than
            // restored.
            get
            {
                if (this.m_Brush != null)
                {
                    return m_Brush.ToString();
                }
                return "";
            }

            set
            {
            }
        }

        #region [PGBackground]
        /// <summary>
        /// Gets the background to be used by the property grid to display the color.
        /// </summary>
        public Brush PGBackground
        {
            get
            {
                // Image brushes are not shown with their own picture. Each read builds a new
                // ImageBrush that holds a fixed bitmap from the "Suite" resources. Every other
                // brush is returned as it is.
                if (SelectedBrush is ImageBrush)
                {
                    var pgBrush = new ImageBrush();
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.UriSource = Res.GetBmpPackedImageUri("/images/Bitmap.png", "Suite");
                    bitmap.EndInit();
                    pgBrush.ImageSource = bitmap;
                    return pgBrush;
                }
                else
                {
                    return SelectedBrush;
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the path of the picture.
        /// </summary>
        [HideProperty]
        public string PicturePath
        {
            get
            {
                return m_PicturePath;
            }
            set
            {
                this.m_PicturePath = value;
            }
        }

        /// <summary>
        /// Gets the flag that denotes if this prop has changed.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                return m_hasChanged;
            }
        }

        /// <summary>
        /// Flags that tells if the prop is being changed by the system.
        /// </summary>
        public bool DynamicChanged
        {
            get
            {
                return m_DynamicChanged;
            }
            set
            {
                this.m_DynamicChanged = value;
            }
        }

        /// <summary>
        /// Gets if the prop is dynamic
        /// </summary>
        public bool IsDynamic
        {
            get
            {
                return !string.IsNullOrEmpty(this._expression);
            }
        }

        /// <summary>
        /// Gets or sets the expression of the prop.
        /// </summary>
        [DataMember(Name = "Expression")]
        public virtual string Expression
        {
            get
            {
                return this._expression;
            }
            set
            {
                this._expression = value;
            }
        }

        /// <summary>
        /// Gets the collection with the colors that represent the value of an IGD tag.
        /// </summary>
        [DataMember(Name = "DynamicColors")]
        public RENRIVANObservableCollectionWpf<DynamicColorColumns> DynamicColors
        {
            get
            {
                return m_DynamicColors;
            }
            set
            {
                m_DynamicColors = value;
            }
        }

        /// <summary>
        /// Returns a string with a selected color in a hexa form, without the alpha channel.
        /// </summary>
        /// <returns></returns>
        public string GetSelectedColorHexaWithoutOpacity()
        {
            // Drops the first three characters of the description, which are the '#' and the two
            // alpha digits of a color string. For example, "#80FF0000" becomes "#FF0000". The
            // description must be at least three characters long, and it is empty when no brush is
            // set.
            return "#" + SelectedBrushDesc.Substring(3);
        }

        /// <summary>
        /// Returns a CSS representation of the selected brush, including the alpha channel.
        /// Pictures of image brushes are copied to the web images folder.
        /// </summary>
        /// <returns></returns>
        public string GetSelectedColorHexaWithOpacity(string path = null)
        {
            string selectedFile;
            string style;
            string pathGradient;
            string valueString;
            if (SelectedBrush is ImageBrush)
            {
                // This is the selected brush itself, not a copy. Replacing its image source below
                // therefore changes the stored brush, without going through the SelectedBrush
                // setter.
                ImageBrush cloned = (ImageBrush)SelectedBrush;
                selectedFile = cloned.ImageSource.ToString().Replace("file:///", "");

                // The image source is replaced with the given path only when a path was passed,
                // the current file does not exist, and the path differs from it.
                if (path != null && !File.Exists(selectedFile) && selectedFile != path)
                {
                    cloned.ImageSource = new BitmapImage(new Uri(path));
                }
                selectedFile = cloned.ImageSource.ToString().Replace("file:///", "");

                // An existing file is copied into the Images folder under DefaultWebFolder,
                // creating the folder if needed. A file already there with the same name is kept,
                // not overwritten. The result is the relative URL "Images/<name>". A missing file
                // falls through to the hex form at the end of the method.
                if (File.Exists(selectedFile))
                {
                    if (!Directory.Exists(ProjectSettingsHandler.DefaultWebFolder + @"\Images"))
                    {
                        Directory.CreateDirectory(ProjectSettingsHandler.DefaultWebFolder + @"\Images");
                    }

                    if (!File.Exists(ProjectSettingsHandler.DefaultWebFolder + @"\Images\" + Path.GetFileName(selectedFile)))
                    {
                        File.Copy(selectedFile, ProjectSettingsHandler.DefaultWebFolder + @"\Images\" + Path.GetFileName(selectedFile));
                    }

                    return $"Images/{Path.GetFileName(selectedFile)}";
                }
            }
            else if (SelectedBrush is LinearGradientBrush)
            {
                var startColor = ((LinearGradientBrush)SelectedBrush).GradientStops[0].Color;
                var endColor = ((LinearGradientBrush)SelectedBrush).GradientStops[1].Color;
                // Each alpha byte is scaled to a fraction and rounded to four places. For example,
                // A = 128 gives 0.50196…, which rounds to 0.502, and A = 255 gives 1. Commas are
                // turned into dots so that cultures with a comma decimal separator still produce
                // valid CSS numbers.
                var start = 0.00392156862745098 * startColor.A;
                var end = 0.00392156862745098 * endColor.A;
                style = "rgba(" + startColor.R + ", " + startColor.G + ", " + startColor.B + ", " + Math.Round(start, 4).ToString().Replace(",", ".") + ")";
                pathGradient = "rgba(" + endColor.R + ", " + endColor.G + ", " + endColor.B + ", " + Math.Round(end, 4).ToString().Replace(",", ".") + ")";

                var ePoint = ((LinearGradientBrush)SelectedBrush).EndPoint;
                valueString = "to right";
                // The direction is "to bottom" only when the end point's X truncates to 0 and its
                // Y is exactly 1. For example, (0.5, 1) qualifies because (int)0.5 is 0. Every
                // other end point becomes "to right", and the start point is ignored.
                if ((int)ePoint.X == 0 && ePoint.Y == 1)
                {
                    valueString = "to bottom";
                }
                return String.Format("linear-gradient({0}, {1}, {2})", valueString, style, pathGradient);
            }
            else if (SelectedBrush is RadialGradientBrush)
            {
                // Only the first two gradient stops are used, with the same alpha scaling as the
                // linear case. The result has the form radial-gradient(rgba(...), rgba(...)) and
                // carries no shape or position.
                var startColor = ((RadialGradientBrush)SelectedBrush).GradientStops[0].Color;
                var endColor = ((RadialGradientBrush)SelectedBrush).GradientStops[1].Color;
                var start = 0.00392156862745098 * startColor.A;
                var end = 0.00392156862745098 * endColor.A;
                style = $"rgba({startColor.R}, {startColor.G}, {startColor.B}, {Math.Round(start, 4).ToString().Replace(",", ".")})";
                pathGradient = $"rgba({endColor.R}, {endColor.G}, {endColor.B}, {Math.Round(end, 4).ToString().Replace(",", ".")})";
                return String.Format("radial-gradient({0}, {1})", style, pathGradient);
            }
            else if (SelectedBrush is SolidColorBrush)
            {
                var transparency = 0.00392156862745098 * ((SolidColorBrush)SelectedBrush).Color.A;
                return $"rgba({((SolidColorBrush)SelectedBrush).Color.R}, {((SolidColorBrush)SelectedBrush).Color.G}, {((SolidColorBrush)SelectedBrush).Color.B}, {Math.Round(transparency, 4).ToString().Replace(",", ".")})";
            }
            // Reached by image brushes whose file is missing, by other brush types such as
            // DrawingBrush, and by a null brush.
            return GetSelectedColorHexaWithoutOpacity();
        }

        /// <summary>
        /// Returns which is the default color, based on the dynamic states.
        /// </summary>
        /// <returns></returns>
        public Brush GetDefaultColor()
        {
            // The result is reset to null at the end of every iteration that does not break, so
            // only the entry that matches, or an image entry that matches, survives the loop.
            Brush value = null;

            foreach (var col2 in DynamicColors)
            {
                // Image entries set the result before any value match. An entry that does not
                // match clears it again, so "_default_" is consulted when nothing matches.
                if (col2.Color is ImageBrush &&
                    ((ImageBrush)col2.Color).ImageSource != null)
                {
                    if (File.Exists(((ImageBrush)col2.Color).ImageSource.ToString().Replace("file:///", "")))
                    {
                        value = col2.Color;
                    }
                    else if (File.Exists(col2.PathPicture))
                    {
                        ((ImageBrush)col2.Color).ImageSource = new BitmapImage(new Uri(col2.PathPicture));
                        value = col2.Color;
                    }
                    else
                    {
                        value = Brushes.Transparent;
                    }
                }

                if (Expression == "True")
                {
                    // With the expression "True", an entry matches when its value is "true" in any
                    // case after trimming, or is exactly "1". "False" is handled the same way with
                    // "false" or "0". Values that fail here are then compared again by the
                    // branches below.
                    if (col2.Value.Trim().ToUpper() == "TRUE" || col2.Value == "1")
                    {
                        value = col2.Color;
                        break;
                    }
                }
                else if (Expression == "False")
                {
                    if (col2.Value.Trim().ToUpper() == "FALSE" || col2.Value == "0")
                    {
                        value = col2.Color;
                        break;
                    }
                }

                double expressionValue;
                // Numeric expressions are matched by value, so "5" matches an entry whose value is
                // "5.0". Parsing uses the current culture, so a text like "1,5" reads differently
                // depending on the locale. Non-numeric expressions need an exact, case-sensitive
                // text match.
                if (double.TryParse(this.Expression, out expressionValue))
                {
                    var dValue = 0.0;

                    if (double.TryParse(col2.Value, out dValue) && dValue == double.Parse(this.Expression))
                    {
                        value = col2.Color;
                        break;
                    }
                }
                else
                {
                    if (col2.Value == Expression)
                    {
                        value = col2.Color;
                        break;
                    }
                }
                value = null;
            }

            if (value != null)
            {
                return value;
            }

            // The fallback entry is found by the literal value "_default_". When there is no such
            // entry, the method returns null.
            DynamicColorColumns col = DynamicColors.FirstOrDefault(c => c.Value == "_default_");
            if (col != null)
            {
                return col.Color;
            }

            return null;
        }

        [OnDeserialized]
        private void ConversionFORWARD_OnDeserialized(StreamingContext streamingContext)
        {
            try
            {
                this.m_InitialValue = this.m_Brush.Clone();
            }
            catch
            {
                this.m_InitialValue = this.m_Brush;
            }
        }

        /// <summary>
        /// Gets or sets the InUndoRedo flag, that tells if the class is being used by the UndoRedo mechanism.
        /// If InUndoRedo = true, the instance should not save history changes.
        /// </summary>
        public override bool InUndoRedo
        {
            get
            {
                return base.InUndoRedo;
            }
            set
            {
                base.InUndoRedo = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropBrush"/> class.
        /// </summary>
        public PropBrush()
        {
            // The data contract serializer does not run constructors, so deserialized instances
            // get Expression and DynamicColors only from the stream. Clone therefore guards
            // against a null collection.
            this._expression = "";
            DynamicColors = new RENRIVANObservableCollectionWpf<DynamicColorColumns>();
        }

        /// <summary>
        /// Updates the BitmapImage sent to the property grid.
        /// </summary>
        public void UpdateImageSource()
        {
            try
            {
                var imageBrush = SelectedBrush as ImageBrush;
                if (imageBrush != null)
                {
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();

                    // A null path is replaced permanently with the built-in "no image" resource
                    // path. The next check then sends it to the packed-resource branch.
                    if (PicturePath == null)
                    {
                        PicturePath = @"/Objects/Properties/BrushControl/DefaultImages/NoImageSelected-en_US.png";
                    }

                    if (PicturePath != StringTable.ImagePicker_DefaultImage && PicturePath != @"/Objects/Properties/BrushControl/DefaultImages/NoImageSelected-en_US.png")
                    {
                        // A real path is tried in order: as a full file path, then as its file
                        // name under Paths.ImagesPath, then through RStream for names with an
                        // extension. If none of these is found, the "no image" resource is shown,
                        // and an error is logged unless the path is one of the default markers.
                        if (File.Exists(PicturePath))
                        {
                            image.UriSource = new Uri(PicturePath);
                        }
                        else if (File.Exists(Paths.ImagesPath + Path.GetFileName(PicturePath)))
                        {
                            image.UriSource = new Uri(Paths.ImagesPath + Path.GetFileName(PicturePath));
                        }
                        else if (PicturePath.Contains(".") && RStream.FileExists(Paths.ImagesPath + Path.GetFileName(PicturePath)))
                        {
                            image.StreamSource = new RStream(Paths.ImagesPath + Path.GetFileName(PicturePath));
                        }
                        else
                        {
                            image.UriSource = Res.GetBmpPackedImageUri("/Objects/Properties/BrushControl/DefaultImages/NoImageSelected-en_US.png", "Graphics");
                            if (!PicturePath.Contains(StringTable.ImagePicker_DefaultImage) && !PicturePath.Contains(@"/Objects/Properties/BrushControl/DefaultImages/NoImageSelected-en_US.png"))
                            {
                                Logger.Log(LogLevel.MessageSeverity.Error, string.Format(StringTable.ImageError, Path.GetFileName(PicturePath)));
                            }
                        }
                    }
                    else
                    {
                        image.UriSource = Res.GetBmpPackedImageUri(PicturePath, "Graphics");
                    }

                    image.EndInit();

                    // A frozen brush cannot take a new image source. It is cloned and the clone is
                    // written straight into m_Brush, which bypasses the setter and raises no
                    // change notifications.
                    if (imageBrush.IsFrozen)
                    {
                        imageBrush = imageBrush.Clone();
                        m_Brush = imageBrush;
                    }
                    imageBrush.ImageSource = image;
                }

            }
            catch (Exception ex)
            {
                // Any failure while loading the image is logged and swallowed. In that case the
                // brush keeps its previous image source.
                Logger.Log(LogLevel.MessageSeverity.Error, ex);
            }
        }

        /// <summary>
        /// Gets if the brush is a transparent brush
        /// </summary>
        [Browsable(false)]
        public bool IsTransparentBrush
        {
            get
            {
                // Only a solid brush whose color alpha is 0 counts as transparent. Gradients with
                // transparent stops, image brushes and the brush's own Opacity are not considered.
                if (this.SelectedBrush is SolidColorBrush)
                {
                    var color = ((SolidColorBrush)this.SelectedBrush).Color;
                    return color.A == 0;
                }
                return false;
            }
        }

        #region [ICloneable]
        /// <summary>
        /// Method that clones the selected values.
        /// </summary>
        /// <returns>Cloned values</returns>
        public object Clone()
        {
            PropBrush value = new PropBrush();

            if (this.SelectedBrush is ImageBrush)
            {
                // An image without a source gets the default image
                BitmapImage brush = ((ImageBrush)this.SelectedBrush).ImageSource as BitmapImage;
                // A bitmap that has no UriSource, such as one loaded through StreamSource by
                // UpdateImageSource, is not cloned. The copy gets a new ImageBrush showing the "no
                // image" resource instead. An image source that is not a BitmapImage is cloned
                // like any other brush.
                if (brush != null && brush.UriSource == null)
                {
                    value.SelectedBrush = new ImageBrush();
                    BitmapImage imageBrush;
                    imageBrush = new BitmapImage();
                    imageBrush.BeginInit();
                    imageBrush.UriSource = Res.GetBmpPackedImageUri("/Objects/Properties/BrushControl/DefaultImages/NoImageSelected-en_US.png", "Graphics");
                    imageBrush.EndInit();
                    ((ImageBrush)value.SelectedBrush).ImageSource = imageBrush;
                }
                else
                {
                    // Assigning through the SelectedBrush setter raises change notifications on
                    // the new instance and may set its PicturePath. The next assignment overwrites
                    // that path with this instance's path. A null brush makes the Clone call
                    // throw.
                    value.SelectedBrush = this.SelectedBrush.Clone();
                }
            }
            else
            {
                value.SelectedBrush = this.SelectedBrush.Clone();
            }

            value.PicturePath = this.PicturePath;
            value.Expression = this.Expression;

            if (this.DynamicColors == null)
            {
                // A missing collection on this instance is replaced with an empty one. Cloning can
                // therefore change the source object before its entries are handed to the copy.
                this.DynamicColors = new RENRIVANObservableCollectionWpf<DynamicColorColumns>();
            }
            value.DynamicColors.SetCollection(DynamicColors);

            return value;
        }
        #endregion

        #region [IComparable]
        /// <summary>
        /// Method to compare to cloned values.
        /// </summary>
        /// <param name="obj">The values to compare</param>
        /// <returns>The instance state</returns>
        public int CompareTo(object obj)
        {
            // Only the brushes are compared; the expression, the picture path and the dynamic
            // colors are ignored. The result is 0 for equal brushes and 1 otherwise, including for
            // null or non-PropBrush arguments, so it never yields a negative ordering.
            var val = obj as PropBrush;
            if (val != null)
            {
                if (this.BrushesEquals(val.SelectedBrush))
                {
                    return 0;
                }
            }
            return 1;
        }
        #endregion

        #region [IDisposable]
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing after the first. The brush reference is
            // dropped only when disposing is true, while the base disposal runs in both cases.
            if (!m_IsDisposed)
            {
                if (disposing)
                {
                    this.m_Brush = null;
                }
                base.Dispose(disposing);
                m_IsDisposed = true;
            }
        }
        #endregion
    }
}
