/*
 * Binds a screen document's named graphic objects and its window to fields, exposes them through
 * private accessors, and runs tag logic on document events. The host sets Document first, which
 * looks up each object by name. Dispose later releases those objects and clears the shared window
 * reference. OnOpen zeroes an integer tag and a float viewer tag, and OnWhile adds 5 to the float
 * each time it is called while a boolean tag is true. Methods that share a suffix work in pairs: a
 * GetTags method builds the array that the matching Func____ method reads element 0 from, and each
 * GetScreenTags counterpart returns an empty array.
 */
using System;
using System.Linq;

using Kernel.Tag;
using Kernel.Logic;
using Kernel.ScriptLib;
using Kernel.Log;
using Kernel;
using Kernel.Event;
using Kernel.TrendLib;
using Graphics.Events;
using Graphics;

using Graphics.Objects.ScriptObjects;

namespace SmartView.CustomLogic
{
	/// <summary>
	/// Implements IDocumentLogic for the host and IDisposable so the bound controls can be
	/// released. The control fields belong to each instance, but the window field is static and
	/// shared by every instance.
	/// </summary>
	public class ScrSymbols : IDocumentLogic, IDisposable
	{

		/// <summary>
		/// Write-only, and the only place the control fields are filled, so it must run before the
		/// accessors or Dispose are of any use. Each lookup uses a fixed object name. If a lookup
		/// returns null, that field stays null, which Dispose tolerates. If the object has a
		/// different kind, the explicit cast throws InvalidCastException and the assignments after
		/// it do not run.
		/// </summary>
		public IGDocumentWrapper Document
		{
			set
			{
				// m_oWindow is static, so this assignment replaces the window for every instance
				// of the class; the document set last wins.
				m_oWindow				= value.getWindow();
				m_Symbol18				= (ISymbol)value.getScriptGraphicObjectByName("Symbol18");
				m_Symbol17				= (ISymbol)value.getScriptGraphicObjectByName("Symbol17");
				m_Symbol16				= (ISymbol)value.getScriptGraphicObjectByName("Symbol16");
				m_Symbol15				= (ISymbol)value.getScriptGraphicObjectByName("Symbol15");
				m_Symbol31				= (ISymbol)value.getScriptGraphicObjectByName("Symbol31");
				m_Symbol1				= (ISymbol)value.getScriptGraphicObjectByName("Symbol1");
				m_Symbol2				= (ISymbol)value.getScriptGraphicObjectByName("Symbol2");
				m_Symbol3				= (ISymbol)value.getScriptGraphicObjectByName("Symbol3");
				m_Symbol4				= (ISymbol)value.getScriptGraphicObjectByName("Symbol4");
				// Not every object is a symbol: the combo box, the three labels and the check box
				// are cast to their own interfaces. If the screen object behind one of these names
				// changes kind, the cast on that line fails.
				m_ComboBox1				= (IComboBox)value.getScriptGraphicObjectByName("ComboBox1");
				m_Label1				= (ILabel)value.getScriptGraphicObjectByName("Label1");
				m_CheckBox1				= (ICheckBox)value.getScriptGraphicObjectByName("CheckBox1");
				m_Symbol5				= (ISymbol)value.getScriptGraphicObjectByName("Symbol5");
				m_Symbol6				= (ISymbol)value.getScriptGraphicObjectByName("Symbol6");
				m_Symbol7				= (ISymbol)value.getScriptGraphicObjectByName("Symbol7");
				m_Symbol8				= (ISymbol)value.getScriptGraphicObjectByName("Symbol8");
				m_Symbol9				= (ISymbol)value.getScriptGraphicObjectByName("Symbol9");
				m_Symbol10				= (ISymbol)value.getScriptGraphicObjectByName("Symbol10");
				m_Symbol19				= (ISymbol)value.getScriptGraphicObjectByName("Symbol19");
				m_Label7				= (ILabel)value.getScriptGraphicObjectByName("Label7");
				m_Label2				= (ILabel)value.getScriptGraphicObjectByName("Label2");
				m_Symbol20				= (ISymbol)value.getScriptGraphicObjectByName("Symbol20");
				m_Symbol21				= (ISymbol)value.getScriptGraphicObjectByName("Symbol21");
				m_Symbol22				= (ISymbol)value.getScriptGraphicObjectByName("Symbol22");
				m_Symbol23				= (ISymbol)value.getScriptGraphicObjectByName("Symbol23");
				m_Symbol24				= (ISymbol)value.getScriptGraphicObjectByName("Symbol24");
				m_Symbol26				= (ISymbol)value.getScriptGraphicObjectByName("Symbol26");
				m_Symbol27				= (ISymbol)value.getScriptGraphicObjectByName("Symbol27");
				m_Symbol28				= (ISymbol)value.getScriptGraphicObjectByName("Symbol28");
				m_Symbol29				= (ISymbol)value.getScriptGraphicObjectByName("Symbol29");
				m_Symbol30				= (ISymbol)value.getScriptGraphicObjectByName("Symbol30");
				m_Symbol25				= (ISymbol)value.getScriptGraphicObjectByName("Symbol25");
				m_Symbol11				= (ISymbol)value.getScriptGraphicObjectByName("Symbol11");
				m_Symbol12				= (ISymbol)value.getScriptGraphicObjectByName("Symbol12");
				m_Symbol13				= (ISymbol)value.getScriptGraphicObjectByName("Symbol13");
				m_Symbol14				= (ISymbol)value.getScriptGraphicObjectByName("Symbol14");

			}
		}

