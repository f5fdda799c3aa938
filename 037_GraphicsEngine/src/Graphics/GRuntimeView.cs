// The screen designer (Graphics.dll) is not in the code: the runtime views as GraphicsEngine and the Viewer call them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Editors;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;
using Kernel.Messages;

namespace Graphics
{
    /// <summary>
    /// What a window or a tab showing a screen tells the engine: cached, and the wait adorner shown while it opens.
    /// </summary>
    public interface IRuntimeView
    {
        bool IsCached { get; set; }

        bool IsAdornerVisible { get; set; }
    }

    /// <summary>
    /// The runtime window of a screen; it is its own data context (scripts read the view from Window.DataContext).
    /// </summary>
    public class GRuntimeView : Window, IView, IRuntimeView, IGWindow
    {
        public GRuntimeView(GDocument document)
        {
            Document = document;
            if (document != null)
            {
                document.Window = this;
            }
            DataContext = this;
        }

        public IDocument Document { get; private set; }

        public bool IsCached { get; set; }

        public bool IsAdornerVisible { get; set; }

        public bool HasAccessTaskBar { get; set; }

        /// <summary>
        /// True once a close of the window is under way (not cancelled).
        /// </summary>
        public bool IsClosing { get; private set; }

        /// <summary>
        /// The group screens opened in this window, in opening order.
        /// </summary>
        public List<GGroupScreen> lOpenedScreens;

        /// <summary>
        /// Shows the window, modal for a dialog screen.
        /// </summary>
        public void ShowWindow()
        {
            if (Document is GDocument document && document.Dialog)
            {
                ShowDialog();
            }
            else
            {
                Show();
            }
        }

        /// <summary>
        /// A cached window taken up again is owned by the view that opens it.
        /// </summary>
        public void InitializeCacheFunctions(GRuntimeView owner)
        {
            if (owner != null && owner != this)
            {
                Owner = owner;
            }
        }

        public void CenterWindowOnOwner(double top, double left, double width, double height)
        {
            Top = top + (height - ActualHeight) / 2;
            Left = left + (width - ActualWidth) / 2;
        }

        // The window settings and screen tag references belong to the designer, which is not in the code.
        public void SetWindowInitValues()
        {
        }

        public void UpdateScreenTagReference()
        {
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            IsClosing = !e.Cancel;
        }

        public FrameworkElement Container => this;

        public int UndoCount => 0;

        public int RedoCount => 0;

        public event EventHandler Saved;

        public void UpdateData()
        {
        }

        public void MenuCommand(string cmd)
        {
        }

        public void Undo()
        {
        }

        public void Redo()
        {
        }

        public void Highlight(EditorReference reference)
        {
        }

        public void Dispose()
        {
            Document?.Dispose();
        }
    }

    /// <summary>
    /// A screen shown inside another one: a page of a tab (GTab) or the content of a group screen.
    /// </summary>
    public class GTabRuntimeView : UserControl, IView, IRuntimeView
    {
        private bool openPending;

        public GTabRuntimeView(GDocument document, TabControl tabControl, bool isSelected)
        {
            Document = document;
            if (document != null)
            {
                document.Window = this;
            }
            Loaded += OnLoaded;
        }

        public IDocument Document { get; private set; }

        public bool IsCached { get; set; }

        public bool IsAdornerVisible { get; set; }

        public TabItem TabItem { get; set; }

        public DependencyObject GetParent()
        {
            return Parent;
        }

        /// <summary>
        /// A view not yet placed in a parent runs the screen's open when it is loaded.
        /// </summary>
        public void SetOpenPending()
        {
            openPending = true;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (openPending && Document is GDocument document)
            {
                openPending = false;
                document.OnOpenGraphic();
            }
        }

        public void ExecuteTemplatesTagChanged()
        {
            (Document as GDocument)?.ExecuteTemplatesAllOnTagChanged();
        }

        public FrameworkElement Container => this;

        public int UndoCount => 0;

        public int RedoCount => 0;

        public event EventHandler Saved;

        public void UpdateData()
        {
        }

        public void MenuCommand(string cmd)
        {
        }

        public void Undo()
        {
        }

        public void Redo()
        {
        }

        public void Highlight(EditorReference reference)
        {
        }

        public void Dispose()
        {
            Loaded -= OnLoaded;
            Document?.Dispose();
        }
    }
}
