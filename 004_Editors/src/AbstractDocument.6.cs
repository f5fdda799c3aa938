/*
 * Supplies a document's default behaviour and its event wiring. Renamed, Saved, Closed and
 * FinalizeValidationEvent each store their handlers in a private delegate field. RegisterSaved and
 * RegisterOnFinalizeValidation call the matching Unregister method before adding, so a handler
 * already present is removed first and is not added twice. OnFinalizeValidation hands an error
 * list to the validation handlers. BrowseItem, UpdateDocProperty, Validate and BuildDll return
 * fixed defaults that subclasses can override.
 */
using Kernel.Engine;
using Kernel.Messages;
using System;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;

namespace Editors
{
	public abstract partial class AbstractDocument : IDocument, INotifyPropertyChanging, INotifyPropertyChanged, ISelectable, IDisposable
	{
		/// <summary>
		/// Returns the text after the last dot in Path. No dot gives index -1 and a dot at index 0
		/// gives 0, and both yield "". For example, "a/b.xml" gives "xml" and ".cfg" gives "".
		/// </summary>
		protected virtual string Extension => this.Path.LastIndexOf('.') switch
		{
			<= 0 => "",
			var i => this.Path.Substring(i + 1),
		};

		/// <summary>
		/// The engine argument is ignored here. Only the activate flag is stored, and listeners are
		/// told that IsSubscribed may have changed.
		/// </summary>
		public virtual void Subscribe(IEngine eng, bool activate)
		{
			this.ztR9CF8WBfL = activate;
			this.SetChanged("IsSubscribed");
		}

		public bool IsSubscribed => this.ztR9CF8WBfL;

		public IEditor Editor
		{
			set => this.j1q9CmR5INK = value;
			get => this.j1q9CmR5INK;
		}

		public virtual event EventHandler? Renamed
		{
			add
			{
				// This is a lock-free update. It builds the combined delegate from a snapshot and
				// publishes it only if the field still holds that snapshot. Otherwise it retries
				// with the newer value, so two threads adding at once cannot lose either handler.
				EventHandler? eventHandler, receiver, value2;
				eventHandler = this.k3d9C1ePDQb;
				do
				{
					receiver = eventHandler;
					value2 = (EventHandler?)Delegate.Combine(receiver, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref this.k3d9C1ePDQb, value2, receiver);
				} while (eventHandler != receiver);
			}
			remove
			{
				EventHandler? eventHandler, receiver, value2;
				eventHandler = this.k3d9C1ePDQb;
				do
				{
					receiver = eventHandler;
					// This uses the same retry loop as add. Removing a handler that is not in the
					// list leaves the delegate unchanged, and the loop then ends after one pass.
					value2 = (EventHandler?)Delegate.Remove(receiver, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref this.k3d9C1ePDQb, value2, receiver);
				} while (eventHandler != receiver);
			}
		}

		/// <summary>
		/// Occurs when a document is saved.
		/// </summary>
		public virtual event EventHandler? Saved
		{
			add
			{
				EventHandler? eventHandler, receiver, value2;
				eventHandler = this.zSu9CyS6MZf;
				do
				{
					receiver = eventHandler;
					value2 = (EventHandler?)Delegate.Combine(receiver, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref this.zSu9CyS6MZf, value2, receiver);
				} while (eventHandler != receiver);
			}
			remove
			{
				EventHandler? eventHandler, receiver, value2;
				eventHandler = this.zSu9CyS6MZf;
				do
				{
					receiver = eventHandler;
					value2 = (EventHandler?)Delegate.Remove(receiver, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref this.zSu9CyS6MZf, value2, receiver);
				} while (eventHandler != receiver);
			}
		}

		/// <summary>
		/// Occurs when a document is closed.
		/// </summary>
		public virtual event EventHandler? Closed
		{
			add
			{
				EventHandler? eventHandler, receiver, value2;
				eventHandler = this.ctZ9CJFGTRZ;
				do
				{
					receiver = eventHandler;
					value2 = (EventHandler?)Delegate.Combine(receiver, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref this.ctZ9CJFGTRZ, value2, receiver);
				} while (eventHandler != receiver);
			}
			remove
			{
				EventHandler? eventHandler, receiver, value2;
				eventHandler = this.ctZ9CJFGTRZ;
				do
				{
					receiver = eventHandler;
					value2 = (EventHandler?)Delegate.Remove(receiver, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref this.ctZ9CJFGTRZ, value2, receiver);
				} while (eventHandler != receiver);
			}
		}

