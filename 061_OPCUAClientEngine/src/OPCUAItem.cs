/*
 * Wraps one tag and its item path, and registers change events on the tag's value with an engine.
 * Each Subscribe overload lazily creates an OnChange event, refreshes the context in its Info, and
 * passes it to the tag's Value.Subscribe with the activate flag. The overload that takes a second
 * tag keeps one event per such tag in a dictionary, and UnsubscribeChild deactivates and drops all
 * of them. Dispose clears the tag, name and main event references.
 */
using Kernel.Engine;
using Kernel.Tag;
using OPCUAClientEditor;
using System;
using System.Collections.Generic;

namespace OPCUAClientEngine
{
     public class OPCUAItem : IDisposable
     {
          private ITag _tag;
          public string _itemName;
          private ITagEvent _event;
          private bool _fromItemChanged;
          /// <summary>
          /// Starts at -1 until a caller sets an index.
          /// </summary>
          private int _currentIndex = -1;
          /// <summary>
          /// Created on the first child activation and set back to null by UnsubscribeChild.
          /// </summary>
          private Dictionary<ITag, ITagEvent> _childs;

          public OPCUAItem(ITag tag, string itemPath)
          {
               _tag = tag;
               _itemName = itemPath;
          }
          public ITag Tag
          {
               get
               {
                    return _tag;
               }
          }
          public string ItemName
          {
               get
               {
                    return _itemName;
               }
          }
          public bool FromItemChanged
          {
               set
               {
                    _fromItemChanged = value;
               }
               get
               {
                    return _fromItemChanged;
               }
          }
          public int CurrentIndex
          {
               set
               {
                    if (value == _currentIndex)
                         return;
                    _currentIndex = value;
               }
               get
               {
                    return _currentIndex;
               }
          }
          public void Subscribe(IEngine eng, OPCUAGroup group, bool activate)
          {
               if (activate)
               {
                    if (_event == null)
                    {
                         if (eng != null)
                         {
                              // The write mode is WriteOnChange only when SyncWrite reads "TRUE"
                              // in any letter case. For example, "True" gives WriteOnChange, while
                              // "1" gives WriteAlways.
                              _event = eng.CreateEvent(EngEventType.OnChange,
                                   group.Doc.SyncWrite.ToUpper() == "TRUE" ? 
                                   TagEventType.WriteOnChange : TagEventType.WriteAlways) as ITagEvent;
                              _event.Id = 1;
                         }
                    }
                    // Info is rebuilt on every activation, so the item's current position in
                    // group.Items and the current FromItemChanged value replace any earlier ones.
                    object[] info = { group, group.Items.IndexOf(this),
                              FromItemChanged};
                    _event.Info = info;
                    _event.Tag = this.Tag;
               }
               // On deactivation, the event created by an earlier activation is passed back
               // unchanged.
               Tag.Value.Subscribe(_event, activate, false);
          }
          public void Subscribe(IEngine eng, ITag tag, OPCUADocument doc, int index, bool activate)
          {
               if (tag == null)
                    return;
               ITagEvent evt = null;
               if (activate)
               {
                    if (_childs == null)
                         _childs = new Dictionary<ITag, ITagEvent>();
                    // An event already stored for this tag is reused, so repeated activations do
                    // not add duplicates.
                    if (_childs.TryGetValue(tag, out evt) == false)
                    {
                         if (eng != null)
                         {
                              evt = eng.CreateEvent(EngEventType.OnChange, 
                                   doc.SyncWrite.ToUpper() == "TRUE" ? TagEventType.WriteOnChange : TagEventType.WriteAlways) as ITagEvent;
                              evt.Id = 1;
                              _childs.Add(tag, evt);
                         }
                    }
                    object[] info = { this, doc, FromItemChanged };
                    evt.Info = info;
                    // The event's Tag is this item's own tag, not the child tag being subscribed
                    // to.
                    evt.Tag = Tag;
                    // The index travels as text in Aux, for example 3 becomes "3".
                    evt.Aux = index.ToString();
               }
               else if (_childs != null)
                    _childs.TryGetValue(tag, out evt);
               // When deactivating, evt is the event stored for this tag. If the tag was never
               // activated here, evt is still null.
               tag.Value.Subscribe(evt, activate, false);
          }
          public void Subscribe(IEngine eng, OPCUADocument doc, bool activate)
          {
               if (activate)
               {
                    if (_event == null)
                    {
                         if (eng != null)
                         {
                              _event = eng.CreateEvent(EngEventType.OnChange, 
                                   doc.SyncWrite.ToUpper() == "TRUE" ? TagEventType.WriteOnChange : TagEventType.WriteAlways) as ITagEvent;
                              _event.Id = 1;
                         }
                    }
                    object[] info = { this, doc, FromItemChanged };
                    _event.Info = info;
                    _event.Tag = this.Tag;
               }
               Tag.Value.Subscribe(_event, activate, false);
          }
          public void UnsubscribeChild()
          {
               if (_childs != null)
               {
                    foreach (KeyValuePair<ITag, ITagEvent> tagevt in _childs)
                    {
                         ITag tag = tagevt.Key;
                         ITagEvent evt = tagevt.Value;
                         tag.Value.Subscribe(evt, false, false);
                    }
                    // The dictionary is emptied and released, so the next child activation starts
                    // with a fresh one.
                    _childs.Clear();
                    _childs = null;
               }
          }
          #region IDisposable Members
          public void Dispose()
          {
               // Only these three references are cleared. The child events in _childs are left as
               // they are.
               _tag = null;
               _itemName = null;
               _event = null;
          }
          #endregion
     }
}
