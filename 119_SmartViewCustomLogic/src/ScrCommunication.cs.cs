/*
 * Binds a screen's named graphic objects to typed fields, wraps the screen window in static
 * helpers, and implements the screen-tag and change-event members of the document-logic interface.
 * The host must assign Document before any accessor, window helper or tag lookup is used, since
 * every field starts null. The window reference is static, so every instance shares whichever
 * window was assigned last, and Dispose clears it for all of them. Tag-value lookups strip the
 * expression, resolve its first part through getScreenTag and rebuild a dotted runtime call. The
 * two event pairs let a handler be registered at most once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DORTEVIK.SmartView.Graphics;
using DORTEVIK.SmartView.Graphics.Objects.ScriptObjects;
using DORTEVIK.SmartView.Graphics.Objects.GraphicObjectsProxy;
using DORTEVIK.SmartView.Graphics.Toolbox;
using DORTEVIK.SmartView.Kernel;
using DORTEVIK.SmartView.Kernel.Tag;
using DORTEVIK.SmartView.Kernel.Data;
using DORTEVIK.SmartView.Kernel.Logic;
using DORTEVIK.SmartView.Kernel.Util;
using DORTEVIK.SmartView.Kernel.Diagnostics;

using System.Runtime.CompilerServices;
using DORTEVIK.SmartView.Graphics.Objects.GraphicObjectsProxy;

namespace SmartView.CustomLogic
{
/// <summary>
/// Logic attached to one screen document; it does nothing useful until the Document setter has run.
/// </summary>
public class ScrCommunication : IDocumentLogic, IDisposable
{

  #region private variables
    #region DocumentObjects

		/// <summary>
		/// Static, so it is shared by all instances; assigned by the Document setter and set back
		/// to null by Dispose.
		/// </summary>
		private static IGWindow m_oWindow;
    	private static bool IsRunningWeb;
		/// <summary>
		/// Each graphic-object field below is filled by the Document setter from the object with
		/// the same name, and stays null until then.
		/// </summary>
		private IGroupbox m_GroupBox2;
		private IBitmap m_Bitmap17;
		private IBitmap m_Bitmap1;
		private IBitmap m_Bitmap2;
		private IBitmap m_Bitmap3;
		private IBitmap m_Bitmap4;
		private IBitmap m_Bitmap5;
		private IBitmap m_Bitmap6;
		private IBitmap m_Bitmap7;
		private IBitmap m_Bitmap9;
		private IBitmap m_Bitmap10;
		private IBitmap m_Bitmap11;
		private ILabel m_Label5;
		private ILabel m_Label7;
		private IBitmap m_Bitmap12;
		private ILabel m_Label3;
		private IBitmap m_Bitmap14;
		private IBitmap m_Bitmap15;
		private ILabel m_Label8;
		private IBitmap m_Bitmap16;
		private ILabel m_Label1;
		private IBitmap m_Bitmap19;
		private IBitmap m_Bitmap21;
		private IBitmap m_Bitmap22;
		private IBitmap m_Bitmap23;
		private IBitmap m_Bitmap24;
		private ILabel m_Label2;
		private ILabel m_Label10;
		private IBitmap m_Bitmap26;
		private IBitmap m_Bitmap25;
		private ILabel m_Label11;
		private IBitmap m_Bitmap18;
		private IBitmap m_Image1;
		private IBitmap m_Image2;
		private IEllipse m_Ellipse1;
		private IBitmap m_Image3;
		private IBitmap m_Image4;

		#endregion
		/// <summary>
		/// Write-only: assigning a document looks up each object by name and casts it, so an object
		/// whose type does not match its field makes the cast throw an InvalidCastException.
		/// </summary>
		public IGDocumentWrapper Document
		{
			set 
			{
				// Overwrites the shared static window, so the most recently assigned document's
				// window wins for every instance.
				m_oWindow = value.getWindow();
				m_GroupBox2 = (IGroupbox)value.getScriptGraphicObjectByName("GroupBox2");
				m_Bitmap17 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap17");
				m_Bitmap1 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap1");
				m_Bitmap2 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap2");
				m_Bitmap3 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap3");
				m_Bitmap4 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap4");
				m_Bitmap5 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap5");
				m_Bitmap6 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap6");
				m_Bitmap7 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap7");
				m_Bitmap9 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap9");
				m_Bitmap10 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap10");
				m_Bitmap11 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap11");
				m_Label5 = (ILabel)value.getScriptGraphicObjectByName("Label5");
				m_Label7 = (ILabel)value.getScriptGraphicObjectByName("Label7");
				m_Bitmap12 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap12");
				m_Label3 = (ILabel)value.getScriptGraphicObjectByName("Label3");
				m_Bitmap14 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap14");
				m_Bitmap15 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap15");
				m_Label8 = (ILabel)value.getScriptGraphicObjectByName("Label8");
				m_Bitmap16 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap16");
				m_Label1 = (ILabel)value.getScriptGraphicObjectByName("Label1");
				m_Bitmap19 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap19");
				m_Bitmap21 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap21");
				m_Bitmap22 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap22");
				m_Bitmap23 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap23");
				m_Bitmap24 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap24");
				m_Label2 = (ILabel)value.getScriptGraphicObjectByName("Label2");
				m_Label10 = (ILabel)value.getScriptGraphicObjectByName("Label10");
				m_Bitmap26 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap26");
				m_Bitmap25 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap25");
				m_Label11 = (ILabel)value.getScriptGraphicObjectByName("Label11");
				m_Bitmap18 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap18");
				m_Image1 = (IBitmap)value.getScriptGraphicObjectByName("Image1");
				m_Image2 = (IBitmap)value.getScriptGraphicObjectByName("Image2");
				m_Ellipse1 = (IEllipse)value.getScriptGraphicObjectByName("Ellipse1");
				m_Image3 = (IBitmap)value.getScriptGraphicObjectByName("Image3");
				m_Image4 = (IBitmap)value.getScriptGraphicObjectByName("Image4");

			}
		}

		#region GraphicObjects
		
		private static IGWindow Window
		{
			get { return m_oWindow; }			
		}
		
		/// <summary>
		/// These window helpers dereference the static window directly, so they throw a
		/// NullReferenceException before Document is set or after any instance's Dispose.
		/// </summary>
		private static double Width
		{
			get { return m_oWindow.Width; }			
			set { m_oWindow.Width = value; }
		}
		private static double Height
		{
			get { return m_oWindow.Height; }			
			set { m_oWindow.Height = value; }
		}
		private static double Left
		{
			get { return m_oWindow.Left; }			
			set { m_oWindow.Left = value; }
		}
		private static double Top
		{
			get { return m_oWindow.Top; }			
			set { m_oWindow.Top = value; }
		}
		private static string Title
		{
			get { return m_oWindow.Title; }			
			set { m_oWindow.Title = value; }
		}
		private static void Maximize()
		{
			m_oWindow.Maximize();
		}
		
		private static void Minimize()
		{
			m_oWindow.Minimize();
		}
		
		private static void Restore()
		{
			m_oWindow.Restore();
		}
		private static void Close()
		{
			m_oWindow.Close();
		}
		private static void Print(string title)
		{
			m_oWindow.Print(title);
		}
		/// <summary>
		/// Read-only accessors over the fields; Dispose reads through them.
		/// </summary>
		private IGroupbox GroupBox2
		{
			get { return m_GroupBox2; }
		}
		private IBitmap Bitmap17
		{
			get { return m_Bitmap17; }
		}
		private IBitmap Bitmap1
		{
			get { return m_Bitmap1; }
		}
		private IBitmap Bitmap2
		{
			get { return m_Bitmap2; }
		}
		private IBitmap Bitmap3
		{
			get { return m_Bitmap3; }
		}
		private IBitmap Bitmap4
		{
			get { return m_Bitmap4; }
		}
		private IBitmap Bitmap5
		{
			get { return m_Bitmap5; }
		}
		private IBitmap Bitmap6
		{
			get { return m_Bitmap6; }
		}
		private IBitmap Bitmap7
		{
			get { return m_Bitmap7; }
		}
		private IBitmap Bitmap9
		{
			get { return m_Bitmap9; }
		}
		private IBitmap Bitmap10
		{
			get { return m_Bitmap10; }
		}
		private IBitmap Bitmap11
		{
			get { return m_Bitmap11; }
		}
		private ILabel Label5
		{
			get { return m_Label5; }
		}
		private ILabel Label7
		{
			get { return m_Label7; }
		}
		private IBitmap Bitmap12
		{
			get { return m_Bitmap12; }
		}
		private ILabel Label3
		{
			get { return m_Label3; }
		}
		private IBitmap Bitmap14
		{
			get { return m_Bitmap14; }
		}
		private IBitmap Bitmap15
		{
			get { return m_Bitmap15; }
		}
		private ILabel Label8
		{
			get { return m_Label8; }
		}
		private IBitmap Bitmap16
		{
			get { return m_Bitmap16; }
		}
		private ILabel Label1
		{
			get { return m_Label1; }
		}
		private IBitmap Bitmap19
		{
			get { return m_Bitmap19; }
		}
		private IBitmap Bitmap21
		{
			get { return m_Bitmap21; }
		}
		private IBitmap Bitmap22
		{
			get { return m_Bitmap22; }
		}
		private IBitmap Bitmap23
		{
			get { return m_Bitmap23; }
		}
		private IBitmap Bitmap24
		{
			get { return m_Bitmap24; }
		}
		private ILabel Label2
		{
			get { return m_Label2; }
		}
		private ILabel Label10
		{
			get { return m_Label10; }
		}
		private IBitmap Bitmap26
		{
			get { return m_Bitmap26; }
		}
		private IBitmap Bitmap25
		{
			get { return m_Bitmap25; }
		}
		private ILabel Label11
		{
			get { return m_Label11; }
		}
		private IBitmap Bitmap18
		{
			get { return m_Bitmap18; }
		}
		private IBitmap Image1
		{
			get { return m_Image1; }
		}
		private IBitmap Image2
		{
			get { return m_Image2; }
		}
		private IEllipse Ellipse1
		{
			get { return m_Ellipse1; }
		}
		private IBitmap Image3
		{
			get { return m_Image3; }
		}
		private IBitmap Image4
		{
			get { return m_Image4; }
		}

		#endregion
	#endregion

	/// <summary>
	/// Intentionally empty: tags passed in are not stored.
	/// </summary>
	public void setScreenTag(string varName, ScriptTagWrapper tag)
	{
	}
  
		

	/// <summary>
	/// Has no tag store and answers null for every name.
	/// </summary>
	public ScriptTagWrapper getScreenTag(string varName)
	{
			return null;
	}

	/// <summary>
	/// Builds a runtime call from a screen-tag expression. Example: "#Tag.Value" splits into
	/// ["#Tag", "Value"], '#' is removed to give "Tag", the resolved tag's _Name such as
	/// "Folder/Tag" is cut to its last '/' segment "Tag", ".Value" is appended, and "Tag.Value" is
	/// then normalised.
	/// </summary>
	public object getScreenTagValue(string screenTagExpr)
	{
		try
		{
		
			string[] names = new[] { screenTagExpr };
			// An expression without a dot keeps its single element, so the loop below adds
			// nothing.
			if (screenTagExpr.Contains('.'))
			{
				names = screenTagExpr.Split('.');
			}
		
			// Replace removes every '#', not only a leading one.
			string runtimeCall = getScreenTag(names[0].Replace('#'.ToString(), ""))._Name.Split('/').Last();
			if (names.Length > 1)
			{
				for (int i = 1; i < names.Length; i++)
				{
					runtimeCall += "." + names[i];
				}
			}
			return ScreenTagItem.NormalizeRuntimeCall(runtimeCall);
		}
		catch {}
		return null;
	}
	
	public event ScreenTagChangingHandler ScreenTagChanging;

	/// <summary>
	/// Removes any existing entries with the same method and target before adding, so registering
	/// the same handler twice still leaves exactly one subscription.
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
			// GetInvocationList returns a separate array, so removing subscribers inside the loop
			// does not disturb the iteration.
			foreach (Delegate d in ScreenTagChanging.GetInvocationList())
			{
				// Matches by method and target rather than delegate identity, so a newly created
				// delegate for the same instance method still removes the earlier one.
				if (d.Method == handler.Method && d.Target == handler.Target)
				{
					ScreenTagChanging -= (ScreenTagChangingHandler)d;
				}
			}	     
		}
	}

	/// <summary>
	/// Invokes every subscriber in registration order; does nothing when there are none.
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
	/// Same register-once rule as RegisterOnScreenTagChanging, applied to the changed event.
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
	/// Removes all subscriptions whose method and target match the handler; does nothing if there
	/// are no subscribers.
	/// </summary>
	public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
	{
		if (ScreenTagChanged != null)
		{
			foreach (Delegate d in ScreenTagChanged.GetInvocationList())
			{
				if (d.Method == handler.Method && d.Target == handler.Target)
				{
					ScreenTagChanged -= (ScreenTagChangedHandler)d;
				}
			}	     
		}
	}

	private void OnScreenTagChanged(string screenTag)
	{
		if (ScreenTagChanged != null)
		{
			ScreenTagChanged(screenTag);
		}
	}

/// <summary>
/// Dispose of all graphic objects
/// </summary>

	public void Dispose()
	{
		// Each object is null-checked, so calling this before Document was assigned skips every
		// disposal and only clears the window. The fields are not reset afterwards.
		if (GroupBox2 != null)
			GroupBox2.Dispose();
		if (Bitmap17 != null)
			Bitmap17.Dispose();
		if (Bitmap1 != null)
			Bitmap1.Dispose();
		if (Bitmap2 != null)
			Bitmap2.Dispose();
		if (Bitmap3 != null)
			Bitmap3.Dispose();
		if (Bitmap4 != null)
			Bitmap4.Dispose();
		if (Bitmap5 != null)
			Bitmap5.Dispose();
		if (Bitmap6 != null)
			Bitmap6.Dispose();
		if (Bitmap7 != null)
			Bitmap7.Dispose();
		if (Bitmap9 != null)
			Bitmap9.Dispose();
		if (Bitmap10 != null)
			Bitmap10.Dispose();
		if (Bitmap11 != null)
			Bitmap11.Dispose();
		if (Label5 != null)
			Label5.Dispose();
		if (Label7 != null)
			Label7.Dispose();
		if (Bitmap12 != null)
			Bitmap12.Dispose();
		if (Label3 != null)
			Label3.Dispose();
		if (Bitmap14 != null)
			Bitmap14.Dispose();
		if (Bitmap15 != null)
			Bitmap15.Dispose();
		if (Label8 != null)
			Label8.Dispose();
		if (Bitmap16 != null)
			Bitmap16.Dispose();
		if (Label1 != null)
			Label1.Dispose();
		if (Bitmap19 != null)
			Bitmap19.Dispose();
		if (Bitmap21 != null)
			Bitmap21.Dispose();
		if (Bitmap22 != null)
			Bitmap22.Dispose();
		if (Bitmap23 != null)
			Bitmap23.Dispose();
		if (Bitmap24 != null)
			Bitmap24.Dispose();
		if (Label2 != null)
			Label2.Dispose();
		if (Label10 != null)
			Label10.Dispose();
		if (Bitmap26 != null)
			Bitmap26.Dispose();
		if (Bitmap25 != null)
			Bitmap25.Dispose();
		if (Label11 != null)
			Label11.Dispose();
		if (Bitmap18 != null)
			Bitmap18.Dispose();
		if (Image1 != null)
			Image1.Dispose();
		if (Image2 != null)
			Image2.Dispose();
		if (Ellipse1 != null)
			Ellipse1.Dispose();
		if (Image3 != null)
			Image3.Dispose();
		if (Image4 != null)
			Image4.Dispose();
		
		// Clears the window shared by all instances, so window helpers on any instance fail from
		// here on.
		m_oWindow = null;
	}

	/// <summary>
	/// Ignores sender and passes the literal "Startup" to the run-service client helper.
	/// </summary>
	public void Startup(ILogicalUnit sender)
	{
	  Kernel.AppClient.RunServiceClientHelper.RunServiceClient("Startup");
	}
}
}// SmartView.CustomLogic
