/*
 * Runs tag-trigger events by linking the event's logical trigger expression into the engine's
 * lifecycle. Each override calls the base first, then subscribes the expression or adds it to or
 * removes it from EvEngine.Logics.Units, skipping that step when there is no expression.
 * CheckCondition returns true, so firing depends on the expression.
 */
using EventsEditor;
using EventsEditor.EventKernel;
using EventsEngine;
using Kernel.Logic;
using ConfigSuite.Internationalization;

namespace TriggerEngines;

internal class TagTriggerEngine : AbstractEventEngine
{
    public TagTriggerEngine(EventTagTrigger tagTrigger, EventsDocument document, int index) : base(tagTrigger, document, index) { }

    /// <summary>
    /// Read from the event given to the constructor, cast to EventTagTrigger on each access.
    /// </summary>
    public ILogicalExpr TriggerExpression
    { get { return ((EventTagTrigger)_ev).TagTriggerExpression; } }

    public EnumEventType EventType
    { get { return EnumEventType.None; } }

    public override bool CheckCondition()
    {
        return true;
    }

    public override void Subscribe(Kernel.Engine.IEngine iEng, object oi, int s, bool isManualInvoked)
    {
        base.Subscribe(iEng, oi, s, isManualInvoked);
        if (TriggerExpression != null)
            TriggerExpression.Subscribe(iEng, oi, s, isManualInvoked);
    }

    public override void AddLogics()
    {
        base.AddLogics();
        if (TriggerExpression != null)
        {
            EventsEngine.EvEngine.Logics.Units.Add(TriggerExpression);
        }
    }

    public override void RemoveLogics()
    {
        base.RemoveLogics();
        if (TriggerExpression != null)
        {
            EventsEngine.EvEngine.Logics.Units.Remove(TriggerExpression);
        }
    }

    public override string ReasonExecuted
    {
        get
        {
            string expr = TriggerExpression?.SourceCode ?? string.Empty;
            if (expr.StartsWith('@'.ToString()))
                expr = expr.Substring(1);
            else
                return StringTable.Trigger_Reason_Trigger + expr;

            return StringTable.Trigger_Reason_Trigger + expr;
        }
    }
}
