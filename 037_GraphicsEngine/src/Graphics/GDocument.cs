// The screen designer (Graphics.dll: GEditor, GDocument, the graphic objects) is not in the code. These are the
// smallest declarations of what GraphicsEngine and the Viewer call, with the behaviour their callers read from them;
// the designer's own work (object layout, scripts, templates) is not written here.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Windows.Media.Imaging;
using Editors;
using Graphics.Objects;
using Graphics.Objects.Properties;
using Kernel.Engine;

namespace Graphics
{
    /// <summary>
    /// The editor of the screens (.gra files under the project's Graphics folder).
    /// </summary>
    public class GEditor : AbstractEditor
    {
        public GEditor() : base(new GDocumentFactory(), new GViewFactory())
        {
        }

        public override string Name => ConfigSuite.Internationalization.StringTable.Main_Graphics_Label;

        public override string Extention => "gra";

        public override string DocDirectory => Kernel.Helpers.Paths.DOC_DIRECTORY_GRAPHICS;

        public override BitmapImage DocumentIcon => null;

        public override System.Uri DocumentIconUri => null;
    }

    public class GDocumentFactory : IDocumentFactory
    {
        IDocument IDocumentFactory.Create()
        {
            return new GDocument();
        }

        public System.Type DocumentType => typeof(GDocument);
    }

    /// <summary>
    /// A screen is shown at run time in a GRuntimeView.
    /// </summary>
    public class GViewFactory : IViewFactory
    {
        public IView Create(ref IDocument doc)
        {
            return new GRuntimeView(doc as GDocument);
        }

        public System.Type ViewType => typeof(GRuntimeView);
    }

    /// <summary>
    /// A screen: its graphic objects and the window settings the runtime reads.
    /// </summary>
    [DataContract(Name = "GDocument", Namespace = "Graphics")]
    public class GDocument : AbstractDocument
    {
        [DataMember(Name = "Items")]
        private ObservableCollection<IGraphicObject> items = new ObservableCollection<IGraphicObject>();

        [DataMember(Name = "WindowStyle")]
        public GraphicsDocProperty.GraphicWindowStyle WindowStyle { get; set; }

        [DataMember(Name = "Cache")]
        private GPropCache cache = new GPropCache();

        [DataMember(Name = "Title")]
        private GPropExpression title = new GPropExpression();

        [DataMember(Name = "SingleWindow")]
        public bool SingleWindow { get; set; }

        [DataMember(Name = "Dialog")]
        public bool Dialog { get; set; }

        public ObservableCollection<IGraphicObject> Items => items ??= new ObservableCollection<IGraphicObject>();

        public GPropCache Cache => cache ??= new GPropCache();

        public GPropExpression Title => title ??= new GPropExpression();

        /// <summary>
        /// The view that shows the screen (a runtime window or a tab/group screen view).
        /// </summary>
        public IRuntimeView Window { get; set; }

        /// <summary>
        /// True while the screen is built for the window cache.
        /// </summary>
        public bool IsCaching { get; set; }

        /// <summary>
        /// The screen tags the screen was opened with ("_default_" for a single tag).
        /// </summary>
        public Dictionary<string, string> InitialScreenTags { get; private set; }

        public void SetInitialScreenTags(Dictionary<string, string> tags)
        {
            InitialScreenTags = tags;
        }

        public void SubscribeObjects(IEngine eng, bool activate)
        {
            foreach (IGraphicObject item in Items)
            {
                item.Subscribe(eng, activate);
            }
        }

        public void SetObjectsInitValues()
        {
            foreach (IGraphicObject item in Items)
            {
                item.SetObjectInitValues();
            }
        }

        // The screen's scripts and templates belong to the designer, which is not in the code.
        public void OnOpenGraphic()
        {
        }

        public void ExecuteTemplatesAllOnTagChanged()
        {
        }

        public void ExecuteTemplatesAllOnWindowOpen()
        {
        }

        public void InitializeCacheFunctions()
        {
        }

        public void PauseCacheFunctions()
        {
        }

        public void QueueDelayedViewerOpenSubscriptions()
        {
        }
    }
}
