using System.Windows;

namespace Editors.Controls
{
	/// <summary>
	/// Interaktionslogik für PIConnections.xaml
	/// </summary>
	public partial class PIConnections : Window
	{
		/// <summary>
		/// Dialog for historian connections; its XAML declares no content yet.
		/// </summary>
		public PIConnections()
		{
			InitializeComponent();
		}
	}
}
