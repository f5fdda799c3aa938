/*
 * Hosts the runtime graphics viewer window. Opening a .gra file builds a GDocument through
 * GEditor, wraps it in a GRuntimeView, records that view, and wires the document and its
 * MultiTagViewer objects to the engine. Reload later redoes that wiring for every recorded view,
 * and closing this window closes them all. The engine given to the constructor must also be a
 * GEngine, because the hook calls cast it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using WPFHelpers;

namespace GraphicsEngine
{
    /// <summary>
    /// Lógica de interacción para GViewer.xaml
    /// </summary>
    public partial class GViewer : Window
    {
        private Kernel.Engine.IEngine _engine;
        /// <summary>
        /// Every runtime view opened from this window. Views are added but never removed here, so
        /// Closing and Reload also reach views the user has already closed.
        /// </summary>
        private IList<Graphics.GRuntimeView> _views;
        public GViewer(Kernel.Engine.IEngine eng)
        {
            InitializeComponent();
            _engine = eng;
            _views = new List<Graphics.GRuntimeView>();
            Closing += new CancelEventHandler(GViewer_Closing);
            Closed += GViewer_Closed;
            ConfigurationHelper.SetWindowImage(this, "Suite");
        }

        private void GViewer_Closed(object sender, EventArgs e)
        {
        }

        private void GViewer_Closing(object sender, CancelEventArgs e)
        {
            foreach (Graphics.GRuntimeView view in _views)
                view.Close();
        }

        public void Reload()
        {
            // Each view is first unwound in the reverse of the order OpenFile_Click uses, with
            // false for the flags. The same sequence is then repeated with true, so every document
            // is bound to the engine again.
            foreach (Editors.IView view in _views)
            {
                ((Graphics.GDocument)view.Document).SubscribeObjects(_engine, false);
                foreach (Graphics.Objects.IGraphicObject oGObject in ((Graphics.GDocument)view.Document).Items.Where(oGObject => oGObject is Graphics.Objects.MultiTagViewer).ToList())
                {
                    ((GEngine)_engine).UnhookUpdateMTVDynamic(oGObject as Graphics.Objects.MultiTagViewer);
                }
                view.Document.Subscribe(_engine, false);
                view.Document.Subscribe(_engine, true);
                ((Graphics.GDocument)view.Document).OnOpenGraphic();
                foreach (Graphics.Objects.IGraphicObject oGObject in ((Graphics.GDocument)view.Document).Items.Where(oGObject => oGObject is Graphics.Objects.MultiTagViewer).ToList())
                {
                    ((GEngine)_engine).HookUpdateMTVDynamic(oGObject as Graphics.Objects.MultiTagViewer);
                }
                ((Graphics.GDocument)view.Document).SubscribeObjects(_engine, true);
            }
        }

        private void OpenFile_Click(object sender, RoutedEventArgs e)
        {
            // An InsufficientPrivilegeException thrown anywhere in this block is swallowed, so the
            // open just stops with no message. A view already added to _views stays there.
            try
            {
                Graphics.GDocument document;
                Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
                fileDialog.InitialDirectory = Kernel.Helpers.Paths.GraphicsPath;
                fileDialog.Filter = ConfigSuite.Internationalization.StringTable.GViewer_Open_Filter + "| *.gra";
                fileDialog.ShowDialog(this);
                // The dialog's result is ignored, and a cancelled dialog leaves FileName empty, so
                // this test is what stops a cancelled open.
                if (!fileDialog.FileName.Equals(""))
                {
                    document = (new Graphics.GEditor().CreateDocument(fileDialog.FileName) as Graphics.GDocument);
                    // CreateDocument's result is cast with as, so any other document type gives
                    // null and nothing opens.
                    if (document!= null)
                    {
                        Graphics.GRuntimeView view = new Graphics.GRuntimeView(document);
                        view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        _views.Add(view);
                        document.Subscribe(_engine, true);
                        document.OnOpenGraphic();
                        foreach (Graphics.Objects.IGraphicObject oGObject in document.Items.Where(oGObject => oGObject is Graphics.Objects.MultiTagViewer).ToList())
                        {
                            ((GEngine)_engine).HookUpdateMTVDynamic(oGObject as Graphics.Objects.MultiTagViewer);
                        }
                        document.SubscribeObjects(_engine, true);

                        // A document marked Dialog is shown modally, which blocks this handler
                        // until that view closes. Otherwise the view opens modeless beside the
                        // viewer.
                        if (!document.Dialog)
                        {
                            view.Show();
                        }
                        else
                        {
                            view.ShowDialog();
                        }
                    }
                }
            }
            catch (Kernel.Exceptions.InsufficientPrivilegeException)
            {
            }
        }
    }
}
