/*
 * Binds the named graphic objects of one display to typed fields when the host assigns Document.
 * It exposes them, and the children nested inside groups, through read-only properties, and
 * forwards window operations to one static window reference. It also resolves screen-tag
 * expressions, keeps at most one copy of each handler registered through its Register methods for
 * two tag events, and disposes the objects at the end. Document must be set before any property or
 * window helper is read, because until then every field, including the window, is null. Startup
 * hands control to a service client, and Dispose releases the objects and clears the shared
 * window.
 */
using System;
using System.Linq;
using Graphics;
using Graphics.Events.GEvents;
using Graphics.Events.ScriptEvents;
using Graphics.Objects.ScriptObjects;
using Kernel;
using Kernel.AppClient;
using Kernel.Tag;
using Kernel.Tag.Events.ScriptEvents;
using Kernel.Tag.Events.GEvents;
using Kernel.Logic;

namespace SmartView.CustomLogic
{
	/// <summary>
	/// m_oWindow and the window helpers are static, so all instances of this class share one
	/// window: the last Document assignment wins, and Dispose on any instance clears the window for
	/// every instance. All other fields are per instance.
	/// </summary>
	public class Graphics1 : IDocumentLogic, IDisposable
	{
		/// <summary>
		/// Written by the Document setter and set to null by Dispose; every static window helper
		/// dereferences it directly, so calling one before Document is set or after Dispose throws
		/// NullReferenceException.
		/// </summary>
		private static IGWindow m_oWindow;
		/// <summary>
		/// Each of these fields holds the object returned for the identically spelled name in the
		/// Document setter. The lookup result is cast directly, so a null result leaves the field
		/// null, while an object of another type throws InvalidCastException during the assignment.
		/// </summary>
		private IRectangle m_Rectangle4;
		private ILine m_Line29;
		private ILine m_Line28;
		private IRectangle m_Rectangle2;
		private IRectangle m_Rectangle3;
		private IRectangle m_Rectangle1;
		private ILabel m_Label2;
		private IGrouping m_Group9;
		private ILabel m_Label3;
		private ILabel m_Label5;
		private IGrouping m_Group14;
		private IGrouping m_Group11;
		private ILine m_Line13;
		private ILabel m_Label8;
		private ILabel m_Label9;
		private ILabel m_Label10;
		private IGrouping m_Group2;
		private IGrouping m_Group3;
		private ILabel m_Label11;
		private ILabel m_Label1;
		private ILabel m_Label6;
		private ILabel m_Label7;
		private ILabel m_Label14;
		private ILabel m_Label16;
		private ILabel m_Label17;
		private ILabel m_Label22;
		private IGrouping m_Group5;
		private IGrouping m_Group7;
		private IGrouping m_Group15;
		private IGrouping m_Group18;
		private IGrouping m_Group22;
		private ILine m_Line1;
		private IGrouping m_Group16;
		private ILine m_Line7;
		private IGrouping m_Group17;
		private ILine m_Line8;
		private ILine m_Line10;
		private ILine m_Line11;
		private IBitmap m_Image1;
		private IGrouping m_Group1;
		private IGrouping m_Group21;
		private IGrouping m_Group19;
		private ILine m_Line19;
		private IGrouping m_Group20;
		private ILine m_Line14;
		private ILine m_Line15;
		private IGrouping m_Group4;
		private ILine m_Line16;
		private ISymbol m_Symbol2;
		private ILine m_Line17;
		private IGrouping m_Group23;
		private ISymbol m_Symbol4;
		private ILine m_Line18;
		private ILabel m_Label13;
		private ILabel m_Label25;
		private ILabel m_Label27;
		private ILabel m_Label28;
		private ILine m_Line20;
		private ILine m_Line21;
		private ILine m_Line22;
		private ILine m_Line23;
		private IGrouping m_Group25;
		private IGrouping m_Group28;
		private IGrouping m_Group26;
		private IGrouping m_Group27;
		private IBitmap m_Image20;
		private IGrouping m_Group29;
		private ILabel m_Label38;
		private IGrouping m_Group30;
		private IGrouping m_Group31;
		private IGrouping m_Group32;
		private IGrouping m_Group33;
		private ILine m_Line33;
		private IGrouping m_Group34;
		/// <summary>
		/// Only a setter exists, so the host can hand the display in but nothing can read it back.
		/// Each assignment refreshes the window and every top-level field from the new value;
		/// nested children are never stored here and are looked up on demand instead.
		/// </summary>
		public IGDocumentWrapper Document
		{ 
			set
			{
				// The window is fetched first and stored in the static field, replacing whatever
				// another instance stored before.
				m_oWindow = value.getWindow();
				// If a cast fails, the setter stops at that line, leaving the fields after it with
				// their previous values (null on first use).
				m_Rectangle4 = (IRectangle)value.getScriptGraphicObjectByName("Rectangle4");
				m_Line29 = (ILine)value.getScriptGraphicObjectByName("Line29");
				m_Line28 = (ILine)value.getScriptGraphicObjectByName("Line28");
				m_Rectangle2 = (IRectangle)value.getScriptGraphicObjectByName("Rectangle2");
				m_Rectangle3 = (IRectangle)value.getScriptGraphicObjectByName("Rectangle3");
				m_Rectangle1 = (IRectangle)value.getScriptGraphicObjectByName("Rectangle1");
				m_Label2 = (ILabel)value.getScriptGraphicObjectByName("Label2");
				m_Group9 = (IGrouping)value.getScriptGraphicObjectByName("Group9");
				m_Label3 = (ILabel)value.getScriptGraphicObjectByName("Label3");
				m_Label5 = (ILabel)value.getScriptGraphicObjectByName("Label5");
				m_Group14 = (IGrouping)value.getScriptGraphicObjectByName("Group14");
				m_Group11 = (IGrouping)value.getScriptGraphicObjectByName("Group11");
				m_Line13 = (ILine)value.getScriptGraphicObjectByName("Line13");
				m_Label8 = (ILabel)value.getScriptGraphicObjectByName("Label8");
				m_Label9 = (ILabel)value.getScriptGraphicObjectByName("Label9");
				m_Label10 = (ILabel)value.getScriptGraphicObjectByName("Label10");
				m_Group2 = (IGrouping)value.getScriptGraphicObjectByName("Group2");
				m_Group3 = (IGrouping)value.getScriptGraphicObjectByName("Group3");
				m_Label11 = (ILabel)value.getScriptGraphicObjectByName("Label11");
				m_Label1 = (ILabel)value.getScriptGraphicObjectByName("Label1");
				m_Label6 = (ILabel)value.getScriptGraphicObjectByName("Label6");
				m_Label7 = (ILabel)value.getScriptGraphicObjectByName("Label7");
				m_Label14 = (ILabel)value.getScriptGraphicObjectByName("Label14");
				m_Label16 = (ILabel)value.getScriptGraphicObjectByName("Label16");
				m_Label17 = (ILabel)value.getScriptGraphicObjectByName("Label17");
				m_Label22 = (ILabel)value.getScriptGraphicObjectByName("Label22");
				m_Group5 = (IGrouping)value.getScriptGraphicObjectByName("Group5");
				m_Group7 = (IGrouping)value.getScriptGraphicObjectByName("Group7");
				m_Group15 = (IGrouping)value.getScriptGraphicObjectByName("Group15");
				m_Group18 = (IGrouping)value.getScriptGraphicObjectByName("Group18");
				m_Group22 = (IGrouping)value.getScriptGraphicObjectByName("Group22");
				m_Line1 = (ILine)value.getScriptGraphicObjectByName("Line1");
				m_Group16 = (IGrouping)value.getScriptGraphicObjectByName("Group16");
				m_Line7 = (ILine)value.getScriptGraphicObjectByName("Line7");
				m_Group17 = (IGrouping)value.getScriptGraphicObjectByName("Group17");
				m_Line8 = (ILine)value.getScriptGraphicObjectByName("Line8");
				m_Line10 = (ILine)value.getScriptGraphicObjectByName("Line10");
				m_Line11 = (ILine)value.getScriptGraphicObjectByName("Line11");
				m_Image1 = (IBitmap)value.getScriptGraphicObjectByName("Image1");
				m_Group1 = (IGrouping)value.getScriptGraphicObjectByName("Group1");
				m_Group21 = (IGrouping)value.getScriptGraphicObjectByName("Group21");
				m_Group19 = (IGrouping)value.getScriptGraphicObjectByName("Group19");
				m_Line19 = (ILine)value.getScriptGraphicObjectByName("Line19");
				m_Group20 = (IGrouping)value.getScriptGraphicObjectByName("Group20");
				m_Line14 = (ILine)value.getScriptGraphicObjectByName("Line14");
				m_Line15 = (ILine)value.getScriptGraphicObjectByName("Line15");
				m_Group4 = (IGrouping)value.getScriptGraphicObjectByName("Group4");
				m_Line16 = (ILine)value.getScriptGraphicObjectByName("Line16");
				m_Symbol2 = (ISymbol)value.getScriptGraphicObjectByName("Symbol2");
				m_Line17 = (ILine)value.getScriptGraphicObjectByName("Line17");
				m_Group23 = (IGrouping)value.getScriptGraphicObjectByName("Group23");
				m_Symbol4 = (ISymbol)value.getScriptGraphicObjectByName("Symbol4");
				m_Line18 = (ILine)value.getScriptGraphicObjectByName("Line18");
				m_Label13 = (ILabel)value.getScriptGraphicObjectByName("Label13");
				m_Label25 = (ILabel)value.getScriptGraphicObjectByName("Label25");
				m_Label27 = (ILabel)value.getScriptGraphicObjectByName("Label27");
				m_Label28 = (ILabel)value.getScriptGraphicObjectByName("Label28");
				m_Line20 = (ILine)value.getScriptGraphicObjectByName("Line20");
				m_Line21 = (ILine)value.getScriptGraphicObjectByName("Line21");
				m_Line22 = (ILine)value.getScriptGraphicObjectByName("Line22");
				m_Line23 = (ILine)value.getScriptGraphicObjectByName("Line23");
				m_Group25 = (IGrouping)value.getScriptGraphicObjectByName("Group25");
				m_Group28 = (IGrouping)value.getScriptGraphicObjectByName("Group28");
				m_Group26 = (IGrouping)value.getScriptGraphicObjectByName("Group26");
				m_Group27 = (IGrouping)value.getScriptGraphicObjectByName("Group27");
				m_Image20 = (IBitmap)value.getScriptGraphicObjectByName("Image20");
				m_Group29 = (IGrouping)value.getScriptGraphicObjectByName("Group29");
				m_Label38 = (ILabel)value.getScriptGraphicObjectByName("Label38");
				m_Group30 = (IGrouping)value.getScriptGraphicObjectByName("Group30");
				m_Group31 = (IGrouping)value.getScriptGraphicObjectByName("Group31");
				m_Group32 = (IGrouping)value.getScriptGraphicObjectByName("Group32");
				m_Group33 = (IGrouping)value.getScriptGraphicObjectByName("Group33");
				m_Line33 = (ILine)value.getScriptGraphicObjectByName("Line33");
				m_Group34 = (IGrouping)value.getScriptGraphicObjectByName("Group34");
			} 
		}
		/// <summary>
		/// The window properties and methods below are thin pass-throughs; each read or write goes
		/// straight to the shared window object with no caching or validation.
		/// </summary>
		private static IGWindow Window { get { return m_oWindow; } }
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
		/// <summary>
		/// These wrappers return nothing and add no checks; Print passes the caller's title through
		/// unchanged.
		/// </summary>
		private static void Maximize() { m_oWindow.Maximize(); }
		private static void Minimize() { m_oWindow.Minimize(); }
		private static void Restore() { m_oWindow.Restore(); }
		private static  void Close () { m_oWindow.Close(); }
		private static void Print (string title) { m_oWindow.Print(title); }
		/// <summary>
		/// Top-level properties just return the field cached by the Document setter and may return
		/// null if the lookup found nothing.
		/// </summary>
		private IRectangle Rectangle4 { get { return m_Rectangle4; } }
		private ILine Line29 { get { return m_Line29; } }
		private ILine Line28 { get { return m_Line28; } }
		private IRectangle Rectangle2 { get { return m_Rectangle2; } }
		private IRectangle Rectangle3 { get { return m_Rectangle3; } }
		private IRectangle Rectangle1 { get { return m_Rectangle1; } }
		private ILabel Label2 { get { return m_Label2; } }
		private IGrouping Group9 { get { return m_Group9; } }
		/// <summary>
		/// Nested properties are not cached: every read walks Children by index from the top-level
		/// group, so they depend on the child order stored in the display. If objects are
		/// reordered, a property returns a different object or throws InvalidCastException. If a
		/// group is null, the read throws NullReferenceException.
		/// </summary>
		private IGrouping Group13 { get { return (IGrouping)Group9.Children[0]; } }
		/// <summary>
		/// Two levels down: the first child of Group9 is a group, and that group's first child is
		/// this group.
		/// </summary>
		private IGrouping Group6 { get { return (IGrouping)((IGrouping)Group9.Children[0]).Children[0]; } }
		/// <summary>
		/// Image8 and Image10 are children 0 and 1 of Group6, which sits at Group9 → child 0 →
		/// child 0; Image10 is reached by the same walk ending at index 1.
		/// </summary>
		private IBitmap Image8 { get { return (IBitmap)((IGrouping)((IGrouping)Group9.Children[0]).Children[0]).Children[0]; } }
		private IBitmap Image10 { get { return (IBitmap)((IGrouping)((IGrouping)Group9.Children[0]).Children[0]).Children[1]; } }
		/// <summary>
		/// Label24 is the second child of Group13, a sibling of Group6 inside it.
		/// </summary>
		private ILabel Label24 { get { return (ILabel)((IGrouping)Group9.Children[0]).Children[1]; } }
		/// <summary>
		/// Group9 itself has at least two children: the nested group at index 0 and this line at
		/// index 1.
		/// </summary>
		private ILine Line12 { get { return (ILine)Group9.Children[1]; } }
		private ILabel Label3 { get { return m_Label3; } }
		private ILabel Label5 { get { return m_Label5; } }
		private IGrouping Group14 { get { return m_Group14; } }
		/// <summary>
		/// Group14 mirrors Group9's layout: a group at index 0 holding a two-image group and a
		/// label, then a line at index 1.
		/// </summary>
		private IGrouping Group10 { get { return (IGrouping)Group14.Children[0]; } }
		private IGrouping Group8 { get { return (IGrouping)((IGrouping)Group14.Children[0]).Children[0]; } }
		private IBitmap Image13 { get { return (IBitmap)((IGrouping)((IGrouping)Group14.Children[0]).Children[0]).Children[0]; } }
		private IBitmap Image14 { get { return (IBitmap)((IGrouping)((IGrouping)Group14.Children[0]).Children[0]).Children[1]; } }
		private ILabel Label23 { get { return (ILabel)((IGrouping)Group14.Children[0]).Children[1]; } }
		private ILine Line2 { get { return (ILine)Group14.Children[1]; } }
		private IGrouping Group11 { get { return m_Group11; } }
		/// <summary>
		/// Group11 is one level shallower than Group9 and Group14: its child 0 is a group of two
		/// images, and child 1 is a label.
		/// </summary>
		private IGrouping Group12 { get { return (IGrouping)Group11.Children[0]; } }
		private IBitmap Image15 { get { return (IBitmap)((IGrouping)Group11.Children[0]).Children[0]; } }
		private IBitmap Image16 { get { return (IBitmap)((IGrouping)Group11.Children[0]).Children[1]; } }
		private ILabel Label26 { get { return (ILabel)Group11.Children[1]; } }
		private ILine Line13 { get { return m_Line13; } }
		private ILabel Label8 { get { return m_Label8; } }
		private ILabel Label9 { get { return m_Label9; } }
		private ILabel Label10 { get { return m_Label10; } }
		private IGrouping Group2 { get { return m_Group2; } }
		/// <summary>
		/// Group2 is read as three children in order: image, label, image.
		/// </summary>
		private IBitmap Image3 { get { return (IBitmap)Group2.Children[0]; } }
		private ILabel Label12 { get { return (ILabel)Group2.Children[1]; } }
		private IBitmap Image5 { get { return (IBitmap)Group2.Children[2]; } }
		private IGrouping Group3 { get { return m_Group3; } }
		/// <summary>
		/// Group3 keeps its children in a different order than Group2: two bitmaps first, then the
		/// label at index 2.
		/// </summary>
		private IBitmap Bitmap33 { get { return (IBitmap)Group3.Children[0]; } }
		private IBitmap Image4 { get { return (IBitmap)Group3.Children[1]; } }
		private ILabel Label4 { get { return (ILabel)Group3.Children[2]; } }
		private ILabel Label11 { get { return m_Label11; } }
		private ILabel Label1 { get { return m_Label1; } }
		private ILabel Label6 { get { return m_Label6; } }
		private ILabel Label7 { get { return m_Label7; } }
		private ILabel Label14 { get { return m_Label14; } }
		private ILabel Label16 { get { return m_Label16; } }
		private ILabel Label17 { get { return m_Label17; } }
		private ILabel Label22 { get { return m_Label22; } }
		private IGrouping Group5 { get { return m_Group5; } }
		/// <summary>
		/// Group5 and Group7 each hold exactly the two images read at indexes 0 and 1.
		/// </summary>
		private IBitmap Image7 { get { return (IBitmap)Group5.Children[0]; } }
		private IBitmap Image9 { get { return (IBitmap)Group5.Children[1]; } }
		private IGrouping Group7 { get { return m_Group7; } }
		private IBitmap Image11 { get { return (IBitmap)Group7.Children[0]; } }
		private IBitmap Image12 { get { return (IBitmap)Group7.Children[1]; } }
		private IGrouping Group15 { get { return m_Group15; } }
		/// <summary>
		/// Groups 15, 18, 22, 16 and 17 share one shape: a label at index 0 and a line at index 1.
		/// </summary>
		private ILabel Label18 { get { return (ILabel)Group15.Children[0]; } }
		private ILine Line3 { get { return (ILine)Group15.Children[1]; } }
		private IGrouping Group18 { get { return m_Group18; } }
		private ILabel Label19 { get { return (ILabel)Group18.Children[0]; } }
		private ILine Line4 { get { return (ILine)Group18.Children[1]; } }
		private IGrouping Group22 { get { return m_Group22; } }
		private ILabel Label20 { get { return (ILabel)Group22.Children[0]; } }
		private ILine Line5 { get { return (ILine)Group22.Children[1]; } }
		private ILine Line1 { get { return m_Line1; } }
		private IGrouping Group16 { get { return m_Group16; } }
		private ILabel Label21 { get { return (ILabel)Group16.Children[0]; } }
		private ILine Line6 { get { return (ILine)Group16.Children[1]; } }
		private ILine Line7 { get { return m_Line7; } }
		private IGrouping Group17 { get { return m_Group17; } }
		private ILabel Label15 { get { return (ILabel)Group17.Children[0]; } }
		private ILine Line9 { get { return (ILine)Group17.Children[1]; } }
		private ILine Line8 { get { return m_Line8; } }
		private ILine Line10 { get { return m_Line10; } }
		private ILine Line11 { get { return m_Line11; } }
		private IBitmap Image1 { get { return m_Image1; } }
		private IGrouping Group1 { get { return m_Group1; } }
		/// <summary>
		/// Groups 1, 21, 19 and 20 each hold an image at index 0 and a label at index 1.
		/// </summary>
		private IBitmap Image17 { get { return (IBitmap)Group1.Children[0]; } }
		private ILabel Label29 { get { return (ILabel)Group1.Children[1]; } }
		private IGrouping Group21 { get { return m_Group21; } }
		private IBitmap Image6 { get { return (IBitmap)Group21.Children[0]; } }
		private ILabel Label30 { get { return (ILabel)Group21.Children[1]; } }
		private IGrouping Group19 { get { return m_Group19; } }
		private IBitmap Image18 { get { return (IBitmap)Group19.Children[0]; } }
		private ILabel Label31 { get { return (ILabel)Group19.Children[1]; } }
		private ILine Line19 { get { return m_Line19; } }
		private IGrouping Group20 { get { return m_Group20; } }
		private IBitmap Image19 { get { return (IBitmap)Group20.Children[0]; } }
		private ILabel Label32 { get { return (ILabel)Group20.Children[1]; } }
		private ILine Line14 { get { return m_Line14; } }
		private ILine Line15 { get { return m_Line15; } }
		private IGrouping Group4 { get { return m_Group4; } } 
		/// <summary>
		/// Group4 and Group23 each pair a bitmap at index 0 with a symbol at index 1.
		/// </summary>
		private IBitmap Bitmap32 { get { return (IBitmap)Group4.Children[0]; } }
		private ISymbol Symbol1 { get { return (ISymbol)Group4.Children[1]; } }
		private ILine Line16 { get { return m_Line16; } }
		private ISymbol Symbol2 { get { return m_Symbol2; } }
		private ILine Line17 { get { return m_Line17; } }
		private IGrouping Group23 { get { return m_Group23; } }
		private IBitmap Image2 { get { return (IBitmap)Group23.Children[0]; } }
		private ISymbol Symbol3 { get { return (ISymbol)Group23.Children[1]; } }
		private ISymbol Symbol4 { get { return m_Symbol4; } }
		private ILine Line18 { get { return m_Line18; } }
		private ILabel Label13 { get { return m_Label13; } }
		private ILabel Label25 { get { return m_Label25; } }
		private ILabel Label27 { get { return m_Label27; } }
		private ILabel Label28 { get { return m_Label28; } }
		private ILine Line20 { get { return m_Line20; } }
		private ILine Line21 { get { return m_Line21; } }
		private ILine Line22 { get { return m_Line22; } }
		private ILine Line23 { get { return m_Line23; } }
		private IGrouping Group25 { get { return m_Group25; } }
		/// <summary>
		/// Groups 25, 26 and 27, and later 30, 31, 32 and 34, follow the label-then-line shape.
		/// </summary>
		private ILabel Label35 { get { return (ILabel)Group25.Children[0]; } }
		private ILine Line24 { get { return (ILine)Group25.Children[1]; } }
		private IGrouping Group28 { get { return m_Group28; } }
		/// <summary>
		/// Group28 is the only group here read as four children: an ellipse, two labels and a line
		/// at indexes 0 to 3.
		/// </summary>
		private IEllipse Ellipse1 { get { return (IEllipse)Group28.Children[0]; } }
		private ILabel Label33 { get { return (ILabel)Group28.Children[1]; } }
		private ILabel Label34 { get { return (ILabel)Group28.Children[2]; } }
		private ILine Line26 { get { return (ILine)Group28.Children[3]; } }
		private IGrouping Group26 { get { return m_Group26; } }
		private ILabel Label36 { get { return (ILabel)Group26.Children[0]; } }
		private ILine Line25 { get { return (ILine)Group26.Children[1]; } }
		private IGrouping Group27 { get { return m_Group27; } }
		private ILabel Label37 { get { return (ILabel)Group27.Children[0]; } }
		private ILine Line27 { get { return (ILine)Group27.Children[1]; } }
		private IBitmap Image20 { get { return m_Image20; } }
		private IGrouping Group29 { get { return m_Group29; } }
		/// <summary>
		/// Group29 and Group33 each hold an image followed by a label.
		/// </summary>
		private IBitmap Image21 { get { return (IBitmap)Group29.Children[0]; } }
		private ILabel Label39 { get { return (ILabel)Group29.Children[1]; } }
		private ILabel Label38 { get { return m_Label38; } }
		private IGrouping Group30 { get { return m_Group30; } }
		private ILabel Label40 { get { return (ILabel)Group30.Children[0]; } }
		private ILine Line30 { get { return (ILine)Group30.Children[1]; } }
		private IGrouping Group31 { get { return m_Group31; } }
		private ILabel Label41 { get { return (ILabel)Group31.Children[0]; } }
		private ILine Line31 { get { return (ILine)Group31.Children[1]; } }
		private IGrouping Group32 { get { return m_Group32; } }
		private ILabel Label42 { get { return (ILabel)Group32.Children[0]; } }
		private ILine Line32 { get { return (ILine)Group32.Children[1]; } }
		private IGrouping Group33 { get { return m_Group33; } }
		private IBitmap Image23 { get { return (IBitmap)Group33.Children[0]; } }
		private ILabel Label44 { get { return (ILabel)Group33.Children[1]; } }
		private ILine Line33 { get { return m_Line33; } }
		private IGrouping Group34 { get { return m_Group34; } }
		private ILabel Label43 { get { return (ILabel)Group34.Children[0]; } }
		private ILine Line34 { get { return (ILine)Group34.Children[1]; } }
		#region Script
		#endregion
		#region ScreenTags
		/// <summary>
		/// The body is empty, so tags passed in here are not stored anywhere.
		/// </summary>
		public void setScreenTag(string varName, Kernel.Tag.ScriptTagWrapper tag)
		{
		}
		/// <summary>
		/// The body always returns null, whatever the name.
		/// </summary>
		public Kernel.Tag.ScriptTagWrapper getScreenTag(string varName)
		{
			return null;
		}
		/// <summary>
		/// Resolves an expression such as "#Tank.Level": the parts are "#Tank" and "Level", every
		/// '#' is removed to give "Tank", and the tag's full name is looked up. If that name is
		/// "Area/Sub/TankTag", its last '/' segment "TankTag" becomes the base and ".Level" is
		/// appended, so "TankTag.Level" goes to ScreenTagItem.NormalizeRuntimeCall, whose result is
		/// returned unchanged.
		/// </summary>
		public object getScreenTagValue(string screenTagExpr)
		{
			try 
			{
				// split on '.' if any and loop
				string[] screenTagComponents = new string[] { screenTagExpr };
				// Without a dot the expression stays a single component, so only the tag itself is
				// resolved, with no member path.
				if(screenTagExpr.Contains('.'))
					screenTagComponents = screenTagExpr.Split('.');
				// Replace removes every '#' in the first component, not only a leading one. Any
				// exception from here on, including a null returned by getScreenTag, is swallowed
				// by the catch below.
				string tagName = getScreenTag(screenTagComponents[0].Replace('#'.ToString(), ""))._Name;
				// A name without '/' is kept whole, since Split then yields a single element.
				string tagRuntimeName = tagName.Split('/').Last();
				if(screenTagComponents.Length > 1)
				{
					// The loop starts at 1 because component 0 has already been replaced by the
					// runtime name. An empty segment, as in "a..b", still adds a bare ".".
					for(int i = 1; i < screenTagComponents.Length; i++)
					{
						tagRuntimeName += "." + screenTagComponents[i];
					}
				}
				return ScreenTagItem.NormalizeRuntimeCall(tagRuntimeName);
			}
			catch
			{}
			// Reached only when an exception was caught, so callers cannot tell a failed lookup
			// from a null tag value.
			return null;
		}
		#region ScreenTagChanging
		public event ScreenTagChangingHandler ScreenTagChanging;
		/// <summary>
		/// Registering the same method on the same target again first removes every existing
		/// matching entry and then adds one. So through this method a handler is listed at most
		/// once, however often it is registered. Direct += on the public event bypasses this.
		/// </summary>
		public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
		{
			if(ScreenTagChanging == null)
			{	
				ScreenTagChanging += handler;
			}
			else 
			{
				this.UnregisterOnScreenTagChanging(handler);
				ScreenTagChanging += handler;
			}
		}
		public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
		{
			if(ScreenTagChanging != null)
			{
				// GetInvocationList returns an array, so removing entries with -= inside the loop
				// does not change the sequence being walked.
				foreach(Delegate d in ScreenTagChanging.GetInvocationList()) 
				{
					// Entries are matched by method and target, so a separately created delegate
					// for the same method on the same object counts as the same handler.
					if(d.Method == handler.Method && d.Target == handler.Target) 
					{
						// Every matching entry is removed, not only the first, which clears
						// duplicates added directly through the event.
						ScreenTagChanging -= (ScreenTagChangingHandler)d;
					}
				}
			}
		}
		/// <summary>
		/// The null check is needed because an event with no subscribers is null, and invoking it
		/// would throw.
		/// </summary>
		private void OnScreenTagChanging(string screenTag)
		{
			if(ScreenTagChanging != null) 
			{
				ScreenTagChanging(screenTag);
			}
		}
		#endregion
		#region ScreenTagChanged
		public event ScreenTagChangedHandler ScreenTagChanged;
		/// <summary>
		/// Same de-duplicating registration as RegisterOnScreenTagChanging, applied to the changed
		/// event.
		/// </summary>
		public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if(ScreenTagChanged == null)
			{	
				ScreenTagChanged += handler;
			}
			else 
			{
				this.UnregisterOnScreenTagChanged(handler);
				ScreenTagChanged += handler;
			}
		}
		public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if(ScreenTagChanged != null)
			{
				// Walks an array of the current handlers, so -= inside the loop leaves the
				// iteration unaffected.
				foreach(Delegate d in ScreenTagChanged.GetInvocationList()) 
				{
					if(d.Method == handler.Method && d.Target == handler.Target) 
					{
						ScreenTagChanged -= (ScreenTagChangedHandler)d;
					}
				}
			}
		}
		/// <summary>
		/// Raises ScreenTagChanged with the tag name only when at least one handler is registered.
		/// </summary>
		private void OnScreenTagChanged(string screenTag)
		{
			if(ScreenTagChanged != null) 
			{
				ScreenTagChanged(screenTag);
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// This is triggered in the main thread before the display is shown and after all the display logics have been attached.
		///
		/// To receive events, register for example with:
		///  m_Label.MouseLeftButtonDown += new ButtonHandler(myScript_MouseButtonDown);
		///
		/// A script function will then look like:
		///  void myScript_MouseButtonDown(ILogicalUnit sender, MouseEventArgs e) {...}
		/// </summary>
		/// <param name="sender">This script.</param>
		public void Startup(ILogicalUnit sender)
		{
			// Passes the literal hook name "Startup" to the helper, and nothing else happens here,
			// so any startup behavior lives in that call.
			RunServiceClientHelper.RunServiceClient("Startup");
		}
		private static bool IsRunningWeb = false;

		/// <summary>
		/// Each top-level object is disposed through its property, which returns the cached field;
		/// objects whose lookup returned null are skipped. Nested children such as Image8 are not
		/// disposed individually here, only their top-level groups. The fields keep their
		/// references afterwards.
		/// </summary>
		public void Dispose()
		{
			if(Rectangle4!=null) Rectangle4.Dispose();
			if(Line29!=null) Line29.Dispose();
			if(Line28!=null) Line28.Dispose();
			if(Rectangle2!=null) Rectangle2.Dispose();
			if(Rectangle3!=null) Rectangle3.Dispose();
			if(Rectangle1!=null) Rectangle1.Dispose();
			if(Label2!=null) Label2.Dispose();
			// Group9 is disposed as a whole; its nested group, images, label and line are reached
			// only through this call.
			if(Group9!=null) Group9.Dispose();
			if(Label3!=null) Label3.Dispose();
			if(Label5!=null) Label5.Dispose();
			if(Group14!=null) Group14.Dispose();
			if(Group11!=null) Group11.Dispose();
			if(Line13!=null) Line13.Dispose();
			if(Label8!=null) Label8.Dispose();
			if(Label9!=null) Label9.Dispose();
			if(Label10!=null) Label10.Dispose();
			if(Group2!=null) Group2.Dispose();
			if(Group3!=null) Group3.Dispose();
			if(Label11!=null) Label11.Dispose();
			if(Label1!=null) Label1.Dispose();
			if(Label6!=null) Label6.Dispose();
			if(Label7!=null) Label7.Dispose();
			if(Label14!=null) Label14.Dispose();
			if(Label16!=null) Label16.Dispose();
			if(Label17!=null) Label17.Dispose();
			if(Label22!=null) Label22.Dispose();
			if(Group5!=null) Group5.Dispose();
			if(Group7!=null) Group7.Dispose();
			if(Group15!=null) Group15.Dispose();
			if(Group18!=null) Group18.Dispose();
			if(Group22!=null) Group22.Dispose();
			if(Line1!=null) Line1.Dispose();
			if(Group16!=null) Group16.Dispose();
			if(Line7!=null) Line7.Dispose();
			if(Group17!=null) Group17.Dispose();
			if(Line8!=null) Line8.Dispose();
			if(Line10!=null) Line10.Dispose();
			if(Line11!=null) Line11.Dispose();
			if(Image1!=null) Image1.Dispose();
			if(Group1!=null) Group1.Dispose();
			if(Group21!=null) Group21.Dispose();
			if(Group19!=null) Group19.Dispose();
			if(Line19!=null) Line19.Dispose();
			if(Group20!=null) Group20.Dispose();
			if(Line14!=null) Line14.Dispose();
			if(Line15!=null) Line15.Dispose();
			if(Group4!=null) Group4.Dispose();
			if(Line16!=null) Line16.Dispose();
			if(Symbol2!=null) Symbol2.Dispose();
			if(Line17!=null) Line17.Dispose();
			if(Group23!=null) Group23.Dispose();
			if(Symbol4!=null) Symbol4.Dispose();
			if(Line18!=null) Line18.Dispose();
			if(Label13!=null) Label13.Dispose();
			if(Label25!=null) Label25.Dispose();
			if(Label27!=null) Label27.Dispose();
			if(Label28!=null) Label28.Dispose();
			if(Line20!=null) Line20.Dispose();
			if(Line21!=null) Line21.Dispose();
			if(Line22!=null) Line22.Dispose();
			if(Line23!=null) Line23.Dispose();
			if(Group25!=null) Group25.Dispose();
			if(Group28!=null) Group28.Dispose();
			if(Group26!=null) Group26.Dispose();
			if(Group27!=null) Group27.Dispose();
			if(Image20!=null) Image20.Dispose();
			if(Group29!=null) Group29.Dispose();
			if(Label38!=null) Label38.Dispose();
			if(Group30!=null) Group30.Dispose();
			if(Group31!=null) Group31.Dispose();
			if(Group32!=null) Group32.Dispose();
			if(Group33!=null) Group33.Dispose();
			if(Line33!=null) Line33.Dispose();
			if(Group34!=null) Group34.Dispose();
			// The shared window is cleared last, after the objects are disposed. Because the field
			// is static, any other instance's window helpers will throw from now until Document is
			// set again.
			m_oWindow = null;
		}
	}
}
