using System;
using System.Collections.Generic;
using System.Threading;

namespace Editors.PropertyObjects
{
	/// <summary>
	/// This class is a descendant from the AbstractPropertyContainer.
	/// It is used to define a column in the datagrid
	/// and enables to dispose. It has the attributes
	/// and properties tended for the column.
	/// </summary>
	[System.Runtime.Serialization.DataContract(Name = "DataGridColumn", Namespace = "Editors.PropertyObjects")]
	public partial class DataGridColumn : AbstractPropertyContainer, ICloneable, IComparable, IDisposable
	{
		[System.Runtime.Serialization.DataMember(Name = "Name")]
		private string _name;

		[System.Runtime.Serialization.DataMember(Name = "Tag")]
		private string _tag;

		[System.Runtime.Serialization.DataMember(Name = "Header")]
		private string _header;

		[System.Runtime.Serialization.DataMember(Name = "Width")]
		private int _width;

		[System.Runtime.Serialization.DataMember(Name = "IsDateTime")]
		private bool _isDateTime;

		[System.Runtime.Serialization.DataMember(Name = "HideColumn")]
		private bool _hideColumn;

		[System.Runtime.Serialization.DataMember(Name = "TypeColumn")]
		private int _typeColumn;

		[System.Runtime.Serialization.DataMember(Name = "CellAlign")]
		private int _cellAlign;

		[System.Runtime.Serialization.DataMember(Name = "HeaderAlign")]
		private int _headerAlign;

		[System.Runtime.Serialization.DataMember(Name = "DateColumn")]
		private string _dateColumn;

		private string _originalHeader = null;

		private string _historyTagType = null;

		private GetDatagridType _getDatagridType = null;

		private GetScreenTags _getScreenTags = null;

		private CheckIsGraphicsEditor _checkIsGraphicsEditor = null;

		public DataGridColumn(string name, string header, string tag, int width,
			bool isDateTime = false, bool hideColumn = false, int typeColumn = 0,
			string dateColumn = "", int headerAlign = 1, int cellAlign = 0)
		{
			_tag = string.Empty;
			_headerAlign = 1;

			_name = name;
			_tag = tag;
			_header = header;
			_width = width;
			_isDateTime = isDateTime;
			_hideColumn = hideColumn;
			_typeColumn = typeColumn;
			_dateColumn = dateColumn;
			_cellAlign = cellAlign;
			_headerAlign = headerAlign;
		}

