/*
 * Defines a condition-triggered event that persists a condition string and a logical expression
 * object. The constructor seeds the string. Dispose runs once: it clears the string, calls the
 * base, then disposes and drops the expression.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
using Kernel.Logic;
using Kernel.Tag;
using Kernel.Messages;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventCondition",
       Namespace = "EventsEditor.EventKernel")]
    public class EventCondition : AbstractEvent
         , IEventConditionTrigger
    {
        [DataMember(Name = "ConditionTrigger")]
        private string              _conditionTrigger;
        [DataMember(Name = "ConditionTriggerExpression")]
        private ILogicalExpr        _conditionTriggerExpression;

        private bool  _disposed = false;
        
        /// <summary>
        /// returns the event type
        /// </summary>
        public override EnumEventType Type
        {
            get { return EnumEventType.Condition; }
        }

        /// <summary>
        ///  returns the string that represents the specific event type
        /// </summary>
        public override string StringType
        {
            get { return StringTable.ListEvent_ComboCondition; }
        }

        public string  ConditionTrigger
        {
            get { return _conditionTrigger; }
            set { _conditionTrigger = value; }
        }

        public ILogicalExpr  ConditionTriggerExpression
        {
            get { return _conditionTriggerExpression; }
            set { _conditionTriggerExpression = value; }
        }

        /// <summary>
        /// Gets the editor reference.
        /// </summary>
        public override EditorReference GetEditorReference()
        {
            return new EventsEditorReference(this.Id, this.Type.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // Free other state (managed objects).
                _conditionTrigger = null;

                // Call Base
                base.Dispose(disposing);
                // The expression may never have been assigned, so it is disposed only when
                // present, after the base has been released.
                if (_conditionTriggerExpression != null)
                    _conditionTriggerExpression.Dispose();
                _conditionTriggerExpression = null;
            }

            // The flag is set even when disposing is false, so repeated calls, from either path,
            // do nothing further.
            _disposed = true;
        }

        public EventCondition()
        {
            // The default condition is the literal text "true". A deserialized instance instead
            // keeps whatever was stored, since the constructor is not run.
            _conditionTrigger = "true";
        }
    }
}
