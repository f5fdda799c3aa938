/*
 * Binds one engine tag to an item path and manages the tag-change events that tie it to an OPC UA
 * group or document. Each Subscribe overload creates an engine event on first activation. The
 * event runs synchronously or asynchronously depending on the document's SyncWrite setting. The
 * overload then loads context into the event's Info array and subscribes or unsubscribes it on the
 * tag's value. Events for associated tags are kept per tag so UnsubscribeChild can release them
 * together. Dispose only clears references and does not unsubscribe anything.
 */
using System;
using System.Collections.Generic;
using Kernel.Tag;
using OPCUAClientEditor;

namespace OPCUAClientEngine
{
    public class OPCUAItem : IDisposable
    {
        #region FILEDS
        /// <summary>
        /// Starts at -1 until a caller sets CurrentIndex; nothing in this class reads it.
        /// </summary>
        private int _currentIndex = -1;
        private bool _fromItemChanged;
        private ITagEvent _eventvalue;
        public string _itemName;
        private ITag _tag;

        /// <summary>
        /// Null until the second Subscribe overload first activates. Holds one event per associated
        /// tag and is emptied and reset to null by UnsubscribeChild.
        /// </summary>
        private Dictionary<ITag, ITagEvent> _associatedTags;
        #endregion

        #region CONSTRUCTORS

        public OPCUAItem(ITag tag, string itemPath)
        {
            _tag = tag;            
            _itemName = itemPath;
        }

        public  ITag Tag => _tag;

        public string ItemName => _itemName;

        public bool FromItemChanged
        {
            get => _fromItemChanged;
            set => _fromItemChanged = value;
        }

        public int CurrentIndex
        {
            get => _currentIndex;
            set => _currentIndex = value;
        }
        #endregion

        #region METHODS
        public void Subscribe(Kernel.Engine.IEngine eng, OPCUAGroup group, bool activate)
        {
            if (activate)
            {
                if (_eventvalue == null && eng != null)
                {
                    // ToUpper makes the check case-insensitive, so "true" or "True" selects
                    // Synchronous and any other value selects Asynchronous. The event is created
                    // once and reused on later activations.
                    _eventvalue =
                        eng.CreateEvent(Kernel.Engine.EngEventType.Simple,
                            group.Doc.SyncWrite.ToUpper() == "TRUE"
                                ? TagEventType.Synchronous
                                : TagEventType.Asynchronous) as ITagEvent;
                    _eventvalue.Id = 1;
                }

                // Info captures the group, this item's position in group.Items and FromItemChanged
                // as it is at this call. A later change to the flag is only seen on the next
                // activation.
                var arr = new object[3];
                arr[0] = group;
                arr[1] = group.Items.IndexOf(this);
                arr[2] = FromItemChanged;
                _eventvalue.Info = arr;
                _eventvalue.Tag = Tag;
            }

            // With activate false, the event stored by an earlier activation is passed, so that
            // same subscription is removed.
            Tag.Value.Subscribe(_eventvalue, activate, false);
        }

        public void Subscribe(Kernel.Engine.IEngine eng, ITag tag, OPCUADocument doc, int index, bool activate)
        {
            ITagEvent tagevent = null;
            if (tag == null) return;

            if (activate)
            {
                if (_associatedTags == null)
                    _associatedTags = new Dictionary<ITag, ITagEvent>();

                // An existing event for this tag is reused, but Info, Tag and Aux are rewritten on
                // every activation.
                if (!_associatedTags.TryGetValue(tag, out tagevent) && eng != null)
                {
                    tagevent =
                        eng.CreateEvent(Kernel.Engine.EngEventType.Simple,
                            doc.SyncWrite.ToUpper() == "TRUE"
                                ? TagEventType.Synchronous
                                : TagEventType.Asynchronous) as ITagEvent;
                    tagevent.Id = 1;

                    _associatedTags.Add(tag, tagevent);
                }

                var arr = new object[3];
                arr[0] = this;
                arr[1] = doc;
                arr[2] = FromItemChanged;
                tagevent.Info = arr;
                // The event's Tag is this item's own tag, while the subscription is made on the
                // associated tag. The index travels as a string in Aux.
                tagevent.Tag = Tag;
                tagevent.Aux = index.ToString();
            }
            else if (_associatedTags != null)
                _associatedTags.TryGetValue(tag, out tagevent);

            // On deactivation the event is only looked up and its dictionary entry stays. Only
            // UnsubscribeChild removes entries.
            tag.Value.Subscribe(tagevent, activate, false);
        }

        public void Subscribe(Kernel.Engine.IEngine eng, OPCUADocument doc, bool activate)
        {
            if (activate)
            {
                if (_eventvalue == null && eng != null)
                {
                    _eventvalue =
                        eng.CreateEvent(Kernel.Engine.EngEventType.Simple,
                            doc.SyncWrite.ToUpper() == "TRUE"
                                ? TagEventType.Synchronous
                                : TagEventType.Asynchronous) as ITagEvent;
                    _eventvalue.Id = 1;
                }

                var arr = new object[3];
                // Unlike the group overload, Info holds this item and the document instead of the
                // group and an index.
                arr[0] = this;
                arr[1] = doc;
                arr[2] = FromItemChanged;
                _eventvalue.Info = arr;
                _eventvalue.Tag = Tag;
            }

            Tag.Value.Subscribe(_eventvalue, activate, false);
        }

        public void UnsubscribeChild()
        {
            if (_associatedTags == null) return;
            foreach (KeyValuePair<ITag, ITagEvent> kp in _associatedTags)
            {
                var t = kp.Key;
                var ev = kp.Value;
                // Each associated tag is unsubscribed with its own stored event before the
                // dictionary is dropped, so the next activation starts with a fresh dictionary.
                t.Value.Subscribe(ev, false, false);                
            }            
            _associatedTags.Clear();
            _associatedTags = null;
        }

        public void Dispose()
        {
            // References are cleared without unsubscribing, so callers must unsubscribe before
            // disposing.
            _tag = null;
            _eventvalue = null;
            _itemName = null;
        }
        #endregion
    }
}
