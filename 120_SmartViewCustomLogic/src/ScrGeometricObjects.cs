using System;
using System.Linq;
using Kernel;
using Kernel.Tag;
using Kernel.Logic;
using Kernel.AppClient;
using Graphics.Objects.ScriptObjects;
namespace SmartView.CustomLogic
{
	/// <summary>
	/// This is the logic for one screen. The document setter fetches each named graphic object
	/// once, and the cycle and event hooks work on those cached references.
	/// </summary>
	public class ScrGeometricObjects : Graphics.IDocumentLogic, IDisposable
	{
		/// <summary>
		/// The window belongs to this instance of the screen logic. Dispose clears it for this
		/// instance only.
		/// </summary>
		private IGWindow m_oWindow;
		private static Boolean IsRunningWeb = false;
		private IGroupbox m_GroupBox4;
		private IGroupbox m_GroupBox2;
		private IGroupbox m_GroupBox3;
		private IGroupbox m_GroupBox1;
		private ILabel m_Label1;
		private IEllipse m_Ellipse1;
		private IEllipse m_Ellipse2;
		private ISymbol m_Symbol1;
		private IRectangle m_Rectangle5;
		private IRectangle m_Rectangle4;
		private IPolyLine m_Polyline1;
		private IPolyLine m_Polyline3;
		private ILine m_Line1;
		private ILine m_Line2;
		private ILine m_Line3;
		private ILine m_Line4;
		private ILine m_Line5;
		private IPolyLine m_Polyline4;
		private ITextBox m_TextBox1;
		private IEllipse m_Ellipse3;
		private IRectangle m_Rectangle3;
		private IRectangle m_Rectangle6;
		private IGroupbox m_GroupBox5;
		private IPolygon m_Polygon1;
		private IPolygon m_Polygon2;
		private IEllipse m_Ellipse4;
		private IRectangle m_Rectangle7;
		private IPolygon m_Polygon3;
		private IRectangle m_Rectangle1;
		/// <summary>
		/// Each object is fetched by its editor name and cast to its expected type. A name whose
		/// object is of a different type makes the cast throw while the document is being assigned.
		/// </summary>
		public Graphics.Objects.ScriptObjects.IGDocumentWrapper Document{ set{m_oWindow = value.getWindow();
				m_GroupBox4 = (IGroupbox) value.getScriptGraphicObjectByName("GroupBox4");
				m_GroupBox2 = (IGroupbox) value.getScriptGraphicObjectByName("GroupBox2");
				m_GroupBox3 = (IGroupbox) value.getScriptGraphicObjectByName("GroupBox3");
				m_GroupBox1 = (IGroupbox) value.getScriptGraphicObjectByName("GroupBox1");
				m_Label1 = (ILabel) value.getScriptGraphicObjectByName("Label1");
				m_Ellipse1 = (IEllipse) value.getScriptGraphicObjectByName("Ellipse1");
				m_Ellipse2 = (IEllipse) value.getScriptGraphicObjectByName("Ellipse2");
				m_Symbol1 = (ISymbol) value.getScriptGraphicObjectByName("Symbol1");
				m_Rectangle5 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle5");
				m_Rectangle4 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle4");
				m_Polyline1 = (IPolyLine) value.getScriptGraphicObjectByName("Polyline1");
				m_Polyline3 = (IPolyLine) value.getScriptGraphicObjectByName("Polyline3");
				m_Line1 = (ILine) value.getScriptGraphicObjectByName("Line1");
				m_Line2 = (ILine) value.getScriptGraphicObjectByName("Line2");
				m_Line3 = (ILine) value.getScriptGraphicObjectByName("Line3");
				m_Line4 = (ILine) value.getScriptGraphicObjectByName("Line4");
				m_Line5 = (ILine) value.getScriptGraphicObjectByName("Line5");
				m_Polyline4 = (IPolyLine) value.getScriptGraphicObjectByName("Polyline4");
				m_TextBox1 = (ITextBox) value.getScriptGraphicObjectByName("TextBox1");
				m_Ellipse3 = (IEllipse) value.getScriptGraphicObjectByName("Ellipse3");
				m_Rectangle3 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle3");
				m_Rectangle6 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle6");
				m_GroupBox5 = (IGroupbox) value.getScriptGraphicObjectByName("GroupBox5");
				m_Polygon1 = (IPolygon) value.getScriptGraphicObjectByName("Polygon1");
				m_Polygon2 = (IPolygon) value.getScriptGraphicObjectByName("Polygon2");
				m_Ellipse4 = (IEllipse) value.getScriptGraphicObjectByName("Ellipse4");
				m_Rectangle7 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle7");
				m_Polygon3 = (IPolygon) value.getScriptGraphicObjectByName("Polygon3");
				m_Rectangle1 = (IRectangle) value.getScriptGraphicObjectByName("Rectangle1");
}}
		// The defined script methods for the window wrapper.
		///<summary>
		/// This function returns a window for document
		///</summary>
		///<value>
		/// An instance of 'IGWindow' class representing the window of this document.
		///</value>
		private IGWindow Window
		{ 
			get 
			{ 
				return m_oWindow; 
			} 
		}
		///<summary>
		/// This function modifies the window width
		///</summary>
		///<value>
		/// A double value representig the window width.
		///</value>
		private double Width
		{ 
			get 
			{ 
				return m_oWindow.Width; 
			} 
			set 
			{ 
				m_oWindow.Width = value; 
			} 
		}
		///<summary>
		/// This function modifies the window height
		///</summary>
		///<value>
		/// A double value representig the window height.
		///</value>
		private double Height
		{ 
			get 
			{ 
				return m_oWindow.Height; 
			} 
			set 
			{ 
				m_oWindow.Height = value; 
			} 
		}
		///<summary>
		/// This function modifies the window left position
		///</summary>
		///<value>
		/// A double value representig the window left position.
		///</value>
		private double Left
		{ 
			get 
			{ 
				return m_oWindow.Left; 
			} 
			set 
			{ 
				m_oWindow.Left = value; 
			} 
		}
		///<summary>
		/// This function modifies the position of the top edge of the window.
		///</summary>
		///<value>
		/// A double value representing the position of the top edge of the window.
		///</value>
		private double Top
		{ 
			get 
			{ 
				return m_oWindow.Top; 
			} 
			set 
			{ 
				m_oWindow.Top = value; 
			} 
		}
		///<summary>
		/// This function modifies the window title
		///</summary>
		///<value>
		/// A string representig the window title.
		///</value>
		private string Title
		{ 
			get 
			{ 
				return m_oWindow.Title; 
			} 
			set 
			{ 
				m_oWindow.Title = value; 
			} 
		}
		///<summary>
		/// This method can be called to maximize the window.
		///</summary>
		private void Maximize()
		{
			m_oWindow.Maximize();
		}
		///<summary>
		/// This method can be called to  minimize the window.
		///</summary>
		private void Minimize()
		{
			m_oWindow.Minimize();
		}
		///<summary>
		/// This method can be called to restore the window to his original size
		///</summary>
		private void Restore()
		{
			m_oWindow.Restore();
		}
		///<summary>
		/// This method can be called to close the window.
		///</summary>
		private void Close()
		{
			m_oWindow.Close();
		}
		///<summary>
		/// This method can be called to print the window.
		///</summary>
		///<param name="title">
		/// title refers to a string representing the print project title
		///</param>
		private void Print( string title)
		{			
			m_oWindow.Print(title);
		}
		// The defined script methods for the document wrapper.
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "GroupBox4" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IGroupbox' class representing this particular Graphic Object path: "GroupBox4".
		///</value>
		Graphics.Objects.ScriptObjects.IGroupbox GroupBox4
		{ 
			get 
			{ 
				return m_GroupBox4; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "GroupBox2" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IGroupbox' class representing this particular Graphic Object path: "GroupBox4\GroupBox2".
		///</value>
		Graphics.Objects.ScriptObjects.IGroupbox GroupBox2
		{ 
			get 
			{ 
				return m_GroupBox2; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "GroupBox3" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IGroupbox' class representing this particular Graphic Object path: "GroupBox4\GroupBox3".
		///</value>
		Graphics.Objects.ScriptObjects.IGroupbox GroupBox3
		{ 
			get 
			{ 
				return m_GroupBox3; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "GroupBox1" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IGroupbox' class representing this particular Graphic Object path: "GroupBox1".
		///</value>
		Graphics.Objects.ScriptObjects.IGroupbox GroupBox1
		{ 
			get 
			{ 
				return m_GroupBox1; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Label1" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'ILabel' class representing this particular Graphic Object path: "Label1".
		///</value>
		Graphics.Objects.ScriptObjects.ILabel Label1
		{ 
			get 
			{ 
				return m_Label1; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Ellipse1" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IEllipse' class representing this particular Graphic Object path: "Ellipse1".
		///</value>
		Graphics.Objects.ScriptObjects.IEllipse Ellipse1
		{ 
			get 
			{ 
				return m_Ellipse1; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Ellipse2" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IEllipse' class representing this particular Graphic Object path: "Ellipse2".
		///</value>
		Graphics.Objects.ScriptObjects.IEllipse Ellipse2
		{ 
			get 
			{ 
				return m_Ellipse2; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Symbol1" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'ISymbol' class representing this particular Graphic Object path: "Symbol1".
		///</value>
		Graphics.Objects.ScriptObjects.ISymbol Symbol1
		{ 
			get 
			{ 
				return m_Symbol1; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Rectangle5" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IRectangle' class representing this particular Graphic Object path: "Rectangle5".
		///</value>
		Graphics.Objects.ScriptObjects.IRectangle Rectangle5
		{ 
			get 
			{ 
				return m_Rectangle5; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Rectangle4" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IRectangle' class representing this particular Graphic Object path: "Rectangle4".
		///</value>
		Graphics.Objects.ScriptObjects.IRectangle Rectangle4
		{ 
			get 
			{ 
				return m_Rectangle4; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Polyline1" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IPolyLine' class representing this particular Graphic Object path: "Polyline1".
		///</value>
		Graphics.Objects.ScriptObjects.IPolyLine Polyline1
		{ 
			get 
			{ 
				return m_Polyline1; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Polyline3" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IPolyLine' class representing this particular Graphic Object path: "Polyline3".
		///</value>
		Graphics.Objects.ScriptObjects.IPolyLine Polyline3
		{ 
			get 
			{ 
				return m_Polyline3; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Line1" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'ILine' class representing this particular Graphic Object path: "Line1".
		///</value>
		Graphics.Objects.ScriptObjects.ILine Line1
		{ 
			get 
			{ 
				return m_Line1; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Line2" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'ILine' class representing this particular Graphic Object path: "Line2".
		///</value>
		Graphics.Objects.ScriptObjects.ILine Line2
		{ 
			get 
			{ 
				return m_Line2; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Line3" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'ILine' class representing this particular Graphic Object path: "Line3".
		///</value>
		Graphics.Objects.ScriptObjects.ILine Line3
		{ 
			get 
			{ 
				return m_Line3; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Line4" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'ILine' class representing this particular Graphic Object path: "Line4".
		///</value>
		Graphics.Objects.ScriptObjects.ILine Line4
		{ 
			get 
			{ 
				return m_Line4; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Line5" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'ILine' class representing this particular Graphic Object path: "Line5".
		///</value>
		Graphics.Objects.ScriptObjects.ILine Line5
		{ 
			get 
			{ 
				return m_Line5; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Polyline4" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IPolyLine' class representing this particular Graphic Object path: "Polyline4".
		///</value>
		Graphics.Objects.ScriptObjects.IPolyLine Polyline4
		{ 
			get 
			{ 
				return m_Polyline4; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "TextBox1" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'ITextBox' class representing this particular Graphic Object path: "TextBox1".
		///</value>
		Graphics.Objects.ScriptObjects.ITextBox TextBox1
		{ 
			get 
			{ 
				return m_TextBox1; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Ellipse3" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IEllipse' class representing this particular Graphic Object path: "Ellipse3".
		///</value>
		Graphics.Objects.ScriptObjects.IEllipse Ellipse3
		{ 
			get 
			{ 
				return m_Ellipse3; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Rectangle3" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IRectangle' class representing this particular Graphic Object path: "Rectangle3".
		///</value>
		Graphics.Objects.ScriptObjects.IRectangle Rectangle3
		{ 
			get 
			{ 
				return m_Rectangle3; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Rectangle6" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IRectangle' class representing this particular Graphic Object path: "GroupBox5\Rectangle6".
		///</value>
		Graphics.Objects.ScriptObjects.IRectangle Rectangle6
		{ 
			get 
			{ 
				return m_Rectangle6; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "GroupBox5" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IGroupbox' class representing this particular Graphic Object path: "GroupBox5".
		///</value>
		Graphics.Objects.ScriptObjects.IGroupbox GroupBox5
		{ 
			get 
			{ 
				return m_GroupBox5; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Polygon1" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IPolygon' class representing this particular Graphic Object path: "GroupBox5\Polygon1".
		///</value>
		Graphics.Objects.ScriptObjects.IPolygon Polygon1
		{ 
			get 
			{ 
				return m_Polygon1; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Polygon2" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IPolygon' class representing this particular Graphic Object path: "GroupBox5\Polygon2".
		///</value>
		Graphics.Objects.ScriptObjects.IPolygon Polygon2
		{ 
			get 
			{ 
				return m_Polygon2; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Ellipse4" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IEllipse' class representing this particular Graphic Object path: "GroupBox5\Ellipse4".
		///</value>
		Graphics.Objects.ScriptObjects.IEllipse Ellipse4
		{ 
			get 
			{ 
				return m_Ellipse4; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Rectangle7" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IRectangle' class representing this particular Graphic Object path: "GroupBox5\Rectangle7".
		///</value>
		Graphics.Objects.ScriptObjects.IRectangle Rectangle7
		{ 
			get 
			{ 
				return m_Rectangle7; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Polygon3" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IPolygon' class representing this particular Graphic Object path: "GroupBox5\Polygon3".
		///</value>
		Graphics.Objects.ScriptObjects.IPolygon Polygon3
		{ 
			get 
			{ 
				return m_Polygon3; 
			} 
		}
		///<summary>
		/// This function allows to retrieve properties and methods of a graphic object called "Rectangle1" on the Editor.
		///</summary>
		///<value>
		/// An instance of 'IRectangle' class representing this particular Graphic Object path: "Rectangle1".
		///</value>
		Graphics.Objects.ScriptObjects.IRectangle Rectangle1
		{ 
			get 
			{ 
				return m_Rectangle1; 
			} 
		}		
		///<summary>
		/// This method allows to set the value of a screen tag (migration function)
		///</summary>
		public void setScreenTag(string varName, Kernel.Tag.ScriptTagWrapper tag)
		{
	
	
		}
		///<summary>
		/// This method allows to return the value of a screen tag (migration funcion)
		///</summary>
		public Kernel.Tag.ScriptTagWrapper getScreenTag(string varName)
		{
			// This lookup always returns null, so callers that dereference the result must expect
			// that case.
			return null;
		}
		public object getScreenTagValue(string screenTagExpr)
		{
			// Any failure while resolving, including a lookup that returns null, is swallowed and
			// reported to the caller as a null value.
			try
			{
				string[] splitScreenTag=new string[] {screenTagExpr};
				// Without a dot the whole expression is treated as the variable name, so the array
				// holds one element and the loop below is skipped.
				if(screenTagExpr.Contains('.'))
				{
					splitScreenTag=screenTagExpr.Split('.');
				}
				// Only the part before the first dot names the screen variable; any '#' is
				// stripped from it, and only the last '/' segment of its name is kept. The
				// remaining dotted parts are appended unchanged, so "#Var.Field" becomes "<last
				// segment>.Field".
				string screenTagName=getScreenTag(splitScreenTag[0].Replace('#'.ToString(),""))._Name.Split('/').Last();
				if(splitScreenTag.Length>1)
				{
					for(int i=1;i<splitScreenTag.Length;i++)
					{
						screenTagName+="."+splitScreenTag[i];
					}
				}
				// The rebuilt name is passed on for runtime resolution, and its result is returned
				// as the value.
				return ScreenTagItem.NormalizeRuntimeCall(screenTagName);
			}
			catch
			{
				return null;
			}
		}
		
		public event Graphics.ScreenTagChangingHandler ScreenTagChanging;
		public void RegisterOnScreenTagChanging(Graphics.ScreenTagChangingHandler handler)
		{
			// An empty event just takes the handler. Otherwise any earlier copy is removed first,
			// so the same method on the same target is subscribed at most once.
			if(ScreenTagChanging==null)
			{
				ScreenTagChanging+=handler;
			}
			else
			{
				UnregisterOnScreenTagChanging(handler);
				ScreenTagChanging+=handler;
			}
		}
		public void UnregisterOnScreenTagChanging(Graphics.ScreenTagChangingHandler handler)
		{
			if(ScreenTagChanging!=null)
			{
				// The invocation list is a snapshot, so removing entries while iterating over it
				// is allowed. Handlers match on method and target rather than on delegate
				// identity, which also catches a new delegate built for the same method.
				foreach(Delegate x in ScreenTagChanging.GetInvocationList())
				{
					if(x.Method==handler.Method && x.Target==handler.Target)
					{
						ScreenTagChanging-=(Graphics.ScreenTagChangingHandler)x;
					}
				}
			}
		}
		private void OnScreenTagChanging(string screenTag)
		{
			// The null check keeps raising the event from failing when nobody is subscribed.
			if(ScreenTagChanging!=null)
			{
				ScreenTagChanging(screenTag);
			}
		}
		public event Graphics.ScreenTagChangedHandler ScreenTagChanged;
		public void RegisterOnScreenTagChanged(Graphics.ScreenTagChangedHandler handler)
		{
			if(ScreenTagChanged==null)
			{
				ScreenTagChanged+=handler;
			}
			else
			{
				// Removing before adding keeps repeated registrations from making the handler fire
				// several times per change.
				UnregisterOnScreenTagChanged(handler);
				ScreenTagChanged+=handler;
			}
		}
		public void UnregisterOnScreenTagChanged(Graphics.ScreenTagChangedHandler handler)
		{
			if(ScreenTagChanged!=null)
			{
				// This uses the same matching rule as the changing event: equal method and equal
				// target count as the same subscription.
				foreach(Delegate x in ScreenTagChanged.GetInvocationList())
				{
					if(x.Method==handler.Method && x.Target==handler.Target)
					{
						ScreenTagChanged-=(Graphics.ScreenTagChangedHandler)x;
					}
				}
			}
		}
		private void OnScreenTagChanged(string screenTag)
		{
			// The null check keeps raising the event from failing when nobody is subscribed.
			if(ScreenTagChanged!=null)
			{
				ScreenTagChanged(screenTag);
			}
		}
		public void Dispose()
		{
			// Each object is disposed only if it was found, so a name missing from the document
			// does not stop cleanup of the rest.
			if(GroupBox4!=null)
			{
				((IAbstractGObject)GroupBox4).Dispose();
			}
			if(GroupBox2!=null)
			{
				((IAbstractGObject)GroupBox2).Dispose();
			}
			if(GroupBox3!=null)
			{
				((IAbstractGObject)GroupBox3).Dispose();
			}
			if(GroupBox1!=null)
			{
				((IAbstractGObject)GroupBox1).Dispose();
			}
			if(Label1!=null)
			{
				((IAbstractGObject)Label1).Dispose();
			}
			if(Ellipse1!=null)
			{
				((IAbstractGObject)Ellipse1).Dispose();
			}
			if(Ellipse2!=null)
			{
				((IAbstractGObject)Ellipse2).Dispose();
			}
			if(Symbol1!=null)
			{
				((IAbstractGObject)Symbol1).Dispose();
			}
			if(Rectangle5!=null)
			{
				((IAbstractGObject)Rectangle5).Dispose();
			}
			if(Rectangle4!=null)
			{
				((IAbstractGObject)Rectangle4).Dispose();
			}
			if(Polyline1!=null)
			{
				((IAbstractGObject)Polyline1).Dispose();
			}
			if(Polyline3!=null)
			{
				((IAbstractGObject)Polyline3).Dispose();
			}
			if(Line1!=null)
			{
				((IAbstractGObject)Line1).Dispose();
			}
			if(Line2!=null)
			{
				((IAbstractGObject)Line2).Dispose();
			}
			if(Line3!=null)
			{
				((IAbstractGObject)Line3).Dispose();
			}
			if(Line4!=null)
			{
				((IAbstractGObject)Line4).Dispose();
			}
			if(Line5!=null)
			{
				((IAbstractGObject)Line5).Dispose();
			}
			if(Polyline4!=null)
			{
				((IAbstractGObject)Polyline4).Dispose();
			}
			if(TextBox1!=null)
			{
				((IAbstractGObject)TextBox1).Dispose();
			}
			if(Ellipse3!=null)
			{
				((IAbstractGObject)Ellipse3).Dispose();
			}
			if(Rectangle3!=null)
			{
				((IAbstractGObject)Rectangle3).Dispose();
			}
			if(Rectangle6!=null)
			{
				((IAbstractGObject)Rectangle6).Dispose();
			}
			if(GroupBox5!=null)
			{
				((IAbstractGObject)GroupBox5).Dispose();
			}
			if(Polygon1!=null)
			{
				((IAbstractGObject)Polygon1).Dispose();
			}
			if(Polygon2!=null)
			{
				((IAbstractGObject)Polygon2).Dispose();
			}
			if(Ellipse4!=null)
			{
				((IAbstractGObject)Ellipse4).Dispose();
			}
			if(Rectangle7!=null)
			{
				((IAbstractGObject)Rectangle7).Dispose();
			}
			if(Polygon3!=null)
			{
				((IAbstractGObject)Polygon3).Dispose();
			}
			if(Rectangle1!=null)
			{
				((IAbstractGObject)Rectangle1).Dispose();
			}
			// The window reference is cleared last. Until a new document is assigned, the window
			// helpers would fail on a null reference.
			m_oWindow = null;
		}
		
		public void OnOpen(Kernel.Logic.ILogicalUnit sender)
		{

		}
		#region while
		public void OnWhile(Kernel.Logic.ILogicalUnit sender)
		{
			// Each cycle turns both lines by 3 more degrees, so a full turn takes 120 cycles. The
			// angle is never wrapped, so it keeps growing.
			Line4.Angle=Line4.Angle+3;
			Line5.Angle=Line5.Angle+3;
			// The parity of the current second picks the direction. The polyline moves down by 1
			// on even seconds and up by 1 on odd ones, so over time it oscillates instead of
			// drifting away.
			if((int)ViewerTagManager.GetTagProperty("SECOND;0", true).ValueScript %2 ==0)
			{
				Polyline4.Top=Polyline4.Top + 1;
			}
			else
			{
				Polyline4.Top=Polyline4.Top - 1;
			}
			// The rectangle's height is written to element 8 of the integer tag array on every
			// cycle, whether or not the height changed.
			ViewerTagManager.GetTagProperty("VT_INT4["+8.ToString()+"];0", true).ValueScript= (ScriptVar)Rectangle4.Height;
		}
		#region magicform_get_script_tags_function
		/// <summary>
		/// This lists the tags the cycle script reads and writes, in the same order they are used
		/// there. Index 0 is the seconds tag and index 1 is the array element.
		/// </summary>
		public Kernel.Tag.ITagProperty[] GetTags5fa6a7e6_6b7f_4b95_82c7_ed7753ea9d15()
		{
			ITagProperty[] Dynamic_Tag_Var_For_Script = new ITagProperty[2];
			// If a lookup throws, the error is ignored and the array is returned with a null entry
			// in the slot that failed.
			try
			{
				Dynamic_Tag_Var_For_Script[0]=ViewerTagManager.GetTagProperty("SECOND;0", true);
				Dynamic_Tag_Var_For_Script[1]=ViewerTagManager.GetTagProperty("VT_INT4["+8.ToString()+"];0", true);
			}
			catch(Exception)
			{}
			return Dynamic_Tag_Var_For_Script;
		}
		public Kernel.Tag.ITagProperty[] GetScreenTags5fa6a7e6_6b7f_4b95_82c7_ed7753ea9d15()
		{
			// No screen variables are used by the cycle script, so an empty array is returned
			// instead of null.
			ITagProperty[] Dynamic_Tag_Var_For_Script = new ITagProperty[0];
			return Dynamic_Tag_Var_For_Script;
		}
		#endregion
		#endregion

		public void OnClose(Kernel.Logic.ILogicalUnit sender)
		{

		}
		#region customFunctions
		/// <summary>
		/// This returns the value of the first tag passed in. The caller must supply an array with
		/// at least one element, as the matching tag list below does.
		/// </summary>
		public object Func____380e0de6_0a40_4d0b_9e64_800ac0fa44c1(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			 return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}
		#region magicform_get_script_tags_function
		public Kernel.Tag.ITagProperty[] GetTags380e0de6_0a40_4d0b_9e64_800ac0fa44c1()
		{
			// The single entry here supplies index 0 of the function's argument array.
			ITagProperty[] Dynamic_Tag_Var_For_Script = new ITagProperty[] {ViewerTagManager.GetTagProperty("VT_FLOAT2["+0.ToString()+"];0", true)};
			return Dynamic_Tag_Var_For_Script;
		}
		public Kernel.Tag.ITagProperty[] GetScreenTags380e0de6_0a40_4d0b_9e64_800ac0fa44c1()
		{
			ITagProperty[] Dynamic_Tag_Var_For_Script = new ITagProperty[0];
			return Dynamic_Tag_Var_For_Script;
		}
		#endregion
		#endregion

		public void Startup(Kernel.Logic.ILogicalUnit sender)
		{	RunServiceClientHelper.RunServiceClient("Startup");
		}
   


	}//End of class
}//End of namespace
