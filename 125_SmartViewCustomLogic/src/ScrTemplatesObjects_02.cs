/*
 * Connects one screen's logic to its graphics. When the host assigns Document, each named group
 * box, rectangle and template user object is looked up once and cached in a typed field, and the
 * window handle is stored in a static field shared by every instance. The private window wrappers
 * and read-only properties expose those cached objects, and Dispose releases each one that was
 * found and then clears the window. Two register and unregister pairs manage screen-tag event
 * subscriptions, replacing any earlier copy of the same handler. The script events set the
 * BLINKENABLE;0 tag on open and clear it on close, and Startup passes a named request to the
 * service client helper.
 */
using System;
using System.Linq;
using Graphics;
using Graphics.Objects.ScriptObjects;
using Kernel.Tag;
using Kernel.Logic;
using Kernel.AppClient;

namespace SmartView.CustomLogic
{
    /// <summary>
    /// Instance fields stay null until Document is set. The window handle is static, so the last
    /// Document assigned on any instance decides which window every instance's Width, Height and
    /// other wrappers act on.
    /// </summary>
    public class ScrTemplatesObjects_02 : Graphics.IDocumentLogic, IDisposable
    {
        #region Members
        /// <summary>
        /// Shared by all instances, set in the Document setter and cleared by Dispose. The window
        /// wrappers below read it with no null check, so they need Document to have been set and no
        /// Dispose since.
        /// </summary>
        private static Graphics.Objects.ScriptObjects.IGWindow m_oWindow = null;
        private static bool IsRunningWeb = false;
        #endregion
        #region Graphics Objects
            /// <summary>
            /// Each field holds the object found under the name matching its suffix. It stays null
            /// if the document has no object of that name and type, and only the Document setter
            /// fills it.
            /// </summary>
            private IGroupbox m_GroupBox7 = null;
            private IRectangle m_Rectangle1 = null;
            private IGroupbox m_GroupBox8 = null;
            private IGroupbox m_GroupBox6 = null;
            private IGroupbox m_GroupBox2 = null;
            private IGroupbox m_GroupBox5 = null;
            private IGroupbox m_GroupBox3 = null;
            private IUserObject m_Template21 = null;
            private IUserObject m_Template12 = null;
            private IUserObject m_Template24 = null;
            private IGroupbox m_GroupBox1 = null;
            private IGroupbox m_GroupBox4 = null;
            private IUserObject m_Template15 = null;
            private IUserObject m_Template11 = null;
            private IUserObject m_Template22 = null;
            private IUserObject m_Template23 = null;
            private IUserObject m_Template39 = null;
            private IUserObject m_Template41 = null;
            private IUserObject m_Template40 = null;
            private IUserObject m_Template42 = null;
            private IUserObject m_Template43 = null;
            private IUserObject m_Template44 = null;
            private IUserObject m_Template45 = null;
            private IUserObject m_Template46 = null;
            private IUserObject m_Template47 = null;
            private IUserObject m_Template48 = null;
            private IUserObject m_Template49 = null;
            private IUserObject m_Template50 = null;
            private IUserObject m_Template51 = null;
            private IUserObject m_Template52 = null;
            private IUserObject m_Template53 = null;
            private IUserObject m_Template33 = null;
            private IUserObject m_Template1 = null;
            private IUserObject m_Template3 = null;
            private IUserObject m_Template2 = null;
            private IUserObject m_Template5 = null;
            private IUserObject m_Template4 = null;
            private IUserObject m_Template8 = null;
            private IUserObject m_Template9 = null;
            private IUserObject m_Template10 = null;
            private IUserObject m_Template13 = null;
            private IUserObject m_Template14 = null;
        #endregion

