/*
 * Closes the loaded runtime views whose document path matches a requested graphic path, and logs
 * each closure. Dispose detaches this class's handlers from every loaded view, disposes the views
 * and the active view, and clears the references. When a view raises Closed, the follow-up
 * CloseView call is queued on the dispatcher instead of running inside the event.
 */
using System;
using System.Collections.Generic;
using Graphics;
using Kernel.Helpers;
using Kernel.Messages;

namespace GraphicsEngine
{
    /// <summary>
    /// Administrador de telas.
    /// </summary>
    public partial class GraphicsManager : IDisposable
    {
        #region public
        /// <summary>
        /// Cierra una tela.
        /// </summary>
        /// <param name="sGraphic">Ruta de la tela a cerrar.</param>
        public void CloseGraphic(string sGraphic)
        {
            if (string.IsNullOrEmpty(sGraphic))
                return;

            // Matches are collected first and closed afterwards, so closing a view never happens
            // while LoadedViews is being enumerated.
            List<GRuntimeView> oList = new List<GRuntimeView>();
            foreach (GRuntimeView item in LoadedViews)
            {
                string sPath = Paths.GetParcialPath(item.Document.FullName);
                if (!string.IsNullOrEmpty(sPath))
                    sPath = sPath.Replace("\t", "/");
                // The requested path has backslashes turned into forward slashes and is compared
                // ignoring case, so "Folder\Screen" matches a stored "folder/screen".
                if (!sPath.Equals(sGraphic.Replace("\\", "/"), StringComparison.CurrentCultureIgnoreCase))
                    continue;
                oList.Add(item);
            }
            foreach (var item in oList)
            {
                item.Close();
                // One log entry is written per closed view, carrying the requested path, the local
                // machine name, IP address and remote port.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Message, RuntimeSource.Graphics, string.Format(ConfigSuite.Internationalization.StringTable.GraphicsManager_ScreenClosed, sGraphic, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, ConfigSuite.RuntimeConfiguration.Program.RemotePort));
            }
        }

        /// <summary>
        /// Libera las telas cargadas y el motor de ejecución.
        /// </summary>
        public void Dispose()
        {
            if (loadedViews != null)
            {
                // Handlers are detached before each view is disposed so that disposal cannot call
                // back into this manager.
                foreach (GRuntimeView item in loadedViews)
                {
                    item.Closed -= OnViewClosed;
                    item.Closing -= OnRuntimeViewClosing;
                    item.Loaded -= OnViewLoaded;
                    item.Dispose();
                }
                loadedViews.Clear();
                // Setting the field to null makes a second Dispose call skip this block.
                loadedViews = null;
            }
            if (activeView != null)
            {
                activeView.Dispose();
                activeView = null;
            }
            if (LELvm6oNASG != null)
                LELvm6oNASG = null;
        }
        #endregion

        #region event
        /// <summary>
        /// Control de cierre de la ventana.
        /// </summary>
        private void OnViewClosed(object c, EventArgs e)
        {
            // The dispatcher of the current thread runs CloseView at ApplicationIdle priority,
            // after the Closed event has finished.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => CloseView((GRuntimeView)c)), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }
        #endregion
    }
}
