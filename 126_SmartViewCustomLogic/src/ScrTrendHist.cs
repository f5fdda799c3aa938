/*
 * Screen logic that takes a window, a trend named "Trend1" and a bitmap named "Bitmap3" from the
 * document wrapper, handles screen-tag change subscriptions, and releases these objects on
 * disposal. The Document setter must run first, since every window helper and both object
 * properties read the fields it fills. The window is held in a static field, so all instances
 * share it, and Dispose on any instance clears it.
 */
using Graphics;
using Graphics.Objects.ClientObjects;
using Graphics.Objects.ScriptObjects;
using System;
using System.Linq;
using Kernel;
using Kernel.ArchiveStatistics;
using Kernel.DataAccess.ReadWrite;
using Kernel.DataAccess.Runtime;
using Kernel.Services;
using Kernel.Security;
using Kernel.AppClient;
using Kernel.DataAccess.ReadWrite.Client;
using Kernel.DataAccess.ReadWrite.Definition;
using Kernel.Tag;
using Kernel.Logic;
using Graphics.MvvmServices.ScreenFilter;
using Kernel.DataAccess.Logger;

namespace SmartView.CustomLogic
{
	public class ScrTrendHist : Graphics.IDocumentLogic, System.IDisposable
	{
		/// <summary>
		/// Static, so the most recent Document assignment wins for every instance, and the window
		/// helpers below fail with NullReferenceException before it is set or after Dispose.
		/// </summary>
		static IGWindow m_oWindow;
		static bool IsRunningWeb;
		IGTrend m_Trend1;
		IBitmap m_Bitmap3;

		public IGDocumentWrapper Document
		{
			set
			{
				ScrTrendHist.m_oWindow = value.getWindow();
				// The direct casts throw InvalidCastException if the named object is of another
				// type.
				m_Trend1 = (IGTrend)value.getScriptGraphicObjectByName("Trend1");
				m_Bitmap3 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap3");
			}
		}

		#region IWindowObject Properties

		static IGWindow Window
		{
			get { return ScrTrendHist.m_oWindow; }
		}

		static double Width
		{
			get { return ScrTrendHist.m_oWindow.Width; }
			set { ScrTrendHist.m_oWindow.Width = value; }
		}
		static double Height
		{
			get { return ScrTrendHist.m_oWindow.Height; }
			set { ScrTrendHist.m_oWindow.Height = value; }
		}
		static double Left
		{
			get { return ScrTrendHist.m_oWindow.Left; }
			set { ScrTrendHist.m_oWindow.Left = value; }
		}
		static double Top
		{
			get { return ScrTrendHist.m_oWindow.Top; }
			set { ScrTrendHist.m_oWindow.Top = value; }
		}
		static string Title
		{
			get { return ScrTrendHist.m_oWindow.Title; }
			set { ScrTrendHist.m_oWindow.Title = value; }
		}
		#endregion
		#region IWindowObject Methods

		static void Maximize()
		{
			ScrTrendHist.m_oWindow.Maximize();
		}

		static void Minimize()
		{
			ScrTrendHist.m_oWindow.Minimize();
		}

		static void Restore()
		{
			ScrTrendHist.m_oWindow.Restore();
		}

		static void Close()
		{
			ScrTrendHist.m_oWindow.Close();
		}

		static void Print(string title)
		{
			ScrTrendHist.m_oWindow.Print(title);
		}

		#endregion

		IGTrend Trend1
		{
			get { return m_Trend1; }
		}

		#region IBitmap Properties and Methods

		IBitmap Bitmap3
		{
			get { return m_Bitmap3; }
		}

		#endregion

		public void setScreenTag(string varName, ScriptTagWrapper tag)
		{
		}

		public  ScriptTagWrapper getScreenTag(string varName)
		{
            return null;
		}


