/*
 * Binds a screen document's named graphic objects to typed fields, exposes the host window through
 * static wrappers, and implements the screen-tag lookup and change-event plumbing of
 * IDocumentLogic. The Document setter has to run first: it stores the window and resolves every
 * object by name, and the other members only read those fields. getScreenTagValue turns a
 * "#tag.member" expression into a runtime call string by asking getScreenTag for the tag, and any
 * failure along the way ends as null. The two event pairs keep each handler, identified by method
 * and target, subscribed at most once. Dispose releases every resolved object and clears the
 * shared window, and Startup forwards to a helper with a fixed name.
 */
using System;
using System.Linq;
using Graphics.Objects.ScriptObjects;
using Graphics.UICommands;
using Kernel.Logic;
using Kernel.AppClient;
using Graphics;
using Kernel;
using Kernel.Tag;

namespace VelmeWelrevan.CustomLogic
{
	public class ScrNewTemplates : IDocumentLogic, IDisposable
	{
		/// <summary>
		/// Static, so it is shared by every instance: setting Document on one instance replaces the
		/// window seen by all of them, and Dispose on any instance clears it for all.
		/// </summary>
		private static IGWindow m_oWindow;		
		
		private static bool IsRunningWeb = false;

		/// <summary>
		/// Each of these fields is null until the Document setter runs, and stays null if the
		/// lookup for its name returns null.
		/// </summary>
		private IRectangle m_Rectangle15;
		private IRectangle m_Rectangle1;
		private IUserObject m_Template1;
		private IUserObject m_Template2;
		private IUserObject m_Template3;
		private IRectangle m_Rectangle2;
		private IRectangle m_Rectangle3;
		private IChart m_BarGraph1;
		private IChart m_PieGraph1;
		private IUserObject m_Template4;
		private IRectangle m_Rectangle4;
		private IRectangle m_Rectangle5;
		private IRectangle m_Rectangle6;
		private IChart m_BarGraph2;
		private IBitmap m_Image2;
		private IGTrend m_Trend1;
		private IUserObject m_Template5;
		private IUserObject m_Template6;
		private IRectangle m_Rectangle7;
		private IRectangle m_Rectangle9;
		private IRectangle m_Rectangle8;
		private ILabel m_Label1;
		private ILabel m_Label2;
		private ILabel m_Label3;
		private ILabel m_Label4;
		private IUserObject m_Template7;
		private IUserObject m_Template8;
		private IRectangle m_Rectangle11;
		private IRectangle m_Rectangle12;
		private IRectangle m_Rectangle13;
		private IRectangle m_Rectangle14;
		private ILabel m_Label5;
		private ILabel m_Label6;
		private ILabel m_Label7;
		private ILabel m_Label8;
		private IUserObject m_Template9;
		private IUserObject m_Template10;
		private IUserObject m_Template11;
		private IRectangle m_Rectangle10;
		private IRectangle m_Rectangle16;
		private ILabel m_Label9;
		private ILabel m_Label10;
		private IRectangle m_Rectangle17;
		private IScatterGraph m_LineChart1;
/// <summary>
/// Each lookup result is cast directly. An object of a different type throws InvalidCastException
/// and stops the remaining assignments, while a null result casts to a null field, which Dispose
/// tolerates.
/// </summary>
public IGDocumentWrapper Document { set 
		{
			// The window is taken from the incoming document before any object lookup, so window
			// wrappers work even if a later cast throws.
			m_oWindow = value.getWindow();
			m_Rectangle15 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle15");
			m_Rectangle1 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle1");
			m_Template1 = (IUserObject) value.getScriptGraphicObjectByName("Template1");
			m_Template2 = (IUserObject) value.getScriptGraphicObjectByName("Template2");
			m_Template3 = (IUserObject) value.getScriptGraphicObjectByName("Template3");
			m_Rectangle2 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle2");
			m_Rectangle3 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle3");
			m_BarGraph1 = (IChart) value.getScriptGraphicObjectByName("BarGraph1");
			m_PieGraph1 = (IChart) value.getScriptGraphicObjectByName("PieGraph1");
			m_Template4 = (IUserObject) value.getScriptGraphicObjectByName("Template4");
			m_Rectangle4 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle4");
			m_Rectangle5 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle5");
			m_Rectangle6 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle6");
			m_BarGraph2 = (IChart) value.getScriptGraphicObjectByName("BarGraph2");
			m_Image2 = (IBitmap) value.getScriptGraphicObjectByName("Image2");
			m_Trend1 = (IGTrend) value.getScriptGraphicObjectByName("Trend1");
			m_Template5 = (IUserObject) value.getScriptGraphicObjectByName("Template5");
			m_Template6 = (IUserObject) value.getScriptGraphicObjectByName("Template6");
			m_Rectangle7 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle7");
			m_Rectangle9 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle9");
			m_Rectangle8 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle8");
			m_Label1 = (ILabel) value.getScriptGraphicObjectByName("Label1");
			m_Label2 = (ILabel) value.getScriptGraphicObjectByName("Label2");
			m_Label3 = (ILabel) value.getScriptGraphicObjectByName("Label3");
			m_Label4 = (ILabel) value.getScriptGraphicObjectByName("Label4");
			m_Template7 = (IUserObject) value.getScriptGraphicObjectByName("Template7");
			m_Template8 = (IUserObject) value.getScriptGraphicObjectByName("Template8");
			m_Rectangle11 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle11");
			m_Rectangle12 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle12");
			m_Rectangle13 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle13");
			m_Rectangle14 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle14");
			m_Label5 = (ILabel) value.getScriptGraphicObjectByName("Label5");
			m_Label6 = (ILabel) value.getScriptGraphicObjectByName("Label6");
			m_Label7 = (ILabel) value.getScriptGraphicObjectByName("Label7");
			m_Label8 = (ILabel) value.getScriptGraphicObjectByName("Label8");
			m_Template9 = (IUserObject) value.getScriptGraphicObjectByName("Template9");
			m_Template10 = (IUserObject) value.getScriptGraphicObjectByName("Template10");
			m_Template11 = (IUserObject) value.getScriptGraphicObjectByName("Template11");
			m_Rectangle10 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle10");
			m_Rectangle16 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle16");
			m_Label9 = (ILabel) value.getScriptGraphicObjectByName("Label9");
			m_Label10 = (ILabel) value.getScriptGraphicObjectByName("Label10");
			m_Rectangle17 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle17");
			m_LineChart1 = (IScatterGraph) value.getScriptGraphicObjectByName("LineChart1");
		
		} }
	/// <summary>
	/// These wrappers read m_oWindow on every call, so they throw NullReferenceException before
	/// Document is set or after Dispose has cleared it.
	/// </summary>
	private static IGWindow Window {
		get { return m_oWindow; } 
	}
	private static double Width {
		get { return m_oWindow.Width; } 
		set { m_oWindow.Width = value; } }
	private static double Height {
		get { return m_oWindow.Height; } 
		set { m_oWindow.Height = value; } }
	private static double Left {
		get { return m_oWindow.Left; } 
		set { m_oWindow.Left = value; } }
	private static double Top {
		get { return m_oWindow.Top; } 
		set { m_oWindow.Top = value; } }
	private static string Title {
		get { return m_oWindow.Title; } 
		set { m_oWindow.Title = value; } }

