using System;
using System.Collections.Generic;

using System.Linq;
using System.ComponentModel;
using System.Collections.Specialized;

using System.Runtime.Serialization;
using ConfigSuite;
using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Logic;
using Editors;
using Kernel.Messages;
using WPFHelpers;
using System.Windows.Threading;
using ConfigSuite.Internationalization;

namespace TunnelingEditor
{
  [KnownType (typeof(Kernel.Logic.LogicalExpr)), DataContract (Namespace = "TunnelingEditor", Name = "Tunneling")]
  public class TunDocument : AbstractDocument, IReferencedObject
  {
    [DataMember (Name = "Items")]
    private List<TunItem> c_items;
    private WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TunItem> m_PHIOTun;
    private List<TunItem> m_list_items_to_add;
    private bool needInsert;
    [DataMember (Name = "Enable")]
    private string m_enable;
    [DataMember (Name = "EnableLogic")]
    private ILogicalExpr m_enableLogic;
    private bool m_isOpening;
    private bool m_inUndoRedo;
    private ILogicalCompiler l_compiler;
    private bool m_disposed;

    /// <summary>
    /// Initializes a new instance of the <see cref="TunDocument">TunDocument</see> class
    /// </summary>
    public TunDocument()
    {
      c_items = new List<TunItem> ();
      m_PHIOTun = new WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TunItem>();
      m_list_items_to_add = new List<TunItem> ();
      // A new document is enabled by default.
      m_enable = "TRUE";
      // This attaches the collection handlers to the still empty Items.
      SetNotificationChange ();
    }

    /// <summary>
    /// Gets or sets whether an undo or redo operation is in progress
    /// </summary>
    public bool InUndoRedo
    {
      get { return m_inUndoRedo; }
      set { m_inUndoRedo = value; }
    }

    /// <summary>
    /// Event handler used to manage Insert and remove events in the observablecollection Items
    /// </summary>
    /// <param name="sender">The sender of the event</param>
    /// <param name="e">A NotifyCollectionChangedEventArgs</param>
    private void OnCollectionChangedEventHandler (object sender, NotifyCollectionChangedEventArgs e)
    {
      // Only Remove and Add are mirrored into InternalItems, and any other action changes nothing
      // there. Removals are not mirrored while the document is opening.
      if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        if (!IsOpening)
        {
          foreach (TunItem ti in e.OldItems)
          {
            if (this.InternalItems.Contains (ti))
              this.InternalItems.Remove(ti);
          }
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Add)
      {
        int auxIndex =0;
        foreach (TunItem ti in e.NewItems)
        {
          // The index from the PHI event args is used only while it lies between 0 and
          // InternalItems.Count. Otherwise, or for plain event args, the item goes to the end.
          if (e is Kernel.Collections.PHINotifyCollectionChangedEventArgs && ((Kernel.Collections.PHINotifyCollectionChangedEventArgs)e).ItemIndex <= this.InternalItems.Count)
            auxIndex = ((Kernel.Collections.PHINotifyCollectionChangedEventArgs)e).ItemIndex;
          else
            auxIndex =  this.InternalItems.Count;
          // Items already in InternalItems, such as those added through AddItem or restored from
          // c_items, are skipped and get no handlers here.
          if (InternalItems.Contains(ti))
            continue;
          if (e is Kernel.Collections.PHINotifyCollectionChangedEventArgs)
            this.InternalItems.Insert(auxIndex, ti);
          else
            this.InternalItems.Add(ti);
          ti.RegisterOnPropertyChanged(OnItemPropertyChanged);
          ti.RegisterOnPropertyChanging(OnItemPropertyChanging);
        }
      }
      // No change is reported per add while InsertNonAddedItems inserts a batch.
      if (!needInsert)
        SetChanged ("Items");
    }

    /// <summary>
    /// Handles the PropertyChanging event of the Items collection
    /// </summary>
    /// <param name="sender">The sender of the event</param>
    /// <param name="e">A PropertyChangingEventArgs</param>
    private void OnCollectionChanging (object sender, PropertyChangingEventArgs e)
    {
      // Undo and redo apply recorded changes, so they record no new ones.
      if(InUndoRedo)
        return;

      // PHI args are passed whole so their extra detail reaches SetChanging. Other args give only
      // the property name.
      if(!(e is Kernel.Collections.PHINotifyCollectionChangingEventArgs))
      {
        SetChanging(e.PropertyName);
        return;
      }
      SetChanging((Kernel.Collections.PHINotifyCollectionChangingEventArgs)e);
    }

