using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Editors;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;
using Graphics;
using Graphics.Objects.Properties;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Tag;
using ZentaDex.Libs;
using Kernel;
using System.Windows.Input;
using WPFHelpers.Utils;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel.Messages;

namespace ZentaDex.Libs
{
    /// <summary>
    /// PHIScreen provides a set of methods to manipulate screens at runtime (i.e. display graphic, calculate coordinates, export to HTML files)
    /// </summary>
    [BriteDex()]
    public static class SVGraphics
    {
        #region Methods

        /// <summary>
        /// Opens a graphic in the same screen.
        /// </summary>
        /// <param name="graphicName">Full name of the graphic</param>
        /// <param name="tagName">Tag to evaluate in graphic</param>
        public static void OpenGraphic(string graphicName, string tagName)
        {
            GraphicsEngine.GEngine.openGraphic(graphicName, tagName, false);
        }

        [DrasaLin("void Open(string graphicName, string tag)", "ZentaDex_PHIScreen_OpenGraphicsScreenTag")]
        /// <summary>
        /// Opens a graphic in the same screen.
        /// </summary>
        /// <param name="graphicName">Full name of the graphic</param>
        /// <param name="tagName">Tag to evaluate in graphic</param>
        public static void Open(string graphicName, string tagName)
        {
            GraphicsEngine.GEngine.openGraphic(graphicName, tagName, false);
        }

        /// <summary>
        /// Opens a graphic in the same screen.
        /// </summary>
        /// <param name="graphicName">Full name of the graphic</param>
        public static void OpenGraphic(string graphicName)
        {
            GraphicsEngine.GEngine.openGraphic(graphicName, false);

            return;
        }

        [DrasaLin("void Open(string graphicName)", "ZentaDex_PHIScreen_OpenGraphics")]
        /// <summary>
        /// Opens a graphic in the same screen.
        /// </summary>
        /// <param name="graphicName">Full name of the graphic</param>
        public static void Open(string graphicName)
        {
            GraphicsEngine.GEngine.openGraphic(graphicName, false);

            return;
        }

        /// <summary>
        /// Opens a graphic in the same screen.
        /// </summary>
        /// <param name="graphicName">Full name of the graphic</param>
        /// <param name="tags">List of tags to evaluate in graphic</param>
        public static void OpenGraphic(string graphicName, Dictionary<string, string> tags)
        {
            GraphicsEngine.GEngine.openGraphic(graphicName, tags, false);
        }

        [DrasaLin("void Open(string graphicName, Dictionary<string, string> tags)", "ZentaDex_PHIScreen_OpenGraphicsScreenTagDic")]
        /// <summary>
        /// Opens a graphic in the same screen.
        /// </summary>
        /// <param name="graphicName">Full name of the graphic</param>
        /// <param name="tags">List of tags to evaluate in graphic</param>
        public static void Open(string graphicName, Dictionary<string, string> tags)
        {
            GraphicsEngine.GEngine.openGraphic(graphicName, tags, false);
        }

        /// <summary>
        /// Closes the current graphic.
        /// </summary>
        public static void CloseGraphic()
        {
            GraphicsEngine.GEngine.closeGraphic();
        }

        [DrasaLin("void Close()", "ZentaDex_PHIScreen_CloseGraphics_NoParameters")]
        /// <summary>
        /// Closes the current graphic.
        /// </summary>
        public static void Close()
        {
            GraphicsEngine.GEngine.closeGraphic();
        }

        /// <summary>
        /// Closes the graphic with the given name.
        /// </summary>
        /// <param name="graphicName">Full name of the graphic</param>
        public static void CloseGraphic(string graphicName)
        {
            GraphicsEngine.GEngine.closeGraphic(graphicName);
        }

        [DrasaLin("void Close(string graphicName)", "ZentaDex_PHIScreen_CloseGraphics")]
        /// <summary>
        /// Closes the graphic with the given name.
        /// </summary>
        /// <param name="graphicName">Full name of the graphic</param>
        public static void Close(string graphicName)
        {
            GraphicsEngine.GEngine.closeGraphic(graphicName);
        }

        /// <summary>
        /// Closes the actual graphic associated with the screen instance
        /// </summary>
        public static void ClearScreen(this IGroupScreen instance)
        {
            Logger.DebugLog(4, "SVGraphics ClearScreen");

            GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
        }

