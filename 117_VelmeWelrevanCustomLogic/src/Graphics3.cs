/*
 * Drives one graphics screen: the Document setter stores the host window in a static field and
 * looks up three named graphic objects, which the event handlers then move, show or hide. OnOpen
 * hides Image3, OnWhile shows Image3 only while Image1's left edge is below 200, and
 * Image1_MouseWhile makes Image1 follow the mouse. Screen-tag events let callers subscribe a
 * handler at most once. The Document setter must run before any handler, because the handlers use
 * the looked-up objects without null checks, and Dispose releases those objects and clears the
 * window.
 */
using Graphics;
using Graphics.Objects.ScriptObjects;
using Kernel.Logic;
using Kernel.Tag;
using ZentaDex.Libs;
using System;
using System.Linq;

namespace VelmeWelrevan.CustomLogic
{
    public class Graphics3 : Graphics.IDocumentLogic, IDisposable
    {
        #region 窗體物件
        /// <summary>
        /// Static, so every instance shares it: the most recent Document assignment wins, and
        /// Dispose on any instance clears it for all of them.
        /// </summary>
        static IGWindow m_oWindow;
        public IGDocumentWrapper Document
        {
            set
            {
                m_oWindow = value.getWindow();
                // The lookup is by name, and "as" yields null when no object has that name or it
                // is of another type.
                m_Symbol1 = value.getScriptGraphicObjectByName("Symbol1") as ISymbol;
                m_Image3 = value.getScriptGraphicObjectByName("Image3") as IBitmap;
                m_Image1 = value.getScriptGraphicObjectByName("Image1") as IBitmap;
            }
        }
        static IGWindow Window { get { return m_oWindow; } }
        static double Width
        {
            get { return m_oWindow.Width; }
            set { m_oWindow.Width = value; }
        }
        static double Height
        {
            get { return m_oWindow.Height; }
            set { m_oWindow.Height = value; }
        }
        static double Left
        {
            get { return m_oWindow.Left; }
            set { m_oWindow.Left = value; }
        }
        static double Top
        {
            get { return m_oWindow.Top; }
            set { m_oWindow.Top = value; }
        }
        static string Title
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
        #endregion


        #region 繪圖物件屬性
        #region 變數/靜態變數
        static bool IsRunningWeb = false;

        #endregion

        #region 屬性
        ISymbol m_Symbol1 = null;
        IBitmap m_Image3 = null;
        IBitmap m_Image1 = null;
        private ISymbol Symbol1
        {
            get { return m_Symbol1; }
        }
        private IBitmap Image3
        {
            get { return m_Image3; }
        }
        private IBitmap Image1
        {
            get { return m_Image1; }
        }
        #endregion
        #endregion

        #region 事件


        #region ScreenTag Events
        public void setScreenTag(string varName, ScriptTagWrapper tag)
        {
        }

        public ScriptTagWrapper getScreenTag(string varName)
        {
            return null;
        }

        public object getScreenTagValue(string screenTagExpr)
        {
            try
            {
                // Splits the expression on dots, strips '#' from the first segment and resolves
                // that segment to a tag. It then joins the last '/' part of the tag's _Name with
                // the remaining segments. For example, "#Pump.Speed" with a tag named "A/B/Pump1"
                // becomes "Pump1.Speed". Any exception, including one from a null tag, is
                // swallowed and yields null.
                var parentNameExprs = new string[] { screenTagExpr };
                if (screenTagExpr.Contains('.'))
                    parentNameExprs = screenTagExpr.Split('.');
                string varName = getScreenTag(parentNameExprs[0].Replace('#'.ToString(), "")) ._Name.Split('/').Last();
                if (parentNameExprs.Length > 1)
                {
                    for (int idx = 1; idx < parentNameExprs.Length; idx++)
                    {
                        varName = varName + "." + parentNameExprs[idx];
                    }
                }
                return ScreenTagItem.NormalizeRuntimeCall(varName);
            }
            catch { }
            return null;
        }
        public event ScreenTagChangingHandler ScreenTagChanging;
        /// <summary>
        /// Removes any existing subscription with the same method and target before adding, so
        /// repeated registration never makes a handler run twice.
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
            // Matches on Method and Target rather than delegate identity, so an equivalent new
            // delegate still removes the old one. The loop walks a copied invocation list, so
            // unsubscribing inside it is allowed.
            if (ScreenTagChanging != null)
                foreach (Delegate d in ScreenTagChanging.GetInvocationList())
                {
                    if (d.Method == handler.Method && d.Target == handler.Target)
                        ScreenTagChanging -= (ScreenTagChangingHandler)d;
                }
        }
        void OnScreenTagChanging(string screenTag)
        {
            // Does nothing when there are no subscribers.
            if (ScreenTagChanging != null) ScreenTagChanging(screenTag);
        }
        public event ScreenTagChangedHandler ScreenTagChanged;
        public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            // Same once-only subscription rule as RegisterOnScreenTagChanging, applied to the
            // changed event.
            if (ScreenTagChanged == null)
                ScreenTagChanged += handler;
            else
            {
                UnregisterOnScreenTagChanged(handler);
                ScreenTagChanged += handler;
            }
        }
        public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            if (ScreenTagChanged != null)
                foreach (Delegate d in ScreenTagChanged.GetInvocationList())
                {
                    if (d.Method == handler.Method && d.Target == handler.Target)
                        ScreenTagChanged -= (ScreenTagChangedHandler)d;
                }
        }
        void OnScreenTagChanged(string screenTag)
        {
            if (ScreenTagChanged != null) ScreenTagChanged(screenTag);
        }
        #endregion

        #region 整個Document的事件處理
        public void Dispose()
        {
            // Each object is cast to IAbstractGObject to reach Dispose. Missing objects are
            // skipped.
            if (Symbol1 != null) ((IAbstractGObject)Symbol1).Dispose();
            if (Image3 != null) ((IAbstractGObject)Image3).Dispose();
            if (Image1 != null) ((IAbstractGObject)Image1).Dispose();
            m_oWindow = null;
        }
        public void OnOpen(ILogicalUnit sender)
        {
            Image3.IsVisible = false;
        }
        public void OnWhile(ILogicalUnit sender)
        {
            // Runs on every cycle, so visibility tracks Image1's position. A Left of 150 shows
            // Image3, while exactly 200 or more hides it.
            if (Image1.Left < 200)
            {
                Image3.IsVisible = true;
            }
            else
            {
                Image3.IsVisible = false;
            }
        }
        public void Image1_MouseWhile(ILogicalUnit sender)
        {
            double[] position = new double[2];
            // The true argument is passed straight to GetMousePosition. Index 0 is used for the
            // horizontal position and index 1 for the vertical.
            position = SVGraphics.GetMousePosition(true);
            // Applies a fixed offset so the mouse stays at the same spot inside the image. A mouse
            // at (300, 100) puts Image1 at Left 208, Top 70.
            Image1.Top = position[1] - 30;
            Image1.Left = position[0] - 92;
        }
        public void Startup(ILogicalUnit sender)
        {
            // Passes the literal "Startup" to the service client helper.
            Kernel.AppClient.RunServiceClientHelper.RunServiceClient("Startup");
        }

        #endregion
        #endregion
    }
}
