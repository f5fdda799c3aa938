/*
 * A file picker control: a button opens a Windows Forms open-file dialog filtered by the
 * FileExtensions list, and the chosen file becomes Path. Changes to the Path and FontSize
 * dependency properties are copied into the txtFilePath text box by static change callbacks. So a
 * file picked in the dialog and a value bound from outside both show up in the text box.
 */
using System;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using System.Windows.Shapes;
using WPFHelpers.Utils;

namespace WPFHelpers.Controls
{
    /// <summary>
    /// Interaction logic for FileSelectorControl.xaml
    /// </summary>
    public partial class FileSelectorControl : UserControl
    {
        /// <summary>
        /// There is no default value, so FileExtensions may be null; the click handler then treats
        /// it as "*".
        /// </summary>
        public static readonly DependencyProperty FileExtensionsProperty = DependencyProperty.Register("FileExtensions", typeof(string), typeof(FileSelectorControl));
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.Register("FontSize", typeof(double), typeof(FileSelectorControl), new PropertyMetadata(new PropertyChangedCallback(FontSizePropertyChanged)));
        /// <summary>
        /// Width and Height default to NaN and are only stored here; no callback passes them to an
        /// inner element.
        /// </summary>
        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(FileSelectorControl), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty HeightProperty = DependencyProperty.Register("Height", typeof(double), typeof(FileSelectorControl), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty PathProperty = DependencyProperty.Register("Path", typeof(string), typeof(FileSelectorControl), new PropertyMetadata(new PropertyChangedCallback(PathPropertyChanged)));

        public string FileExtensions
        {
            get
            {
                return (string) GetValue(FileExtensionsProperty); 
            }
            set 
            { 
                SetValue(FileExtensionsProperty, value); 
            }
        }

        public double FontSize
        {
            get
            {
                return (double)GetValue(FontSizeProperty);
            }
            set
            {
                SetValue(FontSizeProperty, value);
            }
        }

        public double Height
        {
            get
            {
                return (double)GetValue(HeightProperty);
            }
            set
            {
                SetValue(HeightProperty, value);
            }
        }

        public double Width
        {
            get
            {
                return (double)GetValue(WidthProperty);
            }
            set
            {
                SetValue(WidthProperty, value);
            }
        }

        public string Path
        {
            get
            {
                return (string) GetValue(PathProperty);
            }
            set
            {
                SetValue(PathProperty, value);
            }
        }

        /// <summary>
        /// WPF calls this only when the effective value changes, so setting the same path again
        /// does not rewrite the text box.
        /// </summary>
        private static void PathPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FileSelectorControl) d).txtFilePath.Text = (string) e.NewValue;
        }

        /// <summary>
        /// The new size is cast to double because FontSizeProperty is registered with that type.
        /// </summary>
        private static void FontSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FileSelectorControl)d).txtFilePath.FontSize = (double) e.NewValue;
        }

        public FileSelectorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the dialog filter from FileExtensions, shows the dialog modally, and writes the
        /// chosen file name to Path.
        /// </summary>
        private void btnSelectFile_Click(object sender, RoutedEventArgs e)
        {
            String MyFilters = "";
            string[] Extensions;
            string Filters;
            System.Windows.Forms.OpenFileDialog OpenDialog;

            // Commas are tried first, so "pem,crt" gives two entries.
            Extensions = (FileExtensions ?? "*").Split(',');
            // A single entry means no comma was found, so the list is split again on semicolons.
            // For example, "pem;crt" also gives two entries.
            if (Extensions == null || Extensions.Length <= 1)
            {
                Extensions = (FileExtensions ?? "*").Split(";");
            }

            Filters = "";
            // Each entry becomes a pattern ending in a semicolon. For example, "pem" and "crt"
            // give "*.pem;*.crt;", and a null list gives "*.*;".
            foreach (string ext in Extensions)
            {
                Filters = Filters + "*." + ext + ";";
            }

            // The filter takes the form "label|patterns", and the same pattern list appears in
            // both parts.
            MyFilters = "Certificate (" + Filters + ")|" + Filters;

            OpenDialog = new System.Windows.Forms.OpenFileDialog();
            OpenDialog.Filter = MyFilters;
            OpenDialog.Title = "Select a File";

            // Path changes only on OK. A cancelled dialog leaves the current path and text box as
            // they were.
            if(OpenDialog.ShowDialog()== System.Windows.Forms.DialogResult.OK)
            {
                this.Path = OpenDialog.FileName;
            }
        }
    }
}
