/*
 * Loads a XAML symbol file, renders it into a bitmap and exposes the result and its metadata as
 * bindable properties. The constructor parses and renders the file before setting Category, Path
 * and FileName; if loading throws, Error is true and SourceImage stays null. Property setters
 * raise PropertyChanged so bound views refresh.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;

namespace WPFHelpers.Controls.Symbol_Library
{
    public class SymbolItem : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        private RenderTargetBitmap _sourceImage;
        private int _height;
        private int _width;
        private string _length = "";
        private string _title = "";

        public SymbolItem(string path, string category)
        {
            if (!readImageFromFile(path))
            {
                Error = true;
            }
            Category = category;
            Path = path;
            FileName = System.IO.Path.GetFileName(path);
        }

        public string Path { get; } = "";
        public string FileName { get; } = "";
        public string Category { get; } = "";
        public bool Error { get; } = false;

        public RenderTargetBitmap SourceImage
        {
            get => _sourceImage;
            set
            {
                _sourceImage = value;
                SetChanged(nameof(SourceImage));
            }
        }

        public int Height
        {
            get => _height;
            set
            {
                _height = value;
                SetChanged(nameof(Height));
            }
        }

        public int Width
        {
            get => _width;
            set
            {
                _width = value;
                SetChanged(nameof(Width));
            }
        }

        public string Length
        {
            get
            {
                // Drops the last three characters of the stored string, so "12345" reads as "12KB"
                // and "512" as "512B"; this truncates rather than rounds.
                if (_length.Length > 3)
                {
                    return _length.Substring(0, _length.Length - 3) + "KB";
                }
                return _length + "B";
            }
            set
            {
                _length = value;
                SetChanged(nameof(Length));
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                SetChanged(nameof(Title));
            }
        }

        bool readImageFromFile(string fileName)
        {
            try
            {
                // Set before parsing, so both sizes are 90 and their change events fire even when
                // loading later fails.
                Height = 90;
                Width = 90;

                using XmlReader r = XmlReader.Create(fileName);
                FrameworkElement fe = (FrameworkElement)XamlReader.Load(r);
                // A root element without a ToolTip throws here and is reported as a load failure.
                Title = fe.ToolTip.ToString();

                // Measure and Arrange give the off-screen element a layout so Render has
                // positioned visuals to draw.
                fe.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                fe.Arrange(new Rect(fe.DesiredSize));
                fe.UpdateLayout();

                // The bitmap size comes from the element's declared Width and Height, not its
                // measured size, at 96 DPI.
                RenderTargetBitmap bd = new RenderTargetBitmap((int)fe.Width, (int)fe.Height, 96, 96, PixelFormats.Pbgra32);
                bd.Render(fe);
                // Writes the field directly, so no SourceImage change event is raised during
                // construction.
                _sourceImage = bd;
                r.Dispose();
                return true;
            }
            catch (Exception)
            {
                // Any exception from reading, parsing or rendering becomes false, which the
                // constructor turns into Error.
                return false;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string p)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(p));
        }

        bool disposedValue;

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing; disposing only releases the bitmap
            // reference.
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (_sourceImage is not null)
                    {
                        _sourceImage = null;
                    }
                }
                disposedValue = true;
            }
        }
    }
}
