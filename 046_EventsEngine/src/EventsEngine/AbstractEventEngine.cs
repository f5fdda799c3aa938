/*
 * Runs one configured event at runtime. Execute first checks the owning document's enable result.
 * It then either runs the event's logical expression (action type 0) or raises the static
 * RunService event with the event's service name (action type 1), and writes a debug log line
 * after each action. For tag-trigger events, a deadband check compares the trigger tag's current
 * numeric value with the last stored one and stores the new value on every check. AddLogics and
 * RemoveLogics add or remove the logic unit in the shared EvEngine.Logics collection.
 */
using System;
using System.Collections.Generic;
using EventsEditor;
using Kernel.Logic;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using Editors;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using IEvent = EventsEditor.IEvent;

namespace EventsEngine
{
    public abstract partial class AbstractEventEngine : IEventEngine
    {
        public IEvent _ev;
        public EventsDocument _doc;
        public TimeSpan nextEvent;
        public AbstractEventEngine(IEvent evt, EventsDocument doc, int position)
        {
            new LogicalFactory();  // Force referencing here to make sure it's registered and created properly
            _ev = evt;
            _doc = doc;
        }

        public IEvent Ev
        {
            get { return _ev; }
        }

        public IDocument Document
        {
            get { return _doc; }
        }

        public ILogicalUnit Logic
        {
            get
            {
                return _ev.LogicalExpression;
            }
        }

        public EnumEventType GetType
        {
            get { return EnumEventType.None; }
        }

        public virtual void EnableChanged()
        {
            _doc.EnableChanged();
        }

        /// <summary>
        /// The enable state comes from the document, so every event engine built on the same
        /// document shares one result.
        /// </summary>
        public bool Enabled()
        {
            return _doc.EnableResult;
        }

        public virtual bool CheckCondition()
        {
            return false;
        }

        /// <summary>
        /// executa o evento ou envia o servico de comunicacao
        /// </summary>
        public virtual void Execute()
        {
            // Disabled tag triggers still run the deadband check so the stored old value keeps
            // following the tag; without this, the first check after re-enabling would measure the
            // change from a stale value.
            if (Enabled() == false)
            {
                if (_ev is EventsEditor.EventKernel.EventTagTrigger)
                    ChangeExceedsDeadband();
                return;
            }
            // Action type 0 with a null Logic does nothing, because the else branch only matches
            // action type 1.
            if (_ev.ActionTypeIndex == 0 && Logic != null)
            {
                if (_ev is EventsEditor.EventKernel.EventTagTrigger)
                {
                    if (ChangeExceedsDeadband())
                        Logic.Execute(Logic);
                }
                else
                {
                    Logic.Execute(Logic);
                }
                LogDebug();
            }
            else if (_ev.ActionTypeIndex == 1)
            {
                // A service runs only when at least one handler is subscribed and the event names
                // a non-empty service.
                if (RunService != null && !string.IsNullOrEmpty(Ev.Service))
                {
                    RunService(Ev.Service);
                    LogDebug();
                }
            }
        }

        /// <summary>
        /// Returns false when the tag string fails to parse or has an error code. Returns true when
        /// no TagProperty is found or the tag is neither Integer nor Float. Example: with an old
        /// value of 10, a deadband of 0.5 and a new value of 10.4, the change of 0.4 is below the
        /// deadband, so it returns false and 10.4 is stored; a later 10.9 gives 0.5, which is not
        /// below, so it returns true.
        /// </summary>
        private bool ChangeExceedsDeadband()
        {
            TagProperty EventTag = null;
            TagEnumerator tenum = new GeneralTagEnumerator(((EventsEditor.EventKernel.EventTagTrigger)_ev).TagTrigger.ToString(), null);
            if (!tenum.MoveNext())
                return false;

            KeyValuePair<EnumTagStringErrors, string> err = tenum.Current.ErrorCode;
            if (err.Key != EnumTagStringErrors.NoError)
                return false;

            ITagItem tag = tenum.Current;
            EventTag = tag.Prop as TagProperty;
            // Walks down the Member chain until some level carries a TagProperty.
            while (EventTag == null && tag.Member != null)
            {
                EventTag = tag.Member.Prop as TagProperty;
                tag = tag.Member;
            }

            if (EventTag == null)
                return true;

            if (EventTag.Type != EnumTagType.Integer && EventTag.Type != EnumTagType.Float)
                return true;

            double delta = Double.Parse(EventTag.Value.ToString()) - ((AbstractEvent)_ev).OldTriggerValue;
            ((AbstractEvent)_ev).OldTriggerValue = Double.Parse(EventTag.Value.ToString());
            if (Math.Abs(delta) < ((AbstractEvent) _ev).DeadBand)
                return false;
            
            return true;
        }

        public virtual void Subscribe(Kernel.Engine.IEngine eng, object data, int id, bool activate)
        {
        }

        public virtual void AddLogics()
        {
            if (_ev.ActionTypeIndex == 0)
            {
                if (Logic != null)
                {
                    EvEngine.Logics.Units.Add(Logic);
                }
            }
        }

        public virtual void RemoveLogics()
        {
            if (_ev.ActionTypeIndex == 0)
            {
                if (Logic != null)
                {
                    EvEngine.Logics.Units.Remove(Logic);
                }
            }
        }

        public virtual void StopEngine()
        {
        }

        public virtual string ReasonExecuted
        {
            get { return ""; }
        }


        public void LogDebug()
        {
            int idx = -1;
            string dbgmessage;
            EventsDocument doc = Document as EventsDocument;
            if (doc != null)
            {
                // The event's position in the serialization list is its number in the log; events
                // not in that list produce no message.
                if (doc.eventsList.EventsSerialization.Contains(Ev))
                {
                    idx = doc.eventsList.EventsSerialization.IndexOf(Ev);
                    dbgmessage = string.Format(StringTable.Trigger_Engine_Debug, doc.Name, idx, ReasonExecuted);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, Kernel.Messages.RuntimeSource.Trigger, dbgmessage);
                }
            }
        }

        /// <summary>
        /// Execute service
        /// </summary>
        public delegate void ExecuteService(string ServiceName);

        /// <summary>
        /// The event is static, so every subscriber receives service requests from all engine
        /// instances.
        /// </summary>
        public static event ExecuteService RunService;

        /// <summary>
        /// Lets other code request a service through the same handlers; it does nothing when there
        /// are no subscribers.
        /// </summary>
        public static void RaiseExecuteService(string serviceName)
        {
            if (RunService != null)
                RunService(serviceName);
        }
    }
}
