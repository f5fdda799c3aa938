/*
 * Hosts an AlarmView inside a dockable pane and exposes it through the editor interfaces.
 * CreateView builds the view for a document, connects the document's refill event to it and places
 * it in the pane's grid. Nearly every other member forwards to that view. Selection events are
 * raised again with the document's property container as sender. Dispose detaches handlers and
 * releases the view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Editors;

namespace AlarmsEditor.DockableWindows
{
  /// <summary>
  /// Interaction logic for AlarmsDock.xaml
  /// </summary>
  public partial class AlarmsDock : AvalonDock.DockableContent, Editors.IView, Editors.ISelectable, System.IDisposable
  {
    public delegate void GotFocusHandler(AlarmView view);

    private AlarmView m_view;

    private bool disposed;

    /// <summary>
    /// Static, so all AlarmsDock instances share one subscriber list; subscribers receive the inner
    /// view, not the dock.
    /// </summary>
    public static event GotFocusHandler GotFocusEvent;

    public AlarmsDock()
    {
      InitializeComponent();
    }

    public IView CreateView(ADocument oDocument)
    {
      // Members that read m_view throw NullReferenceException before this runs and after Dispose
      // clears it; Document alone returns null instead.
      m_view = new AlarmView(oDocument);
      m_view.SelectDocPropertiesEvent += new AlarmView.SelectDocPropertiesHandler(AlarmsDock_MouseLeftButtonDown);
      // Lets the document ask the view to refill later; the direct call below fills it once now.
      oDocument.FillViewEvent += new ADocument.FillView(m_view.FillView);
      m_view.FillView(oDocument);
      gridAlarms.Children.Add(m_view);

      // Returns the dock itself, so callers hold the dock as the IView.
      return this;
    }

    void AlarmsDock_MouseLeftButtonDown()
    {
      OnSelected();
    }


    private void AlarmsDock_Loaded(object sender, RoutedEventArgs e)
    {
      OnLoaded(this, e);
    }

    public FrameworkElement Container
    {
      get { return m_view.Container; }
    }

    private void DockAlarms_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      if (Selected != null)
      {
        Selected(sender, e);
      }
    }

    public void UpdateData()
    {
      m_view.UpdateData();
    }

    public void UpdateView()
    {
      m_view.UpdateConnectionItems();
    }

    public void MenuCommand(string cmd)
    {
      // For "Save" and "SaveAs", view edits are pushed into the data before the view runs the
      // command, so the saved state includes them. Saved is raised only after the command returns.
      if (cmd == "Save" || cmd == "SaveAs" as string)
      {
        UpdateData();
        m_view.MenuCommand(cmd);
        OnSaved();
      }
      else
        m_view.MenuCommand(cmd);
    }

    public int UndoCount
    {
      get { return m_view.UndoCount; }
    }

    public int RedoCount
    {
      get { return m_view.RedoCount; }
    }

    public IDocument Document
    {
      get
      {
        AlarmView? p = m_view;
        return p == null ? null : p.Document;
      }
      set { m_view.Document = value; }
    }

    public void Undo()
    {
      m_view.Undo();
    }

    public void Redo()
    {
      m_view.Redo();
    }

    public void Highlight(Kernel.Messages.EditorReference reference)
    {
      m_view.Highlight(reference);
    }

    public event System.EventHandler Loaded;

    public void OnLoaded(object sender, System.EventArgs e)
    {
      if (Loaded != null)
      {
        Loaded(sender, e);
      }
    }

    public Kernel.Messages.EditorReference LateHighlight
    {
      get { return m_view.LateHighlight; }
      set { m_view.LateHighlight = value; }
    }

    public event EventHandler Saved;

    public void OnSelected()
    {
      if (Selected != null)
      {
        Selected(getPropertyForDoc(), null);
        // Nested inside the Selected check, so GotFocusEvent fires only when Selected has a
        // subscriber.
        if (GotFocusEvent != null)
        {
          GotFocusEvent(m_view);
        }
      }
    }

    /// <summary>
    /// Unlike the parameterless overload, passes the arguments on to the view and raises no
    /// GotFocusEvent.
    /// </summary>
    public void OnSelected(BoolEventArgs e)
    {
      if (Selected != null)
      {
        Selected(getPropertyForDoc(), null);
      }
      m_view.OnSelected(e);
    }

    public event System.Windows.Input.MouseButtonEventHandler Selected;

    public void OnSelected(object obj)
    {
      if (Selected != null)
      {
        Selected(obj, null);
      }
    }

    public void OnSaved()
    {
      if (Saved != null)
      {
        Saved(this, new EventArgs());
      }
    }

    public Editors.IPropertyContainer getPropertyForDoc()
    {
      return m_view.getPropertyForDoc();
    }

    #region IDisposable Members

    protected override void Dispose(bool disposing)
    {
      // The disposed flag makes repeated calls do nothing; with disposing true, the public Dispose
      // runs before the base Dispose(bool).
      if (!disposed)
      {
        if (disposing)
        {
          Dispose();
        }

        // Release unmanaged resources. If disposing is false, 
        // only the following code is executed.

        base.Dispose(disposing);
        // Note disposing has been done.
        disposed = true;
      }
    }

    #endregion IDisposable Members

    #region IDisposable Members

    public override void Dispose()
    {
      // Handlers are removed before the view is disposed so it no longer calls back into this
      // dock. Setting m_view to null makes a later call skip this block.
      if (m_view != null)
      {
        ((FrameworkElement)m_view).Loaded -= new RoutedEventHandler(AlarmsDock_Loaded);
        m_view.Selected -= new System.Windows.Input.MouseButtonEventHandler(DockAlarms_MouseLeftButtonUp);
        m_view.SelectDocPropertiesEvent -= new AlarmView.SelectDocPropertiesHandler(AlarmsDock_MouseLeftButtonDown);
        m_view.Dispose();
        m_view = null;
      }
      base.Dispose(true);
    }

    #endregion IDisposable Members
  }
}
