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
		/// <summary>
		/// Indicates whether the specified handler is currently registered.
		/// </summary>
		/// <param name="prospectiveHandler">
		/// Specifies a callback method to query about, to determine whether it is a registered member of the SaveDocument event.
		/// </param>
		/// <returns>true, if a handler of the SaveDocument event has the same method name as the specified callback method.
		/// </returns>
		public static bool IsSaveDocumentEventHandlerRegistered(SaveDocument prospectiveHandler)
		{
			if (i8ZMqFUSgJ != null)
				foreach (var e in i8ZMqFUSgJ.GetInvocationList().Where(e => ((SaveDocument)e).Method.Name.Equals(prospectiveHandler.Method.Name)))
					return true;
			return false;
		}

		/// <summary>
		/// Indicates whether the specified handler is currently registered.
		/// </summary>
		/// <param name="prospectiveHandler">
		/// Specifies a callback method to query about, to determine whether it is a registered member of the UpdateView event.
		/// </param>
		/// <returns>true, if a handler of the UpdateView event belongs to the same target object as the specified callback method.
		/// </returns>
		public static bool IsUpdateViewEventHandlerRegistered(UpdateView prospectiveHandler)
		{
			if (PbVMx5ep3f != null)
				foreach (var e in PbVMx5ep3f.GetInvocationList())
					if (((UpdateView)e).Target.Equals(prospectiveHandler.Target))
						return true;
			return false;
		}

		/// <summary>
		/// Indicates whether the specified handler is currently registered.
		/// </summary>
		/// <param name="prospectiveHandler">
		/// Specifies a callback method to query about, to determine whether it is a registered member of the Refresh event.
		/// </param>
		/// <returns>true, if a handler of the Refresh event belongs to the same target object as the specified callback method.
		/// </returns>
		public static bool IsRefreshEventHandlerRegistered(Refresh prospectiveHandler)
		{
			if (HyFMLmPnH2 != null)
				foreach (var e in HyFMLmPnH2.GetInvocationList())
					if (((Refresh)e).Target.Equals(prospectiveHandler.Target))
						return true;
			return false;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (zaYMEbg6nF) return;

			if (!disposing)
			{
				zaYMEbg6nF = true;
				return;
			}

			BeginningEdit -= cxJpat5Ucd;
			CellEditEnding -= lAuptFcmO2;
			PreviewKeyDown -= uMApPuVGOJ;
			CurrentCellChanged -= RUepCbQLPL;
			BeginningEdit -= cxJpat5Ucd;
			ViewUpdater.UnregisterUpdateOpenedViewGridEvent(TagsGrid_UpdateOpenedTagsGridEvent);

			if (oTagsList != null)
			{
				for (int o = 0; o < oTagsList.Count; ++o)
				{
					oTagsList[o].Dispose();
					oTagsList[o] = null;
				}
				oTagsList.Clear();
				oTagsList = null;
			}

			if (NdMMMFhE6o != null)
			{
				foreach (var item in NdMMMFhE6o)
				{
					item.Dispose();
				}
				NdMMMFhE6o.Clear();
				NdMMMFhE6o = null;
			}

			if (eddMRqh0wH != null)
			{
				eddMRqh0wH.Dispose();
				eddMRqh0wH = null;
			}

			if (moMMZ0HCk3 != null)
			{
				moMMZ0HCk3.Dispose();
				moMMZ0HCk3 = null;
			}

			if (UpdatedItems != null)
			{
				for (int d = 0; d < UpdatedItems.Count; d++)
				{
					UpdatedItems[d].Dispose();
					UpdatedItems[d] = null;
				}
				UpdatedItems.Clear();
				UpdatedItems = null;
			}

			if (SKcMfDN8K1 != null)
			{
				for (int p = 0; p < SKcMfDN8K1.Count; p++)
				{
					SKcMfDN8K1[p].Dispose();
					SKcMfDN8K1[p] = null;
				}
				SKcMfDN8K1.Clear();
			}
			SKcMfDN8K1 = null;

			atZMKeHJBa = null;

			if (HX6M5Q6VFy != null)
			{
				HX6M5Q6VFy.Clear();
			}
			HX6M5Q6VFy = null;

			if (HCvMAg2k1f != null)
			{
				for (int h = 0; h < HCvMAg2k1f.Count; h++)
				{
					HCvMAg2k1f[h] = null;
				}
				HCvMAg2k1f.Clear();
			}
			HCvMAg2k1f = null;

			ddGMNNeMrR = null;
			MspMlEDPHc = null;
			HostName = null;

			zaYMEbg6nF = true;
		}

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
