/*
 * Two undo/redo mementos save and restore per-document settings held in an ArrayList of
 * OPCUADocument objects, found by index. ReadSettingsMemento handles read type and read interval,
 * and SubscriptionMemento handles six subscription values. Each Restore first copies the
 * document's current values into a new memento of the same type. It then writes its stored values
 * back while InUndoRedo is set and returns the new memento, so the opposite operation can put the
 * replaced values back.
 */
using System.Collections;
using OPCUAClientEditor;
using OPCUAClientEditor.Objects.Properties;

namespace OpcUaClientEditor.ReadSettingsUndo
{
    /// <summary>
    /// Represents the ReadSettingsMemento class.
    /// </summary>
    internal class ReadSettingsMemento : UndoRedoCore.UndoableState
    {
        private readonly int readType;
        private readonly int readInterval;
        private readonly int index;

        public ReadSettingsMemento(int index, int readType, int readInterval)
        {
            this.readType = readType;
            this.readInterval = readInterval;
            this.index = index;
        }

        /// <summary>
        /// The new memento is built before any assignment, so it holds the values being replaced;
        /// building it afterwards would return the restored values instead.
        /// </summary>
        public override Memento.IMemento<ArrayList> Restore(ArrayList array)
        {
            // The index must be a valid position whose element is an OPCUADocument, or the lookup
            // or cast throws.
            OPCUADocument doc = (OPCUADocument)array[index];
            ReadSettingsMemento newUnit = new(index, doc.ReadType, doc.ReadInterval);
            // InUndoRedo is true only while the stored values are written and is set back to false
            // right after.
            doc.InUndoRedo = true;
            doc.ReadType = readType;
            doc.ReadInterval = readInterval;
            doc.InUndoRedo = false;
            return newUnit;
        }
    }
}

namespace OpcUaClientEditor.SubscriptionUndo
{
    /// <summary>
    /// Represents the SubscriptionMemento class.
    /// </summary>
    internal class SubscriptionMemento : UndoRedoCore.UndoableState
    {
        private readonly int publishingInterval;
        private readonly uint maxNotificationPerPublish;
        private readonly byte priority;
        private readonly int samplingInterval;
        private readonly uint queueSize;
        private readonly bool discardOldest;
        private readonly int index;

        public SubscriptionMemento(int Index, int publishValue, uint maxNotifPerPublish, byte pri,
            int samplingInterval, uint queueSize, bool discardOld)
        {
            publishingInterval = publishValue;
            maxNotificationPerPublish = maxNotifPerPublish;
            priority = pri;
            this.samplingInterval = samplingInterval;
            this.queueSize = queueSize;
            discardOldest = discardOld;
            index = Index;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList array)
        {
            OPCUADocument doc = (OPCUADocument)array[index];
            // This reference is the same object later written through doc.SubscriptionProperties,
            // so all six values are copied into the new memento before any are changed.
            OPCUASubscriptionProperties subscriptionProperties = doc.SubscriptionProperties;
            Memento.IMemento<ArrayList> unit = new SubscriptionMemento(index, subscriptionProperties.PublishingInterval,
                subscriptionProperties.MaxNotificationPerPublish, subscriptionProperties.Priority,
                subscriptionProperties.SamplingInterval, subscriptionProperties.QueueSize, subscriptionProperties.DiscardOldest);
            doc.InUndoRedo = true;
            doc.SubscriptionProperties.PublishingInterval = publishingInterval;
            doc.SubscriptionProperties.MaxNotificationPerPublish = maxNotificationPerPublish;
            doc.SubscriptionProperties.Priority = priority;
            doc.SubscriptionProperties.SamplingInterval = samplingInterval;
            doc.SubscriptionProperties.QueueSize = queueSize;
            doc.SubscriptionProperties.DiscardOldest = discardOldest;
            doc.InUndoRedo = false;
            return unit;
        }
    }
}
