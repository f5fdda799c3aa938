using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Threading;
using Kernel.Logic;
using WPFHelpers;
using WPFHelpers.Guide;
using WPFHelpers.Controls;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using Editors.Domain;
using Editors.Node;
using Kernel;
using Kernel.Helpers;
using ConfigSuite.Internationalization;
using ConfigSuite.Library;
using LibUA.Core;
using Editors.Views;

namespace Editors
{
	public partial class AbstractPropertyContainer : IPropertyContainer, INotifyPropertyChanged, INotifyPropertyChanging, IHelpIndex, IDisposable, IGuide
	{
		/// <summary>
		/// Sets the changing property name for registered handlers.
		/// </summary>
		/// <param name="name">Name.</param>
		public void SetChanging(string name)
		{
			if (KP69CL619g2 != null)
			{
				KP69CL619g2(this, new PropertyChangingEventArgs(name));
			}
		}

		/// <summary>
		/// Raises the identifier called by a child to inform any parent about a chilren's property change
		/// </summary>
		/// <param name="e">RENRIVAN property changing event arguments</param>
		protected void SetChildChanging(RENRIVANPropertyChangingEventArgs e)
		{
			// Forwards the child's event args unchanged, with this instance as the sender.
			if (KP69CL619g2 != null)
			{
				KP69CL619g2(this, e);
			}
		}

		/// <summary>
		/// Registers a handler for Property changing.
		/// </summary>
		/// <param name="handler">PropertyChanging event handler (must not be null)</param>
		public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			// While LogicalCompiler.ValidatingApplication is true, registration is skipped
			// entirely and the handler is never attached.
			if (LogicalCompiler.ValidatingApplication)
			{
				return;
			}
			else
			{
				if (KP69CL619g2 != null)
				{
					// Any handler with the same method is removed first, so registering twice
					// never adds a duplicate. Targets are not compared, so the same method bound
					// to another instance is replaced too.
					Delegate[] list = KP69CL619g2.GetInvocationList();
					for (int i = 0; i < list.Length; i++)
					{
						Delegate d = list[i];
						if (d.Method == handler.Method)
						{
							PropertyChanging -= (PropertyChangingEventHandler)d;
						}
					}
				}
				PropertyChanging += handler;
			}
		}

