/*
 * Exposes a driver document's read and write settings as properties that raise change
 * notifications. Each setter compares the new value with the stored one and, only on a real
 * change, calls SetChanging, assigns, then calls SetChanged, so listeners see paired events around
 * the update. The read-mode flags and the first-read-delay flag also announce the computed
 * properties IsFirstReadDelayEnabled and IsFirstReadDelayEnabledAndChecked. Those two have no
 * setters and are derived from the same fields.
 */
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;
using System;

namespace DriverEditor
{
	public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
	{
		public bool IsTriggerRead
		{
			get
			{
				return isTriggerRead;
			}
			set
			{
				if (isTriggerRead != value)
				{
					SetChanging("IsTriggerRead");
					isTriggerRead = value;
					SetChanged("IsTriggerRead");
					// Both derived properties read this flag, so they are announced too; otherwise
					// views bound to them would keep their old value.
					SetChanged("IsFirstReadDelayEnabled");
					SetChanged("IsFirstReadDelayEnabledAndChecked");
				}
			}
		}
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
					// Same dependents as in IsTriggerRead, since the enable rule reads both flags.
					SetChanged("IsFirstReadDelayEnabled");
					SetChanged("IsFirstReadDelayEnabledAndChecked");
				}
			}
		}
		/// <summary>
		/// True only when refresh-time reading is on and trigger reading is off. For example,
		/// refresh true and trigger false gives true, while refresh true and trigger true gives
		/// false.
		/// </summary>
		public bool IsFirstReadDelayEnabled
		{
			get
			{
				if (isRefreshTimeRead)
				{
					return !isTriggerRead;
				}
				return false;
			}
		}
		/// <summary>
		/// Combines the enable rule with the user's choice. A checked delay reads false while the
		/// delay is disabled, yet IsFirstReadDelayed keeps its stored value for when it is enabled
		/// again.
		/// </summary>
		public bool IsFirstReadDelayEnabledAndChecked
		{
			get
			{
				if (IsFirstReadDelayEnabled)
				{
					return IsFirstReadDelayed;
				}
				return false;
			}
		}
		public bool IsFirstReadDelayed
		{
			get
			{
				return firstReadDelayedFlag;
			}
			set
			{
				if (firstReadDelayedFlag != value)
				{
					SetChanging("IsFirstReadDelayed");
					firstReadDelayedFlag = value;
					SetChanged("IsFirstReadDelayed");
					// Only the combined property depends on this flag; IsFirstReadDelayEnabled
					// does not read it.
					SetChanged("IsFirstReadDelayEnabledAndChecked");
				}
			}
		}
		public string TriggerRead
		{
			get
			{
				// A null backing value is reported as an empty string. The setter compares against
				// the raw value, so assigning "" over null still raises change events.
				return TriggerRead2 ?? "";
			}
			set
			{
				if (TriggerRead2 != value)
				{
					SetChanging("TriggerRead");
					TriggerRead2 = value;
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
		public int FirstReadDelay
		{
			get
			{
				return firstReadDelay;
			}
			set
			{
				if (firstReadDelay != value)
				{
					SetChanging("FirstReadDelay");
					firstReadDelay = value;
					SetChanged("FirstReadDelay");
				}
			}
		}
		public string StatusRead
		{
			get
			{
				// Unlike TriggerRead and Status, null is returned as is.
				return StatusRead2;
			}
			set
			{
				if (StatusRead2 != value)
				{
					SetChanging("StatusRead");
					StatusRead2 = value;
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
				return TriggerWrite2 ?? "";
			}
			set
			{
				if (TriggerWrite2 != value)
				{
					SetChanging("TriggerWrite");
					TriggerWrite2 = value;
					SetChanged("TriggerWrite");
				}
			}
		}
		public string StatusWrite
		{
			get
			{
				return StatusWrite2;
			}
			set
			{
				if (StatusWrite2 != value)
				{
					SetChanging("StatusWrite");
					StatusWrite2 = value;
					SetChanged("StatusWrite");
				}
			}
		}
		public string Status
		{
			get
			{
				return Status2 ?? "";
			}
			set
			{
				if (Status2 != value)
				{
					SetChanging("Status");
					Status2 = value;
					SetChanged("Status");
				}
			}
		}
		public bool WriteOnTagChangedInBlock
		{
			get
			{
				// An unset value counts as true.
				if (!writeOnTagChangedBlock.HasValue)
				{
					return true;
				}
				return writeOnTagChangedBlock.Value;
			}
			set
			{
				// While unset, any assignment, even true, is treated as a change and stored, so
				// the value becomes explicit.
				if (!writeOnTagChangedBlock.HasValue || writeOnTagChangedBlock.Value != value)
				{
					SetChanging("WriteOnTagChangedInBlock");
					writeOnTagChangedBlock = value;
					SetChanged("WriteOnTagChangedInBlock");
				}
			}
		}
		public DriverTypes Type
		{
			get
			{
				return DriverType2;
			}
			set
			{
				// This setter raises only SetChanged, with no SetChanging before the assignment.
				if (DriverType2 != value)
				{
					DriverType2 = value;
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
			// The port is stored as given; no range check is made here.
			set
			{
				if (snmpTrapPortReceiver != value)
				{
					SetChanging("SnmpTrapPortReceiver");
					snmpTrapPortReceiver = value;
					SetChanged("SnmpTrapPortReceiver");
				}
			}
		}
	}
}
