/*
 * Tracks the runtime graphic windows opened for one engine and drives their lifecycle. It closes
 * them, reloads their subscriptions, and routes each open or cache request through
 * OpenDocumentWindow. In kiosk mode it can start the on-screen keyboard and queue input hooks for
 * text controls on the dispatcher. Helpers walk graphic object trees, recursing through groupings
 * and user objects, to initialise group screens and tabs or to reset tab documents to their
 * initial values. The engine lives in a static field, so these static helpers and every instance
 * share the engine most recently passed to a constructor.
 */
using ConfigSuite.ProjectSettings;
using Editors;
using Graphics;
using Graphics.Objects;
using Kernel;
using Kernel.Engine;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using WPFHelpers;
using WPFHelpers.Controls;

namespace GraphicsEngine
{
    /// <summary>
    /// Gerencia os views que é aberto 
    /// </summary>
    public partial class GraphicsManager
    {
        /// <summary>
        /// Static and assigned by every constructor call, so a second manager replaces the engine
        /// that static helpers such as UpdateObjectTree pass on.
        /// </summary>
        private static IEngine engine;

        /// <summary>
        /// Backs LoadedViews; Close and Reload iterate it in insertion order.
        /// </summary>
        private List<GRuntimeView> openViews;

        private readonly HashSet<GRuntimeView> trackedViews;

        private GRuntimeView activeView;
        internal static GraphicsManager instance;

        
        /// <summary>
        /// Reads the shared static field, so it returns the engine given to the most recently
        /// constructed manager, not necessarily this one's.
        /// </summary>
        public IEngine GetEngine
        {
            get
            {
                return engine;
            }
        }

        
        /// <summary>
        /// Both collections start empty; only the static engine reference is shared between
        /// instances.
        /// </summary>
        public GraphicsManager(IEngine eng)
        {
            openViews = new List<GRuntimeView>();
            trackedViews = new HashSet<GRuntimeView>();
            engine = eng;
        }

        
        /// <summary>
        /// Lista dos graphic views já aberto
        /// </summary>
        public List<GRuntimeView> LoadedViews
        {
            get
            {
                // Returns the live list rather than a copy, so callers that add or remove views
                // change what Close and Reload iterate.
                return openViews;
            }
        }

       
        /// <summary>
        /// Fecha todos os views já abertos
        /// </summary>
        public void Close()
        {
            // Each view is cast to Window, so a view that is not a Window throws
            // InvalidCastException and stops the loop for the remaining views.
            foreach (GRuntimeView view in LoadedViews)
            {
                ((Window)view).Close();
            }
        }

        /// <summary>
        /// Recarrega todos os views
        /// </summary>
        public void Reload()
        {
            // Each view is torn down and rebuilt in place: object subscriptions off,
            // MultiTagViewer updates unhooked, document subscription off then on, then reopen,
            // rehook and object subscriptions on again.
            foreach (GRuntimeView current in LoadedViews)
            {
                IView view = (IView)current;
                ((GDocument)view.Document).SubscribeObjects(engine, false);
                // The list is materialised before unhooking, so the document's Items are not
                // enumerated while the engine changes hooks.
                List<IGraphicObject> unhookList = Enumerable.ToList<IGraphicObject>(Enumerable.Where<IGraphicObject>(((GDocument)view.Document).Items, DelegateCache.Instance.IsMultiTagViewer1));
                foreach (IGraphicObject g in unhookList)
                {
                    ((GEngine)engine).UnhookUpdateMTVDynamic(g as MultiTagViewer);
                }
                // Unsubscribing before subscribing again keeps the document from holding two
                // subscriptions after a reload.
                view.Document.Subscribe(engine, false);
                view.Document.Subscribe(engine, true);
                ((GDocument)view.Document).OnOpenGraphic();
                // Filtering again after OnOpenGraphic means only the items present after reopening
                // get hooked, with a separate predicate from the unhook pass.
                List<IGraphicObject> hookList = Enumerable.ToList<IGraphicObject>(Enumerable.Where<IGraphicObject>(((GDocument)view.Document).Items, DelegateCache.Instance.IsMultiTagViewer2));
                foreach (IGraphicObject ak in hookList)
                {
                    ((GEngine)engine).HookUpdateMTVDynamic(ak as MultiTagViewer);
                }
                ((GDocument)view.Document).SubscribeObjects(engine, true);
            }
        }
        #region
        /// <summary>
        /// Abre um novo grafico windows a partir de um grafico WebEdge
        /// </summary>
        /// <param name="sGraphic"></param>
        public void OpenGraphic(string sGraphic)
        {
            // Passes no tags, no owner, not opened from the system tray and no caching; the third
            // argument is true here and in the other overload.
            OpenDocumentWindow(sGraphic, false, true, null, false, false, null);
        }

