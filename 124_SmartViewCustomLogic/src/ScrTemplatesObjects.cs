/*
 * Binds a screen's named group boxes and template objects to typed fields, passes window
 * operations through to one shared window, and manages two screen-tag events for that screen. The
 * Document setter must run first. It stores the window in a static field and looks up each graphic
 * object by name, casting it to IGroupbox or IUserObject. The window properties and methods all
 * dereference that static field, so they only work between binding and Dispose. getScreenTagValue
 * builds an attribute expression from the object that getScreenTag returns. The register methods
 * drop any matching handler before adding it again, and Dispose disposes each bound object that is
 * not null, then clears the window.
 */
using System;
using System.Linq;
using Graphics;
using Kernel;
using Kernel.Tag;
using Kernel.Alarm;
using Kernel.Logic;
using Graphics.Objects.ScriptObjects;
using Kernel.AppClient;
using SmartView.CustomLogic;

#pragma warning disable 108

namespace SmartView.CustomLogic
{	
	/// <summary>
	/// Implements IDocumentLogic. Each instance holds its own object references, but the window
	/// field is static, so every instance of this class shares the same window.
	/// </summary>
	public class ScrTemplatesObjects : IDocumentLogic
	{
		/// <summary>
		/// Write-only property whose setter performs the whole binding step. Each cast is a direct
		/// cast, so an object found under a name but of a different type raises
		/// InvalidCastException and stops the binding part-way. A null lookup result simply stays
		/// null in its field, and Dispose skips null fields.
		/// </summary>
		public IGDocumentWrapper Document
		{
			set
			{
				// The window is stored in a static field, so binding a second instance's document
				// replaces the window used by all instances.
				m_oWindow = value.getWindow();
				m_GroupBox9 = (IGroupbox)value.getScriptGraphicObjectByName("GroupBox9");
				m_GroupBox8 = (IGroupbox)value.getScriptGraphicObjectByName("GroupBox8");
				m_GroupBox7 = (IGroupbox)value.getScriptGraphicObjectByName("GroupBox7");
				m_GroupBox6 = (IGroupbox)value.getScriptGraphicObjectByName("GroupBox6");
				m_GroupBox2 = (IGroupbox)value.getScriptGraphicObjectByName("GroupBox2");
				m_Template42 = (IUserObject)value.getScriptGraphicObjectByName("Template42");
				m_GroupBox5 = (IGroupbox)value.getScriptGraphicObjectByName("GroupBox5");
				m_GroupBox3 = (IGroupbox)value.getScriptGraphicObjectByName("GroupBox3");
				m_Template41 = (IUserObject)value.getScriptGraphicObjectByName("Template41");
				m_Template5 = (IUserObject)value.getScriptGraphicObjectByName("Template5");
				m_Template6 = (IUserObject)value.getScriptGraphicObjectByName("Template6");
				m_Template8 = (IUserObject)value.getScriptGraphicObjectByName("Template8");
				m_Template9 = (IUserObject)value.getScriptGraphicObjectByName("Template9");
				m_Template7 = (IUserObject)value.getScriptGraphicObjectByName("Template7");
				m_Template13 = (IUserObject)value.getScriptGraphicObjectByName("Template13");
				m_Template14 = (IUserObject)value.getScriptGraphicObjectByName("Template14");
				m_Template17 = (IUserObject)value.getScriptGraphicObjectByName("Template17");
				m_Template19 = (IUserObject)value.getScriptGraphicObjectByName("Template19");
				m_Template20 = (IUserObject)value.getScriptGraphicObjectByName("Template20");
				m_Template25 = (IUserObject)value.getScriptGraphicObjectByName("Template25");
				m_Template26 = (IUserObject)value.getScriptGraphicObjectByName("Template26");
				m_Template28 = (IUserObject)value.getScriptGraphicObjectByName("Template28");
				m_Template29 = (IUserObject)value.getScriptGraphicObjectByName("Template29");
				m_Template30 = (IUserObject)value.getScriptGraphicObjectByName("Template30");
				m_Template31 = (IUserObject)value.getScriptGraphicObjectByName("Template31");
				m_Template32 = (IUserObject)value.getScriptGraphicObjectByName("Template32");
				m_Template18 = (IUserObject)value.getScriptGraphicObjectByName("Template18");
				m_Template33 = (IUserObject)value.getScriptGraphicObjectByName("Template33");
				m_GroupBox1 = (IGroupbox)value.getScriptGraphicObjectByName("GroupBox1");
				m_Template2 = (IUserObject)value.getScriptGraphicObjectByName("Template2");
				m_Template10 = (IUserObject)value.getScriptGraphicObjectByName("Template10");
				m_Template1 = (IUserObject)value.getScriptGraphicObjectByName("Template1");
				m_Template3 = (IUserObject)value.getScriptGraphicObjectByName("Template3");
				m_Template34 = (IUserObject)value.getScriptGraphicObjectByName("Template34");
				m_Template16 = (IUserObject)value.getScriptGraphicObjectByName("Template16");
				m_Template35 = (IUserObject)value.getScriptGraphicObjectByName("Template35");
				m_GroupBox4 = (IGroupbox)value.getScriptGraphicObjectByName("GroupBox4");
				m_Template15 = (IUserObject)value.getScriptGraphicObjectByName("Template15");
				m_Template23 = (IUserObject)value.getScriptGraphicObjectByName("Template23");
				m_Template27 = (IUserObject)value.getScriptGraphicObjectByName("Template27");
				m_Template36 = (IUserObject)value.getScriptGraphicObjectByName("Template36");
				m_Template37 = (IUserObject)value.getScriptGraphicObjectByName("Template37");
				m_Template38 = (IUserObject)value.getScriptGraphicObjectByName("Template38");
				m_Template22 = (IUserObject)value.getScriptGraphicObjectByName("Template22");
				m_Template39 = (IUserObject)value.getScriptGraphicObjectByName("Template39");
				m_Template40 = (IUserObject)value.getScriptGraphicObjectByName("Template40");
				m_Template11 = (IUserObject)value.getScriptGraphicObjectByName("Template11");
				m_Template12 = (IUserObject)value.getScriptGraphicObjectByName("Template12");
				m_Template21 = (IUserObject)value.getScriptGraphicObjectByName("Template21");
				m_Template24 = (IUserObject)value.getScriptGraphicObjectByName("Template24");
			}
		}

#region Attribute

