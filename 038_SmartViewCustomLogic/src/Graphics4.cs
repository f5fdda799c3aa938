using System;
using System.Linq;
using Graphics;
using Kernel;
using Kernel.Logic;
using Kernel.Tag; 
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;

using Kernel.AppServer.RemoteDBClients;
using Kernel.Data;
using Kernel.AppClient;
using Kernel.Common; 



namespace SmartView.CustomLogic
{
    public class Graphics4: IDocumentLogic, System.IDisposable
    {
        #region Private fields

        /// <summary>
        /// These fields are static, so every instance shares one window. The last Document set
        /// wins, and Dispose on any instance clears the window for all of them.
        /// </summary>
        private static IGWindow m_oWindow = null;
        private static bool IsRunningWeb = false;

        #endregion Private fields

        #region Implement IDocumentLogic

        public IGDocumentWrapper Document 
        { 
            set  
            { 
                // The Document setter must run before any window helper is used, or those helpers
                // dereference a null window.
                m_oWindow = value.getWindow();
                // This stays null if the document has no object named "Template1". Dispose checks
                // for that.
                m_Template1 = (IUserObject)value.getScriptGraphicObjectByName("Template1");

            } 
        }

        #endregion implement IDocumentLogic

        #region Window

        /// <summary>
        /// Gets the window object that display in the graphics screen.
        /// </summary>
        static IGWindow Window { get { return m_oWindow; } }

        /// <summary>
        /// Gets or sets the width of window.
        /// </summary>
        static double Width { get { return m_oWindow.Width; } set { m_oWindow.Width = value; } }

        /// <summary>
        /// Gets or sets the height of window.
        /// </summary>
        static double Height { get { return m_oWindow.Height; } set { m_oWindow.Height = value; } }

        /// <summary>
        /// Gets or sets the left of the window.
        /// </summary>
        static double Left { get { return m_oWindow.Left; } set { m_oWindow.Left = value; } }

        /// <summary>
        /// Gets or sets the top of the window.
        /// </summary>
        static double Top { get { return m_oWindow.Top; } set { m_oWindow.Top = value; } }

        /// <summary>
        /// Gets or sets the title of window.
        /// </summary>
        static string Title { get { return m_oWindow.Title; } set { m_oWindow.Title = value; } }

        /// <summary>
        /// Maximize the window.
        /// </summary>
        static void Maximize()
        {
            m_oWindow.Maximize();
        }

        /// <summary>
        /// Minimize the window.
        /// </summary>
        static void Minimize()
        {
            m_oWindow.Minimize();
        }

        /// <summary>
        /// Restore the window.
        /// </summary>
        static void Restore()
        {
            m_oWindow.Restore();
        }

        /// <summary>
        /// Close the window.
        /// </summary>
       static void Close()
       {
           m_oWindow.Close();
       }

        /// <summary>
        /// Open window print preview form.
        /// </summary>
        /// <param name="title">print title</param>
        static void Print(string title)
        {
            m_oWindow.Print(title);
        }

        private IUserObject Template1 { get { return m_Template1; } }
        private IUserObject m_Template1 = null;
        #endregion window

        #region ScreenTag

        /// <summary>
        /// Set screentag by name. If not exist, it'll be created.
        /// </summary>
        /// <param name="varName">a screen tag's name</param>
        public void setScreenTag(string varName, ScriptTagWrapper tag)
        {

        }

        /// <summary>
        /// Get screen tag by name.
        /// </summary>
        /// <param name="varName">a variable name</param>
        public ScriptTagWrapper getScreenTag(string varName)
        {
            return null;
        }

        /// <summary>
        /// Resolves a screen-tag expression to a runtime value. For example, "#Tank.Level" splits
        /// into "#Tank" and "Level". The "#" is removed from the first part, the matching tag's
        /// name is cut after its last '/', and the remaining parts are joined back with '.'. A tag
        /// named "Area/Tank1" would give "Tank1.Level".
        /// </summary>
        public object getScreenTagValue(string screenTagExpr)
        {
            // Any exception while resolving, such as a null expression or no tag found for the
            // name, is swallowed, and the method returns null.
            try
            {
                string[] ScreenTags = new string[1] { screenTagExpr };
                // An expression without a dot is used whole as the tag part.
                if (screenTagExpr.Contains('.'))
                {
                    ScreenTags = screenTagExpr.Split('.');
                }


                // Replace strips every '#' in the first part, not only a leading one.
                string TagName =
                    getScreenTag(ScreenTags[0].Replace("#", "")).
                    _Name.
                    Split('/').
                    Last();
                if (ScreenTags.Length > 1)
                {
                    for (int i = 1; i < ScreenTags.Length; i++)
                    {
                        TagName = TagName + '.' + ScreenTags[i];
                    }
                }

                return ScreenTagItem.NormalizeRuntimeCall(TagName);
            }
            catch
            {

            }
            return null;

        }


