using System;

namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// Utility Class for encapsule driver address string properties and concatenation.
    /// </summary>
    public class DriverABURI : CommURI, IDriverABURI
    {
        /// <summary>
        /// Inizialize the instance of <see cref="DriverABURI"/> using the driver address string.
        /// </summary>
        public DriverABURI(string uri) : base((uri))
        {
        }

        /// <summary>
        /// Driver address string.
        /// </summary>
        public string Address
        {
            // Each setting is one field of the same delimited Item string: 0 address, 1 tag type,
            // 2 simulation, 3 legacy flag, 4 quantity. Changing an index moves the setting to
            // another field.
            get { return Item.GetElement(0, Separator); }
            set
            {
                // Comparing before writing keeps Item unchanged and raises no change notice when
                // the same value is assigned again.
                if (Address != value)
                {
                    // The whole string is rebuilt and reassigned, so the other fields travel with
                    // it.
                    Item = Item.SetElement(0, value, Separator);
                    SetChanged("Address");
                }
            }
        }

        /// <summary>
        /// 0 --> didIntTag
        /// 1 --> DintTag
        /// 2 --> realTag
        /// 3 --> string 32 characters
        /// 4 --> string 82 characters
        /// When it is necessary it can extended in the future.
        /// </summary>
        public int TagTypeIndex
        {
            get { return Item.GetElementInt(1, Separator); }
            set
            {
                if (TagTypeIndex != value)
                {
                    Item = Item.SetElementInt(1, value, Separator);
                    // The notification name here matches the property name TagTypeIndex, so
                    // listeners bound to "TagTypeIndex" are told of this change.
                    SetChanged("TagTypeIndex");
                }
            }
        }
        /// <summary>
        /// 0 --> SimulationTagTypeIndex.Disabled
        /// 1 --> SimulationTagTypeIndex.Random
        /// 2 --> SimulationTagTypeIndex.Ramp
        /// When it is necessary it can extended in the future.
        /// </summary>
        public int SimulationTypeIndex
        {
            get { return Item.GetElementInt(2, Separator); }
            set
            {
                if (SimulationTypeIndex != value)
                {
                    Item = Item.SetElementInt(2, value, Separator);
                    SetChanged("SimulationTypeIndex");
                }
            }
        }

        
        /// <summary>
        /// Gets or sets if the driver is used only for AB Legacy Tag protocol reads.
        /// </summary>
        public bool IsABLegacy
        {
            get { return Item.GetElementBool(3, Separator); }
            set
            {
                if (IsABLegacy != value)
                {
                    Item = Item.SetElementBool(3, value, Separator);
                    SetChanged("IsABLegacy");
                }
            }
        }

        /// <summary>
        /// Driver quantity string.
        /// </summary>
        public string Quantity
        {
            // Quantity is kept as text, not parsed, so any string is stored as given.
            get { return Item.GetElement(4, Separator); }
            set
            {
                if (Quantity != value)
                {
                    Item = Item.SetElement(4, value, Separator);
                    SetChanged("Quantity");
                }
            }
        }
    }
}