    /// <summary>
    /// Sets the notification change
    /// </summary>
    public void SetNotificationChange()
    {
      foreach (TunItem ti in m_PHIOTun)
      {
        ti.RegisterOnPropertyChanged(OnItemPropertyChanged);
        ti.RegisterOnPropertyChanging(OnItemPropertyChanging);
      }
      m_PHIOTun.RegisterOnPropertyChanging(OnCollectionChanging);
      m_PHIOTun.RegisterOnCollectionChanged(OnCollectionChangedEventHandler);
    }
    /// <summary>
    /// Restores the item collections after deserialization
    /// </summary>
    #region Deserialized ()
    [OnDeserialized]
    protected void Deserialized (StreamingContext context)
    {
      // Data contract deserialization runs no constructor, so fields without DataMember are null
      // here. The loaded items are queued for InsertNonAddedItems, and a fresh, empty Items is
      // created. Its handlers are attached by SetNotificationChange or Filter, not here.
      m_list_items_to_add = new List<TunItem>(c_items);
      m_PHIOTun = new WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TunItem> ();
    }
    #endregion

/// <summary>
/// Inserts the non added items.
/// </summary>
/// <returns>True if no items remain to be added</returns>
    #region InsertNonAddedItems ()
    public bool InsertNonAddedItems()
    {
      if (null == m_list_items_to_add)
        return true;

      // At most 200 items move per call, and callers repeat until true is returned. Example: 450
      // pending items take three calls of 200, 200 and 50, and only the third call returns true.
      int nExit = 200;
      int contLines = 0;
      bool _bReturn = false;
      // Items.Add below runs OnCollectionChangedEventHandler, which copies each item into
      // InternalItems unless it is already there. This means items restored from c_items are not
      // duplicated.
      lock (m_list_items_to_add)
      {
        if (m_list_items_to_add.Count == 0)
          return true;

        nExit = Math.Min(m_list_items_to_add.Count, nExit);
        // needInsert stops the collection handler from raising SetChanged("Items") for every
        // single add while a batch is inserted.
        needInsert = true;
        while (contLines < nExit)
        {
          TunItem ti = m_list_items_to_add[contLines];
          Items.Add(ti);
          ti.ValidateTunnellingItem();
          contLines++;
        }
        needInsert = false;
        // The batch is removed only after all its items were added, and always from the front, so
        // the queue keeps its order.
        m_list_items_to_add.RemoveRange(0, nExit);
        _bReturn = (m_list_items_to_add.Count == 0);
      }
      return _bReturn;
    }
    #endregion

    /// <summary>
    /// Handles the PropertyChanged event of an item and raises the SetChanged event
    /// </summary>
    /// <param name="sender">The sender of the event</param>    
    /// <param name="e">A PropertyChangedEventArgs</param>    
    private void OnItemPropertyChanged (object sender, PropertyChangedEventArgs e)
    {
      // Error and warning display properties are left out, so validation does not count as an edit
      // of the document.
      if (e.PropertyName != "ErrorLeft"
        && e.PropertyName != "ErrorRight"
        && e.PropertyName != "Warning"
        && e.PropertyName != "WarningVisibility"
        )
        SetChanged (e.PropertyName);
    }

    /// <summary>
    /// Handles the PropertyChanging event of an item and raises the SetChanging event
    /// </summary>
    /// <param name="sender">The sender of the event</param>    
    /// <param name="e">A PropertyChangingEventArgs</param>    
    private void OnItemPropertyChanging (object sender, PropertyChangingEventArgs e)
    {
      // Only items currently shown in Items report a pending change.
      if((sender is TunItem) && Items.Contains((TunItem)sender))
        SetChanging ("ChangeItem");
    }

    /// <summary>
    /// Gets an observable collection of TunnelingItems
    /// </summary>
    public WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TunItem> Items
    {
      get { return m_PHIOTun; }
    }

    /// <summary>
    /// Gets the list of TunnelingItems to add in the document
    /// </summary>
    public List<TunItem> ItemsToAdd
    {
      get { return m_list_items_to_add; }
    }

    /// <summary>
    /// Get the List of Items
    /// </summary>
    /// <returns>A list of TunnelingItems</returns>
    public List<TunItem> InternalItems
    {
      get { return c_items; }
    }

