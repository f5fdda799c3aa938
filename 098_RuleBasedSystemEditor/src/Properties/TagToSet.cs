/*
 * A string tag and value pair, serialized through data contracts under the names Tag and Value,
 * that announces edits to observers. Each setter raises PropertyChanging before storing and
 * PropertyChanged after, and does so only when the new string differs. Handlers live in two
 * delegate fields that the event accessors update without locks. The Register methods replace any
 * earlier subscription sharing the handler's method and do nothing while
 * Kernel.Logic.LogicalCompiler.ValidatingApplication is true.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace RuleBasedSystemEditor.Properties
{
	[DataContract(Name = "TagToSet")]
	public class TagToSet : INotifyPropertyChanged, INotifyPropertyChanging
	{
		[DataMember(Name = "Tag")]
		private string tagName;

		[DataMember(Name = "Value")]
		private string tagValue;

		/// <summary>
		/// Backing delegate for PropertyChanged, read directly by SendPropertyChanged and the
		/// Register and Unregister methods.
		/// </summary>
		private PropertyChangedEventHandler propertyChanged;

		private PropertyChangingEventHandler propertyChanging;

		/// <summary>
		/// Dispose acts only while both this flag and disposeBlocked are false.
		/// </summary>
		private bool disposed;

		private bool disposeBlocked;

		public TagToSet()
		{
			// Starting from empty strings, two new items are Equal, and the first assignment of ""
			// raises no events.
			tagName = "";
			tagValue = "";
		}

		public string Tag
		{
			get
			{
				return tagName;
			}
			set
			{
				if (tagName != value)
				{
					// Changing is raised before assignment so its handlers still see the old tag,
					// and Changed after so they see the new one.
					SetChanging("Tag");
					tagName = value;
					SendPropertyChanged("Tag");
				}
			}
		}

		public string Value
		{
			get
			{
				return tagValue;
			}
			set
			{
				// Only a value that differs from the current one is stored and announced.
				if (tagValue != value)
				{
					SetChanging("Value");
					tagValue = value;
					SendPropertyChanged("Value");
				}
			}
		}

		/// <summary>
		/// The copy starts with no subscribers, because handlers stay in this instance's delegate
		/// fields.
		/// </summary>
		public TagToSet Clone()
		{
			// Assignment goes through the setters, so the copy takes Tag and Value from this item.
			return new TagToSet
			{
				Tag = Tag,
				Value = Value
			};
		}

		/// <summary>
		/// This overload compares Tag and Value by string equality. It does not override
		/// object.Equals, so collections that use default equality still compare references.
		/// </summary>
		public bool Equals(TagToSet other)
		{
			if (other != null && Tag == other.Tag)
			{
				return Value == other.Value;
			}
			return false;
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// Compare-and-swap loop: the combined delegate is installed only if the field
				// still holds the snapshot. If another thread changed it, CompareExchange returns
				// the newer value and the combine is retried on that.
				PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
				PropertyChangedEventHandler expected;
				do
				{
					expected = propertyChangedEventHandler;
					PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Combine(expected, value);
					propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, updated, expected);
				}
				while ((object)propertyChangedEventHandler != expected);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
				PropertyChangedEventHandler expected;
				do
				{
					expected = propertyChangedEventHandler;
					PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Remove(expected, value);
					propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, updated, expected);
				}
				while ((object)propertyChangedEventHandler != expected);
			}
		}

		/// <summary>
		/// Does nothing when there are no subscribers.
		/// </summary>
		private void SendPropertyChanged(string propertyName)
		{
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Any subscribed delegate whose Method equals the handler's is removed first, whatever its
		/// target. So registering a method of object B also drops the same method registered from
		/// object A, and one subscription per method remains.
		/// </summary>
		public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
			{
				return;
			}
			if (propertyChanged == null)
			{
				PropertyChanged += handler;
				return;
			}
			// The loop runs over a snapshot array, so removing entries inside it does not disturb
			// iteration.
			Delegate[] invocationList = propertyChanged.GetInvocationList();
			for (int num = 0; num < invocationList.Length; num++)
			{
				Delegate @delegate = invocationList[num];
				if (@delegate.Method == handler.Method)
				{
					PropertyChanged -= (PropertyChangedEventHandler)@delegate;
				}
			}
			PropertyChanged += handler;
		}

		/// <summary>
		/// Removes every subscription that uses the handler's method, not only the one with the
		/// same target.
		/// </summary>
		public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			if (propertyChanged == null)
			{
				return;
			}
			Delegate[] invocationList = propertyChanged.GetInvocationList();
			for (int num = 0; num < invocationList.Length; num++)
			{
				Delegate @delegate = invocationList[num];
				if (@delegate.Method == handler.Method)
				{
					PropertyChanged -= (PropertyChangedEventHandler)@delegate;
				}
			}
		}

		/// <summary>
		/// Uses the same lock-free update as PropertyChanged, on the propertyChanging field.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				PropertyChangingEventHandler propertyChangingEventHandler = propertyChanging;
				PropertyChangingEventHandler expected;
				do
				{
					expected = propertyChangingEventHandler;
					PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Combine(expected, value);
					propertyChangingEventHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanging, updated, expected);
				}
				while ((object)propertyChangingEventHandler != expected);
			}
			remove
			{
				PropertyChangingEventHandler propertyChangingEventHandler = propertyChanging;
				PropertyChangingEventHandler expected;
				do
				{
					expected = propertyChangingEventHandler;
					PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Remove(expected, value);
					propertyChangingEventHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanging, updated, expected);
				}
				while ((object)propertyChangingEventHandler != expected);
			}
		}

		/// <summary>
		/// Called by both setters before their field changes.
		/// </summary>
		protected void SetChanging(string prop)
		{
			if (propertyChanging != null)
			{
				propertyChanging(this, new PropertyChangingEventArgs(prop));
			}
		}

		/// <summary>
		/// Same replace-then-add rule as RegisterOnPropertyChanged, applied to the changing event.
		/// </summary>
		public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
			{
				return;
			}
			if (propertyChanging == null)
			{
				PropertyChanging += handler;
				return;
			}
			Delegate[] invocationList = propertyChanging.GetInvocationList();
			for (int num = 0; num < invocationList.Length; num++)
			{
				Delegate @delegate = invocationList[num];
				if (@delegate.Method == handler.Method)
				{
					PropertyChanging -= (PropertyChangingEventHandler)@delegate;
				}
			}
			PropertyChanging += handler;
		}

		public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if (propertyChanging != null)
			{
				Delegate[] invocationList = propertyChanging.GetInvocationList();
				for (int num = 0; num < invocationList.Length; num++)
				{
					Delegate @delegate = invocationList[num];
					if (@delegate.Method == handler.Method)
					{
						PropertyChanging -= (PropertyChangingEventHandler)@delegate;
					}
				}
			}
		}

		/// <summary>
		/// Only the first effective call does anything. With disposing true it sets both strings to
		/// null, after which Tag and Value return null. Subscribed handlers are left in place.
		/// </summary>
		public void Dispose(bool disposing)
		{
			if (!disposed && !disposeBlocked)
			{
				if (disposing)
				{
					tagName = null;
					tagValue = null;
				}
				disposed = true;
				disposeBlocked = false;
			}
		}
	}
}
