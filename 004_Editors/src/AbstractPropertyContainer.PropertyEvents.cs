/*
 * Implements PropertyChanged and PropertyChanging with lock-free accessors that swap the backing
 * delegate by compare-and-exchange, plus helpers that raise either event with this container as
 * sender. The Register methods first drop any subscriber whose Method matches the new handler and
 * then add it, so registering the same method again leaves one subscription. They attach nothing
 * while LogicalCompiler.ValidatingApplication is true. Unregister and the IsRegistered checks walk
 * a snapshot of the invocation list. The region also holds the undo/redo and changed flags and the
 * public Dispose entry point.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;


using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using Kernel.Logic;

namespace Editors
{
	public partial class AbstractPropertyContainer : IPropertyContainer, INotifyPropertyChanged, INotifyPropertyChanging, IHelpIndex, IDisposable, WPFHelpers.Guide.IGuide
	{
		#region Events

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// Lock-free add: Delegate.Combine builds a new delegate from the value read, and
				// CompareExchange stores it only if the field still holds that value; otherwise it
				// returns the newer value, the loop retries with it, and no concurrent
				// subscription is lost.
				PropertyChangedEventHandler handler = this.m_propertyChanged, original;

				do
				{
					original = handler;
					PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(original, value);

					handler = Interlocked.CompareExchange(ref this.m_propertyChanged, combined, original);

				} while (handler != original);
			}
			remove
			{
				// Same retry loop as add, but with Delegate.Remove; removing a handler that is not
				// subscribed leaves the list unchanged.
				PropertyChangedEventHandler handler = this.m_propertyChanged, original;

				do
				{
					original = handler;
					PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Remove(original, value);

					handler = Interlocked.CompareExchange(ref m_propertyChanged, combined, original);

				} while (handler != original);
			}
		}

		/// <summary>
		/// For a name starting with the ScriptVar op_Implicit prefix, takes the text between the
		/// first '(' and the index GetClosingCharIndex gives for it, passes that to SplitParameters
		/// and returns the first entry; for example "Kernel.Tag.ScriptVar.op_Implicit(a)" hands "a"
		/// over. Any other name is returned unchanged.
		/// </summary>
		string GetImplicitArgumentName(string argumentName)
		{
			if (argumentName.StartsWith("Kernel.Tag.ScriptVar.op_Implicit"))
			{
				int openIndex = argumentName.IndexOf("(", 0);
				int closeIndex = Kernel.Helpers.StringExtension.GetClosingCharIndex(argumentName, openIndex, '(', ')');
				argumentName = SplitParameters(argumentName.Substring(openIndex + 1, closeIndex - openIndex - 1))[0];
			}
			return argumentName;
		}

		/// <summary>
		/// Raises PropertyChanged with this as sender; with no subscribers it does nothing.
		/// </summary>
		public void SetChanged(string name)
		{
			if (m_propertyChanged != null)
				m_propertyChanged(this, new PropertyChangedEventArgs(name));
		}

		/// <summary>
		/// Forwards the child's event args object unchanged, so receivers see this container as
		/// sender together with the child's args.
		/// </summary>
		protected void SetChildChanged(WPFHelpers.Controls.PHIPropertyChangedEventArgs e)
		{
			if (m_propertyChanged != null)
				m_propertyChanged(this, e);
		}

		public virtual void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			// While the application is being validated, no handler is attached.
			if (LogicalCompiler.ValidatingApplication)
			{
				return;
			}
			else if(m_propertyChanged == null)
			{
				this.PropertyChanged += handler;
				return;
			}
			else
			{
				// Drops earlier subscriptions of the same method first, so calling this twice with
				// one handler leaves a single subscription rather than two.
				UnregisterOnPropertyChanged(handler);
				this.PropertyChanged += handler;
			}
		}

		public virtual void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			if (m_propertyChanged == null)
				return;

			// GetInvocationList returns a snapshot array, so removing subscribers inside the loop
			// does not disturb the iteration.
			Delegate[] subscribers = m_propertyChanged.GetInvocationList();

			for (int sub=0; sub < subscribers.Length; sub++)
			{
				Delegate d = subscribers[sub];
				// Matching is by Method only, so delegates for this method bound to any target
				// instance are all removed.
				if (d.Method == handler.Method)
					this.PropertyChanged -= (PropertyChangedEventHandler)d;
			}
		}
		#endregion
		#region Events

		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// Same compare-and-exchange loop as the PropertyChanged add accessor.
				PropertyChangingEventHandler handler = m_propertyChanging, original;

				do
				{
					original = handler;
					PropertyChangingEventHandler combined = (PropertyChangingEventHandler)Delegate.Combine(original, value);

					handler = Interlocked.CompareExchange(ref m_propertyChanging, combined, original);

				} while (handler != original);

			}

			remove
			{
				PropertyChangingEventHandler handler = m_propertyChanging, original;

				do
				{
					original = handler;
					PropertyChangingEventHandler combined = (PropertyChangingEventHandler)Delegate.Remove(original, value);

					handler = Interlocked.CompareExchange(ref this.m_propertyChanging, combined, original);

				} while (handler != original);

			}

		}

		public void SetChanging(string name)
		{
			if (m_propertyChanging != null)
				m_propertyChanging(this, new PropertyChangingEventArgs(name));
		}

		protected void SetChildChanging(WPFHelpers.Controls.PHIPropertyChangingEventArgs e)
		{
			if (m_propertyChanging != null)
				m_propertyChanging(this, e);
		}

		public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if (LogicalCompiler.ValidatingApplication)
			{
				return;
			}
			else if (m_propertyChanging == null)
			{
				this.PropertyChanging += handler;
				return;
			}
			else
			{
				// Inline copy of the unregister step, run before the handler is added again.
				Delegate[] subscribers = m_propertyChanging.GetInvocationList();

				for (int sub = 0; sub < subscribers.Length; sub++)
				{
					Delegate d = subscribers[sub];
					if (d.Method == handler.Method)
						this.PropertyChanging -= (PropertyChangingEventHandler)d;
				}

				this.PropertyChanging += handler;
			}
		}

		public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if (m_propertyChanging == null)
				return;

			Delegate[] subscribers = m_propertyChanging.GetInvocationList();

			for (int sub = 0; sub < subscribers.Length; sub++)
			{
				Delegate d = subscribers[sub];
				if (d.Method == handler.Method)
				{
					this.PropertyChanging -= (PropertyChangingEventHandler)d;
				}
			}
		}

		public bool IsPropertyChangingEventHandlerRegistered(PropertyChangingEventHandler prospectiveHandler)
		{
			if (m_propertyChanging != null)
			{
				Delegate[] subscribers = m_propertyChanging.GetInvocationList();

				for(int i = 0; i < subscribers.Length; i++)
				{
					// Compares method names only, so a handler from another type or target that
					// has the same method name also counts as registered.
					if (((PropertyChangingEventHandler)subscribers[i]).Method.Name == prospectiveHandler.Method.Name)
						return true;
				}

				return false;
			}

			return false;
		}

		public bool IsPropertyChangedEventHandlerRegistered(PropertyChangedEventHandler prospectiveHandler)
		{
			if (m_propertyChanged != null)
			{
				Delegate[] subscribers = m_propertyChanged.GetInvocationList();

				for (int i = 0; i < subscribers.Length; i++)
				{
					if (((PropertyChangedEventHandler)subscribers[i]).Method.Name == prospectiveHandler.Method.Name)
						return true;
				}

				return false;
			}

			return false;
		}

		#endregion

		#region Init/Dispose
		/// <summary>
		/// Plain flag over a backing field; Browsable(false) keeps it out of property grids.
		/// </summary>
		[Browsable(false)]
		public virtual bool InUndoRedo { get { return m_bInUndoRedo; } set { m_bInUndoRedo = value; } }

		[Browsable(false)]
		[HideProperty]
		public virtual bool Changed { get { return m_bChanged; } set { m_bChanged = value; } }

		#region IDisposable Members

		/// <summary>
		/// Runs the Dispose(bool) overload with true, then tells the garbage collector not to call
		/// a finalizer for this object.
		/// </summary>
		public virtual void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		[Browsable(false)]
		[HideProperty]
		public bool Disposed => _disposed;

		#endregion
		#endregion
	}
}