        /// <summary>
        /// Write-only: the host hands in the document wrapper and this setter resolves every object
        /// by its name string. Because 'as' is used, a missing name or an object of another type
        /// leaves the field null rather than throwing, which is why Dispose tests each one. If an
        /// object is renamed in the screen, the string here must change too, or the field silently
        /// stays null.
        /// </summary>
        public Graphics.Objects.ScriptObjects.IGDocumentWrapper Document
        {
            set
            {
                // Stored statically, so assigning a second document replaces the window seen by
                // all instances.
                m_oWindow = value.getWindow();
                // Each lookup is independent of the others, so the order of these assignments does
                // not affect the result.
                m_GroupBox7 = value.getScriptGraphicObjectByName("GroupBox7") as Graphics.Objects.ScriptObjects.IGroupbox;
                m_Rectangle1 = value.getScriptGraphicObjectByName("Rectangle1") as Graphics.Objects.ScriptObjects.IRectangle;
                m_GroupBox8 = value.getScriptGraphicObjectByName("GroupBox8") as Graphics.Objects.ScriptObjects.IGroupbox;
                m_GroupBox6 = value.getScriptGraphicObjectByName("GroupBox6") as Graphics.Objects.ScriptObjects.IGroupbox;
                m_GroupBox2 = value.getScriptGraphicObjectByName("GroupBox2") as Graphics.Objects.ScriptObjects.IGroupbox;
                m_GroupBox5 = value.getScriptGraphicObjectByName("GroupBox5") as Graphics.Objects.ScriptObjects.IGroupbox;
                m_GroupBox3 = value.getScriptGraphicObjectByName("GroupBox3") as Graphics.Objects.ScriptObjects.IGroupbox;
                m_Template21 = value.getScriptGraphicObjectByName("Template21") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template12 = value.getScriptGraphicObjectByName("Template12") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template24 = value.getScriptGraphicObjectByName("Template24") as Graphics.Objects.ScriptObjects.IUserObject;
                m_GroupBox1 = value.getScriptGraphicObjectByName("GroupBox1") as Graphics.Objects.ScriptObjects.IGroupbox;
                m_GroupBox4 = value.getScriptGraphicObjectByName("GroupBox4") as Graphics.Objects.ScriptObjects.IGroupbox;
                m_Template15 = value.getScriptGraphicObjectByName("Template15") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template11 = value.getScriptGraphicObjectByName("Template11") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template22 = value.getScriptGraphicObjectByName("Template22") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template23 = value.getScriptGraphicObjectByName("Template23") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template39 = value.getScriptGraphicObjectByName("Template39") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template41 = value.getScriptGraphicObjectByName("Template41") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template40 = value.getScriptGraphicObjectByName("Template40") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template42 = value.getScriptGraphicObjectByName("Template42") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template43 = value.getScriptGraphicObjectByName("Template43") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template44 = value.getScriptGraphicObjectByName("Template44") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template45 = value.getScriptGraphicObjectByName("Template45") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template46 = value.getScriptGraphicObjectByName("Template46") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template47 = value.getScriptGraphicObjectByName("Template47") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template48 = value.getScriptGraphicObjectByName("Template48") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template49 = value.getScriptGraphicObjectByName("Template49") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template50 = value.getScriptGraphicObjectByName("Template50") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template51 = value.getScriptGraphicObjectByName("Template51") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template52 = value.getScriptGraphicObjectByName("Template52") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template53 = value.getScriptGraphicObjectByName("Template53") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template33 = value.getScriptGraphicObjectByName("Template33") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template1 = value.getScriptGraphicObjectByName("Template1") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template3 = value.getScriptGraphicObjectByName("Template3") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template2 = value.getScriptGraphicObjectByName("Template2") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template5 = value.getScriptGraphicObjectByName("Template5") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template4 = value.getScriptGraphicObjectByName("Template4") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template8 = value.getScriptGraphicObjectByName("Template8") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template9 = value.getScriptGraphicObjectByName("Template9") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template10 = value.getScriptGraphicObjectByName("Template10") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template13 = value.getScriptGraphicObjectByName("Template13") as Graphics.Objects.ScriptObjects.IUserObject;
                m_Template14 = value.getScriptGraphicObjectByName("Template14") as Graphics.Objects.ScriptObjects.IUserObject;
            }
        }

