/*
 * Reacts to a runtime tab being selected by recording its index on the owning GTab and then
 * unsubscribing the document shown in that tab. ProcessDocumentTabs and GEnableDisableChildren
 * call each other to walk GTabs nested in that document, whether placed directly or inside user
 * objects. They act on the selected page of each nested tab with the same state flag: true
 * subscribes and opens its document, false closes its view elements. CloseRuntimeView closes a
 * view and logs the closure.
 */
using ConfigSuite;
using Editors;
using Graphics;
using Graphics.Objects;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Kernel.Engine;
using Kernel.Messages;
using WPFHelpers.Collections;
using Kernel.Helpers;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Utils;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        private static void HandleTabSelectionChanged(TabControl tabControl, TabItem item)
        {
            ScrollViewer selectedItem = null;
            GTabRuntimeView gTab;
            GDocument activeDocument = null;

            if (tabControl == null || item == null)
            {
                return;
            }

            selectedItem = item.Content as ScrollViewer;

            if (selectedItem == null)
            {
                return;
            }

            // An empty Items collection does not stop processing; only a non-empty collection
            // lacking the item does.
            if (!tabControl.Items.IsEmpty && !tabControl.Items.Contains(item))
            {
                return;
            }

            var gTabControl = tabControl.Tag as GTab;

            if (gTabControl != null)
            {
                // IndexOf yields -1 when the item is not among m_oTab's items; the index is stored
                // before the content checks, so it is kept even when no document follows.
                gTabControl.m_iLastSelectedIndex = gTabControl.m_oTab.Items.IndexOf(item);
            }

            if (selectedItem.Content == null)
            {
                return;
            }

            gTab = selectedItem.Content as GTabRuntimeView;
            activeDocument = gTab?.Document as GDocument;

            if (activeDocument == null)
            {
                return;
            }

            // Teardown order is: close view elements, unsubscribe objects, unhook MultiTagViewer
            // updates, unsubscribe the document, then nested tabs.
            foreach (var graphicObject in activeDocument.Items)
            {
                (graphicObject as GViewElement)?.GRuntimeView_OnClose();
            }

            activeDocument.SubscribeObjects(engine, false);

            // ToList takes a snapshot of the matching viewers before any unhook call runs.
            foreach (var gMTV in activeDocument.Items.Where(o => o is MultiTagViewer).ToList())
            {
                ((GEngine)engine).UnhookUpdateMTVDynamic(gMTV as MultiTagViewer);
            }

            activeDocument.Subscribe(engine, false);

            ProcessDocumentTabs(activeDocument, false);
        }

        private static void ProcessDocumentTabs(GDocument document, bool state)
        {
            foreach (GTab vTab in document.Items.Where(iGObject => iGObject is GTab))
            {
                GEnableDisableChildren(vTab, state);
            }

            // Only the direct Children of top-level user objects are searched, not deeper user
            // objects.
            foreach (IGraphicObject userObj in document.Items.Where(iGObject => iGObject is GUserObject))
            {
                // Tabs placed inside user objects are handled as well.
                foreach (GTab vTab in ((GUserObject)userObj).Children.Where(iGObject => iGObject is GTab))
                {
                    GEnableDisableChildren(vTab, state);
                }
            }
        }

        private static void GEnableDisableChildren(GTab gTab, bool state)
        {
            var tabItem = gTab.m_oTab.SelectedItem as TabItem;

            // The pattern both tests the selected page's content and binds it as scrollViewer in
            // one step.
            if (!(tabItem?.Content is ScrollViewer scrollViewer))
            {
                return;
            }

            var runtimeView = scrollViewer.Content as GTabRuntimeView;

            if (runtimeView == null)
            {
                return;
            }

            // The holder carries the document so that holder.OpenGraphic can be queued later as
            // the open action.
            var holder = new DocumentHolder();
            holder.Document = runtimeView.Document as GDocument;

            if (holder.Document == null)
            {
                return;
            }

            if (state)
            {
                // A view with no parent is only marked open-pending; a parented view gets a queued
                // open action keyed by the document's FullName.
                if (runtimeView.GetParent() == null)
                {
                    runtimeView.SetOpenPending();
                }

                holder.Document.Subscribe(engine, true);

                if (runtimeView.GetParent() != null)
                {
                    GEngineHelper.AddOnOpenActionToExecute(holder.Document.FullName, holder.OpenGraphic);
                }

                foreach (var gMTV in holder.Document.Items.Where(o => o is MultiTagViewer).ToList())
                {
                    ((GEngine)engine).HookUpdateMTVDynamic(gMTV as MultiTagViewer);
                }

                holder.Document.SubscribeObjects(engine, true);
            }
            else
            {
                foreach (var graphicObject in holder.Document.Items)
                {
                    (graphicObject as GViewElement)?.GRuntimeView_OnClose();
                }
            }

            // Recursion depth follows the nesting of tabs; each level handles only its selected
            // page.
            ProcessDocumentTabs(holder.Document, state);
        }

        public void CloseRuntimeView(GRuntimeView gRuntimeView)
        {
            if (gRuntimeView == null)
            {
                return;
            }

            gRuntimeView.Close();

            // The message is logged at Error severity with the document name, local machine name,
            // IP address and Program.RemotePort.
            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Graphics,
                string.Format(StringTable.GraphicsManager_ScreenClosed, gRuntimeView.Document.Name,
                    NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort));
        }
    }
}
