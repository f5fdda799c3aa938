/*
 * Wraps an OPC HDA header-properties object for data binding in the editor. Each setter compares
 * the new value with the stored one, raises PropertyChanging unless an undo/redo is in progress,
 * writes the value through to headerProperties and then raises PropertyChanged. Getters substitute
 * defaults when a stored value is null. Servers is built on demand by pinging the remote host and
 * asking a helper to enumerate the servers there. Dispose releases the view and the properties
 * object once.
 */
using Kernel.Helpers;
using OPCHDAClientEditor.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Controls;
using System.Windows.Media;
using WPFHelpers;
using WPFHelpers.Controls;

using System.ComponentModel;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using OPCHDAClientEditor.OPCHDAKernel;


namespace OPCHDAClientEditor.Controls
{
	public class OPCHDAWrapper : INotifyPropertyChanging, INotifyPropertyChanged, IDisposable
	{
		private bool isNew;

		private OPCHDAView view;

		/// <summary>
		/// Holds the values the wrapper exposes; Dispose disposes it and sets it to null.
		/// </summary>
		public OPCHDAProperties headerProperties = new OPCHDAProperties();

		private Brush _Foreground = Brushes.Black;

		/// <summary>
		/// When true, setters skip PropertyChanging but still raise PropertyChanged.
		/// </summary>
		private bool _InUndoRedo;

		/// <summary>
		/// While true, Servers returns null instead of enumerating.
		/// </summary>
		public bool IsInitializing = true;

		/// <summary>
		/// Set by Dispose(bool); once true, later Dispose calls return at once.
		/// </summary>
		private bool isInitialized;

		public OPCHDAWrapper()
		{
			isNew = true;
		}

		public bool IsNew
		{
			get
			{
				return isNew;
			}
			set
			{
				isNew = value;
			}
		}

		public OPCHDAView View
		{
			get
			{
				return view;
			}
			set
			{
				view = value;
			}
		}

		/// <summary>
		/// RemotePC falls back to "localhost" when null, so Server "X" with a null RemotePC gives
		/// "X:localhost", while an empty RemotePC gives plain "X".
		/// </summary>
		public string ServerUri
		{
			get
			{
				string text = Server;
				if (RemotePC.Length > 0)
				{
					text = text + ":" + RemotePC;
				}
				return text;
			}
		}

		public string Server
		{
			get
			{
				if (headerProperties.Server != null)
				{
					return headerProperties.Server;
				}
				return "";
			}
			set
			{
				// An unchanged value returns early, so no events are raised.
				if (!(headerProperties.Server != value))
				{
					return;
				}
				if (!InUndoRedo)
				{
					SetChanging("Server");
				}
				headerProperties.Server = value;
				NotifyChange("Server");
			}
		}

		public string RemotePC
		{
			get
			{
				if (headerProperties.RemotePC != null)
				{
					return headerProperties.RemotePC;
				}
				return "localhost";
			}
			set
			{
				if (headerProperties.RemotePC != value)
				{
					if (!InUndoRedo)
					{
						SetChanging("RemotePC");
					}
					headerProperties.RemotePC = value;
					NotifyChange("RemotePC");
				}
			}
		}

		public Brush Foreground
		{
			get
			{
				return _Foreground;
			}
			set
			{
				_Foreground = value;
				NotifyChange("Foreground");
			}
		}

		public string Trigger
		{
			get
			{
				if (headerProperties.Trigger != null)
				{
					return headerProperties.Trigger;
				}
				return "";
			}
			set
			{
				// A leading '@' is stripped and the rest is pushed into the text box inside the
				// view's trigger picker, so "@Tag1" becomes "Tag1". This branch needs View to be
				// set.
				if (value.IndexOf('@') == 0)
				{
					value = value.Substring(1);
					PhiTextBox trigerNamePicker = WPFHelper.FindVisualChild<PhiTextBox>(((ContentControl)View.m_oTagPickerTrigger).Content as Visual);
					if (trigerNamePicker != null)
					{
						trigerNamePicker.Valor = value;
					}
				}
				// The comparison uses the stripped value, so setting "@Tag1" when "Tag1" is
				// already stored raises no events.
				if (headerProperties.Trigger != value)
				{
					if (!InUndoRedo)
					{
						SetChanging("Trigger");
					}
					headerProperties.Trigger = value;
					NotifyChange("Trigger");
				}
			}
		}

		public string Action
		{
			get
			{
				// An empty Action is replaced in the stored properties with "Read" without raising
				// any change events.
				if (headerProperties.Action.Length == 0)
				{
					headerProperties.Action = "Read";
				}
				return headerProperties.Action;
			}
			set
			{
				if (headerProperties.Action != value)
				{
					if (!InUndoRedo)
					{
						SetChanging("Action");
					}
					headerProperties.Action = value;
					NotifyChange("Action");
				}
			}
		}

