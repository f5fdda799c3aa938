/*
 * Describes one image element of a report as a serializable property container, and builds or
 * drives the WPF Image control that displays it. Three child objects carry its settings: a stretch
 * combo, a source-file browser and a size. Their change notifications are routed through
 * SetNotificationChanges into ProcessPropertyChanged, which pushes each edit onto the attached
 * control. The Image getter builds a control from the stored settings. The Image-taking
 * constructor and Update copy the state of an existing control back into the settings. Dispose
 * releases the children and then clears the attached control on its dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ConfigSuite.AttributeHelper;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Editors.PropertyObjects;
using Kernel;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Messages;

namespace ReportEditor.Objects
{
    /// <summary>
    /// The contract names fix the serialized element names, and KnownType lets the serializer
    /// accept a SolidColorBrush wherever a declared base type appears in the object graph.
    /// </summary>
    [DataContract(Name = "RImage", Namespace = "ReportEditor")]
    [KnownType(typeof(System.Windows.Media.SolidColorBrush))]
    public class RImage : AbstractPropertyContainer, System.ICloneable, Kernel.Helpers.ITooltip
    {

        #region Controls

        /// <summary>
        /// The element name also becomes the WPF control's Name; when it is empty the Image getter
        /// uses "unamedImage" instead.
        /// </summary>
        [DataMember(Name = "Name")]
        private string mName;

        #endregion

        #region Fields

        /// <summary>
        /// Index 0 maps to Stretch.Fill and any other index maps to Uniform, both in the Image
        /// getter and in ProcessPropertyChanged.
        /// </summary>
        [DataMember(Name = "Stretch")]
        private PropCombo mStretchType;

        /// <summary>
        /// An empty SourceFile means no file is chosen. Otherwise Path is the first location tried
        /// when loading the bitmap.
        /// </summary>
        [DataMember(Name = "Source")]
        private GBrowser mBitmapSource;

        /// <summary>
        /// Holds numeric _Width/_Height values plus tag expressions. A parsable, nonzero expression
        /// takes precedence over the numeric value.
        /// </summary>
        [DataMember(Name = "Size")]
        private GSize mSize;

        /// <summary>
        /// Not a data member, so after deserialization it stays null until the Image-taking
        /// constructor or Update attaches a control. ProcessPropertyChanged and ImageStretch write
        /// to this control.
        /// </summary>
        private System.Windows.Controls.Image mcontrol;

        /// <summary>
        /// Makes Dispose run its cleanup only once.
        /// </summary>
        private bool disposed = false;

        #endregion

        #region Properties

        [Browsable(false)]
        public string TooltipSourceFile
        {
            get
            {
				// With tooltips switched off in the project settings, null is returned so no
				// tooltip text is shown.
				if (!ProjectSettingsHandler.ShowTooltip)
				{
					return null;
				}
				return StringTable.PropertyGrid_Config_SourceFile;
            }
        }

        [Browsable(false)]
        public System.Windows.Controls.Image Image
        {
            get
            {
                // Returns the attached control when there is one. Otherwise a new control is built
                // on every call and is not stored in mcontrol.
                if (mcontrol != null)
                    return mcontrol;

                System.Windows.Controls.Image result = new System.Windows.Controls.Image();
                result.Name =
                    string.IsNullOrEmpty(mName) ? "unamedImage" : mName;
                if (mStretchType != null)
                {
                    // A missing combo also falls back to Fill.
                    if (mStretchType.SelectedIndex == 0)
                        result.Stretch = System.Windows.Media.Stretch.Fill;
                    else
                        result.Stretch = System.Windows.Media.Stretch.Uniform;
                }
                else
                    result.Stretch = System.Windows.Media.Stretch.Fill;

                if (mSize != null)
                {
                    double w = 0, h = 0;

                    // A failed TryParse leaves 0, so the numeric field is used instead. For
                    // example, with expression "abc" and _Height 150, h ends as 150; the
                    // expression "0" falls back the same way.
                    double.TryParse(mSize._HeightTag.Expression, out h);
                    double.TryParse(mSize._WidthTag.Expression, out w);

                    if (h == 0)
                        h = mSize._Height;
                    if (w == 0)
                        w = mSize._Width;

                    result.Height = h;
                    result.Width = w;
                }
                else
                {
                    // Without a size, a 200 by 200 default is created and its expressions are
                    // written too, so later parses yield the same numbers.
                    mSize = new GSize();
                    mSize._Height = result.Height = 200.0;
                    mSize._Width = result.Width = 200.0;
                    mSize._HeightTag.Expression = mSize._Height.ToString();
                    mSize._WidthTag.Expression = mSize._Width.ToString();
                }

                // Top-left alignment keeps the parent layout from centring or stretching the
                // control, so the explicit Width and Height apply.
                result.VerticalAlignment = VerticalAlignment.Top; 
                result.HorizontalAlignment = HorizontalAlignment.Left; 
                
                result.Tag = "Image";

                // UriSource may only be set between BeginInit and EndInit. EndInit runs only on
                // success, so a failed load returns a control with no Source.
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();

                if (mBitmapSource == null)
                    mBitmapSource = new GBrowser();

                bool failed = false;

                // Lookup order: the stored Path if the file exists, then the same file name under
                // Paths.ImagesPath, otherwise failure. An empty SourceFile shows the icon file
                // from the install path.
                if (!String.IsNullOrEmpty(mBitmapSource.SourceFile))
                {
                    if (File.Exists(mBitmapSource.Path))
                    {
                        try
                        {
                            // The Uri constructor throws on a malformed path; the catch turns that
                            // into a logged failure instead of an exception.
                            bitmapImage.UriSource = new Uri(mBitmapSource.Path);
                        }
                        catch
                        {
                            failed = true;
                        }

                    }
                    else
                    {
                        // Example: a missing "C:\old\logo.png" is retried as ImagesPath +
                        // "logo.png". Plain concatenation relies on ImagesPath ending in a
                        // separator.
                        String fileName = Path.GetFileName(mBitmapSource.Path);
                        String imagePath = Paths.ImagesPath + fileName;

                        if (File.Exists(imagePath))
                        {
                            try
                            {
                                bitmapImage.UriSource = new Uri(imagePath);
                            }
                            catch
                            {
                                failed = true;
                            }
                        }
                        else
                            failed = true;
                    }
                }
                else
                    bitmapImage.UriSource = new Uri(Paths.AppendInstallPath("Quamelin.ico"));

                // A failure is logged at Info level to the reports runtime log, naming only the
                // file, and the control is still returned.
                if (failed)
                {
                    String file = Path.GetFileName(mBitmapSource.Path);
                    String failMessage = String.Format(
                            StringTable.Report_Image_Error_Runtime, 
                            file);

                    Kernel.Helpers.RuntimeLogger.Log(
                        LogLevel.MessageSeverity.Info,
                        RuntimeSource.Reports,
                        failMessage);
                }
                else
                {
                    bitmapImage.EndInit();
                    result.Source = bitmapImage;
                }

                return result;
            }
        }

        [Browsable(false)]
        public string Name
        {
            get
            {
                return this.mName;
            }
            set
            {
                this.mName = value;
            }
        }

        [Browsable(false)]
        public System.Windows.Media.Stretch ImageStretch
        {
            get
            {
                // Reads and writes the attached control directly, so mcontrol must be set before
                // this is used.
                return mcontrol.Stretch;
            }
            set
            {
                this.mcontrol.Stretch = value;
            }
        }

        public RImage()
        {
            // Options are added in the order Fill then Uniform, which matches the index-to-stretch
            // mapping used elsewhere. Subscriptions are made last, once all three children exist.
            this.mName = "Image";
            this.mStretchType = new PropCombo();
            this.mBitmapSource = new GBrowser();
            this.mSize = new GSize();
            List<String> valueList = new List<String>();
            valueList.Add(StringTable.Bitmap_StretchType_Fill);
            valueList.Add(StringTable.Bitmap_StretchType_Uniform);
            this.mStretchType = new PropCombo();
            this.mStretchType.Options = valueList;
            mBitmapSource = new GBrowser();
            mSize = new GSize();
            SetNotificationChanges();
        }

        public RImage(System.Windows.Controls.Image img)
        {

            // Wraps an existing control. Its name, size, stretch and source are copied into the
            // settings, and the control itself is re-aligned to the top left.
            this.mStretchType = new PropCombo();  
            this.mBitmapSource = new GBrowser();
            this.mSize = new GSize();
            this.mcontrol = img;
            this.mName = img.Name;
            this.mSize._Width = img.Width;
            this.mSize._Height = img.Height;
            Size._WidthTag.Expression =  img.Width.ToString();
            Size._HeightTag.Expression = img.Height.ToString();
            // Size expressions are limited to numeric constants, matching the double.TryParse
            // reads of them.
            AcceptedSizeValues();

            List<String> valueList = new List<String>();
            valueList.Add(StringTable.Bitmap_StretchType_Fill);
            valueList.Add(StringTable.Bitmap_StretchType_Uniform);
            mStretchType.Options = valueList;

            if (img.Stretch == System.Windows.Media.Stretch.Fill)
            {
                mStretchType.SelectedIndex = 0; 
            }
            else
                mStretchType.SelectedIndex = 1;

            if (img.Source != null)
            {
                // Only the file-name part of the source URI is kept here, whereas Update keeps the
                // whole path.
                this.mBitmapSource.SourceFile = Path.GetFileName(img.Source.ToString());
                this.mBitmapSource.SrcEnabled = true;
            }

            img.VerticalAlignment = VerticalAlignment.Top;
            img.HorizontalAlignment = HorizontalAlignment.Left; 

            SetNotificationChanges();
        }

        public void Update(System.Windows.Controls.Image img)
        {

            // Re-attaches this element to another control and refreshes the settings from it,
            // using the same steps as the Image-taking constructor.
            this.mcontrol = img;
            this.mName = img.Name;

            this.Size._Width = img.Width;
            this.Size._Height = img.Height;
            this.Size._WidthTag.Expression = img.Width.ToString();
            this.Size._HeightTag.Expression = img.Height.ToString();
            AcceptedSizeValues();

            List<String> valueList = new List<String>();
            valueList.Add(StringTable.Bitmap_StretchType_Fill);
            valueList.Add(StringTable.Bitmap_StretchType_Uniform);
            mStretchType.Options = valueList;

            if (img.Stretch == System.Windows.Media.Stretch.Fill)
            {
                mStretchType.SelectedIndex = 0;
            }
            else
                mStretchType.SelectedIndex = 1;

            if (img.Source != null)
            {
                this.mBitmapSource.SourceFile = img.Source.ToString().Replace("file:///", "");
                this.mBitmapSource.SrcEnabled = true;
            }

            img.VerticalAlignment = VerticalAlignment.Top;
            img.HorizontalAlignment = HorizontalAlignment.Left;

            SetNotificationChanges();
        }

        public void AcceptedSizeValues()
        {
            // Width and height tags accept numeric constants only; string constants, double tag
            // identifiers and reserved words are turned off.
            mSize._HeightTag.AcceptNumericConstants = true;
            mSize._HeightTag.AcceptStringConstants = false;
            mSize._HeightTag.AcceptDoubleTagIdentifier = false;
            mSize._HeightTag.AcceptReservedWords = false;

            mSize._WidthTag.AcceptNumericConstants = true;
            mSize._WidthTag.AcceptStringConstants = false;
            mSize._WidthTag.AcceptDoubleTagIdentifier = false;
            mSize._WidthTag.AcceptReservedWords = false;
        }


        [AttributeDisplayName("BitmapProperty_Header")]
        [AttributeCategory("Category_Info")]
        [AttributeDescription("Description_SrcFile")]
        [Order(0)]
        [AttributeTooltip("PropertyGrid_Config_SourceFile")]
        public GBrowser Source
        {
            get
            {
                return this.mBitmapSource;
            }
            set
            {
                this.mBitmapSource = value;
            }
        }

        [AttributeDisplayName("DisplayName_Stretch")]
        [AttributeDescription("Description_Stretch")]
        [AttributeTooltip("PropertyGrid_Config_Stretch")]
        [Order(1)]
        [AttributeCategory("Category_Info")]
        public PropCombo Stretch
        {
            get
            {
                return this.mStretchType;
            }
            set
            {
                if (this.mStretchType == value)
                    return;
                this.mStretchType = value;
            }
        }

        [Microsoft.Windows.Controls.PropertyGrid.Attributes.ExpandableObject()]
        [AttributeCategory("Category_Info")]
        [AttributeDisplayName("DisplayName_Size")]
        [AttributeDescription("Description_Size")]
        [AttributeTooltip("PropertyGrid_Info_Size")]
        [Order(2)]
        [IsChildCategorized(false)]
        public GSize Size
        {
            get
            {
                return this.mSize;
            }
            set
            {
                this.mSize = value;
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Handles change notifications from all three children, branching on the property name.
        /// Every call ends by reporting the name through base.SetChanged.
        /// </summary>
        public void ProcessPropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SourceFile" && mcontrol != null)
            {
                // Fallback for a bad new path: the control's current source as a path, or the
                // install-path icon when the control has none.
                String file = mcontrol.Source != null
                    ? mcontrol.Source.ToString().Replace("file:///", "")
                    : Paths.AppendInstallPath("Quamelin.ico");

                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                if (String.IsNullOrEmpty(mBitmapSource.SourceFile))
                {
                    bitmapImage.UriSource = new Uri(Paths.AppendInstallPath("Quamelin.ico"));
                }
                else
                {
                    try
                    {
                        bitmapImage.UriSource = new Uri(mBitmapSource.Path);
                    }
                    catch
                    {
                        // If the new path cannot form a Uri, the previous image is reloaded, so
                        // the control keeps showing what it had.
                        bitmapImage.UriSource = new Uri(file);
                    }
                }
                bitmapImage.EndInit();
                mcontrol.Source = bitmapImage;
            }
            else if (e.PropertyName == "Expression" || e.PropertyName == "Width" || e.PropertyName == "Height")
            {
                // Size edits are clamped to the range 20 to 1200, so "5" gives 20 and "5000" gives
                // 1200. Text that does not parse is replaced by the control's current size. This
                // branch writes to mcontrol without a null check.
                double h = 0;
                double w = 0;

                if (double.TryParse(mSize._HeightTag.Expression, out h))
                {
                    if (h < 20)
                        h = 20;
                    else if (h > 1200)
                        h = 1200;

                    mcontrol.Height = h;
                }
                else
                {
                    mSize._HeightTag.Expression = mcontrol.Height.ToString();
                }

                if (double.TryParse(mSize._WidthTag.Expression, out w))
                {
                    if (w < 20)
                        w = 20;
                    else if (w > 1200)
                        w = 1200;

                    mcontrol.Width = w;
                }
                else
                {
                    mSize._WidthTag.Expression = mcontrol.Width.ToString();
                }
            }
            else if (e.PropertyName == "SelectedIndex")
            {
                // Keeps the control in step with the combo: index 0 gives Fill, any other index
                // gives Uniform.
                if (this.mStretchType.SelectedIndex == 0)
                    ImageStretch = System.Windows.Media.Stretch.Fill;
                else                
                    ImageStretch = System.Windows.Media.Stretch.Uniform;   

            }
            // Raised for every property name, including names none of the branches handle, so the
            // container's own listeners always see the change.
            base.SetChanged(e.PropertyName);
        }

        public void ProcessPropertyChanging(Object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            base.SetChanging(e.PropertyName);
        }

        public void SetNotificationChanges()
        {
			// The size gets SetNotificationChange before the handlers are subscribed. All three
			// children must be non-null here.
			mSize.SetNotificationChange();
			mSize.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(this.ProcessPropertyChanged));
			mSize.RegisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(this.ProcessPropertyChanging));
			mStretchType.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(this.ProcessPropertyChanged));
			mStretchType.RegisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(this.ProcessPropertyChanging));
			mBitmapSource.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(this.ProcessPropertyChanged));
			mBitmapSource.RegisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(this.ProcessPropertyChanging));

        }

        public void UnsetNotificationChanges()
        {
            // Passes delegates for the same handler methods that SetNotificationChanges
            // subscribed.
            mSize.UnregisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(this.ProcessPropertyChanged));
            mSize.UnregisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(this.ProcessPropertyChanging));
            mStretchType.UnregisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(this.ProcessPropertyChanged));
            mStretchType.UnregisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(this.ProcessPropertyChanging));
            mBitmapSource.UnregisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(this.ProcessPropertyChanged));
            mBitmapSource.UnregisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(this.ProcessPropertyChanging));

        }
		
		public void UpdateTooltip()
		{
			// Reports a change of "TooltipName" so listeners fetch the tooltip text again.
			base.SetChanged("TooltipName");
		}
		
		public override String getIndex()
		{
			// Returns the fixed page name for this kind of object.
			return "ReportImage.html";
		}
        #endregion

        #region IClonable

        public virtual object Clone()
        {
            // Creates the runtime type through its parameterless constructor, then replaces each
            // child with a clone. SelectedIndex is copied explicitly after the combo clone. The
            // attached control is not copied, so the clone has none.
            object image = System.Activator.CreateInstance(this.GetType());
            ((RImage)image).Stretch = this.mStretchType.Clone() as PropCombo;
            ((RImage)image).Stretch.SelectedIndex = this.mStretchType.SelectedIndex;
            ((RImage)image).Source = this.mBitmapSource.Clone() as GBrowser;
            ((RImage)image).Size = this.mSize.Clone() as GSize;
            ((RImage)image).Name = this.mName.Clone() as string;
            return image;
        }


        #endregion
        
        #region Dispose-Pattern

        protected override void Dispose(bool disposing)
        {
            // Children are disposed only when disposing is true. The size reference is cleared in
            // either case.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.mBitmapSource != null)
                    {
                        this.mBitmapSource.Dispose();
                        this.mBitmapSource = null;
                    }
                    if (this.mStretchType != null)
                    {
                        this.mStretchType.Dispose();
                        mStretchType = null;
                    }
                    if (this.mSize != null)
                        this.mSize.Dispose();
                }
                this.mSize = null;

                // The control is released through its dispatcher only while that thread is alive
                // and running. If not, mcontrol keeps its reference.
                if (mcontrol != null
                    && mcontrol.Dispatcher.Thread.IsAlive
                    && mcontrol.Dispatcher.Thread.ThreadState == System.Threading.ThreadState.Running)
                    mcontrol.Dispatcher.Invoke(() =>
                    {
                        if (mcontrol != null)
                        {
                            // Closes and disposes the bitmap's stream source unless it is an
                            // RStream; RStream sources are left open.
                            System.Windows.Media.Imaging.BitmapImage bmp = mcontrol.Source as System.Windows.Media.Imaging.BitmapImage;
                            if (bmp != null)
                                if (bmp.StreamSource != null)
                                    if (!(bmp.StreamSource is RStream))
                                    {
                                        bmp.StreamSource.Close();
                                        bmp.StreamSource.Dispose();
                                    }
                        }
                        mcontrol = null;
                    });

                mName = null;

                // Base cleanup runs after this class's own, and the flag is set last so a second
                // call does nothing.
                base.Dispose(disposing);
                this.disposed = true;
            }
        }
        #endregion
    }
}
