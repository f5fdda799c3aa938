using System.Collections.Generic;

// The delegates of the events view and its row wrappers that no file of this part declares, written from the
// methods their callers pass (EventsView.Wrappers.xaml.cs: FetchWrappers, ReleaseWrappers, OnWrapperCloned, AddChangedWrapper,
// InsertChangedWrapper, RemoveChangedWrapper; EventsWrapper.GetIndex; EventExpressionWrapper's code check).

namespace EventsEditor.Controls
{
    /// <summary>Called when a wrapper has made a clone of itself (the clone, the original's item).</summary>
    public delegate void CloneEventDelegate(EventsWrapper clone, object original);

    /// <summary>Reads the wrappers of a page: pageSize rows from index.</summary>
    public delegate IList<EventsWrapper> FetchRangeDelegate(int index, int pageSize);

    /// <summary>Takes back the wrappers of a page that is dropped from the cache.</summary>
    public delegate void UnloadPageDelegate(int index, IList<EventsWrapper> items);

    /// <summary>A wrapper was added at the end of the list.</summary>
    public delegate void AddChangedEventDelegate(EventsWrapper wrapper);

    /// <summary>A wrapper was inserted at a row.</summary>
    public delegate void InsertChangedEventDelegate(int index, EventsWrapper wrapper);

    /// <summary>A wrapper was removed from a row.</summary>
    public delegate void RemoveChangedEventDelegate(int index, EventsWrapper wrapper);

    /// <summary>Checks an action expression of a document; returns the error text, empty when the code is valid.</summary>
    public delegate string ValidateCodeHandler(string code, string documentName);

    public partial class WrapperAutomationModel
    {
        /// <summary>The row of the event the wrapper belongs to.</summary>
        public delegate int GetItemIndexHandler();
    }
}

namespace EventsEditor
{
    public partial class EventsView
    {
        /// <summary>Asks the dock to show the document's properties.</summary>
        public delegate void SelectDocPropertiesHandler();
    }
}

namespace EventsEditor
{
    /// <summary>
    /// Finds the change entry of a row (EventsView.OnWrapperCloned): an entry matches when its Index is TargetIndex.
    /// </summary>
    internal class IndexMatcher
    {
        public int TargetIndex;

        public bool MatchesIndex(IndexEventsWrapper entry)
        {
            return entry != null && entry.Index == TargetIndex;
        }
    }
}
