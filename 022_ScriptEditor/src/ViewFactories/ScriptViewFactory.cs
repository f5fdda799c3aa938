using System;
using Editors;
using ScriptEditor;
using ScriptEditor.DockableWindows;

namespace ViewFactories
{
    /// <summary>
    /// Creates the view of a service script: a ScriptDock holding the SView of the document (as the other editors'
    /// view factories do).
    /// </summary>
    internal class ScriptViewFactory : IViewFactory
    {
        public IView Create(ref IDocument document)
        {
            ScriptDock dock = new ScriptDock();
            // A document that is not an SDocument reaches CreateView as null.
            dock.CreateView(document as SDocument);
            return dock;
        }

        public Type ViewType
        {
            get { return typeof(ScriptDock); }
        }
    }
}
