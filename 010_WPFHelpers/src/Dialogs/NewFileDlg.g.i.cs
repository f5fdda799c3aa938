namespace WPFHelpers.Dialogs {
    using System.Windows;
    using ConfigSuite.Internationalization;
    using Kernel.Helpers;

    /// <summary>
    /// NewFileDlg
    /// </summary>
    public partial class NewFileDlg : System.Windows.Window {

        public string NewDocName;
        
        private string path = "";
        
        private char[] ambiguousArray = new char[] {
                ' ',
                '<',
                '>',
                '?',
                '/',
                '\'',
                '"',
                ';',
                '.',
                '\\',
                '{',
                '}',
                '(',
                ')',
                ':',
                '-',

                '+',
                '=',
                '*',
                '$',
                '@',
                '^',
                '!',
                '#',
                '%',
                '¨',
                '&',
                '[',

                ']',
                ':',
                '~',
                '´',
                '`'};

        /// <summary>
        /// NewFileDlg Constructor
        /// </summary>
        public NewFileDlg(string name, string path) {
            this.InitializeComponent();
            this.Loaded += GotFocus_Method;
            this.tbName.Text = name;
            this.path = path;
        }
        
        private void GotFocus_Method(object sender, System.Windows.RoutedEventArgs e) {
            this.Loaded -= GotFocus_Method;
            this.tbName.Focus();
            this.tbName.SelectAll();
        }

        private bool CheckforObjects(string Name) {
            string desc = System.IO.Path.Combine(path, Name);
            if (System.IO.Directory.Exists(desc)) {
                return true;
            }
            else {
                if (System.IO.File.Exists(System.IO.Path.Combine(desc, Name + ".chnl"))) {
                    return true;
                }
            }
            return false;
        }
        
        private bool CheckText() {
            var reserved = new ReservedWords();

            string name = this.tbName.Text;
            string desc = "";

            if (!string.IsNullOrWhiteSpace(name) && CheckforObjects(name)) {
                desc = string.Format(ConfigSuite.Internationalization.StringTable.Duplicate_Name, name);
            }
            else {
                reserved.IsValid(name, false);

                if (string.IsNullOrWhiteSpace(name)) {
                    desc = ConfigSuite.Internationalization.StringTable.StringValidationRules_EmptyorNullString;
                }
                else if (name.IndexOfAny(ambiguousArray) > -1) {
                    desc = string.Format(ConfigSuite.Internationalization.StringTable.StudioTreeNode_NodeName_InvalidChar,
                        name);
                }
                else if ((reserved.Error == ReservedWordsErrors.KeyWords) ||
                         (reserved.Error == ReservedWordsErrors.SharpKeyWords)) {
                    desc = string.Format(ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord, name);
                }
                else if (reserved.Error == ReservedWordsErrors.ReservedFileNames) {
                    desc = string.Format(ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord_ReservedFileName, name);
                }
                else if (reserved.Error == ReservedWordsErrors.SharpCompilerReservedWords) {
                    desc = ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord_CompilerReserved;
                }
                else if (reserved.Error == ReservedWordsErrors.ServiceName) {
                    desc = string.Format(ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord_Service, name,
                        ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord_ServiceName);
                }
                else if (reserved.Error == ReservedWordsErrors.GraphicName) {
                    desc = string.Format(ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord_Service, name,
                        ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord_GraphicName);
                }
                else if (reserved.Error == ReservedWordsErrors.TriggerName) {
                    desc = string.Format(ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord_Service, name,
                        ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord_TriggerName);
                }
                else if (reserved.Error == ReservedWordsErrors.ObjectsName) {
                    desc = string.Format(
                        ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord_Object, name);
                }
                else if (reserved.Error == ReservedWordsErrors.InvalidDigitAsInitialChar) {
                    desc = ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord_InvalidDigitAsInitialChar;
                }
            }

            if (string.IsNullOrEmpty(desc)) {
                return true;
            }
            CustomMessageBox.Show(this, desc, ConfigSuite.Internationalization.StringTable.Error, MessageBoxButton.OK,
                MessageBoxImage.Error);
            return false;
        }

        private void BTNOkL_Click(object sender, System.Windows.RoutedEventArgs e) {
            if (!CheckText()) {
                return;
            }

            NewDocName = this.tbName.Text;
            this.DialogResult = true;
        }
        
        private void BTNOkC_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.DialogResult = false;
        }
    }
}
