/*
 * Code-behind for a grid control built on DataGridFix, with its layout loaded from XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using WPFHelpers.Controls;


namespace Editors.Controls.Driver
{
	public partial class TagsGridGESrtp : DataGridFix
	{
		public TagsGridGESrtp() : base()
		{
			InitializeComponent();
		}
	}
}