		public bool InUndoRedo
		{
			get
			{
				return _InUndoRedo;
			}
			set
			{
				_InUndoRedo = value;
			}
		}

		public string Enable
		{
			get
			{
				if (headerProperties.Enable != null)
				{
					return headerProperties.Enable;
				}
				return "";
			}
			set
			{
				if (headerProperties.Enable != value)
				{
					if (!InUndoRedo)
					{
						SetChanging("Enable");
					}
					headerProperties.Enable = value;
					// Recomputes the enable logic from the group name derived from the document's
					// full name and the editor's directory; this needs view and its Document to be
					// set.
					headerProperties.UpdateEnableLogic(Kernel.Helpers.Paths.ReturnCompiledGroupName(view.Document.FullName, view.Document.Editor.DocDirectory));
					NotifyChange("Enable");
				}
			}
		}

		public void UpdateServers()
		{
			NotifyChange("Servers");
		}

		public string[] Servers
		{
			get
			{
				// An empty RemotePC queries the local machine (host ""). Otherwise the host is
				// pinged first and queried only if it answers, so an unreachable host yields an
				// empty array rather than null.
				if (IsInitializing)
				{
					return null;
				}
				List<string> list = new List<string>();

				if (RemotePC.Length == 0)
				{
					GetServers(list, "");
				}
				else if (PinghostName(RemotePC))
				{
					GetServers(list, RemotePC);
				}
				return list.ToArray();
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			// While the application is being validated, no handler is attached.
			if (!Kernel.Logic.LogicalCompiler.ValidatingApplication)
			{
				if (PropertyChanging != null)
				{
					UnregisterOnPropertyChanging(handler);
				}
				PropertyChanging += handler;
			}
		}

		public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
		{
			PropertyChangingEventHandler changed = PropertyChanging;
			if (changed == null)
			{
				return;
			}
			Delegate[] invocationList = changed.GetInvocationList();
			foreach (Delegate item in invocationList)
			{
				// Matching uses only the delegate's Method, so every attached delegate with that
				// method is removed, whatever its target.
				if (item.Method == handler.Method)
				{
					PropertyChanging -= (PropertyChangingEventHandler)item;
				}
			}
		}

		protected void SetChanging(string name)
		{
			PropertyChangingEventArgs args = new PropertyChangingEventArgs(name);
			if (this.PropertyChanging != null)
				this.PropertyChanging(this, args);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			if (!Kernel.Logic.LogicalCompiler.ValidatingApplication)
			{
				if (PropertyChanged != null)
				{
					UnregisterOnPropertyChanged(handler);
				}
				PropertyChanged += handler;
			}
		}

		public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			PropertyChangedEventHandler changed = PropertyChanged;
			if (changed == null)
			{
				return;
			}
			Delegate[] invocationList = changed.GetInvocationList();
			foreach (Delegate item in invocationList)
			{
				if (item.Method == handler.Method)
				{
					PropertyChanged -= (PropertyChangedEventHandler)item;
				}
			}
		}

		private void NotifyChange(string name)
		{
			PropertyChangedEventArgs args = new PropertyChangedEventArgs(name);
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, args);
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Because this flag is set at the end, repeated Dispose calls do nothing.
			if (isInitialized)
			{
				return;
			}
			if (disposing)
			{
				view = null;
				if (headerProperties != null)
				{
					headerProperties.Dispose();
					headerProperties = null;
				}
				_Foreground = null;
			}
			isInitialized = true;
		}

		/// <summary>
		/// Appends the names to the caller's list. The helper is disposed by the using declaration,
		/// and any exception is logged through the view's document, which therefore must be set.
		/// </summary>
		public void GetServers(IList<string> names, string hostName)
		{
			try
			{
				using OpcHdaDllHelper opcHdaDllHelper = new OpcHdaDllHelper();
				string[] servers = opcHdaDllHelper.GetServers(hostName);
				if (servers != null)
				{
					string[] array = servers;
					foreach (string item in array)
					{
						names.Add(item);
					}
				}
			}
			catch(Exception ex) 
			{
				Logger.Log(LogLevel.MessageSeverity.Error, new MessageData("OPCHDAWrapper - GetServers -- ", ex, view.Document.FullNameDocument, ((OPCHDADocument)view.Document).GetEditorReference()));
			}
		}

		private bool PinghostName(string nameOrAddress)
		{
			try
			{
				using Ping ping = new Ping();
				PingOptions options = new PingOptions();
				int timeout = 250;
				// Waits at most 250 ms; a non-success status or any thrown exception makes the
				// method return false.
				if (ping.Send(nameOrAddress, timeout).Status == IPStatus.Success)
				{
					return true;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}
	}
}
