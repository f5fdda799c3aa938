/*
 * Binds one screen document's window and its named graphic objects to fields when the Document
 * property is set, and reaches nested children by fixed child positions. Every accessor below
 * depends on that setter having run first. Screen tag expressions are rewritten into runtime calls
 * through getScreenTag. Two handler lists hold each subscriber once, for tag-changing and
 * tag-changed notifications. Dispose releases the bound objects, and Startup forwards a fixed
 * "Startup" request to the service client.
 */
using Graphics;
using Kernel;
using Kernel.AppClient;
using Kernel.Logic;
using Kernel.Tag;
using System;
using System.Linq;

using GraphicsObjects = Graphics.Objects;

namespace VelmeWelrevan.CustomLogic
{
	public class ScrArchitecture04 : IDocumentLogic, IDisposable
	{
		/// <summary>
		/// Static, so it is shared by every instance of this class: the last Document set wins, and
		/// any instance's Dispose clears it for all of them.
		/// </summary>
		static GraphicsObjects.ScriptObjects.IGWindow m_oWindow;

		static bool IsRunningWeb;

		#region Window

		static GraphicsObjects.ScriptObjects.IGWindow Window
		{
			get { return m_oWindow; }
		}

		/// <summary>
		/// The window accessors forward straight to m_oWindow, so they throw NullReferenceException
		/// before Document is set or after Dispose.
		/// </summary>
		static double  Width
		{
			get { return m_oWindow.Width; }
			set { m_oWindow.Width = (value); }
		}

		static double  Height
		{
			get { return m_oWindow.Height; }
			set { m_oWindow.Height = (value); }
		}

		static double  Left
		{
			get { return m_oWindow.Left; }
			set { m_oWindow.Left = (value); }
		}

		static double  Top
		{
			get { return m_oWindow.Top; }
			set { m_oWindow.Top = (value); }
		}

		static string  Title
		{
			get { return m_oWindow.Title; }
			set { m_oWindow.Title = (value); }
		}


		static void  Maximize()
		{
			 m_oWindow.Maximize();
		}

		static void  Minimize()
		{
			 m_oWindow.Minimize();
		}

		static void  Restore()
		{
			 m_oWindow.Restore();
		}

		static void  Close()
		{
			 m_oWindow.Close();
		}

		static void Print(string title)
		{
			m_oWindow.Print(title);
		}

		#endregion

		public GraphicsObjects.ScriptObjects.IGDocumentWrapper Document
		{
			set
			{
				// The window is taken first, then each object is fetched by name and cast. A name
				// bound to an object of another type throws InvalidCastException here, before the
				// remaining fields are assigned.
				m_oWindow = value.getWindow();
				m_Group11 = (GraphicsObjects.ScriptObjects.IGrouping)value.getScriptGraphicObjectByName("Group11");
			m_Symbol2 = (GraphicsObjects.ScriptObjects.ISymbol)value.getScriptGraphicObjectByName("Symbol2");
			m_Symbol3 = (GraphicsObjects.ScriptObjects.ISymbol)value.getScriptGraphicObjectByName("Symbol3");
			m_Symbol4 = (GraphicsObjects.ScriptObjects.ISymbol)value.getScriptGraphicObjectByName("Symbol4");
			m_Group1 = (GraphicsObjects.ScriptObjects.IGrouping)value.getScriptGraphicObjectByName("Group1");
			m_Group21 = (GraphicsObjects.ScriptObjects.IGrouping)value.getScriptGraphicObjectByName("Group21");
			m_Group19 = (GraphicsObjects.ScriptObjects.IGrouping)value.getScriptGraphicObjectByName("Group19");
			m_Group20 = (GraphicsObjects.ScriptObjects.IGrouping)value.getScriptGraphicObjectByName("Group20");
			m_Symbol5 = (GraphicsObjects.ScriptObjects.ISymbol)value.getScriptGraphicObjectByName("Symbol5");
			m_Label1 = (GraphicsObjects.ScriptObjects.ILabel)value.getScriptGraphicObjectByName("Label1");



			}
		}

		GraphicsObjects.ScriptObjects.IGrouping m_Group11;

		GraphicsObjects.ScriptObjects.IGrouping Group11
		{
			get { return m_Group11; }
	
		}

