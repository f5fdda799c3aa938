using System;
using System.ComponentModel;
using System.Windows.Controls;
using Editors;
using ICSharpCode.AvalonEdit;

namespace FunctionLibrary
{
    public partial class FunctionLibraryView : Grid, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        //---------------------------------------------------------------------
        public void InitializeComponent()
        {
            if (isDirty)
                return;

            isDirty = true;

            m_oDockPanel = new DockPanel();
            Children.Add(m_oDockPanel);

            ScriptValidationResult = new TextBlock();
            DockPanel.SetDock(ScriptValidationResult, Dock.Top);
            m_oDockPanel.Children.Add(ScriptValidationResult);

            txtValidationResult = new TextBlock();
            DockPanel.SetDock(txtValidationResult, Dock.Top);
            m_oDockPanel.Children.Add(txtValidationResult);

            m_oFunctionCombo = new ComboBox();
            DockPanel.SetDock(m_oFunctionCombo, Dock.Top);
            m_oFunctionCombo.SelectionChanged += OnFunctionSelectionChanged;
            m_oDockPanel.Children.Add(m_oFunctionCombo);

            bValidationBorder = new Border();
            m_oDockPanel.Children.Add(bValidationBorder);

            textEditor = new TextEditor();
            bValidationBorder.Child = textEditor;
        }
    }
}
