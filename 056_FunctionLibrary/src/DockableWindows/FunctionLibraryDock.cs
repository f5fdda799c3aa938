/*
 * Hosts a function library editor view inside an AvalonDock pane and passes the editor interface
 * (undo/redo, highlighting, saving, selection) straight through to that inner view. CreateView
 * builds the view and wires its selection events. Those events come back out through the pane's
 * Selected event, with the static GotFocusEvent shared by every pane. MenuCommand saves the caret
 * position, runs the command, then restores focus and caret if this document is still the active
 * view. Dispose unhooks the view's events and disposes it.
 */
#pragma warning disable CS1591
#pragma warning disable CS1573 

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Kernel;
using WPFHelpers;
using Kernel.Messages;
using Editors;

namespace FunctionLibrary.DockableWindows
{
  public partial class FunctionLibraryDock : AvalonDock.DockableContent, IView, ISelectable, IDisposable
  {
    /// <summary>
    /// Set in CreateView and cleared in Dispose. Every member except the Document getter uses it
    /// without a null check, so CreateView must run first.
    /// </summary>
    private FunctionLibraryView uscFunctionLibrary;
    private bool m_iIsDisposed;

    #region Constructor
    public FunctionLibraryDock()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Returns this pane itself as the IView, once the inner view for the document has been built,
    /// subscribed to and added to the grid.
    /// </summary>
    public IView CreateView(FunctionLibraryDocument oDocument)
    {
      uscFunctionLibrary = new FunctionLibraryView(oDocument);
      uscFunctionLibrary.Selected += new MouseButtonEventHandler(uscFunctionLibrary_Selected);
      uscFunctionLibrary.SelectDocPropertiesEvent += new FunctionLibraryView.SelectDocPropertiesHandler(OnSelectDocProperties);
      gridFuncLib.Children.Add(uscFunctionLibrary);

      return this;
    }

    void OnSelectDocProperties()
    {
      OnSelected();
    }

    /// <summary>
    /// Re-raises the view's mouse selection with the view's own sender and arguments. Nothing
    /// happens when no one is subscribed.
    /// </summary>
    void uscFunctionLibrary_Selected(object s, MouseButtonEventArgs ev)
    {
      if (this.Selected != null)
        Selected(s, ev);
    }
    #endregion

    #region IView Members
    public System.Windows.FrameworkElement Container
    {
      get { return this; }
    }
    public void UpdateData()
    {
      uscFunctionLibrary.UpdateData();
    }

    /// <summary>
    /// The caret offset is read before the command runs so it can be put back afterwards. Save and
    /// SaveAs push the editor contents through UpdateData first, so the saved document holds the
    /// current text.
    /// </summary>
    public void MenuCommand(string cmd)
    {
      int offset = uscFunctionLibrary.textEditor.CaretOffset;
      if (cmd == "Save")
      {
        UpdateData();
        uscFunctionLibrary.MenuCommand(cmd);
      }
      else if (cmd == "SaveAs")
      {
        UpdateData();
        uscFunctionLibrary.MenuCommand(cmd);
      }
      else
      {
        uscFunctionLibrary.MenuCommand(cmd);
      }
      // This needs to be at the end in case we had to create a new document!
      string sViewKey = WPFHelper.GetActiveView();
      // Focus is only taken back when the active view key equals this document's name, so a
      // command that made another view active leaves focus there.
      if (sViewKey == uscFunctionLibrary.Document.Name)
      {
        SetFunctionLibraryFocusToTextArea(offset);
      }
    }

    public void SetFunctionLibraryFocusToTextArea(int offset)
    {
      uscFunctionLibrary.textEditor.TextArea.Focus();
      // The offset is restored only if it still fits the text. With the caret at 120 and the text
      // cut to 80 characters, the caret stays wherever the editor left it; an offset equal to the
      // length is the end of the text.
      if (offset <= uscFunctionLibrary.textEditor.Text.Length)
      {
        uscFunctionLibrary.textEditor.CaretOffset = offset;
      }
      FocusManager.SetFocusedElement(this, uscFunctionLibrary.textEditor.TextArea);
    }