	/// <summary>
	/// Maximize, Minimize, Restore and Close pass straight through to the shared window, with no
	/// state kept here.
	/// </summary>
	private static void Maximize()
	{
		m_oWindow.Maximize( );
	}

	private static void Minimize()
	{
		m_oWindow.Minimize( );
	}

	private static void Restore()
	{
		m_oWindow.Restore( );
	}

	private static void Close()
	{
		m_oWindow.Close( );
	}

	/// <summary>
	/// The title string is handed to the window's Print unchanged.
	/// </summary>
	private static void Print(string title)
	{
		m_oWindow.Print( title );
	}
	/// <summary>
	/// These getters return the fields set by the Document setter, and Dispose reads the objects
	/// back through them.
	/// </summary>
	private IRectangle Rectangle15 {
		get { return m_Rectangle15; } 
	}
	private IRectangle Rectangle1 {
		get { return m_Rectangle1; } 
	}
	private IUserObject Template1 {
		get { return m_Template1; } 
	}
	private IUserObject Template2 {
		get { return m_Template2; } 
	}
	private IUserObject Template3 {
		get { return m_Template3; } 
	}
	private IRectangle Rectangle2 {
		get { return m_Rectangle2; } 
	}
	private IRectangle Rectangle3 {
		get { return m_Rectangle3; } 
	}
	private IChart BarGraph1 {
		get { return m_BarGraph1; } 
	}
	private IChart PieGraph1 {
		get { return m_PieGraph1; } 
	}
	private IUserObject Template4 {
		get { return m_Template4; } 
	}
	private IRectangle Rectangle4 {
		get { return m_Rectangle4; } 
	}
	private IRectangle Rectangle5 {
		get { return m_Rectangle5; } 
	}
	private IRectangle Rectangle6 {
		get { return m_Rectangle6; } 
	}
	private IChart BarGraph2 {
		get { return m_BarGraph2; } 
	}
	private IBitmap Image2 {
		get { return m_Image2; } 
	}
	private IGTrend Trend1 {
		get { return m_Trend1; } 
	}
	private IUserObject Template5 {
		get { return m_Template5; } 
	}
	private IUserObject Template6 {
		get { return m_Template6; } 
	}
	private IRectangle Rectangle7 {
		get { return m_Rectangle7; } 
	}
	private IRectangle Rectangle9 {
		get { return m_Rectangle9; } 
	}
	private IRectangle Rectangle8 {
		get { return m_Rectangle8; } 
	}
	private ILabel Label1 {
		get { return m_Label1; } 
	}
	private ILabel Label2 {
		get { return m_Label2; } 
	}
	private ILabel Label3 {
		get { return m_Label3; } 
	}
	private ILabel Label4 {
		get { return m_Label4; } 
	}
	private IUserObject Template7 {
		get { return m_Template7; } 
	}
	private IUserObject Template8 {
		get { return m_Template8; } 
	}
	private IRectangle Rectangle11 {
		get { return m_Rectangle11; } 
	}
	private IRectangle Rectangle12 {
		get { return m_Rectangle12; } 
	}
	private IRectangle Rectangle13 {
		get { return m_Rectangle13; } 
	}
	private IRectangle Rectangle14 {
		get { return m_Rectangle14; } 
	}
	private ILabel Label5 {
		get { return m_Label5; } 
	}
	private ILabel Label6 {
		get { return m_Label6; } 
	}
	private ILabel Label7 {
		get { return m_Label7; } 
	}
	private ILabel Label8 {
		get { return m_Label8; } 
	}
	private IUserObject Template9 {
		get { return m_Template9; } 
	}
	private IUserObject Template10 {
		get { return m_Template10; } 
	}
	private IUserObject Template11 {
		get { return m_Template11; } 
	}
	private IRectangle Rectangle10 {
		get { return m_Rectangle10; } 
	}
	private IRectangle Rectangle16 {
		get { return m_Rectangle16; } 
	}
	private ILabel Label9 {
		get { return m_Label9; } 
	}
	private ILabel Label10 {
		get { return m_Label10; } 
	}
	private IRectangle Rectangle17 {
		get { return m_Rectangle17; } 
	}
	private IScatterGraph LineChart1 {
		get { return m_LineChart1; } 
	}
		/// <summary>
		/// The body is empty, so both arguments are ignored and nothing is stored.
		/// </summary>
		public void setScreenTag(string varName, ScriptTagWrapper tag)
		{
		}
		
