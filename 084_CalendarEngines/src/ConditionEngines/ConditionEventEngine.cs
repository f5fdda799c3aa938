/*
 * Evaluates an EventCondition's logical expression and caches whether it is currently true. The
 * cache starts false. The engine adds itself to the shared EvEngine.ConditionTrue collection when
 * the result turns true and removes itself when it turns false. Subscribe, AddLogics and
 * RemoveLogics first call the base behaviour and then also pass the trigger expression on, when
 * one exists.
 */
using Kernel.Logic;
using ConfigSuite.Internationalization;
using EventsEditor;
using EventsEditor.EventKernel;

using Kernel;

namespace ConditionEngines
{
    internal class ConditionEventEngine : EventsEngine.AbstractEventEngine
    {
        public bool ConditionResult;
        public ConditionEventEngine(EventCondition condition, EventsDocument document, int index)
          : base((object)condition, document, index)
        {
            this.SetConditionResult(false);
        }

        public ILogicalExpr GetTriggerExpression()
        {
            return ((EventCondition)this._ev).ConditionTriggerExpression;
        }

        public bool GetConditionResult()
        {
            return this.ConditionResult;
        }

        public void SetConditionResult(bool value)
        {
            this.ConditionResult = value;
        }

        public EventsEditor.EnumEventType GetEngineType()
        {
            return EventsEditor.EnumEventType.Condition;
        }

        /// <summary>
        /// Only a change in result touches ConditionTrue, so repeated true results never add the
        /// engine twice. For example, with a cached false and a true evaluation, the engine is
        /// added and the cache set to true. The next true evaluation returns early. With no
        /// expression, the cached value is returned unchanged.
        /// </summary>
        public override bool CheckCondition()
        {
            if (this.GetTriggerExpression() == null)
                return this.GetConditionResult();

            // The expression is evaluated with a null argument and its result is read as a bool.
            bool result = this.GetTriggerExpression().Execute<bool>(null);
            if (result == this.GetConditionResult())
                return this.GetConditionResult();

            if (result)
                EventsEngine.EvEngine.ConditionTrue.Add(this);
            else
                EventsEngine.EvEngine.ConditionTrue.Remove(this);

            this.SetConditionResult(result);
            return this.GetConditionResult();
        }

        public override void Subscribe(Kernel.Engine.IEngine engine, object owner, int index, bool flag)
        {
            base.Subscribe(engine, owner, index, flag);
            // The expression subscribes with the same engine, owner, index and flag as the base,
            // so the two stay paired.
            if (this.GetTriggerExpression() != null)
                this.GetTriggerExpression().Subscribe(engine, owner, index, flag);
        }

        public override void AddLogics()
        {
            base.AddLogics();
            // The expression is registered as its own logic unit. RemoveLogics takes out the same
            // instance.
            if (this.GetTriggerExpression() != null)
                EventsEngine.EvEngine.Logics.Units.Add(this.GetTriggerExpression());
        }

        public override void RemoveLogics()
        {
            base.RemoveLogics();
            if (this.GetTriggerExpression() != null)
                EventsEngine.EvEngine.Logics.Units.Remove(this.GetTriggerExpression());
        }

        public override string ReasonExecuted
        {
            get
            {
                return StringTable.Trigger_Reason_Condition
                  + this.GetTriggerExpression().SourceCode;
            }
        }
    }

}
