using Common;
using Kernel;
using WPFHelpers.Controls;

namespace Editors.Controls.Driver
{
    /// <summary>
    /// Логика взаимодействия для TagsGridMqtt.xaml
    /// </summary>
    public partial class TagsGridMqtt : DataGridFix
    {
        public TagsGridMqtt()
        {
            // Loads the layout from TagsGridMqtt.xaml, so it must run first.
            InitializeComponent();
        }
    }
}