		#region IFunction Members
		public Kernel.Helpers.Actions Action
		{
			set
			{
				Kernel.Helpers.Actions saved;
				saved = this.Qny9Cqojnif;
				// SetChanging runs even when the new value equals the old one. SetChanged runs
				// only if the stored value actually differs.
				this.SetChanging("Action");
				this.Qny9Cqojnif = value;
				if (saved != this.Qny9Cqojnif)
				{
					this.SetChanged("Action");
				}
			}
			get => this.Qny9Cqojnif;
		}

		#region IGroupItems Members

		public IList<IGroupItem> GroupItems
		{
			get => this.drq9C2cFhii;
			set => this.drq9C2cFhii = value;
		}

		/// <summary>
		/// The list is created on first use. This also covers GroupItems having been set to null,
		/// in which case the new item starts a fresh list.
		/// </summary>
		public void AddGroupItem(string tagName, Kernel.Helpers.ICommURI uri)
		{
			GroupItem cui;
			cui = new GroupItem();
			cui.CommUri = uri;
			cui.TagName = tagName;
			if (this.drq9C2cFhii == null)
				this.drq9C2cFhii = new List<IGroupItem>();
			this.drq9C2cFhii.Add(cui);
			return;
		}
		#endregion

		/// <summary>
		/// By default the item comes back unchanged, meaning nothing was browsed.
		/// </summary>
		public virtual string BrowseItem(Window parent, string item)
		{
			return item;
		}
		/// <summary>
		/// By default no property is recognised, so it returns false.
		/// </summary>
		public virtual bool UpdateDocProperty(string propertyName, string propertyValue)
		{
			return false;
		}

		/// <summary>
		/// By default validation passes and adds nothing to errors.
		/// </summary>
		public virtual bool Validate(ref List<MessageData> errors, bool detailedValition)
		{
			return true;
		}


		/// <summary>
		/// By default there is nothing to build, so it reports success.
		/// </summary>
		public virtual bool BuildDll(bool isRuntime = false)
		{
			return true;
		}

		#endregion

 		/// <summary>
        /// Occurs when validation is finalized and handles all data stored.
        /// </summary>
        public event FinalizeValidationHandler? FinalizeValidationEvent
		{
			add
			{
				FinalizeValidationHandler? eventHandler, receiver, value2;
				eventHandler = this.HVq9CnyOEkr;
				do
				{
					receiver = eventHandler;
					value2 = (FinalizeValidationHandler?)Delegate.Combine(receiver, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref this.HVq9CnyOEkr, value2, receiver);
				} while (eventHandler != receiver);
			}
			remove
			{
				FinalizeValidationHandler? eventHandler, receiver, value2;
				eventHandler = this.HVq9CnyOEkr;
				do
				{
					receiver = eventHandler;
					value2 = (FinalizeValidationHandler?)Delegate.Remove(receiver, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref this.HVq9CnyOEkr, value2, receiver);
				} while (eventHandler != receiver);
			}
		}

        /// <summary>
        /// Invokes FinalizeValidation event, accepting a list of errors into account, if any.
        /// </summary>
        /// <param name="errors">List of errors found during validation</param>
        public void OnFinalizeValidation(List<MessageData> errors)
		{
			// With no handlers subscribed, the errors are simply dropped.
			if (this.HVq9CnyOEkr != null)
				this.HVq9CnyOEkr(errors);
			return;
		}

		/// <summary>
		/// Registering the same handler twice therefore leaves one subscription.
		/// </summary>
		public virtual void RegisterSaved(EventHandler handler)
		{
			// Ensure handler does not exist before registration
			if (this.zSu9CyS6MZf != null)
				this.UnregisterSaved(handler);
			this.Saved += handler;
			return;
		}
		public virtual void UnregisterSaved(EventHandler handler)
		{
			Delegate[] invocationList;
			if (this.zSu9CyS6MZf != null)
			{
				invocationList = this.zSu9CyS6MZf.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					// Entries are matched by method only. The removal itself uses delegate
					// equality, so an entry with the same method but a different target stays
					// subscribed. One removal is attempted for each matching entry.
					if (invocationList[i].Method == handler.Method)
					{
						this.Saved -= handler;
					}
				}
			}
		}
		public void RegisterOnFinalizeValidation(FinalizeValidationHandler handler)
		{
			// Unregistration runs only when some handler exists. On the first registration the
			// handler is added directly.
			if (this.HVq9CnyOEkr != null)
				this.UnregisterOnFinalizeValidation(handler);
			this.FinalizeValidationEvent += handler;
			return;
		}

		public void UnregisterOnFinalizeValidation(FinalizeValidationHandler handler)
		{
			Delegate[] invocationList;
			if (this.HVq9CnyOEkr != null)
			{
				invocationList = this.HVq9CnyOEkr.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					// As with Saved, matching is by method, while removal also requires the same
					// target.
					if (invocationList[i].Method == handler.Method)
					{
						this.FinalizeValidationEvent -= handler;
					}
				}
			}
		}
	}
}
