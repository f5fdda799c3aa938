using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using WPFHelpers;

namespace LanguageEditor.Dialogs
{
    /// <summary>
    /// Interaction logic for LanguageDlg.xaml
    /// </summary>
    public partial class LanguageDlg : Window
    {
        #region Public Fields

        /// <summary>
        /// The language description
        /// </summary>
        public string LanguageDescription;

        /// <summary>
        /// The language name
        /// </summary>
        public string LanguageName;

        #endregion Public Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageDlg" /> class.
        /// </summary>
        public LanguageDlg()
            : this("", "")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageDlg" /> class.
        /// </summary>
        /// <param name="langName">Name of the language.</param>
        /// <param name="langDesc">The language desc.</param>
        public LanguageDlg(string langName, string langDesc)
        {
            this.InitializeComponent();

            // Focus and selection wait for Loaded, since the text box cannot take keyboard focus
            // before the window is shown.
            this.Loaded += new RoutedEventHandler(this.LanguageDlg_Loaded);
            // The controls exist only after InitializeComponent, so the initial texts are set
            // here.
            this.txtName.Text = langName;
            this.txtDescription.Text = langDesc;
            ConfigurationHelper.SetWindowImage(this, "Suite");
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Handles the Loaded event of the LanguageDlg control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void LanguageDlg_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtName.Focus();
            this.txtName.SelectAll();
        }

        /// <summary>
        /// Handles the Click event of the OKButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // The public fields are filled only on confirmation; after Cancel or closing the
            // window they stay null.
            this.LanguageName = this.txtName.Text;
            this.LanguageDescription = this.txtDescription.Text;
            // Setting DialogResult works only when the dialog was opened with ShowDialog;
            // otherwise WPF throws.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the CancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Handles the KeyDown event of the txtName and txtDescription controls.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Enter:
                    {
                        // Enter confirms only without Shift, Ctrl or Alt held.
                        if (Keyboard.Modifiers == ModifierKeys.None)
                        {
                            // An empty name keeps the dialog open, but a name of only spaces still
                            // confirms.
                            if (this.txtName.Text.Length > 0)
                            {
                                // Null event args are passed because OKButton_Click never reads
                                // them.
                                this.OKButton_Click(sender, null);
                            }
                        }
                    }
                    break;
            }
        }

        #endregion Private Methods
    }
}