		/// <summary>
		/// Shared by all instances; it is set by the Document setter and set to null by Dispose.
		/// </summary>
		private static IGWindow m_oWindow;
		private static IGWindow Window { get { return m_oWindow; } }

		/// <summary>
		/// Each bound object has a private field and a getter-only wrapper, and Dispose reads the
		/// objects through these wrappers.
		/// </summary>
		private IGroupbox m_GroupBox9;
		private IGroupbox GroupBox9 { get { return m_GroupBox9; } }

		private IGroupbox m_GroupBox8;
		private IGroupbox GroupBox8 { get { return m_GroupBox8; } }

		private IGroupbox m_GroupBox7;
		private IGroupbox GroupBox7 { get { return m_GroupBox7; } }

		private IGroupbox m_GroupBox6;
		private IGroupbox GroupBox6 { get { return m_GroupBox6; } }

		private IGroupbox m_GroupBox2;
		private IGroupbox GroupBox2 { get { return m_GroupBox2; } }

		private IUserObject m_Template42;
		private IUserObject Template42 { get { return m_Template42; } }

		private IGroupbox m_GroupBox5;
		private IGroupbox GroupBox5 { get { return m_GroupBox5; } }

		private IGroupbox m_GroupBox3;
		private IGroupbox GroupBox3 { get { return m_GroupBox3; } }