        #region Window Methods
        /// <summary>
        /// Returns the shared window, which is null before Document is set and after Dispose.
        /// </summary>
        private static Graphics.Objects.ScriptObjects.IGWindow Window
        {
            get
            {
                return m_oWindow;
            }
        }

        /// <summary>
        /// Width, Height, Left and Top pass straight through to the window's geometry. Reads and
        /// writes alike require m_oWindow to be non-null.
        /// </summary>
        private static double Width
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

        private static double Height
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

        private static double Left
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

        private static double Top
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

        /// <summary>
        /// Forwards the window caption under the same non-null precondition.
        /// </summary>
        private static string Title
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

        /// <summary>
        /// Maximize, Minimize, Restore and Close forward to the window and keep no state here, so
        /// the window object decides what repeated calls do.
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
        /// Passes the title argument unchanged to the window's own print call.
        /// </summary>
        private static void Print(string title)
        {
            m_oWindow.Print(title);
        }

        #endregion


        #region Script objects Properties
        /// <summary>
        /// Read-only accessors over the fields cached by the Document setter. They return null for
        /// any object that was not found, so callers must check before use, as Dispose does.
        /// </summary>
        private IGroupbox GroupBox7
        {
            get
            { 
                return m_GroupBox7;
            }
        }

        private IRectangle Rectangle1
        {
            get
            { 
                return m_Rectangle1;
            }
        }

        private IGroupbox GroupBox8
        {
            get
            { 
                return m_GroupBox8;
            }
        }

        private IGroupbox GroupBox6
        {
            get
            { 
                return m_GroupBox6;
            }
        }

        private IGroupbox GroupBox2
        {
            get
            { 
                return m_GroupBox2;
            }
        }

        private IGroupbox GroupBox5
        {
            get
            { 
                return m_GroupBox5;
            }
        }

        private IGroupbox GroupBox3
        {
            get
            { 
                return m_GroupBox3;
            }
        }

        private IUserObject Template21
        {
            get
            { 
                return m_Template21;
            }
        }

        private IUserObject Template12
        {
            get
            { 
                return m_Template12;
            }
        }

        private IUserObject Template24
        {
            get
            { 
                return m_Template24;
            }
        }

        private IGroupbox GroupBox1
        {
            get
            { 
                return m_GroupBox1;
            }
        }

        private IGroupbox GroupBox4
        {
            get
            { 
                return m_GroupBox4;
            }
        }

        private IUserObject Template15
        {
            get
            { 
                return m_Template15;
            }
        }

        private IUserObject Template11
        {
            get
            { 
                return m_Template11;
            }
        }

        private IUserObject Template22
        {
            get
            { 
                return m_Template22;
            }
        }

        private IUserObject Template23
        {
            get
            { 
                return m_Template23;
            }
        }

        private IUserObject Template39
        {
            get
            { 
                return m_Template39;
            }
        }

        private IUserObject Template41
        {
            get
            { 
                return m_Template41;
            }
        }

        private IUserObject Template40
        {
            get
            { 
                return m_Template40;
            }
        }

        private IUserObject Template42
        {
            get
            { 
                return m_Template42;
            }
        }

        private IUserObject Template43
        {
            get
            { 
                return m_Template43;
            }
        }

        private IUserObject Template44
        {
            get
            { 
                return m_Template44;
            }
        }

        private IUserObject Template45
        {
            get
            { 
                return m_Template45;
            }
        }

        private IUserObject Template46
        {
            get
            { 
                return m_Template46;
            }
        }

        private IUserObject Template47
        {
            get
            { 
                return m_Template47;
            }
        }

        private IUserObject Template48
        {
            get
            { 
                return m_Template48;
            }
        }

        private IUserObject Template49
        {
            get
            { 
                return m_Template49;
            }
        }

        private IUserObject Template50
        {
            get
            { 
                return m_Template50;
            }
        }

        private IUserObject Template51
        {
            get
            { 
                return m_Template51;
            }
        }

