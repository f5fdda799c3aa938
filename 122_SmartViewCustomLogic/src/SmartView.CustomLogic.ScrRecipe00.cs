/*
 * Binds the screen's named graphic objects to fields when Document is set, and wraps the host
 * window in static members. It also implements the screen-tag part of the document logic interface
 * and keeps its changing/changed events free of duplicate handlers. Dispose releases the fetched
 * objects and drops the window. Document must be set before any window or object member is used,
 * because until then every field is null.
 */
using System;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using ZentaDex;
using Graphics;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;
using Graphics.Logic;
using Graphics.Logic.GraphicObjects;
using Graphics.Script;
using Graphics.Tag;
using Graphics.Collections;
using Graphics.Operations;


namespace SmartView.CustomLogic
{
	public partial class ScrRecipe : Graphics.IDocumentLogic, IDisposable
	{
		/// <summary>
		/// Static, so one window is shared by every ScrRecipe instance. The Document setter fills
		/// it and Dispose sets it to null. Every static window member dereferences it, so calling
		/// one before Document is set or after any instance's Dispose throws
		/// NullReferenceException.
		/// </summary>
		private static IGWindow m_oWindow = null;
		private static bool IsRunningWeb;
		private IGroupbox m_GroupBox2;
		private IBitmap m_Image1;
		private IGrouping m_Group1;
		private IUserObject m_Template8;
		private IUserObject m_Template1;
		private IUserObject m_Template2;
		private IUserObject m_Template3;
		private IUserObject m_Template4;
		private IUserObject m_Template5;
		private IUserObject m_Template6;
		private IUserObject m_Template7;
		private IButton m_Button4;

		/// <summary>
		/// Set-only. It looks up each object by name and uses a direct cast, so a found object of
		/// another type throws InvalidCastException. A null lookup result stays null.
		/// </summary>
		public IGDocumentWrapper Document
		{
			set
			{
				m_oWindow = value.getWindow();
				m_GroupBox2 = (IGroupbox)value.getScriptGraphicObjectByName("GroupBox2");
				m_Image1 = (IBitmap)value.getScriptGraphicObjectByName("Image1");
				m_Group1 = (IGrouping)value.getScriptGraphicObjectByName("Group1");
				m_Template8 = (IUserObject)value.getScriptGraphicObjectByName("Template8");
				m_Template1 = (IUserObject)value.getScriptGraphicObjectByName("Template1");
				m_Template2 = (IUserObject)value.getScriptGraphicObjectByName("Template2");
				m_Template3 = (IUserObject)value.getScriptGraphicObjectByName("Template3");
				m_Template4 = (IUserObject)value.getScriptGraphicObjectByName("Template4");
				m_Template5 = (IUserObject)value.getScriptGraphicObjectByName("Template5");
				m_Template6 = (IUserObject)value.getScriptGraphicObjectByName("Template6");
				m_Template7 = (IUserObject)value.getScriptGraphicObjectByName("Template7");
				m_Button4 = (IButton)value.getScriptGraphicObjectByName("Button4");
			}
		}

		static IGWindow Window { get { return m_oWindow; } }

		static Double Width
		{
			get { return m_oWindow.Width; }
			set { m_oWindow.Width = value; }
		}

		static Double Height
		{
			get { return m_oWindow.Height; }
			set { m_oWindow.Height = value; }
		}

		static Double Left
		{
			get { return m_oWindow.Left; }
			set { m_oWindow.Left = value; }
		}

		static Double Top
		{
			get { return m_oWindow.Top; }
			set { m_oWindow.Top = value; }
		}

		static String Title
		{
			get { return m_oWindow.Title; }
			set { m_oWindow.Title = value; }
		}

		static void Maximize()
		{
			m_oWindow.Maximize();
		}

		static void Minimize()
		{
			m_oWindow.Minimize();
		}

		static void Restore()
		{
			m_oWindow.Restore();
		}

		static void Close()
		{
			m_oWindow.Close();
		}

		static void Print(string title)
		{
			m_oWindow.Print(title);
		}

		private IGroupbox GroupBox2 { get { return m_GroupBox2; } }
		private IBitmap Image1 { get { return m_Image1; } }
		private IGrouping Group1 { get { return m_Group1; } }
		/// <summary>
		/// These four have no field and are read by position from Group1.Children. Reordering the
		/// group's children changes which object each returns, or makes the cast throw.
		/// </summary>
		private IGroupbox GroupBox1 { get { return (IGroupbox)Group1.Children[0]; } }
		private IButton Button1 { get { return (IButton)Group1.Children[1]; } }
		private IButton Button2 { get { return (IButton)Group1.Children[2]; } }
		private IButton Button3 { get { return (IButton)Group1.Children[3]; } }
		private IUserObject Template8 { get { return m_Template8; } }
		private IUserObject Template1 { get { return m_Template1; } }
		private IUserObject Template2 { get { return m_Template2; } }
		private IUserObject Template3 { get { return m_Template3; } }
		private IUserObject Template4 { get { return m_Template4; } }
		private IUserObject Template5 { get { return m_Template5; } }
		private IUserObject Template6 { get { return m_Template6; } }
		private IUserObject Template7 { get { return m_Template7; } }
		private IButton Button4 { get { return m_Button4; } }