		/// <summary>
		/// Returns null for every name, including null and empty names.
		/// </summary>
		public ScriptTagWrapper getScreenTag(string varName)
		{
			return null;
		}
		
		/// <summary>
		/// Example: "#Tag1.Value.X" splits into "#Tag1", "Value" and "X". Every '#' in "#Tag1" is
		/// removed, and "Tag1" goes to getScreenTag. If the tag's _Name is "Area/Tag1", the text
		/// after the last '/' is "Tag1". The rest is appended to give "Tag1.Value.X", which is then
		/// normalized.
		/// </summary>
		public object getScreenTagValue(string screenTagExpr)
		{
			try
			{
				// The single-element default lets an expression with no dot skip the split and
				// still use index 0 as the tag name.
				string[] screenTagExprBrokenDown = new string[]{screenTagExpr};
			
				if (screenTagExpr.Contains('.'))
				{
					screenTagExprBrokenDown = screenTagExpr.Split('.');
				}

				// Last() returns the whole name when it has no '/', and an empty string when the
				// name ends with '/'. A null tag or null _Name throws here, and the catch below
				// handles it.
				string runtimeCall = getScreenTag(screenTagExprBrokenDown[0].Replace('#'.ToString(), ""))._Name.Split('/').Last();
			
				if (screenTagExprBrokenDown.Length > 1)
				{
					// Segments are joined back with '.', so empty segments are kept as they are:
					// "a..b" resolves to the tag of "a" followed by "..b".
					for (int i = 1; i < screenTagExprBrokenDown.Length; i++)
					{
						runtimeCall += "." + screenTagExprBrokenDown[i];
					}
				}
				
				// The value returned is whatever NormalizeRuntimeCall makes of the assembled
				// string. No tag value is read in this method.
				return ScreenTagItem.NormalizeRuntimeCall(runtimeCall);
			}catch {}

