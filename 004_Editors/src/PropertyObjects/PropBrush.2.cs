/*
 * Holds a WPF Brush as an editable property that can be saved with a data contract, compares
 * brushes by their visual settings, and turns them into CSS values for a web project. The
 * SelectedBrush setter stores image file paths in PicturePath, skips values that BrushesEquals
 * finds equal, and raises change notices through the base container. After deserialization the
 * loaded brush is cloned into InitialValue. Dynamic colouring is driven by Expression:
 * GetDefaultColor matches it against the DynamicColors rows and falls back to the "_default_" row.
 * UpdateImageSource rebuilds the image bitmap from PicturePath and clones a frozen brush before
 * changing it.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using Kernel.AppClient;
using Kernel.Clients;
using Kernel.Helpers;
using WPFHelpers;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using System.ComponentModel;
using System.IO;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// The KnownType list lets the data contract serializer read and write the concrete brush and
    /// bitmap types kept in the Brush-typed member.
    /// </summary>
    [DataContract(Name = "PropBrush", Namespace = "Editors.PropertyObjects")]
    [KnownType(typeof(SolidColorBrush))]
    [KnownType(typeof(ImageBrush))]
    [KnownType(typeof(LinearGradientBrush))]
    [KnownType(typeof(RadialGradientBrush))]
    [KnownType(typeof(BitmapImage))]
    public class PropBrush : AbstractPropertyContainer, ICloneable, IComparable
    {
        #region Data
        
        /// <summary>
        /// Serialized under the name SelectedBrush. Setter, BrushesEquals and SelectedBrushDesc
        /// read this field directly, so they bypass the thread override in the getter.
        /// </summary>
        [DataMember(Name = "SelectedBrush")] 
        protected Brush m_Brush;
        /// <summary>
        /// Set only in UpdateAfterDeserialization, as a clone of the brush just loaded, and exposed
        /// read-only through InitialValue.
        /// </summary>
        private Brush m_InitialValue;

        /// <summary>
        /// Filled by the SelectedBrush setter from image sources that look like paths.
        /// UpdateImageSource reads it to rebuild the bitmap.
        /// </summary>
        [DataMember(Name = "PicturePath")]
        protected string m_PicturePath;
        private bool m_HasChanged = false;
        private bool m_DynamicChanged = false;
        /// <summary>
        /// An empty expression means the brush is not dynamic (see IsDynamic). Any other value is
        /// matched against DynamicColors rows in GetDefaultColor.
        /// </summary>
        protected string _expression = "";
        private PHIObservableCollectionWpf<DynamicColorColumns> _dynamicColors = new PHIObservableCollectionWpf<DynamicColorColumns>();
        private bool _disposed;
        #endregion

        #region Properties
        [HideProperty]
        public virtual Brush SelectedBrush
        {
            get
            {
                // On a thread whose name equals the validation caption, the getter returns black
                // whatever is stored. PGBackground, the CSS methods, Clone and IsTransparentBrush
                // all read through here, so they see black on that thread.
                if (Thread.CurrentThread.Name == StringTable.ValidateApp_Caption)
                    return Brushes.Black;

                return m_Brush;
            }
            set
            {
                if (value is ImageBrush && ((ImageBrush)value).ImageSource != null)
                {
                    var value_ = ((ImageBrush)value).ImageSource.ToString().Replace("file:///", "");

                    if (!string.IsNullOrWhiteSpace(value_))
                    {
                        if (value_.Contains('/') || value_.Contains('\\'))
                            PicturePath = value_;
                    }
                }

                // The equality check only runs once a brush is stored. The first assignment always
                // notifies, even when the value is null.
                if (m_Brush != null)
                    if (BrushesEquals(value)) return;

                // SetChanging is skipped during undo/redo, but both SetChanged calls always run.
                // SelectedBrushDesc is derived from m_Brush, so it must be notified too.
                if (!InUndoRedo)
                    SetChanging("SelectedBrush");

                m_Brush = value;
                SetChanged("SelectedBrush");
                SetChanged("SelectedBrushDesc");
            }
        }

        [Browsable(false)]
        public Brush InitialValue
        {
            get { return m_InitialValue; }
        }

        /// <summary>
        /// Compares the stored brush with value: first by exact runtime type, then by properties
        /// chosen per brush type. Gradient stops are compared by colour only, not offset, and only
        /// up to index 3. A stop at index 2 or 3 counts only when both brushes have it, so
        /// red-blue-green equals red-blue.
        /// </summary>
        public bool BrushesEquals(Brush value)
        {
            if (m_Brush == null)
                return value == null;

            if (value == null)
                return false;

            // Only an exact type match continues, so a LinearGradientBrush never equals a
            // RadialGradientBrush.
            var found = m_Brush.GetType().Equals(value.GetType());

            if (!found)
                return found;

            if (((m_Brush is ImageBrush)))
            {
                found &= ((ImageBrush)m_Brush).AlignmentX.Equals(((ImageBrush)value).AlignmentX);
                found &= ((ImageBrush)m_Brush).AlignmentY.Equals(((ImageBrush)value).AlignmentY);
                found &= ((ImageBrush)m_Brush).Viewport.Width.Equals(((ImageBrush)value).Viewport.Width);
                found &= ((ImageBrush)m_Brush).Viewport.Height.Equals(((ImageBrush)value).Viewport.Height);
                found &= ((ImageBrush)m_Brush).ViewportUnits.Equals(((ImageBrush)value).ViewportUnits);
                found &= ((ImageBrush)m_Brush).Stretch.Equals(((ImageBrush)value).Stretch);
                found &= ((ImageBrush)m_Brush).TileMode.Equals(((ImageBrush)value).TileMode);
                found &= ((ImageBrush)m_Brush).Viewport.Equals(((ImageBrush)value).Viewport);

                var imageSource = ((ImageBrush)m_Brush).ImageSource;
                var valueImageSource = ((ImageBrush)value).ImageSource;

                // Image sources are compared by their string form, i.e. the URI text, not the
                // pixels. Two null sources match; one null and one set do not.
                if (imageSource != null && valueImageSource != null)
                    found &= imageSource.ToString().Equals(valueImageSource.ToString());
                else
                    found &= imageSource == null && valueImageSource == null;

                return found;
            }

            if (((m_Brush is LinearGradientBrush)))
            {
                found &= ((LinearGradientBrush)m_Brush).StartPoint.Equals(((LinearGradientBrush)value).StartPoint);
                found &= ((LinearGradientBrush)m_Brush).EndPoint.Equals(((LinearGradientBrush)value).EndPoint);

                // Returns early when start or end points differ, so stop colours are read only for
                // brushes with the same geometry.
                if (!found)
                    return found;

                found &=
                    ((m_Brush as LinearGradientBrush).GradientStops[0]).Color.
                    Equals((((value as LinearGradientBrush)).GradientStops[0]).Color);

                found &=
                    ((m_Brush as LinearGradientBrush).GradientStops[1]).Color.
                    Equals((((value as LinearGradientBrush)).GradientStops[1]).Color);

                // Stop 2 is compared when both brushes have more than two stops, stop 3 when both have more than three.
                if (((m_Brush as LinearGradientBrush).GradientStops).Count > 2 && ((value as LinearGradientBrush).GradientStops).Count > 2)
                    found &=
                        ((m_Brush as LinearGradientBrush).GradientStops[2]).Color.
                        Equals((((value as LinearGradientBrush)).GradientStops[2]).Color);

                if (((m_Brush as LinearGradientBrush).GradientStops).Count > 3 && ((value as LinearGradientBrush).GradientStops).Count > 3)
                    found &=
                        ((m_Brush as LinearGradientBrush).GradientStops[3]).Color.
                        Equals((((value as LinearGradientBrush)).GradientStops[3]).Color);

                return found;
            }

            // Reached by gradient types other than linear, such as RadialGradientBrush. Centre,
            // origin and radii are not compared, only the stop colours.
            if (m_Brush is GradientBrush)
            {
                found &=
                    ((m_Brush as GradientBrush).GradientStops[0]).Color.
                    Equals((((value as GradientBrush)).GradientStops[0]).Color);

                found &=
                    ((m_Brush as GradientBrush).GradientStops[1]).Color.
                    Equals((((value as GradientBrush)).GradientStops[1]).Color);

                if (((m_Brush as GradientBrush).GradientStops).Count > 2 && ((value as GradientBrush).GradientStops).Count > 2)
                    found &=
                        ((m_Brush as GradientBrush).GradientStops[2]).Color.
                        Equals((((value as GradientBrush)).GradientStops[2]).Color);

                if (((m_Brush as GradientBrush).GradientStops).Count > 3 && ((value as GradientBrush).GradientStops).Count > 3)
                    found &=
                        ((m_Brush as GradientBrush).GradientStops[3]).Color.
                        Equals((((value as GradientBrush)).GradientStops[3]).Color);

                return found;
            }

            // Solid brushes are compared by ToString, which gives the colour as "#AARRGGBB" text.
            if (value is SolidColorBrush)
            {

                found &= m_Brush != null && m_Brush.ToString().Equals(value.ToString());

                return found;
            }

            // Any other brush type counts as equal as soon as the types match.
            return found;
        }


        [HideProperty]
        [DataMember(Name = "SelectedBrushDesc")]
        public virtual string SelectedBrushDesc
        {
            get
            {
                // Read from m_Brush rather than SelectedBrush, so the thread override does not
                // affect it. The empty setter lets the serialized member be read back without
                // effect.
                return m_Brush != null ? m_Brush.ToString() : "";
            }
            set
            {

            }
        }
        public Brush PGBackground
        {
            get
            {
                // For image brushes, each call builds a new brush showing the packed Bitmap.png
                // icon instead of the real picture. Other brushes are returned unchanged.
                if (SelectedBrush is ImageBrush)
                {

                    var image = new ImageBrush();
                    var src = new BitmapImage(); src.BeginInit(); src.UriSource = Res.GetBmpPackedImageUri("/images/Bitmap.png", "Suite"); src.EndInit();
                    image.ImageSource = src;

                    return image;
                }

                return SelectedBrush; 
            }
        }

        [HideProperty]
        public string PicturePath 
        {
            get { return m_PicturePath; }
            set 
            {
                m_PicturePath = value;
            }
        }

        public bool HasChanged
        {
            get { return m_HasChanged; }
        }

        public bool DynamicChanged
        {
            get { return m_DynamicChanged; }
            set 
            {
                m_DynamicChanged = value;
            }
        }

        public bool IsDynamic
        {
            get { return !string.IsNullOrEmpty(_expression); }
        }

        [DataMember(Name = "Expression")]
        public virtual string Expression
        {
            get { return _expression; }
            set
            {
                _expression = value;
            }
        }
               
        [DataMember(Name = "DynamicColors")]
        public PHIObservableCollectionWpf<DynamicColorColumns> DynamicColors
        {
            get
            {
                return _dynamicColors;
            }
            set
            {
                _dynamicColors = value;
            }
        }


        public string GetSelectedColorHexaWithoutOpacity()
        {
            // Substring(3) drops the "#" and the two alpha digits of "#AARRGGBB", so "#80FF0000"
            // gives "#FF0000".
            return "#" + SelectedBrushDesc.Substring(3);
        }

        /// <summary>
        /// Convertit un couleur suivant la syntaxe CSS3
        /// https://developer.mozilla.org/fr/docs/Web/CSS/color_value
        /// </summary>
        /// <param name="path">Chemin de l'image</param>
        /// <returns></returns>
        public string GetSelectedColorHexaWithOpacity(string path = null)
        {
            if (SelectedBrush is SolidColorBrush)
            {
                var solidColorBrush = SelectedBrush as SolidColorBrush;
                // Scales the alpha byte by 1/255 to the 0–1 CSS range. A = 128 gives 0.50196…,
                // rounded to 0.502.
                var alpharOpacity = (0.003921568627450980392156862745098 * solidColorBrush.Color.A);
                alpharOpacity = Math.Round(alpharOpacity, 4);
                // Replacing the comma keeps a dot decimal in cultures that format with a comma,
                // giving for example "rgba(255, 0, 0, 0.502)".
                return string.Concat("rgba(", solidColorBrush.Color.R.ToString(), ", ", solidColorBrush.Color.G.ToString(), ", ", solidColorBrush.Color.B.ToString(), ", ", alpharOpacity.ToString().Replace(",", "."), ")");
            }
            if (SelectedBrush is GradientBrush)
            {
                //https://developer.mozilla.org/fr/docs/Web/CSS/color_value
                if (SelectedBrush is LinearGradientBrush)
                {
                    var col1 = ((SelectedBrush as LinearGradientBrush).GradientStops[0]).Color;
                    var col2 = ((SelectedBrush as LinearGradientBrush).GradientStops[1]).Color;

                    // Only the first two stops are used. The direction is "to bottom" only when
                    // EndPoint.X truncates to 0 and EndPoint.Y is exactly 1; otherwise it is "to
                    // right". StartPoint is ignored.
                    var direction = "to right";

                    if ((int)((SelectedBrush as LinearGradientBrush).EndPoint).X == 0 && ((SelectedBrush as LinearGradientBrush).EndPoint).Y == 1)
                        direction = "to bottom";

                    // 0
                    var alphaOpacity0 = (0.003921568627450980392156862745098 * col1.A);
                    alphaOpacity0 = Math.Round(alphaOpacity0, 4);
                    var color1 = "rgba(" + col1.R.ToString() + ", " + col1.G.ToString() + ", " + col1.B.ToString() + ", " + alphaOpacity0.ToString().Replace(",", ".") + ")";


                    // 1
                    var alphaOpacity1 = (0.003921568627450980392156862745098 * col2.A);
                    alphaOpacity1 = Math.Round(alphaOpacity1, 4);
                    var color2 = "rgba(" + col2.R.ToString() + ", " + col2.G.ToString() + ", " + col2.B.ToString() + ", " + alphaOpacity1.ToString().Replace(",", ".") + ")";

                    return string.Format("linear-gradient({0}, {1}, {2})", direction, color1, color2);
                }
                if (SelectedBrush is RadialGradientBrush)
                {
                    var col1 = ((SelectedBrush as RadialGradientBrush).GradientStops[0]).Color;
                    var col2 = ((SelectedBrush as RadialGradientBrush).GradientStops[1]).Color;

                    // 0
                    var alphaOpacity0 = (0.003921568627450980392156862745098 * col1.A);
                    alphaOpacity0 = Math.Round(alphaOpacity0, 4);
                    var color1 = "rgba(" + col1.R.ToString() + ", " + col1.G.ToString() + ", " + col1.B.ToString() + ", " + alphaOpacity0.ToString().Replace(",", ".") + ")";


                    // 1
                    var alphaOpacity1 = (0.003921568627450980392156862745098 * col2.A);
                    alphaOpacity1 = Math.Round(alphaOpacity1, 4);
                    var color2 = "rgba(" + col2.R.ToString() + ", " + col2.G.ToString() + ", " + col2.B.ToString() + ", " + alphaOpacity1.ToString().Replace(",", ".") + ")";

                    // Gives the two first stop colours with no shape or position, e.g.
                    // "radial-gradient(rgba(…), rgba(…))".
                    return string.Format("radial-gradient({0}, {1})", color1, color2);
                }
            }
            if (SelectedBrush is ImageBrush)
            {
                var imgBrush = SelectedBrush as ImageBrush;

                // When a path is given, the current image file is missing and the path differs,
                // the stored brush's image source is replaced by that path. This changes the
                // property itself, not just the output.
                var pathCss = imgBrush.ImageSource.ToString().Replace("file:///", "");
                
                if (path != null)
                {
                    if (!File.Exists(pathCss))
                    {
                        if (pathCss != path)
                        {
                            imgBrush.ImageSource = new BitmapImage(new Uri(path));
                        }
                    }
                }

                pathCss = imgBrush.ImageSource.ToString().Replace("file:///", "");

                // Copies the image into the web folder's Images directory, creating it when
                // needed. An existing file with the same name is not overwritten. Returns a
                // relative URL, so "C:/pics/logo.png" gives "Images/logo.png".
                if (File.Exists(pathCss))
                {
                    // copie l'image dans le répertoire images du projet web
                    var finalPath = Path.Combine(ProjectSettingsHandler.DefaultWebFolder, "Images", Path.GetFileName(pathCss));

                    var webImagesFolder = Path.Combine(ProjectSettingsHandler.DefaultWebFolder, "Images");

                    if (!Directory.Exists(webImagesFolder))
                        Directory.CreateDirectory(webImagesFolder);

                    if (!File.Exists(finalPath))
                        File.Copy(pathCss, finalPath);
                    
                    return "Images/" + Path.GetFileName(pathCss);
                }
            }

            // Reached for image brushes whose file is missing after the step above, and for
            // gradient types other than linear or radial.
            return GetSelectedColorHexaWithoutOpacity();
        }

        /// <summary>
        /// return default color in DynamicColor collection or null
        /// </summary>
        /// <returns></returns>
        public Brush GetDefaultColor()
        {
            Brush brush = null;

            foreach (DynamicColorColumns col in DynamicColors)
            {
                // An image column whose file is missing is repointed to PathPicture when that file
                // exists, and gets Transparent otherwise. This sets brush without leaving the
                // loop, and brush is cleared again when the column does not match.
                if (col.Color is ImageBrush && ((ImageBrush)col.Color).ImageSource != null)
                {
                    if (File.Exists((((ImageBrush)col.Color).ImageSource).ToString().Replace("file:///", "")))
                    {
                        brush = col.Color;
                    }
                    else if (File.Exists(col.PathPicture))
                    {
                        ((ImageBrush)col.Color).ImageSource = new BitmapImage(new Uri(col.PathPicture));
                        brush = col.Color;
                    }
                    else
                    {
                        brush = Brushes.Transparent;
                    }
                }

                // Expression "True" matches rows whose trimmed value is "true" in any case, or
                // "1". "False" matches "false" or "0" in the same way.
                if (Expression == "True")
                {
                    if (col.Value.Trim().ToUpper() == "TRUE" || col.Value == "1")
                    {
                        brush = col.Color;
                        break;
                    }
                }
                if (Expression == "False")
                {
                    if (col.Value.Trim().ToUpper() == "FALSE" || col.Value == "0")
                    {
                        brush = col.Color;
                        break;
                    }
                }
                double d;
                // When Expression is numeric, rows are compared as numbers in the current culture,
                // so Expression "1.0" matches a row with value "1". Otherwise the texts must match
                // exactly.
                if (double.TryParse(Expression, out d))
                {
                    if (double.TryParse(col.Value, out d))
                    {
                        if (d == double.Parse(Expression))
                        {
                            brush = col.Color;
                            break;
                        }
                    }
                }
                else if (col.Value == Expression)
                {
                    brush = col.Color;
                    break;
                }
                // Reached only when the row did not match, so a brush set by the image step above
                // does not survive into the next row.
                brush = null;
            }

            if (null == brush)
            {
                // With no match, returns the colour of the first row whose value is "_default_",
                // or null if there is none.
                return DynamicColors.FirstOrDefault<DynamicColorColumns>(col => col.Value == "_default_")?.Color;
            }

            return brush;
        }
        #endregion

        #region init
        public override bool InUndoRedo
        {
            get { return base.InUndoRedo; }
            set
            {
                base.InUndoRedo = value;
            }
        }

        /// <summary>
        /// Runs after the data contract serializer has filled the fields, and saves a clone of the
        /// loaded brush as the baseline in InitialValue.
        /// </summary>
        [OnDeserialized]
        void UpdateAfterDeserialization(StreamingContext ctx)
        {
            m_InitialValue = m_Brush.Clone();
        }
        #endregion    

        #region methods
        
        /// <summary>
        /// Rebuilds the image of an image brush from PicturePath. It tries, in this order: the
        /// placeholder for a null or default-image path, the path as a local file, the file name
        /// under Paths.ImagesPath, and a remote stream when the name has a dot and the file exists.
        /// Otherwise it shows the placeholder and logs an error. Any exception is logged and the
        /// brush is left as it was.
        /// </summary>
        public void UpdateImageSource()
        {
            try
            {
                // utile pour les imports de données entrainant des erreurs pour les images de type graphics:global
                var imgBrush = SelectedBrush as ImageBrush;

                if (imgBrush != null)
                {
                    // le PicturePath peut être null
                    var bitmap = new BitmapImage();
                    // All sources are set between BeginInit and EndInit, and the bitmap loads at
                    // EndInit.
                    bitmap.BeginInit();

                    // A null or default-image PicturePath is overwritten with the placeholder
                    // path, so the property itself changes, not just the bitmap.
                    if (PicturePath == null) PicturePath = "/Objects/Properties/BrushControl/DefaultImages/NoImageSelected-en_US.png";

                    if (PicturePath == StringTable.ImagePicker_DefaultImage)
                        PicturePath = "/Objects/Properties/BrushControl/DefaultImages/NoImageSelected-en_US.png";

                    if (PicturePath == "/Objects/Properties/BrushControl/DefaultImages/NoImageSelected-en_US.png")
                    {
                        bitmap.UriSource = Res.GetBmpPackedImageUri(PicturePath, "Graphics");
                    }
                    else if (File.Exists(PicturePath))
                    {
                        bitmap.UriSource = new Uri(PicturePath);
                    }
                    else
                    {
                        var imagePath = string.Concat(Paths.ImagesPath, Path.GetFileName(PicturePath));

                        if (File.Exists(imagePath))
                        {
                            bitmap.UriSource = new Uri(imagePath);
                        }
                        else if (PicturePath.Contains(".") && RStream.FileExists(imagePath, default(FileServiceClients)))
                        {
                            bitmap.StreamSource = new RStream(imagePath, default(FileServiceClients), false);
                        }
                        else
                        {
                            bitmap.UriSource = Res.GetBmpPackedImageUri("/Objects/Properties/BrushControl/DefaultImages/NoImageSelected-en_US.png", "Graphics");

                            // The error is logged only for real paths, not for the placeholder or
                            // the default-image marker.
                            if (!PicturePath.Contains(StringTable.ImagePicker_DefaultImage) && !PicturePath.Contains("/Objects/Properties/BrushControl/DefaultImages/NoImageSelected-en_US.png"))
                                Logger.Log(LogLevel.MessageSeverity.Error, string.Format(StringTable.ImageError, Path.GetFileName(PicturePath)));
                        }
                    }
                    bitmap.EndInit();

                    // A frozen brush cannot be changed, so a clone replaces m_Brush directly. This
                    // skips the setter, so no change notice is raised.
                    if (imgBrush.IsFrozen)
                    {
                        // /!\ cloner ici afin de pouvoir changer la source de l'image après récupération des informations (Dump et deserialize par ex) - cf issue 286
                        imgBrush = imgBrush.Clone();
                        m_Brush = imgBrush;
                    }

                    imgBrush.ImageSource = bitmap;
                }
            }
            catch (Exception ex)
            {
                // si la récupération de l'image a échouée, on log l'erreur et on laisse la propriété telle quelle.
                Logger.Log(LogLevel.MessageSeverity.Error, ex);
            }            
        }


        /// <summary>
        /// TruePropBrush is currently: Either a Brushes.Transparent SolidColorBrush object or a BrushConverter.ConvertFromString("Transparent") object
        /// </summary>

        [Browsable(false)]
        public bool IsTransparentBrush
        {
            get
            {
                // True only for a solid brush whose colour alpha is 0. Gradients and image brushes
                // are never reported as transparent, even when fully transparent.
                if (SelectedBrush is SolidColorBrush)
                {
                    var col = ((SolidColorBrush)SelectedBrush).Color;

                    return col.A == 0;
                }

                return false;
            }
        }

        /// <summary>
        /// Builds a new PropBrush with a cloned brush, PicturePath, Expression and a copy of
        /// DynamicColors. Change flags are not copied.
        /// </summary>
        public object Clone()
        {

            var clone = new PropBrush();

            if (SelectedBrush is ImageBrush)
            {
                var bitmap = ((ImageBrush)SelectedBrush).ImageSource as BitmapImage;

                // An image brush whose bitmap has no UriSource, such as one loaded from a stream,
                // is not cloned. The clone gets a new brush showing the placeholder instead.
                if (bitmap != null && bitmap.UriSource == null)
                {
                    clone.SelectedBrush = new ImageBrush();

                    var src = new BitmapImage();
                    src.BeginInit();
                    src.UriSource = Res.GetBmpPackedImageUri("/Objects/Properties/BrushControl/DefaultImages/NoImageSelected-en_US.png", "Graphics");
                    src.EndInit();

                    ((ImageBrush)clone.SelectedBrush).ImageSource = src;
                }
                else
                {
                    clone.SelectedBrush = SelectedBrush.Clone();
                }
            }
            else
                clone.SelectedBrush = SelectedBrush.Clone();

            clone.PicturePath = this.PicturePath;
            clone.Expression = this.Expression;
            // If this instance's collection is null, it is first replaced with an empty one, so
            // the copy always has a source.
            if (DynamicColors == null)
                DynamicColors = new PHIObservableCollectionWpf<DynamicColorColumns>();

            clone.DynamicColors.SetCollection(DynamicColors);

            return clone;
        }

        /// <summary>
        /// Returns 0 only when BrushesEquals holds, and 1 in every other case, including null or
        /// another type. It gives no ordering and serves only as an equality test.
        /// </summary>
        public int CompareTo(object obj)
        {
            PropBrush value = obj as PropBrush;
            if (null == value)
                return 1;

            if (BrushesEquals(value.SelectedBrush)) 
                return 0;

            return 1;
        }

        #endregion

        #region Dispose
        /// <summary>
        /// A repeated call returns at once. The brush reference is dropped only on explicit
        /// disposal, then the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {          
            if (_disposed) return;

            if (disposing)
            {
                m_Brush = null;
            }

            base.Dispose(disposing);

            _disposed = true;
        }
        #endregion
    }
}
