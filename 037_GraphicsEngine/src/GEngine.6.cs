/*
 * Gives static access to the graphics views that the shared graphicsManager holds, and runs the
 * engine's UI thread. The static helpers read graphicsManager and do nothing, or return null or an
 * empty list, while it is unset. They reach this engine's current view by casting
 * graphicsManager.GetEngine to GEngine. ThreadFunc applies the project's date and time formats to
 * its own thread, starts a second thread that runs DispatcherLoop, and then blocks in
 * Dispatcher.Run until the dispatcher ends, after which it tears the engine down.
 */
using ConfigSuite.Internationalization;
using Editors;
using Graphics;
using Graphics.Objects;
using Kernel.Core;
using Kernel.Document;
using Kernel.Engine;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using WPF.Util;

namespace GraphicsEngine
{
    public partial class GEngine : AbstractEngine, IGraphicsEngine
    {
        #region Static Members
        /// <summary>
        /// Enables every loaded view, so any view that was disabled becomes usable again.
        /// </summary>
        public static void enableAllGraphics()
        {
            if (graphicsManager != null)
            {
                foreach (var aview in graphicsManager.LoadedViews)
                {
                    aview.IsEnabled = true;
                }
            }
        }

        public static Window ActualView()
        {
            if (graphicsManager == null) { return null; }
            // The engine is cast to GEngine to read its actualView field, which the instance
            // methods keep up to date.
            return ((GEngine)graphicsManager.GetEngine).actualView;
        }
        public static Window InitialScreen()
        {
            if (graphicsManager == null) { return null; }
            // Looks up the graphic named by the project's StartupScreen setting.
            return graphicsManager.GetGraphic(ConfigSuite.ProjectSettings.ProjectSettingsHandler.StartupScreen, null, false);
        }
        #endregion

        #region Properties
        public override string EngineName
        {
            get
            {
                return "Graphics";
            }
        }
        #endregion

        public static void UpdateTaskbarAccess(bool canAccessTaskbar)
        {
            GRuntimeView mainWindow;

            // Only the first loaded view is treated as the main window, and only if viewStates has
            // an entry for it.
            if (graphicsManager != null && graphicsManager.LoadedViews.Count > 0 && viewStates.ContainsKey(graphicsManager.LoadedViews[0]))
            {
                mainWindow = graphicsManager.LoadedViews[0];
                // The property is written only when the value changes.
                if (mainWindow.HasAccessTaskBar != canAccessTaskbar)
                {
                    mainWindow.HasAccessTaskBar = canAccessTaskbar;
                }
            }
        }


        public static void UpdateEditDoActionComponents()
        {
            if (graphicsManager == null) { return; }
            foreach (GRuntimeView document in graphicsManager.LoadedViews)
            {
                // Each view's Document is cast to GDocument, so the cast throws if a view holds
                // any other document type.
                foreach (IGraphicObject item in ((GDocument)document.Document).Items)
                {
                    item.UpdateEditDoActionComponents();
                }
            }
        }

        public static void UpdateReadOnlyObjects()
        {
            if (graphicsManager == null) { return; }
            foreach (var view in graphicsManager.LoadedViews)
            {
                foreach (var item in ((GDocument)view.Document).Items)
                {
                    item.UpdateReadOnlyComponents();
                }
            }
        }

        public void HookUpdateMTVDynamic(MultiTagViewer multiTagViewer)
        {
            if (multiTagViewer != null)
            {
                // The callback is the static single-bool overload of UpdateMTVDynamic. Unhook
                // passes the same method so the registration can be matched and removed.
                multiTagViewer.RegisterOnUpdateMVTDynamic(UpdateMTVDynamic);
            }

        }
        public void UnhookUpdateMTVDynamic(MultiTagViewer multiTagViewer)
        {
            if (multiTagViewer != null)
            {
                multiTagViewer.UnregisterOnUpdateMVTDynamic(UpdateMTVDynamic);
            }
        }