			return null;					
		}

		public event ScreenTagChangingHandler ScreenTagChanging;
		
		/// <summary>
		/// Removes any existing subscription with the same method and target before adding, so
		/// registering the same handler twice leaves exactly one entry. When the event has no
		/// subscribers, the handler is added directly, and adding null leaves the event unchanged.
		/// </summary>
		public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
		{
			if (ScreenTagChanging == null)
			{
				ScreenTagChanging += handler;
			}
			else
			{
				UnregisterOnScreenTagChanging(handler);
				ScreenTagChanging += handler;
			}
		}

		public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
		{
			if (ScreenTagChanging != null)
			{
				// GetInvocationList returns a separate array, so removing delegates inside this
				// loop does not disturb the enumeration. A null handler throws on handler.Method
				// once the event has any subscriber.
				foreach (Delegate oCurrent in ScreenTagChanging.GetInvocationList())
				{
					// Delegates are compared by method and target rather than by reference, so a
					// freshly created delegate for the same instance method matches and removes
					// the stored one.
					if (oCurrent.Method == handler.Method && oCurrent.Target == handler.Target)
					{
						ScreenTagChanging -= (ScreenTagChangingHandler)oCurrent;
					}
				}
			}
		}

		/// <summary>
		/// The null check skips the raise when no handler is subscribed, which would otherwise
		/// throw NullReferenceException.
		/// </summary>
		private void OnScreenTagChanging(string screenTag)
		{
			if (ScreenTagChanging != null)
			{
				ScreenTagChanging(screenTag);
			}
		}

		public event ScreenTagChangedHandler ScreenTagChanged;

		/// <summary>
		/// Same once-only registration as RegisterOnScreenTagChanging, applied to the changed
		/// event.
		/// </summary>
		public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if (ScreenTagChanged == null)
			{
				ScreenTagChanged += handler;
			}
			else
			{
				UnregisterOnScreenTagChanged(handler);
				ScreenTagChanged += handler;
			}
		}

