/*
 * Tears down an events view and pairs event wrappers with list positions. The view's Dispose
 * method runs its cleanup once: it detaches handlers, then empties and drops the undo history,
 * trigger items, item lists and changed-event list, and disposes the document and header wrapper.
 * IndexEventsWrapper holds an integer index beside an events wrapper. Its equality and hash code
 * look only at which wrapper instance it holds, so lookups in hashed collections match by wrapper
 * and ignore the index.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using Editors;

namespace EventsEditor
{
    /// <summary>
    /// IView with event editor
    /// </summary>
	public partial class EventsView : ScrollViewer, IView, ISelectable, IDisposable {

		/// <summary>
		/// Dispose event view and release its members
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// The isDisposed guard makes any later call a no-op, so cleanup never runs twice on
			// already nulled fields.
			if (!isDisposed)
			{
				// Handlers and collections are released only on an explicit dispose (disposing
				// true), but isDisposed is set in both cases.
				if (disposing)
				{
					ConfigSuite.Configuration.ConfigHelper.UnregisterUpdateTimeFormatEvent(new ConfigSuite.Configuration.ConfigHelper.UpdateTimeFormatHandler(this.OnTimeFormatUpdated));
					// Removing with a freshly built delegate works because delegates compare equal
					// when they share the same target and method.
					base.PreviewKeyDown -= new KeyEventHandler(this.OnPreviewKeyDown);
					base.PreviewMouseDown -= new MouseButtonEventHandler(this.OnPreviewMouseDown);

					if (undoHistory != null) {
						undoHistory.Clear();
						undoHistory = null;
					}

					if (triggerItems != null) {
						triggerItems.Clear();
						triggerItems = null;
					}

					if (document != null) {
						// The view's handlers are detached from the document before it is
						// disposed.
						document.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(this.IgnorePropertyChanging));
						document.UnregisterFillViewEvent(new EventsDocument.FillView(this.OnFillView));
						document.Dispose();
						document = null;
					}

					// Each slot is set to null before Clear, and then the list field itself is
					// dropped.
					if (m_lsItems != null) {
						for (int i = 0; i < m_lsItems.Count; i++)
							m_lsItems[i] = null;
						m_lsItems.Clear();
						m_lsItems = null;
					}

					if ( changedItems != null ) {
						for ( int i = 0; i < changedItems.Count; i++ )
							changedItems[i] = null;
						changedItems.Clear();
						changedItems = null;
					}

					if (m_listChangedEvents != null) {
						m_listChangedEvents.Clear();
						m_listChangedEvents = null;
					}

					if (headerWrapper != null) {
						headerWrapper.Dispose();
						headerWrapper = null;
					}
				}
				isDisposed = true;
			} 
		}
	}

    /// <summary>
    /// Storage for index of element
    /// </summary>
    public class IndexEventsWrapper
    {
        private int iIndex;
        private EventsEditor.Controls.EventsWrapper eWrapper;
        /// <summary>
        /// Getter/Setter for index
        /// </summary>
        public int Index
        {
            get { return iIndex; }
            set { iIndex = value; }
        }
        /// <summary>
        /// Getter/Setter for IEditorControl
        /// </summary>
        public EventsEditor.Controls.EventsWrapper Wrapper
        {
            get { return eWrapper; }
            set { eWrapper = value; }
        }
        /// <summary>
        /// Assign verbose Ctor
        /// </summary>
        /// <param name="nIndex"></param>
        public IndexEventsWrapper(int nIndex)
        {
            Index = nIndex;
            Wrapper = null;
        }
        
        /// <summary>
        /// Assign verbose Ctor
        /// </summary>
        /// <param name="oWrapper"></param>
        public IndexEventsWrapper(EventsEditor.Controls.EventsWrapper oWrapper)
        {
            // An index of -1 marks a wrapper with no position assigned.
            Index = -1;
            Wrapper = oWrapper;
        }
        
        /// <summary>
        /// Assign verbose Ctor
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="oWrapper"></param>
        public IndexEventsWrapper(int nIndex, EventsEditor.Controls.EventsWrapper oWrapper)
        {
            Wrapper = oWrapper;
            Index = nIndex;
        }

        /// <summary>
        /// Equal when both hold the same wrapper
        /// </summary>
        public override bool Equals(object obj)
        {
            IndexEventsWrapper other = obj as IndexEventsWrapper;
            if (other == null)
                return false;

            // Equality compares wrapper references only, so entries with different indexes but the
            // same wrapper are equal, and two entries with null wrappers are also equal.
            return ((object)other.Wrapper == (object)this.Wrapper);
        }

        /// <summary>
        /// Override default hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // An identity-based hash matches the reference equality in Equals, and a null wrapper
            // hashes to 0.
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this.Wrapper);
        }
    }
}
