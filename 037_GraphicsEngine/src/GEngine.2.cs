/*
 * Routes engine events and opens screens. OnEvent ignores events whose Info or Handler object sits
 * in a cached document, or whose handler is a cached Pena; other events go to the base engine and
 * then to an IPropertyContainer in Info. DisplayScreen moves the screen to the end of the current
 * view's opened list. It then either re-shows a cached window or builds the document: it
 * subscribes the document and its objects, expands nested group screens and tabs, and queues the
 * screen-open templates. CleanOpenedScreens undoes the opened-list bookkeeping, recursing through
 * screens nested in a document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Threading;

using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using Graphics;
using Graphics.Config;
using Graphics.Config.KernelEngine.GFunction;
using Graphics.Helpers;
using Graphics.Objects;
using Graphics.Objects.Base;
using Graphics.Objects.Properties;
using Graphics.Objects.Trend;
using Graphics.Objects.XamlTemplates;
using Graphics.Objects.XamlTemplates.Login;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Kernel;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.Tag.Attribute;
using Kinds;
using Nodes;
using WPFHelpers;
using WPFHelpers.Converter;
using WPFHelpers.ToolBox;
using WPFHelpers.Utils;

using Action = System.Action;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace GraphicsEngine
{
    public partial class GEngine : AbstractEngine, IGraphicsEngine
    {
        /// <summary>
        /// The two empty branches are the skip paths: an event whose Info or Handler belongs to a
        /// cached document gets no handling at all.
        /// </summary>
        public override void OnEvent(IEvent ev)
        {
            if (IsObjectCached(ev.Info as AbstractGObject))
            {
            }
            else if(IsObjectCached(ev.Handler as AbstractGObject))
            {
            }
            else
            {
                var g2 = ev.Handler as Pena;

                if(g2 != null)
                {
                    if (g2.IsCached)
                    {
                        return;
                    }
                }

                // Only after the base engine has processed the event does an IPropertyContainer
                // carried in Info receive the event id.
                base.OnEvent(ev);

                if(ev.Info is IPropertyContainer v)
                {
                    v.Handler(ev.Id);
				}
			}
        }

        /// <summary>
        /// A null object, or one with no parent document, counts as not cached. For a document
        /// shown in a GTabRuntimeView, the document is cached if the helper lists its name or the
        /// window flags itself as cached. Otherwise it is cached only when the document's cache
        /// setting is enabled and its window is absent or cached.
        /// </summary>
        private bool IsObjectCached(AbstractGObject c)
		{
			if(c != null)
			{
                GDocument d = c.ParentDocument;

				if (d != null)
				{
					if (d.Window is GTabRuntimeView v)
					{
						if (Graphics.Helpers.CacheWindowsHelper.IsWindowCached(d.Name))
						{
							return true;
						}
						else if (d.Window.IsCached)
						{
							return true;
						}
					}
				}

				if(d != null && d.Cache.IsEnable.Value && (d.Window == null || d.Window.IsCached))
				{
					return true;
				}
			}

			return false;
		}

        /// <summary>
        /// Nothing is queued when pages is null. Otherwise an OpenType task carrying action c,
        /// settings e and the group-screen flag i is appended.
        /// </summary>
        private void RegisterCommand(string c, Dictionary<string, string> e, bool i)
        {
            if (pages != null)
            {
                var o = new GraphicTask();
                o.SetKind(EntryKind.OpenType);
                o.SetAction(c);
                o.SetSettings(e);
                o.SetIsGroupScreen(i);

                pages.Add(o);
            }
        }

        /// <summary>
        /// Wraps i in a one-entry dictionary under the key "_default_", which becomes the initial
        /// screen tags.
        /// </summary>
        private void OpenScreenWithDefaultArgument(GGroupScreen c, string e, string i)
        {
            Dictionary<string, string> o = null;

            if(o == null)
            {
                o = new Dictionary<string, string>();
                o.Add("_default_", i);
            }

            DisplayScreen(c, e, o);
        }

        /// <summary>
        /// Passes the single pair i to o as the screen's initial tags.
        /// </summary>
        private void OpenScreenWithArgument(GGroupScreen c, string e, string i, string o)
        {
            Dictionary<string, string> ad = new Dictionary<string, string>();

            ad.Add(i, o);
            DisplayScreen(c, e, ad);
        }

        private void DisplayScreen(GGroupScreen c, string e, Dictionary<string, string> i)
        {
            // Removing an existing entry before adding it keeps each screen in lOpenedScreens
            // once, with the latest display last. For example, [A, B, C] becomes [B, C, A] when A
            // is displayed again.
            if (actualView != null)
            {
                if (actualView.lOpenedScreens == null)
                {
                    actualView.lOpenedScreens = new List<GGroupScreen>();
                }
                else if (actualView.lOpenedScreens.Contains(c))
                {
                    actualView.lOpenedScreens.Remove(c);
                }

                actualView.lOpenedScreens.Add(c);
            }

            Paths.ResetCache();

            GGroupScreen ae = c;

            if ((ae != null) && ae.Disposed == false)
            {
                // While the screen is pre-caching, only a start message is logged, the
                // cached-window fast path is skipped, and the full build below runs.
                if (ae.IsCaching)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.ApplicationRuntimeBuilder
                        , string.Format(StringTable.PreCaching_Screen_Starting, ae.Name.Text, e));
                }
                else if(ae.Cache.IsEnable.Value)
                {
                    // Fast path: a cached ScrollViewer wrapping a GTabRuntimeView whose document
                    // is a GDocument is shown again instead of being rebuilt. Any other shape
                    // falls through to the full build.
                    object o = ae.GetCachedWindow(e);

                    if(o is ScrollViewer sw)
                    {
                        if(sw.Content is GTabRuntimeView sv)
                        {
                            var doc = sv.Document;

                            if(doc is GDocument gdoc)
                            {
                                // The view is marked not cached before display. The new arguments
                                // then replace the initial tags, and the cache functions are
                                // re-initialised.
                                sv.IsCached = false;
                                c.DisplayView(gdoc.FullNameDocument, o);

                                gdoc.SetInitialScreenTags(i);
                                gdoc.InitializeCacheFunctions();

                                // Each tab re-initialises its currently selected item.
                                var igtabcontrols = gdoc.Items.Where(r=> r is GTab);

                                if(igtabcontrols != null)
                                {
                                    foreach (GTab igc in igtabcontrols)
                                    {
                                        GraphicsManager.InitTabItem(igc.m_oTab, igc.m_oTab.SelectedItem as TabItem, true, false);
                                    }
                                }

                                // The screen-open templates are queued under the document's full
                                // name and run when pending actions are flushed on the next line.
                                GEngineHelper.AddOnOpenActionToExecute(gdoc.FullName,
                                    ()=>
                                    {
                                        gdoc.ExecuteTemplatesAllScreenOpen();
                                    });

                                GEngineHelper.ExecutePendingActions();
                                // Only the first GViewElement in the document has its loop
                                // initialised and its timer started.
                                var ig = gdoc.Items.FirstOrDefault(r=>r is GViewElement) as GViewElement;
                                if (ig != null)
                                {
                                    ig.InitOnWhile();
                                    ig.StartTimer();
                                }

                                gdoc.ExecuteTemplatesAllOnTagChanged();

                                // Returning here skips the whole build path below.
                                return;
                            }
                        }
                    }
                }

                // DisplayView takes e by ref, so the checks below compare the returned document
                // against the name as DisplayView left it.
                var v = c.DisplayView(ref e, this) as GDocument;
                if (v == null)
                    return;

				// The content is cached only when the document matches the requested name, either
				// exactly by Name or by FullName ending with e after backslashes become slashes.
				// For example, e = "Main\\Alarms" matches a FullName ending in "Main/Alarms".
				if (c.Cache.IsEnable.Value && c.ContentControl != null && (v.Name == e || v.FullName.EndsWith(e.Replace("\\","/"))))
					ae.AddCachedWindow(e, c.ContentControl.Content);
				
                // On a mismatch the content control shows a centred not-found text, a warning is
                // logged and the view's adorner is hidden. The cast requires the window to be a
                // GTabRuntimeView.
                if (v.Name != e && !v.FullName.EndsWith(e.Replace("\\","/")))
                {
                    var wfff1 = c.ContentControl;
                    TextBlock tbb1 = new TextBlock() { Text = String.Format(StringTable.GTab_NotFoundTab, e) };

                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.GTab, String.Format(StringTable.GTab_NotFoundTab, e));

                    wfff1.Content = tbb1;

                    wfff1.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
                    wfff1.SetValue(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Center);

                    ((GTabRuntimeView)v.Window).IsAdornerVisible = false;

                    return;
                }

                // The document carries IsCaching only during the subscription calls and is reset
                // afterwards.
                if(ae.IsCaching)
                {
                    v.IsCaching = true;
                }

                v.Subscribe(this, true);

                // Multi-tag viewers are hooked after the document itself subscribes and before its
                // objects subscribe.
                var mulitTagViewers = v.Items.Where(g=>g is MultiTagViewer).ToList();
                foreach(var g in mulitTagViewers)
                { HookUpdateMTVDynamic(g as MultiTagViewer); }

                v.SubscribeObjects(this, true);

                if(ae.IsCaching)
                {
                    v.IsCaching = false;
                }                

                // Group screens are collected directly from the document and one level inside user
                // objects. Each one whose initial screen list selects anything but the first
                // option gets its tree built for that option.
                List<IGraphicObject> groupObjects = v.Items.Where(r=>r is GGroupScreen).ToList();
                foreach(var obj in v.Items.Where(r=>r is GUserObject))
                {
                    var aExecutionOrder = ((GUserObject)obj).Children.Where(r=>r is GGroupScreen).ToList();
                    groupObjects.AddRange(aExecutionOrder);
                }

                foreach(IGraphicObject obj in groupObjects)
                {
                    var gs = (GGroupScreen)obj;
                    if (gs.InitialScreenList.SelectedIndex != 0)
                    {
                        BuildScreenTree(gs, gs.InitialScreenList.Options[gs.InitialScreenList.SelectedIndex]);
                    }
                }

				// Every tab in the document refreshes its items against this engine.
				foreach (GTab obj in v.Items.Where(r => r is GTab))
				{					                        
					GraphicsManager.UpdateGTabItems(obj, this, true, "", false);                   
				}

                // When pre-caching, the end is logged, and the initial tags and open templates are
                // left for the fast path to apply when the cached window is shown.
                if(ae.IsCaching)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.ApplicationRuntimeBuilder
                        , String.Format(StringTable.PreCaching_Screen_Ending, ae.Name.Text, e));
                }
                else
                {
                    v.SetInitialScreenTags(i);
                    GEngineHelper.AddOnOpenActionToExecute(v.FullName,
                        ()=>
                        {
                            v.ExecuteTemplatesAllScreenOpen();
                        });

                    GEngineHelper.ExecutePendingActions();
                }

                // An empty callback is posted at Send priority to the window's dispatcher, or to
                // the current thread's dispatcher when the window is not a DispatcherObject.
                if (v.Window is DispatcherObject)
                {
                    ((DispatcherObject)v.Window).Dispatcher.BeginInvoke(
                        () =>
                        {
                        }
                        , DispatcherPriority.Send);
                }
                else
                {
                    Dispatcher.CurrentDispatcher.BeginInvoke(
                        () =>
                        {
                        }
                        , DispatcherPriority.Send);
                }
            }
        }

        /// <summary>
        /// Depth-first: a group screen whose content is a ScrollViewer hosting a GTabRuntimeView
        /// has that view's document cleaned first. Then the screen itself is removed from the
        /// opened list.
        /// </summary>
        public void CleanOpenedScreens(GDocument doc)
        {
            if (doc != null)
            {
                // The items are copied with ToList, so the loop works on a snapshot of the
                // document's items.
                foreach (IGraphicObject gscreen in doc.Items.ToList())
                {
                    if (gscreen is GGroupScreen)
                    {
                        if (((GGroupScreen)gscreen).ContentControl != null)
                        {
                            if (((GGroupScreen)gscreen).ContentControl.Content is ScrollViewer)
                            {
                                ScrollViewer v = (ScrollViewer)((GGroupScreen)gscreen).ContentControl.Content;
                                GTabRuntimeView g = v.Content as GTabRuntimeView;

                                if (g != null)
                                {
                                    CleanOpenedScreens(g.Document as GDocument);
                                }
                            }
                        }

                        if (actualView.lOpenedScreens != null)
                        {
                            if (actualView.lOpenedScreens.Contains(gscreen as GGroupScreen))
                            {
                                actualView.lOpenedScreens.Remove(gscreen as GGroupScreen);
                            }
                        }
                    }
                }
            }
        }
    }
}
