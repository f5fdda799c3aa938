using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;

namespace AvalonDock
{
    /// <summary>
    /// The members of the docking host that its two pieces (DockingManager.cs, DockingManager.Documents.cs) use and that no file
    /// declares: the active content and active document, the lists of dockable contents and documents, the main
    /// document pane, the fields behind the events, Hide and Dispose.
    /// </summary>
    public partial class DockingManager
    {
        public static readonly DependencyProperty ActiveContentProperty = DependencyProperty.Register("ActiveContent", typeof(ManagedContent),
            typeof(DockingManager), new FrameworkPropertyMetadata(null, ActiveContentPropertyChanged, CoerceContent));

        public static readonly DependencyProperty ActiveDocumentProperty = DependencyProperty.Register("ActiveDocument", typeof(ManagedContent),
            typeof(DockingManager), new FrameworkPropertyMetadata(null));

        private static readonly DependencyPropertyKey dockableContentsPropertyKey = DependencyProperty.RegisterReadOnly("DockableContents",
            typeof(ManagedContentCollection<DockableContent>), typeof(DockingManager), new PropertyMetadata(null));

        public static readonly DependencyProperty DockableContentsProperty = dockableContentsPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey documentsPropertyKey = DependencyProperty.RegisterReadOnly("Documents",
            typeof(ManagedContentCollection<DocumentContent>), typeof(DockingManager), new PropertyMetadata(null));

        public static readonly DependencyProperty DocumentsProperty = documentsPropertyKey.DependencyProperty;

        public static readonly DependencyProperty DocumentsSourceProperty = DependencyProperty.Register("DocumentsSource", typeof(IEnumerable),
            typeof(DockingManager), new FrameworkPropertyMetadata(null,
                (d, e) => ((DockingManager)d).SubscribeDocumentsSource((IEnumerable)e.OldValue, (IEnumerable)e.NewValue)));

        private EventHandler<CancelEventArgs> documentClosing;
        private EventHandler documentClosed;
        private EventHandler documentSelected;
        private PropertyChangedEventHandler propertyChanged;
        private EventHandler activeContentChangedHandler;

        public DockingManager()
        {
            DockableContents = new ManagedContentCollection<DockableContent>();
            Documents = new ManagedContentCollection<DocumentContent>();
            DockableContents.CollectionChanged += OnContentsChanged;
            Documents.CollectionChanged += OnContentsChanged;
            MainDocumentPane = new DocumentPane();
            Content = MainDocumentPane;
        }

        /// <summary>The content that has the focus of the host: a document or a dockable panel.</summary>
        public ManagedContent ActiveContent
        {
            get { return (ManagedContent)GetValue(ActiveContentProperty); }
            set { SetValue(ActiveContentProperty, value); }
        }

        /// <summary>The last activated content that sits in a document pane.</summary>
        public ManagedContent ActiveDocument
        {
            get { return (ManagedContent)GetValue(ActiveDocumentProperty); }
            set { SetValue(ActiveDocumentProperty, value); }
        }

        /// <summary>The pane the documents are shown in.</summary>
        public DocumentPane MainDocumentPane { get; private set; }

        /// <summary>Raised when a document is selected (SelectDocument); the arguments are a BoolEventArgs when a tab was clicked.</summary>
        public event EventHandler OnDocumentSelected
        {
            add { documentSelected = (EventHandler)Delegate.Combine(documentSelected, value); }
            remove { documentSelected = (EventHandler)Delegate.Remove(documentSelected, value); }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(propertyChanged, value); }
            remove { propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(propertyChanged, value); }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void RaiseActiveContentChanged()
        {
            OnPropertyChanged("ActiveContent");
            if (activeContentChangedHandler != null)
                activeContentChangedHandler(this, EventArgs.Empty);
        }

        /// <summary>Documents added to the bound source are shown in the main document pane; removed ones leave it.</summary>
        private void DocumentSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (object item in e.OldItems)
                    if (item is DocumentContent content)
                    {
                        Documents.Remove(content);
                        MainDocumentPane.Items.Remove(content);
                    }
            if (e.NewItems != null)
                foreach (object item in e.NewItems)
                    if (item is DocumentContent content)
                    {
                        if (NeedsDocumentContentMove(content))
                            AddToMainDocumentPane(content);
                        AddDocument(content);
                    }
        }

        /// <summary>Hides a dockable content: it stays in DockableContents with the state Hidden.</summary>
        public void Hide(DockableContent content)
        {
            content.State = DockableContentState.Hidden;
            content.Visibility = Visibility.Collapsed;
            if (ActiveContent == content)
                ActiveContent = null;
            UpdateDockableContent(content);
        }

        public void Dispose()
        {
            DockableContents.CollectionChanged -= OnContentsChanged;
            Documents.CollectionChanged -= OnContentsChanged;
            documentClosing = null;
            documentClosed = null;
            documentSelected = null;
            activeContentChangedHandler = null;
        }
    }
}
