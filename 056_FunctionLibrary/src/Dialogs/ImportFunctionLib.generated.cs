using System.Windows;

namespace FunctionLibrary.Dialogs
{
    public partial class ImportFunctionLib : Window, System.Windows.Markup.IComponentConnector
    {
        internal WPFHelpers.Controls.ComboView oComboView;
        private bool _contentLoaded;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.1.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/FunctionLibrary;V4.1.2.1;component/dialogs/importfunctionlib.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.1.0")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            this.oComboView = ((WPFHelpers.Controls.ComboView)(target));
        }
    }
}
