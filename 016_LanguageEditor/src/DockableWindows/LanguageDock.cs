/*
 * Hosts one LanguageView inside a dockable pane and passes the editor interfaces through to it.
 * CreateView builds the view from a LanguageDocument, adds it to gridLanguage and returns this
 * dock as the IView. Document access, undo and redo, highlighting, focus and menu commands all go
 * to that view, so CreateView must run before them. Selection is reported through a Selected event
 * whose handler list is swapped atomically. Dispose releases the view before the base content.
 */
#pragma warning disable 1591


namespace LanguageEditor.DockableWindows
{
    
    public partial class LanguageDock : AvalonDock.DockableContent, Editors.IView, Editors.ISelectable, System.IDisposable, System.Windows.Markup.IComponentConnector
    {
        
        /// <summary>
        /// Set by CreateView and cleared by Dispose; every member that passes calls through reads
        /// it.
        /// </summary>
        private LanguageView languageView;
        
        private System.Windows.Input.MouseButtonEventHandler selectedHandler;
        
        private bool disposed;
        
        public LanguageDock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call replaces the field with a new view and adds another child to gridLanguage; the
        /// value returned is this dock, not the inner view.
        /// </summary>
        public Editors.IView CreateView(LanguageDocument oDocument)
        {
            languageView = new LanguageView(oDocument);
            gridLanguage.Children.Add(languageView);
            return this;
        }
        
        /// <summary>
        /// Does nothing when no view exists, that is before CreateView or after Dispose.
        /// </summary>
        public void UpdateLanguageDictionary(string key)
        {
            if (languageView != null)
            {
                languageView.UpdateLanguageDictionary(key);
            }
        }

        public System.Windows.FrameworkElement Container
        {
            get
            {
                return languageView.Container;
            }
        }

        public Editors.IDocument Document
        {
            get
            {
                // Reading the field into a local once means the null check and the access use the
                // same reference, so this returns null before CreateView or after Dispose.
                LanguageView tmp = languageView;
                if ((tmp == null))
                {
                    return null;
                }
                return tmp.Document;
            }
            set
            {
                languageView.Document = value;
            }
        }
        
        public void UpdateData()
        {
            // Only moves keyboard focus to the inner view; no data is copied here.
            System.Windows.Input.Keyboard.Focus(languageView);
        }
        
        public void MenuCommand(string cmd)
        {
            // The view handles every command, and only the exact, case-sensitive names Save,
            // SaveAs and SaveAll also raise Saved.
            languageView.MenuCommand(cmd);
            // Saved is raised once the view has written the document.
            if (Saved != null && (cmd == "Save" || cmd == "SaveAs" || cmd == "SaveAll"))
                Saved(this, new System.EventArgs());
        }
        
        public int UndoCount
        {
            get
            {
                return languageView.UndoCount;
            }
        }
        
        public int RedoCount
        {
            get
            {
                return languageView.RedoCount;
            }
        }
        
        public void Undo()
        {
            languageView.Undo();
        }
        
        public void Redo()
        {
            languageView.Redo();
        }
        
        public void Highlight(Kernel.Messages.EditorReference reference)
        {
            languageView.Highlight(reference);
        }
        
        /// <summary>
        /// Raised by MenuCommand once the view has written the document.
        /// </summary>
        public event System.EventHandler Saved;
        
        public Kernel.Messages.EditorReference LateHighlight
        {
            set
            {
                languageView.LateHighlight = value;
            }
            get
            {
                return languageView.LateHighlight;
            }
        }
        
        public void OnSelected()
        {
            // Subscribers get the document's property container as sender and null event args, so
            // handlers must not read the args.
            if ((selectedHandler != null))
            {
                selectedHandler(getPropertyForDoc(), null);
            }
        }
        
        /// <summary>
        /// The BoolEventArgs value is ignored, so both overloads behave the same.
        /// </summary>
        public void OnSelected(Editors.BoolEventArgs e)
        {
            OnSelected();
        }
        
        public Editors.IPropertyContainer getPropertyForDoc()
        {
            return languageView.getPropertyForDoc();
        }
        
        public event System.Windows.Input.MouseButtonEventHandler Selected
        {
            add
            {
                System.Windows.Input.MouseButtonEventHandler tmp;
                System.Windows.Input.MouseButtonEventHandler tmp3 = selectedHandler;
                System.Windows.Input.MouseButtonEventHandler tmp2;
                // Lock-free subscribe: combine the new handler with the last list seen and publish
                // it only if no other thread replaced the list meanwhile, otherwise retry with the
                // list CompareExchange returned.
                do
                {
                    tmp = tmp3;
                    tmp2 = ((System.Windows.Input.MouseButtonEventHandler)(System.Delegate.Combine(tmp, value)));
                    tmp3 = System.Threading.Interlocked.CompareExchange(ref selectedHandler, tmp2, tmp);
                }
                while ((tmp3 != tmp));
            }
            remove
            {
                System.Windows.Input.MouseButtonEventHandler tmp;
                System.Windows.Input.MouseButtonEventHandler tmp3 = selectedHandler;
                System.Windows.Input.MouseButtonEventHandler tmp2;
                // Same retry loop as add, using Delegate.Remove; removing a handler that is not in
                // the list leaves the list unchanged.
                do
                {
                    tmp = tmp3;
                    tmp2 = ((System.Windows.Input.MouseButtonEventHandler)(System.Delegate.Remove(tmp, value)));
                    tmp3 = System.Threading.Interlocked.CompareExchange(ref selectedHandler, tmp2, tmp);
                }
                while ((tmp3 != tmp));
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeat calls return early.
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                // On explicit disposal the public Dispose releases the view first.
                this.Dispose();
            }
            base.Dispose(disposing);
            disposed = true;
        }
        
        public override void Dispose()
        {
            // Nulling the field after disposing makes a second call skip the view, and
            // UpdateLanguageDictionary and the Document getter then see no view.
            if ((languageView != null))
            {
                languageView.Dispose();
                languageView = null;
            }
            base.Dispose(true);
        }
    }
}

#pragma warning restore 1591
