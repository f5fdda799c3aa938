/*
 * Holds a driver's serializable settings (connection endpoint, read and write triggers, protocol
 * credentials and per-row property values) as data-contract fields and exposes them through
 * properties that raise change notifications. Setters compare with the stored value and wrap the
 * write in SetChanging/SetChanged, so listeners see only real changes. The Enable text is mirrored
 * into a logical expression made by a shared static factory, and per-row property values are
 * mirrored the same way into propsDocumentLogics. A FillView event, subscribed through helpers
 * that keep one subscription per handler method, notifies views.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml.Serialization;
using Kernel;
using Kernel.Helpers;
using DriverEditor.Objects.Properties;
using Kernel.Logic;
using Newtonsoft.Json;


namespace DriverEditor
{
    [DataContract(Name = "DriverDocument", Namespace = "DriverEditor")]
	[KnownType(typeof(LogicalExpr))]
    public partial class DriverDocument : Editors.AbstractDocument, IDriverDocument
    {
		/// <summary>
		/// The DataMember names are the serialized keys, so renaming one, including the
		/// SnmpReadComunity and SnmpWriteComunity spellings, stops existing documents from loading
		/// that value.
		/// </summary>
		[DataMember(Name = "Enable")]
		private string enable;
		[DataMember(Name = "EnableLogic")]
		private ILogicalExpr enableLogic;
		[DataMember(Name = "EnableLogicRead")]
		private ILogicalExpr enableLogicReadExpr;
		[DataMember(Name = "IP")]
		private string ipAddress;
		[DataMember(Name = "Port")]
		private int port;
		[DataMember(Name = "IsTriggerRead")]
		private bool isTriggerRead;
		[DataMember(Name = "IsRefreshTimeRead")]
		private bool isRefreshTimeRead;
		[DataMember(Name = "TriggerRead")]
		private string triggerRead;
		[DataMember(Name = "StatusRead")]
		private string statusRead;
		[DataMember(Name = "RefreshTime")]
		private int refreshTime;
		[DataMember(Name = "IsTriggerWrite")]
		private bool isTriggerWrite;
		[DataMember(Name = "IsTagChanged")]
		private bool isTagChanged;
		[DataMember(Name = "TriggerWrite")]
		private string triggerWrite;
		[DataMember(Name = "StatusWrite")]
		private string statusWrite;
		[DataMember(Name = "Type")]
		private DriverTypes driverType;
		[DataMember(Name = "AuthPassword")]
		private string authPassword;
		[DataMember(Name = "PrivPassword")]
		private string privPassword;
		[DataMember(Name = "SnmpTrapPortReceiver")]
		private int snmpTrapPortReceiver;
		[DataMember(Name = "SnmpTrapPortSender")]
		private int snmpTrapPortSender;
		[DataMember(Name = "SnmpReadComunity")]
		private string snmpReadCommunity;
		[DataMember(Name = "SnmpWriteComunity")]
		private string snmpWriteCommunity;
		[DataMember(Name = "BacnetDeviceId")]
		private string bacnetDeviceId;
		[DataMember(Name = "MqttDeviceId")]
		private string mqttDeviceId;
		[DataMember(Name = "MqttUser")]
		private string mqttUser;
		[DataMember(Name = "MqttPassword")]
		private string mqttPassword;
		[DataMember(Name = "ModelIndex")]
		private int modelIndex;
		[DataMember(Name = "ABLegacyDriverIndex")]
		private int abLegacyDriverIndex;
		[DataMember(Name = "SiemensType")]
		private int siemensType;
		[DataMember(Name = "SiemensTypeConnection")]
		private string siemensTypeConnection;
		[DataMember(Name = "ABType")]
		private int abType;
		[DataMember(Name = "Timeout")]
		private int timeout;
		[DataMember(Name = "SubscribeItems")]
		private string subscribeItems;
		[DataMember(Name = "ReadOnlyOnScreen")]
		private bool readOnlyFlag;
		[DataMember(Name = "PropsDocument")]
		private List<DriverDocumentProperty> propsDocument;
		[DataMember(Name = "PropsDocumentLogics")]
		private Dictionary<int, ILogicalExpr> propsDocumentLogics;
		[DataMember(Name = "status")]
		private string status;
		/// <summary>
		/// These fields carry no DataMember, so they start at their defaults after deserialization;
		/// IsEnable returns enableFallback whenever Enable is not a TRUE/FALSE literal.
		/// </summary>
		private bool enableFallback;
		public bool NeedRecompileDll;
		private bool isFinishing;

		/// <summary>
		/// Static, so every document creates its expressions through the same factory.
		/// </summary>
		private static LogicalFactory compilerFactory;
		private ILogicalCompiler compiler;
		private bool disposed;

		public bool IsFinishing
		{
			get
			{
				return isFinishing;
			}
			set
			{
				isFinishing = value;
			}
		}

		public delegate void FillView();

		private FillView fillViewDelegate;

		public event FillView FillViewEvent
		{
			// Lock-free add: if another thread swapped the delegate between the read and
			// CompareExchange, the returned value differs and the loop retries on the fresh value.
			add
			{
				FillView fillView = this.fillViewDelegate;
				FillView fillView2;
				do
				{
					fillView2 = fillView;
					FillView value2 = (FillView)Delegate.Combine(fillView2, value);
					fillView = Interlocked.CompareExchange<FillView>(ref this.fillViewDelegate, value2, fillView2);
				}
				while ((object)fillView != fillView2);
			}
			// Same retry loop as add, using Delegate.Remove.
			remove
			{
				FillView fillView = this.fillViewDelegate;
				FillView fillView2;
				do
				{
					fillView2 = fillView;
					FillView value2 = (FillView)Delegate.Remove(fillView2, value);
					fillView = Interlocked.CompareExchange<FillView>(ref this.fillViewDelegate, value2, fillView2);
				}
				while ((object)fillView != fillView2);
			}
		}

		/// <summary>
		/// Does nothing while LogicalCompiler.ValidatingApplication is set. Removing matching
		/// handlers first means registering the same method twice leaves one subscription.
		/// </summary>
		public void RegisterFillViewEvent(FillView handler)
		{
			if (LogicalCompiler.ValidatingApplication)
			{
				return;
			}
			if (this.fillViewDelegate != null)
			{
				this.UnregisterFillViewEvent(handler);
			}
			this.FillViewEvent += handler;
		}

		/// <summary>
		/// Matches by Method only, so delegates with the same method on any target instance are
		/// removed, not just this exact handler.
		/// </summary>
		public void UnregisterFillViewEvent(FillView handler)
		{
			if (this.fillViewDelegate != null)
			{
				Delegate[] invocationList = this.fillViewDelegate.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					Delegate @delegate = invocationList[i];
					if (@delegate.Method == handler.Method)
					{
						this.FillViewEvent -= (FillView)@delegate;
					}
				}
			}
		}

		/// <summary>
		/// Devuelve el driver sin el modo en que fue instalado el driver
		/// /0 /32 /64 Lnx32 Lnx64
		/// </summary>
		public string DriverType
		{
			get
			{
				// On Linux a name such as "Drv/64" becomes "DrvLnx". Without a '/' it falls
				// through to the backslash check, where "Drv\32" becomes "Drv", and a name with
				// neither separator is returned whole.
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
				{
					if (FullNameDocument.Contains('/'))
					{
						return FullNameDocument.Substring(0, FullNameDocument.IndexOf("/")) + "Lnx";
					}
				}
				if (FullNameDocument.Contains('\\'))
				{
					return FullNameDocument.Substring(0, FullNameDocument.IndexOf("\\"));
				}
				return FullNameDocument;
			}
		}

		public string Enable
		{
			get
			{
				string result;
				// A null field reads as "", so callers such as IsEnable can call ToUpper without a
				// null check.
				if ((result = this.enable) == null)
				{
					result = "";
				}
				return result;
			}
			set
			{
				if (this.enable != value)
				{
					base.SetChanging("Enable");
					this.enable = value;
					// The expression is updated between SetChanging and SetChanged, so handlers of
					// the changed notification see source that matches the new text.
					this.UpdateEnableLogic();
					base.SetChanged("Enable");
				}
			}
		}

		private void UpdateEnableLogic()
		{
			// After disposal the expression is left as it is and no new one is created.
			if (this.disposed)
			{
				return;
			}
			if (this.enableLogic != null)
			{
				bool flag;
				// Boolean literals are lowercased, so "True" becomes "true"; any other text is
				// passed to the expression unchanged.
				if (bool.TryParse(this.Enable, out flag))
				{
					((ILogicalUnit)this.enableLogic).SourceCode = this.Enable.ToLower();
					return;
				}
				((ILogicalUnit)this.enableLogic).SourceCode = this.Enable;
				return;
			}
			else
			{
				// Creates the expression on first use, then recurses once; the second pass takes
				// the non-null branch and sets the source.
				this.enableLogic = compilerFactory.CreateExpr();
				this.UpdateEnableLogic();
			}
		}

		public bool IsEnable
		{
			get
			{
				// Case-insensitive: "true" and "TRUE" give true, "False" gives false, and an
				// expression such as "x > 3" gives enableFallback.
				if (this.Enable.ToUpper().Equals("TRUE"))
				{
					return true;
				}
				if (this.Enable.ToUpper().Equals("FALSE"))
				{
					return false;
				}
				return this.enableFallback;
			}
		}

		/// <summary>
		/// Reuses the row's expression or, when the row has none, creates one and stores it under
		/// that row, then loads the row's value as source, with "True" or "FALSE" lowercased as for
		/// Enable.
		/// </summary>
		private void SetPropsDocumentLogic(int row)
		{
			ILogicalExpr logicalExpr = null;
			if (this.propsDocumentLogics.ContainsKey(row))
			{
				logicalExpr = this.propsDocumentLogics[row];
			}
			if (logicalExpr == null)
			{
				logicalExpr = compilerFactory.CreateExpr();
				if (!this.propsDocumentLogics.ContainsKey(row))
				{
					this.propsDocumentLogics.Add(row, logicalExpr);
				}
			}
			string propsDocumentValue = this.GetPropsDocumentValue(row);
			bool flag;
			if (bool.TryParse(propsDocumentValue, out flag))
			{
				((ILogicalUnit)logicalExpr).SourceCode = propsDocumentValue.ToLower();
			}
			else
			{
				((ILogicalUnit)logicalExpr).SourceCode = propsDocumentValue;
			}
		}

		public ILogicalExpr EnableLogic
		{
			get
			{
				return this.enableLogic;
			}
		}

		public ILogicalExpr EnableLogicRead
		{
			get
			{
				return this.enableLogicReadExpr;
			}
		}

		public string IP
		{
			get
			{
				if (this.ipAddress != null)
				{
					// Surrounding whitespace is trimmed on read only; the stored value keeps it,
					// and the setter compares against the untrimmed field.
					return this.ipAddress.Trim();
				}
				return "";
			}
			set
			{
				if (this.ipAddress != value)
				{
					base.SetChanging("IP");
					this.ipAddress = value;
					base.SetChanged("IP");
				}
			}
		}

		public int Port
		{
			get
			{
				return this.port;
			}
			set
			{
				// Assigning the current value raises no notifications; the same rule holds for the
				// other setters.
				if (this.port != value)
				{
					base.SetChanging("Port");
					this.port = value;
					base.SetChanged("Port");
				}
			}
		}

		public bool IsTriggerRead
		{
			get
			{
				return this.isTriggerRead;
			}
			set
			{
				if (this.isTriggerRead != value)
				{
					base.SetChanging("IsTriggerRead");
					this.isTriggerRead = value;
					base.SetChanged("IsTriggerRead");
				}
			}
		}
}
}