		public void setScreenTag(string varName, Kernel.Tag.ScriptTagWrapper tag)
		{ 
		}

		/// <summary>
		/// Always returns null; setScreenTag above stores nothing.
		/// </summary>
		public Kernel.Tag.ScriptTagWrapper getScreenTag(string varName)
		{
			return null;
		}

		/// <summary>
		/// Splits an expression such as "#T.x.y" on '.', removes '#' from the first segment and
		/// looks it up with getScreenTag. It keeps the text after the last '/' of that tag's _Name
		/// and then re-appends the remaining segments. For example, _Name "a/b/T1" gives "T1.x.y",
		/// which is then normalised. Any exception makes it return null. With getScreenTag as shown
		/// returning null, the _Name access throws, so the result is null.
		/// </summary>
		public Object getScreenTagValue(string screenTagExpr)
		{
			try
			{
				String[] tagExprParam = new[] { screenTagExpr };
				if (screenTagExpr.Contains('.')) tagExprParam = screenTagExpr.Split('.');
				var name = getScreenTag(tagExprParam[0].Replace('#'.ToString(), ""))._Name.Split('/').Last();

				if (tagExprParam.Length > 1)
				{
					for (int tagIndex = 1; tagIndex < tagExprParam.Length; tagIndex++) name = name + "." + tagExprParam[tagIndex];
				}
				return Kernel.Tag.ScreenTagItem.NormalizeRuntimeCall(name); 
			}
			catch { }
			return null;
		}

		public event ScreenTagChangingHandler ScreenTagChanging;

		/// <summary>
		/// If there are already subscribers, any entries equal to this handler are removed before
		/// it is added. Registering the same handler twice therefore leaves exactly one entry.
		/// </summary>
		public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
		{
			if (ScreenTagChanging == null) ScreenTagChanging += handler;
			else
			{
				UnregisterOnScreenTagChanging(handler);
				ScreenTagChanging += handler;
			}
		}

		/// <summary>
		/// Matches on Method and Target rather than on delegate identity, so an equivalent delegate
		/// made separately still removes the entry. GetInvocationList returns a copy, which allows
		/// removal inside the loop. A null handler throws when the event has subscribers.
		/// </summary>
		public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
		{
			if (ScreenTagChanging != null)
			{
				foreach (Delegate del in (ScreenTagChanging.GetInvocationList()))
				{
					if (del.Method == handler.Method && del.Target == handler.Target) ScreenTagChanging -= (ScreenTagChangingHandler)del;
				}
			}
		}

		/// <summary>
		/// Does nothing when there are no subscribers.
		/// </summary>
		private void OnScreenTagChanging(string screenTag)
		{
			if (ScreenTagChanging != null) ScreenTagChanging(screenTag);
		}

		public event ScreenTagChangedHandler ScreenTagChanged;

		/// <summary>
		/// Same deduplicating registration as RegisterOnScreenTagChanging, applied to the changed
		/// event.
		/// </summary>
		public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if (ScreenTagChanged == null) ScreenTagChanged += handler;
			else
			{
				UnregisterOnScreenTagChanged(handler);
				ScreenTagChanged += handler;
			}
		}

		public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if (ScreenTagChanged != null)
			{
				foreach (Delegate del in (ScreenTagChanged.GetInvocationList()))
				{
					if (del.Method == handler.Method && del.Target == handler.Target) ScreenTagChanged -= (ScreenTagChangedHandler)del;
				}
			}
		}

		private void OnScreenTagChanged(string screenTag)
		{
			if (ScreenTagChanged != null) ScreenTagChanged(screenTag);
		}

		/// <summary>
		/// Disposes each object fetched by name and skips any that are null. GroupBox1 and Button1
		/// to Button3 have no lines of their own here. Clearing the static window affects every
		/// instance, not only this one.
		/// </summary>
		public void Dispose()
		{
			if (GroupBox2 != null) GroupBox2.Dispose();
			if (Image1 != null) Image1.Dispose();
			if (Group1 != null) Group1.Dispose();
			if (Template8 != null) Template8.Dispose();
			if (Template1 != null) Template1.Dispose();
			if (Template2 != null) Template2.Dispose();
			if (Template3 != null) Template3.Dispose();
			if (Template4 != null) Template4.Dispose();
			if (Template5 != null) Template5.Dispose();
			if (Template6 != null) Template6.Dispose();
			if (Template7 != null) Template7.Dispose();
			if (Button4 != null) Button4.Dispose();
			m_oWindow = null;
		}
	}
}
