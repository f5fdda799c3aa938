/*
 * Exposes the driver document's read, write, status, credential and trap-port settings as
 * change-notifying properties. Each setter compares the new value with its backing field. Only
 * when they differ does it call SetChanging with the property name, store the value, then call
 * SetChanged, so assigning an equal value raises nothing. Some setters also announce computed
 * properties that read the stored value, so anything bound to those refreshes too. Type is the
 * exception: it calls only SetChanged.
 */
using Editors;
using Kernel.Helpers;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        public bool IsRefreshTimeRead
        {
            get => IsRefreshTimeRead2;
            set
            {
                // Compares against the stored flag so that re-assigning the same value skips both
                // the change pair and the extra notifications below.
                if (IsRefreshTimeRead2 != value)
                {
                    SetChanging("IsRefreshTimeRead");
                    IsRefreshTimeRead2 = value;
                    SetChanged("IsRefreshTimeRead");
                    // The two computed delay flags have no backing field and depend on
                    // IsRefreshTimeRead, so they must be announced here or their displayed values
                    // go stale.
                    SetChanged("IsFirstReadDelayEnabled");
                    SetChanged("IsFirstReadDelayEnabledAndChecked");
                }
            }
        }
        /// <summary>
        /// True only when refresh-time reading is on and isTriggerRead is false: IsRefreshTimeRead
        /// true with isTriggerRead false gives true, while isTriggerRead true or IsRefreshTimeRead
        /// false gives false.
        /// </summary>
        public bool IsFirstReadDelayEnabled => IsRefreshTimeRead ? !isTriggerRead : false;
        /// <summary>
        /// Returns the user's IsFirstReadDelayed choice only while the delay is enabled. Otherwise
        /// it is false, even if isFirstReadDelayed itself is still true.
        /// </summary>
        public bool IsFirstReadDelayEnabledAndChecked => IsFirstReadDelayEnabled ? IsFirstReadDelayed : false;
        public bool IsFirstReadDelayed
        {
            get => isFirstReadDelayed;
            set
            {
                if (isFirstReadDelayed != value)
                {
                    SetChanging("IsFirstReadDelayed");
                    isFirstReadDelayed = value;
                    SetChanged("IsFirstReadDelayed");
                    // The combined flag reads IsFirstReadDelayed, so it is announced as well.
                    SetChanged("IsFirstReadDelayEnabledAndChecked");
                }
            }
        }
        public string TriggerRead
        {
            // The getter turns a null field into an empty string, but the setter compares the raw
            // field. Assigning "" while the field is null therefore counts as a change and raises
            // notifications.
            get => triggerRead ?? "";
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
            get => RefreshTime2;
            set
            {
                if (RefreshTime2 != value)
                {
                    SetChanging("RefreshTime");
                    RefreshTime2 = value;
                    SetChanged("RefreshTime");
                }
            }
        }

        public int FirstReadDelay
        {
            get => firstReadDelay;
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
            // Unlike TriggerRead, this getter returns the field unchanged, so it can yield null.
            get => statusRead;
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
            get => isTriggerWrite;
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
            get => IsTagChanged2;
            set
            {
                if (IsTagChanged2 != value)
                {
                    SetChanging("IsTagChanged");
                    IsTagChanged2 = value;
                    SetChanged("IsTagChanged");
                }
            }
        }
        public string TriggerWrite
        {
            // Same null-to-empty mapping and raw-field comparison as TriggerRead.
            get => triggerWrite ?? "";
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
            get => statusWrite;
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
            // The document status gets the same null-to-empty mapping as TriggerRead.
            get => documentStatus ?? "";
            set
            {
                if (documentStatus != value)
                {
                    SetChanging("Status");
                    documentStatus = value;
                    SetChanged("Status");
                }
            }
        }

        public bool WriteOnTagChangedInBlock
        {
            // The backing field is nullable: when it holds no value the property reads as true.
            get => WriteOnTagChangedInBlock2 != null ? WriteOnTagChangedInBlock2.Value : true;
            set
            {
                // An unset field counts as a change even when value is true. The first assignment
                // therefore always stores an explicit value and raises notifications, while the
                // getter's result stays true.
                if (WriteOnTagChangedInBlock2 == null || WriteOnTagChangedInBlock2.Value != value)
                {
                    SetChanging("WriteOnTagChangedInBlock");
                    WriteOnTagChangedInBlock2 = value;
                    SetChanged("WriteOnTagChangedInBlock");
                }
            }
        }

        public DriverTypes Type
        {
            get => driverKind;
            set
            {
                // Only SetChanged is raised, with no SetChanging before the store, unlike every
                // other setter here.
                if (driverKind != value)
                {
                    driverKind = value;
                    SetChanged("Type");
                }
            }
        }
        public string AuthPassword
        {
            get => authPassword;
            set
            {
                // Compares the new string with the stored one by value, so assigning an equal
                // password is ignored.
                if (value != authPassword)
                {
                    SetChanging("AuthPassword");
                    authPassword = value;
                    SetChanged("AuthPassword");
                }
            }
        }
        public string PrivPassword
        {
            get => privPassword;
            set
            {
                if (value != privPassword)
                {
                    SetChanging("PrivPassword");
                    privPassword = value;
                    SetChanged("PrivPassword");
                }
            }
        }

        public int SnmpTrapPortReceiver
        {
            get => SnmpTrapPortReceiver2;
            set
            {
                // Returns early when the port is unchanged. The notification order is the same as
                // in the other setters.
                if (value == SnmpTrapPortReceiver2)
                    return;
                SetChanging("SnmpTrapPortReceiver");
                SnmpTrapPortReceiver2 = value;
                SetChanged("SnmpTrapPortReceiver");
            }
        }
        public int SnmpTrapPortSender
        {
            get => SnmpTrapPortSender2;
            set
            {
                // Same early-return pattern as the receiver port.
                if (value == SnmpTrapPortSender2)
                    return;
                SetChanging("SnmpTrapPortSender");
                SnmpTrapPortSender2 = value;
                SetChanged("SnmpTrapPortSender");
            }
        }
    }
}
