/*
 * Creates a DataGrid whose rows each get an AutomationId from a counter: the grid numbers every
 * row container it creates and each row stores its number with a "DGRow" suffix.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace WPFHelpers.Controls
{
	public class DataGridFix : DataGrid
	{
		int RowIndex = 0;

		protected override AutomationPeer OnCreateAutomationPeer()
		{
			return null;
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			// The counter is incremented before use, so the first row created gets "1DGRow".
			RowIndex++;
			// This method creates each row.
			return new DataGridRowFix(RowIndex);
		}
	}

	public class DataGridRowFix : DataGridRow
	{
		public DataGridRowFix(int index)
		{
			this.SetValue(AutomationProperties.AutomationIdProperty, index.ToString() + "DGRow");
		}

		public override string ToString()
		{
			return this.GetIndex().ToString() + "DGRow";
		}
	}
}
