/*
 * Holds one row of a Modbus tag grid. The constructor splits a comm URI into item, address, I/O
 * index, type index and length. The setters keep these fields in step with display fields that the
 * user edits. Display setters validate the input and copy it to the real field only when it is
 * valid; otherwise they keep the message for IDataErrorInfo. Setters raise PropertyChanging before
 * a change and PropertyChanged after it, and skip PropertyChanging while InUndoRedo is true.
 */
using System;
using System.Threading;
using System.Windows.Controls;
using WPFHelpers.Validation;

namespace Editors.Controls.Driver
{
    public partial class TagsGridModbusItem : Kernel.Helpers.Drivers.IDriverItem, ICloneable
    {
        public TagsGridModbusItem()
        {
        }
        /// <summary>
        /// Fields are written directly, so no validation runs and no change events fire while the
        /// row is built; the display fields start equal to the parsed address and length.
        /// </summary>
        public TagsGridModbusItem(string commURI, string tagName)
        {
		Kernel.Helpers.IDriverModbusURI cURI = new Kernel.Helpers.DriverModbusURI(commURI);			
		this._Tag = tagName;
        this._Item = cURI.Item;
		this._Address = cURI.Address;
		this._IOIndex = cURI.IOIndex;
		this._TypeIndex = cURI.TypeIndex;
		this._Length = cURI.Length;
        this._DisplayLength = this.Length;
        this._DisplayAddress = this.Address;
		}