		//Property for Window
		static private IGWindow Window
		{
			// The static window members all read m_oWindow at call time, so they act on whichever
			// window was set last, and they cannot be used once Dispose has set it to null.
			get { return m_oWindow; }
		}
		static private double Width
		{
			get { return m_oWindow.Width; }
			set { m_oWindow.Width = value; }
		}
		static private double Height
		{
			get { return m_oWindow.Height; }
			set { m_oWindow.Height = value; }
		}
		static private double Left
		{
			get { return m_oWindow.Left; }
			set { m_oWindow.Left = value; }
		}
		static private double Top
		{
			get { return m_oWindow.Top; }
			set { m_oWindow.Top = value; }
		}
		static private string Title
		{
			get { return m_oWindow.Title; }
			set { m_oWindow.Title = value; }
		}

		//Method for Window
		static private void Maximize()
		{
			m_oWindow.Maximize();
		}
		static private void Minimize()
		{
			m_oWindow.Minimize();
		}
		static private void Restore()
		{
			m_oWindow.Restore();
		}
		static private void Close()
		{
			m_oWindow.Close();
		}
		static private void Print(string title)
		{
			// Passes the title argument straight to the window's Print, unchanged.
			m_oWindow.Print(title);
		}

		//Property for Symbol18
		private ISymbol Symbol18
		{
			// The control accessors are read-only and return the fields filled by Document;
			// Dispose reaches every control through these accessors rather than the fields.
			get { return m_Symbol18; }
		}

		//Property for Symbol17
		private ISymbol Symbol17
		{
			get { return m_Symbol17; }
		}

		//Property for Symbol16
		private ISymbol Symbol16
		{
			get { return m_Symbol16; }
		}

		//Property for Symbol15
		private ISymbol Symbol15
		{
			get { return m_Symbol15; }
		}

		//Property for Symbol31
		private ISymbol Symbol31
		{
			get { return m_Symbol31; }
		}

		//Property for Symbol1
		private ISymbol Symbol1
		{
			get { return m_Symbol1; }
		}

		//Property for Symbol2
		private ISymbol Symbol2
		{
			get { return m_Symbol2; }
		}

		//Property for Symbol3
		private ISymbol Symbol3
		{
			get { return m_Symbol3; }
		}

		//Property for Symbol4
		private ISymbol Symbol4
		{
			get { return m_Symbol4; }
		}

		//Property for ComboBox1
		private IComboBox ComboBox1
		{
			get { return m_ComboBox1; }
		}

		//Property for Label1
		private ILabel Label1
		{
			get { return m_Label1; }
		}

		//Property for CheckBox1
		private ICheckBox CheckBox1
		{
			get { return m_CheckBox1; }
		}

		//Property for Symbol5
		private ISymbol Symbol5
		{
			get { return m_Symbol5; }
		}

