using System;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using EventsEditor;
using EventsEditor.EventKernel;
using System.Collections.Generic;
using Kernel.Logic;
using Kernel.Tag;
using Editors;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Messages;

namespace EventsEngine
{
	/// <summary>
	/// Summary description for AbstractEventEngine.
	/// </summary>
	public abstract class AbstractEventEngine : IEventEngine
	{
		public IEvent _ev=null;
		public EventsEditor.EventsDocument _doc = null;

		/// <summary>
		/// Next time the event would be executed
		/// </summary>
		public TimeSpan nextEvent = TimeSpan.MinValue;
		
		/// <summary>
		/// position is not used here.
		/// </summary>
		public AbstractEventEngine(IEvent evt,EventsDocument doc,int position)
		{
			_ev=evt;
			_doc=doc;

			//Create A Logical Factory
			new Kernel.Logic.LogicalFactory();
		}

		#region IEventEngine Members

		public IEvent Ev
		{
			get
			{
				return _ev;
			}
		}

		public Editors.IDocument Document
		{
			get
			{
				return _doc;
			}
		}

		public Kernel.Logic.ILogicalUnit Logic
		{
			get
			{
				return  _ev.LogicalExpression;
			}
		}

		/// <summary>
		/// Event Enumeration Classification
		/// </summary>
		public EventsEditor.EnumEventType GetType
		{
			get
			{
				return EnumEventType.executionEngine;
			}
		}

		/// <summary>
		/// Called when Event Enable Status is changed
		/// </summary>
            public virtual void EnableChanged()
            {
                _doc.EnableChanged();
            }

		/// <summary>
		/// Returns the Event TagEnable Enable status
		/// </summary>
		/// <returns>Boolean, determining whether the event is enabled</returns>
		public bool Enabled()
		{
			return _doc.EnableResult;
		}
		
		
		/// <summary>
		/// Check Event Condition
		/// </summary>
            public virtual bool CheckCondition()
            {
                return false;
            }

            /// <summary>
            /// This event is raised when a trigger is fired, and a service attached to this trigger is executed
            /// </summary>
            public static event ExecuteService RunService = null;

		public virtual void Execute()
		{
			//Check If Event Is Enabled
			if(!Enabled())
			{
				//Keep the trigger value up to date
				if(_ev is EventTagTrigger)
					TriggerValueChanged();
				return ;
			}
			if (_ev.ActionTypeIndex ==(int)EnumEventAction.ExecuteLogics)
			{
				//Check for Null logic
				if(Logic==null)
					return;

				//If Event is just shown then just dump to debug console
				if(_ev is EventTagTrigger && !TriggerValueChanged())
				{
					LogDebug();
					return;
				}
				
				Logic.Execute(this.Logic);

				//Dump to Debug console
				LogDebug();
			}
			else if (_ev.ActionTypeIndex ==(int)EnumEventAction.ExecuteService)
			{
				//Check for Null Service
				if(RunService == null || string.IsNullOrEmpty(Ev.Service)==true)
					return;

				//If Event is just shown then just dump to debug console
				if(_ev is EventTagTrigger && !TriggerValueChanged())
				{
					LogDebug();
					return;
				}
				
				//Call Subscribers
				RunService(Ev.Service);

				//Dump to Debug console
				LogDebug();
			}
		}

		/// <summary>
		/// Returns true when the tag cannot be resolved to a TagProperty or is not analog or
		/// integer, so such events run on every call. Returns false when no tag item is enumerated
		/// or the first one reports an error. Only the first item with a successful parse is
		/// checked.
		/// </summary>
		private bool TriggerValueChanged()
		{
			//Check Comparison
			GeneralTagEnumerator enumerator = new GeneralTagEnumerator(((EventTagTrigger)_ev).TagTrigger.ToString(), (Dictionary<string, string>)null);
			while (enumerator.MoveNext())
			{
				KeyValuePair<EnumTagStringErrors, string> kvp = enumerator.Current.ErrorCode;
				if (kvp.Key != EnumTagStringErrors.TAGERR_SUCCESS)
					break;

				ITagItem Tip = enumerator.Current;
				TagProperty ValorTag = Tip.Prop as TagProperty;
				// Walks down through Member until it reaches an item that has a TagProperty.
				while (ValorTag == null && Tip.Member != null)
				{
					ValorTag = Tip.Member.Prop as TagProperty;
					Tip = Tip.Member;
				}
				//Check if the tag is found
				if (ValorTag == null)
					return true;

				//Deadband only applies to numeric tags
				if (ValorTag.Type != EnumTagType.etagANALOG && ValorTag.Type != EnumTagType.etagINTEGER)
					return true;
				
				//Check the deadband variation of the tag
				double delta = double.Parse(ValorTag.Value.ToString()) - ((AbstractEvent)_ev).OldTriggerValue;
				((AbstractEvent)_ev).OldTriggerValue = double.Parse(ValorTag.Value.ToString());
				
				// Because the test is >=, a deadband of zero fires on every call, even when the
				// value is unchanged.
				return Math.Abs(delta) >= ((AbstractEvent)_ev).DeadBand;
			}
			return false;
		}

		/// <summary>
		/// Subscribe To Alarm Events
		/// </summary>
		public virtual void Subscribe(Kernel.Engine.IEngine eng, object data,int id,bool activate)
		{
			
		}

            /// <summary>
            /// Used to add event logic
            /// </summary>
            public virtual void AddLogics()
            {
                // Only logic-type events with a non-null expression are added to the shared logic
                // units. RemoveLogics has the same condition, so the two calls stay symmetric.
                if (_ev.ActionTypeIndex == (int)EnumEventAction.ExecuteLogics)
                {
                    if (Logic != null)
                        EvEngine.Logics.Units.Add(Logic);
                }
            }

            /// <summary>
            /// Used to remove event logic
            /// </summary>
            public virtual void RemoveLogics()
            {
                if (_ev.ActionTypeIndex == (int)EnumEventAction.ExecuteLogics)
                {
                    if (Logic != null)
                        EvEngine.Logics.Units.Remove(Logic);
                }
            }

            /// <summary>
            /// Stop the event engine
            /// </summary>
            public virtual void StopEngine()
            {
            }

            /// <summary>
            /// Returns the event execution reason
            /// </summary>
            public virtual string ReasonExecuted
            {
                get { return ""; }
            }

            /// <summary>
            /// Dump event execution to debug console
            /// </summary>
            public void LogDebug()
            {
                int eventIndex = -1;
                EventsDocument doc = Document as EventsDocument;
                if (doc == null)
                    return;
                // eventIndex stays -1 when the event is not in the document's serialized list.
                if (doc.eventsList.EventsSerialization.Contains(_ev) == true)
                    eventIndex = doc.eventsList.EventsSerialization.IndexOf(_ev);

                string threadName = ReasonExecuted;

                string debugMessage = string.Format(StringTable.Trigger_Engine_Debug, doc.Name, eventIndex, threadName);
                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Events, debugMessage);
            }

            public static void RaiseExecuteService(string serviceName)
            {
                if (AbstractEventEngine.RunService != null)
                    AbstractEventEngine.RunService(serviceName);
            }
            #endregion
        }
}
