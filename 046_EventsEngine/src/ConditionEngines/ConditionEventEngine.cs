using Kernel.Engine;
using EventsEditor;
using EventsEditor.EventKernel;
using EventsEngine;

namespace ConditionEngines
{
    internal class ConditionEventEngine : AbstractEventEngine
    {
        /// <summary>
        /// Last evaluated result of the expression. It starts false, so a condition already true at
        /// the first check counts as a change.
        /// </summary>
        public bool IsConditionMet;
        public ConditionEventEngine(EventCondition condition, EventsEditor.EventsDocument document, int index) : base(condition, document, index) 
        {
            SetConditionResult(false);
        }

        /// <summary>
        /// Condition trigger expression
        /// </summary>
        public Kernel.Logic.ILogicalExpr GetConditionExpression()
        {
            return ((EventCondition)Ev).ConditionTriggerExpression;
        }

        /// <summary>
        /// Condition trigger flag, whether its state is true
        /// </summary>
        public bool GetConditionResult()
        {
            return IsConditionMet;
        }

        /// <summary>
        /// Mark condition trigger state
        /// </summary>
        public void SetConditionResult(bool met)
        {
            IsConditionMet = met;
        }

        /// <summary>
        /// Get the type of event trigger engine
        /// </summary>
        public EventsEditor.EnumEventType GetEventType()
        {
            return EnumEventType.Condition;
        }

        /// <summary>
        /// Guess whether the condition trigger according to value of expression
        /// </summary>
        public override bool CheckCondition()
        {
            bool blnState = false;
            // With no expression, the stored result is returned unchanged and ConditionTrue is not
            // touched.
            if (GetConditionExpression() != null)
            {
               // Evaluated with a null argument, and the expression must yield a bool.
               blnState = ((Kernel.Logic.ILogicalUnit)GetConditionExpression()).Execute<bool>(null);

               // ConditionTrue changes only on a change of state. The engine is added once on a
               // false-to-true edge and removed on true-to-false, and never added twice while the
               // condition stays true.
               if (blnState != GetConditionResult())
               {
                  if (blnState)
                  {
                     EventsEngine.EvEngine.ConditionTrue.Add(this);
                  }
                  else
                  {
                     EventsEngine.EvEngine.ConditionTrue.Remove(this);
                  }
               }

               SetConditionResult(blnState);
               return GetConditionResult();
            }
            else
            {
               return GetConditionResult();
            }
        }

        /// <summary>
        /// Subscribe logic changed event from engine
        /// </summary>
        public override void Subscribe(Kernel.Engine.IEngine eng, object data, int id, bool activate)
        {
            base.Subscribe(eng, data, id, activate);

            // The expression subscribes with the same engine arguments, so it sees the same logic
            // changes as the event.
            if (GetConditionExpression() != null)
            {
                ((Kernel.Logic.ILogicalUnit)GetConditionExpression()).Subscribe(eng, data, id, activate);
            }
        }

        /// <summary>
        /// Add the condition logic to the engine logics
        /// </summary>
        public override void AddLogics()
        {
            base.AddLogics();

            if (GetConditionExpression() != null)
            {
                // The expression joins the shared unit list and must be removed through
                // RemoveLogics, or it stays evaluated after the engine goes.
                EventsEngine.EvEngine.Logics.Units.Add((Kernel.Logic.ILogicalUnit)GetConditionExpression());
            }
        }

        /// <summary>
        /// Remove the condition logic from the engine logics
        /// </summary>
        public override void RemoveLogics()
        {
            base.RemoveLogics();

            if (GetConditionExpression() != null)
            {
                EventsEngine.EvEngine.Logics.Units.Remove((Kernel.Logic.ILogicalUnit)GetConditionExpression());
            }
        }

        public override string ReasonExecuted
        {
            get
            {
                // Reads the expression's source code, so an expression must be set.
                return ConfigSuite.Internationalization.StringTable.Trigger_Reason_Condition + ((Kernel.Logic.ILogicalUnit)GetConditionExpression()).SourceCode;
            }
        }
    }
}
