using System.Runtime.Serialization;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Diagnostics;
using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Messages;
using System.Linq;

namespace OPCHDAClientEditor
{
	/// <summary>
	/// Parent class for OPCHDAItem: an entry in the data source list
	/// requesting some data
	/// </summary>
	[DataContract(Name = "AbstractOPCHDAItem", Namespace = "OPCHDAClientEditor")]
	public abstract class AbstractOPCHDAItem : IOPCHDAItem, IReferencedObject, ICloneable, IDisposable
	{
		/// <summary>
		/// DataMember names are the stored names. Changing one stops existing files from loading
		/// that value.
		/// </summary>
		[DataMember(Name = "Tag")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _tag = "";
		public string Tag
		{
			get
			{
				return _tag;
			}
			set
			{
				_tag = value;
			}
		}

		String oldTag;
		/// <summary>
		/// OldTag has no DataMember, so it is not saved with the entry.
		/// </summary>
		public string OldTag
		{
			get
			{
				return oldTag;
			}
			set
			{
				oldTag = value;
			}

		}
		

		[DataMember(Name = "Item")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _item = "";
		public string Item
		{
			get
			{
				return _item;
			}
			set
			{
				_item = value;
			}
		}
	

		[DataMember(Name = "StartTime")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _startTime = "";
		public string StartTime
		{
			get
			{
				return _startTime;
			}
			set
			{
				_startTime = value;
			}
		}


		[DataMember(Name = "EndTime")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _endTime = "";
		public string EndTime
		{
			get
			{
				return _endTime;
			}
			set
			{
				_endTime = value;
			}
		}

		// Request type, Raw by default
		[DataMember(Name = "ItemType")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _itemType = "Raw";
		public string ItemType
		{
			get
			{
				return _itemType;
			}
			set
			{
				_itemType = value;
			}

		}

		[DataMember(Name = "NumValues")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _numValues = 1;
		public int NumValues
		{
			get
			{
				return _numValues;
			}
			set
			{
				_numValues = value;
			}

		}

		// Steps to resample the interval between StartTime and EndTime
		[DataMember(Name = "ResampleInterval")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _resampleInterval = 60;
		public int ResampleInterval
		{
			get
			{
				return _resampleInterval;
			}
			set
			{
				_resampleInterval = value;
			}
		}

		// Server bounds for the retrieved data
		[DataMember(Name = "Bounds")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _bounds = "False";
		public string Bounds
		{
			get
			{
				return _bounds;
			}
			set
			{
				_bounds = value;
			}
		}

		// Indicated how to request the data
		[DataMember(Name = "Sync")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _sync = "Asynchronous";
		public string Sync
		{
			get
			{
				// backward compatibility when Sync was just a boolean
				
				if (string.IsNullOrEmpty(_sync) )
				{
					// A null or empty stored value reads as Synchronous. DataContractSerializer
					// does not run field initializers, so entries read from files without a Sync
					// member arrive with _sync null and land here instead of taking the
					// Asynchronous default.
					eSync sync = eSync.Synchronous;
					return sync.ToString();
				}
				return _sync;
			}
			set {
				_sync = value;
			}
		}

		[DataMember(Name = "Guid")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Guid _Id = Guid.NewGuid();
		public Guid Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
			}
		}

		/// <summary>
		/// Defaults to DateTime.MinValue until it is set.
		/// </summary>
		[DataMember(Name = "StartTimeDate")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime _startTimeDate;
		public DateTime StartTimeDate
		{
			get
			{
				return _startTimeDate;
			}
			set
			{
				_startTimeDate = value;
			}
		}

		[DataMember(Name = "EndTimeDate")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime _endTimeDate;
		public DateTime EndTimeDate
		{
			get
			{
				return _endTimeDate;
			}
			set
			{
				_endTimeDate = value;
			}
		}

		[DataMember(Name = "StartTimeIndex")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _startTimeIndex;
		public int StartTimeIndex
		{
			get
			{
				return _startTimeIndex;
			}
			set
			{
				_startTimeIndex = value;
			}
		}

		[DataMember(Name = "EndTimeIndex")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _endTimeIndex;
		public int EndTimeIndex
		{
			get
			{
				return _endTimeIndex;
			}
			set
			{
				_endTimeIndex = value;
			}
		}

		public virtual EditorReference GetEditorReference()
		{
			// The reference is keyed by Id. "Tag" is a fixed label, so renaming the tag does not
			// change the reference.
			return new OPCHDAEditorReference("Tag", Id);
		}
		
		/// <summary>
		/// Clone this current AbstractOPCHDAItem into a copy with the same properties
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// GetType() creates the same derived type as this entry, which must have a public
			// parameterless constructor. The new instance's own Guid is replaced below.
			IOPCHDAItem clone =  (IOPCHDAItem)Activator.CreateInstance(this.GetType());

			clone.Tag = Tag;
			clone.Item = Item;
			clone.StartTime = StartTime;
			clone.EndTime = EndTime;
			clone.ItemType = ItemType;
			clone.NumValues = NumValues;
			((AbstractOPCHDAItem)clone).ResampleInterval = ResampleInterval;
			clone.Bounds = Bounds;
			clone.Sync = Sync;

			// The clone keeps the original's Id, so references built from Id (see
			// GetEditorReference) resolve to either copy.
			clone.Id = Id;

			clone.StartTimeDate = StartTimeDate;
			clone.EndTimeDate = EndTimeDate;
			clone.StartTimeIndex = StartTimeIndex;
			clone.EndTimeIndex = EndTimeIndex;

			return clone;
		}

		/// <summary>
		/// Dispose object (Dispose pattern)
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// This class has no finalizer. The call follows the dispose pattern so a derived
			// finalizer is skipped once Dispose has run.
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Internal flag to know if object has been disposed already
		/// </summary>
		bool _isDisposed;
		/// <summary>
		/// Dispose object (Dispose pattern)
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Repeated Dispose calls return here and do nothing.
			if (_isDisposed)
				return;

			if (disposing)
			{
				// After disposal the string properties return null, Sync returns "Synchronous"
				// through its fallback, and Id is Guid.Empty.
				_tag = null;
				oldTag = null;
				_item = null;
				_startTime=null;
				_endTime = null;
				_itemType = null;
				_sync = null;
				_bounds = null;
				_Id = Guid.Empty;
			}
			_isDisposed = true;

		}

	}




	/// <summary>
	/// Holds the selected item of type T for the data source list.
	/// </summary>
	public class ItemAllocator<T> : IItemAllocator, INotifyPropertyChanged, INotifyPropertyChanging where T :class
	{
		/* Internal data */
		private static OPCHDAFactory _f = new OPCHDAFactory(); // Create generic factory

		private string _enable;
		/// <summary>
		/// There's no such thing as a disabled entry, just not generated tags in Kepware.
		/// so this property is for serialization compatibility 
		/// </summary>
		private string Enable
		{
			get
			{ return _enable; }
			set { _enable = value; }
		}
		/// <summary>
		/// constructor for new item
		/// </summary>
		public ItemAllocator()
		{

		}
		/// <summary>
		/// constructor for item read from file
		/// </summary>
		public ItemAllocator(object data)
		{
			// Null or data of another type leaves Selected null.
			if (data is T)
				_selected = (T)data;
		}


		/// <summary>
		/// the instance of this item that exists. 
		/// </summary>
		T _selected;

		/// <summary>
		/// property access to the Selected item. 
		/// </summary>
		public object Selected
		{
			// Exposed as object for IItemAllocator, so callers must cast back to T.
			get => this._selected;
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			add { }

			remove { }
		}

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging
		{
			add { }

			remove { }
		}
	}
}
