/*
 * Models one tunneling row: two boolean tag strings (left and right) joined by a direction, with
 * warning and error text for the editor grid, saved and loaded through its data contract. The tag
 * and direction setters raise PropertyChanging before a change and PropertyChanged after it, so
 * undo/redo listeners can record the old state. The InUndoRedo and InReplaceAction flags decide
 * which of those notifications are raised. Direction changes are first offered to
 * CanConfigureDirection handlers, and a refusal turns into a Warning. GenerateExpression later
 * turns the tag text into logical expressions named after the document and ItemRow.
 */
using Kernel;
using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

using ConfigSuite.Internationalization;
using System.Runtime.Serialization;

namespace TunnelingEditor
{
	/// <summary>
	/// \brief Item tunering che contiene coppia di tag booleani gestiti in proprietà Left e Right
	///   e la direzione dei dati F|t, T|f, FT|ft
	/// </summary>
	[DataContract(Name = "TunItem", Namespace = "TunnelingEditor")]
	public class TunItem : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IReferencedObject, IComparable, IDisposable
	{
		/// <summary>
		/// A handler returns false to refuse the proposed direction for the sender item.
		/// </summary>
		public delegate bool CanConfigureDirectionHandler(object sender, TunDirection newDirection);
		public CanConfigureDirectionHandler CanConfigureDirectionEvent;
		/// <summary>
		/// Runs UnregisterOnCanConfigureDirection first, so a handler whose method is already in
		/// the list is removed before this one is added.
		/// </summary>
		public void RegisterOnCanConfigureDirection(CanConfigureDirectionHandler handler)
		{
			if (CanConfigureDirectionEvent != null)
			{
				UnregisterOnCanConfigureDirection(handler);
			}

			CanConfigureDirectionEvent += handler;
		}
		/// <summary>
		/// Matches entries by MethodInfo, but each match subtracts the passed delegate, and
		/// delegate subtraction only removes an entry whose target and method both equal it.
		/// </summary>
		public void UnregisterOnCanConfigureDirection(CanConfigureDirectionHandler handler)
		{
			if (CanConfigureDirectionEvent != null)
			{
				var handlerList = CanConfigureDirectionEvent.GetInvocationList();
				for (int i = 0; i < handlerList.Length; i++)
				{
					if (handlerList[i].Method == handler.Method)
					{
						CanConfigureDirectionEvent -= handler;
					}
				}
			}

		}
		/// <summary>
		/// With several handlers, invoking the multicast delegate returns only the last handler's
		/// result. With no handlers, every direction is allowed.
		/// </summary>
		public bool OnCanConfigureDirection(TunDirection newDirection)
		{
			if (CanConfigureDirectionEvent != null)
			{
				return CanConfigureDirectionEvent(this, newDirection);
			}

			return true;
		}