		private IUserObject m_Template41;
		private IUserObject Template41 { get { return m_Template41; } }

		private IUserObject m_Template5;
		private IUserObject Template5 { get { return m_Template5; } }

		private IUserObject m_Template6;
		private IUserObject Template6 { get { return m_Template6; } }

		private IUserObject m_Template8;
		private IUserObject Template8 { get { return m_Template8; } }

		private IUserObject m_Template9;
		private IUserObject Template9 { get { return m_Template9; } }

		private IUserObject m_Template7;
		private IUserObject Template7 { get { return m_Template7; } }

		private IUserObject m_Template13;
		private IUserObject Template13 { get { return m_Template13; } }

		private IUserObject m_Template14;
		private IUserObject Template14 { get { return m_Template14; } }

		private IUserObject m_Template17;
		private IUserObject Template17 { get { return m_Template17; } }

		private IUserObject m_Template19;
		private IUserObject Template19 { get { return m_Template19; } }

		private IUserObject m_Template20;
		private IUserObject Template20 { get { return m_Template20; } }

		private IUserObject m_Template25;
		private IUserObject Template25 { get { return m_Template25; } }

		private IUserObject m_Template26;
		private IUserObject Template26 { get { return m_Template26; } }

		private IUserObject m_Template28;
		private IUserObject Template28 { get { return m_Template28; } }

		private IUserObject m_Template29;
		private IUserObject Template29 { get { return m_Template29; } }

		private IUserObject m_Template30;
		private IUserObject Template30 { get { return m_Template30; } }

		private IUserObject m_Template31;
		private IUserObject Template31 { get { return m_Template31; } }

		private IUserObject m_Template32;
		private IUserObject Template32 { get { return m_Template32; } }

		private IUserObject m_Template18;
		private IUserObject Template18 { get { return m_Template18; } }

		private IUserObject m_Template33;
		private IUserObject Template33 { get { return m_Template33; } }

		private IGroupbox m_GroupBox1;
		private IGroupbox GroupBox1 { get { return m_GroupBox1; } }

		private IUserObject m_Template2;
		private IUserObject Template2 { get { return m_Template2; } }

		private IUserObject m_Template10;
		private IUserObject Template10 { get { return m_Template10; } }

		private IUserObject m_Template1;
		private IUserObject Template1 { get { return m_Template1; } }

		private IUserObject m_Template3;
		private IUserObject Template3 { get { return m_Template3; } }

		private IUserObject m_Template34;
		private IUserObject Template34 { get { return m_Template34; } }

		private IUserObject m_Template16;
		private IUserObject Template16 { get { return m_Template16; } }

		private IUserObject m_Template35;
		private IUserObject Template35 { get { return m_Template35; } }

		private IGroupbox m_GroupBox4;
		private IGroupbox GroupBox4 { get { return m_GroupBox4; } }

		private IUserObject m_Template15;
		private IUserObject Template15 { get { return m_Template15; } }

		private IUserObject m_Template23;
		private IUserObject Template23 { get { return m_Template23; } }

		private IUserObject m_Template27;
		private IUserObject Template27 { get { return m_Template27; } }

		private IUserObject m_Template36;
		private IUserObject Template36 { get { return m_Template36; } }

		private IUserObject m_Template37;
		private IUserObject Template37 { get { return m_Template37; } }

		private IUserObject m_Template38;
		private IUserObject Template38 { get { return m_Template38; } }

		private IUserObject m_Template22;
		private IUserObject Template22 { get { return m_Template22; } }

		private IUserObject m_Template39;
		private IUserObject Template39 { get { return m_Template39; } }

		private IUserObject m_Template40;
		private IUserObject Template40 { get { return m_Template40; } }

		private IUserObject m_Template11;
		private IUserObject Template11 { get { return m_Template11; } }

		private IUserObject m_Template12;
		private IUserObject Template12 { get { return m_Template12; } }

