/*
 * Walks the tab controls of a graphics document. For each tab's selected runtime view, it either
 * wires that view's document into the runtime by subscribing it to LELvm6oNASG and hooking
 * MultiTagViewer updates, or tells its view elements the view is closing. It then recurses into
 * that nested document. ApplyToDocumentObjects and ApplyToTab call each other, so nested tabs are
 * handled depth-first, and the flag e selects opening (true) or closing (false). CloseRuntimeView
 * closes a view directly and logs it, or first searches loadedViews for the view holding a given
 * element.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Graphics;
using Graphics.Objects;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Linq;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        /// <summary>
        /// Covers tabs placed directly in the document and tabs one level inside user objects; tabs
        /// nested deeper in user objects are not searched. The cast means a non-document argument
        /// throws InvalidCastException.
        /// </summary>
        private static void ApplyToDocumentObjects(object c, bool e)
        {
            var document = (Graphics.GDocument)c;

            foreach (Graphics.Objects.GTab tab in document.Items.Where(x => x is Graphics.Objects.GTab))
            {
                ApplyToTab(tab, e);
            }

            foreach (Graphics.Objects.GUserObject userObject in document.Items.Where(x => x is Graphics.Objects.GUserObject))
            {
                foreach (Graphics.Objects.GTab tab in userObject.Children.Where(x => x is Graphics.Objects.GTab))
                {
                    ApplyToTab(tab, e);
                }
            }
        }
        private static void ApplyToTab(object c, bool e)
        {
            var selector = (System.Windows.Controls.Primitives.Selector)((Graphics.Objects.GTab)c).m_oTab;
            // The chain goes from the selected TabItem to its ScrollViewer, then the
            // GTabRuntimeView, then its GDocument. Any missing link ends the call silently, so
            // only the selected page of each tab is processed.
            if (selector.SelectedItem == null || !(selector.SelectedItem is System.Windows.Controls.TabItem tabItem))
            {
                return;
            }

            if (!(tabItem.Content is System.Windows.Controls.ScrollViewer scrollViewer))
            {
                return;
            }

            var oSelectedRV = scrollViewer.Content as Graphics.GTabRuntimeView;
            if ((object)oSelectedRV == null)
            {
                return;
            }

            var context = new DocumentContext2();
            context.document = oSelectedRV.Document as Graphics.GDocument;
            if (context.document == null)
            {
                return;
            }

            if (e)
            {
                // A view with no parent is marked open-pending before its document subscribes.
                if (oSelectedRV.GetParent() == null)
                {
                    oSelectedRV.SetOpenPending();
                }

                ((Editors.AbstractDocument)context.document).Subscribe(LELvm6oNASG, true);

                // Parentless views are wired at once. Views that already have a parent defer the
                // work to an open action keyed by the document's FullName, which later runs
                // context.OpenDocument.
                if (oSelectedRV.GetParent() == null)
                {
                    var oCorrecteObjects = context.document.Items.Where(x => x is Graphics.Objects.MultiTagViewer).ToList();

                    foreach (var mTVchild in oCorrecteObjects)
                    {
                        ((GEngine)LELvm6oNASG).HookUpdateMTVDynamic(mTVchild as Graphics.Objects.MultiTagViewer);
                    }

                    context.document.SubscribeObjects(LELvm6oNASG, true);
                }
                else
                {
                    WPFHelpers.Utils.GEngineHelper.AddOnOpenActionToExecute(((Editors.AbstractDocument)context.document).FullName, new Action(context.OpenDocument));
                }
            }
            else
            {
                // When closing, each GViewElement directly in the document gets
                // GRuntimeView_OnClose.
                foreach (var y in context.document.Items)
                {
                    if (y is Graphics.GViewElement viewElement)
                    {
                        viewElement.GRuntimeView_OnClose();
                    }
                }
            }

            // Recursion into the nested document happens in both modes, after this document has
            // been handled.
            ApplyToDocumentObjects(context.document, e);
        }
        public void CloseRuntimeView(Graphics.GRuntimeView gRuntimeView)
        {
            // Null is ignored, so the element overload can pass on a failed search without
            // checking.
            if ((object)gRuntimeView == null) { return; }

            gRuntimeView.Close();

            // The information entry carries the document name, local machine name, local IP
            // address and remote port.
            RuntimeLogger.Log(LogLevel.MessageSeverity.Information, RuntimeSource.ScadaRuntimeEngine, string.Format(StringTable.GraphicsManager_ScreenClosed, gRuntimeView.Document.Name, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, ConfigSuite.RuntimeConfiguration.Program.RemotePort));
        }
        public void CloseRuntimeView(Graphics.GViewElement gViewElement)
        {
            Graphics.GRuntimeView m_oGRuntimeView = null;
            foreach (Graphics.GRuntimeView runtimeView in loadedViews)
            {
                var document = runtimeView.Document as Graphics.GDocument;
                if (document == null)
                {
                    continue;
                }

                // Only the first GViewElement of each document is compared, by reference. If no
                // view matches, m_oGRuntimeView stays null and nothing is closed.
                var viewElement = document.Items.FirstOrDefault(x => x is Graphics.GViewElement) as Graphics.GViewElement;
                if ((object)viewElement != null && (object)viewElement == (object)gViewElement)
                {
                    m_oGRuntimeView = runtimeView;
                    break;
                }
            }

            CloseRuntimeView(m_oGRuntimeView);
        }
    }
}
