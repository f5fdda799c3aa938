/*
 * Shows an image file in a window, with the frame and image both set to the given height and
 * width. GIF files are passed to XamlAnimatedGif to play in an endless loop; other files become a
 * bitmap that is fully read at load. Dispose closes any stream behind a bitmap source and drops
 * the image reference, and repeat calls do nothing.
 */
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using XamlAnimatedGif;

namespace ImagesEditor.Dialogs
{
    public partial class ThumbnailDlg : Window, INotifyPropertyChanged, System.IDisposable
    {
        public ThumbnailDlg(string source, int height, int width)
        {
            // If the file does not exist, InitializeComponent is never run, so the window stays
            // empty and imgThumbnail stays null.
            if (File.Exists(source))
            {
                InitializeComponent();

                border.Height = height;
                border.Width = width;

                // The extension is lower-cased first, so "photo.GIF" also takes the animated path.
                if (source.ToLower().EndsWith(".gif"))
                {
                    AnimationBehavior.SetSourceUri(imgThumbnail, new System.Uri(source));
                    AnimationBehavior.SetAutoStart(imgThumbnail, true);
                    AnimationBehavior.SetRepeatBehavior(imgThumbnail, RepeatBehavior.Forever);
                }
                else
                {
                    imgThumbnail.Source = BitmapFromUri(new System.Uri(source));
                }

                imgThumbnail.Height = height;
                imgThumbnail.Width = width;
                WPFHelpers.ConfigurationHelper.SetWindowImage(this, "Suite");
            }
        }

        public ImageSource BitmapFromUri(System.Uri source)
        {
            BitmapImage bitmap = new BitmapImage();

            bitmap.BeginInit();
            bitmap.UriSource = source;
            // OnLoad decodes the whole image during EndInit, so the file is not kept open once the
            // bitmap is built.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.EndInit();

            return bitmap;
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string p)
        {
            // With no subscribers the event is null, so raising it does nothing.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(p));
        }
        #endregion

        #region IDisposable Members
        private bool disposed;
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call skip all cleanup.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (imgThumbnail != null)
                    {
                        if (imgThumbnail.Source is BitmapImage)
                        {
                            if (((BitmapImage)imgThumbnail.Source).StreamSource != null)
                                ((BitmapImage)imgThumbnail.Source).StreamSource.Dispose();
                        }

                        imgThumbnail = null;
                    }
                }

                disposed = true;
            }
        }
        #endregion
    }
}