        private IUserObject Template52
        {
            get
            { 
                return m_Template52;
            }
        }

        private IUserObject Template53
        {
            get
            { 
                return m_Template53;
            }
        }

        private IUserObject Template33
        {
            get
            { 
                return m_Template33;
            }
        }

        private IUserObject Template1
        {
            get
            { 
                return m_Template1;
            }
        }

        private IUserObject Template3
        {
            get
            { 
                return m_Template3;
            }
        }

        private IUserObject Template2
        {
            get
            { 
                return m_Template2;
            }
        }

        private IUserObject Template5
        {
            get
            { 
                return m_Template5;
            }
        }

        private IUserObject Template4
        {
            get
            { 
                return m_Template4;
            }
        }

        private IUserObject Template8
        {
            get
            { 
                return m_Template8;
            }
        }

        private IUserObject Template9
        {
            get
            { 
                return m_Template9;
            }
        }

        private IUserObject Template10
        {
            get
            { 
                return m_Template10;
            }
        }

        private IUserObject Template13
        {
            get
            { 
                return m_Template13;
            }
        }

        private IUserObject Template14
        {
            get
            { 
                return m_Template14;
            }
        }
        #endregion

        /// <summary>
        /// Discards both arguments; this class keeps no screen-tag table of its own.
        /// </summary>
        public void setScreenTag(string varName, ScriptTagWrapper tag)
        {
        }

        /// <summary>
        /// Returns null for every name, in line with setScreenTag storing nothing.
        /// </summary>
        public ScriptTagWrapper getScreenTag(string varName)
        {
            return null;
        }

        /// <summary>
        /// Turns an expression such as '#Tank.Level' into a runtime tag name and hands it to
        /// ScreenTagItem.NormalizeRuntimeCall. Trace: the segments become '#Tank' and 'Level', and
        /// the first is looked up as 'Tank'. If that tag's _Name were 'Area/Tank1', the base would
        /// become 'Tank1' and 'Tank1.Level' would be passed on. Every failure, including a null
        /// expression, lands in the empty catch and yields null.
        /// </summary>
        public object getScreenTagValue(string screenTagExpr)
        {
            try
            {
                // Starts as a one-element array, so an expression without dots needs no split.
                // Contains here is the LINQ test for a character in the string.
                string[] screenTagExprSegemnt = { screenTagExpr };
                if (screenTagExpr.Contains('.')) screenTagExprSegemnt = screenTagExpr.Split('.');
                // Removes every '#' from the first segment before the lookup, then keeps only the
                // text after the last '/' of the tag's _Name. If getScreenTag yields null, reading
                // _Name throws and the catch below returns null.
                string tagName = this.getScreenTag(screenTagExprSegemnt[0].Replace('#'.ToString(), ""))._Name.Split('/').Last();
                // Re-appends the remaining segments with dots, so member paths pass through
                // unchanged. For example, 'A.B.C' keeps '.B.C' after the resolved base name.
                if (screenTagExprSegemnt.Length > 1)
                {
                    for (int index = 1; index < screenTagExprSegemnt.Length; index++)
                    {
                        tagName += "." + screenTagExprSegemnt[index];
                    }
                }
                return ScreenTagItem.NormalizeRuntimeCall(tagName);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Raised by OnScreenTagChanging; subscribers receive the screen-tag string.
        /// </summary>
        public event ScreenTagChangingHandler ScreenTagChanging;

        /// <summary>
        /// Adds the handler so that it appears once. When the event already has subscribers, any
        /// existing delegate with the same method and target is removed first, so registering the
        /// same handler twice leaves one copy in the invocation list, not two.
        /// </summary>
        public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            // With no subscribers there is nothing to deduplicate, so the handler is added
            // directly.
            if (this.ScreenTagChanging == null)
            {
                ScreenTagChanging += handler;
              return;
            }
            else
            {
                // Removal runs before the add, so the re-registered handler ends up last in the
                // invocation order.
                UnregisterOnScreenTagChanging(handler);
                ScreenTagChanging += handler;
            }
        }      
        
