using Kernel;
using Kernel.Tag;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Editors;
using Editors.Controls.Validation;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Controls;

namespace Editors.Controls
{
	public partial class TagsGrid : DataGridFix, IDisposable, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		[GeneratedCode("PresentationBuildTasks", "10.0.6.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (swdMVeb31D)
			{
				return;
			}
			swdMVeb31D = true;
			Uri resourceLocater = new Uri("/Editors;V4.1.5.0;component/controls/tagsgrid.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		[GeneratedCode("PresentationBuildTasks", "10.0.6.0"), EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					TGrid = (Editors.Controls.TagsGrid)target;
					TGrid.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(R2YMUcLlZn));
					TGrid.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(p2oMgysjgb);
					return;
				default:
					break;
			}
			swdMVeb31D = true;
		}
		[GeneratedCode("PresentationBuildTasks", "10.0.6.0"), EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
		void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 2:
					((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(browse_Click);
					break;
			}
		}

		static TagsGrid()
		{
			BrowseItemEvent = EventManager.RegisterRoutedEvent("BrowseItem", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(TagsGrid));
			OnChangeEvent = EventManager.RegisterRoutedEvent("OnChange", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(TagsGrid));
		}
	}
}