		/// <summary>
		/// Group12, Image15 and Image16 depend on child order inside Group11: Group12 must be child
		/// 0, and its children 0 and 1 must be bitmaps.
		/// </summary>
		GraphicsObjects.ScriptObjects.IGrouping Group12
		{
			get { return (GraphicsObjects.ScriptObjects.IGrouping) Group11.Children[0]; }
	
		}

		GraphicsObjects.ScriptObjects.IBitmap Image15
		{
			get { return (GraphicsObjects.ScriptObjects.IBitmap) ((GraphicsObjects.ScriptObjects.IGrouping)Group11.Children[0]).Children[0]; }
	
		}

		GraphicsObjects.ScriptObjects.IBitmap Image16
		{
			get { return (GraphicsObjects.ScriptObjects.IBitmap) ((GraphicsObjects.ScriptObjects.IGrouping)Group11.Children[0]).Children[1]; }
	
		}

		GraphicsObjects.ScriptObjects.ILabel Label26
		{
			get { return (GraphicsObjects.ScriptObjects.ILabel) Group11.Children[1]; }
	
		}

		GraphicsObjects.ScriptObjects.ISymbol m_Symbol2;

		GraphicsObjects.ScriptObjects.ISymbol Symbol2
		{
			get { return m_Symbol2; }
	
		}

		GraphicsObjects.ScriptObjects.ISymbol m_Symbol3;

		GraphicsObjects.ScriptObjects.ISymbol Symbol3
		{
			get { return m_Symbol3; }
	
		}

		GraphicsObjects.ScriptObjects.ISymbol m_Symbol4;

		GraphicsObjects.ScriptObjects.ISymbol Symbol4
		{
			get { return m_Symbol4; }
	
		}

		GraphicsObjects.ScriptObjects.IGrouping m_Group1;

		GraphicsObjects.ScriptObjects.IGrouping Group1
		{
			get { return m_Group1; }
	
		}

		/// <summary>
		/// Group1, Group21, Group19 and Group20 each hold a bitmap at child 0 and a label at child
		/// 1. Reordering children in the document breaks these casts.
		/// </summary>
		GraphicsObjects.ScriptObjects.IBitmap Image17
		{
			get { return (GraphicsObjects.ScriptObjects.IBitmap) Group1.Children[0]; }
	
		}

		GraphicsObjects.ScriptObjects.ILabel Label29
		{
			get { return (GraphicsObjects.ScriptObjects.ILabel) Group1.Children[1]; }
	
		}

		GraphicsObjects.ScriptObjects.IGrouping m_Group21;

		GraphicsObjects.ScriptObjects.IGrouping Group21
		{
			get { return m_Group21; }
	
		}

		GraphicsObjects.ScriptObjects.IBitmap Image6
		{
			get { return (GraphicsObjects.ScriptObjects.IBitmap) Group21.Children[0]; }
	
		}

		GraphicsObjects.ScriptObjects.ILabel Label30
		{
			get { return (GraphicsObjects.ScriptObjects.ILabel) Group21.Children[1]; }
	
		}

		GraphicsObjects.ScriptObjects.IGrouping m_Group19;

		GraphicsObjects.ScriptObjects.IGrouping Group19
		{
			get { return m_Group19; }
	
		}

		GraphicsObjects.ScriptObjects.IBitmap Image18
		{
			get { return (GraphicsObjects.ScriptObjects.IBitmap) Group19.Children[0]; }
	
		}

		GraphicsObjects.ScriptObjects.ILabel Label31
		{
			get { return (GraphicsObjects.ScriptObjects.ILabel) Group19.Children[1]; }
	
		}

		GraphicsObjects.ScriptObjects.IGrouping m_Group20;

		GraphicsObjects.ScriptObjects.IGrouping Group20
		{
			get { return m_Group20; }
	
		}

		GraphicsObjects.ScriptObjects.IBitmap Image19
		{
			get { return (GraphicsObjects.ScriptObjects.IBitmap) Group20.Children[0]; }
	
		}

		GraphicsObjects.ScriptObjects.ILabel Label32
		{
			get { return (GraphicsObjects.ScriptObjects.ILabel) Group20.Children[1]; }
	
		}

		GraphicsObjects.ScriptObjects.ISymbol m_Symbol5;