		private IUserObject m_Template21;
		private IUserObject Template21 { get { return m_Template21; } }

		private IUserObject m_Template24;
		private IUserObject Template24 { get { return m_Template24; } }
#endregion

#region Properties
		/// <summary>
		/// This property and the Height, Left, Top and Title properties below each read or write
		/// straight through m_oWindow. They raise NullReferenceException before any Document
		/// binding and after Dispose.
		/// </summary>
		private static double Width 
		{
			get 
			{
				return (m_oWindow.Width);
			}

			set 
			{
				m_oWindow.Width = value;
			}
		}

		private static double Height
		{
			get 
			{
				return (m_oWindow.Height);
			}

			set 
			{
				m_oWindow.Height = value;
			}
		}

		private static double Left
		{
			get 
			{
				return (m_oWindow.Left);
			}

			set 
			{
				m_oWindow.Left = value;
			}
		}

		private static double Top
		{
			get 
			{
				return (m_oWindow.Top);
			}

			set 
			{
				m_oWindow.Top = value;
			}
		}

		private static string Title
		{
			get 
			{
				return (m_oWindow.Title);
			}

			set 
			{
				m_oWindow.Title = value;
			}
		}
#endregion

#region Methods
		/// <summary>
		/// Maximize, Minimize, Restore and Close forward to the shared window and have the same
		/// precondition as the window properties.
		/// </summary>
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
		/// <summary>
		/// Forwards the given title to the window's own Print call without changing it.
		/// </summary>
		private static void Print(string title)
		{
			m_oWindow.Print(title);
		}
#endregion

#region ScreenTags
        /// <summary>
        /// Ignores both arguments, so nothing is stored and a later getScreenTag call cannot find
        /// the tag.
        /// </summary>
        public void setScreenTag(string varName, ScriptTagWrapper tag)
        {
        }

        /// <summary>
        /// Always returns null, whatever name it is given.
        /// </summary>
        public ScriptTagWrapper getScreenTag(string varName)
        {
			return null;
		}

		// Returns screen tag attribute value.
		public object getScreenTagValue(string screenTagExpr)
        {
			// Any exception raised inside this block is swallowed, and the method then falls
			// through to return null.
			try
            {
				// The whole expression starts as the only token. A string that contains no '.'
				// would also split into one element, so the check below only skips the split.
				string[] tokens = new string[1] { screenTagExpr } ;
				if (screenTagExpr.Contains('.'))
                {
					tokens = screenTagExpr.Split('.');
                }
				
				// Every '#' is removed from the first token, not only a leading one, before it is
				// used as the tag name. Only the part of the tag's _Name after its last '/' is
				// kept. For example, "#Tag1.Value" splits into "#Tag1" and "Value", and
				// getScreenTag is called with "Tag1". A _Name of "Folder/Tag1" then yields "Tag1".
				string attributeExpression = getScreenTag(tokens[0].Replace('#'.ToString(), ""))._Name.Split('/').Last();
				if (tokens.Length > 1)
				{
					// Appends each remaining token back with its dot. In the example, "Tag1"
					// becomes "Tag1.Value", so only the tag segment is replaced and the attribute
					// path is kept.
					for (int iIndex = 1; iIndex < tokens.Length; iIndex++)
					{
						attributeExpression = attributeExpression + "." + tokens[iIndex];
					}
				}
				// The rebuilt expression is passed to ScreenTagItem.NormalizeRuntimeCall, and its
				// result is returned as it is.
				return ScreenTagItem.NormalizeRuntimeCall(attributeExpression);
			}
			catch
            {

            }
			// Reached after any exception in the block above. A null screenTagExpr throws at
			// Contains, a null tag from getScreenTag throws at _Name, and errors from
			// NormalizeRuntimeCall are also caught. An empty string gives the lookup the name "",
			// which takes the same null path.
			return null;
        }