        /// <summary>
        /// Abre um novo grafico windows a partir de um grafico WebEdge
        /// </summary>
        /// <param name="sGraphic"></param>
        public void OpenGraphic(string sGraphic, Dictionary<string, string> tags, bool isOpenedSystemTray, GRuntimeView owner = null)
        {
            // Same call as the single-argument overload, except that tags, the tray flag and the
            // owner window are forwarded.
            OpenDocumentWindow(sGraphic, false, true, tags, isOpenedSystemTray, false, owner);
        }

        /// <summary>
        /// Retorna um GRunTimeView usado para cachear telas.
        /// </summary>
        /// <param name="sGraphic"></param>
        /// <param name="tags"></param>
        /// <param name="caching"></param>
        /// <returns></returns>
        public GRuntimeView GetGraphic(string sGraphic, Dictionary<string, string> tags, bool caching)
        {
            // Differs from OpenGraphic by passing false as the third argument and forwarding the
            // caching flag, and it returns the view so the caller can keep it.
            return OpenDocumentWindow(sGraphic, false, false, tags, false, caching, null);
        }
        #endregion

        private void ShowOnScreenKeyboard()
        {
            // Returning early when a process named osk exists prevents a second keyboard instance.
            if (AnyProcessNamed("osk"))
            {
                return;
            }
            Enumerable.ToList<string>(Enumerable.Select<System.Windows.Forms.InputLanguage, string>(Enumerable.Cast<System.Windows.Forms.InputLanguage>(System.Windows.Forms.InputLanguage.InstalledInputLanguages), DelegateCache.Instance.GetCultureName));
            string kioskLanguage = ProjectSettingsHandler.KioskLanguage;
            CultureInfo culture = null;
            // Only these four exact setting values map to a culture; any other value, including
            // differing case, leaves culture null when it reaches KeyboardLayout.Load.
            if (kioskLanguage == "Deutsch")
            {
                culture = new CultureInfo("de-DE");
            }
            if (kioskLanguage == "English")
            {
                culture = new CultureInfo("en-US");
            }
            if (kioskLanguage == "Français")
            {
                culture = new CultureInfo("fr-FR");
            }
            if (kioskLanguage == "Português")
            {
                culture = new CultureInfo("pt-BR");
            }
            KeyboardLayout.Load(culture);
            // Shell execution lets the system resolve osk.exe; disposing the Process object only
            // releases the handle and does not stop the keyboard.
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
            // Busy-polls the process list up to 100000 times without sleeping and leaves silently
            // if osk never appears.
            int attempts = 0;
            while (attempts < 100000)
            {
                attempts++;
                if (AnyProcessNamed("osk"))
                {
                    break;
                }
            }
        }

        private static bool AnyProcessNamed(string name)
        {
            // Each returned Process is disposed at once because only the count is needed; the
            // array length is still valid afterwards.
            Process[] processes = Process.GetProcessesByName(name);
            foreach (Process process in processes)
            {
                process.Dispose();
            }
            return processes.Length != 0;
        }

        private void ScheduleTypeHook(Type viewType)
        {
            // The registrar carries the control type and this manager so that RegisterHandler can
            // run later with no arguments.
            MouseDownRegistrar registrar = new MouseDownRegistrar();
            registrar.ViewType = viewType;
            registrar.Owner = this;
            // BeginInvoke only queues the registration on the current thread's dispatcher, so the
            // hook is not in place when this method returns.
            Dispatcher.CurrentDispatcher.BeginInvoke(new ThreadStart(registrar.RegisterHandler), Array.Empty<object>());
        }

