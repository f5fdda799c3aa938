/*
 * Creates a new driver document file from a document name, a driver type string and a dictionary
 * of property values, and reports the outcome as a bool instead of throwing. The name is checked,
 * the type is mapped to a server type, and a document is built only for custom drivers, whose
 * properties are seeded from a JSON description, or for OPC UA. Other recognized types are
 * rejected with a logged error. An existing file is never overwritten; configuration values are
 * then applied, an editor is attached, the folder is created, the file is saved and
 * InitDriverEvent is raised. Each failure path logs through RuntimeLogger and returns false.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DriverEditor.Objects.Properties;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Newtonsoft.Json.Linq;
using OPCUAClientEditor;
using System;
using System.Collections.Generic;
using System.IO;

namespace DriverEditor.Util
{
    /// <summary>
    /// Utility class for Drivers
    /// </summary>
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Create
        /// </summary>
        /// <param name="docName">Document Name</param>
        /// <param name="type">Driver Type</param>
        /// <param name="configurations">Properties</param>
        /// <returns>True if success False Otherwise</returns>
        public static bool Create(string docName, string type, Dictionary<string, string> configurations)
        {
            string message;
            try
            {
                // Treat arguments
                if (string.IsNullOrEmpty(docName))
                {
                    message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.Create");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.LogError, RuntimeSource.DRIVER, message);
                    return false;
                }
                // Verify if is a valid Document name
                if (!IsValidDocumentPath(docName))
                {
                    message = string.Format(StringTable.Invalid_DocumentName_Text, docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.LogError, RuntimeSource.DRIVER, message);
                    return false;
                }

                AbstractDocument document;
                // Create a new Document based on type
                var serverType = GetDriverServerType(type);

                // OpcDA, OpcHDA and Mqtt are known server types that this method refuses to
                // create, so only Custom and OpcUA fall through with a document.
                switch (serverType)
                {
                    case ServerType.OpcDA:
                    case ServerType.OpcHDA:
                    case ServerType.Mqtt:

                        // The enum name is shown to the user; the two OPC types get friendlier
                        // labels, while Mqtt is reported as the plain name "Mqtt".
                        var name = serverType.ToString();
                        switch (name)
                        {
                            case "OpcDA":
                                name = "OPC DA Client";
                                break;
                            case "OpcHDA":
                                name = "OPC HDA Client";
                                break;
                        }

                        message = string.Format(StringTable.SVDriver_Create_InvalidFunctionality, name);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.LogError, RuntimeSource.DRIVER, message);
                        return false;
                    case ServerType.Custom:

                        // Resolves the custom driver's type name and hands back its description
                        // object, which supplies the property definitions below; an empty name
                        // means no such custom driver exists.
                        var customType = ResolveDriverName(type, out var rootObject);
                        if (string.IsNullOrEmpty(customType))
                        {
                            message = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.Create", type);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.LogError, RuntimeSource.DRIVER, message);
                            return false;
                        }
                        // From here on the resolved name is used for the file path, the warning
                        // messages and the event.
                        type = customType;

                        var customDocument = new DriverDocument { Type = DriverTypes.Custom };
                        document = customDocument;

                        foreach (var item in JsonHelper.GetDocProperties(rootObject))
                        {
                            // Checkbox components become boolean properties and every other
                            // component a string, each starting at its declared default value.
                            var property = new DriverDocumentProperty
                            {
                                Name = item.Name,
                                Type = item.Component == "checkbox" ? "boolean" : "string",
                                Value = item.DefaultValue
                            };

                            customDocument.PropsDocument.Add(property);
                        }
                        break;
                    case ServerType.OpcUA:
                        document = new OPCUADocument();
                        break;
                    default:
                        message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.Create");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.LogError, RuntimeSource.DRIVER, message);
                        return false;
                }

                if (document == null)
                {
                    message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.Create");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.LogError, RuntimeSource.DRIVER, message);
                    return false;
                }

                // The path depends on both the full document name and the type, so the same name
                // under two driver types gives two separate files.
                var fileName = GetDriverFilePath(docName, type);
                if (File.Exists(fileName))
                {
                    message = string.Format(StringTable.SVDriver_Create_DocumentExits, fileName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.LogError, RuntimeSource.DRIVER, message);
                    return false;
                }

                // Update Document Properties
                foreach (var (key, value) in configurations)
                {
                    // A key the document cannot apply does not stop creation; it is logged as a
                    // warning and the property keeps its default. A null value gets its own
                    // message, separate from an unknown key.
                    if (document.UpdateDocProperty(key, value)) continue;
                    // Log Creating Document with the default values
                    message = value == null ? string.Format(StringTable.SVDriver_PropertyNullValue, "SVDrivers.Create", key) :
                        string.Format(StringTable.SVDriver_MissingProperty, "SVDrivers.Create", key, type);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.LogWarn, RuntimeSource.DRIVER, message);
                }

                // The editor array is indexed by the enum's integer value, so its order must match
                // ServerType.
                document.Editor = editors[(int)serverType];
                // Save a new File
                document.Path = fileName;
                // The path was already computed from the full name, so only the last segment is
                // kept for saving and for the event; for example, "Folder/Drv1" becomes "Drv1".
                docName = Path.GetFileName(docName);
                var path = Path.GetDirectoryName(document.Path);
                // The folder is created first so that saving a nested document name does not fail
                // on a missing directory.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                document.SaveAs(docName);

                // Call Event, if necessary
                InitDriverEvent?.Invoke(docName, type);

                message = string.Format(StringTable.SVDriver_Create_Debug, fileName, docName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.DRIVER, message);
                return true;
            }
            catch (Exception e)
            {
                // Any exception, including one from a null configurations dictionary or a failed
                // write, is logged with its message and returned as false.
                message = string.Format(StringTable.SVDriver_Exception, "SVDrivers.Create", e.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.LogError, RuntimeSource.DRIVER, message);
                return false;
            }
        }
    }
}