		/// <summary>
		/// Unregisters a handler for Property Changing.
		/// </summary>
		/// <param name="handler">PropertyChanging event handler (must not be null)</param>
		public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			if (KP69CL619g2 != null)
			{
				// Removes every handler whose method matches, whatever its target, not only the
				// given delegate.
				Delegate[] list = KP69CL619g2.GetInvocationList();
				foreach (Delegate d in list)
				{
					if (d.Method == handler.Method)
					{
						PropertyChanging -= (PropertyChangingEventHandler)d;
					}
				}
			}
		}

		/// <summary>
		/// Tests if a handler is already registered for Property Changing.
		/// </summary>
		/// <returns><c>true</c>, if PropertyChanging event handler was registered, </returns>
		/// <param name="prospectiveHandler">Prospective handler.</param>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "For Microsoft.")]
		public bool IsPropertyChangingEventHandlerRegistered(PropertyChangingEventHandler prospectiveHandler)
		{
			if (KP69CL619g2 != null)
			{
				Delegate[] list = KP69CL619g2.GetInvocationList();
				for (int i = 0; i < list.Length; i++)
				{
					// Matches by method name only, so a different method with the same name also
					// counts as registered.
					if (((PropertyChangingEventHandler)list[i]).Method.Name == prospectiveHandler.Method.Name)
					{
						return true; // The handler was found
					}
				}
			}
			return false; // The handler was not found
		}

		/// <summary>
		/// Tests if a handler is already registered for Property Changed.
		/// </summary>
		/// <returns><c>true</c>, if PropertyChanged event handler was registered, </returns>
		/// <param name="prospectiveHandler">Prospective handler.</param>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "For Microsoft.")]
		public bool IsPropertyChangedEventHandlerRegistered(PropertyChangedEventHandler prospectiveHandler)
		{
			// Same name-only match as the PropertyChanging check.
			if (ay != null)
			{
				Delegate[] list = ay.GetInvocationList();
				for (int i = 0; i < list.Length; i++)
				{
					if (((PropertyChangedEventHandler)list[i]).Method.Name == prospectiveHandler.Method.Name)
					{
						return true; // The handler was found
					}
				}
			}
			return false; // The handler was not found
		}

		#region IUndoable, IMarkable, IDisposable
		/// <summary>
		/// Gets a value indicating whether this instance is in undo redo.
		/// </summary>
		/// <value><c>true</c> if in undo redo; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public virtual bool InUndoRedo
		{
			get
			{
				return m_bInUndoRedo;
			}
			set
			{
				m_bInUndoRedo = value;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance has changed.
		/// </summary>
		/// <value><c>true</c> if is changed; otherwise, <c>false</c>.</value>
		[HideProperty]
		[Browsable(false)]
		public virtual bool Changed
		{
			get
			{
				return m_bChanged;
			}
			// Plain setter: changing this raises no PropertyChanging or PropertyChanged
			// notification.
			set
			{
				m_bChanged = value;
			}
		}
		/// <summary>
		/// Dispose this instance.
		/// Remove all event handlers and referenced objects here.
		/// </summary>
		public virtual void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Gets a value indicating whether this instance is disposed.
		/// </summary>
		/// <value><c>true</c> if this instance is disposed; otherwise, <c>false</c>.</value>
		[HideProperty]
		[Browsable(false)]
		public bool Disposed
		{
			get
			{
				return _disposed;
			}
		}
		/// <summary>
		/// Dispose the specified disposing.
		/// Derived classes should check for _disposed != true and then set it to this.
		/// After disposing all referenced objects and event handlers (clear references) the base class method must be called as last statement. 
		/// </summary>
		/// <param name="disposing">If set to <c>true</c> disposing.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Calls after the first do nothing.
			if (_disposed)
			{
				return;
			}
			if (disposing)
			{
				ay = null;
				KP69CL619g2 = null;
				if (Bmv9CVsCdq9 != null)
				{
					// Only entries that implement IDisposable are disposed; the rest are just
					// dropped with the list.
					foreach (object o in Bmv9CVsCdq9)
					{
						if (o is IDisposable)
						{
							((IDisposable)o).Dispose();
						}
					}
					Bmv9CVsCdq9.Clear();
					Bmv9CVsCdq9 = null;
				}
				if (ItQ9CdZaLkM != null)
				{
					// The cast is unchecked, so every entry must be non-null and implement
					// IDisposable, or disposal throws partway through.
					for (int i = 0; i < ItQ9CdZaLkM.Count; i++)
					{
						((IDisposable)ItQ9CdZaLkM[i]).Dispose();
						ItQ9CdZaLkM[i] = null;
					}
					ItQ9CdZaLkM.Clear();
					ItQ9CdZaLkM = null;
				}
				if (XAd9C7ApQCv != null)
				{
					// Same precondition as the list above.
					for (int i = 0; i < XAd9C7ApQCv.Count; i++)
					{
						((IDisposable)XAd9C7ApQCv[i]).Dispose();
						XAd9C7ApQCv[i] = null;
					}
					XAd9C7ApQCv.Clear();
					XAd9C7ApQCv = null;
				}
			}
			// Set even when disposing is false, so a later Dispose(true) returns early and
			// releases nothing.
			_disposed = true;
		}
		#endregion
		[Browsable(false)]
		public virtual System.Windows.Threading.Dispatcher DispatcherObject
		{
			get
			{
				// The base returns null, so callers must cope with having no dispatcher.
				return null;
			}
		}
		
		public static void GenerateLogMessageOnSaveHTML(Exception e, IDocument document)
		{
			// A null document logs an empty name and a null path. e must not be null.
			MessageData logMessage = new MessageData(string.Format(StringTable.ErrorHTMLProcess, e.Message), document != null ? document.Name : "", null, document != null ? document.Path : null);
			logMessage.m_sExceptionMessage = e.Message;
			logMessage.m_sExceptionStackTrace = e.StackTrace;
			Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Alert, logMessage);
		}
        public AbstractPropertyContainer()
		{
			PqU9Cu92Ss8 = true;
		}
	}
}