		GraphicsObjects.ScriptObjects.ISymbol Symbol5
		{
			get { return m_Symbol5; }
	
		}

		GraphicsObjects.ScriptObjects.ILabel m_Label1;

		GraphicsObjects.ScriptObjects.ILabel Label1
		{
			get { return m_Label1; }
	
		}

		#region Screentag methods

		public void setScreenTag(string varName, ScriptTagWrapper tag)

		{

		}

		/// <summary>
		/// Returns null as written. getScreenTagValue dereferences this result, so a null here
		/// makes that method fall into its catch and return null.
		/// </summary>
		public ScriptTagWrapper getScreenTag(string varName)
		{
			return null;
		}

		public object getScreenTagValue(string screenTagExpr)

		{
			try
			{
				// Example: "#Tag1.Value" splits into ["#Tag1","Value"], and "Tag1" is looked up.
				// If the tag's _Name is "Area/Tag1", basePart becomes "Tag1", then "Tag1.Value"
				// after the loop.
				var temp = new[] { screenTagExpr };
				if (screenTagExpr.Contains('.'))
				{

					temp = screenTagExpr.Split('.');




				}

				// Replace strips every '#' in the first segment, not only a leading one. Only the
				// part of _Name after its last '/' is kept.
				var basePart = getScreenTag(temp[0].Replace('#'.ToString(), "")).
					_Name.Split('/').Last();

				if (temp.Length > 1)
				{
					for (int i = 1; i < temp.Length; i++)
					{
						basePart = basePart + "." + temp[i];
					}
				}

				// Any exception, including a null screenTagExpr or a null tag from the lookup, is
				// swallowed, and the method returns null below.
				return ScreenTagItem.NormalizeRuntimeCall(basePart);
			}
			catch
			{

			}

			return null;
		}

		#endregion


		#region Screentag Changing and Changed implementation

		public event ScreenTagChangingHandler ScreenTagChanging;

		/// <summary>
		/// Removing any equal subscription before adding keeps each handler in the list at most
		/// once. Registering the same handler twice leaves a single entry.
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
				// GetInvocationList returns an array, so removing from the event inside the loop
				// does not disturb the iteration. Matching on Method and Target also removes
				// separate delegate instances that wrap the same method on the same object.
				foreach (Delegate d in ScreenTagChanging.GetInvocationList())
				{
					if (d.Method == handler.Method && d.Target == handler.Target)
					{
						ScreenTagChanging -= (ScreenTagChangingHandler)d;
					}
				}
			}
		}

		private void OnScreenTagChanging(string screenTag)
		{
			// The null check avoids a NullReferenceException when there are no subscribers.
			if (ScreenTagChanging != null)
			{
				ScreenTagChanging(screenTag);
			}
		}


		public event ScreenTagChangedHandler ScreenTagChanged;

		/// <summary>
		/// Same once-only registration rule as RegisterOnScreenTagChanging, applied to the changed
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

		public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if (ScreenTagChanged != null)
			{
				// Same removal by Method and Target as for the changing event.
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
			// The null check avoids a NullReferenceException when there are no subscribers.
			if (ScreenTagChanged != null)
			{
				ScreenTagChanged(screenTag);
			}
		}
		#endregion

		#region Dispose


		public void Dispose()  
		{

			// Only the top-level objects held in fields are disposed here, each after a null
			// check. Children reached by index are not disposed separately in this method.
			if (Group11 != null) Group11.Dispose();

		if (Symbol2 != null) Symbol2.Dispose();

		if (Symbol3 != null) Symbol3.Dispose();

		if (Symbol4 != null) Symbol4.Dispose();

		if (Group1 != null) Group1.Dispose();

		if (Group21 != null) Group21.Dispose();

		if (Group19 != null) Group19.Dispose();

		if (Group20 != null) Group20.Dispose();

		if (Symbol5 != null) Symbol5.Dispose();

		if (Label1 != null) Label1.Dispose();




			// Clearing the static window affects every instance. Afterwards the window accessors
			// throw until Document is set again.
			m_oWindow = null;
		}

		#endregion


		#region Startup method

		public void Startup(ILogicalUnit sender)
		{
			// The sender argument is ignored, and only the literal "Startup" is passed on.
			RunServiceClientHelper.RunServiceClient("Startup");
		}

		#endregion
    }
}
