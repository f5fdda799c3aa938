/*
 * Models a trigger-type event as a DataContract that holds a raw tag string and a logical
 * expression. TagTrigger gives callers the tag with a leading '@', while TagTriggerInput returns
 * the value exactly as stored. Dispose releases the expression before handing off to
 * AbstractEvent.
 */
using System;
using System.Runtime.Serialization;
using Kernel.Logic;
using Kernel;
using ConfigSuite.Internationalization;

namespace EventsEditor.EventKernel
{
    [DataContract(Namespace = "EventsEditor.EventKernel", Name = "EventTagTrigger" )]
    public class EventTagTrigger : AbstractEvent, IEventTagTrigger
    {
        [DataMember(Name = "TagTrigger")]
        string m_strTagTrigger;        

        [DataMember(Name = "TagTriggerExpression")]
        ILogicalExpr m_TriggerExpr;

        private bool disposed = false;
        
        public EventTagTrigger()
        {
            InitLocal();
            // Every new instance gets a fresh Id, which GetEditorReference later passes on
            // together with the event type.
            Id = Guid.NewGuid();
        }
        protected void InitLocal()
        {            
        }

        public override EnumEventType Type
        {
            get { return EnumEventType.Trigger; }
        }

        public override string StringType
        {
            get { return StringTable.ListEvent_ComboTrigger; }
        }

        /// <summary>
        /// Returns the stored text unchanged, so it can be null and has no '@' added.
        /// </summary>
        public string TagTriggerInput
        {
            get { return m_strTagTrigger; }
        }

        public string TagTrigger
        {
            get 
            { 
                // Null maps to an empty string, "Pump" becomes "@Pump", and "@Pump" comes back
                // unchanged; the setter stores whatever it is given.
                if (m_strTagTrigger == null)
                    return "";

                if (!m_strTagTrigger.StartsWith('@')) 
                    return "@" + m_strTagTrigger;

                return m_strTagTrigger; 
            }
            set 
            {
                m_strTagTrigger= value; 
            }
        }

        public ILogicalExpr TagTriggerExpression
        {
            get { return m_TriggerExpr; }
            set { m_TriggerExpr = value; }
        }

        public override Kernel.Messages.EditorReference GetEditorReference()
        {
            return new Kernel.Messages.EventsEditorReference(this.Id, this.Type.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeat calls do nothing. The expression is released whether
            // or not disposing is set, and the finally block makes base.Dispose run even if that
            // release throws.
            if (!this.disposed)
            {
                if (disposing)
                {
                    m_strTagTrigger = null;
                }
                try
                {
                    if (m_TriggerExpr != null)
                        ((IDisposable)m_TriggerExpr).Dispose();
                    m_TriggerExpr = null;
                }                            
                finally
                {
                    base.Dispose(disposing);
                }
                this.disposed = true;
            }
        }
        
    }
}
