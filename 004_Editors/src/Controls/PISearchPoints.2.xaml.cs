using System.Windows;

namespace Editors.Controls
{
	/// <summary>
	/// Interaktionslogik für PISearchPoints.xaml
	/// </summary>
	public partial class PISearchPoints : Window
	{
		/// <summary>
		/// Dialog for searching historian points; its XAML declares no content yet.
		/// </summary>
		public PISearchPoints()
		{
			InitializeComponent();
		}
	}
}
