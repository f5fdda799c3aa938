/*
 * Models one editable smart item: a tag, a type index, a list of anchors, two quantity and
 * until-end pairs, flags and an anchored value, persisted through data contract serialization.
 * Property setters report each edit through PropertyChanging before the write (skipped while
 * InUndoRedo is set) and PropertyChanged after it, and several setters also call BrushEditorEvent
 * first. After SetNotificationChanges is called, changes inside the anchor collection are passed
 * on as PHI event args that name this item and the child object. The item's position comes from
 * the GetItemIndex callback and feeds the anchor index strings and the UI automation ids. Clone
 * copies state without raising events, and Dispose detaches the anchor handlers and releases the
 * anchors.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using Kernel;
using Kernel.Messages;
namespace RecipeEditor.Objects.Properties
{
  [DataContract(Name = "SmartItem", Namespace = "RecipeEditor.Objects.Properties")]
  public class SmartItem : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, Kernel.Tag.IReferencedObject, IDisposable
  {
    /// <summary>
    /// The DataMember names are the keys in stored data, so a field can be renamed but its Name
    /// must stay the same for existing files to load; fields without DataMember (the four flags
    /// below) are not persisted and come back false.
    /// </summary>
    [DataMember(Name = "Tag")]
    private string tag;
    [DataMember(Name = "TypeIndex")]
    private int typeIndex;
    [DataMember(Name = "Token")]
    private int token;
    [DataMember(Name = "ValueAnchored")]
    private string valueAnchored;
    [DataMember(Name = "Line")]
    private int line;
    [DataMember(Name = "Anchors")]
    private RENRIVANObservableCollectionWpf<AnchorItem> anchors;
    [DataMember(Name = "Quant1")]
    private int quant1;
    [DataMember(Name = "UntilEnd1")]
    private bool untilEnd1;
    [DataMember(Name = "Quant2")]
    private int quant2;
    [DataMember(Name = "UntilEnd2")]
    private bool untilEnd2;
    [DataMember(Name = "IsUnique")]
    private bool isUnique;
    [DataMember(Name = "KeepIndentation")]
    private bool? keepIndentation;
    private bool inUndoRedo;
    private bool isExp;
    private bool isSel;
    private bool disposed;
    /// <summary>
    /// Setting this pushes the same value down to every anchor, so one undo/redo switch on the item
    /// silences the changing notifications of its children too.
    /// </summary>
    public bool InUndoRedo
    {
      get
      {
        return inUndoRedo;
      }
      set
      {
        if(inUndoRedo == value)
          return;
        inUndoRedo = value;
        foreach(AnchorItem oAnchorItem in Anchors)
          oAnchorItem.InUndoRedo = value;
      }
    }
    /// <summary>
    /// Pass false when the anchors will be filled another way, as Clone does; otherwise three
    /// default anchors are added. No anchor handlers are hooked here, so SetNotificationChanges
    /// must be called before anchor edits are passed on.
    /// </summary>
    public SmartItem(bool addNewItems = true)
    {
      tag = "";
      valueAnchored = "";
      line = -1;
      anchors = new RENRIVANObservableCollectionWpf<AnchorItem>();
      quant1 = 1;
      quant2 = 1;
      isUnique = true;
      keepIndentation = true;
      if(!addNewItems)
        return;
      anchors.Add(new AnchorItem());
      anchors.Add(new AnchorItem());
      anchors.Add(new AnchorItem());
    }
    /// <summary>
    /// Calling this again is meant to be harmless, because each Register call first removes
    /// delegates for the same method. Only anchors present now are hooked, so an anchor added later
    /// needs another call.
    /// </summary>
    public void SetNotificationChanges()
    {
      anchors.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnAnchorsCollectionChanged));
      anchors.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnAnchorPropertyChanging));
      foreach(AnchorItem oAnchorItem in Anchors)
      {
        oAnchorItem.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnAnchorPropertyChanged));
        oAnchorItem.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnAnchorPropertyChanging));
        oAnchorItem.RegisterGetItemIndex(new AnchorItem.GetItemIndexHandler(GetAnchorItemIndex));
      }
    }
    /// <summary>
    /// Add and Remove are reported as a child change with type "Changed"; any other action, or null
    /// args, falls back to a plain "Anchors" change.
    /// </summary>
    private void OnAnchorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if(e != null && (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Remove))
        SetChildChanged(new PHIPropertyChangedEventArgs("SmartItems", "Anchors", this, "Changed"));
      else
        SetChanged("Anchors");
    }
    /// <summary>
    /// Three cases: PHI args from deeper down are wrapped again under "SmartItems", keeping their
    /// sub-property name when one is set; a plain change from an AnchorItem first calls
    /// BrushEditorEvent with that anchor and is then wrapped under "Anchors"; anything else is
    /// forwarded as a plain changing event.
    /// </summary>
    private void OnAnchorPropertyChanging(object sender, PropertyChangingEventArgs e)
    {
      if(e is PHIPropertyChangingEventArgs)
      {
        PHIPropertyChangingEventArgs changingEventArgs = e as PHIPropertyChangingEventArgs;
        string name = !string.IsNullOrEmpty(changingEventArgs.SubPropertyName) ? changingEventArgs.SubPropertyName : changingEventArgs.PropertyName;
        SetChildChanging(new PHIPropertyChangingEventArgs("SmartItems", name, new object[2]
        {
          this,
          changingEventArgs.ChildObject
        }, changingEventArgs.ChangingType));
      }
      else if(sender is AnchorItem)
      {
        if(BrushEditorEvent != null)
          BrushEditorEvent(this, null, sender as AnchorItem);
        SetChildChanging(new PHIPropertyChangingEventArgs("Anchors", e.PropertyName, new object[2]
        {
          this,
          sender
        }, "Changed"));
      }
      else
        SetChanging(e.PropertyName);
    }
    /// <summary>
    /// Mirrors OnAnchorPropertyChanging for the after-change side, but without the BrushEditorEvent
    /// call.
    /// </summary>
    private void OnAnchorPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if(e is PHIPropertyChangedEventArgs)
      {
        PHIPropertyChangedEventArgs changedEventArgs = e as PHIPropertyChangedEventArgs;
        string name = !string.IsNullOrEmpty(changedEventArgs.SubPropertyName) ? changedEventArgs.SubPropertyName : changedEventArgs.PropertyName;
        SetChildChanged(new PHIPropertyChangedEventArgs("SmartItems", name, new object[2]
        {
          this,
          changedEventArgs.ChildObject
        }, changedEventArgs.ChangedType));
      }
      else if(sender is AnchorItem)
        SetChildChanged(new PHIPropertyChangedEventArgs("Anchors", e.PropertyName, new object[2]
        {
          this,
          sender
        }, "Changed"));
      else
        SetChanged(e.PropertyName);
    }
    /// <summary>
    /// Anchors, quantities and flags are ignored: an item with null or empty Tag and ValueAnchored
    /// counts as empty whatever else it holds.
    /// </summary>
    public bool IsEmpty()
    {
      if(!string.IsNullOrEmpty(Tag))
        return false;
      return string.IsNullOrEmpty(ValueAnchored);
    }
    public string Tag
    {
      get
      {
        return tag;
      }
      set
      {
        if(tag == value)
          return;
        if(!InUndoRedo)
          SetChanging("Tag");
        tag = value;
        SetChanged("Tag");
      }
    }
    public int TypeIndex
    {
      get
      {
        return typeIndex;
      }
      // The change after this one also raises "Type", because that text is derived from typeIndex.
      set
      {
        if(typeIndex == value)
          return;
        if(!InUndoRedo)
          SetChanging("TypeIndex");
        // BrushEditorEvent runs before the field is written, so a handler that reads TypeIndex
        // still sees the old value; the Quant and UntilEnd setters follow the same order.
        if(BrushEditorEvent != null)
          BrushEditorEvent(this, null, null);
        typeIndex = value;
        SetChanged("TypeIndex");
        SetChanged("Type");
      }
    }
    /// <summary>
    /// The index is cast to eSmartItemType; an index with no matching enum member yields its number
    /// as text, for example "7".
    /// </summary>
    public string Type
    {
      get
      {
        return ((eSmartItemType)typeIndex).ToString();
      }
    }
    public int Token
    {
      get
      {
        return token;
      }
      set
      {
        if(token == value)
          return;
        if(!InUndoRedo && PropertyChanging != null)
          SetChanging("Token");
        token = value;
        SetChanged("Token");
      }
    }
    public RENRIVANObservableCollectionWpf<AnchorItem> Anchors
    {
      get
      {
        return anchors;
      }
      // No equality check here: assigning even the same collection raises both events. The new
      // collection gets no handlers from this item until SetNotificationChanges runs.
      set
      {
        if(!InUndoRedo)
          SetChanging("Anchors");
        if(BrushEditorEvent != null)
          BrushEditorEvent(this, null, null);
        anchors = value;
        SetChanged("Anchors");
      }
    }
    /// <summary>
    /// Compares element by element in order with AnchorItem.Equals, so the same anchors in a
    /// different order count as different; a count mismatch returns false before any element is
    /// read.
    /// </summary>
    private bool AreAnchorsEqual(RENRIVANObservableCollectionWpf<AnchorItem> other)
    {
      if(Anchors.Count != other.Count)
        return false;
      for(int index = 0; index < other.Count; ++index)
      {
        if(!Anchors[index].Equals(other[index]))
          return false;
      }
      return true;
    }
    public string ValueAnchored
    {
      get
      {
        return valueAnchored;
      }
      // Null and empty are treated alike by the after-change event: clearing the value reports a
      // "Remove" child change with an empty sub-property name, any other value reports "Changed".
      // No plain "ValueAnchored" PropertyChanged is raised.
      set
      {
        if(!(valueAnchored != value))
          return;
        if(!InUndoRedo)
          SetChanging("ValueAnchored");
        valueAnchored = value;
        if(string.IsNullOrEmpty(valueAnchored))
          SetChildChanged(new PHIPropertyChangedEventArgs("ValueAnchored", "", this, "Remove"));
        else
          SetChildChanged(new PHIPropertyChangedEventArgs("ValueAnchored", "", this, "Changed"));
      }
    }
    /// <summary>
    /// Writes are silent: no changing or changed event is raised, so undo and bindings do not see
    /// line updates.
    /// </summary>
    public int Line
    {
      get
      {
        return line;
      }
      set
      {
        if(line == value)
          return;
        line = value;
      }
    }
    public bool IsUnique
    {
      get
      {
        return isUnique;
      }
      // Raises only the changed event, with no changing event, so this edit is not preceded by
      // PropertyChanging.
      set
      {
        if(isUnique == value)
          return;
        isUnique = value;
        SetChanged("IsUnique");
      }
    }
    public bool KeepIndentation
    {
      // A missing stored value reads as true.
      get
      {
        if(keepIndentation.HasValue)
          return keepIndentation.Value;
        return true;
      }
      set
      {
        // When the stored value is null, the early return never fires, so setting true on a null
        // field still raises both events and stores true.
        bool? nullable = keepIndentation;
        bool flag = value;
        if(nullable.GetValueOrDefault() == flag && nullable.HasValue)
          return;
        if(!InUndoRedo)
          SetChanging("KeepIndentation");
        keepIndentation = value;
        SetChanged("KeepIndentation");
      }
    }
    public bool IsExp
    {
      get
      {
        return isExp;
      }
      // Raises PropertyChanged on every write, even when the value is unchanged; IsSel below
      // raises nothing.
      set
      {
        isExp = value;
        SetChanged("IsExp");
      }
    }
    public bool IsSel
    {
      get
      {
        return isSel;
      }
      set
      {
        isSel = value;
      }
    }
    public int Quant1
    {
      get
      {
        return quant1;
      }
      set
      {
        if(quant1 == value)
          return;
        if(!InUndoRedo)
          SetChanging("Quant1");
        if(BrushEditorEvent != null)
          BrushEditorEvent(this, null, null);
        quant1 = value;
        SetChanged("Quant1");
      }
    }
    public bool UntilEnd1
    {
      get
      {
        return untilEnd1;
      }
      set
      {
        if(untilEnd1 == value)
          return;
        if(!InUndoRedo)
          SetChanging("UntilEnd1");
        if(BrushEditorEvent != null)
          BrushEditorEvent(this, null, null);
        untilEnd1 = value;
        SetChanged("UntilEnd1");
      }
    }
    public int Quant2
    {
      get
      {
        return quant2;
      }
      set
      {
        if(quant2 == value)
          return;
        if(!InUndoRedo)
          SetChanging("Quant2");
        if(BrushEditorEvent != null)
          BrushEditorEvent(this, null, null);
        quant2 = value;
        SetChanged("Quant2");
      }
    }
    public bool UntilEnd2
    {
      get
      {
        return untilEnd2;
      }
      set
      {
        if(untilEnd2 == value)
          return;
        if(!InUndoRedo)
          SetChanging("UntilEnd2");
        if(BrushEditorEvent != null)
          BrushEditorEvent(this, null, null);
        untilEnd2 = value;
        SetChanged("UntilEnd2");
      }
    }
    /// <summary>
    /// Copies another item's state into this one through the public setters, so every differing
    /// field raises its own events. ValueAnchored is cleared first and set last, which always
    /// produces a fresh notification for it: for example, if both hold "A", the sequence is a
    /// "Remove" then a "Changed".
    /// </summary>
    public void SetSmartItemProps(SmartItem oSmartItem)
    {
      ValueAnchored = "";
      if(Tag != oSmartItem.Tag)
        Tag = oSmartItem.Tag;
      if(TypeIndex != oSmartItem.TypeIndex)
        TypeIndex = oSmartItem.TypeIndex;
      // When the anchors differ, the other item's collection object itself is assigned, not a
      // copy, so both items then hold the same collection; this item's handlers are then hooked
      // onto it.
      if(!AreAnchorsEqual(oSmartItem.Anchors))
      {
        Anchors = oSmartItem.Anchors;
        SetNotificationChanges();
      }
      if(Quant1 != oSmartItem.Quant1)
        Quant1 = oSmartItem.Quant1;
      if(UntilEnd1 != oSmartItem.UntilEnd1)
        UntilEnd1 = oSmartItem.UntilEnd1;
      if(Quant2 != oSmartItem.Quant2)
        Quant2 = oSmartItem.Quant2;
      if(UntilEnd2 != oSmartItem.UntilEnd2)
        UntilEnd2 = oSmartItem.UntilEnd2;
      if(IsUnique != oSmartItem.IsUnique)
        IsUnique = oSmartItem.IsUnique;
      if(KeepIndentation != oSmartItem.KeepIndentation)
        KeepIndentation = oSmartItem.KeepIndentation;
      if(Token != oSmartItem.Token)
        Token = oSmartItem.Token;
      // Line is copied through its silent setter, so this step raises no event.
      if(Line != oSmartItem.Line)
        Line = oSmartItem.Line;
      ValueAnchored = oSmartItem.ValueAnchored;
    }
    public event PropertyChangedEventHandler PropertyChanged;
    protected void SetChanged(string prop)
    {
      if(PropertyChanged == null)
        return;
      PropertyChanged(this, new PropertyChangedEventArgs(prop));
    }
    /// <summary>
    /// Sends the PHI args through the normal PropertyChanged event, so listeners tell child changes
    /// apart by checking the args type.
    /// </summary>
    protected void SetChildChanged(PHIPropertyChangedEventArgs e)
    {
      if(PropertyChanged == null)
        return;
      PropertyChanged(this, e);
    }
    /// <summary>
    /// While LogicalCompiler.ValidatingApplication is set, registration is skipped entirely.
    /// Otherwise any delegate for the same method is removed before adding, so the handler ends up
    /// attached once.
    /// </summary>
    public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
    {
      if(Kernel.Logic.LogicalCompiler.ValidatingApplication)
        return;
      if(PropertyChanged != null)
        UnregisterOnPropertyChanged(handler);
      PropertyChanged += handler;
    }
    /// <summary>
    /// Matching is by Method only, not by target, so a delegate for the same method bound to
    /// another object is removed as well.
    /// </summary>
    public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
    {
      if(PropertyChanged == null)
        return;
      Delegate[] invocationList = PropertyChanged.GetInvocationList();
      for(int index = 0; index < invocationList.Length; ++index)
      {
        Delegate method = invocationList[index];
        if(method.Method == handler.Method)
          PropertyChanged -= (PropertyChangedEventHandler) method;
      }
    }
    public event PropertyChangingEventHandler PropertyChanging;
    protected void SetChanging(string name)
    {
      if(PropertyChanging == null)
        return;
      PropertyChanging(this, new PropertyChangingEventArgs(name));
    }
    protected void SetChildChanging(PHIPropertyChangingEventArgs e)
    {
      if(PropertyChanging == null)
        return;
      PropertyChanging(this, e);
    }
    public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
    {
      if(Kernel.Logic.LogicalCompiler.ValidatingApplication)
        return;
      if(PropertyChanging != null)
        UnregisterOnPropertyChanging(handler);
      PropertyChanging += handler;
    }
    public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
    {
      if(PropertyChanging == null)
        return;
      Delegate[] invocationList = PropertyChanging.GetInvocationList();
      for(int index = 0; index < invocationList.Length; ++index)
      {
        Delegate method = invocationList[index];
        if(method.Method == handler.Method)
          PropertyChanging -= (PropertyChangingEventHandler) method;
      }
    }
    /// <summary>
    /// Raised with null arguments by the TypeIndex, Anchors, Quant and UntilEnd setters, and with
    /// the anchor by OnAnchorPropertyChanging.
    /// </summary>
    public event SmartItem.BrushEditor BrushEditorEvent;
    /// <summary>
    /// Unlike the other Register methods, this one does not check ValidatingApplication, but it
    /// ignores a null handler.
    /// </summary>
    public void RegisterBrushEditorEvent(SmartItem.BrushEditor handler)
    {
      if(handler == null)
        return;
      if(BrushEditorEvent != null)
        UnregisterBrushEditorEvent(handler);
      BrushEditorEvent += handler;
    }
    public void UnregisterBrushEditorEvent(SmartItem.BrushEditor handler)
    {
      if(handler == null || BrushEditorEvent == null)
        return;
      Delegate[] invocationList = BrushEditorEvent.GetInvocationList();
      for(int index = 0; index < invocationList.Length; ++index)
      {
        Delegate method = invocationList[index];
        if(method.Method == handler.Method)
          BrushEditorEvent -= (SmartItem.BrushEditor) method;
      }
    }
    /// <summary>
    /// Fields are copied straight into the new item so that no change events fire, and each anchor
    /// is cloned rather than shared. The clone starts with no event handlers and no anchor hooks,
    /// so callers need SetNotificationChanges and their own registrations. IsExp goes through its
    /// setter, but nothing is subscribed yet.
    /// </summary>
    public object Clone()
    {
      SmartItem smartItem = new SmartItem(false);
      smartItem.tag = Tag;
      smartItem.typeIndex = TypeIndex;
      smartItem.token = Token;
      smartItem.valueAnchored = ValueAnchored;
      smartItem.line = Line;
      smartItem.quant1 = quant1;
      smartItem.untilEnd1 = untilEnd1;
      smartItem.quant2 = quant2;
      smartItem.untilEnd2 = untilEnd2;
      smartItem.isUnique = isUnique;
      smartItem.keepIndentation = keepIndentation;
      smartItem.IsExp = IsExp;
      smartItem.IsSel = isSel;
      foreach(AnchorItem oAnchorItem in Anchors)
        smartItem.Anchors.Add(oAnchorItem.Clone() as AnchorItem);
      return (object) smartItem;
    }
    /// <summary>
    /// Matches by method name only, so a handler from another class whose method has the same name
    /// counts as registered; the two checks below work the same way.
    /// </summary>
    public bool IsPropertyChangingEventHandlerRegistered(PropertyChangingEventHandler prospectiveHandler)
    {
      if(PropertyChanging == null)
        return false;
      Delegate[] invocationList = PropertyChanging.GetInvocationList();
      for(int index = 0; index < invocationList.Length; ++index)
      {
        if(((PropertyChangingEventHandler) invocationList[index]).Method.Name == prospectiveHandler.Method.Name)
          return true;
      }
      return false;
    }
    public bool IsPropertyChangedEventHandlerRegistered(PropertyChangedEventHandler prospectiveHandler)
    {
      if(PropertyChanged == null)
        return false;
      Delegate[] invocationList = PropertyChanged.GetInvocationList();
      for(int index = 0; index < invocationList.Length; ++index)
      {
        if(((PropertyChangedEventHandler) invocationList[index]).Method.Name == prospectiveHandler.Method.Name)
          return true;
      }
      return false;
    }
    public bool IsBrushEditorEventRegistered(SmartItem.BrushEditor prospectiveHandler)
    {
      if(BrushEditorEvent == null)
        return false;
      Delegate[] invocationList = BrushEditorEvent.GetInvocationList();
      for(int index = 0; index < invocationList.Length; ++index)
      {
        if(((SmartItem.BrushEditor) invocationList[index]).Method.Name == prospectiveHandler.Method.Name)
          return true;
      }
      return false;
    }
    /// <summary>
    /// Data contract deserialization does not run the constructor, so defaults are restored here:
    /// missing anchors become three fresh anchors and a missing KeepIndentation becomes true.
    /// Anchor hooks are not restored here.
    /// </summary>
    [System.Runtime.Serialization.OnDeserialized]
    private void OnItemDeserialized(StreamingContext context)
    {
      if(anchors == null)
      {
        anchors = new RENRIVANObservableCollectionWpf<AnchorItem>();
        anchors.Add(new AnchorItem());
        anchors.Add(new AnchorItem());
        anchors.Add(new AnchorItem());
      }
      if(keepIndentation.HasValue)
        return;
      keepIndentation = new bool?(true);
    }
    public EditorReference GetEditorReference()
    {
      return new RecipeEditorReference(Tag, "SmartItem");
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// The anchor handlers are removed with new delegates for the same methods. After disposal
    /// anchors is null, so members that walk Anchors, such as the InUndoRedo setter or Clone, must
    /// not be used on a disposed item; a second call does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if(disposed)
        return;
      if(disposing)
      {
        if(anchors != null)
        {
          anchors.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnAnchorsCollectionChanged));
          anchors.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnAnchorPropertyChanging));
          for(int index = 0; index < anchors.Count; ++index)
          {
            anchors[index].UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnAnchorPropertyChanged));
            anchors[index].UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnAnchorPropertyChanging));
            anchors[index].Dispose();
            // Each slot is nulled after its anchor is disposed, before the final Clear.
            anchors[index] = (AnchorItem) null;
          }
          anchors.Clear();
          anchors = (RENRIVANObservableCollectionWpf<AnchorItem>) null;
        }
        tag = (string) null;
        valueAnchored = (string) null;
      }
      disposed = true;
    }
    public event SmartItem.GetItemIndexHandler GetItemIndex;
    /// <summary>
    /// Returns 0 when no callback is registered; with several callbacks, the value of the last one
    /// invoked is returned, as usual for multicast delegates.
    /// </summary>
    public int ItemIndex
    {
      get
      {
        int num = 0;
        if(GetItemIndex != null)
          num = GetItemIndex(this);
        return num;
      }
    }
    public void RegisterGetItemIndex(SmartItem.GetItemIndexHandler handler)
    {
      if(Kernel.Logic.LogicalCompiler.ValidatingApplication)
        return;
      if(GetItemIndex != null)
        UnregisterGetItemIndex(handler);
      GetItemIndex += handler;
    }
    public void UnregisterGetItemIndex(SmartItem.GetItemIndexHandler handler)
    {
      if(GetItemIndex == null)
        return;
      Delegate[] invocationList = GetItemIndex.GetInvocationList();
      for(int index = 0; index < invocationList.Length; ++index)
      {
        Delegate method = invocationList[index];
        if(method.Method == handler.Method)
          GetItemIndex -= (SmartItem.GetItemIndexHandler) method;
      }
    }
    /// <summary>
    /// Joins the two numbers as text with no separator: item 2 with anchor 1 gives "21", and an
    /// anchor not in the list gives "2-1".
    /// </summary>
    public string GetAnchorItemIndex(AnchorItem item)
    {
      return this.ItemIndex.ToString() + this.Anchors.IndexOf(item).ToString();
    }
    /// <summary>
    /// Automation ids are the item index followed by a fixed control name, for example
    /// "3btnRemoveItem" for item 3; the ids below follow the same pattern, so they change when the
    /// item's position changes.
    /// </summary>
    public string BtnRemoveItemAutomationId
    {
      get
      {
        return this.ItemIndex.ToString() + "btnRemoveItem";
      }
    }
    public string TagPickerAutomationId
    {
      get
      {
        return this.ItemIndex.ToString() + "tpTagName";
      }
    }
    public string CmbTypeAutomationId
    {
      get
      {
        return this.ItemIndex.ToString() + "cmbType";
      }
    }
    public string TxtQuant1AutomationId
    {
      get
      {
        return this.ItemIndex.ToString() + "txtQuant1";
      }
    }
    public string TxtQuant2AutomationId
    {
      get
      {
        return this.ItemIndex.ToString() + "txtQuant2";
      }
    }
    public string ChkEnd1AutomationId
    {
      get
      {
        return this.ItemIndex.ToString() + "chkEnd1";
      }
    }
    public string ChkEnd2AutomationId
    {
      get
      {
        return this.ItemIndex.ToString() + "chkEnd2";
      }
    }
    public string BtnRemoveAnchoredValueAutomationId
    {
      get
      {
        return this.ItemIndex.ToString() + "btnRemoveAnchoredValue";
      }
    }
    /// <summary>
    /// This class always passes null for the brush; the last argument is the anchor that is
    /// changing, or null.
    /// </summary>
    public delegate void BrushEditor(SmartItem sender, System.Windows.Media.Brush brush, AnchorItem test = null);
    /// <summary>
    /// Supplies this item's position to ItemIndex; the owner registers it through
    /// RegisterGetItemIndex.
    /// </summary>
    public delegate int GetItemIndexHandler(SmartItem item);
  }
}
