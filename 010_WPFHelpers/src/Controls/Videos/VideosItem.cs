/*
 * Holds one bindable video entry: its file path, a thumbnail image loaded from that path, and the
 * title, dimensions and size text shown beneath it, raising PropertyChanged so bindings refresh.
 * The item does not store its position; ItemIndex asks whatever handler the owner registered, and
 * the automation ids and ToString are built from that answer. Equality compares dimensions, title
 * and raw size text, and VideosItemComparer wraps it for collections. Dispose drops the image and
 * text references.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WPFHelpers.Controls.Videos
{
    public class VideosItem : INotifyPropertyChanged, IDisposable, IEquatable<VideosItem>
    {
        /// <summary>
        /// Empty strings keep Length, Details and Equals from dereferencing null on an item that
        /// has no file.
        /// </summary>
        public VideosItem()
        {
            Image_Source = "";
            length = "";
            title = "";
        }

        /// <summary>
        /// Loads the thumbnail immediately, so a missing or unreadable file throws from the
        /// constructor.
        /// </summary>
        public VideosItem(string path)
        {
            length = "";
            title = "";
            Image_Source = path;
            Set_Path(path);
        }

        public delegate int GetItemIndexHandler(VideosItem properties);

        public string Path { get { return Image_Source; } }

        public ImageSource SourceVideo
        {
            get { return _thumbnailImage; }
            set
            {
                _thumbnailImage = value;
                SetChanged("SourceVideo");
            }
        }

        #region Вид в под изображением
        /// <summary>
        /// Example: Height 1080, Width 1920 and raw size "2048000" give "1080 x 1920\n2048KB".
        /// </summary>
        public string Text { get { return Height + " x " + Width + "\n" + Length; } }

        public string Length
        {
            get
            {
                // Dropping the last three digits divides by 1000 and truncates: "123456" becomes
                // "123KB", while "512" stays "512B".
                if (length.Length > 3)
                {
                    return length.Substring(0, (length.Length - 3)) + "KB";
                }

                return length + "B";
            }

            // Only "Text" is announced here, not "Length" or "Details".
            set
            {
                length = value;
                SetChanged("Text");
            }
        }

        public string Title
        {
            get { return title; }

            set
            {
                title = value;
                SetChanged("Title");
                SetChanged("Details");
            }
        }

        public string Details { get { return title + "\n" + Text; } }

        /// <summary>
        /// Height is backed by the field named width, and Width by the field named height.
        /// </summary>
        public int Height
        {
            get { return width; }

            set
            {
                width = value;
                SetChanged("Height");
            }
        }

        public int Width
        {
            get { return height; }

            set
            {
                height = value;
                SetChanged("Width");
            }
        }

        private void Set_Path(string path)
        {
            SourceVideo = updateImage(path);
        }

        /// <summary>
        /// Loads image from file.
        /// </summary>
        /// <param name="path">path of image to load.</param>
        /// <returns>Loaded ImageSource.</returns>
        public ImageSource updateImage(string path)
        {
            // OnLoad caching decodes the pixels during EndInit, so the file stream can be closed
            // before the image is returned. IgnoreImageCache forces a fresh read instead of
            // reusing a cached copy for the same URI.
            BitmapImage bmp = new BitmapImage();
            bmp.BeginInit();
            using FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            bmp.StreamSource = stream;
            bmp.CacheOption = BitmapCacheOption.OnLoad;
            bmp.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            try
            {
                bmp.UriSource = new Uri(System.IO.Path.GetFullPath(path));
                bmp.EndInit();
            }
            finally
            {
                bmp.StreamSource.Dispose();
            }

            return bmp;
        }
        #endregion

        #region IDisposable&&INotifyPropertyChanged реализация

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string p)
        {
            PropertyChanged?.Invoke(this, new(p));
        }
        #endregion



        #region GetItemIndex Метод Делегат
        /// <summary>
        /// Событие запроса отправки индекса
        /// </summary>
        public event GetItemIndexHandler GetItemIndex;

        /// <summary>
        /// Индекс элемента
        /// </summary>
        public int ItemIndex => GetItemIndex != null ? GetItemIndex(this) : 0;

        public void RegisterGetItemIndex(GetItemIndexHandler handler)
        {
            // Any existing entry with the same method is removed before adding, so registering
            // twice leaves one copy.
            if (GetItemIndex == null)
            {
                GetItemIndex += handler;
            }
            else
            {
                UnregisterGetItemIndex(handler);
                GetItemIndex += handler;
            }
        }

        public void UnregisterGetItemIndex(GetItemIndexHandler handler)
        {
            if (GetItemIndex != null)
            {
                var invocationList = GetItemIndex.GetInvocationList();

                // The invocation list is a snapshot, so removing entries inside the loop does not
                // disturb the iteration. Matching is by Method only, so handlers with the same
                // method on different targets are all removed.
                for (int i = 0; i < invocationList.Length; i++)
                {
                    if (invocationList[i].Method == handler.Method)
                    {
                        GetItemIndex -= (GetItemIndexHandler)invocationList[i];
                    }
                }
            }
        }
        #endregion

        #region string AutomationId
        /// <summary>
        /// Example: index 3 gives "3contentControl" and "3imgItem".
        /// </summary>
        public string ContentControlAutomationId => ItemIndex + "contentControl";

        public string ItemImageAutomationId => ItemIndex + "imgItem";
        #endregion

        /// <summary>
        /// Возвращает индекс элемента
        /// </summary>
        public override string ToString() => ItemIndex + "ImagesItem";

        /// <summary>
        /// Сравнивает объекты и себя
        /// </summary>
        public bool Equals(VideosItem other)
        {
            // The path and thumbnail are ignored. Once this item is disposed its title is null, so
            // the title comparison throws.
            if (other == null) return false;
            if (width.Equals(other.width))
            {
                if (height.Equals(other.height))
                {
                    if (title.Equals(other.title))
                    {
                        if (length.Equals(other.length))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing after the first.
            if (disposed) return;

            if (disposing)
            {
                _thumbnailImage = null;

                length = null;

                title = null;
            }

            disposed = true;
        }

        private string Image_Source;
        private ImageSource _thumbnailImage;
        private string length;
        private string title;
        private int height;
        private int width;
        private bool disposed;
    }

    public class VideosItemComparer : System.Collections.Generic.IEqualityComparer<VideosItem>
    {
        public bool Equals(VideosItem imageA, VideosItem imageB) { return imageA.Equals(imageB) ? true : false; }

        /// <summary>
        /// VideosItem does not override GetHashCode here, so this hash comes from object.
        /// </summary>
        public int GetHashCode(VideosItem obj) { return obj.GetHashCode(); }
    }
}