        public static void UpdateMTVDynamic(Boolean needUpdate)
        {
            // Forwards with an empty tag name and the given flag.
            UpdateMTVDynamic(string.Empty, needUpdate);
        }

        public static void UpdateMTVDynamic(String tagName)
        {
            // Forwards with alwaysUpdate set to false.
            UpdateMTVDynamic(tagName, false);
        }

        public static void UpdateMTVDynamic(String tagName, Boolean alwaysUpdate)
        {

        }

        public static Object GetMousePosition()
        {
            if (graphicsManager == null) { return null; }
            if (((GEngine)graphicsManager.GetEngine).actualView == null) return null;
            // Returns the WPF Point boxed as an object, measured relative to the current view's
            // top-left corner.
            return Mouse.GetPosition(((GEngine)graphicsManager.GetEngine).actualView);
        }

        public static GDocument GetCurrentGraphic()
        {
            if (graphicsManager == null) { return null; }
            if (((GEngine)graphicsManager.GetEngine).actualView != null && ((GEngine)graphicsManager.GetEngine).actualView.Document != null)
            {
                // Returns null when the current view's document is not a GDocument.
                return ((GEngine)graphicsManager.GetEngine).actualView.Document as GDocument;
            }
            return null;
        }

        public static List<GDocument> GetAllOpenedGDocument(string docName)
        {
            List<GDocument> docList = new List<GDocument>();
            // Null, empty or whitespace-only names return an empty list, never null.
            if (string.IsNullOrWhiteSpace(docName))
                return docList;

            //remove a extension se tiver
            if (docName.ToLower().EndsWith("." + new GEditor().Extention))
                docName = docName.Substring(0, docName.LastIndexOf("."));

            if (graphicsManager != null && graphicsManager.LoadedViews != null)
            {
                foreach (GRuntimeView view in graphicsManager.LoadedViews)
                {
                    // Full document names are compared without regard to case, so "Main" matches
                    // "MAIN".
                    if (view != null && view.Document != null && view.Document.FullNameDocument.ToLower() == docName.ToLower())
                        docList.Add(view.Document as GDocument);
                }
            }
            return docList;
        }

        protected override void ThreadFunc(object param)
        {
            CultureInfo ci = InternationalizationHelper.getCulture();
            if (ci != null)
            {
                if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting != null)
                {
                    // Each format overrides the culture only when its setting is non-empty.
                    if (!String.IsNullOrEmpty(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateFormat))
                    {
                        ci.DateTimeFormat.ShortDatePattern = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateFormat;
                    }
                    if (!String.IsNullOrEmpty(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateSeparator))
                    {
                        ci.DateTimeFormat.DateSeparator = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateSeparator;
                    }
                    if (!String.IsNullOrEmpty(ConfigSuite.ProjectSettings.ProjectSettingsHandler.TimeFormat))
                    {
                        ci.DateTimeFormat.LongTimePattern = ConfigSuite.ProjectSettings.ProjectSettingsHandler.TimeFormat;
                    }
                    // The culture is set on this thread because it runs the dispatcher, so
                    // formatting done on the UI thread follows the project settings.
                    Thread.CurrentThread.CurrentCulture = ci;
                    Thread.CurrentThread.CurrentUICulture = ci;
                }
            }

            // The running and starting flags are set before Starting() is called, and _started is
            // set after it.
            m_bIsRunning = true;
            m_bIsStarting = true;
            this.Starting();
            _started = true;

            // DispatcherLoop runs on its own named thread while this thread serves the WPF
            // dispatcher.
            dataThread = new Thread(DispatcherLoop);
            dataThread.Name = "GEngine DataThread";
            dataThread.Start();

            // Blocks until this thread's dispatcher shuts down. Everything below it is the
            // shutdown path.
            Dispatcher.Run();
            isWatcherActive = true;

            // Clears the data thread and the started flag before Dispose() and Stopping() are
            // called.
            dataThread = null;
            _started = false;
            Dispose();
            this.Stopping();
        }
    }
}
