using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WPFHelpers.Controls.Videos
{
    /// <summary>
    /// Represents a video with its properties
    /// </summary>
    public partial class VideosItem:INotifyPropertyChanged,IDisposable,IEquatable<VideosItem>
    {
        private string path;
        private ImageSource source;
        private string text;
        private string title;
        private int height;
        private int width;
        private bool disposed;

        /// <summary>
        /// Constructor without params
        /// </summary>
        public VideosItem()
        {
            this.path = "";
            this.text = "";
            this.title = "";
        }

        /// <summary>
        /// Constructor with path of the file
        /// </summary>
        /// <param name="path">The path of the video file</param>
        public VideosItem(String path)
        {
            this.path = "";
            this.text = "";
            this.title = "";
            // Path is assigned only after the image has loaded.
            SetSourceVideo(path);
            this.path = path;
        }

        /// <summary>
        /// Gets the path of the video
        /// </summary>
        public string Path
        {
            get { return path; }
        }
        /// <summary>
        /// Gets or sets the source of the video
        /// </summary>
        public ImageSource SourceVideo
        {
            get { return source; }
            set
            {
                source = value;
                SetChanged("SourceVideo");
            }
        }
        /// <summary>
        /// Gets Details of the video
        /// Include Size and length
        /// </summary>
        public string Text
        {
            get
            {
                // Height comes before Width, so a height of 720, a width of 1280 and a size text
                // of "12345" give "720 x 1280\n12KB".
                return Height + " x " + Width + "\n" + Length;
            }
        }

        /// <summary>
        /// Gets the length of the video
        /// </summary>
        public string Length
        {

            get
            {
                // Length shows the stored size text with its last three characters dropped and
                // "KB" added, so "12345" reads "12KB". Text of three characters or fewer gets "B"
                // added, so "999" reads "999B".
                return (text.Length > 3) ?
                    text.Substring(0, text.Length - 3) + "KB" : text + "B";

            }
            set
            {
                text = value;
                // The change is raised as "Text" because Text embeds Length, and that is what
                // bound screens show.
                SetChanged("Text");
            }
        }
        /// <summary>
        /// Gets or sets the title of the video
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
                SetChanged("Title");
                SetChanged("Details");
            }
        }
    /// <summary>
    /// gets the details of the video
    /// Include name, size and length
    /// </summary>
        public string Details
        { get { return title + "\n" + Text; } }

        /// <summary>
        /// Gets or sets the Height of the video
        /// </summary>
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
                SetChanged("Height");
            }
        }

        /// <summary>
        /// Gets or sets the Width of the video
        /// </summary>
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
                SetChanged("Width");
            }
        }

        /// <summary>
        /// Updates the image source of the video
        /// </summary>
        /// <param name="c">The path of the video file</param>
        private void SetSourceVideo(string c)
        {
            SourceVideo = updateImage(c);
        }

        /// <summary>
        /// Updates the image source of the video
        /// </summary>
        /// <param name="path">The path of the video file</param>
        /// <returns></returns>
        public ImageSource updateImage(string path)
        {
            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            // This throws if the file is missing or cannot be opened, so the path constructor
            // fails too.
            bitmapImage.StreamSource = new FileStream(path, FileMode.Open, FileAccess.Read);
            // OnLoad decodes the whole image during EndInit, which lets the stream be disposed
            // right after without losing the picture.
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            // IgnoreImageCache makes the file be read again instead of reusing a cached bitmap for
            // the same URI.
            bitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            try
            {
                bitmapImage.UriSource = new Uri(System.IO.Path.GetFullPath(path));
                bitmapImage.EndInit();
            }
            finally
            {
                bitmapImage.StreamSource.Dispose();
            }
            return bitmapImage;
        }

        #region INotifyPropertyChanged Members


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sets the property changed
        /// </summary>
        /// <param name="p">The property name</param>
        protected void SetChanged(string p)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(p));

        }
        #endregion
        /// <summary>
        /// Event used by CollectionView to get the index of the item.
        /// Index is used to generate automation id of container, passed to default item template.           
        /// </summary>
        public event GetItemIndexHandler GetItemIndex;

        /// <summary>
        /// Gets the index of the item, used for the automation ids.
        /// </summary>
        public int ItemIndex
        {
            get
            {
                // With no handler registered, every item reports index 0 and so gets the same
                // automation ids.
                return GetItemIndex == null ? 0 : GetItemIndex(this);
            }
        }
        /// <summary>
        /// Registers GetItemIndexHandler
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterGetItemIndex(GetItemIndexHandler handler)
        {
            // A handler is never added twice: any registered handler with the same method is
            // removed before it is added again.
            if (GetItemIndex == null)
                GetItemIndex += handler;
            else
            {
                UnregisterGetItemIndex(handler);
                GetItemIndex += handler;
            }
        }
        /// <summary>
        /// Unregisters GetItemIndexHandler
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterGetItemIndex(GetItemIndexHandler handler)
        {
            if (GetItemIndex == null) return;
            Delegate[] invocationList = GetItemIndex.GetInvocationList();
            foreach (Delegate del in invocationList)
            {
                // Handlers are matched by method only, not target, so the same method registered
                // from different instances is removed together.
                if (del.Method == handler.Method)
                    GetItemIndex -= (GetItemIndexHandler)del;
            }

        }
        /// <summary>
        /// Automation id for ContentControl, which are parent of tileviews. 
        /// This principle is necessary due to the virtualized items and cannot be similar for each item.
        /// </summary>
        /// <returns>Automation id</returns>
        public string ContentControlAutomationId
        {
            get
            {
                return ItemIndex.ToString() + "contentControl";
            }
        }
        /// <summary>
        /// Automation id for Image object in TileView. 
        /// This principle is necessary due to the virtualized items and cannot be similar for each item.
        /// </summary>
        /// <returns>Automation id.</returns>
        public string ItemImageAutomationId
        {
            get
            {
                return ItemIndex.ToString() + "imgItem";
            }
        }

        /// <summary>
        /// Text used in TabItem header, when Item is moved to TabControl.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return ItemIndex.ToString() + "ImagesItem";
        }

        public bool Equals(VideosItem other)
        {
            if (other == null) return false;
            // Equality looks at title, height, width and size text only; the path and the image
            // are not compared.
            if (title.Equals(other.title) && Height.Equals(other.Height) && Width.Equals(other.Width) && text.Equals(other.text))
                return true;
            else
                return false;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Further calls after the first Dispose do nothing.
            if (disposed) return;

            if (disposing)
            {
                // Only references are dropped here, since the file stream was already closed when
                // the image loaded.
                source = null;
                text = null;
                title = null;
            }

            // Indicate that the instance has been disposed.
            disposed = true;

        }
        #endregion

    }
}
