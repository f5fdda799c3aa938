/*
 * A WPF window with no logic of its own; it only builds the layout declared in its XAML.
 */
using Kernel;
using Kernel.Tag;
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using WinForms = System.Windows.Forms;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for PIConnections.xaml
    /// </summary>
    public partial class PIConnections : Window
    {
        public PIConnections()
        {
            // Creates the elements declared in the XAML; they don't exist before this call.
            InitializeComponent();
        }
    }
}
