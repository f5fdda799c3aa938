/*
 * Holds one driver's configuration as a data contract, persisting connection, trigger, SNMP,
 * BACnet, MQTT and controller settings under fixed member names. Property setters act only when
 * the value differs, and they bracket the assignment between SetChanging and SetChanged calls that
 * carry the property name. The Enable text is mirrored into an ILogicalExpr built by the shared
 * static logicalFactory, and per-property expressions are kept by index in propsDocumentLogics.
 * View refresh handlers hang on the FillViewEvent, whose accessors update the delegate with a
 * lock-free compare-and-swap loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows.Threading;
using Editors;
using Kernel.Helpers;
using Kernel.Logic;
using DriverEditor.Objects.Properties;

namespace DriverEditor
{
    [DataContract(Name = "DriverDocument", Namespace = "DriverEditor")]
    [KnownType(typeof(LogicalExpr))]
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        /// <summary>
        /// Raw enable expression text, which may be a literal such as "True" or a logic expression;
        /// the Enable property maps null to "".
        /// </summary>
        [DataMember(Name = "Enable")]
        private string EnableSetting;
        /// <summary>
        /// Expression object whose SourceCode UpdateEnableLogic keeps in step with the Enable text;
        /// it is created lazily from logicalFactory.
        /// </summary>
        [DataMember(Name = "EnableLogic")]
        private ILogicalExpr enableLogic;
        [DataMember(Name = "EnableLogicRead")]
        private ILogicalExpr enableLogicRead;
        [DataMember(Name = "IP")]
        private string ipAddress;
        /// <summary>
        /// Field initializers like this one run only when a constructor runs;
        /// DataContractSerializer does not call constructors, so a member absent from the stored
        /// data reads back as 0 or false, not as the initializer value.
        /// </summary>
        [DataMember(Name = "Port")]
        private int port = 0;
        [DataMember(Name = "IsTriggerRead")]
        private Boolean isTriggerRead = false;
        [DataMember(Name = "IsRefreshTimeRead")]
        private Boolean IsRefreshTimeRead2 = false;
        [DataMember(Name = "IsFirstReadDelayed")]
        private Boolean isFirstReadDelayed = false;
        [DataMember(Name = "TriggerRead")]
        private string triggerRead;
        [DataMember(Name = "StatusRead")]
        private string statusRead;
        [DataMember(Name = "RefreshTime")]
        private int RefreshTime2 = 0;
        [DataMember(Name = "FirstReadDelay")]
        private int firstReadDelay = 0;
        [DataMember(Name = "IsTriggerWrite")]
        private bool isTriggerWrite = false;
        [DataMember(Name = "IsTagChanged")]
        private bool IsTagChanged2 = false;
        [DataMember(Name = "TriggerWrite")]
        private string triggerWrite;
        [DataMember(Name = "StatusWrite")]
        private string statusWrite;
        [DataMember(Name = "Type")]
        private DriverTypes driverKind;
        [DataMember(Name = "AuthPassword")]
        private string authPassword;
        [DataMember(Name = "PrivPassword")]
        private string privPassword;
        /// <summary>
        /// Defaults to 162, the standard SNMP trap port.
        /// </summary>
        [DataMember(Name = "SnmpTrapPortReceiver")]
        private int SnmpTrapPortReceiver2 = 162;
        [DataMember(Name = "SnmpTrapPortSender")]
        private int SnmpTrapPortSender2 = 0;
        [DataMember(Name = "SnmpReadComunity")]
        private string snmpReadComunity;
        [DataMember(Name = "SnmpWriteComunity")]
        private string snmpWriteComunity;
        [DataMember(Name = "BacnetDeviceId")]
        private string bacnetDeviceId;
        [DataMember(Name = "MqttDeviceId")]
        private string mqttDeviceId;
        [DataMember(Name = "MqttUser")]
        private string mqttUser;
        [DataMember(Name = "MqttPassword")]
        private string mqttPassword;
        [DataMember(Name = "ModelIndex")]
        private int modelIndex = 0;
        [DataMember(Name = "ABLegacyDriverIndex")]
        private int abLegacyDriverIndex = 0;
        [DataMember(Name = "SiemensType")]
        private int siemensType = 0;
        [DataMember(Name = "SiemensTypeConnection")]
        private string siemensTypeConnection;
        [DataMember(Name = "ABType")]
        private int abType = 0;         
        [DataMember(Name = "Timeout")]
        private int timeout = 0;
        [DataMember(Name = "SubscribeItems")]
        private string subscribeItems;
        [DataMember(Name = "ReadOnlyOnScreen")]
        private Boolean readOnlyOnScreen = false;
        [DataMember(Name = "PropsDocument")]
        private List<DriverDocumentProperty> propertyList;
        /// <summary>
        /// Expressions keyed by property index; UpdatePropsLogic creates or refreshes the entry for
        /// an index.
        /// </summary>
        [DataMember(Name = "PropsDocumentLogics")]
        private Dictionary<int, ILogicalExpr> propsDocumentLogics;
        /// <summary>
        /// Public field without DataMember, so it is not persisted and starts false after
        /// deserialization.
        /// </summary>
        public Boolean NeedRecompileDll = false;
        [DataMember(Name = "status")]
        private string documentStatus;

        [DataMember(Name = "IsDriverDevice")]
        private Boolean isDriverDevice;

        /// <summary>
        /// The fields from here down carry no DataMember and hold only runtime state, so a
        /// deserialized document starts with their default values.
        /// </summary>
        private Boolean updatingDeviceInfo = false;
        private bool _isEnable;
        private bool finishing;
        private string dllName;
        /// <summary>
        /// Shared by every document; UpdateEnableLogic and UpdatePropsLogic call CreateExpr on it,
        /// so it must be set before either runs.
        /// </summary>
        private static LogicalFactory logicalFactory;
        private ILogicalCompiler logicalCompiler;
        private List<string> pendingNames;
        private bool isDisposed;

        public bool IsUpdatingDeviceInfo
        {
            get
            {
                return updatingDeviceInfo;
            }
            set
            {
                updatingDeviceInfo = value;
            }
        }

        /// <summary>
        /// Nullable so stored data can leave this setting unset, as distinct from false.
        /// </summary>
        [DataMember(Name = "WriteOnTagChangedInBlock")]
        private bool? WriteOnTagChangedInBlock2;

        /// <summary>
        /// Plain flag with no change notification; the setter assigns only when the value differs.
        /// </summary>
        public bool IsFinishing
        {
            get
            {
                return finishing;
            }
            set
            {
                if (finishing != value)
                {
                    finishing = value;
                }
            }
        }


        public delegate void FillView(DriverDocument doc);
        private FillView fillAction;

        public event FillView FillViewEvent
        {
            // Reads the current delegate, builds the combined one and swaps it in only if no other
            // thread replaced fillAction meanwhile; otherwise it retries, so concurrent adds are
            // not lost.
            add
            {
                FillView prevEvent;
                FillView newEvent;
                do
                {
                    prevEvent = fillAction;
                    newEvent = (FillView)Delegate.Combine(prevEvent, value);
                } while (System.Threading.Interlocked.CompareExchange(ref fillAction, newEvent, prevEvent) != prevEvent);
            }
            // Same retry loop as add, using Delegate.Remove.
            remove
            {
                FillView prevEvent;
                FillView newEvent;
                do
                {
                    prevEvent = fillAction;
                    newEvent = (FillView)Delegate.Remove(prevEvent, value);
                } while (System.Threading.Interlocked.CompareExchange(ref fillAction, newEvent, prevEvent) != prevEvent);
            }
        }

        /// <summary>
        /// Does nothing while the application is being validated. It first removes every existing
        /// handler with the same method, so registering one method twice leaves a single entry.
        /// </summary>
        public void RegisterFillViewEvent(FillView handler)
        {
            if (LogicalCompiler.ValidatingApplication == true)
                return;

            if(fillAction != null) 
                UnregisterFillViewEvent(handler);

            this.FillViewEvent += handler;
        }

        /// <summary>
        /// Matches on d.Method only, not on the target object, so handlers bound to the same method
        /// on other instances are removed too.
        /// </summary>
        public void UnregisterFillViewEvent(FillView handler)
        {
            if (fillAction != null)
            {
                Delegate[] list = fillAction.GetInvocationList();
                foreach (Delegate d in list)
                {
                    if (d.Method == handler.Method)
                    {
                        FillViewEvent -= (FillView)d;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the first path segment of FullNameDocument. On Linux "Modbus\x" gives "Modbus",
        /// "Modbus/x" gives "ModbusLnx", and a name with no separator is returned whole; elsewhere
        /// the text before the first backslash is used.
        /// </summary>
        public string DriverType
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    if (FullNameDocument.Contains('\\'))
                        return FullNameDocument.Substring(0, FullNameDocument.IndexOf("\\"));
                    else if (FullNameDocument.Contains('/'))
                        return FullNameDocument.Substring(0, FullNameDocument.IndexOf("/")) + "Lnx";
                    else
                        return FullNameDocument;
                }
                else
                {
                    return FullNameDocument.Substring(0, FullNameDocument.IndexOf("\\"));
                }
            }
        }

        public string Enable
        {
            get
            {
                return EnableSetting == null ? "" : EnableSetting;
            }

            set
            {
                // SetChanging runs first, then the assignment, then the logic update, and
                // SetChanged comes last, so listeners see enableLogic already carrying the new
                // text.
                if (EnableSetting != value)
                {
                    SetChanging("Enable");
                    EnableSetting = value;
                    UpdateEnableLogic();
                    SetChanged("Enable");
                }
            }
        }

        /// <summary>
        /// Skipped after disposal. Text that bool.TryParse accepts, such as "TRUE" or "False", is
        /// stored lowercased as "true" or "false"; any other text goes into SourceCode unchanged.
        /// </summary>
        private void UpdateEnableLogic()
        {
            if (isDisposed)
                return;

            if (enableLogic == null)
            {
                enableLogic = logicalFactory.CreateExpr();
            }

            bool var;
            if (bool.TryParse(Enable, out var))
            {
                enableLogic.SourceCode = Enable.ToLower();
            }
            else
            {
                enableLogic.SourceCode = Enable;
            }
        }

        /// <summary>
        /// Literal "true" or "false", in any case, decides directly; any other expression falls
        /// back to the cached _isEnable.
        /// </summary>
        public Boolean IsEnable
        {
            get
            {
                if (Enable.ToUpper().Equals("FALSE")) return false;
                if (Enable.ToUpper().Equals("TRUE")) return true;
                return _isEnable;
            }
        }

        /// <summary>
        /// Reuses the expression already stored at index, or creates one if the entry is missing or
        /// null, then applies the same lowercasing of boolean literals as UpdateEnableLogic. For
        /// example, a value of "True" at index 3 sets propsDocumentLogics[3].SourceCode to "true".
        /// propsDocumentLogics must be non-null.
        /// </summary>
        private void UpdatePropsLogic(int index)
        {
            ILogicalExpr lstateLogic;
            string strState = GetPropsDocumentValue(index);
            bool parseResult;

            if (propsDocumentLogics.ContainsKey(index))
            {
                lstateLogic = propsDocumentLogics[index] != null ? propsDocumentLogics[index] : logicalFactory.CreateExpr();
                propsDocumentLogics[index] = lstateLogic;
                lstateLogic.SourceCode = bool.TryParse(strState, out parseResult) ? strState.ToLower() : strState;
            }
            else
            {
                lstateLogic = logicalFactory.CreateExpr();
                propsDocumentLogics.Add(index, lstateLogic);
                lstateLogic.SourceCode = bool.TryParse(strState, out parseResult) ? strState.ToLower() : strState;
            }
        }

        public ILogicalExpr EnableLogic
        {
            get
            {
                return enableLogic;
            }
        }

        public ILogicalExpr EnableLogicRead
        {
            get
            {
                return enableLogicRead;
            }
        }

        public string IP
        {
            get
            {
                // The getter trims, but the setter compares and stores the raw value, so text
                // differing only in surrounding spaces still counts as a change.
                return ipAddress == null? "": ipAddress.Trim();
            }
            set
            {
                if (ipAddress != value)
                {
                    SetChanging("IP");
                    ipAddress = value;
                    SetChanged("IP");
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
                // Returns early on equal values, so no notifications are raised.
                if(this.port == value)
                {
                    return;
                }
                
                SetChanging("Port");
                this.port = value;
                SetChanged("Port");
            }
        }

        public Boolean IsTriggerRead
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
                    // Also reports IsFirstReadDelayEnabled and IsFirstReadDelayEnabledAndChecked
                    // as changed, without matching SetChanging calls, so views bound to those
                    // names refresh when the trigger flag flips.
                    SetChanged("IsFirstReadDelayEnabled");
                    SetChanged("IsFirstReadDelayEnabledAndChecked");
                }
            }
        }
    }
}
