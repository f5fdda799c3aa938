/*
 * Lets the user pick a file in a Windows Forms open dialog and shows its path in the txtFilePath
 * text box. The button handler turns FileExtensions into a dialog filter and writes the chosen
 * file into Path. The change callback for Path then copies the value into the text box, so setting
 * Path from code or a binding updates the box the same way.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace WPFHelpers.Controls
{
    /// <summary>
    /// Interaction logic for FileSelectorControl.xaml
    /// </summary>
    public partial class FileSelectorControl : UserControl
    {
        public static readonly DependencyProperty FileExtensionsProperty =
            DependencyProperty.Register(nameof(FileExtensions), typeof(string), typeof(FileSelectorControl),
                new PropertyMetadata(null));

        public string FileExtensions
        {
            get => (string)GetValue(FileExtensionsProperty);
            set => SetValue(FileExtensionsProperty, value);
        }

        public static readonly DependencyProperty FontSizeProperty =
            DependencyProperty.Register(nameof(FontSize), typeof(double), typeof(FileSelectorControl),
                new PropertyMetadata(OnFontSizePropertyChanged));

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register(nameof(Width), typeof(double), typeof(FileSelectorControl),
                new PropertyMetadata(double.NaN));

        public double Width
        {
            get => (double)GetValue(WidthProperty);
            set => SetValue(WidthProperty, value);
        }

        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register(nameof(Height), typeof(double), typeof(FileSelectorControl),
                new PropertyMetadata(double.NaN));

        public double Height
        {
            get => (double)GetValue(HeightProperty);
            set => SetValue(HeightProperty, value);
        }

        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register(nameof(Path), typeof(string), typeof(FileSelectorControl),
                new PropertyMetadata(OnPathPropertyChanged));

        public string Path
        {
            get => (string)GetValue(PathProperty);
            set => SetValue(PathProperty, value);
        }

        /// <summary>
        /// Runs on every change of Path, whether it comes from the dialog or a binding, so the text
        /// box always shows the current value.
        /// </summary>
        private static void OnPathPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FileSelectorControl)d).txtFilePath.Text = (string)e.NewValue;
        }

        /// <summary>
        /// Font size reaches only the text box, and only when the value changes.
        /// </summary>
        private static void OnFontSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FileSelectorControl)d).txtFilePath.FontSize = (double)e.NewValue;
        }

        public FileSelectorControl()
        {
            InitializeComponent();
        }

        private void BtnSelect_OnClick(object sender, RoutedEventArgs e)
        {
            string filter = "";

            // With no extensions set, the list becomes "*", giving the filter pattern "*.*;".
            string extensions = FileExtensions ?? "*";
            string[] exts = extensions.Split(',');

            // A list without commas splits into one piece, so semicolons are tried next; "pfx;cer"
            // then gives two entries, while a lone "pfx" stays one.
            if (exts == null || exts.Length <= 1)
                exts = extensions.Split(';');

            string exten = "";

            for (int i = 0; i < exts.Length; i++)
            {
                string ext = exts[i];

                // For "pfx,cer" this builds "*.pfx;*.cer;".
                exten += "*." + ext + ";";
            }
            // Dialog filters are label|pattern pairs, here "Certificate
            // (*.pfx;*.cer;)|*.pfx;*.cer;".
            filter = "Certificate (" + exten + ")|" + exten;

            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();

            dlg.Filter = filter;
            dlg.Title = "Select a File";

            // Cancelling leaves Path unchanged.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // Setting the dependency property fires OnPathPropertyChanged, which shows the name in
            // the text box.
            Path = dlg.FileName;
        }
    }
}
