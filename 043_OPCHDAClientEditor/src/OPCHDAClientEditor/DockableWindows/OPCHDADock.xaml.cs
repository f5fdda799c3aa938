/*
 * Hosts an OPCHDAView inside a dockable pane and passes the editor interface through to it.
 * CreateView must run first. It builds the view, subscribes to the view's Loaded and
 * property-selection events, registers the view's FillView with the document and fills the view
 * once. After that, most members forward to the view field and throw if it is null, while
 * Container and the Document getter return null instead. The pane re-raises view activity through
 * its own Loaded, Saved and Selected events and a static GotFocusEvent. Dispose undoes the
 * subscriptions and the registration, then drops the view.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.Generic;
using AvalonDock;

using Kernel;
using Kernel.Messages;

using Editors;


namespace OPCHDAClientEditor.DockableWindows {
  public partial class OPCHDADock : DockableContent, IView, ISelectable, IDisposable {
    /// <summary>
    /// Set by CreateView and cleared by Dispose, so it is null before the first and after the
    /// second.
    /// </summary>
    OPCHDAView view;
    public delegate void GotFocusHandler(object source);
    /// <summary>
    /// Static, so every dock instance raises GotFocusEvent to the same shared subscribers.
    /// </summary>
    static GotFocusHandler gotFocusHandler;
    EventHandler loadedHandler;
    EventHandler savedHandler;
    MouseButtonEventHandler selectedHandler;
    public static event GotFocusHandler GotFocusEvent {
      add {
        GotFocusHandler old_handler = gotFocusHandler;
        GotFocusHandler new_handler;
        GotFocusHandler comparand;
        do {
          comparand = old_handler;
          new_handler = (GotFocusHandler)System.Delegate.Combine(comparand, value);
          // Lock-free add: the swap succeeds only if no other thread changed the field since it
          // was read, otherwise it retries. The Loaded accessors use the same pattern.
          old_handler = System.Threading.Interlocked.CompareExchange(ref gotFocusHandler, new_handler, comparand);
        }
        while ((object)old_handler != (object)comparand);
      }
      remove {
        GotFocusHandler old_handler = gotFocusHandler;
        GotFocusHandler new_handler;
        do {
          new_handler = (GotFocusHandler) System.Delegate.Remove(old_handler, value);
          old_handler = System.Threading.Interlocked.CompareExchange(ref gotFocusHandler, new_handler, old_handler);
        }
        while (old_handler != new_handler);
      }
    }
    public OPCHDADock() {
      InitializeComponent();
    }
		/// <summary>
		/// Returns the dock itself rather than the view, so callers keep working through this
		/// wrapper. Registering FillView lets the document push refreshes to the view, and the
		/// direct FillView call populates it once right away.
		/// </summary>
		public IView CreateView(OPCHDADocument oDocument) {
      view = new OPCHDAView(oDocument);
      view.Loaded += OnViewLoaded;
      view.SelectDocPropertiesEvent += this.OnSelectDocProperties;
      oDocument.RegisterFillViewEvent(new OPCHDADocument.FillView(view.FillView));
      view.FillView(oDocument, false);
      gridOPCHDA.Children.Add(view);
      return this;
    }
	  /// <summary>
	  /// Turns the view's request to show document properties into a selection of this dock.
	  /// </summary>
	  void OnSelectDocProperties() {
      OnSelected();
    }
 		/// <summary>
 		/// Re-raises the view's Loaded with the dock, not the view, as sender.
 		/// </summary>
 		void OnViewLoaded(object sender, System.EventArgs e) {
      OnLoaded(this, e);
    }

    void OnMouseSelected(object sender, MouseButtonEventArgs e) {
      if (selectedHandler != null) selectedHandler(sender, e);
    }

    public FrameworkElement Container {
      get { return view == null ? null : view.Container; }
    }
    public void UpdateData() {
      view.UpdateData();
    }
    /// <summary>
    /// Save variants first push pending edits through UpdateData so the view saves current data.
    /// They raise Saved only after the view has handled the command. Every other command is
    /// forwarded unchanged.
    /// </summary>
    public void MenuCommand(string cmd) {
      switch (cmd) {
        case "Save":
        case "SaveAs":
        case "SaveAll":
          UpdateData();
          view.MenuCommand(cmd);
          OnSaved();
          break;
        default:
          view.MenuCommand(cmd);
          break;
      }
    }

    /// <summary>
    /// Like the other forwarding members, this throws NullReferenceException if called before
    /// CreateView or after Dispose.
    /// </summary>
    public int UndoCount {
      get { return view.UndoCount; }
    }
    public int RedoCount {
      get { return view.RedoCount; }
    }

    public IDocument Document {
      get { return view == null ? null : view.Document; }
      set { view.Document = value; }
    }

    public void Undo() {
      view.Undo();
    }
    public void Redo() {
      view.Redo();
    }
    public void Highlight(EditorReference reference) {
      // Moves logical focus within this dock's focus scope to the view before highlighting.
      FocusManager.SetFocusedElement(this, view);
      view.Highlight(reference);
    }
    /// <summary>
    /// Standard compare-and-swap loop. It ends when the value read back equals the one the update
    /// was built from, which means the swap took effect.
    /// </summary>
    public event EventHandler Loaded {
      add {
        EventHandler previous;
        EventHandler current = loadedHandler;
        do {
          previous = current;
          EventHandler updated = (EventHandler)Delegate.Combine(previous, value);
          current = System.Threading.Interlocked.CompareExchange<EventHandler>
            (ref loadedHandler, updated, previous);
        } while (previous != current);
      }
      remove {
        EventHandler previous;
        EventHandler current = loadedHandler;
        do {
          previous = current;
          EventHandler updated = (EventHandler)Delegate.Remove(previous, value);
          current = System.Threading.Interlocked.CompareExchange<EventHandler>
                      (ref loadedHandler, updated, previous);
        } while (previous != current);
      }
    }
    public void OnLoaded(object sender, EventArgs e) {
      if (loadedHandler != null) loadedHandler(sender, e);
    }

    public EditorReference LateHighlight {
      get { return view.LateHighlight; }
      set { view.LateHighlight = value; }
    }

    public event EventHandler Saved {
      add {
        EventHandler old_handler = savedHandler;
        EventHandler new_handler;
        do {
          new_handler = (EventHandler)System.Delegate.Combine(old_handler, value);
          old_handler = System.Threading.Interlocked.CompareExchange(ref savedHandler, new_handler, old_handler);
        }
        while (old_handler != new_handler);
      }
      remove {
        EventHandler old_handler = savedHandler;
        EventHandler new_handler;
        do {
          new_handler = (EventHandler) System.Delegate.Remove(old_handler, value);
          old_handler = System.Threading.Interlocked.CompareExchange(ref savedHandler, new_handler, old_handler);
        }
        while (old_handler != new_handler);
      }
    }
    /// <summary>
    /// Raises Selected with the document's property container as sender and null mouse arguments,
    /// then raises the static GotFocusEvent with the view. GotFocusEvent fires only when Selected
    /// has subscribers.
    /// </summary>
    public void OnSelected() {
      if (selectedHandler!=null) {
        selectedHandler(getPropertyForDoc(), null);
        if (gotFocusHandler != null) gotFocusHandler(view);
      }
    }
    /// <summary>
    /// The view handles the selection first, then the dock raises its own selection events.
    /// </summary>
    public void OnSelected(BoolEventArgs e) {
      view.OnSelected(e); OnSelected();
    }
    public event MouseButtonEventHandler Selected {
      add {
        MouseButtonEventHandler old_handler = selectedHandler;
        MouseButtonEventHandler new_handler;
        do {
          new_handler = (MouseButtonEventHandler)System.Delegate.Combine(old_handler, value);
          old_handler = System.Threading.Interlocked.CompareExchange(ref selectedHandler, new_handler, old_handler);
        }
        while (old_handler != new_handler);
      }
      remove {
        MouseButtonEventHandler old_handler = selectedHandler;
        MouseButtonEventHandler new_handler;
        do {
          new_handler = (MouseButtonEventHandler) System.Delegate.Remove(old_handler, value);
          old_handler = System.Threading.Interlocked.CompareExchange(ref selectedHandler, new_handler, old_handler);
        }
        while (old_handler != new_handler);
      }
    }
    /// <summary>
    /// Raises Selected with the caller's object as sender. GotFocusEvent is not raised on this
    /// path.
    /// </summary>
    public void OnSelected(object obj) {
      if (selectedHandler != null) selectedHandler(obj, null);
    }
 
    public void OnSaved() {
      // The sender is the dock and the arguments are a fresh, empty EventArgs.
      if (savedHandler != null)
        savedHandler(this, new EventArgs());
    }
    public IPropertyContainer getPropertyForDoc() {
      return view.getPropertyForDoc();
    }

		bool disposed;
    /// <summary>
    /// With disposing true, the public Dispose does the view cleanup before the base class runs its
    /// own.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (!disposed) {
        if (disposing) Dispose();
        base.Dispose(disposing);
        disposed = true;
      }
    }
    public override void Dispose() {
      if (view != null) {
        view.Loaded -= OnViewLoaded;
        view.SelectDocPropertiesEvent -= this.OnSelectDocProperties;
        ((OPCHDADocument)view.Document).UnregisterFillViewEvent(new OPCHDADocument.FillView(view.FillView));
        view.Dispose(); view = null;
      }
      base.Dispose(true);
    }
	}
}
