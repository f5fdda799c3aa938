/*
 * Supplies two helpers for the partial DriverView: one builds the grid from the current document's
 * name, the other formats a tag label.
 */
using Editors;
using Editors.Controls;
using Editors.Properties;
using Kernel;
using Kernel.Helpers.Drivers;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DriverEditor.Objects.Properties;
using WPFHelpers.Controls;

namespace DriverEditor
{
    /// <summary>
    /// Lógica de interacción para DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        private void InitializeGridForDocument()
        {
            // m_oDocument must be set first, or reading Name throws.
            InitializeGrid(m_oDocument.Name);
        }

        private string FormatTagLabel(TagIntegrationItem item)
        {
            // Gives name:type@address, e.g. tag T1 of type Int at address 40001 becomes
            // T1:Int@40001.
            return item.TagName + ":" + item.TagType + "@" + GetCommValue(item, "Address");
        }
    }
}
