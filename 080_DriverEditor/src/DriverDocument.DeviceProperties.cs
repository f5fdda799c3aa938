/*
 * Holds a driver document's connection settings for SNMP, BACnet, AB, Siemens S7 and
 * subscriptions, along with flags derived from those settings and checks that run logic
 * expressions. Most setters do nothing when the value is unchanged. Otherwise they call
 * SetChanging with the property name, store the field, then call SetChanged. Derived read-only
 * flags such as IsABLegacy, ShowABModel and IsNotABSiemensGE are recomputed on every read. For
 * that reason, the setters of the values they read also call SetChanged under the derived names.
 * The parameter list PropsDocument2 and the _propsLogics map, keyed by list index, are used
 * together to read parameter values and decide whether each parameter is enabled.
 */
using System;
using System.Collections.Generic;
using DriverEditor.Objects.Properties;
using Kernel;
using Editors;
using Kernel.Helpers;
using Kernel.Logic;

namespace DriverEditor
{
    #region Драйвер

    /// <summary>
    /// Описание драйвера для OPC сервера
    /// </summary>
    public partial class DriverDocument : AbstractDocument, IDriverDocument , IDriverAsDeviceDocument
    {
        /// <summary>
        /// Получает или устанавливает порт для отправки SNMP сообщений
        /// </summary>
        public int SnmpTrapPortSender
        {
            get { return snmpTrapPortSender; }
            set
            {
                // The equality guard keeps SetChanging and SetChanged from firing when the same
                // port is assigned again. Every setter below follows the same pattern.
                if (snmpTrapPortSender != value)
                {
                    SetChanging("SnmpTrapPortSender");
                    snmpTrapPortSender = value;
                    SetChanged("SnmpTrapPortSender");
                }
            }
        }
        
        /// <summary>
        /// Получает или устанавливает строку с именем извлекающего сообщения SNMP сообщений
        /// </summary>
        public string SnmpReadComunity
        {
            get { return snmpReadCommunity; }
            set
            {
                if (snmpReadCommunity != value)
                {
                    SetChanging("SnmpReadComunity");
                    snmpReadCommunity = value;
                    SetChanged("SnmpReadComunity");
                }
            }
        }
        
        /// <summary>
        /// Получает или устанавливает строку с именем пишущего сообщения SNMP сообщений
        /// </summary>
        public string SnmpWriteComunity
        {
            get { return snmpWriteCommunity; }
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

        /// <summary>
        /// Получает или устанавливает номер устройства бэконета 
        /// </summary>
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
        /// Получает или устанавливает индекс модели для ПЛК AB
        /// </summary>
        public int ModelIndex
        {
            get { return modelIndex; }
            set
            {
                if (modelIndex != value)
                {
                    SetChanging("ModelIndex");
                    modelIndex = value;
                    // IsABLegacy and ShowABModel are computed from ModelIndex and have no setters
                    // of their own, so their change calls are raised here.
                    SetChanged("ModelIndex");
                    SetChanged("IsABLegacy");
                    SetChanged("ShowABModel");
                }
            }
        }

        /// <summary>
        /// Получает или устанавливает тип подключения для драйвера Siemens S7
        /// </summary>
        public string SiemensTypeConnection
        {
            get { return SiemensTypeConnection2; }
            set
            {
                if (SiemensTypeConnection2 != value)
                {
                    SetChanging("SiemensTypeConnection");
                    SiemensTypeConnection2 = value;
                    SetChanged("SiemensTypeConnection");
                }
            }
        }

        /// <summary>
        /// Список адресов для подписки через запятую -> http://localhost:9090/FooService,http://localhost:9092/BarService
        /// </summary>
        public string SubscribeItems
        {
            get { return SubscribeItems2; }
            set
            {
                if (SubscribeItems2 != value)
                {
                    SetChanging("SubscribeItems");
                    SubscribeItems2 = value;
                    SetChanged("SubscribeItems");
                }
            }
        }

        /// <summary>
        /// Возможность подключения с драйвера как SimpleCLient в режиме только чтения
        /// </summary>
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

        /// <summary>
        /// Выбранный тип подключения для драйвера AB
        /// </summary>
        public bool IsABLegacy
        {
            get
            {
                // Returns true only when ModelIndex is neither 0 nor 1. For example, 2 gives true,
                // while 0 and 1 give false.
                if (ModelIndex != 0)
                    return ModelIndex != 1;
                return default;
            }
        }

        /// <summary>
        /// Выбранный тип драйвера для драйвера AB
        /// </summary>
        public bool ShowABModel
        {
            get
            {
                // Returns true only when ABType is 0 and ModelIndex is not 0 or 1. For example,
                // ABType 0 with ModelIndex 3 gives true, but ABType 1 gives false for any model.
                if(ABType == 0 && ModelIndex != 0)
                    return ModelIndex != 1;
                return default;
            }
        }

        /// <summary>
        /// Получает или устанавливает модель драйвера для ПЛК AB
        /// </summary>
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
            // Unlike the other settable properties here, this setter stores the value without any
            // SetChanging or SetChanged calls.
            set { isDriverDevice = value; }
        }