        #region Properties
        private string _Tag = "";
        public string Tag
        {
            get { return this._Tag; }
            set
            {
                if (this._Tag != value)
                {
                    if (!this._inUndoRedo)
                    {
                        this.SetChanging("Tag");
                        // OldTag is captured only while it is null or empty, so after several
                        // renames it still holds the name from before the first edit; undo/redo
                        // replays leave it alone.
                        if (string.IsNullOrEmpty(this._OldTag)) this.OldTag = this._Tag;
                    }
                    this._Tag = value;
                    this.SetChanged("Tag");
                }
            }
        }
        private string _OldTag;
        public string OldTag
        {
            get { return this._OldTag; }
            set
            {
                this._OldTag = value;
            }
        }
        private string _Item;
        public string Item
        {
            get { return this._Item; }
            set
            {
                if (this._Item != value)
                {
                    this._Item = value;
                    this.SetChanged("Item");
                }
            }
        }
        private string _errorMessage = "";
        private string _DisplayAddress;
        public string DisplayAddress
        {
            get { return this._DisplayAddress; }
            set
            {
			    if (this._DisplayAddress != value)
			    {
				    // The rule depends on the current row: it sets AcceptBit only when the I/O
				    // index is 3 and the type index is 0.
				    DriverModbusAddressValidationRules r = new DriverModbusAddressValidationRules();
					if (this.IOIndex == 3)
					{
						if (this.TypeIndex == 0)
							r.AcceptBit = true;
					}

					ValidationResult v = r.Validate(value, Thread.CurrentThread.CurrentCulture);
				    // The raw text is stored even when it is invalid, so the grid shows what was
				    // typed. Storing it before calling Address also means that when the Address
				    // setter writes back to DisplayAddress, it sees an equal value and stops,
				    // which ends the recursion.
				    this._DisplayAddress = value;
				    if (v.IsValid)
				    {
						this.Address = value;
				    }
					else
					{
						// Invalid input leaves Address unchanged, and the message is served for
						// the DisplayAddress column through IDataErrorInfo.
						_errorMessage = v.ErrorContent.ToString();
					}				
				    this.SetChanged("DisplayAddress");
			    }
            }
        }
        private string _Address;
        public string Address
        {
            get { return this._Address; }
            set
            {
                if (this._Address != value)
                {
                    if (!this._inUndoRedo) this.SetChanging("Address");
                    this._Address = value;
                    // Keeps the shown text in step when Address is set directly, which runs the
                    // display validation once.
                    this.DisplayAddress = value;
                    this.SetChanged("Address");
                }
                // Runs even when the value is unchanged, clearing any message the display setter
                // left behind.
                _errorMessage = "";
            }
        }
        private int _IOIndex;
        public int IOIndex
        {
            get { return this._IOIndex; }
            set
            {
                if (this._IOIndex != value)
                {
                    if (!this._inUndoRedo) this.SetChanging("IOIndex");
                    this._IOIndex = value;
                    // Clearing the field and setting it again forces the address to be validated
                    // against the new IOIndex, since the equality check in DisplayAddress would
                    // otherwise skip it.
                    string pending = this._DisplayAddress;
                    this._DisplayAddress = null;
                    this.DisplayAddress = pending;
					// For I/O indexes 0 and 1, the part after a dot is dropped, so 100.3 becomes
					// 100, and the type index and length are forced to 0 and 1.
					if (this.IOIndex == 0 || this.IOIndex == 1)
					{
						if (this.Address != null && this.Address.Contains("."))
						{
							this.DisplayAddress = Address.Split('.')[0];
						}
						if (this._TypeIndex != 0)
						{
							// The backing fields are written directly, so only PropertyChanged is
							// raised for these three properties.
							this._TypeIndex = 0;
							this._Length = 1;
							this._DisplayLength = 1;
							this.SetChanged("TypeIndex");
							this.SetChanged("Length");
							this.SetChanged("DisplayLength");
						}
					}
					this.SetChanged("TypeIsEnabled");
                    this.SetChanged("IOIndex");
                }
            }
        }
        private int _TypeIndex;
        public int TypeIndex
        {
            get { return this._TypeIndex; }
            set
            {
                if (this._TypeIndex != value)
                {
                    if (!this._inUndoRedo) this.SetChanging("TypeIndex");
                    this._TypeIndex = value;
                    this.SetChanged("TypeIndex");
                }
            }
        }
		/// <summary>
		/// Type selection is disabled for I/O indexes 0 and 1, matching the reset in the IOIndex
		/// setter, which raises TypeIsEnabled so bindings re-read it.
		/// </summary>
		public bool TypeIsEnabled
		{
			get
			{
				if (this.IOIndex == 0)
					return false;
				if (this.IOIndex == 1)
					return false;
				return true;
			}
		}
		private int _Length;
        public int Length
        {
            get { return this._Length; }
            set
            {
                if (this._Length != value)
                {
                    if (!this._inUndoRedo) this.SetChanging("Length");
                    this._Length = value;
                    this.DisplayLength = value;
                    this.SetChanged("Length");
                }
                // Clears the length message even when the value is unchanged, after DisplayLength
                // has run.
                this._errorMessageLength = "";
            }
        }
        private string _errorMessageLength = "";
        private int _DisplayLength;
        public int DisplayLength
        {
            get { return this._DisplayLength; }
            set
            {
                if (this._DisplayLength != value)
                {
                    // A length must be at least 1. For example, 0 is kept for display with its
                    // message while Length keeps its old value.
                    IntegerValidationRules iRule = new IntegerValidationRules();
                    iRule.min = 1;
                    ValidationResult result = iRule.Validate(value, Thread.CurrentThread.CurrentCulture);
                    // Stored before calling Length so that the Length setter's write back here
                    // sees an equal value and stops.
                    this._DisplayLength = value;
                    if (result.IsValid)
                    {
                        this.Length = value;
                    }
                    else
                    {
                        _errorMessageLength = result.ErrorContent.ToString();
                    }
                    this.SetChanged("DisplayLength");
                }
            }
        }
        /// <summary>
        /// While true, setters skip PropertyChanging and the Tag setter skips capturing OldTag, but
        /// values are still applied and PropertyChanged still fires.
        /// </summary>
        public bool _inUndoRedo;
        public bool InUndoRedo
        {
            get
            {
                return this._inUndoRedo;
            }
            set
            {
                this._inUndoRedo = value;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns true as soon as the address, length, I/O index or type index differ from those
        /// parsed from the tag's comm string. Item and Tag are not compared, and the address uses
        /// ordinal string equality.
        /// </summary>
        public bool hasChangeConfig(Kernel.Tag.ITag tag)
        {
            Kernel.Helpers.IDriverModbusURI cURI = new Kernel.Helpers.DriverModbusURI(tag.Comm.ValueString);
			if (!cURI.Address.Equals(this.Address))
				return true;
			int vval = 0;
			vval = cURI.Length;
			if (!vval.Equals(this.Length))
				return true;
			vval = cURI.IOIndex;
			if (!vval.Equals(this.IOIndex))
				return true;
			vval = cURI.TypeIndex;
			if (!vval.Equals(this.TypeIndex))
				return true;
            return false;
        }

        /// <summary>
        /// Address and Length go through their setters, so the clone's display fields and messages
        /// are rebuilt from them rather than copied.
        /// </summary>
        public object Clone()
        {
            // Setters run in order, so OldTag comes last and overwrites the value the Tag setter
            // captures. Event handlers are not copied.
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
    }
}
