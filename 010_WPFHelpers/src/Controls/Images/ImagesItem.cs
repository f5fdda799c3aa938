/*
 * Wraps one image file on disk as a bindable list item for a WPF image browser. The path
 * constructor reads the file's name, size and pixel dimensions, and loads either an SVG drawing or
 * a bitmap into SourceImage; it also keeps a Uri for GIF animation. Setters raise PropertyChanged
 * for their own name and for the composed strings Text, DisplayTitle and Details that depend on
 * them. The item's position comes from whoever registers a GetItemIndexHandler, and that index
 * prefixes the automation ids and ToString.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace WPFHelpers.Controls.Images
{
    /// <summary>
    /// Equality uses the raw length string, title, height and width, but not the path, so two files
    /// with the same name, byte count and size compare equal.
    /// </summary>
    public class ImagesItem : INotifyPropertyChanged, IDisposable, IEquatable<ImagesItem>
    {
        private string path = "";
        private ImageSource source;
        private string length = "";
        private string title = "";
        private bool isModified = false;
        private bool isVisibleInImagesView = true;
        private int height;
        private int width;
        private string error;
        private Uri sourceGif;
        /// <summary>
        /// Starts as a RepeatBehavior with a zero-length duration until a caller assigns another
        /// value.
        /// </summary>
        private RepeatBehavior repeatGif = new RepeatBehavior(new TimeSpan(0));

        // This constructor allows serialization to work

        public ImagesItem()
        {
        }

        /// <summary>
        /// Any failure while reading the file is caught inside setImage, so construction never
        /// throws from it; check Error afterwards.
        /// </summary>
        public ImagesItem(string path)
        {
            this.path = path;

            setImage(path);
        }

        public string Path
        {
            get { return path; }
        }

        public ImageSource SourceImage
        {
            get { return source; }
            set { source = value; SetChanged("SourceImage"); }
        }

        public string Text
        {
            // Gives height first, then width, and the formatted size on a second line, e.g. "480 x
            // 640\n12KB".
            get { return Height + " x " + Width + "\n" + Length; }
        }

        public string Length
        {
            get
            {
                // Truncates the byte count rather than dividing it: "12345" drops its last three
                // digits and becomes "12KB", while "999" stays "999B".
                if (length.Length > 3)
                    return length.Substring(0, length.Length - 3) + "KB";
                else
                    return length + "B";
            }
            // Only Text is raised here, because Length is shown to bindings through Text and
            // Details.
            set { length = value; SetChanged("Text"); }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                SetChanged("DisplayTitle");
                SetChanged("Text");
                SetChanged("Details");
            }
        }

        public bool IsModified
        {
            get
            {
                return isModified;
            }
            set
            {
                // The equality guard stops redundant notifications when the same value is assigned
                // again.
                if (isModified != value)
                {
                    isModified = value;
                    SetChanged("IsModified");
                    SetChanged("DisplayTitle");
                    SetChanged("Details");
                }
            }
        }

        public bool IsVisibleInImagesView
        {
            get
            {
                return isVisibleInImagesView;
            }
            set
            {
                if (isVisibleInImagesView != value)
                {
                    isVisibleInImagesView = value;
                    SetChanged("IsVisibleInImagesView");
                }
            }
        }

        public string DisplayTitle
        {
            get
            {
                // An unsaved item shows its title with a trailing asterisk, e.g. "photo.png*".
                if (IsModified == true)
                {
                    return title + "*";
                }
                else
                {
                    return title;
                }
            }
        }

        public string Details
        {
            get { return DisplayTitle + "\n" + Text; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; SetChanged("Height"); SetChanged("Text"); SetChanged("Details"); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; SetChanged("Width"); SetChanged("Text"); SetChanged("Details"); }
        }


        public string Error
        {
            get { return error; }
        }
        public bool IsGif
        {
            // Uppercasing makes the extension check case-insensitive, so "a.gif" and "A.GIF" both
            // count.
            get { return path != null && path.ToUpperInvariant().EndsWith(".GIF"); }
        }

        public Uri SourceImageGif
        {
            get
            {
                return sourceGif;
            }
            set
            {
                sourceGif = value;
                SetChanged("SourceImageGif");
            }
        }

        public RepeatBehavior RepeatBehaviorGif
        {
            get
            {
                return repeatGif;
            }
            set
            {
                repeatGif = value;
                SetChanged("RepeatBehaviorGif");
            }
        }


        private void setImage(string imagePath)
        {
            BitmapImage bitmapImage;
            System.Drawing.Image sizeBitmap;

            try
            {
                // Title and Length are set before any image decoding, so they keep their values
                // even when decoding later fails and the catch runs.
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(imagePath);

                Title = fileInfo.Name;

                Length = fileInfo.Length.ToString();

                // SVG files go through SharpVectors and become a frozen DrawingImage; every other
                // extension goes through the bitmap path below.
                if (imagePath.EndsWith(".svg", StringComparison.OrdinalIgnoreCase))
                {
                    var readerSettings = new SharpVectors.Renderers.Wpf.WpfDrawingSettings
                    {
                        IncludeRuntime = true
                    };

                    var reader = new SharpVectors.Converters.FileSvgReader(readerSettings);
                    var drawing = reader.Read(new Uri(imagePath, UriKind.Absolute));

                    // The Bounds read throws on an unexpected result, so any bad
                    // SVG ends in the catch below.
                    var group      = drawing;
                    var drawingImg = new DrawingImage(group);
                    // Freezing makes the DrawingImage read-only, which lets it be used from
                    // threads other than the one that created it.
                    drawingImg.Freeze();

                    SourceImage = drawingImg;

                    // Populate pixel dimensions from the drawing's bounds.
                    var bounds = group.Bounds;
                    // The casts truncate fractional bounds, so a drawing 99.7 units wide reports a
                    // Width of 99.
                    Width  = (int)bounds.Width;
                    Height = (int)bounds.Height;
                }
                else
                {
                    bitmapImage = updateImage(imagePath);
                    SourceImage = bitmapImage;

                    if (IsGif)
                    {
                        SourceImageGif = new Uri(imagePath);
                    }

                    // Dimensions come from a second, System.Drawing read of the file, found
                    // through the UriSource that updateImage stores on the bitmap.
                    sizeBitmap = new System.Drawing.Bitmap(bitmapImage.UriSource.LocalPath);
                    Height = sizeBitmap.Height;
                    Width = sizeBitmap.Width;

                    sizeBitmap.Dispose();
                }
            }
            catch
            {
                // The localized message template gets the failing path inserted; Height and Width
                // keep whatever was set before the exception, 0 if nothing was set.
                error = String.Format(ConfigSuite.Internationalization.StringTable.Image_Browser_Error_Int, imagePath);
            }
        }

        public BitmapImage updateImage(string path)
        {
            BitmapImage s = new BitmapImage();
            s.BeginInit();
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            s.StreamSource = fs;
            // OnLoad decodes all pixels during EndInit, which is why the stream can be disposed in
            // the finally block without leaving the returned bitmap empty.
            s.CacheOption = BitmapCacheOption.OnLoad;
            // IgnoreImageCache stops WPF from returning a previously cached image for the same
            // Uri, so an edited file is read again.
            s.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            try
            {
                s.UriSource = new Uri(path);
                s.EndInit();
            }
            finally
            {
                // The finally block releases the file handle even when EndInit throws on a corrupt
                // file, and the exception still reaches the caller.
                fs.Dispose();
            }

            return s;
        }


        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string p)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(p));
        }

        private GetItemIndexHandler _getItemIndex;
        public event GetItemIndexHandler GetItemIndex
        {
            add
            {
                GetItemIndexHandler currentHandler;
                GetItemIndexHandler priorHandler;

                do
                {
                    currentHandler = _getItemIndex;
                    // This lock-free loop combines the delegates and swaps them in only if the
                    // field still holds the value just read; if another thread changed it in
                    // between, it reads again and retries.
                    priorHandler = System.Threading.Interlocked.CompareExchange(ref _getItemIndex, currentHandler + value, currentHandler);
                }
                while (currentHandler != priorHandler);
            }
            remove
            {
                GetItemIndexHandler currentHandler;
                GetItemIndexHandler priorHandler;

                do
                {
                    currentHandler = _getItemIndex;
                    // Same compare-and-swap retry as add, but removing the handler from the
                    // combined delegate.
                    priorHandler = System.Threading.Interlocked.CompareExchange(ref _getItemIndex, currentHandler - value, currentHandler);
                }
                while (currentHandler != priorHandler);
            }
        }

        public int ItemIndex
        {
            get
            {
                int n = 0;

                if (_getItemIndex != null)
                {
                    // With several handlers attached, invoking the multicast delegate returns only
                    // the last handler's result; with none, the index is 0.
                    n = _getItemIndex(this);
                }

                return n;
            }
        }

        public void RegisterGetItemIndex(GetItemIndexHandler handler)
        {
            if (_getItemIndex != null)
            {
                // Any existing delegate whose method matches is removed first, so registering the
                // same method again replaces it instead of adding a second entry.
                UnregisterGetItemIndex(handler);
            }

            GetItemIndex += handler;
        }

        public void UnregisterGetItemIndex(GetItemIndexHandler handler)
        {
            if (_getItemIndex != null)
            {
                Delegate[] Delegates = _getItemIndex.GetInvocationList();

                for (int i = 0; i < Delegates.Length; i++)
                {
                    Delegate CurrentDelegate = Delegates[i];

                    // Matching is by method only, not target, so handlers that call the same
                    // method on different objects are all removed together.
                    if (CurrentDelegate.Method == handler.Method)
                    {
                        GetItemIndex -= (GetItemIndexHandler)CurrentDelegate;
                    }
                }
            }
        }

        public string ContentControlAutomationId
        {
            get
            {
                // Ids are built from the current index each time they are read, e.g. index 3 gives
                // "3contentControl", so they change when the item moves.
                return ItemIndex + "contentControl";
            }
        }

        public string ItemImageAutomationId
        {
            get
            {
                return ItemIndex + "imgItem";
            }
        }

        public override string ToString()
        {
            // Use this string in all your automations
            return ItemIndex + "ImagesItem";
        }

        public delegate int GetItemIndexHandler(ImagesItem properties);


        public bool Equals(ImagesItem other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                // String.Equals is called on this item's fields, so after Dispose has set title
                // and length to null this comparison throws instead of returning false.
                if (this.length.Equals(other.length) && this.title.Equals(other.title) && this.height.Equals(other.height) && this.width.Equals(other.width))
                {
                    return true;
                }
            }

            return false;
        }

        #region IDisposable Support                        // Applying some cleanup means IDisposable support

        private bool disposed = false;

        public void Dispose()                               // Public interface to dispose. Only run once
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag turns every call after the first into a no-op.
            if (!disposed)
            {
                if (disposing)
                {
                    if (source != null)                     // First, what needs disposing, dispose
                    {
                        // Releasing the reference lets the image be collected once nothing else
                        // holds it; no other resource is released here.
                        source = null;
                    }

                    title = null;                           // Then, we set all the references to null
                    length = null;
                }

                disposed = true;
            }
        }


        #endregion
    }
}
