/*
 * Loads an external driver DLL for a driver document and prepares it through reflection.
 * InitializeDriversDlls finds the DLL file and binds each of the document's tags to it through
 * BindDriverItem. It then builds a configuration object from the document's properties. For the
 * first document of a driver key it also creates the runtime object and hooks its read, write and
 * log events to this engine. ExternDlls, tagsByDocument, DriverTypeInfo and driverStructures hold
 * state across calls. LoadAssembly resolves an assembly name to a DLL under the install path
 * within a given load context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Loader;
using System.Reflection;
using Newtonsoft.Json;

using ConfigSuite.ProjectSettings;

using Kernel.Engine;
using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;

using DriverEditor;
using DriverEditor.Objects;
using DriverEditor.Objects.Properties;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Maps an assembly name to "&lt;Name&gt;.dll" in the install folder and loads it into the
        /// supplied context; any load failure surfaces as a new exception carrying only the
        /// original message.
        /// </summary>
        private Assembly LoadAssembly(AssemblyLoadContext context, AssemblyName name)
        {
            Assembly _assembly = null;

            try
            {
                string executablePath = name.Name + ".dll";

                executablePath = Path.Combine(Paths.InstallPath, executablePath);


                _assembly = context.LoadFromAssemblyPath(executablePath);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            return _assembly;
        }

        public void InitializeDriversDlls(DriverDocument doc)
        {
            string driverKey;

            DriverExternDll _driver;
            List<ITypeString> _tags;
            string _driverType;
            string _dllPath;

            Assembly _referencedAssembly;
            List<string> _structures;

            // A null document leaves all engine state untouched.
            if (doc == null)
                return;

            driverKey = doc.GetDriverKey();

            if (ExternDlls == null)
                ExternDlls = new Dictionary<string, DriverExternDll>();

            // Reusing an existing entry lets several documents that share one driver key share one
            // DriverExternDll, and so one runtime.
            if (ExternDlls.ContainsKey(driverKey))
                _driver = ExternDlls[driverKey];
            else
                _driver = new DriverExternDll();

            _tags = null;
            // Tag lists are cached per document, so the TagTypes filter is applied only on the
            // first call for a given document.
            if (tagsByDocument.ContainsKey(doc))
            {
                _tags = tagsByDocument[doc];
            }
            else
            {
                _tags = doc.GetTagsFromDoc(TagTypes);
                tagsByDocument.Add(doc, _tags);
            }

            _driverType = doc.DriverType.Trim();

            // Up to three file names are tried in order; for DriverType "Modbus-TCP" they are
            // SvDriverModbus-TCP.dll, then SvDriverModbusTCP.dll, then SvDriverMT.dll, built from
            // the first letter of each of the first two parts.
            _dllPath = Path.Combine(Paths.InstallPath, "SvDriver" + _driverType + ".dll");

            if (!File.Exists(_dllPath))
                _dllPath = Path.Combine(Paths.InstallPath, "SvDriver" + _driverType.Replace("-", "") + ".dll");

            if (!File.Exists(_dllPath) && _driverType.Contains("-"))
            {
                string[] _parts = _driverType.Split('-', StringSplitOptions.None);

                if (_parts[0].Length > 0 && _parts[1].Length > 0)
                    _dllPath = Path.Combine(Paths.InstallPath, "SvDriver" + _parts[0][0].ToString() + _parts[1][0].ToString() + ".dll");
            }

            // If no candidate file exists the method returns before any tag is bound.
            if (!File.Exists(_dllPath))
                return;

            _referencedAssembly = Assembly.LoadFile(_dllPath);

            // A DLL without the SvDrivers.Runtime type is ignored, again before any binding.
            if (_referencedAssembly == null || _referencedAssembly.GetType("SvDrivers.Runtime") == null)
                return;

            // The property order read from the document's file is passed unchanged to every
            // BindDriverItem call.
            _structures = JsonHelper.GetOrderOfItemsProperties(doc.FullName);

            foreach (ITypeString _tag in _tags)
            {
                BindDriverItem(doc, _tag, _driver, _referencedAssembly, _structures);
            }

            // For a driver key that is already registered, only a configuration for this document
            // name is added, once; no new runtime is created and no further event hooks are
            // attached.
            if (ExternDlls.ContainsKey(driverKey))
            {
                if (_driver.ConfigurationInstance.ContainsKey(doc.Name))
                    return;

                object _newConfiguration = _referencedAssembly.CreateInstance("SvDrivers.Configuration");

                if (_newConfiguration == null)
                    return;

                foreach (DriverDocumentProperty _property in doc.PropsDocument)
                {
                    PropertyInfo _propertyInfo = _newConfiguration.GetType().GetProperty(_property.Name, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);

                    if (_propertyInfo != null)
                    {
                        // Each property value is stored as a string and converted with the target
                        // property's type converter, so "9600" becomes an int for an int property;
                        // document properties with no matching public instance property (name
                        // compared case-insensitively) are skipped.
                        object _value = TypeDescriptor.GetConverter(_propertyInfo.PropertyType).ConvertFromString(_property.Value);
                        _propertyInfo.SetValue(_newConfiguration, _value, null);
                    }
                }

                _driver.ConfigurationInstance.Add(doc.Name, _newConfiguration);
                return;
            }

            object _configuration = _referencedAssembly.CreateInstance("SvDrivers.Configuration");

            if (_configuration == null)
                return;

            (bool, string) _structureInfo = JsonHelper.CheckStructureInfo(JsonHelper.GetJsonDoc(doc.FullName));

            // Structure data is applied only when the document reports structure info; Item2 is
            // stored per driver type, overwriting older values.
            if (_structureInfo.Item1)
            {
                if (DriverTypeInfo.ContainsKey(doc.DriverType))
                    DriverTypeInfo[doc.DriverType] = _structureInfo.Item2;
                else
                    DriverTypeInfo.Add(doc.DriverType, _structureInfo.Item2);

                List<string> _structureConfig = ProjectSettingsHandler.DriverStructureConfig;

                PropertyInfo _structuresProperty = _configuration.GetType().GetProperty("Structures", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);

                if (_structuresProperty != null)
                {
                    // The whole project-wide structure list goes to the driver as one JSON array,
                    // and each entry is registered by name, with the first entry of a name kept.
                    string _structuresJson = JsonConvert.SerializeObject(_structureConfig);
                    _structuresProperty.SetValue(_configuration, _structuresJson, null);

                    foreach (string _structureJson in _structureConfig)
                    {
                        DriverStructure _structure = DriverStructure.Deserialize(_structureJson);

                        if (!driverStructures.ContainsKey(_structure.Name))
                            driverStructures.Add(_structure.Name, _structure);
                    }
                }
            }

            foreach (DriverDocumentProperty _property in doc.PropsDocument)
            {
                PropertyInfo _propertyInfo = _configuration.GetType().GetProperty(_property.Name, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);

                if (_propertyInfo != null)
                {
                    object _value = TypeDescriptor.GetConverter(_propertyInfo.PropertyType).ConvertFromString(_property.Value);
                    _propertyInfo.SetValue(_configuration, _value, null);
                }
            }

            // This replaces any earlier dictionary, leaving the new document's configuration as
            // its only entry.
            _driver.ConfigurationInstance = new Dictionary<string, object>() { { doc.Name, _configuration } };

            object _runtime = _referencedAssembly.CreateInstance("SvDrivers.Runtime");
            _driver.RuntimeInstance = _runtime;

            EventInfo _readEvent = _runtime.GetType().GetEvent("ReadFinishEvent");
            if (_readEvent != null)
            {
                // Handlers are found by public method name on this engine; if one is missing or
                // its signature doesn't fit the event's delegate type, CreateDelegate throws.
                MethodInfo _readHandler = GetType().GetMethod("Driver_ReadFinishEvent");
                Delegate _readDelegate = Delegate.CreateDelegate(_readEvent.EventHandlerType, this, _readHandler);
                _readEvent.AddEventHandler(_runtime, _readDelegate);
            }

            EventInfo _writeEvent = _runtime.GetType().GetEvent("WriteFinishEvent");
            if (_writeEvent != null)
            {
                MethodInfo _writeHandler = GetType().GetMethod("Driver_WriteFinishEvent");
                Delegate _writeDelegate = Delegate.CreateDelegate(_writeEvent.EventHandlerType, this, _writeHandler);
                _writeEvent.AddEventHandler(_runtime, _writeDelegate);
            }

            EventInfo _logEvent = _runtime.GetType().GetEvent("SendLogEvent");
            if (_logEvent != null)
            {
                MethodInfo _logHandler = GetType().GetMethod("Driver_SendLogEvent");
                Delegate _logDelegate = Delegate.CreateDelegate(_logEvent.EventHandlerType, this, _logHandler);
                _logEvent.AddEventHandler(_runtime, _logDelegate);
            }

            // Registration happens last, so later documents with the same key take the shorter
            // branch above.
            if (!ExternDlls.ContainsKey(driverKey))
                ExternDlls.Add(driverKey, _driver);
        }
    }
}
