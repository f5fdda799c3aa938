/*
 * Loads a driver assembly from the install folder for a driver document, creates driver items for
 * the document's tags, and builds driver configuration and runtime objects by reflection.
 * ResolveFunctionAssembly maps assembly names to file paths for an AssemblyLoadContext.
 * InitializeDriversDlls caches each document's tag list in typeStringsByDocument and per-key
 * driver state in externDlls. The first document for a key gets a configuration, the runtime
 * instance and its event handlers; later documents with that key only add a configuration under
 * their name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using ConfigSuite.ProjectSettings;
using DriverEditor;
using DriverEditor.Objects.Properties;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using Newtonsoft.Json;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Resolver for an AssemblyLoadContext: the user function library name is appended directly
        /// to FunctionLibraryPath with no separator added, while any other name becomes Name plus
        /// ".dll" under InstallPath.
        /// </summary>
        private Assembly ResolveFunctionAssembly(AssemblyLoadContext context, AssemblyName assemblyName)
        {
            try
            {
                string path = null;
                if (assemblyName.Name == "SmartView.CustomLogic.UserFunction.dll")
                {
                    path = Paths.FunctionLibraryPath + assemblyName.Name;
                }
                else
                {
                    path = Path.Combine(Paths.InstallPath, assemblyName.Name + ".dll");
                }

                if (path != null)
                {
                    return context.LoadFromAssemblyPath(path);
                }
            }
            catch (Exception e)
            {
                // Only the message is kept, so the original exception type and stack trace are
                // lost to the caller.
                throw new Exception(e.Message);
            }

            return null;
        }

        public void InitializeDriversDlls(DriverDocument doc)
        {           
            // A null document is ignored without registering anything.
            if (doc == null) return;

            var key = doc.GetDriverKey();

            if (externDlls == null)
            {
                externDlls = new Dictionary<string, DriverExternDll>();
            }

            // An existing entry is reused so items and configurations for every document sharing a
            // key collect on one DriverExternDll; a new one is stored in externDlls only at the
            // end.
            DriverExternDll driverExternDll;
            if (externDlls.ContainsKey(key))
            {
                driverExternDll = externDlls[key];
            }
            else
            {
                driverExternDll = new DriverExternDll();
            }

            List<ITypeString> tagsStrings;
            // The tag list is built once per document and reused on later calls for the same
            // document.
            if (typeStringsByDocument.ContainsKey(doc))
            {
                tagsStrings = typeStringsByDocument[doc];
            }
            else
            {
                tagsStrings = doc.GetTagsFromDoc(typeStrings);
                typeStringsByDocument.Add(doc, tagsStrings);
            }

            var driverType = doc.DriverType.Trim();


            // File name fallbacks, e.g. for driver type "Ab-Cd": SvDriverAb-Cd.dll, then
            // SvDriverAbCd.dll, then SvDriverAC.dll from the first character of the first two
            // dash-separated parts, tried only when both parts are non-empty.
            var dllPath = Path.Combine(Paths.InstallPath, "SvDriver" + driverType + ".dll");

            if (!File.Exists(dllPath))
            {
                dllPath = Path.Combine(Paths.InstallPath, "SvDriver" + driverType.Replace("-", "") + ".dll");
            }

            if (!File.Exists(dllPath))
            {
                if (driverType.Contains("-"))
                {
                    if (driverType.Split('-')[0].Length > 0)
                    {
                        if (driverType.Split('-')[1].Length > 0)
                        {
                            dllPath = Path.Combine(Paths.InstallPath, "SvDriver" + driverType.Split('-')[0][0] + driverType.Split('-')[1][0] + ".dll");
                        }
                    }
                }
            }

            // If no candidate file exists the method returns silently and nothing is registered
            // for the key.
            if (!File.Exists(dllPath)) return;

            Assembly driver = Assembly.LoadFile(dllPath);
            // The assembly is used only if it defines the type SvDrivers.Runtime.
            if (driver == null || driver.GetType("SvDrivers.Runtime") == null) return;

            var order = JsonHelper.GetOrderOfItemsProperties(doc.FullName);

            // Items are created before the key check below, so they are created on every call for
            // the document, including calls that then return early.
            foreach (ITypeString itag in tagsStrings)
            {
                CreateDriverItem(doc, itag, driverExternDll, driver, order);
            }

            object driverConfigurationInstance;
            // A present key means an earlier call completed the full path, so this branch only
            // adds a configuration under doc.Name and wires no runtime or events; a name already
            // present returns.
            if (externDlls.ContainsKey(key))
            {
                if (driverExternDll.ConfigurationInstance.ContainsKey(doc.Name)) return;

                driverConfigurationInstance = driver.CreateInstance("SvDrivers.Configuration");
                if (driverConfigurationInstance == null) return;

                foreach (DriverDocumentProperty prop in doc.PropsDocument)
                {
                    // Properties match by public instance name ignoring case; document properties
                    // with no match are skipped, and each value is converted from its string with
                    // the converter for the property's type, which throws on an unconvertible
                    // value.
                    PropertyInfo propertyInfo = driverConfigurationInstance.GetType().GetProperty(prop.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (propertyInfo != null)
                    {
                        propertyInfo.SetValue(driverConfigurationInstance, TypeDescriptor.GetConverter(propertyInfo.PropertyType).ConvertFromString(prop.Value), null);
                    }
                }

                driverExternDll.ConfigurationInstance.Add(doc.Name, driverConfigurationInstance);
                return;
            }

            driverConfigurationInstance = driver.CreateInstance("SvDrivers.Configuration");
            if (driverConfigurationInstance == null) return;

            var structInfo = JsonHelper.CheckStructureInfo(JsonHelper.GetJsonDoc(doc.FullName));

            // When Item1 is true, Item2 is recorded in StructureErrors under DriverType, replacing
            // any earlier value, and the project structure configuration is passed to the driver.
            if (structInfo.Item1)
            {                    
                if (StructureErrors.ContainsKey(doc.DriverType))
                {
                    StructureErrors[doc.DriverType] = structInfo.Item2;
                }
                else
                {
                    StructureErrors.Add(doc.DriverType, structInfo.Item2);
                }

                var sList = ProjectSettingsHandler.DriverStructureConfig;

                PropertyInfo driverStructPropertyInfo = driverConfigurationInstance.GetType().GetProperty("Structures", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

                if (driverStructPropertyInfo != null)
                {
                    // The driver receives the whole list as one JSON string; each entry is also
                    // deserialized into driverStructures, keeping the first structure seen for a
                    // name.
                    string serString = JsonConvert.SerializeObject(sList);
                    driverStructPropertyInfo.SetValue(driverConfigurationInstance, serString);

                    foreach (string structureString in sList)
                    {
                        DriverStructure driverStructure = DriverStructure.Deserialize(structureString);
                        if (!driverStructures.ContainsKey(driverStructure.Name))
                        {
                            driverStructures.Add(driverStructure.Name, driverStructure);
                        }
                    }
                }
            }

            foreach (DriverDocumentProperty prop in doc.PropsDocument)
            {
                PropertyInfo propertyInfo = driverConfigurationInstance.GetType().GetProperty(prop.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(driverConfigurationInstance, TypeDescriptor.GetConverter(propertyInfo.PropertyType).ConvertFromString(prop.Value), null);
                }
            }

            // The dictionary is replaced, so it starts with exactly this document's configuration.
            driverExternDll.ConfigurationInstance = new Dictionary<string, object> { { doc.Name, driverConfigurationInstance } };

            object driverRuntimeInstance = driver.CreateInstance("SvDrivers.Runtime");
            driverExternDll.RuntimeInstance = driverRuntimeInstance;

            // Each event is hooked only if the runtime type declares it; the handler is looked up
            // by name on this engine and bound to the event's delegate type, so CreateDelegate
            // throws if the signatures differ.
            EventInfo readFinish = driverRuntimeInstance.GetType().GetEvent("ReadFinishEvent");
            if (readFinish != null)
            {
                Type handlerType = readFinish.EventHandlerType;
                var mInfo = GetType().GetMethod("Driver_ReadFinishEvent");
                var del =
                    Delegate.CreateDelegate(handlerType, this, mInfo);

                readFinish.AddEventHandler(driverRuntimeInstance, del);
            }

            EventInfo writeFinish = driverRuntimeInstance.GetType().GetEvent("WriteFinishEvent");
            if (writeFinish != null)
            {
                Type handlerType = writeFinish.EventHandlerType;
                var mInfo = GetType().GetMethod("Driver_WriteFinishEvent");
                var del =
                    Delegate.CreateDelegate(handlerType, this, mInfo);

                writeFinish.AddEventHandler(driverRuntimeInstance, del);
            }

            EventInfo loggEvent = driverRuntimeInstance.GetType().GetEvent("SendLogEvent");
            if (loggEvent != null)
            {
                Type handlerType = loggEvent.EventHandlerType;
                var mInfo = GetType().GetMethod("Driver_SendLogEvent");
                var del =
                    Delegate.CreateDelegate(handlerType, this, mInfo);

                loggEvent.AddEventHandler(driverRuntimeInstance, del);
            }

            // Once stored, later calls for this key take the configuration-only branch above.
            if (!externDlls.ContainsKey(key))
            {
                externDlls.Add(key, driverExternDll);
            }
        }
    }
}
