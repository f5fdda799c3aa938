/*
 * A tag event that carries an info object, an id, a source, a target engine, a handler and viewer
 * ids, and that marks itself as set depending on how its target engine takes it. Set hands the
 * event straight to a comm engine or a sync-update engine through OnEvent. For any other engine,
 * SetEvent queues it, and an accepted asynchronous event raises the set flag that IsSet reports
 * and Clear lowers. Dispose drops the held references.
 */
using Kernel.Tag;
using System;
using System.Collections.Generic;

namespace Kernel.Engine
{
    /// <summary>
    /// Base class of all events
    /// </summary>
    public class SimpleTagEvent : ITagEvent
    {
        /// <summary>
        /// The set flag reported by IsSet; it is written only inside lock(this), by Set and Clear.
        /// </summary>
        bool _locking;
        object _info;
        int _id;

        string _aux;
        /// <summary>
        /// Starts at -1 from the constructor until ServerEventHashCode is assigned.
        /// </summary>
        int _eventHashCode;

        EngineInfo _from;
        IEngine _toEngine;
        object _synObject;
        IEventHandler _handler;
        TagEventType _tagEventType;

        List<string> _viewerIds;
        bool _disposed = false; //to detect redundant calls

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="engine"></param>     
        /// <param name="tagEventType"></param>
        public SimpleTagEvent(
            IEngine engine,
            TagEventType tagEventType = TagEventType.Asynchronous)
        {
            _eventHashCode = -1;
            _tagEventType = tagEventType;
            _toEngine = engine;
        }

        /// <summary>
        ///Tag
        /// </summary>
        public object Tag { get => _synObject; set => _synObject = value; }

        /// <summary>
        /// Event Type(Synchronous/Asynchronous)
        /// </summary>
        public TagEventType TagEventType => _tagEventType;

        /// <summary>
        /// Set current event
        /// </summary>
        public void Set()
        {           
            lock (this)
            {
                // Checked before IsSyncUpdate, so a comm engine always receives OnEvent directly
                // and the set flag is left unchanged.
                if (_toEngine != null && _toEngine.IsCommEngine())
                {
                    _toEngine.OnEvent(this);
                    return;
                }

                if (_toEngine != null)
                {
                    if (_toEngine.IsSyncUpdate)
                    {
                        _toEngine.OnEvent(this);
                        return;
                    }
                    // For example, an asynchronous event that SetEvent accepts makes IsSet return
                    // true; a synchronous one, or one that SetEvent rejects, keeps the previous
                    // flag.
                    if (_toEngine.SetEvent(this) && TagEventType == TagEventType.Asynchronous)
                    {
                        _locking = true;
                    }
                    return;
                }
                // With no target engine nothing is delivered; the event is only marked set.
                _locking = true;
            }
        }

        public bool IsSet()
        {
            return _locking;
        }

        public object Info { get => _info; set => _info = value; }

        public int Id { get => _id; set => _id = value; }

        public EngineInfo From { get => _from; set => _from = value; }

        public IEngine To { get => _toEngine; set => _toEngine = value; }

        public string Aux { get => _aux; set => _aux = value; }

        public int ServerEventHashCode
        {
            get => _eventHashCode;
            set => _eventHashCode = value;
        }

        /// <summary>
        /// The ids of clients which want client the data  
        /// </summary>
        public List<string> ViewerIds
        {
            get => _viewerIds;
            set => _viewerIds = value;
        }

        public void Clear()
        {
            lock (this)
            {
                // Unlike Set, this lowers the flag whatever the target engine is.
                _locking = false;
            }
        }

        /// <summary>
        /// Handler of this event   
        /// </summary>
        public IEventHandler Handler
        {
            get => _handler;
            set => _handler = value;
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing"></param>
        public virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            // Called with false, only the disposed flag is set and the references stay; Dispose()
            // passes true and also suppresses finalization.
            if (disposing)
            {
                //释放对象引用
                _synObject = null;
                _info = null;
                _from = null;
                _toEngine = null;
                _handler = null;
                _aux = null;
            }
            _disposed = true;
        }
    }

}
