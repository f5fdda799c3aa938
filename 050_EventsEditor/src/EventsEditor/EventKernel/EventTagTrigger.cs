/*
 * Represents an event that fires on a tag, holding the tag name and a logical expression, both
 * serialized through DataContract. It reports itself as a Trigger event and uses a localized label
 * for its type. It exposes the tag name twice: raw as entered, and with an '@' prefix added. An
 * editor reference is built from its Id and type name. Disposal releases the expression.
 */
using System;
using System.Runtime.Serialization;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using ConfigSuite;

namespace EventsEditor.EventKernel
{
    #region EventTagTrigger

    [DataContract(Namespace = "EventsEditor.EventKernel", Name = "EventTagTrigger")]
    public class EventTagTrigger : AbstractEvent, IEventTagTrigger
    {
        [DataMember(Name = "TagTrigger")]
        private string mTagTrigger;
        [DataMember(Name = "TagTriggerExpression")]
        private ILogicalExpr mTagTriggerExpression;

        #region Constructor

        public EventTagTrigger()
        {
            // Each new instance gets a fresh Guid, which GetEditorReference later pairs with the
            // type name to build its reference.
            Id = Guid.NewGuid();
            InitLocal();
        }

        protected void InitLocal() { }

        #endregion Constructor

        public override EnumEventType Type { get { return EnumEventType.Trigger; } }
        public override string StringType
        {
            get { return StringTable.ListEvent_ComboTrigger; }
        }

        /// <summary>
        /// Returns the stored name unchanged, so it may be null or lack the '@' prefix, unlike
        /// TagTrigger.
        /// </summary>
        public string TagTriggerInput { get { return mTagTrigger; } }

        public string TagTrigger
        {
            get
            {
                // Example: a stored "Pump1" reads as "@Pump1", a stored "@Pump1" is returned as
                // is, and null reads as an empty string.
                if (mTagTrigger != null)
                {
                    if (!mTagTrigger.StartsWith('@'))
                        return "@" + mTagTrigger;
                    else
                        return mTagTrigger;
                }
                else
                {
                    return String.Empty;
                }
            }
            // The value is stored as given, without adding the prefix, so normalizing happens only
            // on read.
            set { mTagTrigger = value; }
        }

        public ILogicalExpr TagTriggerExpression
        {
            get { return mTagTriggerExpression; }
            // Assigning the reference already held returns early and leaves the field untouched.
            set { if (value == mTagTriggerExpression) return; mTagTriggerExpression = value; }
        }

        public override EditorReference GetEditorReference()
        {
            return new EventsEditorReference(Id, Type.ToString());
        }

        #region Memory Management

        private bool disposed = false;

        protected override void Dispose(bool disposing)
        {

            // The disposed flag makes repeat calls do nothing. Fields are cleared only when
            // disposing is true, but the base class is disposed in both cases.
            if (!this.disposed)
            {
                if (disposing)
                {
                    mTagTrigger = null;
                    if (mTagTriggerExpression != null)
                    {
                        mTagTriggerExpression.Dispose();
                        mTagTriggerExpression = null;
                    }
                }
                base.Dispose(disposing);
                disposed = true;
            }
        }

        #endregion Memory Management

    }
    #endregion EventTagTrigger
}
