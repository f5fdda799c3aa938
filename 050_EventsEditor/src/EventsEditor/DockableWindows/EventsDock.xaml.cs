/*
 * Hosts one EventsView in a dockable panel and passes the editor's view, save, undo/redo,
 * highlight and selection calls on to it. CreateView must run first: it builds the view for a
 * document, subscribes to the view's properties-selection event, registers the view's FillView
 * with the document, fills it once and adds it to gridEvents. Most members read theView without a
 * null check, so they need CreateView to have run and Dispose not yet. Dispose removes both
 * subscriptions, disposes the view and clears the field.
 */
using System;
using System.Windows;
using System.Windows.Input;
using AvalonDock;
using Editors;
using Kernel.Messages;

namespace EventsEditor.DockableWindows
{
   /// <summary>
   /// Interaction logic for EventsDock.xaml
   /// </summary>
   public partial class EventsDock : DockableContent, IView, ISelectable, IDisposable
   {
      #region Attributes
      /// <summary>
      /// The single hosted view; null until CreateView and again after Dispose.
      /// </summary>
      private EventsView theView;
      /// <summary>
      /// Lets the body of Dispose(bool) run only once.
      /// </summary>
      private bool isDisposed = false;

      public delegate void GotFocusHandler( EventsView view );
      /// <summary>
      /// Static, so it is shared by every EventsDock; it is raised from the parameterless
      /// OnSelected with the hosted view.
      /// </summary>
      public static event GotFocusHandler GotFocusEvent;
      #endregion

      #region Constructor
      public EventsDock()
      {
         InitializeComponent();
      }
      #endregion

      #region IView Members
      /// <summary>
      /// Creates the Events view managed by this DockableWindow
      /// </summary>
      /// <param name="oDocument">the document whicth registers his events view</param>
      /// <returns>the view registered in the document</returns>
      public IView CreateView( EventsDocument oDocument )
      {
         theView = new EventsView( oDocument );
         theView.SelectDocPropertiesEvent += new EventsView.SelectDocPropertiesHandler( OnSelectDocProperties );
         // Registering FillView lets the document refill this view later; Dispose removes it
         // again.
         oDocument.RegisterFillViewEvent( new EventsDocument.FillView( theView.FillView ) );
         theView.FillView( oDocument );
         gridEvents.Children.Add( theView );
         // Returns the dock itself, not the inner view, so callers work through this IView.
         return this;
      }

      private void OnSelectDocProperties()
      {
         OnSelected();
      }

      public FrameworkElement Container
      {
         get
         {
            return this;
         }
      }

      public void UpdateData()
      {
         theView.UpdateData();
      }

      public void MenuCommand( string cmd )
      {
         switch ( cmd )
         {
            // Save and SaveAs first push pending edits with UpdateData, then let the view save,
            // then raise Saved.
            case "Save":
            {
               UpdateData();
               theView.MenuCommand( cmd );
               OnSaved();

               break;
            }

            case "SaveAs":
            {
               UpdateData();
               theView.MenuCommand( cmd );
               OnSaved();

               break;
            }

            case "Undo":
            {
               Undo();

               break;
            }

            case "Redo":
            {
               Redo();

               break;
            }

            // Any other command goes to the view unchanged.
            default:
               theView.MenuCommand( cmd );
               break;
         }
      }

      public int UndoCount
      {
         get
         {
            return theView.UndoCount;
         }
      }

      public int RedoCount
      {
         get
         {
            return theView.RedoCount;
         }
      }

      /// <summary>
      /// The Document of this view
      /// </summary>
      public IDocument Document
      {
         get
         {
            // The getter allows a missing view, but the setter needs one.
            if( theView != null )
               return theView.Document;
            else
               return null;
         }

         set
         {
            theView.Document = value;
         }
      }

      public void UpdateServices( string newName, string oldName )
      {
         theView.UpdateServices( newName, oldName );
      }

      public void Undo()
      {
         theView.Undo();
      }

      public void Redo()
      {
         theView.Redo();
      }

      public void Highlight( EditorReference reference )
      {
         theView.Highlight( reference );
      }

      public event System.EventHandler Loaded;

      public void OnLoaded( object sender, EventArgs e )
      {
         if( Loaded != null )
         {
            Loaded( sender, e );
         }
      }

      public EditorReference LateHighlight { get => theView.LateHighlight; set => theView.LateHighlight = value; }

      #endregion

      #region ISelectable Members

      public event System.EventHandler Saved;

      /// <summary>
      /// Selected gets the document's property container as sender; GotFocusEvent is raised only
      /// inside this branch, so with no Selected handlers it is not raised either.
      /// </summary>
      public void OnSelected()
      {
         if( Selected != null )
         {
            Selected( getPropertyForDoc(), null );

            if( GotFocusEvent != null )
            {
               GotFocusEvent( theView );
            }
         }
      }

      /// <summary>
      /// Unlike the parameterless overload, this always passes e on to the view, whether or not
      /// Selected has handlers, and never raises GotFocusEvent.
      /// </summary>
      public void OnSelected( BoolEventArgs e )
      {
         if( Selected != null )
         {
            Selected( getPropertyForDoc(), null );
         }

         theView.OnSelected( e );
      }

      public event System.Windows.Input.MouseButtonEventHandler Selected;

      public void OnSelected( object obj )
      {
         if( Selected != null )
         {
            Selected( obj, null );
         }
      }

      public void OnSaved()
      {
         if( Saved != null )
         {
            Saved( this, new EventArgs() );
         }
      }

      public Editors.IPropertyContainer getPropertyForDoc()
      {
         return theView.getPropertyForDoc();
      }
      #endregion

      #region IDisposable Members
      /// <summary>
      /// With disposing true, cleanup goes through the public Dispose; the flag is set only after
      /// the base call.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if (!isDisposed)
         {
            if (disposing)
            {
                Dispose();
            }

            base.Dispose(disposing);

            isDisposed = true;
         }
      }
      #endregion

      #region IDisposable Members
      public override void Dispose()
      {

         if ( theView != null )
         {
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in CreateView.
            theView.SelectDocPropertiesEvent -= new EventsView.SelectDocPropertiesHandler( OnSelectDocProperties );

            // The document is cast back to EventsDocument to undo the FillView registration made
            // in CreateView.
            if ( theView.Document != null )
            {
               ( ( EventsDocument ) theView.Document ).UnregisterFillViewEvent( new EventsDocument.FillView( theView.FillView ) );
            }

            theView.Dispose();
            // Clearing the field makes a second call skip this block.
            theView = null;
         }

         base.Dispose( true );

         return;

      }
      #endregion
   }
}