		/// <summary>
		/// Example: "#Tag.Field" splits into ["#Tag", "Field"]; the '#' is stripped and "Tag" is
		/// looked up; the last '/'-separated segment of its _Name gets ".Field" appended; the
		/// result is then normalised for the runtime call.
		/// </summary>
		public object getScreenTagValue(string screenTagExpr)
		{
            try
            {
                var arr = new[] { screenTagExpr };
                if (screenTagExpr.Contains('.')) arr = screenTagExpr.Split('.');

                string tagRuntimeFinalName = getScreenTag(arr[0].Replace('#'.ToString(), ""))._Name.Split('/').Last();
                if (arr.Length > 1)
                    for (int i = 1; i < arr.Length; i++)
                        tagRuntimeFinalName += '.' + arr[i];

                return ScreenTagItem.NormalizeRuntimeCall(tagRuntimeFinalName);
            }
            catch { }

            return null;
		}


		public event Graphics.ScreenTagChangingHandler ScreenTagChanging;
		/// <summary>
		/// An existing matching subscription is removed before adding, so each method/target pair
		/// is subscribed at most once and repeated registration does not make it fire twice.
		/// </summary>
		public void RegisterOnScreenTagChanging(Graphics.ScreenTagChangingHandler handler)
		{
			if (ScreenTagChanging == null)
			{
				ScreenTagChanging += handler;
				return;
			}
			UnregisterOnScreenTagChanging(handler);
			ScreenTagChanging += handler;
		}

		public void UnregisterOnScreenTagChanging(Graphics.ScreenTagChangingHandler handler)
		{
			if (ScreenTagChanging != null)
				foreach (var item in ScreenTagChanging.GetInvocationList())
				{
					// Matches on Method and Target, not on delegate identity, so a newly created
					// delegate for the same handler still removes the old one. Removing inside the
					// loop works because GetInvocationList returns a separate array.
					if (item.Method == handler.Method && item.Target == handler.Target)
					{
						ScreenTagChanging -= (Graphics.ScreenTagChangingHandler)item;
					}
				}
		}

		private void OnScreenTagChanging(string screenTag)
		{
			if (ScreenTagChanging != null)
				ScreenTagChanging(screenTag);
		}

		public event Graphics.ScreenTagChangedHandler ScreenTagChanged;

		/// <summary>
		/// Same register-once rule as RegisterOnScreenTagChanging, applied to the changed event.
		/// </summary>
		public void RegisterOnScreenTagChanged(Graphics.ScreenTagChangedHandler handler)
		{
			if (ScreenTagChanged == null)
			{
				ScreenTagChanged += handler;
				return;
			}
			UnregisterOnScreenTagChanged(handler);
			ScreenTagChanged += handler;
		}

		public void UnregisterOnScreenTagChanged(Graphics.ScreenTagChangedHandler handler)
		{
			if (ScreenTagChanged != null)
				foreach (var item in ScreenTagChanged.GetInvocationList())
				{
					if (item.Method == handler.Method && item.Target == handler.Target)
					{
						ScreenTagChanged -= (Graphics.ScreenTagChangedHandler)item;
					}
				}
		}

		private void OnScreenTagChanged(string screenTag)
		{
			if (ScreenTagChanged != null)
				ScreenTagChanged(screenTag);
		}
		

		/// <summary>
		/// The objects are disposed through IAbstractGObject. Clearing the static window affects
		/// every other instance too.
		/// </summary>
		public void Dispose()
		{
			if (Trend1 != null)
				((IAbstractGObject)Trend1).Dispose();
			if (Bitmap3 != null)
				((IAbstractGObject)Bitmap3).Dispose();
			ScrTrendHist.m_oWindow = null;
		}

		#region Startup

#pragma warning disable

		public void Startup(ILogicalUnit sender)
		{
			// Hands the "Startup" step to RunServiceClientHelper.
			RunServiceClientHelper.RunServiceClient("Startup");
		}


#pragma warning restore

		#endregion
	}
}
