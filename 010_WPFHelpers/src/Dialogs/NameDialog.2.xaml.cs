/*
 * Modal name-entry window: OK closes it with DialogResult true only when the stored name is
 * non-empty, while Cancel or Escape closes it with false. Callers read the result through
 * ReturnedName, which wraps the public _name field, whereas setText only fills and selects the
 * text box.
 */
using System;
using System.Windows;
using System.Windows.Input;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;

namespace WPFHelpers.Dialogs
{
    public partial class NameDialog : Window, IDisposable
    {
        // Methods
        public NameDialog()
        {
            this.InitializeComponent();
            // As a tunnelling preview event, this handler sees Escape and Return on the window
            // before the focused text box gets them.
            base.PreviewKeyDown += new KeyEventHandler(this.HandleEsc);
            ConfigurationHelper.SetWindowImage(this, "Suite");
            // Starting empty keeps the Length check in btOK_Click from meeting null before any
            // name is assigned.
            this._name = "";
            this.txtReturnedName.Focus();
        }

        private void btCancel_Click(object sender, RoutedEventArgs e)
        {
            base.DialogResult = false;
            base.Close();
        }

        public bool AskName()
        {
            bool? flag = Mock.notification.GenericShowDialog();
            // A null dialog result counts as false, so only an explicit true reports success.
            return flag.GetValueOrDefault();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Setting the disposed flag makes repeat calls no-ops.
                    this._name = null;
                }
                this.disposed = true;
            }
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    this.btCancel_Click(sender, e);
                    // Marking the key handled stops it from routing on to the focused control.
                    e.Handled = true;
                    break;

                case Key.Return:
                    // Return does nothing while the OK button is disabled.
                    if (this.btnOk.IsEnabled)
                    {
                        this.btnOk.Focus();
                        this.btOK_Click(sender, e);
                        e.Handled = true;
                    }
                    break;
            }
        }

        private void btOK_Click(object sender, RoutedEventArgs e)
        {
            string title = this._name;
            // Validation reads _name, not the text box; an empty value shows an error and leaves
            // the window open.
            if (title.Length == 0)
            {
                CustomMessageBox.Show(this, ConfigSuite.Internationalization.StringTable.ErrorEmptyName, base.Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                base.DialogResult = true;
                base.Close();
            }
        }

        public void setText(string txt)
        {
            this.txtReturnedName.Text = txt;
            // Selecting all lets the first keystroke replace the preset text.
            this.txtReturnedName.SelectAll();
        }

        // Properties
        public string ReturnedName
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        // Fields
        public string _name;
        private bool disposed;
    }
}
