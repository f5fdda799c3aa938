/*
 * Exposes graphic and screen operations as static methods; the ones marked DrasaLin are exported
 * under the signatures that attribute gives. Open, Close and SetScreen calls go to
 * GraphicsEngine.GEngine. GetMousePosition converts the engine's mouse point into document
 * coordinates. It removes the centering offset of the main window, then adds the scroll offsets of
 * the document and of any group screen under the mouse. HTML export requests go into one shared
 * queue, which a single STA worker thread drains; saveLock guards every decision to enqueue, start
 * or stop that thread. When ViewerTagManager.IsRunning, the save calls are forwarded to
 * AppClient.GraphicsClient and nothing is queued here.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.ProjectSettings;
using Editors;
using Graphics;
using Graphics.Objects;
using Graphics.Objects.Properties;
using Graphics.Objects.ScriptObjects;
using Kernel;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers.Utils;
using static ConfigSuite.Internationalization.StringTable;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
using RuntimeSource = Kernel.Messages.RuntimeSource;

namespace ZentaDex.Libs {

	[BriteDex]
	public static class SVGraphics {

		/// <summary>
		/// Taken by every save entry point and by ProcessSaveQueue before it clears saveThread, so
		/// a caller either sees a live worker that will still drain its item or starts a new one.
		/// </summary>
		private static object saveLock = new object();
		/// <summary>
		/// The single export worker; null or not alive means no request is being processed.
		/// </summary>
		private static Thread saveThread = null;
		/// <summary>
		/// Set by SaveAllGraphicsAsHTML and cleared by SaveAllDocuments; while set, single-graphic
		/// requests and a second full graphics export are rejected.
		/// </summary>
		private static bool savingAllGraphics = false;
		/// <summary>
		/// Template counterpart of savingAllGraphics, set by SaveAllTemplatesAsHTML.
		/// </summary>
		private static bool savingAllTemplates = false;
		/// <summary>
		/// Path of the document SaveDocument is exporting right now, so a new request for the same
		/// item in progress is rejected; null between documents.
		/// </summary>
		private static string currentSavingPath = null;
		/// <summary>
		/// Tells whether currentSavingPath refers to a template or a graphic, so the same path in
		/// the other category is not treated as a duplicate.
		/// </summary>
		private static bool currentIsTemplate = false;
		/// <summary>
		/// Entries are (path, result tag name, isTemplate); a null path asks ProcessSaveQueue to
		/// export the whole graphic or template set.
		/// </summary>
		private static ConcurrentQueue<(string, string, bool)> saveQueue = new ConcurrentQueue<(string, string, bool)>();
		/// <summary>
		/// One shared array that GetMousePosition fills and returns, so callers get the same
		/// instance each time. A coordinate that is not updated keeps its previous value.
		/// </summary>
		private static double[] mousePosition = new double[2];

		#region Screen - Methods

		public static void OpenGraphic(string graphicName) {

			GraphicsEngine.GEngine.openGraphic(graphicName);
		}

		/// <summary>
		/// Same call as OpenGraphic(string), under the name the DrasaLin attribute exports.
		/// </summary>
		[DrasaLin("void Open(string graphicName)", "ZentaDex_ObneLia_OpenGraphics")]
		public static void Open(string graphicName) {
			GraphicsEngine.GEngine.openGraphic(graphicName);
		}

		public static void OpenGraphic(string graphicName, string tagName) {

			GraphicsEngine.GEngine.openGraphic(graphicName, tagName);
		}

		/// <summary>
		/// Same call as OpenGraphic(string, string), passing the tag name through to the engine.
		/// </summary>
		[DrasaLin("void Open(string graphicName, string tag)", "ZentaDex_ObneLia_OpenGraphicsScreenTag")]
		public static void Open(string graphicName, string tagName) {

			GraphicsEngine.GEngine.openGraphic(graphicName, tagName);
		}

		public static void OpenGraphic(string graphicName, Dictionary<string, string> tags) {
			GraphicsEngine.GEngine.openGraphic(graphicName, tags);
		}

		[DrasaLin("void Open(string graphicName, Dictionary<string, string> tags)", "ZentaDex_ObneLia_OpenGraphicsScreenTagDic")]
		public static void Open(string graphicName, Dictionary<string, string> tags) {
			GraphicsEngine.GEngine.openGraphic(graphicName, tags);
		}

		/// <summary>
		/// Calls the engine's closeGraphic with no argument; Close() below does exactly the same.
		/// </summary>
		public static void CloseGraphic() {
			GraphicsEngine.GEngine.closeGraphic();
		}

		[DrasaLin("void Close()", "ZentaDex_ObneLia_CloseGraphics_NoParameters")]
		public static void Close() {
			GraphicsEngine.GEngine.closeGraphic();
		}

		public static void CloseGraphic(string graphicName) {
			GraphicsEngine.GEngine.closeGraphic(graphicName);
		}

		[DrasaLin("void Close(string graphicName)", "ZentaDex_ObneLia_CloseGraphics")]
		public static void Close(string graphicName) {
			GraphicsEngine.GEngine.closeGraphic(graphicName);
		}

		#endregion

		#region Screen - Extension Methods

		/// <summary>
		/// Empties the group screen by closing whatever graphic the engine shows in its Screen.
		/// </summary>
		public static void ClearScreen(this IGroupScreen instance) {
			Logger.DebugLog(SourceModule.Libraries, "SVGraphics ClearScreen");
			GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
		}

		/// <summary>
		/// Replaces the graphic in a group screen; an empty or null name just clears it. The wait
		/// cursor is restored in the finally block, so an exception from the engine does not leave
		/// it stuck.
		/// </summary>
		public static void SetScreen(this IGroupScreen instance, string graphicName) {

			System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
			try {

			Logger.DebugLog(SourceModule.Libraries, "SVGraphics OpenScreen");

			if (string.IsNullOrEmpty(graphicName)) {
				GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
			} else {
				// Builds the full name of the document that holds this screen, which CanSetScreen
				// needs to judge whether the graphic may be placed here.
				string parentFullName = Paths.GetDocumentFullNameFromPath(instance.Screen.ParentDocument.Path, instance.Screen.ParentDocument.Editor.Path, instance.Screen.ParentDocument.Editor.Extention);
				string node = string.Empty;

				// CanSetScreen fills node through ref. When it refuses, nothing is opened: a
				// warning is logged and the screen shows a cross-reference grid built from the
				// graphic name and that node.
				if (GGroupScreen.CanSetScreen(graphicName, parentFullName, instance.Screen.ParentDocument, ref node)) {
					// Closing first leaves the screen holding only the new graphic;
					// ExecutePendingActions then runs the engine's pending actions right after the
					// open.
					GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
					GraphicsEngine.GEngine.openGraphicInScreen(instance.Screen, graphicName);
					GEngineHelper.ExecutePendingActions();
				} else {
					RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, string.Format(DisplayCrossReference_GGroupScreen, graphicName));
					instance.Screen.SetCrossReferenceGrid(graphicName, node);
				}
			}

			} finally {
				System.Windows.Input.Mouse.OverrideCursor = null;
			}
		}
		/// <summary>
		/// Same flow as SetScreen(graphicName) with a tag passed to the engine, but without the
		/// wait cursor or the try/finally.
		/// </summary>
		public static void SetScreen(this IGroupScreen instance, string graphicName, string tag) {

			Logger.DebugLog(SourceModule.Libraries, "SVGraphics OpenScreen");

			if (string.IsNullOrEmpty(graphicName)) {
				GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
				return;
			}
			string parentFullName = Paths.GetDocumentFullNameFromPath(instance.Screen.ParentDocument.Path, instance.Screen.ParentDocument.Editor.Path, instance.Screen.ParentDocument.Editor.Extention);
			string node = string.Empty;

			if (GGroupScreen.CanSetScreen(graphicName, parentFullName, instance.Screen.ParentDocument, ref node)) {
				GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
				GraphicsEngine.GEngine.openGraphicInScreen(instance.Screen, graphicName, tag);
				GEngineHelper.ExecutePendingActions();
			} else {
				RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, string.Format(DisplayCrossReference_GGroupScreen, graphicName));
				instance.Screen.SetCrossReferenceGrid(graphicName, node);
			}
		}

		/// <summary>
		/// Same flow as the other SetScreen overloads, passing both screenTag and tag to
		/// openGraphicInScreen.
		/// </summary>
		public static void SetScreen(this IGroupScreen instance, string graphicName, string screenTag, string tag) {

			Logger.DebugLog(SourceModule.Libraries, "SVGraphics OpenScreen");

			if (string.IsNullOrEmpty(graphicName)) {
				GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
				return;
			}
			string parentFullName = Paths.GetDocumentFullNameFromPath(instance.Screen.ParentDocument.Path, instance.Screen.ParentDocument.Editor.Path, instance.Screen.ParentDocument.Editor.Extention);
			string node = string.Empty;

			if (GGroupScreen.CanSetScreen(graphicName, parentFullName, instance.Screen.ParentDocument, ref node)) {
				GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
				GraphicsEngine.GEngine.openGraphicInScreen(instance.Screen, graphicName, screenTag, tag);
				GEngineHelper.ExecutePendingActions();
			} else {
				RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, string.Format(DisplayCrossReference_GGroupScreen, graphicName));
				instance.Screen.SetCrossReferenceGrid(graphicName, node);
			}
		}

		/// <summary>
		/// Same flow as the other SetScreen overloads, passing a dictionary of tags to
		/// openGraphicInScreen.
		/// </summary>
		public static void SetScreen(this IGroupScreen instance, string graphicName, Dictionary<string, string> tags) {

			Logger.DebugLog(SourceModule.Libraries, "SVGraphics OpenScreen");

			if (string.IsNullOrEmpty(graphicName)) {
				GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
				return;
			}
			string parentFullName = Paths.GetDocumentFullNameFromPath(instance.Screen.ParentDocument.Path, instance.Screen.ParentDocument.Editor.Path, instance.Screen.ParentDocument.Editor.Extention);
			string node = string.Empty;

			if (GGroupScreen.CanSetScreen(graphicName, parentFullName, instance.Screen.ParentDocument, ref node)) {
				GraphicsEngine.GEngine.closeGraphicInScreen(instance.Screen);
				GraphicsEngine.GEngine.openGraphicInScreen(instance.Screen, graphicName, tags);
				GEngineHelper.ExecutePendingActions();
			} else {
				RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, string.Format(DisplayCrossReference_GGroupScreen, graphicName));
				instance.Screen.SetCrossReferenceGrid(graphicName, node);
			}
		}

		#endregion

		#region Offset Screen

		/// <summary>
		/// Get the current mouse position to use for an OpenScreen command where the
		/// dimensions of the screen are different than the dimensions of the main window
		/// </summary>
		/// <returns>A double[] that contains in the first two positions the relative mouse position.</returns>
		[DrasaLin("double[] GetMousePosition(bool isRelativeToCurrentWindow)", "ZentaDex_ObneLia_GetMousePosition")]
		public static double[] GetMousePosition(bool bIsRelativeToCurrentWindow) {

			// Get Window
			Window mainWindow = GraphicsEngine.GEngine.ActualView();
			// Offsets default to 0, so when the window is not larger than the document the raw
			// mouse point is used unchanged.
			double xOffset = 0;
			double yOffset = 0;
			double windowBorderWidth = 0;
			double windowCaptionHeight = 0;
			// The document comes from the data context of the current view; it supplies the window
			// size, full-screen mode and scroll settings used below.
			GDocument document = (GraphicsEngine.GEngine.ActualView().DataContext as GRuntimeView).Document as GDocument;
			// Outside full screen a fixed border of 10 and the system caption height are
			// subtracted, because they shift the content inside the window.
			if (!document.FullScreen) {
				windowBorderWidth = 10;
				windowCaptionHeight = System.Windows.Forms.SystemInformation.CaptionHeight;
			}

			// Get Main Window Dimensions
			double windowWidth = ((GValidatedPropEditDouble)document.WindowSize.Width).Value.Value;
			double windowHeight = ((GValidatedPropEditDouble)document.WindowSize.Height).Value.Value;

			// Calculate offset from the origin of the window to the main screen
			if (mainWindow.ActualWidth > windowWidth + windowBorderWidth) {
				// The document is centered in a larger window. Example: ActualWidth 1920, document
				// width 1280, border 10 gives xOffset = (1920 - 1280) / 2 - 10 = 310.
				xOffset = (mainWindow.ActualWidth - windowWidth) / 2 - windowBorderWidth;
			}
			if (mainWindow.ActualHeight > windowHeight + windowCaptionHeight) {
				// Same rule for the height, using the caption height in place of the border.
				yOffset = (mainWindow.ActualHeight - windowHeight) / 2 - windowCaptionHeight;
			}

			//Get Mouse Position
			object objMousePosition = GraphicsEngine.GEngine.GetMousePosition();

			// A maximized window only removes the centering offsets and returns early; the scroll
			// and nested-screen adjustments below are skipped.
			if (mainWindow.WindowState == WindowState.Maximized) {
				if (objMousePosition is Point) {
					Point point = (Point)objMousePosition;
					// A coordinate of zero or less leaves the previous value in mousePosition
					// instead of writing a new one.
					if (point.X > 0) {
						mousePosition[0] = point.X - xOffset;
					}
					if (point.Y > 0) {
						mousePosition[1] = point.Y - yOffset;
					}
				}
				return mousePosition;
			}

			// If the engine does not return a Point, the previous contents of mousePosition are
			// returned unchanged.
			if (!(objMousePosition is Point)) {
				return mousePosition;
			}
			Point mousePoint = (Point)objMousePosition;

			// When the window is not wider than the document there is no centering, so the raw X
			// is kept; otherwise xOffset is subtracted.
			if (mainWindow.ActualWidth <= windowWidth) {
				if (mousePoint.X > 0) {
					mousePosition[0] = mousePoint.X;
				}
			} else if (mousePoint.X > 0) {
				mousePosition[0] = mousePoint.X - xOffset;
			}

			if (mainWindow.ActualHeight <= windowHeight) {
				if (mousePoint.Y > 0) {
					mousePosition[1] = mousePoint.Y;
				}
			} else if (mousePoint.Y > 0) {
				mousePosition[1] = mousePoint.Y - yOffset;
			}

			// If the main window content is a ScrollViewer, its offsets are added for each axis
			// the document scrolls, turning a window point into a document point.
			ScrollViewer scrollerViewer = mainWindow.Content as ScrollViewer;
			if (scrollerViewer != null) {
				if (document.VerticalScroll) {
					mousePosition[1] += scrollerViewer.VerticalOffset;
				}
				if (document.HorizontalScroll) {
					mousePosition[0] += scrollerViewer.HorizontalOffset;
				}
			}

			// Visits each top-level group screen; IsScreen recurses into nested ones and adds
			// their scroll offsets when the mouse is inside them.
			for (int i = 0; i < document.Items.Count; i++) {
				if (document.Items[i] is GGroupScreen) {
					IsScreen((Point)objMousePosition, document.Items[i] as GGroupScreen);
				}
			}
			return mousePosition;
		}

		/// <summary>
		/// Goes through the screen and all nested screens to check if the
		/// mouse position is inside any screen
		/// </summary>
		public static void IsScreen(Point p, GGroupScreen doc) {
			// Adjusts for this screen first, then for each nested screen in turn, so offsets build
			// up from outer to inner screens containing the point.
			ScreemOffset(p, doc);
			for (int i = 0; i < doc.Items.Count; i++) {
				if (doc.Items[i] is GGroupScreen) {
					IsScreen(p, doc.Items[i] as GGroupScreen);
				}
			}
		}



		public static void ScreemOffset(Point p, GGroupScreen gs) {
			// Uses the raw mouse point and strict comparisons, so a point on the screen's edge is
			// outside. The size comes from the content control's DesiredSize.
			if (p.Y < gs.Location._Top + gs.ContentControl.DesiredSize.Height && p.Y > gs.Location._Top
				&& p.X < gs.Location._Left + gs.ContentControl.DesiredSize.Width && p.X > gs.Location._Left) {
				if (gs.VerticalScroll.IsEnable) {
					// Adds the inner scroll offset and removes the screen's top. Example: _Top
					// 100, VerticalOffset 40 changes the Y value by 40 - 100 = -60. It expects the
					// content to be a ScrollViewer when scrolling is enabled.
					mousePosition[1] += ((ScrollViewer)gs.ContentControl.Content).VerticalOffset - gs.Location._Top;
				}
				if (gs.HorizontalScroll.IsEnable) {
					mousePosition[0] += ((ScrollViewer)gs.ContentControl.Content).HorizontalOffset - gs.Location._Left;
				}
			}
		}

		#endregion

		#region Save As HTML

		[DrasaLin("void SaveGraphicAsHTML(string pathGraphic, string tag = null);", "ZentaDex_PelleRia_SaveGraphicAsHTML")]
		public static void SaveGraphicAsHTML(string pathGraphic, string tag = null) {
			// A null path becomes empty so the duplicate checks below compare it like any other
			// string.
			if (pathGraphic == null) {
				pathGraphic = string.Empty;
			}
			if (ViewerTagManager.IsRunning) {
				AppClient.GraphicsClient.SaveGraphicAsHTML(pathGraphic, tag);
				return;
			}

			// Under the lock, a request is rejected (result tag false) if a full graphics export
			// is pending, if the same graphic is already queued, or if it is being saved now.
			lock (saveLock) {
				if (savingAllGraphics) {
					string str = string.Format(SVGraphics_SaveAllAsHTML_MultipleCalls, "SVGraphics.SaveGraphicAsHTML");
					RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, str);
					SetResultTag(tag, false);
					return;
				}
				if (saveThread != null && saveThread.IsAlive) {
					if (saveQueue.Any(x => !x.Item3 && x.Item1 == pathGraphic)) {
						string str = string.Format(SVGraphics_SaveGraphicAsHTML_AlreadyQueued, "SVGraphics.SaveGraphicAsHTML", pathGraphic);
						RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, str);
						SetResultTag(tag, false);
						return;
					}
					if (currentSavingPath == pathGraphic && !currentIsTemplate) {
						RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, string.Format(SVGraphics_SaveGraphicAsHTML_AlreadySaving, "SVGraphics.SaveGraphicAsHTML", pathGraphic));
						SetResultTag(tag, false);
						return;
					}
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, string.Format(SVGraphics_SaveGraphicAsHTML_Queueing, pathGraphic));
				} else {
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, SVGraphics_SaveAsHTML_StartingSavingImages);
					// Images are copied on the calling thread only when no worker is running;
					// requests that join a live worker skip this step.
					Graphics.GDocument.CopyAllImages();
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, SVGraphics_SaveAsHTML_FinishedSavingImages);
				}
				// Entry goes in before the thread check, so a worker started here, or one already
				// running, finds it.
				saveQueue.Enqueue((pathGraphic, tag, false));
				if (saveThread == null || !saveThread.IsAlive) {
					if (!saveQueue.IsEmpty) {
						saveThread = new Thread(() => ProcessSaveQueue());
						// The worker runs in an STA apartment, which WPF types require.
						saveThread.SetApartmentState(ApartmentState.STA);
						saveThread.Start();
					}
				}
			}
		}

		/// <summary>
		/// Mirror of SaveGraphicAsHTML for templates. Duplicate checks match only template entries,
		/// so a graphic with the same path does not block it.
		/// </summary>
		[DrasaLin("void SaveTemplateAsHTML(string path string tag = null);", "ZentaDex_PelleRia_SaveTemplateAsHTML")]
		public static void SaveTemplateAsHTML(string path, string tag = null) {
			if (path == null) {
				path = string.Empty;
			}
			if (ViewerTagManager.IsRunning) {
				AppClient.GraphicsClient.SaveTemplateAsHTML(path, tag);
				return;
			}

			lock (saveLock) {
				if (savingAllTemplates) {
					string str = string.Format(SVGraphics_SaveAllAsHTML_MultipleCalls, "SVGraphics.SaveTemplateAsHTML");
					RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, str);
					SetResultTag(tag, false);
					return;
				}
				if (saveThread != null && saveThread.IsAlive) {
					if (saveQueue.Any(x => x.Item3 && x.Item1 == path)) {
						string str = string.Format(SVGraphics_SaveTemplateAsHTML_AlreadyQueued, "SVGraphics.SaveTemplateAsHTML", path);
						RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, str);
						SetResultTag(tag, false);
						return;
					}
					if (currentSavingPath == path && currentIsTemplate) {
						RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, string.Format(SVGraphics_SaveTemplateAsHTML_AlreadySaving, "SVGraphics.SaveTemplateAsHTML", path));
						SetResultTag(tag, false);
						return;
					}
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, string.Format(SVGraphics_SaveTemplateAsHTML_Queueing, path));
				} else {
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, SVGraphics_SaveAsHTML_StartingSavingImages);
					Graphics.GDocument.CopyAllImages();
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, SVGraphics_SaveAsHTML_FinishedSavingImages);
				}
				saveQueue.Enqueue((path, tag, true));

				if (saveThread == null || !saveThread.IsAlive) {
					if (!saveQueue.IsEmpty) {
						saveThread = new Thread(() => ProcessSaveQueue());
						saveThread.SetApartmentState(ApartmentState.STA);
						saveThread.Start();
					}
				}
			}
		}

		/// <summary>
		/// Queues an export of every graphic. The flag is set before any queue work, so
		/// single-graphic requests arriving meanwhile are refused until SaveAllDocuments clears it.
		/// </summary>
		[DrasaLin("void SaveAllGraphicsAsHTML(string tag = null)", "ZentaDex_PelleRia_SaveAllGraphicsAsHTML")]
		public static void SaveAllGraphicsAsHTML(string tag = null) {
			if (ViewerTagManager.IsRunning) {
				AppClient.GraphicsClient.SaveAllGraphicsAsHTML(tag);
				return;
			}

			lock (saveLock) {

				if (savingAllGraphics) {
					string str = string.Format(SVGraphics_SaveAllAsHTML_MultipleCalls, "SVGraphics.SaveAllGraphicsAsHTML");
					RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, str);
					SetResultTag(tag, false);
					return;
				}
				savingAllGraphics = true;

				if (saveThread != null && saveThread.IsAlive) {
					if (!saveQueue.IsEmpty) {
						var concurrentQueue = new ConcurrentQueue<(string, string, bool)>();
						while (saveQueue.TryDequeue(out var item)) {
							if (item.Item3) {
								concurrentQueue.Enqueue(item);
							} else {
								SetResultTag(item.Item2, false);
							}
						}
						// Rebuilds the queue with only template items. A full graphics export
						// covers every pending single-graphic request. The dropped requests get
						// false in their result tags.
						saveQueue = concurrentQueue;
					}
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, SVGraphics_SaveAllGraphicsAsHTML_Queueing);
				} else {
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, SVGraphics_SaveAsHTML_StartingSavingImages);
					GDocument.CopyAllImages();
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, SVGraphics_SaveAsHTML_FinishedSavingImages);
				}
				// The null path marks this entry as a whole-set export for ProcessSaveQueue.
				saveQueue.Enqueue((null, tag, false));

				if (saveThread == null || !saveThread.IsAlive) {
					if (!saveQueue.IsEmpty) {
						saveThread = new Thread(() => ProcessSaveQueue());
						saveThread.SetApartmentState(ApartmentState.STA);
						saveThread.Start();
					}
				}
			}
		}

		/// <summary>
		/// Template counterpart of SaveAllGraphicsAsHTML: it sets savingAllTemplates and queues a
		/// null-path entry with isTemplate true.
		/// </summary>
		[DrasaLin("void SaveAllTemplatesAsHTML(string tag = null)", "ZentaDex_PelleRia_SaveAllTemplatesAsHTML")]
		public static void SaveAllTemplatesAsHTML(string tag = null) {
			if (ViewerTagManager.IsRunning) {
				AppClient.GraphicsClient.SaveAllTemplatesAsHTML(tag);
				return;
			}

			lock (saveLock) {

				if (savingAllTemplates) {
					string str = string.Format(SVGraphics_SaveAllAsHTML_MultipleCalls, "SVGraphics.SaveAllTemplatesAsHTML");
					RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Machine, str);
					SetResultTag(tag, false);
					return;
				}
				savingAllTemplates = true;

				if (saveThread != null && saveThread.IsAlive) {
					if (!saveQueue.IsEmpty) {
						var concurrentQueue = new ConcurrentQueue<(string, string, bool)>();
						while (saveQueue.TryDequeue(out var item)) {
							if (!item.Item3) {
								concurrentQueue.Enqueue(item);
							} else {
								SetResultTag(item.Item2, false);
							}
						}
						// Keeps only graphic items, because the full template export covers every
						// pending single-template request. The dropped requests get false in their
						// result tags.
						saveQueue = concurrentQueue;
					}
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, SVGraphics_SaveAllTemplatesAsHTML_Queueing);
				} else {
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, SVGraphics_SaveAsHTML_StartingSavingImages);
					GDocument.CopyAllImages();
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, SVGraphics_SaveAsHTML_FinishedSavingImages);
				}
				saveQueue.Enqueue((null, tag, true));

				if (saveThread == null || !saveThread.IsAlive) {
					if (!saveQueue.IsEmpty) {
						saveThread = new Thread(() => ProcessSaveQueue());
						saveThread.SetApartmentState(ApartmentState.STA);
						saveThread.Start();
					}
				}
			}
		}

		/// <summary>
		/// Loads every document of the chosen kind and exports each GDocument; other items are
		/// skipped. The result tag gets true only if no export failed, which includes the case of
		/// no documents.
		/// </summary>
		private static void SaveAllDocuments(string tagName, bool isTemplate = false) {
			string text = ((!isTemplate) ? SVGraphics_SaveAllGraphicsAsHTML_Saving : SVGraphics_SaveAllTemplatesAsHTML_Saving);
			RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, text);
			bool flag = true;
			GEditor gEditor = new GEditor(isTemplate: isTemplate);
			foreach (IDocument item in gEditor.LoadAllDocuments()) {
				GDocument gDocument = item as GDocument;
				if (gDocument != null && !SaveDocumentAsHTML(gDocument, isTemplate)) {
					flag = false;
				}
			}
			SetResultTag(tagName, flag);
			// XOR with true clears the flag that SaveAll* set, and XOR with false leaves the other
			// flag unchanged, so a graphics run never clears savingAllTemplates.
			savingAllGraphics ^= !isTemplate;
			savingAllTemplates ^= isTemplate;
		}

		/// <summary>
		/// Drains the queue, then checks it again under saveLock before clearing saveThread. Items
		/// enqueued after the drain but before the lock make the loop run again instead of being
		/// stranded.
		/// </summary>
		private static void ProcessSaveQueue() {
			while (true) {
				// The field is read on each call, so a queue replaced by SaveAll* is picked up on
				// the next dequeue.
				while (saveQueue.TryDequeue(out var result)) {
					var (text, tagName, isTemplate) = result;
					if (text != null) {
						SaveDocument(text, tagName, isTemplate);
					} else {
						SaveAllDocuments(tagName, isTemplate);
					}
				}
				lock (saveLock) {
					if (saveQueue.IsEmpty) {
						saveThread = null;
						return;
					}
				}
			}
		}

		private static void SetResultTag(object tagName, object value) {
			// A null or empty tag name means no result is reported.
			switch (tagName) {
				case "":
				case null:
					return;
				// A leading '@' is stripped, so "@Done" writes to the tag "Done".
				case string text when text.StartsWith('@'):
					tagName = text[1..];
					break;
			}
			// Unknown tag names are ignored; otherwise the boolean result is written to the
			// runtime tag's value.
			if (TagManager.GetRuntimeTagFromTagName((string)tagName) is Kernel.Tag.ITag tag) {
				tag.Value.Value = value;
			}
		}

		/// <summary>
		/// Exports one document by its path relative to the graphics or templates root and reports
		/// success to the result tag.
		/// </summary>
		private static void SaveDocument(string path, string tagName, bool isTemplate = false) {
			currentSavingPath = path;
			currentIsTemplate = isTemplate;
			bool flag = false;
			try {
				GEditor gEditor = new GEditor(isTemplate: isTemplate);
				// The relative path is joined to the root for its kind, and the editor's extension
				// is appended if missing. Example: "Main" becomes "Main." plus the Extention
				// value.
				path = Paths.FormPath((!isTemplate) ? Paths.GraphicsPath : Paths.TemplatesPath, path);
				string extension = "." + gEditor.Extention;
				if (!path.EndsWith(extension)) {
					path = path + extension;
				}
				// A missing file is not an error; flag stays false and false goes to the result
				// tag.
				if (File.Exists(path)) {
					GDocument gDocument = gEditor.CreateDocument(path) as GDocument;
					if (gDocument != null) {
						flag = SaveDocumentAsHTML(gDocument, isTemplate);
					}
				}
			} catch {
				// Any exception while resolving or loading counts as failure; export errors
				// themselves are logged inside SaveDocumentAsHTML.
				flag = false;
			}
			SetResultTag(tagName, flag);
			// Clearing the path after the tag is written lets a new request for the same document
			// be queued again.
			currentSavingPath = null;
		}

		/// <summary>
		/// Exports the given graphic into a HTML
		/// </summary>
		private static bool SaveDocumentAsHTML(GDocument document, bool isTemplate = false) {
			// Returns true only when SaveHTML completes without throwing; a null document returns
			// false without logging, and an exception is logged as an error with its message.
			var result = false;
			if (document != null) {
				try {
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, string.Format(SaveHtml_Starting, document.FullNameDocument));
					document.SaveHTML(isTemplate: isTemplate);
					result = true;
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Machine, string.Format(SaveHtml_FinishedOk, document.FullNameDocument));
				} catch (Exception ex) {
					result = false;
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Machine, string.Format(SaveHtml_FinishedError, document.FullNameDocument, ex.Message));
				}
			}
			return result;
		}

		#endregion
	}
}