        private void ConfigureKioskTextInputs()
        {
            // Outside kiosk mode no hooks are queued at all.
            if (!ProjectSettingsHandler.KioskMode)
            {
                return;
            }
            ScheduleTypeHook(typeof(TextBox));
            ScheduleTypeHook(typeof(PasswordBox));
            ScheduleTypeHook(typeof(PhiTextBox));
        }

        /// <summary>
        /// Types are tested in a fixed order: group screen, then tab, then grouping, then user
        /// object. An object matching an earlier type never reaches a later branch, and any other
        /// type is ignored.
        /// </summary>
        private static void UpdateObjectTree(IGraphicObject graphicObject, GDocument document)
        {
            if (document == null)
            {
                return;
            }
            GGroupScreen gGroupScreen = graphicObject as GGroupScreen;
            if (gGroupScreen != null)
            {
                InitializeGroupScreen(gGroupScreen, document);
                return;
            }
            GTab gTab = graphicObject as GTab;
            if (gTab != null)
            {
                // Uses the static engine plus the owning document's full name and caching flag;
                // the true argument is fixed for every tab.
                UpdateGTabItems(gTab, engine, true, ((AbstractDocument)document).FullNameDocument, document.IsCaching);
                return;
            }
            GGrouping gGrouping;
            // Groupings and user objects are both handled by recursing into each child with the
            // same document, so nesting of any depth is reached.
            if ((gGrouping = (graphicObject as GGrouping)) == null)
            {
                GUserObject gUserObject;
                if ((gUserObject = (graphicObject as GUserObject)) != null)
                {
                    using IEnumerator<IGraphicObject> enumerator = ((Collection<IGraphicObject>)gUserObject.Children).GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        UpdateObjectTree(enumerator.Current, document);
                    }
                }
                return;
            }
            using IEnumerator<IGraphicObject> groupEnumerator = ((Collection<IGraphicObject>)gGrouping.Children).GetEnumerator();
            while (groupEnumerator.MoveNext())
            {
                UpdateObjectTree(groupEnumerator.Current, document);
            }
        }

        /// <summary>
        /// Unlike UpdateObjectTree, this checks user objects before groupings, and group screens
        /// get no special handling.
        /// </summary>
        private static void ResetObjectInitValues(IGraphicObject graphicObject)
        {
            GTab gTab = graphicObject as GTab;
            if (gTab != null)
            {
                // A tab whose control was never created has no tab items to reset.
                if (gTab.m_oTab == null)
                {
                    return;
                }
                // Tab items whose content is not a ScrollViewer holding a GTabRuntimeView with a
                // GDocument are skipped, not treated as errors.
                foreach (TabItem tabItem in gTab.m_oTab.Items)
                {
                    ScrollViewer scrollViewer = tabItem.Content as ScrollViewer;
                    if (scrollViewer == null)
                    {
                        continue;
                    }
                    GTabRuntimeView gTabRuntimeView = scrollViewer.Content as GTabRuntimeView;
                    if (gTabRuntimeView == null)
                    {
                        continue;
                    }
                    GDocument gDocument = ((IView)gTabRuntimeView).Document as GDocument;
                    if (gDocument != null)
                    {
                        gDocument.SetObjectsInitValues();
                    }
                }
                return;
            }
            GUserObject gUserObject;
            if ((gUserObject = (graphicObject as GUserObject)) != null)
            {
                using IEnumerator<IGraphicObject> enumerator = ((Collection<IGraphicObject>)gUserObject.Children).GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ResetObjectInitValues(enumerator.Current);
                }
                return;
            }
            GGrouping gGrouping;
            if ((gGrouping = (graphicObject as GGrouping)) != null)
            {
                using IEnumerator<IGraphicObject> groupEnumerator = ((Collection<IGraphicObject>)gGrouping.Children).GetEnumerator();
                while (groupEnumerator.MoveNext())
                {
                    ResetObjectInitValues(groupEnumerator.Current);
                }
            }
        }

        /// <summary>
        /// Creates fresh empty sets, so each call starts with no documents or objects recorded from
        /// earlier calls.
        /// </summary>
        private static void ProcessDocument(GDocument document, bool isForegroundScreen)
        {
            ApplyVideoStateToDocument(document, isForegroundScreen, new HashSet<GDocument>(), new HashSet<IGraphicObject>());
        }
    }
}