        /// <summary>
        /// Removes every subscribed delegate whose Method and Target equal the handler's. A
        /// separate delegate instance built from the same method on the same object still matches,
        /// and duplicate copies added directly with += are all removed.
        /// </summary>
        public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            if (this.ScreenTagChanging != null)
            {
                // GetInvocationList returns a separate array, so removing from the event inside
                // the loop does not disturb the iteration.
                Delegate[] delegates = ScreenTagChanging.GetInvocationList();

                foreach (Delegate del in delegates)
                {
                    if (del.Method == handler.Method && del.Target == handler.Target)
                    {
                        // The cast succeeds because each entry comes from this event's own
                        // invocation list.
                        ScreenTagChanging -= del as ScreenTagChangingHandler;
                    }
                }
            }

        }

        /// <summary>
        /// The null test keeps raising with no subscribers from throwing a NullReferenceException.
        /// </summary>
        private void OnScreenTagChanging(string screenTag)
        {
            if (this.ScreenTagChanging != null)
                ScreenTagChanging(screenTag);
        }

        /// <summary>
        /// Same contract as ScreenTagChanging, for the changed notification.
        /// </summary>
        public event ScreenTagChangedHandler ScreenTagChanged;

        /// <summary>
        /// Uses the same replace-then-add logic as RegisterOnScreenTagChanging. An earlier
        /// subscription with the same method and target is dropped before adding, leaving one copy
        /// at the end of the list.
        /// </summary>
        public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            if (this.ScreenTagChanged == null)
            {
                ScreenTagChanged += handler;
                return;
            }
            else
            {
                UnregisterOnScreenTagChanged(handler);
                ScreenTagChanged += handler;
            }
        }

