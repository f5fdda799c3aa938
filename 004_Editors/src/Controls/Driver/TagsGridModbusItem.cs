/*
 * Holds one Modbus tag row for an editing grid: it parses a communication URI into type, I/O,
 * item, length and address values, and keeps editable display copies of address and length that
 * reach the real values only when validation passes. Setters raise PropertyChanging before a
 * change (skipped while InUndoRedo is set) and PropertyChanged after it. An undo/redo host can
 * therefore capture old values, then replay them without capturing again. Validation messages from
 * the display setters are stored and served per column through IDataErrorInfo. hasChangeConfig
 * compares the row with the URI stored on a tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ConfigSuite;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using Kernel.Tag;

namespace Editors.Controls.Driver
{
    public class TagsGridModbusItem : IDriverItem, INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDisposable, IDataErrorInfo
    {
        public TagsGridModbusItem()
        {
        }
        /// <summary>
        /// Assigns the backing fields directly rather than through the setters, so no events fire
        /// and no validation runs; the display copies start equal to the parsed address and length.
        /// </summary>
        public TagsGridModbusItem(string commURI, string tagName)
        {
            tag = tagName;
            IDriverModbusURI driverURI = new DriverModbusURI(commURI);
            typeIndex = driverURI.TypeIndex;
            ioIndex = driverURI.IOIndex;
            item = driverURI.Item;
            length = driverURI.Length;
            address = driverURI.Address;
            displayAddress = Address;
            displayLength = Length;
        }

        private string tag = "";
        public string Tag
        {
            get { return tag; }
            // OldTag is captured only while it is still empty, so it keeps the name from before
            // the first rename. For example, renaming "A" to "B" to "C" leaves OldTag as "A".
            // During undo/redo neither the changing event nor the capture happens.
            set { if (tag == value) return; if (!_inUndoRedo) { SetChanging("Tag"); if (string.IsNullOrEmpty(oldTag)) OldTag = tag; } tag = value; SetChanged("Tag"); }
        }
        private string oldTag;
        public string OldTag
        {
            get { return oldTag; }
            set { oldTag = value; }
        }

        private string item;
        public string Item
        {
            get { return item; }
            set { if (item == value) return; item = value; SetChanged("Item"); }
        }

        private string displayAddress;
        public string DisplayAddress
        {
            get { return displayAddress; }
            set
            {
                if (displayAddress == value) return;
                WPFHelpers.Validation.DriverModbusAddressValidationRules rule = new WPFHelpers.Validation.DriverModbusAddressValidationRules();
                // The address rule accepts bit addresses only for the IOIndex 3 / TypeIndex 0
                // combination.
                if (IOIndex == 3 && TypeIndex == 0)
                    rule.AcceptBit = true;
                var validationResult=rule.Validate(value, System.Threading.Thread.CurrentThread.CurrentCulture);
                // The raw text is stored even when it is invalid, so the grid keeps showing what
                // was typed. Address keeps its last valid value and error holds the message.
                displayAddress = value;
                if(validationResult.IsValid)
                {
                    // This re-enters the Address setter, which calls back into DisplayAddress;
                    // that second call returns at once because displayAddress already equals
                    // value, so the loop stops.
                    Address = value;
                }
                else
                {
                    error = validationResult.ErrorContent.ToString();
                }
                SetChanged("DisplayAddress");
            }
        }

        private string address;
        public string Address
        {
            get { return address; }
            set
            {
                if (address != value)
                {
                    if (!_inUndoRedo)
                        SetChanging("Address");
                    address = value;
                    // Routes the value back through validation. If the value is valid, the Address
                    // setter is re-entered and returns without change. If it is invalid, error is
                    // set, but the next line clears it, so a direct Address assignment always ends
                    // with no address error.
                    DisplayAddress = value;
                    SetChanged("Address");
                }
                error = "";
            }
        }

        private int ioIndex;
        public int IOIndex
        {
            get { return ioIndex; }
            set
            {
                if (ioIndex == value)
                    return;
                if (!_inUndoRedo)
                    SetChanging("IOIndex");
                ioIndex = value;
                // Re-validates the current address under the new IOIndex, because whether bit
                // addresses are accepted depends on IOIndex.
                DisplayAddress = Address;
                if (IOIndex == 0 || IOIndex == 1)
                {
                    if (Address != null && Address.Contains("."))
                        DisplayAddress = Address.Split(new string[] {"."}, StringSplitOptions.None)[0];
                    if (typeIndex != 0)
                    {
                        // Fields are written directly, so only IOIndex raises PropertyChanging for
                        // this step, while TypeIndex, Length and DisplayLength announce their new
                        // values through PropertyChanged. Any pending length error is cleared
                        // along with them.
                        typeIndex = 0;
                        length = 1;
                        displayLength = 1;
                        errorLength = "";
                        SetChanged("TypeIndex");
                        SetChanged("Length");
                        SetChanged("DisplayLength");
                    }
                }
                // TypeIsEnabled is computed from IOIndex, so its change has to be announced here.
                SetChanged("TypeIsEnabled");
                SetChanged("IOIndex");
            }
        }

        private int typeIndex;
        public int TypeIndex
        {
            get { return typeIndex; }
            set { if (typeIndex == value) return; if (!_inUndoRedo) SetChanging("TypeIndex"); typeIndex = value; SetChanged("TypeIndex"); }
        }

        public bool TypeIsEnabled
        {
            get {
                // Type is locked for IOIndex 0 and 1, matching the reset to type 0 in the IOIndex
                // setter; every other IOIndex enables it.
                if (IOIndex == 0)
                    return false;
                if (IOIndex != 1)
                    return true;
                else
                    return false;
            }
        }

        private int length;
        public int Length
        {
            get { return length; }
            set
            {
                if (length != value)
                {
                    if (!_inUndoRedo)
                        SetChanging("Length");
                    length = value;
                    // Mirrors the address pair: DisplayLength validates and calls back into
                    // Length, which then returns early because length already matches.
                    DisplayLength = value;
                    SetChanged("Length");
                }
                // Runs even when the value is unchanged, so assigning Length always clears a stale
                // length error.
                errorLength = "";
            }
        }

        private  int displayLength;
        public int DisplayLength
        {
            get { return displayLength; }
            set {
                if (displayLength == value) return;
                // Lengths below 1 fail validation. For example, entering 0 leaves displayLength at
                // 0 while Length keeps its previous value, and errorLength holds the message.
                System.Windows.Controls.ValidationRule rule = new WPFHelpers.Validation.IntegerValidationRules {min = 1};
                var validationResult = rule.Validate(value, System.Threading.Thread.CurrentThread.CurrentCulture);
                displayLength = value;
                if (validationResult.IsValid)
                {
                    Length = value;
                    errorLength = "";
                }
                else
                {
                    errorLength = validationResult.ErrorContent.ToString();
                }
                SetChanged("DisplayLength");
            }
        }

        /// <summary>
        /// The field and the InUndoRedo property expose the same flag. While it is true, setters
        /// skip PropertyChanging, and the Tag setter also skips the OldTag capture.
        /// </summary>
        public bool _inUndoRedo;
        public bool InUndoRedo
        {
            get { return _inUndoRedo; }
            set { _inUndoRedo = value; }
        }

        /// <summary>
        /// Compares only type, length, I/O index and address, using the committed values rather
        /// than the display copies; Tag and Item are not compared. It returns true at the first
        /// difference found.
        /// </summary>
        public bool hasChangeConfig(ITag tag)
        {
            int controlValue;
            IDriverModbusURI driverURI = new DriverModbusURI(tag.Comm.ValueString);
            controlValue = driverURI.TypeIndex;
            if (!controlValue.Equals(TypeIndex))
                return true;
            controlValue = driverURI.Length;
            if (!controlValue.Equals(length))
                return true;
            controlValue = driverURI.IOIndex;
            if (!controlValue.Equals(IOIndex))
                return true;
            if (!driverURI.Address.Equals(Address))
                return true;
            return false;
        }
        
        #region IO ITEM
        public object Clone()
        {
            // The initializer runs the setters in the order written. TypeIndex and Length come
            // after IOIndex, so the source values overwrite the reset that IOIndex 0 or 1 applies.
            // OldTag comes last, replacing the empty value the Tag setter captures on the fresh
            // object. The clone has no subscribers, so no events are seen.
            return new TagsGridModbusItem
            {
                Tag = this.Tag,
                Item = this.Item,
                Address = this.Address,
                IOIndex = this.IOIndex,
                TypeIndex = this.TypeIndex,
                Length = this.Length,
                OldTag = this.OldTag
            };
        }
        #endregion

        #region INotifyPropertyChanged Members
        //This defines an event handler delegate type
        private PropertyChangedEventHandler handler;

        //This defines a new Public Event called ProertyChanged.  Typically, you invoke PropertyChanged (defined below) rather then invoking this directly.
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler oldHandler, currentHandler, newHandler;
                do
                {
                    oldHandler = handler;
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
                    // Lock-free update: if another thread replaced handler between the read and
                    // the exchange, CompareExchange returns a different delegate and the loop
                    // retries with the fresh value.
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref handler, newHandler, oldHandler);
                } while (currentHandler != oldHandler);

            }
            remove
            {
                PropertyChangedEventHandler oldHandler, currentHandler, newHandler;
                do
                {
                    oldHandler = handler;
                    // Same retry pattern as add, with Delegate.Remove taking the subscriber out of
                    // the current chain.
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref handler, newHandler, oldHandler);
                } while (currentHandler != oldHandler);

            }
        }
        //Use this to invoke PropertyChanged in your Properties' Set (see above)
        protected void SetChanged(string prop)
        {
            if (handler == null)
                return;

            // Subscribers run synchronously on the calling thread, after the field has already
            // been updated.
            handler.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Registers the change handler.
        /// </summary>
        /// <param name="handler">Handler.</param>
	    public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // no validation at compilation time
            if (LogicalCompiler.ValidatingApplication)
                return;

            // dont register the same handler twice
            if (this.handler != null)
                UnregisterOnPropertyChanged(handler);

            // add the new handler
            this.PropertyChanged += handler;
        }

        /// <summary>
        /// Unregisters the change handler.
        /// </summary>
        /// <param name="handler">Handler.</param>
	    public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // check to see if this handler is registered
            if (this.handler == null) return;

            // Iterates over a snapshot of the invocation list, so removing entries inside the loop
            // does not disturb the iteration.
            Delegate[] invList = this.handler.GetInvocationList();

            for (int i = 0; i < invList.Length; i++)
            {
                Delegate d = invList[i];
                // Matches on Method only, ignoring the target. Every subscribed delegate for the
                // same method is removed, whichever object it is bound to.
                if (d.Method == handler.Method)
                {
                    this.PropertyChanged -= (PropertyChangedEventHandler)d;
                }
            }
        }
        #endregion

        #region INotifyPropertyChanging Members
        //This defines an event handler delegate type
        private PropertyChangingEventHandler changing;

        //This defines a new Public Event called ProertyChanging.  Typically, you invoke PropertyChanging (defined below) rather then invoking this directly.
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler oldHandler, currentHandler, newHandler;
                do
                {
                    oldHandler = changing;
                    newHandler = (PropertyChangingEventHandler)Delegate.Combine(oldHandler, value);
                    // Same compare-and-retry loop as PropertyChanged, applied to the changing
                    // chain.
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref changing, newHandler, oldHandler);
                } while (currentHandler != oldHandler);

            }
            remove
            {
                PropertyChangingEventHandler oldHandler, currentHandler, newHandler;
                do
                {
                    oldHandler = changing;
                    newHandler = (PropertyChangingEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref changing, newHandler, oldHandler);
                } while (currentHandler != oldHandler);

            }
        }
        //Use this to invoke PropertyChanging in your Properties' Set (see above)
        protected void SetChanging(string prop)
        {
            if (changing == null)
                return;

            // Runs before the backing field changes, so a handler reading the property still sees
            // the old value.
            changing.Invoke(this, new PropertyChangingEventArgs(prop));
        }

        /// <summary>
        /// Registers the change handler.
        /// </summary>
        /// <param name="handler">Handler.</param>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            // no validation at compilation time
            if (LogicalCompiler.ValidatingApplication)
                return;

            // dont register the same handler twice
            if (changing != null)
                UnregisterOnPropertyChanging(handler);

            // add the new handler
            this.PropertyChanging += handler;
        }

        /// <summary>
        /// Unregisters the change handler.
        /// </summary>
        /// <param name="handler">Handler.</param>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            // check to see if this handler is registered
            if (changing == null) return;

            Delegate[] invList = changing.GetInvocationList();

            for (int i = 0; i < invList.Length; i++)
            {
                Delegate d = invList[i];
                // As with PropertyChanged, entries are matched by method alone, so all delegates
                // for that method are removed.
                if (d.Method == handler.Method)
                {
                    PropertyChanging -= (PropertyChangingEventHandler)d;
                }
            }
        }

        #endregion

        #region IDataErrorInfo Members
        public string Error
        {
            // No object-level error is reported; validation messages exist only per column through
            // the indexer.
            get { return null; }
        }
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                // Only DisplayAddress and DisplayLength carry messages; every other column reports
                // an empty string, meaning no error.
                if (columnName == "DisplayAddress")
                    return error;
                else
                {
                    if (columnName == "DisplayLength")
                        return errorLength;
                }
                return "";
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // SuppressFinalize follows the standard dispose pattern; the class declares no
            // finalizer and holds no unmanaged resources.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (alreadyDisposed) return;
            if (disposing)
            {
                // Only string fields are released. Event subscribers stay attached, and the
                // numeric values keep their last state.
                address = null;
                error = null;
                errorLength = null;
                item = null;
                oldTag = null;
                tag = null;
            }
            alreadyDisposed = true;
        }

        #endregion

        #region Private Members

        private bool alreadyDisposed;
        /// <summary>
        /// Starting at empty strings means a new row shows no validation errors until a display
        /// setter fails.
        /// </summary>
        private string error = "";
        private string errorLength = "";


        #endregion
    }
}
