/*
 * Holds the editable settings of a driver document: read and write triggers, refresh timing,
 * status texts, the driver type, SNMP passwords, community strings and trap ports, a BACnet device
 * id, a model index and a Siemens connection type. Each property wraps a backing field and calls
 * SetChanged when a new value is stored, so observers of the document hear about real edits only.
 * The DataContract attributes fix the serialized name and namespace, and KnownType lets data
 * contract serialization accept LogicalExpr instances.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using OPCUAClientEditor;
using DatabaseEditor;
using Kernel.Helpers;
using OPCDAClientEditor;
using Editors;
using Kernel.Logic;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Kernel;

namespace DriverEditor
{
	[DataContract(Name = "DriverDocument", Namespace = "DriverEditor")]
	[KnownType(typeof(LogicalExpr))]
	public partial class DriverDocument : AbstractDocument, IDriverDocument
	{
		/// <summary>
		/// Each guarded setter compares with the backing field first, so assigning the current
		/// value raises nothing. Otherwise SetChanging runs while the field still holds the old
		/// value, and SetChanged runs once it holds the new one. Both use the property's own name.
		/// </summary>
		public bool IsRefreshTimeRead
		{
			get
			{
				return isRefreshTimeRead;
			}
			set
			{
				if (isRefreshTimeRead != value)
				{
					SetChanging("IsRefreshTimeRead");
					isRefreshTimeRead = value;
					SetChanged("IsRefreshTimeRead");
				}
			}
		}

		public string TriggerRead
		{
			get
			{
				// A null backing value reads as an empty string. The setter compares against the
				// raw field, though, so if the field is null, assigning "" still passes the !=
				// check, fires both notifications and stores "".
				if (triggerRead == null)
				{
					return "";
				}
				return triggerRead;
			}
			set
			{
				if (triggerRead != value)
				{
					SetChanging("TriggerRead");
					triggerRead = value;
					SetChanged("TriggerRead");
				}
			}
		}
		
		public int RefreshTime
		{
			get
			{
				return refreshTime;
			}
			set
			{
				if (refreshTime != value)
				{
					SetChanging("RefreshTime");
					refreshTime = value;
					SetChanged("RefreshTime");
				}
			}
		}

		public string StatusRead
		{
			get
			{
				return statusRead;
			}
			set
			{
				if (statusRead != value)
				{
					SetChanging("StatusRead");
					statusRead = value;
					SetChanged("StatusRead");
				}
			}
		}

		public bool IsTriggerWrite
		{
			get
			{
				return isTriggerWrite;
			}
			set
			{
				if (isTriggerWrite != value)
				{
					SetChanging("IsTriggerWrite");
					isTriggerWrite = value;
					SetChanged("IsTriggerWrite");
				}
			}
		}

		public bool IsTagChanged
		{
			get
			{
				return isTagChanged;
			}
			set
			{
				if (isTagChanged != value)
				{
					SetChanging("IsTagChanged");
					isTagChanged = value;
					SetChanged("IsTagChanged");
				}
			}
		}
	
		public string TriggerWrite
		{
			get
			{
				// Uses the same null-to-empty reading as TriggerRead, with the same effect when ""
				// is assigned over a null field.
				if (triggerWrite == null)
				{
					return "";
				}
				return triggerWrite;
			}
			set
			{
				if (triggerWrite != value)
				{
					SetChanging("TriggerWrite");
					triggerWrite = value;
					SetChanged("TriggerWrite");
				}
			}
		}

		public string StatusWrite
		{
			get
			{
				return statusWrite;
			}
			set
			{
				if (statusWrite != value)
				{
					SetChanging("StatusWrite");
					statusWrite = value;
					SetChanged("StatusWrite");
				}
			}
		}
		
		public string Status
		{
			get
			{
				// Status also reads null as "", while StatusRead and StatusWrite return their
				// fields unchanged, null included.
				if (status == null)
				{
					return "";
				}
				return status;
			}
			set
			{
				if (status != value)
				{
					SetChanging("Status");
					status = value;
					SetChanged("Status");
				}
			}
		}

		public DriverTypes Type
		{
			get
			{
				return driverType;
			}
			set
			{
				if (driverType != value)
				{
					driverType = value;
					SetChanged("Type");
				}
			}
		}

		public string AuthPassword
		{
			get
			{
				return authPassword;
			}
			set
			{
				if (authPassword != value)
				{
					SetChanging("AuthPassword");
					authPassword = value;
					SetChanged("AuthPassword");
				}
			}
		}

		public string PrivPassword
		{
			get
			{
				return privPassword;
			}
			set
			{
				if (privPassword != value)
				{
					SetChanging("PrivPassword");
					privPassword = value;
					SetChanged("PrivPassword");
				}
			}
		}
		
		public int SnmpTrapPortReceiver
		{
			get
			{
				return snmpTrapPortReceiver;
			}
			set
			{
				// Any int is stored, negative values included, because the setter checks only for
				// a change.
				if (snmpTrapPortReceiver != value)
				{
					SetChanging("SnmpTrapPortReceiver");
					snmpTrapPortReceiver = value;
					SetChanged("SnmpTrapPortReceiver");
				}
			}
		}
		
		public int SnmpTrapPortSender
		{
			get
			{
				return snmpTrapPortSender;
			}
			set
			{
				if (snmpTrapPortSender != value)
				{
					SetChanging("SnmpTrapPortSender");
					snmpTrapPortSender = value;
					SetChanged("SnmpTrapPortSender");
				}
			}
		}
		
		public string SnmpReadComunity
		{
			get
			{
				return snmpReadCommunity;
			}
			set
			{
				if (snmpReadCommunity != value)
				{
					// The notification name follows the property's spelling, SnmpReadComunity,
					// rather than the field's, so listeners have to match that exact string.
					SetChanging("SnmpReadComunity");
					snmpReadCommunity = value;
					SetChanged("SnmpReadComunity");
				}
			}
		}
		
		public string SnmpWriteComunity
		{
			get
			{
				return snmpWriteCommunity;
			}
			set
			{
				if (snmpWriteCommunity != value)
				{
					SetChanging("SnmpWriteComunity");
					snmpWriteCommunity = value;
					SetChanged("SnmpWriteComunity");
				}
			}
		}

		public string BacnetDeviceId
		{
			get => bacnetDeviceId;
			set
			{
				// The id is kept as a string, so no numeric parsing or range check happens here.
				if (bacnetDeviceId != value)
				{
					SetChanging("BacnetDeviceId");
					bacnetDeviceId = value;
					SetChanged("BacnetDeviceId");
				}
			}
		}

		public int ModelIndex
		{
			get => modelIndex;
			set
			{
				// Besides ModelIndex, this setter announces IsABLegacy and ShowABModel. Listeners
				// bound to those names then re-read them whenever the index changes, for example
				// going from 0 to 2.
				if (modelIndex != value)
				{
					SetChanging("ModelIndex");
					this.modelIndex = value;
					SetChanged("ModelIndex");
					SetChanged("IsABLegacy");
					SetChanged("ShowABModel");
				}
			}
		}

		public string SiemensTypeConnection
		{
			get => siemensTypeConnection;
			set
			{
				// Any different string counts as a change, null included, so clearing the value
				// also raises both notifications.
				if (siemensTypeConnection != value)
				{
					SetChanging("SiemensTypeConnection");
					siemensTypeConnection = value;
					SetChanged("SiemensTypeConnection");
				}
			}
		}
	}
}
