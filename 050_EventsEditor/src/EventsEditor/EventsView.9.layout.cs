using System;
using System.Windows.Controls;
using Editors;

namespace EventsEditor
{
	public partial class EventsView : ScrollViewer, IView, ISelectable, IDisposable {

		/// <summary>
		/// Build the layout of the view once
		/// </summary>
		public void InitializeComponent()
		{
			if (isBusy)
				return;
			isBusy = true;

			EnableControl = new Editors.Controls.BoolControl();
			TriggersList = new ListBox();
			TriggersList.SelectionChanged += new SelectionChangedEventHandler(this.OnTriggerSelectionChanged);

			StackPanel oPanel = new StackPanel();
			oPanel.Children.Add(EnableControl);
			oPanel.Children.Add(TriggersList);
			this.Content = oPanel;
		}
	}
}