    /// <summary>
    /// Gets or sets the string that represents the enable condition of the document
    /// </summary>
    public string Enable
    {
      set
      {
        if (m_enable != value)
        {
          // Undo and redo skip SetChanging but still rebuild the enable logic and raise
          // SetChanged.
          if (!InUndoRedo)
            SetChanging("Enable");
          m_enable = value;
          UpdateEnableLogic();
          SetChanged("Enable");
        }
      }

      // A null condition reads as an empty string.
      get { return null == m_enable ? "" : m_enable; }
    }

    #region UpdateEnableLogic()
    /// <summary>
    /// The expression is created on first use and named after the compiled group name plus
    /// "_Enable". Text that Boolean.TryParse accepts is lowered, so "TRUE" or "False" become "true"
    /// or "false"; any other text is passed on unchanged.
    /// </summary>
    private void UpdateEnableLogic()
    {
      if (null == m_enableLogic)
      {
        m_enableLogic = TunDocument.mFactory.CreateExpr(Paths.ReturnCompiledGroupName(FullName, Editor.DocDirectory) + "_Enable", false);
      }

      bool value;
      if (Boolean.TryParse(Enable, out value))
        m_enableLogic.SourceCode = Enable.ToLower();
      else
        m_enableLogic.SourceCode = Enable;
    }
    #endregion

    /// <summary>
    /// Gets the logical expression built from the enable condition
    /// </summary>
    public ILogicalExpr EnableLogic
    {
      get { return m_enableLogic; }
    }

    /// <summary>
    /// Gets or sets a bolean status if the document is opening
    /// </summary>
    public bool IsOpening
    {
      set
      {
        m_isOpening = value;
      }
      get { return m_isOpening; }
    }

    /// <summary>
    /// Builds the dll and saves the document
    /// </summary>
    public override void Save()
    {
      // The library is rebuilt on every save, before the document itself is stored.
      BuildDll(false);
      base.Save();
    }

    /// <summary>
    /// Adds an item to the document
    /// </summary>
    /// <param name="item">The TunItem to add</param>
    public void AddItem(TunItem item)
    {     
      // InternalItems is filled first, so the collection handler finds the item already there and
      // does not insert it again.
      if(!InUndoRedo)
        SetChanging("Add");
      
      InternalItems.Add(item);
      Items.Add(item);
    }
    public bool ChangeItem(TunItem oldItem, TunItem newItem)
    {
      int intItem = -1;
      int index = -1;

      // Equal items mean no change. The replace succeeds only when the old item is both in
      // InternalItems and in the visible Items, and each list keeps its position.
      if (oldItem.Equals(newItem))
      {
        return false;
      }

      if (!InUndoRedo)
      {
        SetChanging("ChangeItem");
      }

      intItem = InternalItems.IndexOf(oldItem);
      index = Items.IndexOf(oldItem);

      if (intItem >= 0)
      {
        if (index < 0)
        {
          return false;
        }

        InternalItems[intItem] = newItem;
        Items[index] = newItem;
        newItem.RegisterOnPropertyChanged(OnItemPropertyChanged);
        newItem.RegisterOnPropertyChanging(OnItemPropertyChanging);
        return true;
      }

      return false;
    }
    /// <summary>
    /// Removes an item from the document
    /// </summary>
    /// <param name="item">The TunItem to remove</param>
    public void RemoveItem(TunItem item)
    {
      if(!InUndoRedo)
        SetChanging("Remove");
      
      // Same order for removal: the Remove handler then finds nothing left to remove.
      InternalItems.Remove (item);
      Items.Remove (item);
    }

    /// <summary>
    /// Removes the Item in a certain position from the document
    /// </summary>
    public void RemoveItemAt(int index)
    {
      TunItem item = Items[index];
      InternalItems.Remove(item);
      Items.RemoveAt(index);
    }

    /// <summary>
    /// Removes all the Items from the document
    /// </summary>
    public void RemoveAll()
    {
      if (!InUndoRedo)
        SetChanging("RemoveAll");
      InternalItems.Clear();
      Items.Clear();
      m_list_items_to_add?.Clear();
    }

