/*
 * Loads one image file into a WPF bitmap without keeping the file open, reads its pixel size and
 * byte length, and exposes them as bindable properties that raise change notifications. The
 * path-taking constructor runs updateFile, which calls updateImage and then sets SourceImage,
 * SourceImageGif for .gif paths, Title, Height, Width and Length, each setter notifying through
 * SetChanged. A load failure leaves a formatted message in Error instead of throwing. The item
 * stores no position: ItemIndex asks a registered GetItemIndex handler, and the automation ids and
 * ToString are built from that answer.
 */
namespace WPFHelpers.Controls.Images
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using ConfigSuite.Internationalization;

    /// <summary>
    /// Item im ImagesControl
    /// </summary>
    public partial class ImagesItem : INotifyPropertyChanged, IDisposable, IEquatable<ImagesItem>
    {
        /// <summary>
        ///     path
        /// </summary>
        private string? path;

        ///     source image
        private System.Windows.Media.ImageSource? sourceImage;

        //     file size
        private string? text;
        private string? title;
        private int height;
        private int width;
        private string? error;
        private Uri? sourceImageGif;
        private RepeatBehavior repeatBehaviorGif;
        // PropertyChanged

        private PropertyChangedEventHandler? propertyChanged;
        /// <summary>
        /// Backing list for the GetItemIndex event; ItemIndex invokes it, and when several handlers
        /// are attached the delegate call returns the last handler's result.
        /// </summary>
        private GetItemIndexHandler? getItemIndex;

        // IDisposable
        private bool disposedValue;

        /// <summary>
        /// Strings start empty rather than null so Equals can call title.Equals and text.Equals on
        /// an item that never loaded a file; size stays 0 x 0 and RepeatBehaviorGif starts at a
        /// zero duration.
        /// </summary>
        public ImagesItem()
        {
            this.text = "";
            this.path = string.Empty;
            this.title = string.Empty;
            repeatBehaviorGif = new RepeatBehavior(TimeSpan.Zero);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">path to file</param>
        public ImagesItem(string path)
        {
            this.text = "";
            this.path = string.Empty;
            this.title = string.Empty;
            repeatBehaviorGif = new RepeatBehavior(TimeSpan.Zero);
            // The field is set before updateFile because IsGif reads this.path, not the parameter,
            // to decide whether SourceImageGif is filled.
            this.path = path;
            // Nothing can be subscribed yet while the constructor runs, so the setters called from
            // here store values but notify no one.
            this.updateFile(path);
        }

        /// <summary>
        /// Path of this Image
        /// </summary>
        public string? Path
        {
            get
            {
                return this.path;
            }
        }

        /// <summary>
        /// Image, fully loaded
        /// </summary>
        public System.Windows.Media.ImageSource? SourceImage
        {
            get
            {
                return this.sourceImage;
            }

            set
            {
                this.sourceImage = value;
                this.SetChanged("SourceImage");
            }
        }

        /// <summary>
        /// Puts height first, then width, then Length on a second line: a 600 by 800 image of 52344
        /// bytes gives "600 x 800\n52KB".
        /// </summary>
        public string Text
        {
            get
            {
                return Height.ToString()+" x "+Width.ToString()+"\n"+Length;
            }
        }

        /// <summary>
        /// Text of Image, File size
        /// </summary>
        public string? Length
        {
            get
            {
                // Drops the last three digits instead of dividing, so the value truncates: "1999"
                // becomes "1KB", "999" stays "999B", and an empty text gives "B".
                if (text?.Length > 3)
                {
                    return this.text?.Substring(0, this.text.Length - 3) + "KB";
                }
                else
                {
                    return this.text + "B";
                }
            }

            set
            {
                // The raw byte count is stored as a string, and the notification is raised for
                // Text, the derived display string, rather than for Length.
                this.text = value;
                this.SetChanged("Text");
            }
        }

        public string? Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
                this.SetChanged("Title");
                // Details is built from the title, so bindings to it are told to refresh as well.
                this.SetChanged("Details");
            }
        }

        public string Details
        {
            get
            { 
                // Yields three lines: title, the size line and the length line from Text.
                return this.title + "\n" + this.Text; 
            }

        }

        public int Height
        {
            get
            {
                return this.height;
            }

            set
            {
                this.height = value;
                this.SetChanged("Height");
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }

            set
            {
                this.width = value;
                this.SetChanged("Width");
            }
        }

        public string? Error
        {
            get
            {
                return this.error;
            }
        }

        public bool IsGif
        {
            get
            {
                // Only the stored path's extension is checked, case-insensitively, so "a.Gif"
                // counts; the file contents are not examined.
                if (path != null)
                {
                    return path.ToUpperInvariant().EndsWith(".GIF");
                }
                return false;
            }
        }

        public Uri? SourceImageGif
        {
            get
            {
                return sourceImageGif;
            }
            set
            {
                this.sourceImageGif = value;
                this.SetChanged("SourceImageGif");
            }
        }

        public RepeatBehavior RepeatBehaviorGif
        {
            get
            {
                return repeatBehaviorGif;
            }
            set
            {
                this.repeatBehaviorGif = value;
                this.SetChanged("RepeatBehaviorGif");
            }
        }

        // ####################################################################
        // ##########################  functions  ############################
        #region functions

        /// <summary>
        /// Loads (updated) the file at path
        /// also sets Text and Image
        /// </summary>
        /// <param name="path">path to the file</param>
        private void updateFile(string path)
        {
            System.Drawing.Image image;
            BitmapImage bm;
            // Any exception from opening, decoding or measuring lands in the catch; properties
            // already assigned before the failure keep their values, e.g. if the System.Drawing
            // decode throws, SourceImage and SourceImageGif are set while Title and size stay
            // empty.
            try
            {
                // update image
                bm = this.updateImage(path);
                this.SourceImage = bm;
                if (IsGif)
                {
                    this.SourceImageGif = new Uri(path);
                }

                // set title, size and length
                image = new Bitmap(bm.UriSource.LocalPath);
                // FileInfo supplies the file name for Title and the byte count that Length turns
                // into a KB or B string; Height and Width come from the System.Drawing bitmap
                // decoded just above from the same local path that updateImage stored in
                // UriSource.
                FileInfo info = new FileInfo(bm.UriSource.LocalPath);
                Title = info.Name;
                Height = image.Height;
                Width = image.Width;
                this.Length = info.Length.ToString();
                image.Dispose();
            }
            catch
            {
                // The template from StringTable is formatted with the path as its only argument;
                // Error is assigned to the field directly, so no change notification is raised for
                // it.
                this.error = string.Format(StringTable.Image_Browser_Error_Int, path);
            }
        }

        /// <summary>
        /// Updates the Image.
        /// This a version with not file lock.
        /// </summary>
        /// <param name="path">path to file</param>
        /// <returns>new image</returns>
        public BitmapImage updateImage(string path)
        {
            // OnLoad caching makes EndInit decode every pixel at once, which is why the stream can
            // be disposed in the finally block without emptying the image and why the file stays
            // unlocked afterwards.
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            try
            {
                image.StreamSource = stream;
                image.CacheOption = BitmapCacheOption.OnLoad;
                // IgnoreImageCache forces a fresh decode instead of reusing a cached image for the
                // same URI, so reloading an edited file shows its new content.
                image.CreateOptions = BitmapCreateOptions.IgnoreImageCache;

                // UriSource is set as well so that updateFile can read the local path back from
                // the returned bitmap.
                image.UriSource = new Uri(path);
                image.EndInit();
            }
            finally
            {
                // Runs whether or not EndInit throws; an exception from the FileStream constructor
                // itself is thrown before the try and reaches the caller directly.
                stream.Dispose();
            }
            return image;
        }
        #endregion

        // ##################################################################
        // ######################  PropertyChanged  #########################
        #region PropertyChanged

        public event PropertyChangedEventHandler? PropertyChanged
        {
            // Reads the current list, builds the combined delegate and installs it with
            // CompareExchange only if the field still holds the list that was read; if another
            // thread changed it meanwhile, the loop retries with the value it found.
            add
            {
                PropertyChangedEventHandler? handler = this.propertyChanged;
                PropertyChangedEventHandler? assumedHandler;
                do
                {
                    assumedHandler = handler;
                    PropertyChangedEventHandler? newHandler = (PropertyChangedEventHandler)Delegate.Combine(assumedHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, assumedHandler);
                }
                while (handler != assumedHandler);
            }

            // Same retry loop with Delegate.Remove; removing a handler that is not attached leaves
            // the list as it was.
            remove
            {
                PropertyChangedEventHandler? handler = this.propertyChanged;
                PropertyChangedEventHandler? assumedHandler;
                do
                {
                    assumedHandler = handler;
                    PropertyChangedEventHandler? newHandler = (PropertyChangedEventHandler)Delegate.Remove(assumedHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, assumedHandler);
                }
                while (handler != assumedHandler);
            }
        }

        #nullable disable

        /// <summary>
        /// Sets changed of given Property
        /// </summary>
        /// <param name="p">Property</param>
        protected void SetChanged(string p)
        {
            // Handlers run synchronously on the calling thread before the setter returns.
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }

        #nullable enable

        #endregion

        // ####################################################################
        #region GetItemIndex

        public event GetItemIndexHandler? GetItemIndex
        {
            // The null-forgiving operators only quiet nullability warnings; on the first add the
            // field is null, which Delegate.Combine accepts.
            add
            {
                GetItemIndexHandler? handler = this.getItemIndex;
                GetItemIndexHandler assumedHandler;
                do
                {
                    assumedHandler = handler!;
                    GetItemIndexHandler newHandler = (GetItemIndexHandler)Delegate.Combine(assumedHandler, value)!;
                    handler = System.Threading.Interlocked.CompareExchange(ref this.getItemIndex, newHandler, assumedHandler);
                }
                while (handler != assumedHandler);
            }

            remove
            {
                GetItemIndexHandler? handler = this.getItemIndex;
                GetItemIndexHandler assumedHandler;
                do
                {
                    assumedHandler = handler!;
                    GetItemIndexHandler newHandler = (GetItemIndexHandler)Delegate.Remove(assumedHandler!, value)!;
                    handler = System.Threading.Interlocked.CompareExchange(ref this.getItemIndex, newHandler, assumedHandler);
                } 
                while (handler != assumedHandler);
            }
        }

        /// <summary>
        /// Computed on every read rather than cached, so ToString and the automation ids follow the
        /// item's current position; with no handler it is 0.
        /// </summary>
        public int ItemIndex
        {
            get
            {
                int result;
                if (this.getItemIndex != null)
                {
                    result = this.getItemIndex(this);
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }
        /// <summary>
        /// When handlers already exist, every one whose method matches the new handler's method is
        /// removed first, so registering the same method again, even on another target object,
        /// replaces the old registration instead of stacking it.
        /// </summary>
        public void RegisterGetItemIndex(GetItemIndexHandler handler)
        {
            bool flag = this.getItemIndex != null;
            if (flag)
            {
                this.UnregisterGetItemIndex(handler);
                this.GetItemIndex += handler;
            }
            else
            {
                this.GetItemIndex += handler;
            }
        }

        /// <summary>
        /// Iterates a snapshot from GetInvocationList, so removing entries inside the loop does not
        /// disturb it; matching compares Method only and ignores the delegate's target.
        /// </summary>
        public void UnregisterGetItemIndex(GetItemIndexHandler handler)
        {
            bool flag = this.getItemIndex == null;
            if (!flag)
            {
                Delegate[] invocations = this.getItemIndex!.GetInvocationList();
                for (int i = 0; i < invocations.Length; i++)
                {
                    Delegate d = invocations[i];
                    if (d.Method == handler.Method)
                    {
                        this.GetItemIndex -= (GetItemIndexHandler)d;
                    }
                }
            }
        }

        public string ContentControlAutomationId
        {
            get
            {
                // With ItemIndex 3 this gives "3contentControl", and the id below gives
                // "3imgItem".
                return this.ItemIndex.ToString() + "contentControl";
            }
        }

        public string ItemImageAutomationId
        {
            get
            {
                return this.ItemIndex.ToString() + "imgItem";
            }
        }

        /// <summary>
        /// Gets the ItemIndex.
        /// </summary>
        /// <returns>ItemIndex.ToString()+"ImagesItem".</returns>
        public override string ToString()
        {
            return this.ItemIndex.ToString() + "ImagesItem";
        }

        #endregion

        #region Vergleiche

        /// <summary>
        /// Compares title, height, width and the raw byte-count text, not the path, so two files
        /// with the same name, size and pixel dimensions in different folders are equal.
        /// </summary>
        public bool Equals(ImagesItem? other)
        {
            if (other != null && title!.Equals(other.title) && height.Equals(other.height)
                && width.Equals(other.width) && text!.Equals(other.text))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion


        #region Dispose
        /// <summary>
        /// disposedValue makes repeated calls do nothing; the fields are cleared directly, so no
        /// change notifications are raised.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (this.sourceImage != null)
                    {
                        this.sourceImage = null;
                    }

                    this.text = null;
                    this.title = null;
                }

                disposedValue = true;
            }
        }
        #endregion
    }
}
