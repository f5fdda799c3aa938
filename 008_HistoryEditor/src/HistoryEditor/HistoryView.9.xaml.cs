/*
 * Connects the history view to its markup. InitializeComponent loads the component resource into
 * this ScrollViewer. The style-connector callback attaches handlers to elements built from
 * templates or styles, which arrive with a numeric connection id. For id 12, a TagPicker, tag
 * validation and key-up events are routed to this view's handlers.
 */
using Editors;
using Editors.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

using ConfigSuite;
using Kernel;
using WPFHelpers;
using System.Windows.Controls.Primitives;


namespace HistoryEditor
{
    /// <summary>
    /// Логика взаимодействия для HistoryView.xaml
    /// </summary>
    public partial class HistoryView : ScrollViewer, IComponentConnector, IStyleConnector
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.5.0")]
        public void InitializeComponent()
        {
            if (contentLoaded) {
                return;
            }
            contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/HistoryEditor;V4.1.5.0;component/historyview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\HistoryView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.5.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            // Any id other than 12 falls through, and no handlers are attached for it.
            switch (connectionId)
            {
                case 12:
                    
                    #line 63 "..\..\HistoryView.xaml"
                    ((Editors.Controls.TagPicker)(target)).OnValidateTagEvent += new Editors.Controls.TagPicker.OnValidateTag(this.TagPicker_OnValidateTagEvent);
                    
                    #line default
                    #line hidden
                    
                    #line 64 "..\..\HistoryView.xaml"
                    ((Editors.Controls.TagPicker)(target)).PreviewKeyUp += new System.Windows.Input.KeyEventHandler(this.OnTagPickerKeyUp);
                    
                    #line default
                    #line hidden
                    break;
            }
        }
    }
}
