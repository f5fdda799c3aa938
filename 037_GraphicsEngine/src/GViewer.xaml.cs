/*
 * Opens graphic files as runtime views and keeps them wired to an engine. Open loads a chosen file
 * into a document, subscribes the document and its objects to the engine, hooks each
 * MultiTagViewer item, records the view and shows it. Reload undoes and repeats that wiring for
 * every recorded view. Closing this window closes all recorded views.
 */
using ConfigSuite.Internationalization;
using Graphics;
using Kernel.Engine;
using Kernel.Exceptions;
using Kernel.Helpers;
using Editors;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows;
using WPFHelpers;
using Objects = Graphics.Objects;

namespace GraphicsEngine;

public partial class GViewer : Window
{
    private IEngine engine;
    private IList<GRuntimeView> gRuntimeViews;

    public GViewer(IEngine eng)
    {
        InitializeComponent();
        gRuntimeViews = new List<GRuntimeView>();
        ConfigurationHelper.SetWindowImage(this, "Suite");
        Closing += new CancelEventHandler(OnClosing);
        Closed += new EventHandler(OnClose);
        engine = eng;
    }

    private void OnClose(Object? c, EventArgs e)
    { }

    private void OnClosing(object? c, CancelEventArgs e)
    {
        using IEnumerator<GRuntimeView> l = gRuntimeViews.GetEnumerator();
        while (l.MoveNext())
            l.Current.Close();
    }

    public void Reload()
    {
        using IEnumerator<GRuntimeView> l = gRuntimeViews.GetEnumerator();
        while (l.MoveNext())
        {
            IView view = l.Current;
            ((GDocument)view.Document).SubscribeObjects(engine, false);
            foreach (var o in ((GDocument)view.Document).Items.Where(oGObject => oGObject is Objects.MultiTagViewer).ToList())
                ((GEngine)engine).UnhookUpdateMTVDynamic(o as Objects.MultiTagViewer);
            view.Document.Subscribe(engine, false);
            view.Document.Subscribe(engine, true);
            ((GDocument)view.Document).OnOpenGraphic();
            foreach (var o in ((GDocument)view.Document).Items.Where(oGObject => oGObject is Objects.MultiTagViewer).ToList())
                ((GEngine)engine).HookUpdateMTVDynamic(o as Objects.MultiTagViewer);
            ((GDocument)view.Document).SubscribeObjects(engine, true);
        }
    }

    private void Open(object sender, RoutedEventArgs e)
    {
        // An InsufficientPrivilegeException from any step ends the open without a message. The
        // view is recorded only if every step before adding it succeeds.
        try
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = StringTable.GViewer_Open_Filter + "| *.gra";
            fileDialog.InitialDirectory = Paths.GraphicsPath;
            // ShowDialog returns a nullable bool, so both a cancel (false) and null stop here.
            if (fileDialog.ShowDialog(this) != true)
                return;

            var doc = new GEditor().CreateDocument(fileDialog.FileName) as GDocument;
            GRuntimeView view = new GRuntimeView(doc);
            view.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            doc.Subscribe(engine, true);
            doc.OnOpenGraphic();

            foreach (var o in doc.Items.Where(oGObject => oGObject is Objects.MultiTagViewer).ToList())
                ((GEngine)engine).HookUpdateMTVDynamic(o as Objects.MultiTagViewer);

            doc.SubscribeObjects(engine, true);
            gRuntimeViews.Add(view);

            // The view is already in the list, so Reload and closing reach it even while it is
            // shown modally.
            if (doc.Dialog)
                view.ShowDialog();
            else
                view.Show();
        }
        catch (InsufficientPrivilegeException) { }
    }
}