        /// <summary>
        /// The event before the screen tag is changed.
        /// </summary>
        public event ScreenTagChangingHandler ScreenTagChanging;

        /// <summary>
        /// Register an handler for the ScreenTagChanging event.
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            // Register always removes matching handlers before adding, so calling it repeatedly
            // leaves the handler subscribed once.
            if (ScreenTagChanging == null)
            {
                //Register the handler
                ScreenTagChanging +=
                    new ScreenTagChangingHandler
                    (
                       handler
                    );
            }
            else
            {
                //Unregister the old ones
                UnregisterOnScreenTagChanging(handler);

                //Register the handler
                ScreenTagChanging +=
                    new ScreenTagChangingHandler
                    (
                       handler
                    );
            }
        }

        /// <summary>
        /// Unregister the handler for the ScreenTagChanging event.
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {

            if (ScreenTagChanging != null)
            {
                //Check if the handler exist
                foreach (Delegate del in ScreenTagChanging.GetInvocationList())
                {
                    // Handlers match by method and target, so a separately created delegate for
                    // the same method and object is still removed.
                    if (del.Method == handler.Method && del.Target == handler.Target)
                    {
                        // Removing inside the loop is allowed because GetInvocationList returns an
                        // array that the removal does not change.
                        ScreenTagChanging -= (ScreenTagChangingHandler)del;
                    }
                }
            }
        }

        private void OnScreenTagChanging(string screenTag)
        {
            // With no subscribers the event field is null, and invoking it would throw.
            if (ScreenTagChanging != null)
            {
                ScreenTagChanging(
                    screenTag
                    );
            }

        }

        /// <summary>
        /// The event after the screen tag is changed.
        /// </summary>
        public event ScreenTagChangedHandler ScreenTagChanged;

        /// <summary>
        /// Register an handler for the ScreenTagChanged event.
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            // Register always removes matching handlers before adding, so calling it repeatedly
            // leaves the handler subscribed once.
            if (ScreenTagChanged == null)
            {
                //Register the handler
                ScreenTagChanged +=
                    new ScreenTagChangedHandler
                    (
                       handler
                    );
            }
            else
            {
                //Unregister the old ones
                UnregisterOnScreenTagChanged(handler);

                //Register the handler
                ScreenTagChanged +=
                    new ScreenTagChangedHandler
                    (
                       handler
                    );
            }
        }

        /// <summary>
        /// Unregister the handler for the ScreenTagChanged event.
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {

            if (ScreenTagChanged != null)
            {
                //Check if the handler exist
                foreach (Delegate del in ScreenTagChanged.GetInvocationList())
                {
                    // Handlers match by method and target, so a separately created delegate for
                    // the same method and object is still removed.
                    if (del.Method == handler.Method && del.Target == handler.Target)
                    {
                        // Removing inside the loop is allowed because GetInvocationList returns an
                        // array that the removal does not change.
                        ScreenTagChanged -= (ScreenTagChangedHandler)del;
                    }
                }
            }
        }

        private void OnScreenTagChanged(string screenTag)
        {
            // With no subscribers the event field is null, and invoking it would throw.
            if (ScreenTagChanged != null)
            {
                ScreenTagChanged(
                    screenTag
                    );
            }

        }

        #endregion ScreenTag

        #region Dispose

        public void Dispose()
        {
            if (Template1 != null) Template1.Dispose();
            // After this, the static window helpers fail until a Document is set again on some
            // instance.
            m_oWindow = null;
        }

        #endregion Dispose


        #region Functions for Application



        /// <summary>
        /// Runs at application startup. The sender is not used, and the helper is always called
        /// with the fixed name "Startup".
        /// </summary>
        public void Startup(Kernel.Logic.ILogicalUnit sender)
        {

            RunServiceClientHelper.RunServiceClient("Startup");
        }




        #endregion Functions for Application
    }
}