    /// <summary>
    /// Fills the visible items with the items whose tags belong to the given editors and groups
    /// </summary>
    /// <param name="editorFrom">The editor of the left side tags</param>
    /// <param name="sGroupFrom">The group of the left side tags</param>
    /// <param name="editorTo">The editor of the right side tags</param>
    /// <param name="sGroupTo">The group of the right side tags</param>
    public void Filter(IEditor editorFrom, string sGroupFrom, IEditor editorTo, string sGroupTo)
    {
      // Filling Items raises SetChanged, so the dirty flag is saved here and restored at the end.
      // Filtering alone therefore never marks the document modified.
      bool l_dirty = IsDirty;
      IList<TunItem> l_prevItems;

      // A null editor or the AllEditor placeholder means no filter on that side. The right-side
      // filter runs on the result of the left one.
      if (editorFrom != null && !(editorFrom is TunnelingEditor.FakeEditors.AllEditor))
        l_prevItems = FilterInternalItems(InternalItems, true, editorFrom, sGroupFrom);
      else
        l_prevItems = InternalItems;

      if (editorTo != null && !(editorTo is TunnelingEditor.FakeEditors.AllEditor))
        l_prevItems = FilterInternalItems(l_prevItems, false, editorTo, sGroupTo);

      Items.Clear();
      m_list_items_to_add.Clear();
      // The pending queue is replaced by the filtered items. Only the first 200 are shown at once,
      // and the rest stay in ItemsToAdd for later InsertNonAddedItems calls.
      m_list_items_to_add = new List<TunItem>(l_prevItems);

      InsertNonAddedItems();

      Items.RegisterOnCollectionChanged(OnCollectionChangedEventHandler);
      Items.RegisterOnPropertyChanging(OnCollectionChanging);

      SetChanged("Items");
      
      IsDirty = l_dirty;
    }

