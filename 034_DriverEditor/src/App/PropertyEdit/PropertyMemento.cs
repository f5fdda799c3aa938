using DriverEditor;

namespace App.PropertyEdit
{
    using System.Collections;
    using Memento;

    /// <summary>
    /// Restores the value of one document property (PropsDocument) of the driver
    /// </summary>
    internal class PropertyMemento : StateSnapshots.ArrayListMemento
    {
        private readonly int objectId;
        private readonly string oldValue;
        private readonly int propertyIndex;

        /// <param name="objectId">Index of the document in the list of objects</param>
        /// <param name="value">The property value to restore</param>
        /// <param name="propertyIndex">Index of the property in PropsDocument</param>
        public PropertyMemento(int objectId, string value, int propertyIndex)
        {
            this.objectId = objectId;
            this.oldValue = value;
            this.propertyIndex = propertyIndex;
        }

        public override IMemento<ArrayList> Restore(ArrayList items)
        {
            DriverDocument document = (DriverDocument)items[objectId];
            var property = document.PropsDocument[propertyIndex];
            PropertyMemento backup = new PropertyMemento(objectId, property.Value, propertyIndex);
            property.Value = oldValue;
            return backup;
        }
    }
}