    public int UndoCount
    {
      get { return uscFunctionLibrary.UndoCount; }
    }
    public int RedoCount
    {
      get { return uscFunctionLibrary.RedoCount; }
    }

    /// <summary>
    /// The getter returns null before CreateView and after Dispose, but the setter has no such
    /// guard.
    /// </summary>
    public Editors.IDocument Document
    {
      get
      {
        if (uscFunctionLibrary == null)
          return null;
        return uscFunctionLibrary.Document;
      }
      set
      {
        uscFunctionLibrary.Document = value;
      }
    }
    public void Undo()
    {
      uscFunctionLibrary.Undo();
    }
    public void Redo()
    {
      uscFunctionLibrary.Redo();
    }

    public void Highlight(EditorReference reference)
    {
      uscFunctionLibrary.Highlight(reference);
    }

    public EditorReference LateHighlight
    {
      get { return uscFunctionLibrary.LateHighlight; }
      set { uscFunctionLibrary.LateHighlight = value; }
    }

    /// <summary>
    /// Handed on to the view, which raises it once the document is written (on the task that saves it).
    /// </summary>
    public event EventHandler Saved
    {
      add { uscFunctionLibrary.Saved += value; }
      remove { uscFunctionLibrary.Saved -= value; }
    }
    /// <summary>
    /// Selected receives the document's property container as its sender and null arguments.
    /// GotFocusEvent fires only when Selected has subscribers.
    /// </summary>
    public void OnSelected()
    {
      if (this.Selected != null)
      {
        this.Selected(getPropertyForDoc(), null);
        if (GotFocusEvent != null)
          GotFocusEvent(uscFunctionLibrary);
      }
    }
    /// <summary>
    /// This overload always passes e on to the view, even with no subscribers, and never raises
    /// GotFocusEvent.
    /// </summary>
    public void OnSelected(BoolEventArgs e)
    {
      if (this.Selected != null)
        this.Selected(getPropertyForDoc(), null);
      uscFunctionLibrary.OnSelected(e);
    }
    public event MouseButtonEventHandler Selected;

    public void OnSelected(object obj)
    {
      if (Selected != null)
        Selected(obj, null);
    }
    public IPropertyContainer getPropertyForDoc()
    {
      return uscFunctionLibrary.getPropertyForDoc();
    }
    #endregion

    #region Event registration for arc_docChanges
    public delegate void GotFocusHandler(IView oSender);
    /// <summary>
    /// Being static, it holds one subscriber list for every pane, and each handler receives the
    /// inner view as its sender.
    /// </summary>
    public static event GotFocusHandler GotFocusEvent;
    #endregion

    #region IDispose Members
    protected override void Dispose(bool disposing)
    {
      if (!m_iIsDisposed)
      {
        if (disposing)
        {
          // Get rid of managed resources
          Dispose();
        }

        // Call Base-Class
        base.Dispose(disposing);
        m_iIsDisposed = true;
      }
    }

    /// <summary>
    /// The handlers are detached before the view is disposed. Freshly created delegates for the
    /// same target and method compare equal, so the removal matches the subscriptions made in
    /// CreateView. Nulling the field makes a second call skip this block.
    /// </summary>
    public override void Dispose()
    {
      if (uscFunctionLibrary != null)
      {
        uscFunctionLibrary.Selected -= new MouseButtonEventHandler(uscFunctionLibrary_Selected);
        uscFunctionLibrary.SelectDocPropertiesEvent -= new FunctionLibraryView.SelectDocPropertiesHandler(OnSelectDocProperties);

        uscFunctionLibrary.Dispose();
        uscFunctionLibrary = null;
      }
      base.Dispose(true);
    }

    #endregion

  }
}