    /// <summary>
    /// toFrom true filters on TagLeft, false on TagRight. An item is kept when its tag string
    /// resolves to at least one tag on ed.Server. Unless sGroup is empty or the AllEditor name,
    /// that tag's group must also equal sGroup. A new empty list is returned when nothing matches.
    /// </summary>
    private IList<TunItem> FilterInternalItems(IList<TunItem> iList, bool toFrom, IEditor ed, string sGroup)
    {
      Dictionary<string, List<ITag>> l_parametersFrom = new Dictionary<string, List<ITag>>();

      foreach (TunItem l_cmd in iList)
      {
        string l_tagFull = toFrom ? l_cmd.TagLeft: l_cmd.TagRight;

        if (!String.IsNullOrEmpty(l_tagFull))
        {
          GeneralTagEnumerator TagEnum = new GeneralTagEnumerator(l_tagFull, null);

          // Parsing of a tag string stops at its first error, but tags found before it still
          // count.
          while (TagEnum.MoveNext())
          {
            if (TagEnum.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
              break;
            ITag param = TagEnum.FindTag(TagEnum.Current) as ITag;

            if (null != param)
            {
              if (!l_parametersFrom.ContainsKey(l_tagFull))
                l_parametersFrom.Add(l_tagFull, new List<ITag>());
              l_parametersFrom[l_tagFull].Add(param);
            }
          }

          TagEnum.Dispose();
        }
      }

      List<ITag> l_listParameter = new List<ITag>();
      if (sGroup == ConfigSuite.Internationalization.StringTable.AllEditor_Name)
      {
        foreach (KeyValuePair<string, List<ITag>> kvp in l_parametersFrom)
        {
          foreach (ITag param in kvp.Value)
          {
            if (null != param.CommUri && param.CommUri.Server == ed.Server)
            {
              l_listParameter.Add(param);
            }
          }

        }
      }
      else
      {
        foreach (KeyValuePair<string, List<ITag>> kvp in l_parametersFrom)
        {
          foreach (ITag param in kvp.Value)
          {
            if (null != param.CommUri && param.CommUri.Server == ed.Server)
            {
              if (!String.IsNullOrEmpty(sGroup) && param.CommUri.Group == sGroup
                || String.IsNullOrEmpty(sGroup))
              {
                l_listParameter.Add(param);
              }
            }
          }
        }
      }

      // A tag string may be added more than once. It is only used with Contains, so duplicates do
      // no harm.
      List<string> l_tagslistCmd = new List<string>();

      if (l_listParameter.Count > 0)
      {
        foreach (KeyValuePair<string, List<ITag>> kvp in l_parametersFrom)
        {
          foreach (ITag l_param in kvp.Value)
          {
            if (l_listParameter.Contains(l_param))
            {
              l_tagslistCmd.Add(kvp.Key);
            }
          }
        }
        List<TunItem> l_commands = new List<TunItem>();
        l_commands = new List<TunItem>(iList.Cast<TunItem>().Where(
            item => l_tagslistCmd.Contains(toFrom ? item.TagLeft : item.TagRight)));
        return l_commands;
      }
      return new List<TunItem>();
    }
    /// <summary>
    /// gets the TagReferences of the Tunneling document
    /// </summary>
    /// <param name="searchEntry">A string with the tag to search</param>
    /// <param name="isCaseSensitive">Boolean for setting the search to casesensitive or not</param>
    /// <param name="isMatchWholeWord">Boolean for setting the search to check whole words or not</param>
    public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
    {
      List<MessageData> l_collection = new List<MessageData>();
      bool bReplaced = false;
      int lastPosition = 0;
      
      //Search for parameter in enable property
      if (Enable.Contains('@'))
      {
        // lastPosition marks where this field's matches start, so a growing count means this field
        // matched.
        lastPosition = l_collection.Count;
        SearchTags(searchEntry, Enable, l_collection, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);
        if (replace && l_collection.Count > lastPosition)
        {
          bReplaced = true;
          TunnelingEditorReference aux = (TunnelingEditorReference)l_collection[l_collection.Count - 1].m_Reference;
          // Replacement keeps the character at Column and overwrites the next Length - 1
          // characters with newName. Example: Column 3 and Length 6 remove characters 4 to 8
          // before newName is inserted at 4. Only the latest reference added for the field is
          // rewritten.
          Enable = Enable.Remove(aux.Column + 1, aux.Length - 1);
          Enable = Enable.Insert(aux.Column + 1, newName);
        }
      }
      // Only items currently in Items are searched and replaced; items hidden by a filter are not.
      foreach (TunItem item in Items)
      {
        lastPosition = l_collection.Count;
        SearchTags(searchEntry, item.TagLeft, l_collection, GetEditorReference("Left Item"), isCaseSensitive, isMatchWholeWord);
        // The reference's Line is set to the item's position in the visible Items, not in
        // InternalItems.
        if (l_collection.Count > lastPosition)
        {
          if (replace)
          {
            item.InReplaceAction = true;
            bReplaced = true;
            TunnelingEditorReference aux = (TunnelingEditorReference)l_collection[l_collection.Count - 1].m_Reference;
            item.TagLeft = item.TagLeft.Remove(aux.Column + 1, aux.Length - 1);
            item.TagLeft = item.TagLeft.Insert(aux.Column + 1, newName);
            item.InReplaceAction = false;
          }
          ((TunnelingEditorReference)l_collection[l_collection.Count - 1].m_Reference).Line = Items.IndexOf(item);
        }
        lastPosition = l_collection.Count;
        SearchTags(searchEntry, item.TagRight, l_collection, GetEditorReference("Right Item"), isCaseSensitive, isMatchWholeWord);
        if (l_collection.Count > lastPosition)
        {
          if (replace)
          {
            item.InReplaceAction = true;
            bReplaced = true;
            TunnelingEditorReference aux = (TunnelingEditorReference)l_collection[l_collection.Count - 1].m_Reference;
            item.TagRight = item.TagRight.Remove(aux.Column + 1, aux.Length - 1);
            item.TagRight = item.TagRight.Insert(aux.Column + 1, newName);
            item.InReplaceAction = false;
          }
          ((TunnelingEditorReference)l_collection[l_collection.Count - 1].m_Reference).Line = Items.IndexOf(item);
        }
      }
      
      // Any replacement saves the document, which also rebuilds the library. The save runs on the
      // dispatcher of the calling thread.
      if (bReplaced)
      {
        Dispatcher.CurrentDispatcher.Invoke(
          new Action(() => { Save(); }));
      }
      return l_collection;
    }

    /// <summary>
    /// Scan a property for tags
    /// </summary>
    /// <param name="searchEntry">A string with the tag to search</param>
    /// <param name="property">A string with the value of the property</param>
    /// <param name="list">A list of Messages</param>
    /// <param name="ed">A TunnelingEditor</param>
    /// <param name="isCaseSensitive">Boolean for setting the search to casesensitive or not</param>
    /// <param name="isMatchWholeWord">Boolean for setting the search to check whole words or not</param>
    public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
    {
      // Each line of the property is scanned on its own, so positions are relative to that line. A
      // leading '@' is ignored on both tag and search text, and without case sensitivity both are
      // upper-cased.
      if (String.IsNullOrEmpty(property)) 
        return;

      List<string> property_lines = property.Split('\n').ToList();
      foreach (string property_line in property_lines)
      {
        TagEnumerator tags = new TagEnumerator(property_line);
        while (tags.MoveNext())
        {
          string l_searchentry = "";
          string l_tag = "";
          if (isCaseSensitive)
          {
            l_tag = tags.Current.TagFull;
            l_searchentry = searchEntry;
          }
          else
          {
            l_tag = tags.Current.TagFull.ToUpper();
            l_searchentry = searchEntry.ToUpper();
          }

          if (l_tag.StartsWith('@'.ToString()))
            l_tag = l_tag.Substring(1);
          if (l_searchentry.StartsWith('@'.ToString()))
            l_searchentry = l_searchentry.Substring(1);
          // Whole-word mode needs equality. Otherwise "*x*" means contains, "*x" ends with, "x*"
          // starts with, and plain text means contains. A search of "*" matches every tag in both
          // modes. Whole-word references span the full tag, while the others record
          // searchEntry.Length + 1, except plain text, which records its length without a leading
          // '@' plus one. References from the Enable field pass false as their last
          // argument. Example: "*ab" without case sensitivity matches the tag "XAB".
          if (isMatchWholeWord)
          {
            if (l_tag.Equals(l_searchentry) || searchEntry == "*") 
              list.Add(CreateTagReference(tags.Current.TagFull, new TunnelingEditorReference (((TunnelingEditorReference)ed).GetReferenceInfo(), tags.Current.Position, tags.Current.TagFull.Length, ed.GetReferenceInfo() == "Enable"? false: true)));
          }
          else if (l_searchentry.StartsWith('@'.ToString()))
          {
            l_searchentry = l_searchentry.Substring(1);
            if (l_tag.StartsWith(l_searchentry) || searchEntry == "@*")
              list.Add(CreateTagReference(tags.Current.TagFull, new TunnelingEditorReference(((TunnelingEditorReference)ed).GetReferenceInfo(), tags.Current.Position, searchEntry.Length + 1, ed.GetReferenceInfo() == "Enable" ? false : true)));
          }
          else if (l_searchentry.StartsWith("*") && l_searchentry.EndsWith("*"))
          {
            l_searchentry = l_searchentry.Replace("*", "");
            if (l_tag.Contains(l_searchentry))
              list.Add(CreateTagReference(tags.Current.TagFull, new TunnelingEditorReference(((TunnelingEditorReference)ed).GetReferenceInfo(), tags.Current.Position, searchEntry.Length + 1, ed.GetReferenceInfo() == "Enable" ? false : true)));
          }
          else if (l_searchentry.StartsWith("*"))
          {
            l_searchentry = l_searchentry.Substring(1);
            if (l_tag.EndsWith(l_searchentry))
              list.Add(CreateTagReference(tags.Current.TagFull, new TunnelingEditorReference(((TunnelingEditorReference)ed).GetReferenceInfo(), tags.Current.Position, searchEntry.Length + 1, ed.GetReferenceInfo() == "Enable" ? false : true)));
          }
          else if (l_searchentry.EndsWith("*"))
          {
            l_searchentry = l_searchentry.Replace("*", "");
            if (l_tag.StartsWith(l_searchentry))
              list.Add(CreateTagReference(tags.Current.TagFull, new TunnelingEditorReference(((TunnelingEditorReference)ed).GetReferenceInfo(), tags.Current.Position, searchEntry.Length + 1, ed.GetReferenceInfo() == "Enable" ? false : true)));
          }
          else if (l_tag.Contains(l_searchentry) || searchEntry == "*")
            list.Add(CreateTagReference(tags.Current.TagFull, new TunnelingEditorReference(((TunnelingEditorReference)ed).GetReferenceInfo(), tags.Current.Position, l_searchentry.Length + 1, ed.GetReferenceInfo() == "Enable" ? false : true)));
        }
        tags.Dispose();
        tags = null;
      }
    }

    /// <summary>
    /// Returns a new TunnelingEditorReference
    /// </summary>
    public override EditorReference GetEditorReference()
    {
      return new TunnelingEditorReference();
    }

    /// <summary>
    /// Returns a new TunnelingEditorReference
    /// </summary>
    /// <param name="info">The name of the panel/window</param>
    public EditorReference GetEditorReference(string info)
    {
      return new TunnelingEditorReference(info);
    }

    /// <summary>
    /// Returns the non blank items of the document
    /// </summary>
    /// <returns>A list of items</returns>
    #region getLogicalObjects ()
    public override IList<object> getLogicalObjects()
    {
      List<object> l_list = new List<object>();
      if (null != c_items)
      {
        foreach (TunItem p in c_items)
          if (!p.IsBlankItem)
            l_list.Add(p);
      }

      return l_list;
    }
    #endregion

    /// <summary>
    /// Gets the description of a logical object
    /// </summary>
    /// <param name="logicalObject"></param>
    /// <returns>The textual representation of the object</returns>
    #region getLogicalObjectDescription (LogicalObject logicalObject)
    public override string getLogicalObjectDescription(object logicalObject)
    {
      return logicalObject.ToString();
    }

    public string getLogicalObjectDescription(object logicalObject, string TagSide)
    {
      if (!(logicalObject is TunItem)) return logicalObject.ToString();
      // Any side other than "Left Item" yields the right tag.
      if (TagSide == "Left Item")
        return ((TunItem)logicalObject).TagLeft;
      else
        return ((TunItem)logicalObject).TagRight;
    }
    #endregion

    /// <summary>
    /// Returns the uri of the image
    /// </summary>
    /// <param name="logicalObject">Not used</param>
    #region LogicalObjectPictogram (object logicalObject)
    public override Uri getLogicalObjectIconUri(object logicalObject)
    {
      return WPFHelpers.Res.GetBmpPackedImageUri("/Icons/TunDoc.ico", "TunnelingEditor");
    }
    #endregion

    /// <summary>
    /// Validates the structure of a tunneling document returning a list of errors if there is errors in the structure
    /// </summary>
    /// <param name="errors">List of Error that will be updated with possible error inside the method</param>
    /// <param name="detailedValition">Boolean value to make a detailed validation</param>
    /// <returns>True if the Tunneling is valid, false if not</returns>    
    /// <remarks>
    /// The method also validates every Tunneling Item of the document.
    /// </remarks>
    public override bool Validate(ref List<MessageData> errors, bool detailedValition)
    {
      bool isValid = base.Validate(ref errors, detailedValition);

      // TRUE and FALSE in any case are constants and need no tag parsing. Any other condition
      // reports each tag parse error.
      if (!string.IsNullOrEmpty(m_enable))
      {
        if (!m_enable.ToUpper().Equals("TRUE") && !m_enable.ToUpper().Equals("FALSE"))
        {
          TagEnumerator tags = new TagEnumerator(m_enable);
          while (tags.MoveNext())
          {
            if (null != tags.Current)
            {
              if (tags.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
              {
                isValid = false;
                errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", tags.Current.ErrorCode.Key, tags.Current.ErrorCode.Value), Name, "Enable"), FullNameDocument, GetEditorReference("Enable")));
              }
            }
          }
          tags.Dispose();
        }
      }

      foreach (TunItem item in InternalItems)
      {
        item.ValidateTunnellingItem();
        if (!string.IsNullOrEmpty(item.Warning))
        {
          errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, item.Warning, string.Format("Item {0}", InternalItems.IndexOf(item) + 1), "Items"), FullNameDocument, new TunnelingEditorReference(string.IsNullOrEmpty(item.ErrorLeft)? "Right Item" : "Left Item", 0, string.IsNullOrEmpty(item.ErrorLeft)? item.TagRight.Length: item.TagLeft.Length, InternalItems.IndexOf(item), true)));
          isValid = false;
        }
      }

