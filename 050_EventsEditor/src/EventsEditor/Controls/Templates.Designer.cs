#pragma warning disable 1591

namespace EventsEditor.Controls {
    
    
    /// <summary>
    /// Templates
    /// </summary>
    public partial class Templates : global::System.Windows.ResourceDictionary, 
        global::System.Windows.Markup.IComponentConnector, global::System.Windows.Markup.IStyleConnector {
        
        private bool _contentLoaded;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.1.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            global::System.Uri resourceLocater = new global::System.Uri("/EventsEditor;V4.1.2.1;component/controls/templates.xaml", global::System.UriKind.Relative);
            
            #line 1 "..\..\..\controls\templates.xaml"
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.1.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            this._contentLoaded = true;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.1.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 71 "..\..\..\controls\templates.xaml"
            ((global::System.Windows.Controls.Expander)(target)).IsEnabledChanged += new global::System.Windows.DependencyPropertyChangedEventHandler(this.YesOrNoCheckBox_Loaded);
            
            #line default
            #line hidden
            return;
            case 2:
            
            #line 88 "..\..\..\controls\templates.xaml"
            ((Microsoft.Windows.Controls.DateTimePicker)(target)).Loaded += new global::System.Windows.RoutedEventHandler(this.DatePicker_Loaded);
            
            #line default
            #line hidden
            return;
            case 3:
            
            #line 97 "..\..\..\controls\templates.xaml"
            ((global::WPFHelpers.Controls.PhiTextBox)(target)).PreviewMouseDown += new global::System.Windows.Input.MouseButtonEventHandler(this.DatePicker_PreviewMouseDown);
            
            #line default
            #line hidden
            return;
            case 4:
            
            #line 119 "..\..\..\controls\templates.xaml"
            ((global::System.Windows.Controls.Button)(target)).PreviewMouseDown += new global::System.Windows.Input.MouseButtonEventHandler(this.MultiComboBox_PreviewMouseDown);
            
            #line default
            #line hidden
            return;
            }
        }
    }
}

#pragma warning restore 1591
