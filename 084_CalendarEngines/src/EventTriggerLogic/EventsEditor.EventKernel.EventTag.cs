/*
 * Runs an event whose trigger is a logical expression taken from the EventTagTrigger passed to the
 * base engine. The expression is subscribed right after the base subscription. It is added to and
 * removed from the engine's logic units together with the base logics. Its source text makes up
 * the displayed reason for execution.
 */
using System;
using System.Collections.Generic;
using Kernel.Logic;
using Kernel.Context;
using EventsEditor;
using EventsEditor.EventKernel;
using EventsEngine;

namespace EventTriggerLogic
{
    internal class TagTriggerEngine : AbstractEventEngine
    {
        public TagTriggerEngine(EventTagTrigger e, EventsDocument o, int s) : base(e, o, s)
        {
        }
        public ILogicalExpr TriggerExpression
        {
            get
            {
                return ((EventTagTrigger)_ev).TagTriggerExpression;
            }
		}
		/// <summary>
		/// Declared with new rather than override, so TempUnit is reported only through a
		/// TagTriggerEngine reference; access through the base type uses the base member.
		/// </summary>
		new public EnumEventType ev_type
		{
			get
			{
				return EnumEventType.TempUnit;
			}
		}
		public override bool CheckCondition()
		{
			return true;
		}
        public override void Subscribe(Kernel.Engine.IEngine e, object o, int s, bool t)
        {
            base.Subscribe(e, o, s, t);
            if (TriggerExpression != null)
                ((ILogicalUnit)TriggerExpression).Subscribe(e, o, s, t);
        }
        public override void AddLogics()
        {
            base.AddLogics();
            if (TriggerExpression != null)
                EvEngine.Logics.Units.Add((ILogicalUnit)TriggerExpression);
        }
        public override void RemoveLogics()
        {
            base.RemoveLogics();
            if (TriggerExpression != null)
                EvEngine.Logics.Units.Remove((ILogicalUnit)TriggerExpression);
        }
        public override string ReasonExecuted
        {
            get
            {
                // The expression's source text, with one leading '@' removed, is appended to the
                // localized trigger-reason prefix.
                string reasonDisplayed = ((ILogicalUnit)TriggerExpression).SourceCode;
                if (reasonDisplayed.StartsWith("@"))
                    reasonDisplayed = reasonDisplayed.Substring(1);
                return ConfigSuite.Internationalization.StringTable.Trigger_Reason_Trigger + reasonDisplayed;
            }
        }
    }
}