		//Property for Symbol6
		private ISymbol Symbol6
		{
			get { return m_Symbol6; }
		}

		//Property for Symbol7
		private ISymbol Symbol7
		{
			get { return m_Symbol7; }
		}

		//Property for Symbol8
		private ISymbol Symbol8
		{
			get { return m_Symbol8; }
		}

		//Property for Symbol9
		private ISymbol Symbol9
		{
			get { return m_Symbol9; }
		}

		//Property for Symbol10
		private ISymbol Symbol10
		{
			get { return m_Symbol10; }
		}

		//Property for Symbol19
		private ISymbol Symbol19
		{
			get { return m_Symbol19; }
		}

		//Property for Label7
		private ILabel Label7
		{
			get { return m_Label7; }
		}

		//Property for Label2
		private ILabel Label2
		{
			get { return m_Label2; }
		}

		//Property for Symbol20
		private ISymbol Symbol20
		{
			get { return m_Symbol20; }
		}

		//Property for Symbol21
		private ISymbol Symbol21
		{
			get { return m_Symbol21; }
		}

		//Property for Symbol22
		private ISymbol Symbol22
		{
			get { return m_Symbol22; }
		}

		//Property for Symbol23
		private ISymbol Symbol23
		{
			get { return m_Symbol23; }
		}

		//Property for Symbol24
		private ISymbol Symbol24
		{
			get { return m_Symbol24; }
		}

		//Property for Symbol26
		private ISymbol Symbol26
		{
			get { return m_Symbol26; }
		}

		//Property for Symbol27
		private ISymbol Symbol27
		{
			get { return m_Symbol27; }
		}

		//Property for Symbol28
		private ISymbol Symbol28
		{
			get { return m_Symbol28; }
		}

		//Property for Symbol29
		private ISymbol Symbol29
		{
			get { return m_Symbol29; }
		}

		//Property for Symbol30
		private ISymbol Symbol30
		{
			get { return m_Symbol30; }
		}

		//Property for Symbol25
		private ISymbol Symbol25
		{
			get { return m_Symbol25; }
		}

		//Property for Symbol11
		private ISymbol Symbol11
		{
			get { return m_Symbol11; }
		}

		//Property for Symbol12
		private ISymbol Symbol12
		{
			get { return m_Symbol12; }
		}

		//Property for Symbol13
		private ISymbol Symbol13
		{
			get { return m_Symbol13; }
		}

		//Property for Symbol14
		private ISymbol Symbol14
		{
			get { return m_Symbol14; }
		}

		/// <summary>
		/// Sets a desired screen's Tag.
		/// </summary>
	
		public void setScreenTag(string varName, ScriptTagWrapper tag) 
		{

		}

		/// <summary>
		/// Returns Tag reference of a desired screen tag.
		/// </summary>

		public ScriptTagWrapper getScreenTag(string varName) 
		{
			return null;
		}

		/// <summary>
		/// Returns Tag value of a desired screen tag.
		/// </summary>

		public object getScreenTagValue(string screenTagExpr) 
		{
			try
			{
				// Starting with a one-element array means an expression without a dot is handled
				// as a bare tag name, and the loop below adds nothing.
				string[] parts = new string[] { screenTagExpr };
				if (screenTagExpr.Contains('.'))
					parts = screenTagExpr.Split('.');
				// Example: "#Motor.Speed" splits into "#Motor" and "Speed". Removing "#" leaves
				// "Motor" for the lookup. If the returned tag's _Name were "Area/Motor", splitting
				// on '/' and taking the last piece gives "Motor".
				string tagName = getScreenTag(parts[0].Replace("#", ""))._Name.Split('/').Last();
				// Joins the remaining parts back on with dots, so the example becomes
				// "Motor.Speed"; any number of further segments is kept in order.
				for (int i = 1; i < parts.Length; i++)
					tagName = tagName + "." + parts[i];
				// Hands the rebuilt name to ScreenTagItem.NormalizeRuntimeCall and returns its
				// result as is.
				return ScreenTagItem.NormalizeRuntimeCall(tagName);
			}
			catch
			{
			}
			// Reached only when something in the try block throws, for example a null tag from the
			// lookup or a failing normalize call. Callers get null instead of an exception, so a
			// null result can mean either a failure or a null value.
			return null;
		}

