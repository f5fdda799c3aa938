/*
 * Holds one member of a driver data structure: its name, type, PLC type, array size, per-element
 * length and offset. Each property setter raises PropertyChanged only when the value actually
 * changes. Setting PlcType also looks up a length in DriverHelper.PlcTypes and assigns it through
 * Length, so both changes are raised. Subscriptions are swapped in with compare-exchange loops,
 * and RegisterOnPropertyChanged drops an earlier copy of the same handler first. Dispose clears
 * the string fields once, guarded by a flag.
 */
using System;
using System.Collections.Generic;
using System.Management;
using ConfigSuite;

namespace Kernel.Helpers.Drivers
{
    public class DriverStructureItem : System.ComponentModel.INotifyPropertyChanged
    {
        string member;
        string type;
        string plcType;
        /// <summary>
        /// Defaults to 1 so a new item counts as one element in GetItemLength.
        /// </summary>
        int arraySize = 1;
        int length;
        int offset;

        public string Member { get { return member; } set { if (member != value) { member = value; SetChanged("Member"); } } }
        public string Type { get { return type; } set { if (type != value) { type = value; SetChanged("Type"); } } }
        public string PlcType
        {
            get { return plcType; }
            set
            {
                if (plcType != value)
                {
                    plcType = value;
                    int result;
                    // Length changes only when the type is a known key; an unknown type keeps the
                    // previous length. A null type also keeps the previous length.
                    if (value != null && DriverHelper.PlcTypes.TryGetValue(value, out result))
                        Length = result;
                    SetChanged("PlcType");
                }
            }
        }
        public int ArraySize { get { return arraySize; } set { if (arraySize != value) { arraySize = value; SetChanged("ArraySize"); } } }
        public int Length { get { return length; } set { if (length != value) { length = value; SetChanged("Length"); } } }
        public int Offset { get { return offset; } set { if (offset != value) { offset = value; SetChanged("Offset"); } } }

        public int GetItemLength()
        {
            // A negative size or length gives 0; otherwise ArraySize 4 and Length 2 give 8.
            if (ArraySize < 0 || Length < 0) return 0;
            return ArraySize * Length;
        }

        public string GetLabelInfo()
        {
            // Reads the fields directly, so a null name or type formats as empty text.
            return String.Format("{0} - {1} (array size: {2}, length: {3}, offset: {4})", member, plcType, arraySize, length, offset);
        }

        public DriverStructureItem Clone()
        {
            // PlcType is assigned before Length, so the copied Length wins over any looked-up
            // length; if the lookup gives 4 but the source Length is 8, the clone keeps 8.
            // Handlers are not carried over.
            return new DriverStructureItem() { Member = this.Member, Type = this.Type, PlcType = this.PlcType, ArraySize = this.ArraySize, Length = this.Length, Offset = this.Offset };
        }

        /// <summary>
        /// Backing delegate for PropertyChanged; the add and remove accessors update it and
        /// SetChanged invokes it.
        /// </summary>
        System.ComponentModel.PropertyChangedEventHandler nonVolatileChangeHandler;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                System.ComponentModel.PropertyChangedEventHandler eventHandler;
                System.ComponentModel.PropertyChangedEventHandler curr = nonVolatileChangeHandler;
                // Reads the current list, builds a combined one and stores it only if the field
                // still holds what was read; if another thread changed it meanwhile, the loop
                // retries with the newer list.
                do
                {
                    eventHandler = curr;
                    System.ComponentModel.PropertyChangedEventHandler updated = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(eventHandler, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref nonVolatileChangeHandler, updated, eventHandler);
                } while (eventHandler != curr);
            }
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler eventHandler;
                System.ComponentModel.PropertyChangedEventHandler curr = nonVolatileChangeHandler;
                // Same retry pattern as add, using Delegate.Remove to build the new list.
                do
                {
                    eventHandler = curr;
                    System.ComponentModel.PropertyChangedEventHandler updated = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(eventHandler, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref nonVolatileChangeHandler, updated, eventHandler);
                } while (eventHandler != curr);
            }
        }

        protected void SetChanged(string prop)
        {
            // Does nothing when no handler is subscribed.
            if (nonVolatileChangeHandler != null)
                nonVolatileChangeHandler(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Removes any earlier subscription with the same method and target first, so repeated
        /// registration leaves one copy instead of raising the event twice.
        /// </summary>
        public void RegisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            if (nonVolatileChangeHandler == null)
                PropertyChanged += handler;
            else
            {
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
            }
        }

        public void UnregisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            if (nonVolatileChangeHandler == null) return;
            // Matches on Method and Target, so a subscription with the same method from another
            // target instance is kept.
            foreach (var del in nonVolatileChangeHandler.GetInvocationList())
            {
                if (del.Method == handler.Method && ReferenceEquals(del.Target, handler.Target))
                {
                    // GetInvocationList returns a separate array, so unsubscribing inside the loop
                    // does not disturb the iteration.
                    PropertyChanged -= (System.ComponentModel.PropertyChangedEventHandler)del;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        bool disposedValue = false;
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes later calls do nothing; with disposing false only the flag is set.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    member = null;
                    type = null;
                    plcType = null;
                }
                this.disposedValue = true;
            }
        }
    }
}
