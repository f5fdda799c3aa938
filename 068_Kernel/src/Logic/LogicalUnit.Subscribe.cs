using System;
using Kernel;
using Kernel.Engine;
using Kernel.Tag;

namespace Kernel.Logic;

public partial class LogicalUnit : ILogicalUnit, IDisposable
{
        ///
        /// Activates or deactivates the subscription of the logic. On activation the event
        /// is created in the given engine when missing and the registered events are updated.
        /// On deactivation the subscribed properties, the screen tags and the event are released.
        ///
        public virtual void Subscribe(IEngine eng, object obj, int id, bool activate)
    {
        try
        {
            this._engine = eng;

            // Repeating the current state is a no-op, but the engine assigned above is still
            // replaced even then.
            if (activate == _isSubscribed)
                return;

            _isSubscribed = activate;

            if (eng is not null && eng.EngineName.Equals("Graphics"))
            {
                if (_isSubscribed)
                    this.AddScreenTagChangedHandler();
                else
                    this.RemoveScreenTagChangedHandler();
            }

            if (activate)
            {
                if (_ev == null)
                {
                    // The event is created only once and reused across later activations; it is
                    // disposed and cleared only on deactivation.
                    _ev = _engine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                    _ev.Info = obj;
                    _ev.Id = id;
                }

                if (this.HasTagExpression)
                {
                    // Re-registers against the last execution parameters, so reactivation resumes
                    // the previous subscriptions.
                    UpdateRegisteredEvents(m_lastExecutionParams, false);
                    if (eng.EngineName.Equals("Graphics"))
                        UpdateRegisteredScreenTags(m_lastExecutionParams, false);
                }
                return;
            }

            // Cached expression data is dropped before the properties are unsubscribed; both
            // references are nulled so reactivation rebuilds them.
            if (LibMethods != null)
            {
                ObjectType = null;
                LibMethods.Clear();
                LibMethods = null;
            }

            if (_subscribedProperties != null)
            {
                foreach (ITagProperty p in _subscribedProperties)
                {
                    // Null entries are skipped. Each property is unsubscribed from the same event
                    // that is disposed below, so this must run first.
                    if (p != null)
                        p.Subscribe(_ev, false, false);

                }
                _subscribedProperties = null;
            }

            //Handle screen tags
            if (_subscribedScreenTags != null)
            {
                foreach (ITagProperty p in _subscribedScreenTags)
                {
                    if (p != null)
                        p.Subscribe(_ev, false, false);

                }
                _subscribedScreenTags = null;
            }

            // Disposed last because the property and screen tag loops above still pass this event.
            if (_ev != null)
            {
                _ev.Dispose();
                _ev = null;
            }

        }
        catch
        {
            _isSubscribed = !activate;
        }
    }



        ///
        /// Tells if this logic is a service logic (component specialized in storing stuff).
        /// Services behavior is different from normal logics in the sense that they always add tags to namespace.
        ///
        public bool IsServiceLogic
    {
        get
        {
            return _isServiceLogic;
        }

        set
        {
            _isServiceLogic = value;
        }
    }

    public object GetDefaultValue(Type type)
    {
        // Value types get a zeroed instance, for example 0 for int; reference types and nullables
        // get null.
        if (type.IsValueType)
            return Activator.CreateInstance(type);
        return null;
    }
}
