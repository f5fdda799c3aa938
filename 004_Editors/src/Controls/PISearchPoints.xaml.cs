/*
 * A WPF window whose only code builds the layout declared in its XAML.
 */
using Kernel.Tag;
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for PISearchPoints.xaml
    /// </summary>
    public partial class PISearchPoints : Window
    {
        public PISearchPoints()
        {
            // Any code added to this constructor that touches named elements must come after this
            // call.
            InitializeComponent();
        }
    }
}