		public event ScreenTagChangingHandler ScreenTagChanging;

		/// <summary>
		/// With no subscribers the handler is added directly. Otherwise any existing copies of the
		/// same handler are removed first, so registering the same handler twice still leaves
		/// exactly one subscription.
		/// </summary>
		public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
		{
			if (this.ScreenTagChanging == null)
				this.ScreenTagChanging += handler;
			else
			{
				UnregisterOnScreenTagChanging(handler);
				this.ScreenTagChanging += handler;
			}
		}

		public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
		{
			if (this.ScreenTagChanging != null)
			{
				// GetInvocationList returns an array, so removing entries from the event inside
				// the loop does not disturb the iteration.
				foreach (Delegate handlerItem in this.ScreenTagChanging.GetInvocationList())
				{
					// Matching compares Method and Target rather than delegate identity, so a new
					// delegate wrapping the same instance method counts as the same handler. For a
					// static method, Target is null on both sides and still matches.
					if ((handlerItem.Method == handler.Method) && (handlerItem.Target == handler.Target))
					{
						// Removes the delegate that was found in the list; every matching entry is
						// removed, not only the first.
						this.ScreenTagChanging -= (ScreenTagChangingHandler)handlerItem;
					}
				}
			}
		}

		private void OnScreenTagChanging(string screenTag)
		{
			// Invoking a null event throws, so this check skips raising the event when nothing is
			// subscribed.
			if (this.ScreenTagChanging != null)
				this.ScreenTagChanging(screenTag);
		}

		public event ScreenTagChangedHandler ScreenTagChanged;

		/// <summary>
		/// Works the same way as the Changing registration: it removes earlier copies that match by
		/// Method and Target, then adds the handler once.
		/// </summary>
		public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if (this.ScreenTagChanged == null)
				this.ScreenTagChanged += handler;
			else
			{
				UnregisterOnScreenTagChanged(handler);
				this.ScreenTagChanged += handler;
			}
		}