        /// <summary>
        /// Opens a new graphic in current screen for selected graphic Screen object
        /// </summary>
        /// <param name="graphicName">Full name of graphic to open</param>
        public static void SetScreen(this IGroupScreen instance, string graphicName)
        {
            // Only this overload shows a wait cursor. The override is cleared afterwards, also when
            // loading throws.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
            Logger.DebugLog(4, "SVGraphics OpenScreen");

            // A null or empty name clears the screen instead of opening a graphic.
            if (string.IsNullOrEmpty(graphicName))
            {
                GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
            }
            else
            {
                string currentDocFullName = Paths.GetDocumentFullNameFromPath(
                    instance.Screen.ParentDocument.Path,
                    instance.Screen.ParentDocument.Editor.Path,
                    instance.Screen.ParentDocument.Editor.Extention);
                string crossReference = string.Empty;

                // When refused, the crossReference filled by CanSetScreen is shown in the screen's
                // grid, and the current graphic stays open.
                if (GGroupScreen.CanSetScreen(graphicName, currentDocFullName, instance.Screen.ParentDocument, ref crossReference))
                {
                    // The current graphic is closed before the new one is opened in the same
                    // screen.
                    GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
                    GraphicsEngine.GEngine.openGraphicInScreen(instance.Screen, graphicName);
                    GEngineHelper.ExecutePendingActions();
                }
                else
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, string.Format(StringTable.DisplayCrossReference_GGroupScreen, graphicName));
                    instance.Screen.SetCrossReferenceGrid(graphicName, crossReference);
                }
            }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Opens a new graphic in current screen for selected graphic Screen object
        /// </summary>
        /// <param name="graphicName">Full name of graphic to open</param>
        /// <param name="tag">Tag name to evaluate in screen</param>
        public static void SetScreen(this IGroupScreen instance, string graphicName, string tag)
        {
            Logger.DebugLog(4, "SVGraphics OpenScreen");

            if (string.IsNullOrEmpty(graphicName))
            {
                GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
            }
            else
            {
                string currentDocFullName = Paths.GetDocumentFullNameFromPath(
                    instance.Screen.ParentDocument.Path,
                    instance.Screen.ParentDocument.Editor.Path,
                    instance.Screen.ParentDocument.Editor.Extention);
                string crossReference = string.Empty;
                if (GGroupScreen.CanSetScreen(graphicName, currentDocFullName, instance.Screen.ParentDocument, ref crossReference))
                {
                    GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
                    GraphicsEngine.GEngine.openGraphicInScreen(instance.Screen, graphicName, tag);
                    GEngineHelper.ExecutePendingActions();
                }
                else
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, string.Format(StringTable.DisplayCrossReference_GGroupScreen, graphicName));
                    instance.Screen.SetCrossReferenceGrid(graphicName, crossReference);
                }
            }
        }

        /// <summary>
        /// Opens a new graphic in current screen for selected graphic Screen object
        /// </summary>
        /// <param name="graphicName">Full name of graphic to open</param>
        /// <param name="screenTag">Screen tag name to evaluate in screen</param>
        /// <param name="tag">Tag name to evaluate in screen</param>
        public static void SetScreen(this IGroupScreen instance, string graphicName, string screenTag ,string tag)
        {
            Logger.DebugLog(4, "SVGraphics OpenScreen");

            if (string.IsNullOrEmpty(graphicName))
            {
                GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
            }
            else
            {
                string currentDocFullName = Paths.GetDocumentFullNameFromPath(
                    instance.Screen.ParentDocument.Path,
                    instance.Screen.ParentDocument.Editor.Path,
                    instance.Screen.ParentDocument.Editor.Extention);
                string crossReference = string.Empty;
                if (GGroupScreen.CanSetScreen(graphicName, currentDocFullName, instance.Screen.ParentDocument, ref crossReference))
                {
                    GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
                    GraphicsEngine.GEngine.openGraphicInScreen(instance.Screen, graphicName,screenTag , tag);
                    GEngineHelper.ExecutePendingActions();
                }
                else
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, string.Format(StringTable.DisplayCrossReference_GGroupScreen, graphicName));
                    instance.Screen.SetCrossReferenceGrid(graphicName, crossReference);
                }
            }
        }

        /// <summary>
        /// Opens a new graphic in current screen for selected graphic Screen object
        /// </summary>
        /// <param name="graphicName">Full name of graphic to open</param>
        /// <param name="tags">List of tags to evaluate in graphic</param>
        public static void SetScreen(this IGroupScreen instance, string graphicName, System.Collections.Generic.Dictionary<string, string> tags)
        {
            Logger.DebugLog(4, "SVGraphics OpenScreen");
            if (string.IsNullOrEmpty(graphicName))
            {
                GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
                return;
            }

            string currentDocFullName = Paths.GetDocumentFullNameFromPath(instance.Screen.ParentDocument.Path, instance.Screen.ParentDocument.Editor.Path, instance.Screen.ParentDocument.Editor.Extention);
            string crossReference = string.Empty;
            if (GGroupScreen.CanSetScreen(graphicName, currentDocFullName, instance.Screen.ParentDocument, ref crossReference))
            {
                GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
                GraphicsEngine.GEngine.openGraphicInScreen(instance.Screen, graphicName, tags);
                GEngineHelper.ExecutePendingActions();
                return;
            }

            RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, string.Format(StringTable.DisplayCrossReference_GGroupScreen, graphicName));
            instance.Screen.SetCrossReferenceGrid(graphicName, crossReference);
        }
        #endregion
        #region Methods curson

        /// <summary>
        /// Shared by all calls and returned by reference, so every caller holds the same array. A
        /// coordinate that is not positive, or a position that is not a Point, leaves the previous
        /// value in place.
        /// </summary>
        private static double[] mousePosition = new double[2];

        [DrasaLin("double[] GetMousePosition(bool isRelativeToCurrentWindow)", "ZentaDex_PHIScreen_GetMousePosition")]
        /// <summary>
        /// Gets the mouse position over the current graphic.
        /// </summary>
        /// <returns>The X and Y coordinates of the mouse.</returns>
        public static double[] GetMousePosition(bool bIsRelativeToCurrentWindow)
        {
            Window window = GraphicsEngine.GEngine.ActualView();
            double diffX = 0;
            double diffY = 0;
            double margin = 0;
            double captionHeight = 0;

            // Requires the active window's DataContext to be a GRuntimeView whose Document is a
            // GDocument; otherwise the next line throws NullReferenceException.
            GDocument document = (window.DataContext as GRuntimeView).Document as GDocument;
            if (!document.FullScreen)
            {
                // Windowed documents get a horizontal allowance of 10 and, vertically, the system
                // caption height.
                margin = 10;
                captionHeight = System.Windows.Forms.SystemInformation.CaptionHeight;
            }

            double documentWidth = document.WindowSize.Width.Value.Value;
            double documentHeight = document.WindowSize.Height.Value.Value;

            if (window.ActualWidth > documentWidth + margin)
            {
                // Offset of the centered document. For example, with window 1300, document 1200
                // and margin 10: (1300 − 1200) / 2 − 10 = 40.
                diffX = ((window.ActualWidth - documentWidth) / 2) - margin;
            }
            if (window.ActualHeight > documentHeight + captionHeight)
            {
                // For example, with window 900, document 800 and caption 23: (900 − 800) / 2 − 23
                // = 27.
                diffY = ((window.ActualHeight - documentHeight) / 2) - captionHeight;
            }

            // The maximized branch returns before scroll offsets and nested screens are applied.
            if (window.WindowState == WindowState.Maximized)
            {
                object maximizedPosition = GraphicsEngine.GEngine.GetMousePosition();
                if (maximizedPosition is Point maximizedPoint)
                {
                    if (maximizedPoint.X > 0)
                    {
                        mousePosition[0] = maximizedPoint.X - diffX;
                    }
                    if (maximizedPoint.Y > 0)
                    {
                        mousePosition[1] = maximizedPoint.Y - diffY;
                    }
                }
                return mousePosition;
            }

            object globalMousePos = GraphicsEngine.GEngine.GetMousePosition();
            if (!(globalMousePos is Point p))
            {
                return mousePosition;
            }

            // When the window is not wider than the document, the raw X is used without a
            // centering offset.
            if (window.ActualWidth <= documentWidth)
            {
                if (p.X > 0)
                {
                    mousePosition[0] = p.X;
                }
            }
            else if (p.X > 0)
            {
                mousePosition[0] = p.X - diffX;
            }

            if (window.ActualHeight <= documentHeight)
            {
                if (p.Y > 0)
                {
                    mousePosition[1] = p.Y;
                }
            }
            else if (p.Y > 0)
            {
                mousePosition[1] = p.Y - diffY;
            }

            // Document scroll is added only when the window content is a ScrollViewer and the
            // document enables that axis.
            ScrollViewer query = window.Content as ScrollViewer;
            if (query != null)
            {
                if (document.VerticalScroll)
                {
                    mousePosition[1] += query.VerticalOffset;
                }
                if (document.HorizontalScroll)
                {
                    mousePosition[0] += query.HorizontalOffset;
                }
            }

            int num = 0;
            while (num < document.Items.Count)
            {
                if (document.Items[num] is GGroupScreen)
                {
                    // Nested screens are hit-tested with the raw point p, not with the adjusted
                    // position.
                    IsScreen(p, document.Items[num] as GGroupScreen);
                }
                num++;
            }

            return mousePosition;
        }

        /// <summary>
        /// Applies the scroll offsets of the given screen and of all its nested screens to the mouse position.
        /// </summary>
        public static void IsScreen(Point p, GGroupScreen doc)
        {
            // The screen's own offset is added before its nested screens are visited, so every
            // enclosing screen that contains the point contributes.
            ScreemOffset(p, doc);

            int num = 0;
            while (num < doc.Items.Count)
            {
                if (doc.Items[num] is GGroupScreen)
                {
                    IsScreen(p, doc.Items[num] as GGroupScreen);
                }

                num++;
            }
        }

        /// <summary>
        /// Adds the scroll offset of the screen to the mouse position when the point lies inside the screen.
        /// </summary>
        public static void ScreemOffset(Point p, GGroupScreen gs)
        {
            // Bounds are strict, so a point exactly on an edge is outside. The size is DesiredSize
            // from the last measure pass.
            if (p.Y < (gs.Location._Top + gs.ContentControl.DesiredSize.Height)
                && p.Y > gs.Location._Top
                && p.X < (gs.Location._Left + gs.ContentControl.DesiredSize.Width)
                && p.X > gs.Location._Left)
            {
                if (gs.VerticalScroll.IsEnable)
                {
                    // The cast requires the content to be a ScrollViewer whenever scrolling is
                    // enabled. For example, VerticalOffset 150 and Top 100 add 50 to Y.
                    double verticalOffset = ((ScrollViewer)gs.ContentControl.Content).VerticalOffset - gs.Location._Top;
                    mousePosition[1] += verticalOffset;
                }

                if (gs.HorizontalScroll.IsEnable)
                {
                    double horizontalOffset = ((ScrollViewer)gs.ContentControl.Content).HorizontalOffset - gs.Location._Left;
                    mousePosition[0] += horizontalOffset;
                }
            }
        }

        #endregion

        #region Methods SaveHTML

        /// <summary>
        /// Taken by every caller that queues work; the worker thread takes it only when its queue is empty.
        /// </summary>
        private static object _savingLock = new object();
        private static volatile Thread _savingHTMLThread;
        // True while all graphics are being saved.
        private static volatile bool _zoomRestore = false;
        // True while all templates are being saved.
        private static volatile bool _saveTemplates;
        /// <summary>
        /// Null while idle or during a batch, because only SaveGraphics sets it.
        /// </summary>
        private static volatile string _lastProcessedPath;
        // True when the item being processed is a template.
        private static volatile bool _lastProcessedTag;
        /// <summary>
        /// Volatile because the SaveAll methods replace the instance while the worker reads it.
        /// </summary>
        private static volatile ConcurrentQueue<(string graphicPath, string tag, bool isTemplate)> _queue =
        new ConcurrentQueue<(string, string, bool)>();

        [DrasaLin("void SaveGraphicAsHTML(string pathGraphic, string tag = null);", "ZentaDex_PHIGraphics_SaveGraphicAsHTML")]
        /// <summary>
        /// Saves a graphic with the given path and generates its corresponding HTML file.
        /// </summary>
        /// <param name="pathGraphic">The relative path to the graphic. If you are saving just one screen of a screen group, full path should be used separating each level with a '/'. (e.g. 'MyScreen/MyScreen2').</param>
        /// <param name="tag">Optional tag.</param>
        public static void SaveGraphicAsHTML(string pathGraphic, string tag = null)
        {
            // Null must not reach the queue, because the worker treats a null path as the
            // all-graphics marker. An empty path later fails resolution with "document path is
            // empty", and the tag gets false.
            if (pathGraphic == null)
                pathGraphic = string.Empty;

            // When ViewerTagManager.IsRunning, the request is forwarded to GraphicsClient. Nothing
            // is queued, locked or written to the tag here.
            if (ViewerTagManager.IsRunning)
            {
                Kernel.AppClient.GraphicsClient.SaveGraphicAsHTML(pathGraphic, tag);
                return;
            }
            lock (_savingLock)
            {
                // While an all-graphics batch is queued or running, single graphic requests are
                // refused and the tag is set to false, since the batch saves every graphic.
                if (_zoomRestore)
                {
                    string msg = string.Format(StringTable.SVGraphics_SaveAllAsHTML_MultipleCalls, "SVGraphics.SaveGraphicAsHTML");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, msg);
                    Offtag(tag, false);
                    return;
                }

                if (_savingHTMLThread != null && _savingHTMLThread.IsAlive)
                {
                    foreach (var tuple in _queue)
                    {
                        // Enumerating a ConcurrentQueue walks a snapshot, so the worker can
                        // dequeue concurrently. Duplicates are matched by exact, case-sensitive
                        // path, and a template with the same path does not count.
                        if (!tuple.isTemplate && tuple.graphicPath == pathGraphic)
                        {
                            string msg = string.Format(StringTable.SVGraphics_SaveGraphicAsHTML_AlreadyQueued, "SVGraphics.SaveGraphicAsHTML", pathGraphic);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, msg);
                            Offtag(tag, false);
                            return;
                        }
                    }

                    // _lastProcessedPath holds the item the worker is saving right now, which is
                    // no longer in the queue. Without this check the same graphic could be queued
                    // while it is being written. _lastProcessedTag tells a graphic apart from a
                    // template with the same path.
                    if (_lastProcessedPath == pathGraphic && !_lastProcessedTag)
                    {
                        string msg = string.Format(StringTable.SVGraphics_SaveGraphicAsHTML_AlreadySaving, "SVGraphics.SaveGraphicAsHTML", pathGraphic);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, msg);
                        Offtag(tag, false);
                        return;
                    }

                    string msg1 = string.Format(StringTable.SVGraphics_SaveGraphicAsHTML_Queueing, pathGraphic);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, msg1);
                }
                else
                {
                    // Images are copied on the caller's thread, inside the lock, and only when no
                    // worker is alive. Requests that join a running worker skip the copy.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, StringTable.SVGraphics_SaveAsHTML_StartingSavingImages);
                    Graphics.GDocument.CopyAllImages();
                    RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, StringTable.SVGraphics_SaveAsHTML_FinishedSavingImages);
                }

                _queue.Enqueue((pathGraphic, tag, false));

                // Checked again after the Enqueue, because the worker may have emptied the queue
                // and ended after the IsAlive test above. In that case a new thread is started for
                // the item just added.
                if (_savingHTMLThread == null || !_savingHTMLThread.IsAlive)
                {
                    if (!_queue.IsEmpty)
                    {
                        StartSavingThread();
                    }
                }
            }
        }

        /// <summary>
        /// Saves a template with the given path and generates its corresponding HTML file
        /// </summary>
        /// <param name="path">Relative graphic path</param>
        /// <param name="tag">Optional tag.</param>
        public static void SaveTemplateAsHTML(string path, string tag = null)
        {
            // Same normalization as for graphics: a null path in the queue would be processed as
            // the all-templates marker.
            if (!(path != null))
            {
                path = string.Empty;
            }
            if (ViewerTagManager.IsRunning)
            {
                Kernel.AppClient.GraphicsClient.SaveTemplateAsHTML(path, tag);
            }
            else
            {
                object lockObject = _savingLock;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockObject, ref lockTaken);

                    // While an all-templates batch is queued or running, single template requests
                    // are refused and the tag is set to false.
                    if (_saveTemplates)
                    {
                        string message = string.Format(StringTable.SVGraphics_SaveAllAsHTML_MultipleCalls, "SVGraphics.SaveTemplateAsHTML");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, message);
                        Offtag(tag, false);
                        return;
                    }

                    if (_savingHTMLThread != null && _savingHTMLThread.IsAlive)
                    {
                        foreach (var tuple in _queue)
                        {
                            // Only template entries with the same exact path count as duplicates;
                            // a graphic with that path does not.
                            if (tuple.isTemplate && tuple.graphicPath == path)
                            {
                                string message = String.Format(StringTable.SVGraphics_SaveTemplateAsHTML_AlreadyQueued, "SVGraphics.SaveTemplateAsHTML", path);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, message);
                                Offtag(tag, false);
                                return;
                            }
                        }

                        // Same check for templates. It refuses only when the item in progress is a
                        // template with this path.
                        if (_lastProcessedPath == path && _lastProcessedTag)
                        {
                            string message = string.Format(StringTable.SVGraphics_SaveTemplateAsHTML_AlreadySaving, "SVGraphics.SaveTemplateAsHTML", path);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, message);
                            Offtag(tag, false);
                            return;
                        }

                        string queueingMessage = string.Format(StringTable.SVGraphics_SaveTemplateAsHTML_Queueing, path);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, queueingMessage);
                    }
                    else
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, StringTable.SVGraphics_SaveAsHTML_StartingSavingImages);
                        Graphics.GDocument.CopyAllImages();
                        RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, StringTable.SVGraphics_SaveAsHTML_FinishedSavingImages);
                    }

                    _queue.Enqueue((path, tag, true));

                    if (_savingHTMLThread == null || !_savingHTMLThread.IsAlive)
                    {
                        if (!_queue.IsEmpty)
                        {
                            StartSavingThread();
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObject);
                    }
                }
            }
        }

        [DrasaLin("void SaveAllGraphicsAsHTML(string tag = null)", "ZentaDex_PHIGraphics_SaveAllGraphicsAsHTML")]
        /// <summary>
        /// Generates all the Graphics HTML.
        /// </summary>
        public static void SaveAllGraphicsAsHTML(string tag = null)
        {
            if (ViewerTagManager.IsRunning)
            {
                Kernel.AppClient.GraphicsClient.SaveAllGraphicsAsHTML(tag);
                return;
            }
            lock (_savingLock)
            {
                // Only one all-graphics batch may be pending. A repeated call is refused until
                // SaveAllDocuments clears the flag.
                if (_zoomRestore)
                {
                    string msg = string.Format(StringTable.SVGraphics_SaveAllAsHTML_MultipleCalls, "SVGraphics.SaveAllGraphicsAsHTML");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, msg);
                    Offtag(tag, false);
                    return;
                }

                // Set before the queue is filtered, and stays true until the batch finishes in
                // SaveAllDocuments.
                _zoomRestore = true;

                if (_savingHTMLThread != null && _savingHTMLThread.IsAlive)
                {
                    if (!_queue.IsEmpty)
                    {
                        // Single graphics are dropped, they are all saved anyway.
                        ConcurrentQueue<(string graphicPath, string tag, bool isTemplate)> newQueue = //
                            new ConcurrentQueue<(string, string, bool)>();

                        // Drains the live queue. Single graphic entries are dropped, while
                        // template entries, including a pending all-templates marker, keep their
                        // order ahead of the new all-graphics marker.
                        while (_queue.TryDequeue(out var element))
                        {
                            if (element.isTemplate)
                            {
                                newQueue.Enqueue(element);
                            }
                            else
                            {
                                Offtag(element.tag, false);
                            }
                        }

                        // The worker reads this volatile field on every TryDequeue, so after the
                        // swap it continues with the filtered queue. The swap happens under
                        // _savingLock, which the worker takes only when its queue is empty.
                        _queue = newQueue;
                    }

                    RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT,
                        StringTable.SVGraphics_SaveAllGraphicsAsHTML_Queueing);
                }
                else
                {
                    // Copies all the images before the work, this is done outside of the thread to dump the image queue.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, StringTable.SVGraphics_SaveAsHTML_StartingSavingImages);
                    Graphics.GDocument.CopyAllImages();
                    RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, StringTable.SVGraphics_SaveAsHTML_FinishedSavingImages);
                }

                _queue.Enqueue((null, tag, false));

                if (_savingHTMLThread == null || !_savingHTMLThread.IsAlive)
                {
                    if (!_queue.IsEmpty)
                    {
                        StartSavingThread();
                    }
                }
            }
        }

        /// <summary>
        /// Generates all the templates HTML.
        /// </summary>
        public static void SaveAllTemplatesAsHTML(string tag = null)
        {
            if (ViewerTagManager.IsRunning)
            {
                Kernel.AppClient.GraphicsClient.SaveAllTemplatesAsHTML(tag);
                return;
            }
            lock (_savingLock)
            {
                if (_saveTemplates)
                {
                    string msg = string.Format(StringTable.SVGraphics_SaveAllAsHTML_MultipleCalls, "SVGraphics.SaveAllTemplatesAsHTML");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.HTML_REPORT, msg);
                    Offtag(tag, false);
                    return;
                }

                // Stays true until SaveAllDocuments finishes the templates batch.
                _saveTemplates = true;

                if (_savingHTMLThread != null && _savingHTMLThread.IsAlive)
                {
                    if (!_queue.IsEmpty)
                    {
                        // Single templates are dropped, they are all saved anyway.
                        ConcurrentQueue<(string graphicPath, string tag, bool isTemplate)> newQueue = //
                            new ConcurrentQueue<(string, string, bool)>();

                        // Mirrors the graphics case. Template entries are dropped, and graphic
                        // entries, including a pending all-graphics marker, keep their order.
                        while (_queue.TryDequeue(out var element))
                        {
                            if (!element.isTemplate)
                            {
                                newQueue.Enqueue(element);
                            }
                            else
                            {
                                Offtag(element.tag, false);
                            }
                        }

                        _queue = newQueue;
                    }

                    RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, StringTable.SVGraphics_SaveAllTemplatesAsHTML_Queueing);
                }
                else
                {
                    //Copies all the images before the work, this is done outside of the thread to dump the image queue.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, StringTable.SVGraphics_SaveAsHTML_StartingSavingImages);
                    Graphics.GDocument.CopyAllImages();
                    RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, StringTable.SVGraphics_SaveAsHTML_FinishedSavingImages);
                }

                _queue.Enqueue((null, tag, true));

                if (_savingHTMLThread == null || !_savingHTMLThread.IsAlive)
                {
                    if (!_queue.IsEmpty)
                    {
                        StartSavingThread();
                    }
                }
            }
        }
        private static void StartSavingThread()
        {
            // Only called under _savingLock when no saving thread is alive, or by the ending
            // worker itself, so only one thread processes the queue at a time.
            _savingHTMLThread = new Thread(() => SaveNextItems()) { Name = "SaveHTMLThread" };
            // Documents loaded here hold WPF controls (GGroupScreen exposes a ContentControl), and
            // WPF objects must be created on an STA thread.
            _savingHTMLThread.SetApartmentState(ApartmentState.STA);
            _savingHTMLThread.Start();
        }
        private static void SaveNextItems()
        {
            // The thread ends as soon as the queue is empty, and the next request starts a new one
            // through StartSavingThread.
            while (_queue.TryDequeue(out var element))
            {
                // A null path marks a save-all entry, as enqueued by SaveAllGraphicsAsHTML and
                // SaveAllTemplatesAsHTML. Single requests turn null into an empty string before
                // queuing, so they are never read as this marker.
                if (element.graphicPath != null)
                {
                    SaveGraphics(element.graphicPath, element.tag, element.isTemplate);
                }
                else
                {
                    SaveAllDocuments(element.tag, element.isTemplate);
                }
            }
            lock (_savingLock)
            {
                if (!_queue.IsEmpty)
                {
                    StartSavingThread();
                }
                else
                {
                    _savingHTMLThread = null;
                }
            }
        }

        /// <summary>
        /// Saves all the graphics or all the templates as HTML.
        /// </summary>
        /// <param name="tag">Tag that receives the result.</param>
        /// <param name="isTemplate">True to save all templates; otherwise, all graphics.</param>
        private static void SaveAllDocuments(string tag, bool isTemplate = false)
        {
            string message = isTemplate
                ? StringTable.SVGraphics_SaveAllTemplatesAsHTML_Saving
                : StringTable.SVGraphics_SaveAllGraphicsAsHTML_Saving;
            RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, message);

            bool allSaved = true;
            IList<IDocument> documents = new GEditor(isTemplate).LoadAllDocuments();
            // The template web tag list is read once for the whole batch.
            List<string> tagList = GDocument.FillTemplateWebList();

            foreach (IDocument item in documents)
            {
                GDocument document = item as GDocument;
                if (document == null)
                {
                    continue;
                }

                string action = isTemplate ? "SaveAllTemplatesAsHTML" : "SaveAllGraphicsAsHTML";
                // A failed document clears allSaved, but the loop goes on. Non-GDocument items are
                // skipped without counting as failures, and an empty document list reports true.
                if (!TrySaveGDocumentAsHtml(document, isTemplate, tagList, action, null, null))
                {
                    allSaved = false;
                }
            }

            // The tag is written before the flag is cleared, so a new SaveAll request of the same
            // kind is still refused at the moment the tag changes.
            Offtag(tag, allSaved);
            // Clears the batch flag set by the matching SaveAll call. For a graphics batch only
            // _zoomRestore flips, and for a templates batch only _saveTemplates flips. The XOR
            // relies on the flag still being true here. The SaveAll methods refuse a second
            // request while it is true, so each flag is set once per queued batch entry.
            _zoomRestore ^= !isTemplate;
            _saveTemplates ^= isTemplate;
        }

        private static void Offtag(string tag, object value)
        {
            if (String.IsNullOrEmpty(tag))
            {
                return;
            }
            // A leading '@' is removed before the lookup. An unknown tag name is ignored.
            if (tag.StartsWith('@'))
            {
                tag = tag.Substring(1);
            }
            ITag a = TagManager.GetRuntimeTagFromTagName(tag) as ITag;
            if (a != null)
            {
                a.Value.Value = value;
            }
        }

        /// <summary>
        /// Saves a graphic with the given path and generates its corresponding HTML file.        
        /// </summary>
        /// <param name="path">Graphic path to save as HTML</param>
        /// <param name="tag">Tag that receives the result.</param>
        /// <param name="isTemplate">True if the item in the path is a template; otherwise, false.</param>      
        private static void SaveGraphics(string path, string tag, bool isTemplate = false)
        {
            string documentToSave = null;
            string result = null;
            string action = null;
            bool saved;

            // Set before any work, so concurrent requests for this path are refused as already
            // saving. It is cleared only after the tag is written.
            _lastProcessedPath = path;
            _lastProcessedTag = isTemplate;
            saved = false;

            try
            {
                GEditor editor = new GEditor(isTemplate);

                action = isTemplate ? "SaveTemplateAsHTML" : "SaveGraphicAsHTML";

                if (TryGetGraphicDocumentPath(path, editor, isTemplate, out documentToSave, out result) == false)
                {
                    LogGraphicsFailure(action, result, path, documentToSave, null);
                }
                else if (!File.Exists(documentToSave))
                {
                    LogGraphicsFailure(action, "document file was not found", path, documentToSave, null);
                }
                else
                {
                    GDocument document = null;
                    try
                    {
                        document = editor.CreateDocument(documentToSave) as GDocument;
                    }
                    catch (Exception ex)
                    {
                        LogGraphicsFailure(action, "document could not be opened", path, documentToSave, ex);
                    }

                    // Null here when CreateDocument threw, in which case two failures are logged,
                    // or when it returned something other than a GDocument.
                    if (document == null)
                    {
                        LogGraphicsFailure(action, "document could not be loaded", path, documentToSave, null);
                    }
                    else
                    {
                        //Get template tags
                        List<string> tagList = Graphics.GDocument.FillTemplateWebList();

                        saved = TrySaveGDocumentAsHtml(document, isTemplate, tagList, action, path, documentToSave);
                    }
                }
            }
            catch (System.Exception ex) 
            {
                saved = false;
                LogGraphicsFailure(isTemplate ? "SaveTemplateAsHTML" : "SaveGraphicAsHTML", "unexpected exception", path, documentToSave, ex);
            }
            Offtag(tag, saved);
            _lastProcessedPath = null;

            _lastProcessedTag = false;
        }
        /// <summary>
        /// Tries to save the specified <see cref="GDocument"/> as HTML.
        /// </summary>
        /// <param name="doc">The document to save.</param>
        /// <param name="isTemplate">Indicates wether the document is a template or not.</param>
        /// <param name="tagList">Optional list of templane webtags.</param>
        /// <param name="action">Optional name of the function that requested the save, used by log.</param>
        /// <param name="fullName">Optional requested path of the document, if one is not provided it's taken from the <see cref="GDocument.FullNameDocument"/> property.</param>
        /// <param name="sourcePath">Optional source of the template or graphic, used by log.</param>
        /// <returns><see langword="true"/> if the file was saved.</returns>
        private static bool TrySaveGDocumentAsHtml(GDocument doc, bool isTemplate = false, List<string> tagList = null, string action = null, string fullName = null, string sourcePath = null)
        {
            bool result = false;
            if (doc != null)
            {
                try
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, string.Format(StringTable.SaveHtml_Starting, doc.FullNameDocument));
                    doc.SaveHTML(null, null, null, null, isTemplate, tagList);

                    // Success is judged by the HTML file existing at the computed path, not by
                    // SaveHTML returning.
                    string expectedOutputPath = GetExpectedHtmlOutputPath(doc, isTemplate);

                    if (!string.IsNullOrEmpty(expectedOutputPath) && File.Exists(expectedOutputPath))
                    {
                        result = true;
                        RuntimeLogger.Log(LogLevel.MessageSeverity.NOTIFICATION, RuntimeSource.HTML_REPORT, string.Format(StringTable.SaveHtml_FinishedOk, doc.FullNameDocument));
                    }
                    else
                    {
                        result = false;
                        LogGraphicsFailure(action ?? "SaveGraphicAsHTML", "expected HTML file was not created", fullName ?? doc.FullNameDocument, expectedOutputPath ?? sourcePath);
                    }
                }catch(Exception ex)
                {
                    result = false;
                    GEditor.IsGeneratingHTML = false;
                    RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.HTML_REPORT, string.Format(StringTable.SaveHtml_FinishedError, doc.FullNameDocument, ex.Message));
                    LogGraphicsFailure(action ?? "SaveGraphicAsHTML", "HTML generation failed", fullName ?? doc.FullNameDocument, sourcePath, ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Ensures that the specified string path ends with a directory separator character.
        /// </summary>
        /// <param name="path">The string path to evaluate.</param>
        /// <returns>The path formatted with a trailing directory separator.</returns>
        private static string GetPathWithTrailingSeparator(string path)
        {
            return path.EndsWith(Path.DirectorySeparatorChar.ToString())
                || path.EndsWith(Path.AltDirectorySeparatorChar.ToString())
                ? path
                : path + Path.DirectorySeparatorChar;
        }
        /// <summary>
        /// Retrieves the expected HTML output file path based on document configuration and properties.
        /// For templates, generates the output in the "Templates" subfolder of the web folder.
        /// </summary>
        /// <param name="doc">The configured document instance.</param>
        /// <param name="isTemplate">True if is template; otherwise, false.</param>
        /// <returns>The complete path to the HTML, or null if invalid.</returns>
        private static string GetExpectedHtmlOutputPath(GDocument doc, bool isTemplate)
        {
            if (doc == null || doc.Editor == null)
            {
                return null;
            }

            string baseWebFolder = ProjectSettingsHandler.DefaultWebFolder;

            // A missing web folder yields null, which the caller counts as a failed save.
            if (string.IsNullOrEmpty(baseWebFolder))
            {
                return null;
            }

            string relativePathFromDocument = Paths.GetDocumentFullNameFromPath(
                doc.Path,
                doc.Editor.Path,
                doc.Editor.Extention);

            if (string.IsNullOrEmpty(relativePathFromDocument))
            {
                return null;
            }

            // Both separators become the platform separator and ".html" is appended. For example,
            // "Area1/Pump" under a web folder "Web" becomes "Web\Templates\Area1\Pump.html" for a
            // template and "Web\Area1\Pump.html" for a graphic.
            string normalizedRelativePath = relativePathFromDocument
                .Replace("\\", Path.DirectorySeparatorChar.ToString())
                .Replace("/", Path.DirectorySeparatorChar.ToString())
                + ".html";

            string outputRoot = isTemplate
                ? Path.Combine(baseWebFolder, "Templates")
                : baseWebFolder;

            return Path.Combine(outputRoot, normalizedRelativePath);
        }
        /// <summary>
        /// Writes a standardized graphics failure message to the runtime logger.
        /// The message includes the failing action, the reason, the requested graphic path,
        /// and the resolved document path when one is available.
        /// </summary>
        /// <param name="action">The PHI function action that failed.</param>
        /// <param name="reason">The failure reason.</param>
        /// <param name="requestedPath">The path requested by the PHI function.</param>
        /// <param name="resolvedPath">The resolved document path, when available.</param>
        /// <param name="ex">An optional exception associated with the failure.</param>
        private static void LogGraphicsFailure(string action, string reason, string requestedPath, string resolvedPath = null, Exception ex = null)
        {
            string message = string.Format(
                "SVGraphics.{0} failed. Reason: {1}. Requested path: '{2}'. Resolved path: '{3}'.",
                action,
                reason,
                requestedPath ?? string.Empty,
                resolvedPath ?? string.Empty);

            if (ex != null)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.HTML_REPORT, message, ex);
            }
            else
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.HTML_REPORT, message);
            }
        }
        /// <summary>
        /// Attempts to map a relative graphic path to its actual document path within the project folders.
        /// Normalizes the input path, strips the root folder prefix (Graphics or Templates) of relative paths
        /// and accepts absolute paths only inside the root folder. Returns true if a document path is resolved.
        /// </summary>
        /// <param name="graphicRelativePath">The relative path string to be validated.</param>
        /// <param name="editor">The associated editor instance defining the file extension.</param>
        /// <param name="isTemplate">True if a template is being checked; false if it is a graphic screen.</param>
        /// <param name="graphicDocumentPath">Outputs the complete file path.</param>
        /// <param name="reason">Outputs diagnostic text if lookup fails.</param>
        /// <returns>True if the path is successfully validated; otherwise, false.</returns>
        private static bool TryGetGraphicDocumentPath(string graphicRelativePath, GEditor editor, bool isTemplate, out string graphicDocumentPath, out string reason)
        {
            graphicDocumentPath = null;
            reason = null;

            // The root follows the kind of item, so a template path is never resolved under the
            // graphics folder or the other way round.
            string baseRoot = isTemplate ? Paths.TemplatesPath : Paths.GraphicsPath;

            if (string.IsNullOrWhiteSpace(baseRoot))
            {
                reason = isTemplate ? "templates folder is not configured" : "graphics folder is not configured";
                return false;
            }

            if (graphicRelativePath == null)
            {
                graphicRelativePath = string.Empty;
            }

            // Whitespace-only input counts as empty.
            string repairedRelativePath = graphicRelativePath.Trim();

            if (string.IsNullOrEmpty(repairedRelativePath))
            {
                reason = "document path is empty";
                return false;
            }

            // Both separator kinds become the platform separator, so the root check and
            // StripConfiguredRootSegment see a single form.
            repairedRelativePath = repairedRelativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar)
                                                      .Replace(Path.DirectorySeparatorChar == '\\' ? '/' : '\\', Path.DirectorySeparatorChar);

            string extension = "." + editor.Extention;

            // Absolute paths are accepted only when they are inside the expected root.
            if (Path.IsPathRooted(repairedRelativePath) && Path.GetPathRoot(repairedRelativePath).Length > 1)
            {
                // GetFullPath resolves ".." segments before the root check, so
                // "C:\Graphics\..\Other\Pump" is tested as "C:\Other\Pump".
                graphicDocumentPath = AppendExtensionIfMissing(Path.GetFullPath(repairedRelativePath), extension);

                if (!IsPathInsideRoot(graphicDocumentPath, baseRoot))
                {
                    reason = isTemplate ? "absolute template path is outside the templates folder" : "absolute graphic path is outside the graphics folder";
                    return false;
                }
                return true;
            }

            // Leading separators are dropped so the remaining path is taken relative to baseRoot.
            repairedRelativePath = repairedRelativePath.TrimStart(Path.DirectorySeparatorChar);
            // For example, "Graphics\Area1\Pump" becomes "Area1\Pump". Only the first segment is
            // stripped, and only once; "Graphics" alone becomes empty.
            repairedRelativePath = StripConfiguredRootSegment(repairedRelativePath, isTemplate);

            graphicDocumentPath = AppendExtensionIfMissing(Paths.FormPath(baseRoot, repairedRelativePath), extension);

            return true;
        }

        /// <summary>
        /// Appends the extension to the path unless the path already ends with it.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="extension">The extension, including the leading period.</param>
        /// <returns>The path ending with the extension.</returns>
        private static string AppendExtensionIfMissing(string path, string extension)
        {
            // The comparison is case-insensitive, so a path already ending with the extension in
            // another case gets no second extension.
            if (path.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
            {
                return path;
            }
            return path + extension;
        }

        /// <summary>
        /// Determines whether a file path resides within a specified root directory tree.
        /// </summary>
        /// <param name="fullCandidatePath">The path to verify.</param>
        /// <param name="rootPath">The base directory path root to check against.</param>
        /// <returns>True if the candidate path is contained within the root; otherwise, false.</returns>
        private static bool IsPathInsideRoot(string fullCandidatePath, string rootPath)
        {
            string candidate = Path.GetFullPath(fullCandidatePath);
            // The trailing separator keeps sibling folders out. With root "C:\Graphics",
            // "C:\Graphics2\Pump" does not start with "C:\Graphics\" and is rejected. The
            // comparison ignores case.
            string fullRootPath = GetPathWithTrailingSeparator(Path.GetFullPath(rootPath));

            return candidate.StartsWith(fullRootPath, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Strips leading top-level folder identifiers (e.g., "Graphics" or "Templates") from a relative path string.
        /// This prevents duplicate directory nesting when combining paths with the project root directories.
        /// </summary>
        /// <param name="repairedRelativePath">The normalized relative path string.</param>
        /// <param name="isTemplate">True if the path refers to the templates root; false for standard graphics.</param>
        /// <returns>The cleaned path string without the matching top folder prefix.</returns>
        private static string StripConfiguredRootSegment(string repairedRelativePath, bool isTemplate)
        {
            string prefix = isTemplate ? "Templates" : "Graphics";
            string marker = prefix + Path.DirectorySeparatorChar;

            // The separator in the marker keeps a folder such as "GraphicsOld\Pump" from being
            // stripped.
            if (repairedRelativePath.StartsWith(marker, StringComparison.OrdinalIgnoreCase))
            {
                return repairedRelativePath.Substring(marker.Length);
            }

            if (repairedRelativePath.Equals(prefix, StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }

            return repairedRelativePath;
        }

        #endregion

        #region Static constructor

        /// <summary>
        /// Static constructor.
        /// </summary>
        static SVGraphics()
        {
            _savingHTMLThread = null;
            _zoomRestore = false;
            _saveTemplates = false;
            _lastProcessedPath = null;
            _lastProcessedTag = false;
        }

        #endregion
    }
}
