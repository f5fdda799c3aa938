/*
 * Holds one tag viewer row, a property name plus a value, and exposes it to data binding with
 * change notification and per-column errors. ValidateValue asks the accept handlers and stores
 * their verdict. The Value setter then keeps or drops the new value based on that verdict, and the
 * indexer turns a refusal into an error text. ValidateValue must therefore run before Value is
 * assigned.
 */
using System;
using System.ComponentModel;
using System.Threading;
using ConfigSuite.Internationalization;
using Kernel.Tag;

namespace Editors.Controls {
	/// <summary>Accepts (true) or refuses the new value of a row of the tag viewer.</summary>
	public delegate bool AcceptValueHandler(TagViewerItem item, object value);

	public class TagViewerItem : INotifyPropertyChanged, IDataErrorInfo {
		private string property = "";
		private object value = new object();
		private bool hasChanged = false;
		/// <summary>
		/// Holds the verdict of the last ValidateValue call and gates the Value setter.
		/// </summary>
		private bool acceptValue = true;
		private string errorMessage = "";
		private PropertyChangedEventHandler propertyChanged;
		private AcceptValueHandler acceptValueHandler;
		public bool AcceptValue => acceptValue;

		public TagViewerItem() {
		}

		public TagViewerItem(string property) {
			this.property = property;
		}

		public TagViewerItem(string property, ScriptVar value) {
			this.property = property;
			this.value = value;
		}

		public string Property => property;

		public string ErrorMessage {
			get => errorMessage;
			set => errorMessage = value;
		}

		public object Value {
			get => this.value;
			// After a refusing validation, assignments are ignored and no notification is raised
			// until ValidateValue is called again.
			set {
				if (!acceptValue)
					return;

				this.value = value;
				SetChanged("Value");
			}
		}

		public bool HasChanged {
			get => hasChanged;
			set => hasChanged = value;
		}

		/// <summary>
		/// The verdict is reset to true first, so with no handler every value is accepted. With
		/// several handlers, the multicast call returns only the last handler's result.
		/// </summary>
		public void ValidateValue(object value) {
			acceptValue = true;
			if (acceptValueHandler != null)
				acceptValue = acceptValueHandler(this, value);
		}

		public void SetChanged(string propertyName) {
			if (propertyChanged != null)
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// The accessors swap the delegate with compare-and-exchange and retry if another thread
		/// changed the field in between, so concurrent subscriptions are not lost.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged {
			add {
				PropertyChangedEventHandler expected;
				PropertyChangedEventHandler current = propertyChanged;
				do {
					expected = current;
					PropertyChangedEventHandler combined = (PropertyChangedEventHandler) Delegate.Combine(expected, value);
					current = Interlocked.CompareExchange(ref propertyChanged, combined, expected);
				}
				while (expected != current);
			}
			remove {
				PropertyChangedEventHandler expected;
				PropertyChangedEventHandler current = propertyChanged;
				do {
					expected = current;
					PropertyChangedEventHandler combined = (PropertyChangedEventHandler) Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange(ref propertyChanged, combined, expected);
				}
				while (expected != current);
			}
		}

		public event AcceptValueHandler AcceptValueEvent {
			add {
				AcceptValueHandler expected;
				AcceptValueHandler current = acceptValueHandler;
				do {
					expected = current;
					AcceptValueHandler combined = (AcceptValueHandler) Delegate.Combine(expected, value);
					current = Interlocked.CompareExchange(ref acceptValueHandler, combined, expected);
				}
				while (expected != current);
			}
			remove {
				AcceptValueHandler expected;
				AcceptValueHandler current = acceptValueHandler;
				do {
					expected = current;
					AcceptValueHandler combined = (AcceptValueHandler) Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange(ref acceptValueHandler, combined, expected);
				}
				while (expected != current);
			}
		}

		/// <summary>
		/// Null reports no object-level error, so errors come only from the indexer.
		/// </summary>
		public string Error => null;

		/// <summary>
		/// Gives an error text only for the "Value" column, and only when a handler is subscribed
		/// and the last verdict refused. Otherwise it returns null, meaning valid.
		/// </summary>
		public string this[string columnName] {
			get {
				string result = null;
				if (columnName == "Value" && acceptValueHandler != null) {
					try {
						if (!acceptValue)
							result = StringTable.InvalidTagRagerException_Number;
					}
					catch (Exception ex) {
						result = ex.Message;
					}
				}

				return result;
			}
		}
	}
}