		public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if (this.ScreenTagChanged != null)
			{
				// Iterates over a copy of the invocation list, so removing entries inside the loop
				// is allowed.
				foreach (Delegate handlerItem in this.ScreenTagChanged.GetInvocationList())
				{
					if ((handlerItem.Method == handler.Method) && (handlerItem.Target == handler.Target))
					{
						this.ScreenTagChanged -= (ScreenTagChangedHandler)handlerItem;
					}
				}
			}
		}

		private void OnScreenTagChanged(string screenTag)
		{
			// Raised only when at least one handler is attached, for the same null-event reason as
			// OnScreenTagChanging.
			if (this.ScreenTagChanged != null)
				this.ScreenTagChanged(screenTag);
		}

		/// <summary>
		/// Disposes each bound control through its accessor and skips nulls, so a document that was
		/// only partly bound can still be disposed. The order follows the Document setter.
		/// </summary>
		public void Dispose()
		{
			if (this.Symbol18 != null)
				this.Symbol18.Dispose();
			if (this.Symbol17 != null)
				this.Symbol17.Dispose();
			if (this.Symbol16 != null)
				this.Symbol16.Dispose();
			if (this.Symbol15 != null)
				this.Symbol15.Dispose();
			if (this.Symbol31 != null)
				this.Symbol31.Dispose();
			if (this.Symbol1 != null)
				this.Symbol1.Dispose();
			if (this.Symbol2 != null)
				this.Symbol2.Dispose();
			if (this.Symbol3 != null)
				this.Symbol3.Dispose();
			if (this.Symbol4 != null)
				this.Symbol4.Dispose();
			if (this.ComboBox1 != null)
				this.ComboBox1.Dispose();
			if (this.Label1 != null)
				this.Label1.Dispose();
			if (this.CheckBox1 != null)
				this.CheckBox1.Dispose();
			if (this.Symbol5 != null)
				this.Symbol5.Dispose();
			if (this.Symbol6 != null)
				this.Symbol6.Dispose();
			if (this.Symbol7 != null)
				this.Symbol7.Dispose();
			if (this.Symbol8 != null)
				this.Symbol8.Dispose();
			if (this.Symbol9 != null)
				this.Symbol9.Dispose();
			if (this.Symbol10 != null)
				this.Symbol10.Dispose();
			if (this.Symbol19 != null)
				this.Symbol19.Dispose();
			if (this.Label7 != null)
				this.Label7.Dispose();
			if (this.Label2 != null)
				this.Label2.Dispose();
			if (this.Symbol20 != null)
				this.Symbol20.Dispose();
			if (this.Symbol21 != null)
				this.Symbol21.Dispose();
			if (this.Symbol22 != null)
				this.Symbol22.Dispose();
			if (this.Symbol23 != null)
				this.Symbol23.Dispose();
			if (this.Symbol24 != null)
				this.Symbol24.Dispose();
			if (this.Symbol26 != null)
				this.Symbol26.Dispose();
			if (this.Symbol27 != null)
				this.Symbol27.Dispose();
			if (this.Symbol28 != null)
				this.Symbol28.Dispose();
			if (this.Symbol29 != null)
				this.Symbol29.Dispose();
			if (this.Symbol30 != null)
				this.Symbol30.Dispose();
			if (this.Symbol25 != null)
				this.Symbol25.Dispose();
			if (this.Symbol11 != null)
				this.Symbol11.Dispose();
			if (this.Symbol12 != null)
				this.Symbol12.Dispose();
			if (this.Symbol13 != null)
				this.Symbol13.Dispose();
			if (this.Symbol14 != null)
				this.Symbol14.Dispose();
			// The window itself is not closed or disposed, only the reference is cleared. Because
			// the field is static, this affects the window members of every instance.
			m_oWindow = null;
		}

		/// <summary>
		/// Static: shared by all instances, written by any instance's Document setter and cleared
		/// by any instance's Dispose.
		/// </summary>
		private static IGWindow m_oWindow;

		/// <summary>
		/// One field per bound object, assigned only in the Document setter and released only in
		/// Dispose.
		/// </summary>
		private ISymbol m_Symbol18;
		private ISymbol m_Symbol17;
		private ISymbol m_Symbol16;
		private ISymbol m_Symbol15;
		private ISymbol m_Symbol31;
		private ISymbol m_Symbol1;
		private ISymbol m_Symbol2;
		private ISymbol m_Symbol3;
		private ISymbol m_Symbol4;
		private IComboBox m_ComboBox1;
		private ILabel m_Label1;
		private ICheckBox m_CheckBox1;
		private ISymbol m_Symbol5;
		private ISymbol m_Symbol6;
		private ISymbol m_Symbol7;
		private ISymbol m_Symbol8;
		private ISymbol m_Symbol9;
		private ISymbol m_Symbol10;
		private ISymbol m_Symbol19;
		private ILabel m_Label7;
		private ILabel m_Label2;
		private ISymbol m_Symbol20;
		private ISymbol m_Symbol21;
		private ISymbol m_Symbol22;
		private ISymbol m_Symbol23;
		private ISymbol m_Symbol24;
		private ISymbol m_Symbol26;
		private ISymbol m_Symbol27;
		private ISymbol m_Symbol28;
		private ISymbol m_Symbol29;
		private ISymbol m_Symbol30;
		private ISymbol m_Symbol25;
		private ISymbol m_Symbol11;
		private ISymbol m_Symbol12;
		private ISymbol m_Symbol13;
		private ISymbol m_Symbol14;

		/// <summary>
		/// Static flag that starts false and is shared by all instances.
		/// </summary>
		private static bool IsRunningWeb = false;

		/// <summary>
		/// Document level init event
		/// </summary>
		public void OnOpen(ILogicalUnit sender)
		{
			// Builds the tag name by concatenation ("VT_INT4[" + 22 + "];0" becomes
			// "VT_INT4[22];0") and writes 0. The float tag on the next line is also reset, so the
			// sum OnWhile increases starts from zero each time the document opens.
			ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true).ValueScript = 0;
			ViewerTagManager.GetTagProperty("VT_FLOAT[" + 9 + "];0", true).ValueScript = 0;
		}

		public Kernel.Tag.ITagProperty[] GetTagsddc031c8_f851_42c1_89f0_e3172fdcbaa9()
		{
			// Lists the two tags OnOpen writes, in the same order. A lookup that throws is
			// swallowed and leaves its slot null, so callers always get two elements, some of
			// which may be null.
			Kernel.Tag.ITagProperty[] oTagProperties = new Kernel.Tag.ITagProperty[2];
			try
			{
				oTagProperties[0] = ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true);
				oTagProperties[1] = ViewerTagManager.GetTagProperty("VT_FLOAT[" + 9 + "];0", true);
			}
			catch (Exception)
			{
			}
			return oTagProperties;
		}

		public Kernel.Tag.ITagProperty[] GetScreenTagsddc031c8_f851_42c1_89f0_e3172fdcbaa9()
		{
			// Returns an empty array, meaning this logic uses no screen tags.
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public void OnWhile(ILogicalUnit sender)
		{
			// Casting the boolean tag's value to bool throws if the value is not a bool. When the
			// value is true, the float tag is read, added to 5 with ScriptVar arithmetic and
			// written back. Example: after OnOpen sets 0, three calls with the flag true give 15;
			// calls with the flag false leave the value unchanged.
			if ((bool)ViewerTagManager.GetTagProperty("VT_BOOL[" + 0 + "];0", true).ValueScript)
				ViewerTagManager.GetTagProperty("VT_FLOAT[" + 9 + "];0", true).ValueScript = ((Kernel.Tag.ScriptVar)((Kernel.Tag.ScriptVar)ViewerTagManager.GetTagProperty("VT_FLOAT[" + 9 + "];0", true).ValueScript) + ((Kernel.Tag.ScriptVar)5));
		}

		public Kernel.Tag.ITagProperty[] GetTagsb98003c8_a4e5_4024_8f83_f9ddd2ba3289()
		{
			// Lists the boolean tag OnWhile reads and the float tag it updates. Lookups that throw
			// are swallowed here too, leaving null slots.
			Kernel.Tag.ITagProperty[] oTagProperties = new Kernel.Tag.ITagProperty[2];
			try
			{
				oTagProperties[0] = ViewerTagManager.GetTagProperty("VT_BOOL[" + 0 + "];0", true);
				oTagProperties[1] = ViewerTagManager.GetTagProperty("VT_FLOAT[" + 9 + "];0", true);
			}
			catch (Exception)
			{
			}
			return oTagProperties;
		}

		public Kernel.Tag.ITagProperty[] GetScreenTagsb98003c8_a4e5_4024_8f83_f9ddd2ba3289()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		/// <summary>
		/// Returns element 0's current value unchanged. It expects the one-element array from the
		/// GetTags method with the same suffix, which holds the float tag; an empty array throws
		/// IndexOutOfRangeException.
		/// </summary>
		public object Func____33d57ec1_ec6a_4ad2_a558_8f51d4bb499d(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTags33d57ec1_ec6a_4ad2_a558_8f51d4bb499d()
		{
			// Unlike the two-element lists, this lookup has no try/catch, so a failing
			// GetTagProperty call passes its exception to the caller.
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_FLOAT[" + 9 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTags33d57ec1_ec6a_4ad2_a558_8f51d4bb499d()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____8eb3aef5_4f26_4202_84bc_1fb190c4d4c0(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			// Same read as the other Func____ methods; its paired list supplies the integer tag
			// VT_INT4[22].
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTags8eb3aef5_4f26_4202_84bc_1fb190c4d4c0()
		{
			// Supplies the integer tag; the integer pairs below are built the same way and differ
			// only in their suffix.
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTags8eb3aef5_4f26_4202_84bc_1fb190c4d4c0()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____9eab4e32_e538_453e_a99d_8132fddb719c(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTags9eab4e32_e538_453e_a99d_8132fddb719c()
		{
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTags9eab4e32_e538_453e_a99d_8132fddb719c()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____3f9eccb9_9bae_4643_9443_9722eaa5c758(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			// Its paired list holds the boolean flag that OnWhile checks, so this returns that
			// flag's current value.
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTags3f9eccb9_9bae_4643_9443_9722eaa5c758()
		{
			// The only single-tag list built on VT_BOOL[0].
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_BOOL[" + 0 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTags3f9eccb9_9bae_4643_9443_9722eaa5c758()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____0cc8f46f_3806_457c_9a22_a1bb0d0fa9f3(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTags0cc8f46f_3806_457c_9a22_a1bb0d0fa9f3()
		{
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTags0cc8f46f_3806_457c_9a22_a1bb0d0fa9f3()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____e0e269f5_6e1e_4224_a195_8603afd3ad3e(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTagse0e269f5_6e1e_4224_a195_8603afd3ad3e()
		{
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTagse0e269f5_6e1e_4224_a195_8603afd3ad3e()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____ae77ee38_e38e_4d8e_9d90_1d35a04e43a7(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTagsae77ee38_e38e_4d8e_9d90_1d35a04e43a7()
		{
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTagsae77ee38_e38e_4d8e_9d90_1d35a04e43a7()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____07f71176_8df5_475a_9666_36a151c0422a(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTags07f71176_8df5_475a_9666_36a151c0422a()
		{
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTags07f71176_8df5_475a_9666_36a151c0422a()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____d97d05c4_cd1f_48b9_b837_27f0e58a83e9(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTagsd97d05c4_cd1f_48b9_b837_27f0e58a83e9()
		{
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTagsd97d05c4_cd1f_48b9_b837_27f0e58a83e9()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____a06469ed_9188_4652_b08c_dd22c71e3044(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTagsa06469ed_9188_4652_b08c_dd22c71e3044()
		{
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTagsa06469ed_9188_4652_b08c_dd22c71e3044()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____3358cc8b_01f4_41eb_8308_e23d0ce34139(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTags3358cc8b_01f4_41eb_8308_e23d0ce34139()
		{
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTags3358cc8b_01f4_41eb_8308_e23d0ce34139()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____3554cea0_d1b1_410c_863a_96fbb19b56f2(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			// Reads element 0 of its paired list, which holds the float tag VT_FLOAT[9] that
			// OnWhile increases.
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTags3554cea0_d1b1_410c_863a_96fbb19b56f2()
		{
			// Supplies the float tag that OnOpen resets and OnWhile increases. The three float
			// pairs that follow are built the same way.
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_FLOAT[" + 9 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTags3554cea0_d1b1_410c_863a_96fbb19b56f2()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____39b73041_78a0_4fc8_990e_ec1734948a38(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTags39b73041_78a0_4fc8_990e_ec1734948a38()
		{
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_FLOAT[" + 9 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTags39b73041_78a0_4fc8_990e_ec1734948a38()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____ead5f30f_4bc6_4b48_8797_39089b1f26ad(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTagsead5f30f_4bc6_4b48_8797_39089b1f26ad()
		{
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_FLOAT[" + 9 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTagsead5f30f_4bc6_4b48_8797_39089b1f26ad()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____fc2cc01b_0af8_4006_ae0a_d439ab6578a5(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTagsfc2cc01b_0af8_4006_ae0a_d439ab6578a5()
		{
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_FLOAT[" + 9 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTagsfc2cc01b_0af8_4006_ae0a_d439ab6578a5()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}

		public object Func____19134db1_d6a9_46a5_8d30_e4f7aa8b6e55(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			// Last pair, again reading the integer tag from its one-element list.
			return Dynamic_Tag_Var_For_Script[0].ValueScript;
		}

		public Kernel.Tag.ITagProperty[] GetTags19134db1_d6a9_46a5_8d30_e4f7aa8b6e55()
		{
			// Builds the same one-element integer-tag list as the other integer pairs, with no
			// exception handling around the lookup.
			return new Kernel.Tag.ITagProperty[1]
			{ ViewerTagManager.GetTagProperty("VT_INT4[" + 22 + "];0", true) };
		}

		public Kernel.Tag.ITagProperty[] GetScreenTags19134db1_d6a9_46a5_8d30_e4f7aa8b6e55()
		{
			return new Kernel.Tag.ITagProperty[0]
			;
		}


		/// <summary>
		/// Document level startup event
		/// </summary>
		public void Startup(ILogicalUnit sender)
		{
			// Startup does nothing except pass the literal "Startup" to RunServiceClient.
			Kernel.AppClient.RunServiceClientHelper.RunServiceClient("Startup");
		}


 	}
}