      return isValid;
    }

    /// <summary>
    /// Compiles the enable condition and the expressions of the items into a dll
    /// </summary>
    /// <param name="isRuntime">Not used</param>
    /// <returns>The result of the compilation</returns>
    #region BuildDll (boolean isRuntime)
    public override bool BuildDll(bool isRuntime  = false)
    {
      string fullName = Paths.ReturnCompiledGroupName(Name, Editor.DocDirectory);

      l_compiler = TunDocument.mFactory.CreateCompiler(true);
      l_compiler.GenerateDll = false;

      UpdateEnableLogic();
      l_compiler.Units.Add(EnableLogic);
      l_compiler.Name = fullName;
      l_compiler.Path = Folder;
      // This first pass compiles the enable condition alone without producing a library. The final
      // compile below, with GenerateDll set, builds the library from the enable unit plus every
      // item unit.
      l_compiler.Compile(false);

      // i counts only items whose units were added. Blank items, items without a direction, items
      // with errors, and items that fail while being added do not advance it.
      int i = 0;

      foreach (TunItem it in InternalItems)
      {
        if (it.IsBlankItem)
          continue;

        /// Propagate program counter to rows in visual mode
        it.ItemRow = i;
        it.ValidateTunnellingItem();
        // Items with no direction, or with an error after validation, are left out of the library.
        if (it.Direction == TunDirection.None || it.HasError)
          continue;

        it.GenerateExpression(TunDocument.mFactory, fullName);
        try
        {
          // FromTo adds the left expression, ToFrom the right one, and Both adds the two.
          bool leftSide = it.Direction == TunDirection.FromTo || it.Direction == TunDirection.Both;
          bool rightSide = it.Direction == TunDirection.ToFrom || it.Direction == TunDirection.Both;
          if (!leftSide && !rightSide)
          {
            it.HasError = true;
            continue;
          }
          if (leftSide)
            l_compiler.Units.Add(it.TagExpressionLeft);
          if (rightSide)
            l_compiler.Units.Add(it.TagExpressionRight);
        }
        catch (Exception)
        {
          // Any failure while adding units marks the item as erroneous and leaves it out.
          it.HasError = true;
          continue;
        }
        i++;
      }

      l_compiler.GenerateDll = true;

      return l_compiler.Compile(false);
    }
    #endregion