		/// <summary>
		/// This is the name of the property that is used to indetify the object.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					// During undo/redo the change is not recorded again, but SetChanged is still
					// raised so listeners refresh. Assigning the current value does nothing.
					if (!InUndoRedo) { SetChanging("Name"); }
					_name = value;
					SetChanged("Name");
				}
			}
		}

		/// <summary>
		/// This is the tag of the object. It is used to store
		/// the specified tag for a screen
		/// </summary>
		public string Tag
		{
			get { return _tag; }
			set
			{
				if (_tag != value)
				{
					if (!InUndoRedo) { SetChanging("Tag"); }
					_tag = value;
					_historyTagType = null;
					SetChanged("Tag");
				}
			}
		}

		/// <summary>
		/// This is the name of the object to be shown on the grid.
		/// </summary>
		public string Header
		{
			get { return _header; }
			set
			{
				if (_header != value)
				{
					if (!InUndoRedo) { SetChanging("Header"); }
					_header = value;
					SetChanged("Header");
				}
			}
		}

		/// <summary>
		/// This is the width property of the grid column.
		/// </summary>
		public int Width
		{
			get { return _width; }
			set
			{
				if (_width != value)
				{
					if (!InUndoRedo) { SetChanging("Width"); }
					_width = value;
					SetChanged("Width");
				}
			}
		}
		
		/// <summary>
		/// This is the date time flag of the grid column.
		/// </summary>
		public bool IsDateTime
		{
			get { return _isDateTime; }
			set
			{
				if (!InUndoRedo) { SetChanging("IsDateTime"); }
				_isDateTime = value;
				SetChanged("IsDateTime");
			}
		}

		/// <summary>
		/// This property gives the tagtype (analog, digital, ...........) of the tag of the column.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string HistoryTagType
		{
			get
			{
				// Date-time columns have no tag type.
				if (_isDateTime) { return null; }

				// The lookup runs once per Tag value and its result is kept. An empty or null Tag gives null
				// without a lookup.
				if (_historyTagType == null && !string.IsNullOrEmpty(Tag))
				{
					_historyTagType = Kernel.Tag.TagManager.GetTagType(Tag, false);
				}

				return _historyTagType;
			}
		}

		/// <summary>
		/// Indica se [hide column].
		/// </summary>
		public bool HideColumn
		{
			get { return _hideColumn; }
			set
			{
				if (_hideColumn != value)
				{
					if (!InUndoRedo) { SetChanging("HideColumn"); }
					_hideColumn = value;
					SetChanged("HideColumn");
				}
			}
		}

		/// <summary>
		/// Tipo di riga visualizzato, ricavato dal <see cref="Type"/>.
		/// </summary>
		public string HideRow
		{
			// Grid types 0 and 4 give "4"; every other type gives "3".
			get { return Type == 0 ? "4" : (Type == 4) ? "4" : "3"; }
		}

		/// <summary>
		/// This is the typecolumn property (number or boolean) of the grid column. It is usding
        /// in Dialogviewer or in HistView. Otherwise is not considered.
		/// </summary>
		public int TypeColumn
		{
			get
			{
				// At runtime the stored value is returned as is. In the editor it is only
				// meaningful when the grid Type is 4; for any other type it reads as -1.
				if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime) { return _typeColumn; }

				if (Type == 4) { return _typeColumn; }

				return -1;
			}

			set
			{
				if (_typeColumn != value)
				{
					if (!InUndoRedo) { SetChanging("TypeColumn"); }
					_typeColumn = value;
					SetChanged("TypeColumn");
				}
			}
		}

		/// <summary>
		/// This is the date column property of the grid column.
		/// </summary>
		public string DateColumn
		{
			get { return _dateColumn; }
			set
			{
				if (_dateColumn != value)
				{
					if (!InUndoRedo) { SetChanging("DateColumn"); }
					_dateColumn = value;
					SetChanged("DateColumn");
				}
			}
		}

		/// <summary>
		/// Tipo di griglia, fornito dal gestore registrato; 0 se non registrato.
		/// </summary>
		public int Type
		{ 
			get
			{
				// With several handlers registered, invoking the delegate returns the last
				// handler's result.
				if (_getDatagridType != null) { return _getDatagridType(); }
				return 0;
			}
		}

		/// <summary>
		/// Intestazione originale; se non impostata vale <see cref="Header"/>.
		/// </summary>
		public string OriginalHeader
		{
			// While unset, this follows the current Header. Assigning null restores that fallback.
			get { return _originalHeader == null ? _header : _originalHeader; }
			set { _originalHeader = value; }
		}

		/// <summary>
		/// This is the alignment of the cells of the grid column.
		/// </summary>
		public int CellAlign
		{
			get { return _cellAlign; }
			set
			{
				if (_cellAlign != value)
				{
					if (!InUndoRedo) { SetChanging("CellAlign"); }
					_cellAlign = value;
					SetChanged("CellAlign");
				}
			}
		}

		/// <summary>
		/// This is the alignment of the header of the grid column.
		/// </summary>
		public int HeaderAlign
		{
			get { return _headerAlign; }
			set
			{
				if (_headerAlign != value)
				{
					if (!InUndoRedo) { SetChanging("HeaderAlign"); }
					_headerAlign = value;
					SetChanged("HeaderAlign");
				}
			}
		}

		public bool IsGraphicsEditor
		{
			// Without a registered handler, the column is treated as not being in the graphics
			// editor.
			get { return _checkIsGraphicsEditor == null ? false : _checkIsGraphicsEditor(); }
		}

		#region Datagrid Columns
		public event GetDatagridType GetDatagridTypeEvent
		{
			add
			{
				// Lock-free update: read the current delegate, build the combined one, and publish
				// it only if the field still holds what was read. Otherwise retry with the newer
				// value. Delegate.Combine with a null previous yields just the new handler.
				var current = _getDatagridType;
				GetDatagridType previous;

				do
				{
					previous = current;
					var combined = (GetDatagridType)Delegate.Combine(previous, value);
					// CompareExchange returns the value it found. If that differs from previous,
					// another thread changed the field in between, so the loop runs again.
					current = Interlocked.CompareExchange(ref _getDatagridType, combined, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
			remove
			{
				// Same retry pattern as add. Removing a handler that is not in the list leaves the
				// delegate unchanged.
				var current = _getDatagridType;
				GetDatagridType previous;

				do
				{
					previous = current;
					var removed = (GetDatagridType)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref _getDatagridType, removed, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
		}
	
		public void RegisterGetDatagridTypeEvent(GetDatagridType handler)
		{
			// Any earlier registration of the same method on the same target is removed first, so
			// registering twice still leaves one entry.
			if (_getDatagridType != null) { UnregisterGetDatagridTypeEvent(handler); }
			GetDatagridTypeEvent += handler;
		}
	
		public void UnregisterGetDatagridTypeEvent(GetDatagridType handler)
		{
			if (_getDatagridType == null) { return; }

			//
			// Takes a snapshot of the event invocation list
			//
			var invocationList = _getDatagridType.GetInvocationList();
			for (var i = 0; i < invocationList.Length; i++)
			{
				var item = invocationList[i];

				// A handler matches only when both the method and the target instance are the
				// same. Every matching entry in the snapshot is removed, not just the first.
				if (item.Method != handler.Method) { continue; }
				if (item.Target != handler.Target) { continue; }

				GetDatagridTypeEvent -= (GetDatagridType)item;
			}
		}

		public event GetScreenTags GetScreenTagsEvent
		{
			add
			{
				var current = _getScreenTags;
				GetScreenTags previous;

				do
				{
					previous = current;
					var combined = (GetScreenTags)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref _getScreenTags, combined, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
			remove
			{
				var current = _getScreenTags;
				GetScreenTags previous;

				do
				{
					previous = current;
					var removed = (GetScreenTags)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref _getScreenTags, removed, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
		}

		public void RegisterGetScreenTagsEvent(GetScreenTags handler)
		{
			// Unregister already returns early when nothing is registered, so it is called without
			// a null check here.
			UnregisterGetScreenTagsEvent(handler);
			GetScreenTagsEvent += handler;
		}

		public void UnregisterGetScreenTagsEvent(GetScreenTags handler)
		{
			if (_getScreenTags == null) { return; }

			//
			// Takes a snapshot of the event invocation list
			//
			var invocationList = _getScreenTags.GetInvocationList();
			for (var i = 0; i < invocationList.Length; i++)
			{
				var item = invocationList[i];

				if (item.Method != handler.Method) { continue; }
				if (item.Target != handler.Target) { continue; }

				GetScreenTagsEvent -= (GetScreenTags)item;
			}
		}

		/// <summary>
		/// Returns null when no handler is registered.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> GetScreenTagDictionary() { return _getScreenTags != null ? _getScreenTags() : null; }
		#endregion

		#region CheckIsGraphicsEditor
		public event CheckIsGraphicsEditor CheckIsGraphicsEditorEvent
		{
			add
			{
				var current = _checkIsGraphicsEditor;
				CheckIsGraphicsEditor previous;

				do
				{
					previous = current;
					var combined = (CheckIsGraphicsEditor)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref _checkIsGraphicsEditor, combined, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
			remove
			{
				var current = _checkIsGraphicsEditor;
				CheckIsGraphicsEditor previous;

				do
				{
					previous = current;
					var removed = (CheckIsGraphicsEditor)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref _checkIsGraphicsEditor, removed, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
		}
	
		public void RegisterCheckIsGraphicsEditor(CheckIsGraphicsEditor handler)
		{
			if (_checkIsGraphicsEditor != null) { UnregisterCheckIsGraphicsEditor(handler); }
			CheckIsGraphicsEditorEvent += handler;
		}

		public void UnregisterCheckIsGraphicsEditor(CheckIsGraphicsEditor handler)
		{
			if (_checkIsGraphicsEditor == null) { return; }

			//
			// Takes a snapshot of the event invocation list
			//
			var invocationList = _checkIsGraphicsEditor.GetInvocationList();
			for (var i = 0; i < invocationList.Length; i++)
			{
				var item = invocationList[i];

				if (item.Method != handler.Method) { continue; }
				if (item.Target != handler.Target) { continue; }

				CheckIsGraphicsEditorEvent -= (CheckIsGraphicsEditor)item;
			}
		}
		#endregion

		/// <summary>
		/// Clone and return the <see cref="object"/> cloned.
		/// </summary>
		/// <returns>
		/// The new <see cref="Editors.PropertyObjects.DataGridColumn"/> with all attributes
		///  cloned from the original one.
		/// </returns>
		public object Clone()
		{
			// Only the serialized settings are passed on. Registered handlers and OriginalHeader
			// are not copied, so the clone reports Type 0 until handlers are registered on it.
			return new DataGridColumn(Name, Header, Tag, Width, IsDateTime, HideColumn, _typeColumn, DateColumn, HeaderAlign, CellAlign);
		}

		/// <summary>
		/// Compares to another <see cref="Editors.PropertyObjects.DataGridColumn"/>.
		/// Returns 0 when equal, otherwise 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			// This is an equality test, not an ordering: the result is only ever 0 or 1.
			// TypeColumn and DateColumn are not part of the comparison.
			var other = obj as DataGridColumn;

			if (other == null) { return 1; }
			if (other.Name != Name) { return 1; }
			if (other.Tag != Tag) { return 1; }
			if (other.Header != Header) { return 1; }
			if (other.Width != Width) { return 1; }
			if (other.IsDateTime != IsDateTime) { return 1; }
			if (other.HideColumn != HideColumn) { return 1; }
			if (other.CellAlign != CellAlign) { return 1; }
			if (other.HeaderAlign != HeaderAlign) { return 1; }

			return 0;
		}
		
		/// <summary>
		/// Releases all unmanaged and "true" resources used
		/// by the <see cref="Editors.PropertyObjects.DataGridColumn"/>.
		/// </summary>
		/// <param name="disposing">
		/// Indicates true resources are disposed too.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Repeated Dispose calls return here and do nothing.
			if (_disposed) { return;}

			if (disposing)
			{
				_name = null;
				_header = null;
			}

            // The base class is disposed before the flag is set.
            base.Dispose(disposing);
			_disposed = true;
		}
	}
}