		// Event which notify changments in a screen tag. 
		public event ScreenTagChangingHandler ScreenTagChanging;
		/// <summary>
		/// When the event already has subscribers, any copy of this handler is removed before it is
		/// added. Registering the same handler twice therefore leaves exactly one subscription, so
		/// it is invoked once per raise.
		/// </summary>
		public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
		{
			if (ScreenTagChanging == null)
				ScreenTagChanging += handler;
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
				foreach (Delegate del in ScreenTagChanging.GetInvocationList())
				{
					// A match needs the same method and the same target object, so a new delegate
					// instance that wraps the same method on the same object counts as already
					// registered. Removing entries inside the loop is safe because
					// GetInvocationList returns a separate array.
					if (del.Method == handler.Method && del.Target == handler.Target)
						ScreenTagChanging -= (ScreenTagChangingHandler)del;
				}
			}
		}

		/// <summary>
		/// Raises the event with the tag name only when there is at least one subscriber, which
		/// avoids invoking a null delegate.
		/// </summary>
		private void OnScreenTagChanging(string screenTag)
		{
			if (ScreenTagChanging != null)
				ScreenTagChanging(screenTag);
		}

		public event ScreenTagChangedHandler ScreenTagChanged;
		/// <summary>
		/// Works like RegisterOnScreenTagChanging, for the ScreenTagChanged event: a repeated
		/// registration replaces the earlier one instead of adding a duplicate.
		/// </summary>
		public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if (ScreenTagChanged == null)
				ScreenTagChanged += handler;
			else
			{
				UnregisterOnScreenTagChanged(handler);
				ScreenTagChanged += handler;
			}
		}

		/// <summary>
		/// Removes every subscriber whose method and target both match the handler. Nothing happens
		/// when there are no subscribers or when no subscriber matches.
		/// </summary>
		public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if (ScreenTagChanged != null)
			{
				foreach (Delegate del in ScreenTagChanged.GetInvocationList())
				{
					if (del.Method == handler.Method && del.Target == handler.Target)
						ScreenTagChanged -= (ScreenTagChangedHandler)del;
				}
			}
		}

		/// <summary>
		/// Raises ScreenTagChanged with the tag name when at least one subscriber is registered.
		/// </summary>
		private void OnScreenTagChanged(string screenTag)
		{
			if (ScreenTagChanged != null)
				ScreenTagChanged(screenTag);
		}
#endregion