    /// <summary>
    /// Defines if the Tunneling document has Command with defined tag
    /// </summary>
    /// <param name="tunItem">TunnelingItem to compare</param>
    /// <returns>True if tags are the same, false if not</returns>
    /// <remarks>Method defined to avoid duplicated tunnels</remarks>
    public bool ContainsItem(TunItem tunItem)
    {
      bool _bContains = false;
      // The full list is checked, so items hidden by a filter also count.
      foreach (TunItem it in InternalItems)
      {
        if (it.Equals(tunItem))
        {
          _bContains = true;
          break;
        }
      }
      return _bContains;
    }

    /// <summary>
    /// Releases the resources of the document
    /// </summary>
    #region Dispose (boolean disposing)
    protected override void Dispose(bool disposing)
    {
      // Repeat calls do nothing. Handlers are removed before the items are disposed, so the items
      // no longer call back into this document.
      if (m_disposed)
        return;

      if (disposing)
      {
        if (null != m_PHIOTun)
        {
          m_PHIOTun.UnregisterOnCollectionChanged(OnCollectionChangedEventHandler);
          m_PHIOTun.UnregisterOnPropertyChanging(OnCollectionChanging);
          foreach (TunItem ti in m_PHIOTun)
          {
            ti.UnregisterOnPropertyChanged(OnItemPropertyChanged);
            ti.UnregisterOnPropertyChanging(OnItemPropertyChanging);
            ti.Dispose();
          }
          m_PHIOTun.Clear();
          m_PHIOTun = null;
        }

        if (null != c_items)
        {
          foreach (TunItem ti in c_items)
            ti.Dispose();
          c_items.Clear();
          c_items = null;
        }

        if (null != m_list_items_to_add)
        {
          foreach (TunItem ti in m_list_items_to_add)
            ti.Dispose();
          m_list_items_to_add.Clear();
          m_list_items_to_add = null;
        }

        if (null != m_enableLogic)
        {
          ((IDisposable)m_enableLogic).Dispose();
          m_enableLogic = null;
        }

        if (null != l_compiler)
        {
          ((IDisposable)l_compiler).Dispose();
          l_compiler = null;
        }

        m_enable = null;
      }

      base.Dispose(disposing);
      m_disposed = true;
    }
    #endregion

    /// <summary>
    /// The group names a tunnel side can be filtered on: the groups of the editors the tunnel view offers
    /// (TunEditor.SupportedEditors), each once.
    /// </summary>
    public static IList<string> GetGroupsNames()
    {
      List<string> names = new List<string>();
      if (TunEditor.SupportedEditors == null)
        return names;
      foreach (IEditor editor in TunEditor.SupportedEditors)
      {
        foreach (string group in editor.Groups)
        {
          if (!names.Contains(group))
            names.Add(group);
        }
      }
      return names;
    }

    /// <summary>
    /// One factory is shared by every document.
    /// </summary>
    static Kernel.Logic.LogicalFactory mFactory;
    static TunDocument()
    {
      mFactory = new Kernel.Logic.LogicalFactory();
    }
  }
}
