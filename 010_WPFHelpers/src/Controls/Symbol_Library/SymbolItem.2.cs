/*
 * Loads a XAML file as a symbol entry: the constructor parses and renders the file into a bitmap,
 * then records its path, file name and category. Properties with setters raise change
 * notifications through SetChanged, so a bound view updates when the image, size, byte-count text
 * or title changes. Subscribing to the change event uses a lock-free compare-and-swap loop.
 * Disposing drops the rendered bitmap reference once.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;

namespace WPFHelpers.Controls.Symbol_Library
{
    public class SymbolItem : INotifyPropertyChanged, IDisposable
    {
        public SymbolItem(string path, string category)
        {

            // Fields start empty so they are non-null while Init runs; Init runs before path, name
            // and category are assigned, so those are still empty during loading.
            this.path = "";
            this.name = "";
            this.description = "";
            this.sizeAsText = "";
            title = "";
            Init(path);
            this.path = path;
            // Keeps only the last path segment with its extension, e.g. a path ending in
            // arrow.xaml gives arrow.xaml.
            name = System.IO.Path.GetFileName(path);
            description = category;
        }

        public string Path
        {
            get
            {
                return path;
            }
        }

        public string FileName
        {
            get
            {
                return name;
            }
        }

        public string Category
        {
            get
            {
                return description;
            }
        }

        public RenderTargetBitmap? SourceImage
        {
            get
            {
                return sourceImage;
            }
            set
            {
                sourceImage = value;
                SetChanged("SourceImage");
            }
        }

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

        public string Length
        {
            get
            {

                // Drops the last three characters to show thousands: "12345" becomes "12KB", while
                // "512", with three or fewer characters, becomes "512B".
                if (sizeAsText.Length > 3)
                {
                    return sizeAsText[..^3] + "KB";
                }
                return sizeAsText + "B";
            }
            set
            {
                sizeAsText = value;
                SetChanged("Length");
            }
        }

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
            }
        }

        /// <summary>
        /// Parses the file as XAML, takes the root's ToolTip as Title and renders the root into a
        /// bitmap; any exception is caught, and whatever was set before it, such as the 90 by 90
        /// size, stays.
        /// </summary>
        private void Init(string p)
        {
            try
            {
                Height = 90;
                Width = 90;
                {
                    using XmlReader reader = XmlReader.Create(p);
                    // The root must be a FrameworkElement, or the cast throws and the catch leaves
                    // the item without an image.
                    FrameworkElement page = (FrameworkElement)XamlReader.Load(reader);

                    Title = page.ToolTip.ToString();
                    // Measuring with unbounded space yields the element's natural size; arranging
                    // at that size and calling UpdateLayout completes layout so Render draws the
                    // laid-out visual.
                    page.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    page.Arrange(new Rect(page.DesiredSize));
                    page.UpdateLayout();
                    // Pixel size comes from the element's own Width and Height. The DPI arguments
                    // are 96 by 96, matching device-independent units.
                    RenderTargetBitmap Bitmap = new RenderTargetBitmap((int)page!.Width, (int)page!.Height,
                    96, 96, PixelFormats.Pbgra32);
                    Bitmap.Render(page);
                    // Assigns the field directly, so no SourceImage change notification is raised.
                    sourceImage = Bitmap;
                    reader.Dispose();
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each subscription swaps in a new combined delegate with Interlocked.CompareExchange; if
        /// another thread changed the field between the read and the swap, the loop retries with
        /// the value it found.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged
        {

            add
            {

                PropertyChangedEventHandler handler = propertyChanged;
                PropertyChangedEventHandler cur;
                do
                {
                    cur = handler;
                    PropertyChangedEventHandler next = (PropertyChangedEventHandler)Delegate.Combine(cur, value);
                    handler = Interlocked.CompareExchange(ref propertyChanged, next, cur);
                }
                while (handler != cur);
            }
            remove
            {

                PropertyChangedEventHandler handler = propertyChanged;
                PropertyChangedEventHandler cur;
                do
                {
                    cur = handler;
                    PropertyChangedEventHandler next = (PropertyChangedEventHandler)Delegate.Remove(cur, value);
                    handler = Interlocked.CompareExchange(ref propertyChanged, next, cur);
                }
                while (handler != cur);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given property name, and does nothing when there are no
        /// subscribers.
        /// </summary>
        protected void SetChanged(string p)
        {
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes every Dispose call after the first do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (this.sourceImage != null)
                    {
                        this.sourceImage = null;
                    }
                }

                disposedValue = true;

            }
        }
        private string path;
        private string name;
        private string description;
        private RenderTargetBitmap? sourceImage;
        private int height;
        private int width;
        private string sizeAsText;

        private string title;

        private PropertyChangedEventHandler? propertyChanged;
        private bool disposedValue;
    }
}
