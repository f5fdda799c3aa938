/*
 * Hosts a report editing view inside a dockable pane and exposes it through the IView and
 * ISelectable contracts, forwarding most members straight to the view. CreateView builds the view,
 * wires its events to handlers here and places it in the grid, so it must run before members that
 * use the view. Events from the view are re-raised as this pane's own Loaded and Selected events,
 * and a static GotFocusEvent reports the focused view. Dispose detaches those handlers and
 * disposes the view.
 */
using AvalonDock;
using Editors;
using Kernel.Messages;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ReportEditor.DockableWindows
{
    public partial class ReportDock : DockableContent, IView, ISelectable
    {
        /// <summary>
        /// Null until CreateView runs and again after Dispose; most members dereference it without
        /// a check.
        /// </summary>
        private ReportView m_oReportView;

        public delegate void GotFocusHandler(object sender);

        /// <summary>
        /// Static, so one subscription hears from every ReportDock instance.
        /// </summary>
        public static event GotFocusHandler GotFocusEvent;

        public ReportDock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns this pane rather than the inner view, so callers keep working through this
        /// wrapper.
        /// </summary>
        public IView CreateView(ReportDocument oDocument)
        {
            m_oReportView = new ReportView(oDocument);
            m_oReportView.MouseDown += m_oView_MouseDown;
            m_oReportView.Selected += m_oView_Selected;
            m_oReportView.SelectDocPropertiesEvent += m_oReportView_SelectDocPropertiesEvent;

            m_oReportView.Loaded += rv_Loaded;
            gridReport.Children.Add(m_oReportView);
            return this;
        }

        private void rv_Loaded(object sender, EventArgs e)
        {
            // Relays the view's Loaded through OnLoaded with this pane as sender.
            OnLoaded(this, e); //weiterleiten

        }

        private void m_oView_Selected(object sender, MouseButtonEventArgs e)
        {
            if (Selected != null)
                Selected(sender, e);
        }

        private void m_oView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Moves keyboard focus to the pane, then clears the pane's logically focused element.
            Focus();

            FocusManager.SetFocusedElement(this, null);
        }

        #region IView-Implementierung

        public FrameworkElement Container
        {
            get
            {
                if (m_oReportView == null)
                    return null;
                return m_oReportView.Container;
            }
        }

        public void UpdateData()
        {
            Keyboard.Focus(m_oReportView);
        }

        public void MenuCommand(string cmd)
        {
            // A command with an argument arrives as "name argument"; for "ChangeFontSize 12" the
            // split gives two parts, and removing the "ChangeFontSize " prefix passes "12" to the
            // view.
            if (cmd.Split(' ').Length > 1 && cmd.Split(' ')[0] == "ChangeFontFamily")
            {
                m_oReportView.ChangeFontFamily(
                    cmd.Remove(0, "ChangeFontFamily ".Length));
                return;
            }
            if (cmd.Split(' ').Length > 1 && cmd.Split(' ')[0] == "ChangeFontSize")
            {
                m_oReportView.ChangeFontSize(
                    cmd.Remove(0, "ChangeFontSize ".Length));
                return;
            }
            // Any other command containing a space is ignored and not forwarded.
            if (cmd.Split(' ').Length > 1)
                return;

            // The view handles single-word commands first; save commands then also save the
            // document and raise Saved.
            m_oReportView.MenuCommand(cmd);

            if (cmd == "SaveAs")
            {
                Document.SaveAs();
                OnSaved();
                return;
            }
            if (cmd == "Save" || cmd == "SaveAll")
            {
                Document.Save();
                OnSaved();
                return;
            }
        }

        public int UndoCount
        {
            get { return m_oReportView.UndoCount; }
        }

        public int RedoCount
        {
            get { return m_oReportView.RedoCount; }
        }

        public IDocument Document
        {
            get
            {
                if (m_oReportView != null)
                    return m_oReportView.Document as IDocument;
                return null;
            }
            // A value that is not a ReportDocument is assigned to the view as null.
            set { m_oReportView.Document = value as ReportDocument; }
        }

        public event MouseButtonEventHandler Selected;

        public void Undo()
        {
            m_oReportView.Undo();
        }

        public void Redo()
        {
            m_oReportView.Redo();
        }

        public event EventHandler Loaded;

        public void OnLoaded(object sender, EventArgs e)
        {
            if (Loaded != null)
                Loaded(sender, e);

            // Runs after Loaded subscribers so they see the view before the pending focus target
            // is applied.
            var oView = (Container as ReportView);

            if (oView.ObjToFocus != null)
            {
                oView.setFocus();
                // Cleared so a later Loaded does not move focus to the same object again.
                oView.ObjToFocus = null;
            }
        }

        public Kernel.Messages.EditorReference LateHighlight
        {
            get { return m_oReportView.LateHighlight; }
            set { m_oReportView.LateHighlight = value; }
        }

        public void Highlight(EditorReference reference)
        {
            m_oReportView.Highlight(reference);
        }

        public event EventHandler Saved;

        public void OnSelected()
        {
            if (Selected == null || m_oReportView == null)
                return;
            // The document's property container is passed as the sender, and the mouse arguments
            // are null.
            Selected(getPropertyForDoc(), null);
            if (GotFocusEvent != null)
                GotFocusEvent(m_oReportView);

        }

        /// <summary>
        /// The argument is ignored; behaves like the parameterless overload.
        /// </summary>
        public void OnSelected(BoolEventArgs e)
        {
            OnSelected();
        }

        public void OnSaved()
        {
            if (Saved != null)
                Saved(this, new EventArgs());
        }
        public IPropertyContainer getPropertyForDoc()
        {
            return m_oReportView.getPropertyForDoc();
        }

        public void m_oReportView_SelectDocPropertiesEvent()
        {
            OnSelected();
        }
        #endregion

        private bool m_disposed = false;

        protected override void Dispose(bool disposing)
        {
            // Guards against running teardown twice.
            if (this.m_disposed)
                return;
            if (disposing)
            {
                this.Dispose();
            }
            base.Dispose(disposing);
            this.m_disposed = true;
        }

        public override void Dispose()
        {
            if (this.m_oReportView != null)
            {
                // Detaching every handler added in CreateView keeps the view from calling back
                // into this pane.
                m_oReportView.Loaded -= rv_Loaded;
                m_oReportView.Selected -= m_oView_Selected;
                m_oReportView.MouseDown -= m_oView_MouseDown;
                m_oReportView.SelectDocPropertiesEvent -= m_oReportView_SelectDocPropertiesEvent;
                m_oReportView.Dispose();

                m_oReportView = null;
            }
            base.Dispose(true);
        }
    }
}