		/// <summary>
		/// Matches by method and target like the changing-event version. Every matching entry found
		/// in the invocation list is removed.
		/// </summary>
		public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if (ScreenTagChanged != null)
			{
				foreach (Delegate oCurrent in ScreenTagChanged.GetInvocationList())
				{
					if (oCurrent.Method == handler.Method && oCurrent.Target == handler.Target)
					{
						ScreenTagChanged -= (ScreenTagChangedHandler)oCurrent;
					}
				}
			}
		}

		/// <summary>
		/// Raises the changed event only when it has subscribers, passing the tag name through
		/// unchanged.
		/// </summary>
		private void OnScreenTagChanged(string screenTag)
		{
			if (ScreenTagChanged != null)
			{
				ScreenTagChanged(screenTag);
			}
		}

		/// <summary>
		/// Disposes objects in field-declaration order and skips null ones. The fields themselves
		/// are not cleared, so a second call reaches the same objects again.
		/// </summary>
		public void Dispose()
		{
			if (Rectangle15 != null)
				Rectangle15.Dispose();
			if (Rectangle1 != null)
				Rectangle1.Dispose();
			if (Template1 != null)
				Template1.Dispose();
			if (Template2 != null)
				Template2.Dispose();
			if (Template3 != null)
				Template3.Dispose();
			if (Rectangle2 != null)
				Rectangle2.Dispose();
			if (Rectangle3 != null)
				Rectangle3.Dispose();
			if (BarGraph1 != null)
				BarGraph1.Dispose();
			if (PieGraph1 != null)
				PieGraph1.Dispose();
			if (Template4 != null)
				Template4.Dispose();
			if (Rectangle4 != null)
				Rectangle4.Dispose();
			if (Rectangle5 != null)
				Rectangle5.Dispose();
			if (Rectangle6 != null)
				Rectangle6.Dispose();
			if (BarGraph2 != null)
				BarGraph2.Dispose();
			if (Image2 != null)
				Image2.Dispose();
			if (Trend1 != null)
				Trend1.Dispose();
			if (Template5 != null)
				Template5.Dispose();
			if (Template6 != null)
				Template6.Dispose();
			if (Rectangle7 != null)
				Rectangle7.Dispose();
			if (Rectangle9 != null)
				Rectangle9.Dispose();
			if (Rectangle8 != null)
				Rectangle8.Dispose();
			if (Label1 != null)
				Label1.Dispose();
			if (Label2 != null)
				Label2.Dispose();
			if (Label3 != null)
				Label3.Dispose();
			if (Label4 != null)
				Label4.Dispose();
			if (Template7 != null)
				Template7.Dispose();
			if (Template8 != null)
				Template8.Dispose();
			if (Rectangle11 != null)
				Rectangle11.Dispose();
			if (Rectangle12 != null)
				Rectangle12.Dispose();
			if (Rectangle13 != null)
				Rectangle13.Dispose();
			if (Rectangle14 != null)
				Rectangle14.Dispose();
			if (Label5 != null)
				Label5.Dispose();
			if (Label6 != null)
				Label6.Dispose();
			if (Label7 != null)
				Label7.Dispose();
			if (Label8 != null)
				Label8.Dispose();
			if (Template9 != null)
				Template9.Dispose();
			if (Template10 != null)
				Template10.Dispose();
			if (Template11 != null)
				Template11.Dispose();
			if (Rectangle10 != null)
				Rectangle10.Dispose();
			if (Rectangle16 != null)
				Rectangle16.Dispose();
			if (Label9 != null)
				Label9.Dispose();
			if (Label10 != null)
				Label10.Dispose();
			if (Rectangle17 != null)
				Rectangle17.Dispose();
			if (LineChart1 != null)
				LineChart1.Dispose();
			// Clearing the static window affects every instance of this class. After this, the
			// window wrappers throw until a Document is set again.
			m_oWindow = null;
		}

		/// <summary>
		/// The sender argument is not used. Startup only asks the helper to run its client for the
		/// "Startup" entry.
		/// </summary>
		public void Startup(ILogicalUnit sender)
		{
			RunServiceClientHelper.RunServiceClient("Startup");
		}
	}
}