		/// <summary>
		/// Compares method names only, so a handler from any class whose method has the same name
		/// counts as registered, whatever its target.
		/// </summary>
		public bool IsCanConfigureDirectionRegistered(CanConfigureDirectionHandler prospectiveHandler)
		{
			if (CanConfigureDirectionEvent != null)
			{
				Delegate[] delegates = CanConfigureDirectionEvent.GetInvocationList();

				for (int i = 0; i < delegates.Length; i++)
				{
					if (((CanConfigureDirectionHandler)delegates[i]).Method.Name == prospectiveHandler.Method.Name)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Only fields marked DataMember are persisted. A data contract serializer runs no
		/// constructor or field initializer, so unmarked fields come back at type defaults, for
		/// example _ItemRow as 0 and m_CanValidate as false.
		/// </summary>
		[DataMember(Name = "HasError")]
		private bool _HasError;
		[DataMember(Name = "TagLeft")]
		private string _tagLeft = "";
		[DataMember(Name = "TagRight")]
		private string _tagRight = "";
		[DataMember(Name = "Direction")]
		private TunDirection _direction = TunDirection.Both;
		[DataMember(Name = "IsWarning")]
		private bool _IsWarning;
		[DataMember(Name = "Warning")]
		private string _Warning = "";
		[DataMember(Name = "ErrorLeft")]
		private string _ErrorLeft = "";
		[DataMember(Name = "ErrorRight")]
		private string _ErrorRight = "";
		[DataMember(Name = "TagExpressionLeft")]
		private ILogicalExpr _TagExpressionLeft;
		[DataMember(Name = "TagExpressionRight")]
		private ILogicalExpr _TagExpressionRight;
		private int _selectedColumn;
		private bool _IsReplaceAction;
		private bool _InUndoRedo;
		/// <summary>
		/// -1 means no row has been assigned yet. The value ends up in the expression names built
		/// by GenerateExpression.
		/// </summary>
		private int _ItemRow = -1;
		private bool m_CanValidate = true;
		private bool _ForceValidation;

		private event PropertyChangedEventHandler m_PropertyChanged;
		private event PropertyChangingEventHandler m_PropertyChanging;
		// to detect redundant calls
		private bool m_disposed = false;
		private static LogicalFactory m_Factory = new LogicalFactory();

		public ILogicalExpr TagExpressionLeft { get => _TagExpressionLeft; set => _TagExpressionLeft = value; }
		public ILogicalExpr TagExpressionRight { get => _TagExpressionRight; set => _TagExpressionRight = value; }

		/// <summary>
		/// InReplaceAction suppresses both the changing and the changed notification in the tag
		/// setters. InUndoRedo suppresses only the changing one there, and in Direction it
		/// suppresses both.
		/// </summary>
		public bool InReplaceAction { get => _IsReplaceAction; set => _IsReplaceAction = value; }
		public bool InUndoRedo { get => _InUndoRedo; set => _InUndoRedo = value; }
		public bool HasError { get => _HasError; set => _HasError = value; }
		/// <summary>
		/// Raises PropertyChanged only when the value really changes.
		/// </summary>
		public bool CanValidate
		{
			set
			{
				if (m_CanValidate != value)
				{
					m_CanValidate = value;
					NotifyPropertyChanged("CanValidate");
				}
			}
			get => m_CanValidate;
		}

		/// <summary>
		/// Trimming happens before the comparison, so " A " assigned over "A" changes nothing. Null
		/// stays null. PropertyChanging fires before the field is written so listeners still see
		/// the old text, and CanValidate is set true so the changed item gets validated again.
		/// </summary>
		public string TagLeft {
			get { return _tagLeft; }

			set {
				if (value != null)
					value = value.Trim();
				if (value != _tagLeft) {
					if (!InUndoRedo) {
						if (!InReplaceAction)
							NotifyOnPropertyChanging("TagLeft");
					}

					// The expression was built from the old text, so it is disposed. The reference
					// itself is kept.
					if (TagExpressionLeft != null)
						TagExpressionLeft.Dispose();

					_tagLeft = value;
					if (!InReplaceAction)
						NotifyPropertyChanged("TagLeft");
					CanValidate = true;
				}
			}
		}

		public string TagRight {
			get { return _tagRight; }
			set {
				if(value != null)
					value = value.Trim();
				if (value != _tagRight) {
					if (!InUndoRedo) {
						if (!InReplaceAction)
							NotifyOnPropertyChanging("TagRight");
					}

					if (TagExpressionRight != null)
						TagExpressionRight.Dispose();

					_tagRight = value;
					if (!InReplaceAction)
						NotifyPropertyChanged("TagRight");
					CanValidate = true;
				}
			}
		}

		public int selectedColumn {
			get { return _selectedColumn;  }
			set {	_selectedColumn = value; }
		}
		public int ItemRow { get { return _ItemRow; } set { _ItemRow = value; } }

		/// <summary>
		/// Yields the part after '@' of each external-syntax match found in the tag text.
		/// </summary>
		public List<string> ParseLeftTagList => GetTagWithPrefix(TagLeft);

		public List<string> ParseRightTagList => GetTagWithPrefix(TagRight);

		private string RetrieveExtTagName(string name)
        {
			var tag = name;
			if (string.IsNullOrEmpty(tag))
				return "";
			if (tag[0] != '@')
				return tag;
			while (tag.Length > 1 && tag[0] == '@') {
				tag = tag.Substring(1);
			}
			return tag;
		}

		/// <summary>
		/// Splits each regex match on '@' and keeps only the segment after the first '@'. A match
		/// "a@b@c" adds "b", and a match with no '@' adds nothing.
		/// </summary>
		private List<string> GetTagWithPrefix(string text)
		{
			var resultList = new List<string>();
			var result = RegularExpressions.TagListExternSintax.Matches(text);
			foreach (var item in result)
			{
				var split = item.ToString().Split('@');
				if (split.Length > 1)
                    resultList.Add(split[1]);
			}
			return resultList;

		}

		/// <summary>
		/// Example: the current value is Both and FromTo is assigned. If a handler refuses, Warning
		/// is set and, outside undo/redo, the field goes back to Both. During undo/redo the refused
		/// value is kept so the replayed state matches. An accepted change, or assigning the same
		/// value, clears any Warning.
		/// </summary>
		public TunDirection Direction {

			get { return _direction; }
			set {
				if (value != _direction)
				{
					if (OnCanConfigureDirection(value))
					{
						if (!InUndoRedo)
						{
							NotifyOnPropertyChanging("Direction");
							_direction = value;
							NotifyPropertyChanged("Direction");
						}
						else
						{
							_direction = value;
						}

						if (string.IsNullOrEmpty(Warning) == false)
						{
							Warning = "";
						}
					}
					else
					{
						// The new direction is stored briefly so ToString formats the refused
						// value into the message, for example "A -> B".
						var oldDir = _direction;
						_direction = value;
						Warning = string.Format(StringTable.TunView_ItemAlreadyConfigured, this.ToString());
						if (InUndoRedo == false)
						{
							_direction = oldDir;
						}
					}
				}
				else
				{
					if (string.IsNullOrEmpty(Warning) == false)
					{
						Warning = "";
					}
				}
			}
		}

		/// <summary>
		/// True when both tags are null or empty.
		/// </summary>
		public bool IsBlankItem {
			get {
				if (string.IsNullOrEmpty(TagLeft) == false)
					return false;
				return string.IsNullOrEmpty(TagRight);
			}
		}

		/// <summary>
		/// Looks up the trimmed tag text. Null, empty, whitespace-only or unknown names give an
		/// empty string. Otherwise it returns the found tag's own ToString.
		/// </summary>
		public string tagBellaTroString(string tag)
		{
			if (string.IsNullOrEmpty(tag))
				return string.Empty;
			// also whitespace case (" ")
			if (TagManager.GetITag(tag.Trim()) is null)
				return string.Empty;
			return TagManager.GetITag(tag.Trim()).ToString();
		}


		public void ValidateTunnellingItem()
		{
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("System.IDisposable", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Compiler excaption")]
		public bool IsWarning {
			get { return _IsWarning;  }
			set {
				if(value != _IsWarning)
				{
					_IsWarning = value;
					NotifyPropertyChanged("IsWarning");
				}
			}
		}

		/// <summary>
		/// Raises PropertyChanged only on a real change. The same holds for the error properties
		/// below.
		/// </summary>
		public string Warning {
			get { return _Warning;  }
			set {
				if(value != _Warning)
				{
					_Warning = value;
					NotifyPropertyChanged("Warning");
				}
			}
		}

		public string ErrorLeft {
			get { return _ErrorLeft;  }
			set {
				if(_ErrorLeft!=value)
				{
					_ErrorLeft = value;
					NotifyPropertyChanged("ErrorLeft");
				}
			}
		}

		public string ErrorRight {
			get { return _ErrorRight;  }
			set {
				if(value != _ErrorRight)
				{
					_ErrorRight = value;
					NotifyPropertyChanged("ErrorRight");
				}
			}
		}
		public bool ForceValidation
		{
			get { return _ForceValidation; }
			set
			{
				if (_ForceValidation != value)
				{
					_ForceValidation = value;
					NotifyPropertyChanged("ForceValidation");
				}
			}
		}

		/// <summary>
		/// Equality covers the two tag texts and the direction only. Warnings, errors and row are
		/// ignored.
		/// </summary>
		public override bool Equals(object obj)
		{
			TunItem item = obj as TunItem;

			if (item == null)
				return false;
			if (TagLeft != item.TagLeft)
				return false;
			if (TagRight != item.TagRight)
				return false;
			if (Direction != item.Direction)
				return false;
			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// False when both sides are the same tag, even if one side has a single leading '!': "!A"
		/// with "A" gives false. Only one '!' is stripped, so "!!A" with "!A" compares "!A" with
		/// "A" and gives true.
		/// </summary>
		public bool IsTransitable()
		{
			if (TagLeft == TagRight)
				return false;

			string TagLeftp, TagRightp;
			if (TagLeft.FirstOrDefault() == '!')
				TagLeftp = TagLeft.Substring(1);
			else
				TagLeftp = TagLeft;

			if(TagRight.FirstOrDefault() == '!')
				TagRightp = TagRight.Substring(1);
			else
				TagRightp = TagRight;

			if (TagLeftp == TagRightp)
				return false;
			return true;
		}

		public EditorReference GetEditorReference()
		{
			return new TunnelingEditorReference();
		}

		/// <summary>
		/// Forwards info, length and line, with 0 and true as the fixed second and last arguments.
		/// </summary>
		public EditorReference GetEditorReference(string info, int length, int line)
		{
			return new TunnelingEditorReference(info, 0, length, line, true);
		}

		/// <summary>
		/// Produces for example "A &lt;-&gt; B", with "Empty" for a null or empty side. A direction
		/// that CopyDirectionValue does not map yields "", leaving two spaces between the tags.
		/// </summary>
		public override string ToString()
		{
			string format = "{0} {1} {2}";
			string TagLeftS, TagRightS;
			string DirectionS;

			if (string.IsNullOrEmpty(_tagLeft)) {
				TagLeftS = "Empty";
			} else
				TagLeftS = _tagLeft;

			DirectionS = CopyDirectionValue(_direction);
			
			if (string.IsNullOrEmpty(_tagRight)) {
				TagRightS = "Empty";
			} else
				TagRightS = _tagRight;

			return string.Format(format, TagLeftS, DirectionS, TagRightS);
		}

		/// <summary>
		/// A lock-free add: it retries the combine until no other thread has replaced the field
		/// between the read and the CompareExchange. Remove works the same way.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged {
			add {
				PropertyChangedEventHandler _prevHandler;
				PropertyChangedEventHandler _newHandler;
				do {
					_prevHandler = m_PropertyChanged;
					_newHandler = (PropertyChangedEventHandler)Delegate.Combine(_prevHandler, value);
				} while ((object)System.Threading.Interlocked.CompareExchange(ref m_PropertyChanged, _newHandler, _prevHandler) != (object)_prevHandler);
			}
			remove {
				PropertyChangedEventHandler _prevHandler;
				PropertyChangedEventHandler _newHandler;
				do {
					_prevHandler = m_PropertyChanged;
					_newHandler = (PropertyChangedEventHandler)Delegate.Remove(_prevHandler, value);
				} while ((object)System.Threading.Interlocked.CompareExchange(ref m_PropertyChanged, _newHandler, _prevHandler) != (object)_prevHandler);
			}
		}

		/// <summary>
		/// Does nothing while LogicalCompiler.ValidatingApplication is true, so no listener is
		/// attached then. Otherwise it removes same-method entries before adding, so re-registering
		/// does not stack duplicates.
		/// </summary>
		public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			if (LogicalCompiler.ValidatingApplication)
				return;

			if (m_PropertyChanged != null)
			{
				UnregisterOnPropertyChanged(handler);
			}

			PropertyChanged += handler;
		}

		/// <summary>
		/// Subtracts the actual list entry, so every entry with the same method is removed whatever
		/// its target.
		/// </summary>
		public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			if (m_PropertyChanged != null)
			{
				var handlerList = m_PropertyChanged.GetInvocationList();
				for (int i = 0; i < handlerList.Length; i++)
				{
					if (handlerList[i].Method == handler.Method)
					{
						PropertyChanged -= (PropertyChangedEventHandler)handlerList[i];
					}
				}
			}

		}

		private void NotifyPropertyChanged(string propertyName)
		{
			if (m_PropertyChanged != null)
			{
				m_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Like IsCanConfigureDirectionRegistered, this matches on method name only.
		/// </summary>
		public bool IsPropertyChangedRegistered(PropertyChangedEventHandler prospectiveHandler)
		{
			if (m_PropertyChanged != null)
			{
				Delegate[] delegates = m_PropertyChanged.GetInvocationList();

				for (int i = 0; i < delegates.Length; i++)
				{
					if (((PropertyChangedEventHandler)delegates[i]).Method.Name == prospectiveHandler.Method.Name)
					{
						return true;
					}
				}
			}

			return false;
		}

		public event PropertyChangingEventHandler PropertyChanging {
			add {
				PropertyChangingEventHandler _prevHandler;
				PropertyChangingEventHandler _newHandler;
				do {
					_prevHandler = m_PropertyChanging;
					_newHandler = (PropertyChangingEventHandler)Delegate.Combine(_prevHandler, value);
				} while ((object)System.Threading.Interlocked.CompareExchange(ref m_PropertyChanging, _newHandler, _prevHandler) != (object)_prevHandler);
			}
			remove {
				PropertyChangingEventHandler _prevHandler;
				PropertyChangingEventHandler _newHandler;
				do {
					_prevHandler = m_PropertyChanging;
					_newHandler = (PropertyChangingEventHandler)Delegate.Remove(_prevHandler, value);
				} while ((object)System.Threading.Interlocked.CompareExchange(ref m_PropertyChanging, _newHandler, _prevHandler) != (object)_prevHandler);
			}
		}

		/// <summary>
		/// Same rules as RegisterOnPropertyChanged, for the changing event.
		/// </summary>
		public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if (LogicalCompiler.ValidatingApplication)
				return;
			if (m_PropertyChanging != null)
			{
				UnregisterOnPropertyChanging(handler);
			}

			PropertyChanging += handler;
		}

		public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if (m_PropertyChanging != null)
			{
				var handlerList = m_PropertyChanging.GetInvocationList();
				for (int i = 0; i < handlerList.Length; i++)
				{
					if (handlerList[i].Method == handler.Method)
					{
						PropertyChanging -= (PropertyChangingEventHandler)handlerList[i];
					}
				}
			}

		}

		private void NotifyOnPropertyChanging(string propertyName)
		{
			if (m_PropertyChanging != null)
			{
				m_PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
			}
		}

		public bool IsPropertyChangingRegistered(PropertyChangingEventHandler prospectiveHandler)
		{
			if (m_PropertyChanging != null)
			{
				Delegate[] delegates = m_PropertyChanging.GetInvocationList();

				for (int i = 0; i < delegates.Length; i++)
				{
					if (((PropertyChangingEventHandler)delegates[i]).Method.Name == prospectiveHandler.Method.Name)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// The copy takes only direction, tags, selected column and warning state. Errors,
		/// expressions, ItemRow and handlers are not copied. The values pass through the setters,
		/// which trim the tags. A new item has no direction handlers, so the copied direction is
		/// always accepted.
		/// </summary>
		public object Clone()
		{
			var item = new TunItem {
				Direction = this.Direction,
				TagLeft   = this.TagLeft,
				TagRight  = this.TagRight,
				selectedColumn = this.selectedColumn,
				IsWarning  = this.IsWarning,
				Warning    = this.Warning,
			};
			TunItem newItem = item;
			return newItem;
		}

		/// <summary>
		/// Maps FromTo, ToFrom and Both to arrow text. Any other value, None included, gives "".
		/// </summary>
		public static string CopyDirectionValue(TunDirection direction)
		{
			string directionS = "";
			switch (direction) {
				case TunDirection.FromTo:
					directionS = "->";
					break;
				case TunDirection.ToFrom:
					directionS = "<-";
					break;
				case TunDirection.Both:
					directionS = "<->";
					break;
			}
			return directionS;
		}

		/// <summary>
		/// Inverse of CopyDirectionValue. Any text other than the three arrows gives None, so the
		/// two round-trip for the three real directions.
		/// </summary>
		public static TunDirection PasteDirectionValue(string direction)
		{
			TunDirection directionDir = TunDirection.None;
			if (direction == "->")
				directionDir = TunDirection.FromTo;
			else if (direction == "<-")
				directionDir = TunDirection.ToFrom;
			else if (direction == "<->")
				directionDir = TunDirection.Both;
			return directionDir;
		}

		/// <summary>
		/// Runs after loading. Missing error text becomes empty. A null warning sets
		/// ForceValidation and leaves CanValidate alone. Otherwise CanValidate is turned off, so a
		/// loaded item is not validated again until a tag changes.
		/// </summary>
		[System.Runtime.Serialization.OnDeserialized()]
		protected void Deserialized(StreamingContext context)
		{
			if (_ErrorLeft == null)
				_ErrorLeft = string.Empty;
			if (_ErrorRight == null)
				_ErrorRight = string.Empty;
			if (_Warning == null)
			{
				ForceValidation = true;
				return;
			}
			CanValidate = false;
		}

		/// <summary>
		/// Only returns 0, when left tag, direction and right tag all match, or 1 otherwise. A
		/// non-TunItem also gives 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			var NextTunItem = obj as TunItem;
			if (NextTunItem == null)
				return 1;

			if(TagLeft == null)
			{
				if (NextTunItem.TagLeft != null)
					return 1;
			}
			else if (TagLeft.Equals(NextTunItem.TagLeft) == false)
				return 1;

			var thisDir = this.Direction;
			if (thisDir.Equals(NextTunItem.Direction) == false)
				return 1;

			if(TagRight == null)
			{
				if (NextTunItem.TagRight == null)
					return 0;
				else
					return 1;
			}

			if (TagRight.Equals(NextTunItem.TagRight) == false)
				return 1;

			return 0;
		}

		#region IDisposable Support

		// This code added to correctly implement the disposable pattern.
		public void Dispose()
		{
			// Call the other Dispose() method, indicating that managed resources should be disposed
			Dispose(true);

			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupresFinalize to
			// take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		// Dispose(bool disposing) executes in two distinct scenarios.
		// If disposing equals true, the method has been called directly
		// or indirectly by a user's code. Managed and unmanaged resources
		// can be disposed.
		// If disposing equals false, the method has been called by the
		// runtime from inside the finalizer and you should not reference
		// other objects. Only unmanaged resources can be disposed.
		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if (!this.m_disposed) {
				// If disposing equals true, dispose all managed
				// and unmanaged resources.
				if (disposing) {
					// Dispose managed resources.
					if (_TagExpressionLeft != null)
						_TagExpressionLeft.Dispose();
					// After disposal the tag, warning and error strings are null, so their getters
					// return null.
					if (_TagExpressionRight != null)
						_TagExpressionRight.Dispose();
					_ErrorLeft = null;
					_ErrorRight = null;
					_tagLeft = null;
					_tagRight = null;
					_Warning = null;
				}

				// Note disposing has been done.
				m_disposed = true;
			}
		}

		/// <summary>
		/// Assigning Direction to itself takes the setter's same-value branch and clears any
		/// Warning. An expression is created only when none exists or it has no source code, named
		/// docName, side and ItemRow, such as "Doc1_ItemLeft3", or "Doc1_ItemLeft-1" before a row
		/// is assigned. An existing expression that has source code is kept unchanged.
		/// </summary>
		public void GenerateExpression(LogicalFactory oFactory, string docName)
		{

			Direction = Direction;
			if (TagExpressionLeft == null || string.IsNullOrEmpty(TagExpressionLeft.SourceCode))
			{
				TagExpressionLeft = oFactory.CreateExpr(string.Format("{0}_ItemLeft{1}", docName, ItemRow), false);
				TagExpressionLeft.SourceCode = TagLeft;
			}
			if (TagExpressionRight == null || string.IsNullOrEmpty(TagExpressionRight.SourceCode))
			{
				TagExpressionRight = oFactory.CreateExpr(string.Format("{0}_ItemRight{1}", docName, ItemRow), false);
				TagExpressionRight.SourceCode = TagRight;
			}
		}

		#endregion

	}
}
