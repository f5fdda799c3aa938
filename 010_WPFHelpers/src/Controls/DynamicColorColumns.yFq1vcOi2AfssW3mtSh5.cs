using WPFHelpers.Controls;

namespace WPFHelpers.Controls
{
    public partial class DynamicColorColumns
    {
    }
}
