/*
 * Manages runtime graphic views that share one static engine: the constructor stores the engine,
 * and every view operation reads it from there. Reload tears down each loaded view's document
 * subscriptions and multi-tag viewer hooks, then rebuilds them in reverse order. In kiosk mode,
 * three display types are queued for handler registration on the dispatcher. The on-screen
 * keyboard launcher loads a keyboard layout chosen by the kiosk language and starts the system
 * keyboard process. Tab updates walk nested groups recursively until they reach tabs or group
 * screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Resources;
using System.Windows.Threading;
using Graphics;
using Editors;
using Kernel.Engine;
using Graphics.Objects;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using System.Windows.Media.Media3D;
using WPFHelpers;


namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        #region Cache
        /// <summary>
        /// Static, so constructing another manager replaces the engine that every instance and the
        /// static tab helpers use.
        /// </summary>
        private static IEngine Engine;

        internal static GraphicsManager Instance;

        public IEngine GetEngine => Engine;

        public GraphicsManager(IEngine eng)
        {
            Engine = eng;
        }
        #endregion

        #region Properties
        private List<Graphics.GRuntimeView> loadedViews = new List<Graphics.GRuntimeView>();
        public List<Graphics.GRuntimeView> LoadedViews { get => loadedViews; }

        private Graphics.GRuntimeView activeView;
        #endregion

        #region Views
        public void Close()
        {
            foreach (var item in LoadedViews)
                item.Close();
        }

        /// <summary>
        /// Per view, the order is: objects unsubscribed, viewers unhooked, document unsubscribed
        /// then resubscribed, OnOpenGraphic, viewers rehooked, objects resubscribed, so hooks are
        /// only added back after the document has reopened.
        /// </summary>
        public void Reload()
        {
            foreach (IView item in LoadedViews)
            {
                (item.Document as GDocument).SubscribeObjects(Engine, false);
                // ToList takes a snapshot, so the loop does not enumerate the live Items
                // collection while hooks change.
                foreach (IGraphicObject graphicObject in (item.Document as GDocument).Items.Where((o) => (o is MultiTagViewer)).ToList())
                {
                    if (graphicObject is MultiTagViewer)
                        (Engine as GEngine).UnhookUpdateMTVDynamic(graphicObject as MultiTagViewer);
                }
                item.Document.Subscribe(Engine, false);
                item.Document.Subscribe(Engine, true);
                (item.Document as GDocument).OnOpenGraphic();
                foreach (IGraphicObject graphicObject in (item.Document as GDocument).Items.Where((o) => (o is MultiTagViewer)).ToList())
                {
                    if (graphicObject is MultiTagViewer)
                        (Engine as GEngine).HookUpdateMTVDynamic(graphicObject as MultiTagViewer);
                }
                (item.Document as GDocument).SubscribeObjects(Engine, true);
            }
        }

        /// <summary>
        /// The overloads differ only in the arguments passed on, and only GetGraphic can turn on
        /// caching.
        /// </summary>
        public void OpenGraphic(string sGraphic)
        {
            OpenView(sGraphic, false, true, null, false, false);
        }

        public void OpenGraphic(string sGraphic, Dictionary<string, string> tags, bool isOpenedSystemTray)
        {
            OpenView(sGraphic, false, true, tags, isOpenedSystemTray, false);
        }


        public GRuntimeView GetGraphic(string sGraphic, Dictionary<string, string> tags, bool caching)
        {
            return OpenView(sGraphic, false, false, tags, false, caching);
        }
        #endregion

        #region On-screen keyboard
        private void ShowOnScreenKeyboard()
        {
            // Returns early if any osk process is already running, so repeated calls do not start
            // more keyboards.
            if (CountOskProcesses() != 0)
                return;

            // A kiosk language other than the four listed leaves this null when it reaches
            // KeyboardLayout.Load.
            CultureInfo cultureInfo = null;
            string kioskLanguage = ProjectSettingsHandler.KioskLanguage;

            if (kioskLanguage == "Deutsch")
            {
                cultureInfo = new CultureInfo("de-DE");
            }

            if (kioskLanguage == "English")
            {
                cultureInfo = new CultureInfo("en-US");
            }

            if (kioskLanguage == "Français")
            {
                cultureInfo = new CultureInfo("fr-FR");
            }

            if (kioskLanguage == "Português")
            {
                cultureInfo = new CultureInfo("pt-BR");
            }

            KeyboardLayout.Load(cultureInfo);

            // Disposing the Process object only frees the handle, and the started keyboard keeps
            // running.
            using (Process oskProcess = new Process
            {
                StartInfo = new ProcessStartInfo("osk.exe")
                {
                    UseShellExecute = true,
                    CreateNoWindow = true
                }
            })
            {
                oskProcess.Start();
            }

            // Busy-polls until the keyboard process shows up, giving up after 100000 checks
            // without sleeping.
            double count = 0;
            while (CountOskProcesses() == 0 && count < 100000)
                count++;
        }

        private static int CountOskProcesses()
        {
            Process[] processes = Process.GetProcessesByName("osk");
            foreach (Process process in processes)
                process.Dispose();
            // The array length is still valid after each element has been disposed.
            return processes.Length;
        }
        #endregion

        #region Display types
        private void InvokeOnUiThread(Type control)
        {
            // CurrentDispatcher belongs to the calling thread, so RegisterHandler runs later, once
            // that thread's dispatcher works through its queue.
            Dispatcher.CurrentDispatcher.BeginInvoke(new ThreadStart(() => { RegisterHandler(control); }));
        }

        private void RegisterDisplayTypes()
        {
            // Outside kiosk mode, no display types are queued.
            if (ProjectSettingsHandler.KioskMode)
            {
                InvokeOnUiThread(typeof(WPFHelpers.XSystemTray));
                InvokeOnUiThread(typeof(WPFHelpers.XSelection));
                InvokeOnUiThread(typeof(WPFHelpers.XEdit));
            }
        }
        #endregion

        #region Tabs
        /// <summary>
        /// The document d must be castable to both AbstractDocument and GDocument for tabs; objects
        /// of any other type are ignored.
        /// </summary>
        private static void UpdateTabsRecursive(object g, object d)
        {
            if (d == null)
                return;

            if (g is GTab)
            {
                UpdateGTabItems(g as GTab, Engine, true, ((Editors.AbstractDocument)d).FullNameDocument, ((GDocument)d).IsCaching);
                return;
            }

            if (g is GGroupScreen)
            {
                ApplyGroupScreen(g as GGroupScreen, d);
                return;
            }

            // User objects and groupings contain no work of their own: their children are visited
            // with the same document.
            if (g is GUserObject)
            {
                foreach (var item in (g as GUserObject).Children)
                    UpdateTabsRecursive(item, d);
                return;
            }

            if (g is GGrouping)
            {
                foreach (var item in (g as GGrouping).Children)
                    UpdateTabsRecursive(item, d);
            }
        }
        #endregion
    }
}