        /// <summary>
        /// Тип подключения драйвера siemens 
        /// </summary>
        public int SiemensType
        {
            get { return siemensType; }
            set 
            {
                if(siemensType != value)
                {
                    SetChanging("SiemensType");
                    siemensType = value;
                    SetChanged("SiemensType");
                    // IsNotABSiemensGE returns SiemensType == 1 for Siemens drivers, so its change
                    // call is raised here.
                    SetChanged("IsNotABSiemensGE");
                }               
            }
        }

        /// <summary>
        /// Тип подключения драйвера AB
        /// </summary>
        public int ABType
        {
            get { return abType; }
            set
            {
                if(abType != value)
                {
                    SetChanging("ABType");
                    abType = value;
                    // ShowABModel and IsNotABSiemensGE both read ABType, so both are announced
                    // after the new value is stored.
                    SetChanged("ABType");
                    SetChanged("ShowABModel");
                    SetChanged("IsNotABSiemensGE");
                }                
            }
        }

        /// <summary>
        /// Получает или устанавливает параметры документа
        /// </summary>
        public List<DriverDocumentProperty> PropsDocument
        {
            get { return PropsDocument2; }
            // Replaces the whole list without change calls. Existing _propsLogics entries stay
            // keyed by the old indexes.
            set { PropsDocument2 = value; }
        }

        /// <summary>
        /// Получить значение параметра документа
        /// </summary>
        /// <param name="index">индекс параметра</param>
        public string GetPropsDocumentValue(int index)
        {
            // An index at or beyond Count returns null instead of throwing. For example, with
            // three parameters, index 3 gives null and index 2 gives the third value.
            if (PropsDocument2.Count > index)
            {
                return PropsDocument2[index].Value;
            }
            return null;
        }

        /// <summary>
        /// Создаёт логику параметра
        /// </summary>
        public void CreatePropDocumentLogic()
        {
            // Builds logic only for the last parameter in the list, so call this right after a
            // parameter is appended. With an empty list, the index passed is -1.
            UpdatePropsLogic(PropsDocument2.Count - 1);
        }

        /// <summary>
        /// Получает ключ драйвера
        /// </summary>
        public string GetDriverKey()
        {
            // The key is computed once by GetChannelName(false) and cached in fullNameDocument. It
            // is recomputed only while the cached value is null or empty.
            if (string.IsNullOrEmpty(fullNameDocument))
                fullNameDocument = GetChannelName(false);
            return fullNameDocument;
        }
        /// <summary>
        /// Проверяет включён ли документ параметра
        /// </summary>
        /// <param name="index">индекс параметра</param>
        public bool IsPropDocumentLocigEnabled(int index)
        {
            ILogicalExpr logicalExpr = null;
            // An index with no entry, or with a null expression, counts as enabled and returns
            // true. Only a stored expression that evaluates to false disables the parameter.
            if (_propsLogics.ContainsKey(index))
            {
                logicalExpr = _propsLogics[index];
            }
            if (logicalExpr != null)
                return logicalExpr.Execute<bool>(null);
            return true;
        }

        /// <summary>
        /// Таймаут, при нестабильной связи
        /// </summary>
        public int Timeout
        {
            get
            {
                // Any stored value of zero or less reads as 1000. For example, a stored 0 reads as
                // 1000 and a stored 500 reads as 500.
                if (timeout > 0)
                    return timeout;
                else return 1000;
            }
            set
            {
                // The comparison uses the raw field, not the getter. Setting 1000 while the field
                // holds 0 still stores 1000 and raises the change calls.
                if (timeout != value)
                {
                    SetChanging("Timeout");
                    timeout = value;
                    SetChanged("Timeout");
                }
            }
        }
        /// <summary>
        /// Для отображения первого Типа драйвера
        /// </summary>
        public bool IsNotABSiemensGE
        {
            get {
                // Siemens returns SiemensType == 1, GESRTP returns false, and AB returns ABType ==
                // 1. Every other driver type returns true.
                if (Type != DriverTypes.Siemens)
                {
                    if (Type == DriverTypes.GESRTP)
                    {
                        return false;
                    }
                    else if (Type == DriverTypes.AB)
                    {
                        return ABType == 1;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return SiemensType == 1;
                }
            }
        }

        /// <summary>
        /// Для отображения порта
        /// </summary>
        public bool ShowPort
        {
            get
            {
                // Siemens, AB and GESRTP give false, and every other driver type gives true.
                if (Type != DriverTypes.Siemens && Type != DriverTypes.AB)
                {
                    return Type != DriverTypes.GESRTP;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Удаляет выражение
        /// </summary>
        public void ClearExpression()
        {
            // The field is read once into a local, so the null check and the Unload call use the
            // same instance.
            var logic_compiler = logicalCompiler;
            if (logic_compiler != null)
            {
                logic_compiler.Unload();
            }
        }

        /// <summary>
        /// Получает включен логический блок драйвера
        /// </summary>
        public bool IsEnabled { get { return ((ILogicalUnit)EnableLogic2)?.Execute<bool>(null) != false; } }
    }
    #endregion
}
