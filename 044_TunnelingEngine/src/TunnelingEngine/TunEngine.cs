using System;
using System.Collections.Generic;
using System.IO;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using TunnelingEditor;

namespace TunnelingEngine
{
    /// <summary>
    /// The "Tunneling" engine: it loads the tunneling documents and links tag expressions inside this runtime.
    /// Each row of a document becomes a TunEngItem; the row's expressions are subscribed to this engine, and a
    /// change event is handed to the item, which copies the value to the tags of the other side. The Enable
    /// expression of a document switches all its rows on or off.
    /// </summary>
    public class TunEngine : AbstractEngine
    {
        private static readonly LogicalFactory s_factory = new LogicalFactory();

        private readonly TunEditor _editor;
        /// <summary>Rows of every document; an event's Id is the index of its row here.</summary>
        private readonly List<TunEngItem> _items = new List<TunEngItem>();
        private readonly Dictionary<TunDocument, List<TunEngItem>> _documents =
            new Dictionary<TunDocument, List<TunEngItem>>(new TunDocumentEqualityComparer());
        private readonly List<ILogicalCompiler> _compilers = new List<ILogicalCompiler>();

        public TunEngine()
        {
            _editor = new TunEditor();
            // Only the documents themselves: the libraries compiled into the same folder do not reload the engine.
            m_sWatchedExtension = "*." + _editor.Extention;
        }

        public override string EngineName => "Tunneling";

        protected override string WatchedDirectory => _editor.DocDirectory;

        protected override void Starting()
        {
            base.Starting();

            IList<IDocument> documents = _editor.LoadAllDocuments();
            foreach (IDocument document in documents)
            {
                TunDocument doc = document as TunDocument;
                if (doc == null)
                    continue;

                try
                {
                    LoadDocument(doc);
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tunneling,
                        string.Format(StringTable.TunEngine_CannotLoadTunDocument, doc.FullName), ex);
                }
            }
        }

        /// <summary>
        /// Compiles the document's expressions, creates its rows, subscribes them and runs the load action of the
        /// rows when the document is enabled.
        /// </summary>
        private void LoadDocument(TunDocument doc)
        {
            // BuildDll generates the row expressions and writes the document's library; it is then loaded here.
            doc.BuildDll(true);

            ILogicalCompiler compiler = s_factory.CreateCompiler(true);
            compiler.Name = Paths.ReturnCompiledGroupName(doc.Name, _editor.DocDirectory);
            compiler.Path = doc.Folder;
            if (doc.EnableLogic != null)
                compiler.Units.Add(doc.EnableLogic);

            List<TunItem> rows = new List<TunItem>();
            foreach (TunItem item in doc.InternalItems)
            {
                if (item.IsBlankItem || item.HasError || item.Direction == TunDirection.None)
                    continue;
                if (item.TagExpressionLeft == null || item.TagExpressionRight == null)
                    continue;

                if (item.Direction == TunDirection.FromTo || item.Direction == TunDirection.Both)
                    compiler.Units.Add(item.TagExpressionLeft);
                if (item.Direction == TunDirection.ToFrom || item.Direction == TunDirection.Both)
                    compiler.Units.Add(item.TagExpressionRight);
                rows.Add(item);
            }

            // The library was just rewritten: drop a copy loaded before a reload.
            LogicalCompiler.RemoveAssemblyFromCache(compiler.CompilerFile);
            if (!compiler.Load())
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tunneling,
                    string.Format(StringTable.TunEngine_CannotLoadTunDocument, doc.FullName));
                compiler.Dispose();
                return;
            }
            _compilers.Add(compiler);

            bool enabled = IsDocumentEnabled(doc);
            List<TunEngItem> docItems = new List<TunEngItem>();
            foreach (TunItem item in rows)
            {
                TunEngItem engItem = new TunEngItem(item, this);
                engItem.IsEnabled = enabled;
                int id = _items.Count;
                _items.Add(engItem);
                docItems.Add(engItem);

                if (item.Direction == TunDirection.FromTo || item.Direction == TunDirection.Both)
                    SubscribeExpression(engItem.TagExpressionLeft, id, true);
                if (item.Direction == TunDirection.ToFrom || item.Direction == TunDirection.Both)
                    SubscribeExpression(engItem.TagExpressionRight, id, true);
            }
            _documents[doc] = docItems;

            // The Enable expression raises its events with the document as Info.
            if (doc.EnableLogic != null)
                doc.EnableLogic.Subscribe(this, doc, -1, true);

            if (enabled)
            {
                foreach (TunEngItem engItem in docItems)
                    engItem.DoLoadAction();
            }
        }

        /// <summary>
        /// Subscribes the expression with itself as the event Info (what TunEngItem.ProcessEvent compares) and
        /// executes it once, which registers its tags.
        /// </summary>
        private void SubscribeExpression(ILogicalExpr expr, int id, bool activate)
        {
            if (expr == null)
                return;
            expr.Subscribe(this, expr, id, activate);
            if (activate)
                expr.Execute(null);
        }

        private static bool IsDocumentEnabled(TunDocument doc)
        {
            if (doc.EnableLogic == null)
                return true;
            return doc.EnableLogic.Execute<bool>(null);
        }

        /// <summary>
        /// A change of a document's Enable expression switches its rows on or off; a row expression's change goes
        /// to its row.
        /// </summary>
        public override void OnEvent(IEvent ev)
        {
            TunDocument doc = ev.Info as TunDocument;
            if (doc != null)
            {
                EnableChanged(doc);
                return;
            }

            if (ev.Id >= 0 && ev.Id < _items.Count)
                _items[ev.Id].ProcessEvent(ev);
        }

        private void EnableChanged(TunDocument doc)
        {
            List<TunEngItem> docItems;
            if (!_documents.TryGetValue(doc, out docItems))
                return;

            bool enabled = IsDocumentEnabled(doc);
            bool wasEnabled = docItems.Count > 0 && docItems[0].IsEnabled;
            foreach (TunEngItem engItem in docItems)
                engItem.IsEnabled = enabled;

            if (docItems.Count == 0 || enabled == wasEnabled)
                return;

            if (enabled)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Tunneling,
                    string.Format(StringTable.TunEngine_GroupActivated, doc.FullName));
                foreach (TunEngItem engItem in docItems)
                    engItem.DoLoadAction();
            }
            else
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Tunneling,
                    string.Format(StringTable.TunEngine_GroupDeactivated, doc.FullName));
            }
        }

        protected override void Stopping()
        {
            for (int id = 0; id < _items.Count; id++)
            {
                SubscribeExpression(_items[id].TagExpressionLeft, id, false);
                SubscribeExpression(_items[id].TagExpressionRight, id, false);
                _items[id].IsEnabled = false;
            }
            _items.Clear();

            foreach (TunDocument doc in _documents.Keys)
            {
                if (doc.EnableLogic != null)
                    doc.EnableLogic.Subscribe(this, doc, -1, false);
                doc.Dispose();
            }
            _documents.Clear();

            foreach (ILogicalCompiler compiler in _compilers)
            {
                compiler.Unload();
                compiler.Dispose();
            }
            _compilers.Clear();

            base.Stopping();
        }
    }
}
