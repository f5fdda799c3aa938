/*
 * Holds a tunneling document as a serialized master list of TunItem entries (m_Items, exposed as
 * InternalItems) and an observable view (Items). InsertNonAddedItems fills the view from a pending
 * queue in batches of at most 200. Add and Remove events of the view are mirrored back into the
 * master list, and item events are forwarded to the base document as changing or changed notices;
 * some of these are held back during batch inserts or undo/redo. Filter rebuilds the view from the
 * tags that the left or right text of each item resolves to, matched by server and group.
 * GetTagReferences and SearchTags find tag text with wildcard matching and can rewrite it, and
 * BuildDll compiles the Enable expression and each item's direction expressions through one shared
 * LogicalFactory.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

using Editors;
using TunnelingEditor;
using TunnelingEditor.FakeEditors;
using Kernel.Collections;
using Kernel.Exceptions;
using Kernel.Logic;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using Kernel.Messages;
using ConfigSuite.Internationalization;

namespace TunnelingEditor
{
    /// <summary>
    /// This class represents a logic document. It's basically a collection of logic items.
    /// </summary>
    [DataContract(Name = "Tunneling", Namespace = "TunnelingEditor")]
    [KnownType(typeof(LogicalExpr))]
    public class TunDocument : AbstractDocument, IReferencedObject
    {
        #region Private Members

        /// <summary>
        /// Master list of every item and the only item list that is serialized; Filter,
        /// GetTagReferences and BuildDll work on it even when the view shows a subset.
        /// </summary>
        [DataMember(Name = "Items")]
        private List<TunItem> m_Items;
        /// <summary>
        /// Visible view whose events drive change tracking; after Filter it can hold fewer items
        /// than m_Items.
        /// </summary>
        private RENRIVANObservableCollection<TunItem> m_Collection;
        /// <summary>
        /// Items waiting to be moved into m_Collection by InsertNonAddedItems, which also locks on
        /// this list object.
        /// </summary>
        private List<TunItem> m_ItemsToAdd;
        /// <summary>
        /// True while InsertNonAddedItems adds a batch, so OnItemsChanged does not call
        /// SetChanged("Items") once per added item.
        /// </summary>
        private bool bNotify;
        /// <summary>
        /// Raw Enable text, "TRUE" for a new document; the Enable getter maps null to an empty
        /// string.
        /// </summary>
        [DataMember(Name = "Enable")]
        private string m_sEnable;
        [DataMember(Name = "EnableLogic")]
        private ILogicalExpr m_EnableLogic;
        /// <summary>
        /// While true, items removed from the view are kept in the master list.
        /// </summary>
        private bool m_isOpening;
        /// <summary>
        /// While true, the mutators below skip their SetChanging calls.
        /// </summary>
        private bool m_bInternalUndoRedo;
        /// <summary>
        /// One factory shared by every document, created in the static constructor.
        /// </summary>
        private static LogicalFactory m_Factory;
        /// <summary>
        /// Compiler from the most recent BuildDll, kept so Dispose can release it.
        /// </summary>
        private ILogicalCompiler m_Compiler;
        private bool m_disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Logic Document Constructor
        /// </summary>
        public TunDocument()
            : base()
        {
            m_Items = new List<TunItem>();
            m_Collection = new RENRIVANObservableCollection<TunItem>();
            m_ItemsToAdd = new List<TunItem>();
            m_sEnable = "TRUE";
            // Subscribes to the new, still empty view; deserialized documents skip this
            // constructor and get their lists from Deserialized instead.
            SetNotificationChange();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Mirrors Add and Remove changes of the view into m_Items and subscribes to newly added
        /// items; any other action only reaches the SetChanged call at the end.
        /// </summary>
        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (!IsOpening)
                {
                    IEnumerator itemsToRemove = e.OldItems.GetEnumerator();
                    try
                    {
                        while (itemsToRemove.MoveNext())
                        {
                            TunItem item = (TunItem)itemsToRemove.Current;

                            // RemoveItem has already taken the item out of m_Items, so in that
                            // case the Contains check finds nothing to remove.
                            if (InternalItems.Contains(item))
                                InternalItems.Remove(item);
                        }
                    }
                    finally
                    {
                        // A non-generic enumerator is disposed only when it implements
                        // IDisposable.
                        IDisposable disposable = itemsToRemove as IDisposable;
                        disposable?.Dispose();
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Add)
            {
                IEnumerator itemsToAdd = e.NewItems.GetEnumerator();
                try
                {
                    while (itemsToAdd.MoveNext())
                    {
                        TunItem item = (TunItem)itemsToAdd.Current;

                        // Items already in m_Items, such as those queued from the master list or
                        // added by AddItem, are neither inserted again nor subscribed here.
                        if (InternalItems.Contains(item))
                            continue;

                        if (e is PHINotifyCollectionChangedEventArgs args)
                        {
                            // A requested position past the end is clamped: with 5 items and
                            // ItemIndex 9 the item goes to index 5, the end of the list.
                            int index = args.ItemIndex > InternalItems.Count ? InternalItems.Count : args.ItemIndex;
                            InternalItems.Insert(index, item);
                        }
                        else
                        {
                            InternalItems.Add(item);
                        }

                        item.RegisterOnPropertyChanged(OnInternalItemsChanged);
                        item.RegisterOnPropertyChanging(OnCollectionItemsChanging);
                    }
                }
                finally
                {
                    IDisposable disposable = itemsToAdd as IDisposable;
                    disposable?.Dispose();
                }
            }

            // During a batch insert bNotify is set, so the batch does not raise a change per item.
            if (!bNotify)
                base.SetChanged("Items");
        }

        /// <summary>
        /// Outside undo/redo, plain args are reported by property name; PHI collection args go to
        /// the base overload that takes them.
        /// </summary>
        private void OnItemsChanging(object sender, PropertyChangingEventArgs e)
        {
            if (!InUndoRedo && !(e is PHINotifyCollectionChangingEventArgs))
            {
                SetChanging(e.PropertyName);
                return;
            }
            SetChanging((PHINotifyCollectionChangingEventArgs)e);
        }

        /// <summary>
        /// Subscribes the document to the view and to each item currently in it, plus the view's
        /// changing event.
        /// </summary>
        public void SetNotificationChange()
        {
            Items.RegisterOnCollectionChanged(OnItemsChanged);

            IEnumerator<TunItem> logicDocEnumerator = Items.GetEnumerator();
            try
            {
                while (logicDocEnumerator.MoveNext())
                {
                    TunItem item = logicDocEnumerator.Current;
                    item.RegisterOnPropertyChanged(OnInternalItemsChanged);
                    item.RegisterOnPropertyChanging(OnCollectionItemsChanging);
                }
            }
            finally
            {
                logicDocEnumerator?.Dispose();
            }
            
            Items.RegisterOnPropertyChanging(OnItemsChanging);
        }

        /// <summary>
        /// DataContract deserialization runs no constructor, so the view and queue would be null;
        /// the view is created empty and every loaded item is queued, to be shown batch by batch
        /// through InsertNonAddedItems.
        /// </summary>
        [OnDeserialized]
        protected void Deserialized(StreamingContext context)
        {
            m_Collection = new RENRIVANObservableCollection<TunItem>();
            m_ItemsToAdd = new List<TunItem>(m_Items);
        }

        #endregion

        #region Public Interface

        /// <summary>
        /// Moves up to 200 queued items into the view per call, validating each, and returns true
        /// once the queue is empty; with 450 queued, successive calls return false (250 left),
        /// false (50 left), then true. A null queue counts as done.
        /// </summary>
        public bool InsertNonAddedItems()
        {
            Object thisLock = m_ItemsToAdd;
            bool result;

            if (m_ItemsToAdd is null) { 
                return true;
            }

            lock (thisLock)
            {
                if (m_ItemsToAdd.Count == 0)
                {
                    result = true;
                }
                else
                {
                    const int MAXIMUM_ADDED_ITEMS_TO_COLLECTION = 200;
                    int maximumAdd = Math.Min(m_ItemsToAdd.Count, MAXIMUM_ADDED_ITEMS_TO_COLLECTION);
                    int addedConter = 0;

                    bNotify = true;
                    while (m_ItemsToAdd.Count != 0)
                    {
                        TunItem current = m_ItemsToAdd[addedConter];
                        m_Collection.Add(current);
                        current.ValidateTunnellingItem();
                        addedConter++;
                        // The queue does not shrink inside the loop, so this break is what ends it
                        // after maximumAdd items.
                        if (addedConter >= maximumAdd)
                            break;
                    }
                    bNotify = false;
                    // The added items are always the first maximumAdd entries, since the loop
                    // indexes from 0.
                    m_ItemsToAdd.RemoveRange(0, maximumAdd);
                    result = m_ItemsToAdd.Count == 0;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Error and warning display properties never mark the document as changed; any other item
        /// property is forwarded as changed under its own name.
        /// </summary>
        private void OnInternalItemsChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ErrorLeft":
                case "ErrorRight":
                case "Warning":
                case "WarningVisibility":
                    return;
                default:
                    base.SetChanged(e.PropertyName);
                    break;
            }
        }

        /// <summary>
        /// Reports a "ChangeItem" change only for items still in the view; items hidden by Filter
        /// are ignored.
        /// </summary>
        private void OnCollectionItemsChanging(object sender, PropertyChangingEventArgs e)
        {
            if (sender is TunItem && this.Items.Contains((TunItem)sender))
                base.SetChanging("ChangeItem");
        }

        public RENRIVANObservableCollection<TunItem> Items
        {
            get { return m_Collection; }
        }

        public List<TunItem> InternalItems
        {
            get { return m_Items; }
        }

        public List<TunItem> ItemsToAdd
        {
            get { return m_ItemsToAdd; }
        }

        /// <summary>
        /// Gets or sets the value of the Enable property for the current Document.
        /// </summary>
        public string Enable
        {
            get { return m_sEnable ?? ""; }

            // An equal value does nothing; otherwise the changing notice comes before the value is
            // stored and the changed notice after the Enable expression is updated.
            set
            {
                if (m_sEnable != value)
                {
                    if (!InUndoRedo)
                        SetChanging("Enable");
                    m_sEnable = value;
                    SetEnableLogic();
                    SetChanged("Enable");
                }
            }
        }

        /// <summary>
        /// Creates the Enable expression if needed and sets its source code from the Enable property.
        /// </summary>
        private void SetEnableLogic()
        {
            // The expression is named once, from FullName; later calls only replace its source
            // text.
            if (m_EnableLogic == null)
                m_EnableLogic = m_Factory.CreateExpr(Paths.ReturnCompiledGroupName(FullName, Editor.DocDirectory) + "_Enable");

            bool expValue;
            // bool.TryParse ignores case, so "TRUE" or "False" become "true" or "false"; any other
            // text, such as an expression, is used as written.
            if (bool.TryParse(Enable, out expValue))
            {
                m_EnableLogic.SourceCode = Enable.ToLower();
            }
            else
            {
                m_EnableLogic.SourceCode = Enable;
            }
        }

        /// <summary>
        /// Gets the value of the EnableLogic property for the current Document.
        /// </summary>
        public ILogicalExpr EnableLogic
        {
            get { return m_EnableLogic; }
        }

        /// <summary>
        /// Gets or sets if the current Document is being deserialized.
        /// </summary>
        public bool IsOpening
        {
            get { return m_isOpening; }
            set { m_isOpening = value; }
        }

        public bool InUndoRedo
        {
            get { return m_bInternalUndoRedo; }
            set { m_bInternalUndoRedo = value; }
        }

        /// <summary>
        /// Saves the current Document into a file.
        /// </summary>
        public override void Save()
        {
            // The compiled output is rebuilt before each save, and base.Save runs whatever
            // BuildDll returns.
            BuildDll();
            base.Save();
        }

        /// <summary>
        /// Adds the specified item to the current Document.
        /// </summary>
        /// <param name="item">Item to be added.</param>
        public void AddItem(TunItem item)
        {
            if (!InUndoRedo)
                base.SetChanging("Add");

            // m_Items is updated before the view, so OnItemsChanged finds the item already present
            // and does not add it again.
            InternalItems.Add(item);
            Items.Add(item);
        }

        /// <summary>
        /// Changes the specified item for a new one.
        /// </summary>
        /// <param name="oldItem">Item to be changed.</param>
        /// <param name="newItem">Item to be inserted.</param>
        public bool ChangeItem(TunItem oldItem, TunItem newItem)
        {
            // Equal items count as no change and return false without any notification.
            if (oldItem.Equals(newItem))
                return false;

            if (!InUndoRedo)
                base.SetChanging("ChangeItem");

            // Both lists must hold oldItem; a miss in either returns false with neither list
            // changed.
            int index = InternalItems.IndexOf(oldItem);
            int index2 = Items.IndexOf(oldItem);
            if (index < 0 || index2 < 0)
                return false;

            InternalItems[index] = newItem;
            Items[index2] = newItem;
            // OnItemsChanged mirrors only Add and Remove, so the replacement is written into both
            // lists and subscribed here directly.
            newItem.RegisterOnPropertyChanged(OnInternalItemsChanged);
            newItem.RegisterOnPropertyChanging(OnCollectionItemsChanging);

            return true;
        }

        /// <summary>
        /// Removes the specified item from the current Document.
        /// </summary>
        /// <param name="item">Item to be removed.</param>
        public void RemoveItem(TunItem item)
        {
            if (!InUndoRedo)
                base.SetChanging("Remove");

            // Removing from m_Items first leaves OnItemsChanged nothing to remove when the view
            // raises its Remove event.
            InternalItems.Remove(item);
            Items.Remove(item);
        }

        /// <summary>
        /// Removes an item in position 'index' from the Logic Document.
        /// </summary>
        /// <param name="index">Position of the item to be removed.</param>
        public void RemoveItemAt(int index)
        {
            // The index is a position in the visible Items; the same item leaves InternalItems.
            TunItem item = Items[index];
            // Unlike RemoveItem, no SetChanging call is made here.
            InternalItems.Remove(item);
            Items.RemoveAt(index);
        }

        /// <summary>
        /// Removes all the items of the current Logic Document
        /// </summary>
        public void RemoveAll()
        {
            if (!InUndoRedo)
                base.SetChanging("RemoveAll");

            InternalItems.Clear();
            Items.Clear();
            // The pending queue is cleared too, so a later InsertNonAddedItems cannot bring
            // removed items back into the view.
            m_ItemsToAdd?.Clear();
        }

        /// <summary>
        /// Filters the current logic document using the specified property.
        /// Usefull when changing Tables or Groups, showing only logic items
        /// of the specified group/table.
        /// </summary>
        /// <param name="editorFrom">Table of Group of origen.</param>
        /// <param name="sGroupFrom">Name of Group.</param>
        /// <param name="editorTo">Table of Group of destination.</param>
        /// <param name="sGroupTo">Name of Group</param>
        public void Filter(IEditor editorFrom, string sGroupFrom, IEditor editorTo, string sGroupTo)
        {
            // IsDirty is saved here and restored at the end, so filtering leaves the modified
            // state as it was even though it calls SetChanged.
            bool modifValue = IsDirty;
            IList<TunItem> colItems = m_Items;

            // Left tags are matched against editorFrom, then the result is narrowed by right tags
            // against editorTo; a null or AllEditor side skips its step, and with both skipped
            // every item is queued.
            if (editorFrom != null)
            {
                if (!(editorFrom is AllEditor))
                    colItems = MountITunItemList(m_Items, true, editorFrom, sGroupFrom);
            }

            if (editorTo != null)
            {
                if (!(editorTo is AllEditor))
                    colItems = MountITunItemList(colItems, false, editorTo, sGroupTo);
            }
            
            // The view is emptied and the queue replaced by the filtered items; the call below
            // shows only the first 200, and later InsertNonAddedItems calls add the rest.
            Items.Clear();

            m_ItemsToAdd.Clear();
            m_ItemsToAdd = new List<TunItem>(colItems);

            InsertNonAddedItems();
            
            Items.RegisterOnCollectionChanged(OnItemsChanged);
            Items.RegisterOnPropertyChanging(OnItemsChanging);

            base.SetChanged("Items");

            IsDirty = modifValue;
        }

        /// <summary>
        /// Returns, in input order, the items whose left (isLeft) or right tag text resolves to at
        /// least one tag on editor's server, and in sGroup unless sGroup is the AllEditor name or
        /// empty; if text X resolves to such a tag and text Y only to tags of another server, items
        /// with X are kept and items with Y dropped.
        /// </summary>
        private IList<TunItem> MountITunItemList(IList<TunItem> items, Boolean isLeft, IEditor editor, string sGroup)
        {
            List<TunItem> lstItems;
            Dictionary<string, List<ITag>> Tags = new Dictionary<string, List<ITag>>();
            List<ITag> lstTags = new List<ITag>();

            // Get tags related to this editor.	
            foreach (TunItem item in items)
            {
                string tag = isLeft ? item.TagLeft : item.TagRight;
                if (!string.IsNullOrEmpty(tag))
                {
                    var enumerator = new GeneralTagEnumerator(tag, null);
                    while (enumerator.MoveNext())
                    {
                        var currentOfTagEnumerator = enumerator.Current;
                        var pair = currentOfTagEnumerator.ErrorCode;
                        // Enumeration of this text stops at the first tag with a non-zero error
                        // key; tags found before it are kept.
                        if (pair.Key != 0)
                            break;

                        ITag el = enumerator.FindTag(enumerator.Current) as ITag;
                        if (el != null)
                        {
                            // Items sharing the same tag text share one dictionary entry, keyed by
                            // that text.
                            if (!Tags.ContainsKey(tag))
                                Tags.Add(tag, new List<ITag>());

                            Tags[tag].Add(el);
                        }
                    }

                    enumerator.Dispose();
                }
            }

            // Filter tags.
            if (sGroup == StringTable.AllEditor_Name)
            {
                foreach (KeyValuePair<String, List<ITag>> pair in Tags)
                {
                    foreach (var item in pair.Value)
                        if (item.CommUri != null && item.CommUri.Server == editor.Server)
                            lstTags.Add(item);
                }
            }
            else
            {
                foreach (KeyValuePair<String, List<ITag>> pair in Tags)
                {
                    foreach (var item in pair.Value)
                        if (item.CommUri != null && item.CommUri.Server == editor.Server && (item.CommUri.Group == sGroup || string.IsNullOrEmpty(sGroup)))
                            lstTags.Add(item);
                }
            }

            List<string> lstFilteredTags;
            // Get key with respective tags
            lstFilteredTags = new List<string>();
            // With no matching tag the result is an empty list.
            if (lstTags.Count > 0)
            {
                foreach (KeyValuePair<String, List<ITag>> pair in Tags)
                {
                    foreach (var item in pair.Value)
                        if (lstTags.Contains(item))
                        {
                            {
                                lstFilteredTags.Add(pair.Key);
                                break;
                            }
                        }
                }
                lstItems = new List<TunItem>();
                // Items are kept by comparing their tag text with the collected keys, so every
                // item with a matching text is returned.
                lstItems = new List<TunItem>(items.Cast<TunItem>().Where(item => lstFilteredTags.Contains(isLeft ? item.TagLeft : item.TagRight)));
            }
            else
            {
                lstItems = new List<TunItem>();
            }

            lstFilteredTags.Clear();
            lstFilteredTags = null;
            Tags.Clear();

            // Remove the local list.
            Tags = null;
            
            return lstItems;
        }

        /// <summary>
        /// Searches the Enable text (only when it holds '@') and both tag texts of every master
        /// item; with replace, only the text matched by the last reference found in that text is
        /// rewritten, so at most one occurrence per text changes per call.
        /// </summary>
        override public List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> list = new List<MessageData>();
            int count = 0;
            if (Enable.Contains('@'))
            {
                count = list.Count;
                this.SearchTags(searchEntry, Enable, list, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);
                if (replace && list.Count > count)
                {
                    TunnelingEditorReference refe = (TunnelingEditorReference) list[list.Count - 1].m_Reference;
                    // The character at Column is kept and the next Length-1 characters are
                    // replaced: with Column 4 and Length 5, characters 5 to 8 give way to newName.
                    Enable = Enable.Remove(refe.Column + 1, refe.Length - 1);
                    Enable = Enable.Insert(refe.Column + 1, newName);
                }
            }
            foreach (TunItem iTun in m_Items)
            {
                count = list.Count;
                this.SearchTags(searchEntry, iTun.TagLeft, list, GetEditorReference("Left Item"), isCaseSensitive, isMatchWholeWord);
                // The reference line is set to the item's index in the view, which is -1 when
                // Filter hides it.
                if (list.Count > count)
                {
                    if (replace)
                    {
                        // InReplaceAction stays true across both writes to the tag text.
                        iTun.InReplaceAction = true;
                        TunnelingEditorReference refe = (TunnelingEditorReference) list[list.Count - 1].m_Reference;
                        iTun.TagLeft = iTun.TagLeft.Remove(refe.Column + 1, refe.Length - 1);
                        iTun.TagLeft = iTun.TagLeft.Insert(refe.Column + 1, newName);
                        iTun.InReplaceAction = false;
                    }
                    ((TunnelingEditorReference) list[list.Count - 1].m_Reference).Line = this.Items.IndexOf(iTun);
                }
                count = list.Count;
                this.SearchTags(searchEntry, iTun.TagRight, list, GetEditorReference("Right Item"), isCaseSensitive, isMatchWholeWord);
                if (list.Count > count)
                {
                    if (replace)
                    {
                        iTun.InReplaceAction = true;
                        TunnelingEditorReference refe = (TunnelingEditorReference) list[list.Count - 1].m_Reference;
                        iTun.TagRight = iTun.TagRight.Remove(refe.Column + 1, refe.Length - 1);
                        iTun.TagRight = iTun.TagRight.Insert(refe.Column + 1, newName);
                        iTun.InReplaceAction = false;
                    }
                    ((TunnelingEditorReference) list[list.Count - 1].m_Reference).Line = this.Items.IndexOf(iTun);
                }
            }
            return list;
        }

        /// <summary>
        /// Splits the text into lines and checks each tag there against searchEntry. Both sides
        /// first lose their spaces and one leading '@', and are uppercased unless the search is
        /// case-sensitive; each match adds a reference at the tag's position.
        /// </summary>
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            if (string.IsNullOrEmpty(property))
                return;

            List<string> strings = property.Split('\n').ToList();
            foreach (string str in strings)
            {
                TagEnumerator tEnum = new TagEnumerator(str, null);
                while (tEnum.MoveNext())
                {
                    //Without space
                    string tag = tEnum.Current?.TagFull?.Replace(" ", "");
                    string search = searchEntry?.Replace(" ", "");

                    string a = tag ?? "";
                    string b = search ?? "";

                    if (!isCaseSensitive)
                    {
                        a = a.ToUpper();
                        b = b.ToUpper();
                    }

                    if (a.StartsWith('@'.ToString())) {
                        String tempa = a;
                        a = tempa.Substring(1, tempa.Length - 1);
                    }
                    if (b.StartsWith('@'.ToString())) {
                        String tempb = b;
                        b = tempb.Substring(1, tempb.Length - 1);
                    }

                    void addReference(int length) {
                        // The last flag is false only for references built from the "Enable"
                        // editor reference.
                        list.Add(CreateTagReference(tag, new TunnelingEditorReference(ed.GetReferenceInfo(), tEnum.Current.Position, length, ed.GetReferenceInfo() != "Enable")));
                    }

                    // Whole-word mode compares the normalized texts for equality, and "*" matches
                    // every tag.
                    if (isMatchWholeWord)
                    {
                        // A whole-word match uses the full tag length; the other branches record
                        // the length of the search text plus one (plain text without its '@').
                        if (a.Equals(b) || searchEntry == "*")
                        {
                            addReference(tEnum.Current.TagFull.Length);
                        }
                    } 
                    else if (b.StartsWith('@'.ToString()))
                    {
                        String tempb = b;
                        b = tempb.Substring(1, tempb.Length - 1);

                        if (a.StartsWith(b) || searchEntry == "@*")
                        {
                            addReference(searchEntry.Length + 1);
                        }
                    }
                    else if (b.StartsWith("*") && b.EndsWith("*"))
                    {
                        // A pattern wrapped in '*' matches tags containing the inner text;
                        // searchEntry "@*" arrives here as "*" after the '@' strip above and, once
                        // emptied, matches every tag.
                        b = b.Replace("*", "");

                        if (a.Contains(b))
                        {
                            addReference(searchEntry.Length + 1);
                        }
                    }
                    else if (b.StartsWith("*"))
                    {
                        // A leading '*' matches tag endings, so "*01" matches any tag whose
                        // normalized text ends in "01".
                        String tempb = b;
                        b = tempb.Substring(1, tempb.Length - 1);

                        if (a.EndsWith(b))
                        {
                            addReference(searchEntry.Length + 1);
                        }
                    }
                    else if (b.EndsWith("*"))
                    {
                        // A trailing '*' matches tag beginnings.
                        b = b.Replace("*", "");

                        if (a.StartsWith(b))
                        {
                            addReference(searchEntry.Length + 1);
                        }
                    }
                    else if (a.Contains(b) || searchEntry == "*")
                    {
                        // Plain text matches any tag containing it; the length is the normalized
                        // text plus one, so "ab" gives 3.
                        addReference(b.Length + 1);
                    }
                }
                tEnum.Dispose();
            }
        }

        public override EditorReference GetEditorReference()
        {
            return new TunnelingEditorReference();
        }

        public EditorReference GetEditorReference(string info)
        {
            return new TunnelingEditorReference(info);
        }

        /// <summary>
        /// Returns the non-blank items of the master list, including those hidden by Filter, and an
        /// empty list once Dispose has cleared the lists.
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            List<Object> objList = new List<Object>();
            if (m_Items != null)
            {
                foreach (TunItem obj in m_Items)
                    if (!obj.IsBlankItem)
                        objList.Add(obj);
            }
            return objList;
        }

        override public string getLogicalObjectDescription(object logicalObject)
        {
            return logicalObject.ToString();
        }

        public string getLogicalObjectDescription(object logicalObject, string TagSide)
        {
            if (logicalObject is TunItem)
            {
                // Only "Left Item" selects TagLeft; any other side returns TagRight.
                if (TagSide == "Left Item")
                    return ((TunItem)logicalObject).TagLeft;

                return ((TunItem)logicalObject).TagRight;
            }

            return logicalObject.ToString();
        }

        /// <summary>
        /// Compiles the Enable expression once without DLL output, then adds the left and/or right
        /// expression of each usable item and compiles again with DLL output, returning that second
        /// result.
        /// </summary>
        public override bool BuildDll(bool isRuntime = false)
        {
            string compiledGroupName = Paths.ReturnCompiledGroupName(Name, Editor.DocDirectory);
            int i = 0;

            m_Compiler = m_Factory.CreateCompiler(true);
            m_Compiler.GenerateDll = false;

            // Add the expression of "Enable" property to the compiler.
            SetEnableLogic();
            m_Compiler.Units.Add(m_EnableLogic);

            m_Compiler.Name = compiledGroupName;
            m_Compiler.Path = Folder;

            m_Compiler.Compile(false);

            foreach (TunItem item in m_Items)
            {
                if (item.IsBlankItem)
                    continue;

                // ItemRow is set before the direction and error checks, but i grows only for items
                // whose units are added: for A (FromTo), B (None), C (Both) the rows are 0, 1, 1.
                item.ItemRow = i;

                if (item.Direction == TunDirection.None)
                    continue;

                if (item.HasError)
                    continue;

                item.GenerateExpression(m_Factory, compiledGroupName);

                bool bAddLeft;
                bool bAddRight;

                try
                {
                    bAddLeft = false;
                    bAddRight = false;

                    // FromTo adds the left expression, ToFrom the right and Both adds the two; any
                    // other direction marks the item as in error.
                    if (item.Direction == TunDirection.FromTo || item.Direction == TunDirection.Both)
                        bAddLeft = true;

                    if (item.Direction == TunDirection.ToFrom || item.Direction == TunDirection.Both)
                        bAddRight = true;

                    if (!bAddLeft && !bAddRight)
                    {
                        item.HasError = true;
                        continue;
                    }

                    if (bAddLeft)
                        m_Compiler.Units.Add(item.TagExpressionLeft);

                    if (bAddRight)
                        m_Compiler.Units.Add(item.TagExpressionRight);
                }
                catch (Exception)
                {
                    // A failure while adding units marks the item as in error and leaves it out of
                    // the build.
                    item.HasError = true;
                    continue;
                }

                i += 1;
            }

            m_Compiler.GenerateDll = true;

            return m_Compiler.Compile(false);
        }

        public bool ContainsItem(TunItem item)
        {
            // Compares with Equals against the master list, so items hidden by Filter are found
            // too.
            IEnumerator<TunItem> items = InternalItems.GetEnumerator();
            try
            {
                while (items.MoveNext())
                    if (items.Current.Equals(item))
                        return true;
                return false;
            }
            finally
            {
                items.Dispose();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Unsubscribes from the view and every item in it, disposes the items of all three lists,
        /// the Enable expression and the compiler, then nulls them; an item held in several lists
        /// receives Dispose from each. m_disposed turns later calls into no-ops.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    if (m_Collection != null)
                    {
                        m_Collection.UnregisterOnCollectionChanged(OnItemsChanged);
                        m_Collection.UnregisterOnPropertyChanging(OnItemsChanging);

                        IEnumerator<TunItem> items = m_Collection.GetEnumerator();
                        try
                        {
                            while (items.MoveNext())
                            {
                                TunItem current = items.Current;
                                current.UnregisterOnPropertyChanged(OnInternalItemsChanged);
                                current.UnregisterOnPropertyChanging(OnCollectionItemsChanging);
                                current.Dispose();
                            }
                        }
                        finally
                        {
                            items?.Dispose();
                        }

                        m_Collection.Clear();
                        m_Collection = null;
                    }

                    if (m_Items != null)
                    {
                        List<TunItem>.Enumerator items = m_Items.GetEnumerator();
                        try
                        {
                            while (items.MoveNext())
                                items.Current.Dispose();
                        }
                        finally { items.Dispose(); }
                        m_Items.Clear();
                        m_Items = null;
                    }

                    if (m_ItemsToAdd != null)
                    {
                        List<TunItem>.Enumerator items = m_ItemsToAdd.GetEnumerator();
                        try
                        {
                            while (items.MoveNext())
                                items.Current.Dispose();
                        }
                        finally
                        {
                            items.Dispose();
                        }

                        m_ItemsToAdd.Clear();
                        m_ItemsToAdd = null;
                    }

                    if (m_EnableLogic != null)
                    {
                        ((IDisposable)m_EnableLogic).Dispose();
                        m_EnableLogic = null;
                    }

                    if (m_Compiler != null)
                    {
                        ((IDisposable)m_Compiler).Dispose();
                        m_Compiler = null;
                    }

                    m_sEnable = null;
                }

                // base.Dispose runs even when disposing is false.
                base.Dispose(disposing);
                m_disposed = true;
            }
        }

        #endregion

        static TunDocument()
        {
            // Runs once before the type is first used, so every document shares this factory.
            m_Factory = new LogicalFactory();
        }
    }
}
