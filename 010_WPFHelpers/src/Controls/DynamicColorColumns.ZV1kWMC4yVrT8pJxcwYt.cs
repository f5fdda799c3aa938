/*
 * Declares the callback type WriteValue uses to accept or reject new text.
 */
using WPFHelpers.Controls;

namespace WPFHelpers.Controls
{
    public partial class DynamicColorColumns
    {
        public delegate bool CanAddValueHandler(object sender);
    }
}
