/*
 * Holds the device-specific settings of a driver document (SNMP communities, BACnet id,
 * Allen-Bradley and Siemens model and type choices, timeout, subscribed items, on-screen read-only
 * flag) and derives UI flags from them. Most setters do nothing when the value is unchanged;
 * otherwise they wrap the assignment in SetChanging/SetChanged and also announce the computed
 * flags that read the changed field. The AB and Siemens type getters and the driver panel
 * visibility depend on whether the ASComm library file exists in the install folder. A per-index
 * property list can be read, and optional logical expressions decide whether each property is
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Editors;
using Kernel.Helpers;
using Kernel.Logic;
using WPFHelpers;
using DriverEditor.Objects;
using DriverEditor.Objects.Properties;
using ConfigSuite;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        #region Properties

        public string SnmpReadComunity
        {
            get { return snmpReadComunity; }
            set
            {
                // Comparing first keeps assigning an equal string from raising
                // SetChanging/SetChanged; the same guard is used by the other notifying setters.
                if (snmpReadComunity != value)
                {
                    SetChanging("SnmpReadComunity");
                    snmpReadComunity = value;
                    SetChanged("SnmpReadComunity");
                }
            }
        }

        public string SnmpWriteComunity
        {
            get { return snmpWriteComunity; }
            set
            {
                if (snmpWriteComunity != value)
                {
                    SetChanging("SnmpWriteComunity");
                    snmpWriteComunity = value;
                    SetChanged("SnmpWriteComunity");
                }
            }
        }

        public string BacnetDeviceId
        {
            get { return bacnetDeviceId; }
            set
            {
                if (bacnetDeviceId != value)
                {
                    SetChanging("BacnetDeviceId");
                    bacnetDeviceId = value;
                    SetChanged("BacnetDeviceId");
                }
            }
        }

        /// <summary>
        /// Values 0 and 1 count as non-legacy models and any other value as legacy, which is what
        /// IsABLegacy and ShowABModel test.
        /// </summary>
        public int ModelIndex
        {
            get { return modelIndex; }
            set
            {
                if (modelIndex == value)
                {
                    return;
                }
                SetChanging("ModelIndex");
                modelIndex = value;
                SetChanged("ModelIndex");
                // IsABLegacy and ShowABModel have no setters and are computed from modelIndex, so
                // their bindings are told to re-read here.
                SetChanged("IsABLegacy");
                SetChanged("ShowABModel");
            }
        }

        public int ABLegacyDriverIndex
        {
            get { return abLegacyDriverIndex; }
            set
            {
                if (abLegacyDriverIndex != value)
                {
                    SetChanging("ABLegacyDriverIndex");
                    abLegacyDriverIndex = value;
                    SetChanged("ABLegacyDriverIndex");
                }
            }
        }

        public bool IsDriverDevice
        {
            get { return isDriverDevice; }
            set
            {
                // Unlike the other setters, this assigns without any change notification, so bound
                // views are not told of the new value.
                isDriverDevice = value;
            }
        }

        public int SiemensType
        {
            get
            {
                // Without the ASComm library this reads as 1 whatever is stored; siemensType
                // itself is kept, so it reappears once the library file exists.
                if (DriversMBVibibility != Visibility.Visible)
                {
                    return 1;
                }
                return siemensType;
            }
            set
            {
                if (siemensType == value)
                {
                    return;
                }
                SetChanging("SiemensType");
                siemensType = value;
                SetChanged("SiemensType");
                // IsNotABSiemensGE reads SiemensType, so it must be re-evaluated after a change.
                SetChanged("IsNotABSiemensGE");
            }
        }

        public string SiemensTypeConnection
        {
            get { return siemensTypeConnection; }
            set
            {
                if (siemensTypeConnection != value)
                {
                    SetChanging("SiemensTypeConnection");
                    siemensTypeConnection = value;
                    SetChanged("SiemensTypeConnection");
                }
            }
        }

        public int ABType
        {
            get
            {
                // As with SiemensType, a missing library forces 1, which also makes ShowABModel
                // false because it requires ABType 0.
                if (DriversMBVibibility != Visibility.Visible)
                {
                    return 1;
                }
                return abType;
            }
            set
            {
                if (abType == value)
                {
                    return;
                }
                SetChanging("ABType");
                abType = value;
                SetChanged("ABType");
                SetChanged("ShowABModel");
                SetChanged("IsNotABSiemensGE");
            }
        }

        public int Timeout
        {
            get
            {
                // A stored value of zero or less reads as 1000; the setter compares against the
                // raw field, so setting 1000 while the field holds 0 still stores and notifies.
                if (timeout > 0)
                {
                    return timeout;
                }
				return 1000;
            }
            set
            {
                if (timeout == value)
                {
                    return;
                }
            
                SetChanging("Timeout");
                timeout = value;
                SetChanged("Timeout");
            }
        }

        public string SubscribeItems
        {
            get { return subscribeItems; }
            set
            {
                if (subscribeItems == value)
                {
                    return;
                }

                SetChanging("SubscribeItems");
                subscribeItems = value;
                SetChanged("SubscribeItems");
            }
        }

        public bool ReadOnlyOnScreen
        {
            get { return readOnlyOnScreen; }
            set
            {
                if (readOnlyOnScreen != value)
                {
                    SetChanging("ReadOnlyOnScreen");
                    readOnlyOnScreen = value;
                    SetChanged("ReadOnlyOnScreen");
                }
            }
        }

        public Visibility DriversMBVibibility
        {
            get
            {
                // The file check runs on every read with no caching, and both AB and Siemens type
                // getters call it.
                if (!File.Exists(Paths.AppendInstallPath("AutomatedSolutions.ASComm.dll")))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public bool IsABLegacy
        {
            get
            {
                // For example modelIndex 0 or 1 gives false, and 2 gives true.
                if (modelIndex == 0)
                {
                    return false;
                }
                return !(modelIndex == 1);
            }
        }

        public bool IsNotABSiemensGE
        {
            get
            {
                // Siemens is true only for SiemensType 1, BACnet is always false, AB is true only
                // for ABType 1, and any other driver type is true.
                if (Type == DriverTypes.Siemens)
                {
                    return SiemensType == 1;
                }
                if (Type == DriverTypes.Bacnet)
                {
                    return false;
                }
                if (Type != DriverTypes.AB)
                {
                    return true;
                }
                return ABType == 1;
            }
        }

        public bool ShowABModel
        {
            get
            {
                // True only when ABType is 0 and modelIndex is neither 0 nor 1; for example ABType
                // 0 with modelIndex 2 shows the model, while ABType 1 never does.
                if (ABType != 0)
                {
                    return false;
                }
                if (modelIndex != 0)
                {
                    return !(modelIndex == 1);
                }
                return false;
            }
        }

        public bool ShowPort
        {
            get
            {
                // The port is hidden for Siemens, AB and BACnet drivers and shown for every other
                // type.
                if (Type == DriverTypes.Siemens)
                {
                    return false;
                }
                if (Type == DriverTypes.AB)
                {
                    return false;
                }
                if (Type == DriverTypes.Bacnet)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion

        #region Proterties dictionary
        /// <summary>
        /// Gets\sets driver document properties
        /// </summary>
        public List<DriverDocumentProperty> PropsDocument
        {
            get { return propertyList; }
            // Replacing the list raises no notification and leaves the expressions in
            // propsDocumentLogics keyed by the old indexes.
            set { propertyList = value; }
        }

        /// <summary>
        /// Gets property value from specified index
        /// </summary>
        public string GetPropsDocumentValue(int index)
        {
            // An index at or past the end yields null rather than throwing; with three properties,
            // index 3 returns null.
            if (propertyList.Count <= index)
            {
                return null;
            }
            return propertyList[index].Value;
        }

        /// <summary>
        /// Creates logical expresion for last property in properties collection
        /// </summary>
        public void CreatePropDocumentLogic()
        {
            // Builds the expression for the last entry only, so it is meant to follow appending a
            // property; on an empty list the index passed is -1.
            UpdatePropsLogic(propertyList.Count - 1);
        }

        /// <summary>
        /// Check if defined ILogicalExpr evaluates to true for specified index
        /// </summary>
		public bool IsPropDocumentLocigEnabled(int index)
        {
			// An index with no stored expression counts as enabled.
			ILogicalExpr iLogicalExpr = ((!propsDocumentLogics.ContainsKey(index)) ? null : propsDocumentLogics[index]);
			if (iLogicalExpr == null)
			{
				return true;
			}
			// The expression is evaluated on each call, with a null argument, so the result
			// reflects the current state.
			return iLogicalExpr.Execute<bool>(null);
        }
        #endregion Proterties dictionary

        public string GetDriverKey()
        {
            // The key is computed once from GetChannelName(false) and cached in dllName; later
            // calls return the cached value unless it is empty.
            if (string.IsNullOrEmpty(dllName))
            {
                dllName = GetChannelName(false);
            }
            return dllName;
        }

        public void ClearExpression()
        {
            // Reading the field into a local makes the null check and the Unload call use the same
            // reference; the field itself is left set.
            ILogicalCompiler compiler = logicalCompiler;
            if (compiler != null)
            {
                compiler.Unload();
            }
        }
    }
}
