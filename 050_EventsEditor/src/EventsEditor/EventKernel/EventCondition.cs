/*
 * Represents a condition event: a boolean expression kept both as text and as a parsed logical
 * expression, each serialized under its own name. The two are set through separate properties, so
 * callers that change the text must also supply the matching parsed form. Disposal frees the
 * parsed expression once and then defers to the base event.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Controls;
using Kernel.Logic;
using Kernel.Messages;
using System.Diagnostics.CodeAnalysis;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventCondition", Namespace = "EventsEditor.EventKernel")]
    public class EventCondition : AbstractEvent, IEventConditionTrigger
    {
        /// <summary>
        /// Contains the expression to be evaluated
        /// </summary>
        [DataMember(Name = "ConditionTrigger")]
        private String _conditionExpression;

        /// <summary>
        /// Parsed ConditionTrigger for increasing performance
        /// </summary>
        [DataMember(Name = "ConditionTriggerExpression")]
        private ILogicalExpr _parsedExpr;

        /// <summary>
        /// Flag to indicate if its already disposed.
        /// </summary>
        private bool IsDisposed = false;

        public override EnumEventType Type
        {
            get { return EnumEventType.Condition; }
        }

        public override string StringType
        {
            get { return ConfigSuite.Internationalization.StringTable.ListEvent_ComboCondition; }
        }

        public String ConditionTrigger
        {
            get
            {
                return this._conditionExpression;
            }

            set
            {
                this._conditionExpression = value;
            }
        }

        public ILogicalExpr ConditionTriggerExpression
        {
            get
            {
                return _parsedExpr;
            }
            set
            {
                this._parsedExpr = value;
            }
        }

        public override EditorReference GetEditorReference()
        {
            // Type.ToString() gives "Condition", so the reference pairs the event Id with that
            // name.
            return new EventsEditorReference(this.Id, this.Type.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                if (disposing)
                {
                    _conditionExpression = null;

                    // The null check covers an event whose parsed form was never assigned.
                    if (_parsedExpr != null)
                        _parsedExpr.Dispose();
                    _parsedExpr = null;
                }

                // Base cleanup runs on both the disposing and finalizer paths, and only once
                // because of the IsDisposed guard.
                base.Dispose(disposing);

                this.IsDisposed = true;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EventCondition()
            : base()
        {
            // New conditions start as always true in text form, while the parsed form starts null.
            this._conditionExpression = "true";
        }
    }
}
