using System;
using System.Windows;
using System.Windows.Input;
using ConfigSuite.Internationalization;

namespace WPFHelpers.Dialogs
{
    public partial class NameDialog : IDisposable
    {
        /// <summary>
        /// Nom de la entitat
        /// </summary>
        public string _name;

        /// <summary>
        /// Flag to detect redundant calls
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Constructor
        /// </summary>
        public NameDialog()
        {
            // Starts empty so the length check works before the binding ever writes a value.
            _name = "";
            InitializeComponent();

            ConfigurationHelper.SetWindowImage(this, "Suite");

            //Cojo el foco
            txtReturnedName.Focus();

            // Handled at window level in the tunnelling phase, so Enter and Escape act before the
            // focused text box receives them.
            PreviewKeyDown += NameDialog_PreviewKeyDown;
        }

        /// <summary>
        /// Propiedad que devuelve el nombre
        /// </summary>
        public string ReturnedName { get => _name; set { _name = value; } }

        /// <summary>
        /// Mètode per assignar el nom predefinit
        /// </summary>
        /// <param name="txt"></param>
        public void setText(string txt)
        {
            txtReturnedName.Text = txt;
            // Selecting the preset name lets typing replace it at once.
            txtReturnedName.SelectAll();
        }

        /// <summary>
        /// Accepta el dialeg si el nom no és buit
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // This reads _name, not the text box, so it sees only what the binding has already
            // written.
            if (_name.Length == 0)
            {
                CustomMessageBox.Show(this, StringTable.ErrorEmptyName, Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // Setting DialogResult works only when the window was opened with ShowDialog;
                // otherwise WPF throws InvalidOperationException.
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Tanca el dialeg
        /// </summary>
        /// <param name="a">Object</param>
        /// <param name="b">RoutedEventArgs</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Mostra la finestra de diàleg i retorna el resultat
        /// </summary>
        /// <returns>True si s'ha acceptat el diàleg, false si no</returns>
        public bool AskName()
        {
            // A null dialog result, as when the window closes without DialogResult being set,
            // counts as not accepted.
            return MockHelper.Mock.notification.GenericShowDialog() ?? false;
        }

        /// <summary>
        /// Gestiona les tecles Enter i Escape
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void NameDialog_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                //Si s'ha premut Enter i el botó està habilitat
                if (btnOk.IsEnabled)
                {
                    // Moving focus off the text box first lets its binding write the typed text
                    // into ReturnedName before btnOk_Click checks _name.
                    btnOk.Focus();
                    btnOk_Click(sender, e);
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Escape)
            {
                btnCancel_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern
        /// </summary>
        /// <param name="disposing">Bool type</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing.
            if (_disposed)
                return;

            if (disposing)
            {
                _name = null;
            }
            
            _disposed = true;
        }
    }
}
