/*
 * A window that copies the text of the item picked in one list box into a second list box, and
 * removes the picked entry from that second list.
 */
using Alarms;
using ConfigSuite;
using Kernel;
using Memento;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Alarms
{
	public partial class AlarmConfiguration : System.Windows.Window
	{
		public AlarmConfiguration()
		{
			this.InitializeComponent();
		}

		private void button1_Click(object sender, global::System.Windows.RoutedEventArgs e)
		{
			// Nothing is added when no item is picked.
			if (this.listBox1.SelectedItem != null)
			{
				// The item's string form is added, so the same text can be added more than once.
				this.listBox2.Items.Add(this.listBox1.SelectedItem.ToString());
			}
		}

		private void button2_Click(object sender, global::System.Windows.RoutedEventArgs e)
		{
			this.listBox2.Items.Remove(this.listBox2.SelectedItem);
		}
	}
}
