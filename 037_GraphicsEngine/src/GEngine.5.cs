/*
 * Runs the engine's per-cycle work: it drains a queue of graphic tasks that open, close or
 * pre-cache views through the shared graphics manager, and then applies any pending tag-reference
 * updates. Static members let code running elsewhere request work. SendUpdateMTV only raises a
 * flag, and the next ProcessTasks call performs the refresh. The closeGraphic overloads find which
 * graphic to close and hand its name to a registered router delegate. The other static helpers act
 * on every view the manager has loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Graphics;
using Graphics.Helpers;
using Graphics.Objects;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;

namespace GraphicsEngine
{
    /// <summary>
    /// Motor gráfico soportado en el núcleo
    /// </summary>
    public partial class GEngine : AbstractEngine, IGraphicsEngine
    {
        #region PUBLIC METHODS

        /// <summary>
        /// Actualización de referencia a las MTV's desde el motor
        /// </summary>
        public void UpdateScreenTagReferences()
        {
            foreach (GRuntimeView screenView in graphicsManager.LoadedViews)
                screenView.UpdateScreenTagReference();
        }


        /// <summary>
        /// Procesamiento de tareas relaicionadas con la precarga de gráficas en local en cliente
        /// </summary>
        public override void ProcessTasks()
        {
            base.ProcessTasks();

            // While the pause state is anything but Resumed and this engine's name is in the
            // paused set, the whole cycle is skipped and queued tasks stay for a later call.
            if (s_ePause != EnginePauseState.Resumed && s_pausedEngines.Contains(EngineName))
                return;

            if (isPaused)
            {
                // The flag is cleared before OnIdleTimeout runs, so each time isPaused is set the
                // timeout handler runs only once.
                isPaused = false;
                OnIdleTimeout();
            }

            // Each pass handles the head of the queue and removes it, so one call handles every
            // task queued when it starts; tasks queued meanwhile wait for the next cycle.
            int i = 0;
            int count = pages.Count;
            while (i < count)
            {
                Nodes.GraphicTask item = pages[0];

                switch (item.GetKind())
                {
                    case Kinds.EntryKind.Open:
                        Paths.ResetCache();
                        graphicsManager.OpenGraphic(item.GetName(), item.GetContext(), item.GetOptions());

                        // The last entry in LoadedViews is the view whose window state gets saved.
                        // With a null or empty list, nothing is saved.
                        if (graphicsManager.LoadedViews != null)
                        {
                            if (graphicsManager.LoadedViews.Count > 0)
                                SaveWindowState(graphicsManager.LoadedViews.Last());
                        }
                        break;

                    case Kinds.EntryKind.Close:
                        // Names are compared in upper case, so "Main" matches "MAIN". The loop
                        // stops after the first matching view that has a stored state.
                        // CloseGraphic runs whether or not a state was removed.
                        for (int j = 0; j < graphicsManager.LoadedViews.Count; j++)
                        {
                            GRuntimeView loadedView = graphicsManager.LoadedViews[j];
                            if (loadedView.Document.Name.ToUpper() == item.GetName().ToUpper())
                            {
                                if (viewStates.ContainsKey(loadedView))
                                {
                                    viewStates.Remove(loadedView);
                                    break;
                                }
                            }
                        }

                        graphicsManager.CloseGraphic(item.GetName());
                        break;

                    case Kinds.EntryKind.PreCache:
                        RuntimeLogger.Log(LogLevel.MessageSeverity.DEVELOP, RuntimeSource.ENGINE, String.Format(StringTable.PreCaching_Starting, item.GetName()));

                        // A view is registered as a cached window under the task's name only when
                        // GetGraphic returns one. The start and end messages are logged either
                        // way.
                        GRuntimeView view = graphicsManager.GetGraphic(item.GetName(), item.GetContext(), true);
                        if (view != null)
                            CacheWindowsHelper.AddCachedWindow(item.GetName(), view);

                        RuntimeLogger.Log(LogLevel.MessageSeverity.DEVELOP, RuntimeSource.ENGINE, String.Format(StringTable.PreCaching_Ending, item.GetName()));
                        break;
                }

                // The task is removed only after its case has run, so an exception from a handler
                // leaves that task at the head of the queue.
                pages.RemoveAt(0);
                i++;
            }

            if (m_bUpdateMTVDynamic && !String.IsNullOrEmpty(m_sTagToUpdate))
            {
                string tag = m_sTagToUpdate;
                // Only the last segment after a slash is used, so "Area/Group/Tag" becomes "Tag".
                // Both fields are then reset, so each request is applied once.
                if (tag.Contains("/"))
                {
                    string[] parts = tag.Split('/');
                    tag = parts[parts.Length - 1];
                }

                UpdateMTVDynamic(tag);
                m_bUpdateMTVDynamic = false;
                m_sTagToUpdate = "";
            }

            // This flag is set by SendUpdateMTV. References are refreshed before the full dynamic
            // update, and the flag is cleared so the work runs once per request.
            if (isInitialized)
            {
                UpdateScreenTagReferences();
                isInitialized = false;
                UpdateMTVDynamic(true);
            }
        }

        #endregion

        #region OVERRIDE INTERFACE

        /// <summary>
        /// Actualiza MTV dinámica
        /// </summary>
        public static void SendUpdateMTV()
        {
            isInitialized = true;
        }

        /// <summary>
        /// Cierra una gráfica desde la distribución usando un documento de filtro si es necesario
        /// </summary>
        public static void closeGraphic()
        {
            if (graphicsManager == null)
                return;

            // The target is resolved in this order: a view element carried by the current event,
            // then the runtime view that contains the event's object, and then the active-view
            // fallback below.
            if (LogicalUnit.CurrentExecutingUnit != null)
            {
                GViewElement viewElement = LogicalUnit.CurrentExecutingUnit.Event.Info as GViewElement;
                if (viewElement != null)
                {
                    graphicsManager.CloseRuntimeView(viewElement);
                    return;
                }
            }

            if (LogicalUnit.CurrentExecutingUnit != null)
            {
                AbstractGObject gObject = LogicalUnit.CurrentExecutingUnit.Event.Info as AbstractGObject;
                if (gObject != null)
                {
                    FrameworkElement element = gObject.Component;

                    // The loop climbs FrameworkElement.Parent until it reaches a GRuntimeView or
                    // runs out of parents. Reaching null falls through to the name-based fallback.
                    while (element != null && !(element is GRuntimeView))
                        element = element.Parent as FrameworkElement;

                    GRuntimeView runtimeView = element as GRuntimeView;
                    if (runtimeView != null)
                    {
                        graphicsManager.CloseRuntimeView(runtimeView);
                        return;
                    }
                }
            }

            // The name starts as the engine's current view document. The loop then replaces it
            // with each later active view that has a document, so the last one wins. For example,
            // with active views A and B and a current view of A, the result is B. With no active
            // views, the current view's name is kept.
            string documentName = "";

            if (((GEngine)graphicsManager.GetEngine).actualView != null && ((GEngine)graphicsManager.GetEngine).actualView.Document != null)
            {
                documentName = ((GEngine)graphicsManager.GetEngine).actualView.Document.FullNameDocument;
            }

            foreach (var view in graphicsManager.LoadedViews)
            {
                if (view.IsActive == false)
                    continue;

                if (view.Document == null)
                    continue;

                if (view.Document.FullNameDocument == documentName)
                    continue;

                documentName = view.Document.FullNameDocument;
            }

            closeGraphic(documentName);
        }

        /// <summary>
        /// Cierra una gráfica desde la distribución usando un nombre de documento
        /// </summary>
        /// <param name="sGraphic">Nombre de la gráfica a cerrar</param>
        public static void closeGraphic(String sGraphic)
        {
            // A null or empty name does nothing, and with no router registered the request is
            // dropped.
            if (String.IsNullOrEmpty(sGraphic))
                return;

            if (actionRouter != null)
                actionRouter(sGraphic);
        }

        /// <summary>
        /// Cierra una pantalla
        /// </summary>
        /// <param name="groupscreen">Grupo que representa la pantalla</param>
        public static void closeGraphicInScreen(GGroupScreen groupscreen)
        {
            if (groupscreen == null)
                return;

            // The close is forwarded only when a handler is registered; otherwise the call has no
            // effect.
            if (closeGraphicInScreenHandler != null)
                closeGraphicInScreenHandler(groupscreen);
        }


        /// <summary>
        /// Cierra todas las gáficas cargadas
        /// </summary>
        public static void closeAllGraphics()
        {
            if (graphicsManager == null)
                return;

            // Each view is closed by its Document.Name through the same router as a single close,
            // rather than by its full document name.
            foreach (var o in graphicsManager.LoadedViews)
                closeGraphic(o.Document.Name);
        }

        /// <summary>
        /// Deshabilita todas las gráficas
        /// </summary>
        public static void disableAllGraphics()
        {
            // Views are only marked disabled and stay loaded. Without a graphics manager the call
            // does nothing.
            if (graphicsManager != null)
                foreach (var o in graphicsManager.LoadedViews)
                    o.IsEnabled = false;
        }
        #endregion
    }
}
