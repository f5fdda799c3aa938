using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DriverEditor.Dialogs
{
	/// <summary>
	/// TagIntegrationDlg.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class TagIntegrationDlg : Window
	{
		private IEnumerable<TagNode> EnumerateNodes(IEnumerable<TagNode> nodes)
		{
			foreach (TagNode node in nodes)
			{
				if (node.IsChecked)
				{
					yield return node;
				}
				// Children are always visited, so checked nodes anywhere in
				// the subtree are returned.
				if (node.Children.Count > 0)
				{
					foreach (TagNode item in EnumerateNodes(node.Children))
					{
						yield return item;
					}
				}
			}
		}
	}
}