        /// <summary>
        /// Mirrors UnregisterOnScreenTagChanging, matching on method and target over a snapshot of
        /// the invocation list.
        /// </summary>
        public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            if (this.ScreenTagChanged != null)
            {
                Delegate[] delegates = ScreenTagChanged.GetInvocationList();

                foreach (Delegate del in delegates)
                {
                    if (del.Method == handler.Method && del.Target == handler.Target)
                    {
                        ScreenTagChanged -= del as ScreenTagChangedHandler;
                    }
                }
            }

        }

        /// <summary>
        /// Raises ScreenTagChanged with the tag string and does nothing when no one has subscribed.
        /// </summary>
        private void OnScreenTagChanged(string screenTag)
        {
            if (this.ScreenTagChanged != null)
                ScreenTagChanged(screenTag);
        }

        /// <summary>
        /// Disposes each cached graphic object that was found, reading it through its property and
        /// skipping the nulls left by missing names, then clears the static window. Because the
        /// window is shared, disposing any one instance also detaches the window from every other
        /// instance.
        /// </summary>
        public void Dispose()
        {
            // The property returns the same field each time, so the null test and the Dispose call
            // see the same object.
            if (GroupBox7 != null)
                GroupBox7.Dispose();
            if (Rectangle1 != null)
                Rectangle1.Dispose();
            if (GroupBox8 != null)
                GroupBox8.Dispose();
            if (GroupBox6 != null)
                GroupBox6.Dispose();
            if (GroupBox2 != null)
                GroupBox2.Dispose();
            if (GroupBox5 != null)
                GroupBox5.Dispose();
            if (GroupBox3 != null)
                GroupBox3.Dispose();
            if (Template21 != null)
                Template21.Dispose();
            if (Template12 != null)
                Template12.Dispose();
            if (Template24 != null)
                Template24.Dispose();
            if (GroupBox1 != null)
                GroupBox1.Dispose();
            if (GroupBox4 != null)
                GroupBox4.Dispose();
            if (Template15 != null)
                Template15.Dispose();
            if (Template11 != null)
                Template11.Dispose();
            if (Template22 != null)
                Template22.Dispose();
            if (Template23 != null)
                Template23.Dispose();
            if (Template39 != null)
                Template39.Dispose();
            if (Template41 != null)
                Template41.Dispose();
            if (Template40 != null)
                Template40.Dispose();
            if (Template42 != null)
                Template42.Dispose();
            if (Template43 != null)
                Template43.Dispose();
            if (Template44 != null)
                Template44.Dispose();
            if (Template45 != null)
                Template45.Dispose();
            if (Template46 != null)
                Template46.Dispose();
            if (Template47 != null)
                Template47.Dispose();
            if (Template48 != null)
                Template48.Dispose();
            if (Template49 != null)
                Template49.Dispose();
            if (Template50 != null)
                Template50.Dispose();
            if (Template51 != null)
                Template51.Dispose();
            if (Template52 != null)
                Template52.Dispose();
            if (Template53 != null)
                Template53.Dispose();
            if (Template33 != null)
                Template33.Dispose();
            if (Template1 != null)
                Template1.Dispose();
            if (Template3 != null)
                Template3.Dispose();
            if (Template2 != null)
                Template2.Dispose();
            if (Template5 != null)
                Template5.Dispose();
            if (Template4 != null)
                Template4.Dispose();
            if (Template8 != null)
                Template8.Dispose();
            if (Template9 != null)
                Template9.Dispose();
            if (Template10 != null)
                Template10.Dispose();
            if (Template13 != null)
                Template13.Dispose();
            if (Template14 != null)
                Template14.Dispose();
            // After this, the window wrappers need a new Document assignment before they can be
            // used again.
            m_oWindow = null;
        }

        // script events
        public void OnOpen(ILogicalUnit sender)
        {
            // Looks up the tag named 'BLINKENABLE;0' through ViewerTagManager, passing true as the
            // second argument, and sets its script value to true when the screen opens. OnClose
            // sets the same tag back to false.
            ViewerTagManager.GetTagProperty("BLINKENABLE;0", true).ValueScript = true;
        }

        /// <summary>
        /// Reports the tag that OnOpen and OnClose write, as a one-element array. If the lookup
        /// throws, the exception is swallowed and the array is still returned with a null slot, so
        /// callers receive length 1 either way.
        /// </summary>
        public ITagProperty[] GetTags9dfd9862_c18d_497f_b725_2cf3a672641a()
        {
            ITagProperty[] ret = new ITagProperty[1];
            try
            {
                ret[0] = ViewerTagManager.GetTagProperty("BLINKENABLE;0", true);
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Returns an empty array, since the script events here read no screen tags.
        /// </summary>
        public ITagProperty[] GetScreenTags9dfd9862_c18d_497f_b725_2cf3a672641a()
        {
            return new ITagProperty[0];
        }

        /// <summary>
        /// Undoes OnOpen by setting the same tag's script value to false. No try block surrounds
        /// the lookup, so a failure propagates to the caller.
        /// </summary>
        public void OnClose(ILogicalUnit sender)
        {
            ViewerTagManager.GetTagProperty("BLINKENABLE;0", true).ValueScript = false;
        }

        /// <summary>
        /// Same single-tag list as the other GetTags method: one slot holding BLINKENABLE;0, or
        /// null if the lookup threw.
        /// </summary>
        public ITagProperty[] GetTags770dcc03_6329_45a1_9ae5_bc259b18823f()
        {
            ITagProperty[] ret = new ITagProperty[1];
            try
            {
                ret[0] = ViewerTagManager.GetTagProperty("BLINKENABLE;0", true);
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Empty, like the other GetScreenTags method.
        /// </summary>
        public ITagProperty[] GetScreenTags770dcc03_6329_45a1_9ae5_bc259b18823f()
        {
            return new ITagProperty[0];
        }

        /// <summary>
        /// Hands the string 'Startup' to RunServiceClientHelper.RunServiceClient. No result is read
        /// and no exception is caught here, so a failure propagates to the caller of Startup.
        /// </summary>
        public void Startup(ILogicalUnit sender)
        {
            RunServiceClientHelper.RunServiceClient("Startup");
        }
    }
}