#region Dispose
		/// <summary>
		/// Disposes the bound objects in the order the Document setter bound them. Each object is
		/// cast to IAbstractGObject first, so an object that does not implement it raises
		/// InvalidCastException and the remaining objects are not disposed. The fields themselves
		/// keep their references.
		/// </summary>
		public void Dispose()
		{
			if (GroupBox9 != null)
				((IAbstractGObject)GroupBox9).Dispose();

			if (GroupBox8 != null)
				((IAbstractGObject)GroupBox8).Dispose();

			if (GroupBox7 != null)
				((IAbstractGObject)GroupBox7).Dispose();

			if (GroupBox6 != null)
				((IAbstractGObject)GroupBox6).Dispose();

			if (GroupBox2 != null)
				((IAbstractGObject)GroupBox2).Dispose();

			if (Template42 != null)
				((IAbstractGObject)Template42).Dispose();

			if (GroupBox5 != null)
				((IAbstractGObject)GroupBox5).Dispose();

			if (GroupBox3 != null)
				((IAbstractGObject)GroupBox3).Dispose();

			if (Template41 != null)
				((IAbstractGObject)Template41).Dispose();

			if (Template5 != null)
				((IAbstractGObject)Template5).Dispose();

			if (Template6 != null)
				((IAbstractGObject)Template6).Dispose();

			if (Template8 != null)
				((IAbstractGObject)Template8).Dispose();

			if (Template9 != null)
				((IAbstractGObject)Template9).Dispose();

			if (Template7 != null)
				((IAbstractGObject)Template7).Dispose();

			if (Template13 != null)
				((IAbstractGObject)Template13).Dispose();

			if (Template14 != null)
				((IAbstractGObject)Template14).Dispose();

			if (Template17 != null)
				((IAbstractGObject)Template17).Dispose();

			if (Template19 != null)
				((IAbstractGObject)Template19).Dispose();

			if (Template20 != null)
				((IAbstractGObject)Template20).Dispose();

			if (Template25 != null)
				((IAbstractGObject)Template25).Dispose();

			if (Template26 != null)
				((IAbstractGObject)Template26).Dispose();

			if (Template28 != null)
				((IAbstractGObject)Template28).Dispose();

			if (Template29 != null)
				((IAbstractGObject)Template29).Dispose();

			if (Template30 != null)
				((IAbstractGObject)Template30).Dispose();

			if (Template31 != null)
				((IAbstractGObject)Template31).Dispose();

			if (Template32 != null)
				((IAbstractGObject)Template32).Dispose();

			if (Template18 != null)
				((IAbstractGObject)Template18).Dispose();

			if (Template33 != null)
				((IAbstractGObject)Template33).Dispose();

			if (GroupBox1 != null)
				((IAbstractGObject)GroupBox1).Dispose();

			if (Template2 != null)
				((IAbstractGObject)Template2).Dispose();

			if (Template10 != null)
				((IAbstractGObject)Template10).Dispose();

			if (Template1 != null)
				((IAbstractGObject)Template1).Dispose();

			if (Template3 != null)
				((IAbstractGObject)Template3).Dispose();

			if (Template34 != null)
				((IAbstractGObject)Template34).Dispose();

			if (Template16 != null)
				((IAbstractGObject)Template16).Dispose();

			if (Template35 != null)
				((IAbstractGObject)Template35).Dispose();

			if (GroupBox4 != null)
				((IAbstractGObject)GroupBox4).Dispose();

			if (Template15 != null)
				((IAbstractGObject)Template15).Dispose();

			if (Template23 != null)
				((IAbstractGObject)Template23).Dispose();

			if (Template27 != null)
				((IAbstractGObject)Template27).Dispose();

			if (Template36 != null)
				((IAbstractGObject)Template36).Dispose();

			if (Template37 != null)
				((IAbstractGObject)Template37).Dispose();

			if (Template38 != null)
				((IAbstractGObject)Template38).Dispose();

			if (Template22 != null)
				((IAbstractGObject)Template22).Dispose();

			if (Template39 != null)
				((IAbstractGObject)Template39).Dispose();

			if (Template40 != null)
				((IAbstractGObject)Template40).Dispose();

			if (Template11 != null)
				((IAbstractGObject)Template11).Dispose();

			if (Template12 != null)
				((IAbstractGObject)Template12).Dispose();

			if (Template21 != null)
				((IAbstractGObject)Template21).Dispose();

			if (Template24 != null)
				((IAbstractGObject)Template24).Dispose();

			// Clearing the static window affects every instance, so the window properties and
			// methods of all instances fail until a document is bound again.
			m_oWindow = null;
			return;
		}
#endregion

#region Framework Events

		/// <summary>
		/// Performs no work when the screen opens.
		/// </summary>
		public void OnOpen(ILogicalUnit sender)
		{
			return;
		}

		/// <summary>
		/// Passes the fixed name "Startup" to RunServiceClientHelper.RunServiceClient. The sender
		/// argument is not used.
		/// </summary>
		public void Startup(ILogicalUnit sender)
		{
			RunServiceClientHelper.RunServiceClient("Startup");
			return;
		}

#endregion
		/// <summary>
		/// A static flag, so it is shared by all instances and starts as false when the type is
		/// initialized.
		/// </summary>
		private static bool IsRunningWeb = false;
	}
}
#pragma warning restore 108
