using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

namespace WPFHelpers.Controls
{
    /// <summary>
    /// Code behind DataGridRowFix
    /// </summary>
    public class DataGridRowFix : DataGridRow
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="index">index to assign in automation ID</param>
        public DataGridRowFix(int index)
        {
            // Fire automation IDs without relying on dispatcher queue to take effect at a later time
            SetValue(AutomationProperties.AutomationIdProperty, index + "DGRow");
        }

        /// <summary>
        /// Override for ToString
        /// </summary>
        /// <returns>Row index as string</returns>
        public override string ToString()
        {
            // This uses the row's current item index, so the text can differ from the automation
            // ID fixed at construction.
            return GetIndex() + "DGRow";
        }
    }
}
