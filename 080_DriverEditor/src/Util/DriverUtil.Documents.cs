using Editors;
using ConfigSuite;
using ConfigSuite.Internationalization;
using DatabaseEditor;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using DriverEditor.Objects.Properties;
using Kernel.Tag;
using Newtonsoft.Json.Linq;
using OPCUAClientEditor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Kernel.ProjectInfo;
using TagIntegrationItem = Kernel.Helpers.Drivers.TagIntegrationItem;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        static DriverUtil()
        {
            databaseEditor = new DBEditor();
            driverEditor = new DriverEditor();
            opcUaEditor = new OPCUAEditor();

            // Dictionary para mapeamento da string(comunicacao) em um ServerType(enum)
            serverTypeByName = new Dictionary<string, ServerType>()
            {
                {"DATABASE", ServerType.Database},
                {"OPCDACLIENT", ServerType.OpcDA},
                {"OPCDA", ServerType.OpcDA},
                {"OPCHDACLIENT", ServerType.OpcHDA},
                {"OPCHDA", ServerType.OpcHDA},
                {"OPCUACLIENT", ServerType.OpcUA},
                {"OPCUA", ServerType.OpcUA}
            };

            // Indexed by (int)ServerType, so the order of entries must follow the enum values; an
            // enum value past the end of the array throws. A null entry means that type has no
            // editor, and every lookup below returns null for it.
            editors = new AbstractEditor[]
            {
                null, //None
                null, //Infinity
                null, //OPCHDA
                null, //OPCDA
                new OPCUAEditor(), //OPCUA
                new DBEditor(), //Database
                new DriverEditor(), //Driver
                null //General
            };
        }

        // Base folders, indexed by (int)ServerType in the same order as editors. A null entry
        // makes path resolution return null for that type. Read at each use: the runtime may load its project after this
        // class is first used (a redundancy server loads the project it is sent).
        private static string[] knownTypePaths => new[]
            {
                null, //None
                Paths.PIPath, //Infinity
                Paths.OPCHDAClientPath, //OPCHDA
                Paths.OPCDAClientPath,  //OPCDA
                Paths.OPCUAClientPath,  //OPCUA
                Paths.DatabasePath,  //Database
                Paths.DriverPath,   //Driver
                null             //General
            };

        /// <summary>
        /// Abre um editor do tipo AbstractEditor para o driver correspondente caso o arquivo exista
        /// </summary>
        /// <param name="docName">Caminho do documento</param>
        /// <param name="type">Tipo(comunicacao) do driver(conector)</param>
        /// <returns>AbstractDocument(AbstractEditor editado) caso o documento exista, caso contrário null</returns>
        public static AbstractDocument GetAbstractDriverDocument(string docName, string type)
        {
            // Null or empty input yields null rather than an exception.
            if (string.IsNullOrEmpty(docName) || string.IsNullOrEmpty(type))
            {
                return null;
            }
            var docFilePath = GetDriverFilePath(docName, type);
            //Verifica se o caminho é valido e se o arquivo existe
            if (!string.IsNullOrEmpty(docFilePath))
            {
                // Returns null when the file does not exist, so callers never get a document for a
                // path that is not on disk.
                if (!File.Exists(docFilePath))
                {
                    return null;
                }
                var serverType = GetDriverServerType(type);

                var editor = editors[(int)serverType];
                if (editor != null)
                {
                    return editor.CreateDocument(docFilePath) as AbstractDocument;
                }
            }
            return null;
        }

        /// <summary>
        /// Abre um editor do tipo AbstractEditor para o driver correspondente caso o arquivo exista
        /// </summary>
        /// <param name="docName">Caminho do documento</param>
        /// <param name="type">Tipo(comunicacao) do driver(conector)</param>
        /// <returns>AbstractDocument(AbstractEditor editado) caso o documento exista, caso contrário null</returns>
        public static AbstractDocument GetAbstractChannelDriverDocument(string docName, string type)
        {
            if (string.IsNullOrEmpty(docName) || string.IsNullOrEmpty(type))
            {
                return null;
            }
            var docFilePath = GetChannelFilePath(docName, type);
            //Verifica se o caminho é valido e se o arquivo existe
            if (string.IsNullOrEmpty(docFilePath) || !File.Exists(docFilePath))
            {
                return null;
            }
            var serverType = GetDriverServerType(type);

            var editor = editors[(int)serverType];
            // Types without an editor give null.
            return editor?.CreateDocument(docFilePath) as AbstractDocument;
        }

        /// <summary>
        /// Abre um documento do tipo DriverDocument caso o arquivo exista
        /// </summary>
        /// <param name="docName">Caminho do documento</param>
        /// <param name="type">Tipo(comunicacao) do driver(conector)</param>
        /// <returns>DriverDocument caso o documento exista, caso contrário null</returns>
        public static DriverDocument GetDriverDocument(string docName, string type)
        {
            // Null when the document is missing or the editor produced a different document type.
            return GetAbstractDriverDocument(docName, type) as DriverDocument;
        }

        /// <summary>
        /// Obtem o caminho do documento.
        /// </summary>
        /// <param name="docName">Nome ou caminho do documento a obter o caminho</param>
        /// <param name="type">Tipo do editor</param>
        /// <returns>Caminho do documento</returns>
        public static string GetDriverFilePath(string docName, string type)
        {
            var serverType = GetDriverServerType(type);
            if (serverType == ServerType.None)
            {
                return null;
            }
            var abstractEditor = editors[(int)serverType];
            if (abstractEditor == null)
            {
                return null;
            }
            // A rooted name is used as given. If it has no extension, the editor's extension is
            // added; if it has a different extension, no path is returned.
            if (Path.IsPathRooted(docName))
            {
                if (string.IsNullOrEmpty(Path.GetExtension(docName)))
                {
                    return $"{docName}.{abstractEditor.Extention}";
                }
                if (Path.GetExtension(docName) != $".{abstractEditor.Extention}")
                {
                    return null;
                }
                return docName;
            }
            var path = knownTypePaths[(int)serverType];
            if (path == null)
            {
                return null;
            }
            // A custom driver's documents sit in a subfolder named after the type text. For
            // example, "Pump" with type "Modbus" resolves to base + "Modbus/Pump." + extension.
            if (serverType == ServerType.Driver)
            {
                path += type + Path.DirectorySeparatorChar;
            }
            return $"{path}{docName}.{abstractEditor.Extention}";
        }

        /// <summary>
        /// Get the device document path
        /// </summary>
        /// <param name="docName">Nome ou caminho do documento a obter o caminho</param>
        /// <param name="type">Tipo do editor</param>
        /// <returns>Caminho do documento</returns>
        public static string GetChannelFilePath(string docName, string type)
        {
            var filePath = "";
            // A relative channel name resolves to a folder of the same name that holds the device
            // file, e.g. base + "Pump/Pump." + device extension.
            if (!Path.IsPathRooted(docName))
            {
                var serverType = GetDriverServerType(type);
                if (serverType == ServerType.None)
                {
                    return null;
                }
                var editor = editors[(int)serverType];
                if (editor == null)
                {
                    return null;
                }
                var path = knownTypePaths[(int)serverType];

                if (path == null)
                {
                    return null;
                }

                if (serverType == ServerType.Driver)
                {
                    path += $"{type}{Path.DirectorySeparatorChar}{docName}{Path.DirectorySeparatorChar}";
                }
                else
                {
                    path += $"{docName}{Path.DirectorySeparatorChar}";
                }
                filePath = $"{path}{docName}.{editor.DeviceExtention}";
            }
            else
            {
                // A rooted channel path is returned unchanged, with no extension check.
                return docName;
            }
            return filePath;
        }

        /// <summary>
        /// Get the device document folder path
        /// </summary>
        /// <param name="docName">Nome ou caminho do documento a obter o caminho</param>
        /// <param name="type">Tipo do editor</param>
        /// <returns>Caminho do documento</returns>
        public static string GetChannelFolderPath(string docName, string type)
        {
            // A rooted name is taken as the folder itself.
            if (Path.IsPathRooted(docName))
            {
                return docName;
            }
            var serverType = GetDriverServerType(type);
            if (serverType == ServerType.None)
            {
                return null;
            }
            if (editors[(int)serverType] == null)
            {
                return null;
            }
            var path = knownTypePaths[(int)serverType];
            if (path == null)
            {
                return null;
            }
            if (serverType == ServerType.Driver)
            {
                path += $"{type}{Path.DirectorySeparatorChar}{docName}";
                return path;
            }
            return $"{path}{docName}{Path.DirectorySeparatorChar}";
        }

        /// <summary>
        /// Método que obtem o servertype a partir da string(tipo) informada
        /// </summary>
        /// <param name="type">Tipo(comunicacao) do driver(conector)</param>
        /// <returns>ServerType correspondente ao tipo informado caso exista, caso contrário ServerType.Driver</returns>
        public static ServerType GetDriverServerType(string type)
        {
            if (string.IsNullOrEmpty(type))
            {
                return ServerType.None;
            }
            // Spaces are removed and the text upper-cased before lookup, so " opc ua client "
            // becomes "OPCUACLIENT" and maps to OPCUA. Any other non-empty text is treated as a
            // custom driver name.
            type = type.Trim().Replace(" ", "").ToUpper();
            // Text made only of spaces is empty after trimming and counts as no type.
            if (type.Length == 0)
            {
                return ServerType.None;
            }
            return serverTypeByName.TryGetValue(type, out var res) ? res : ServerType.Driver;
        }

        /// <summary>
        /// Result codes: 0 when it finishes, 5 when the tag document has no manager, 6 when the
        /// licence refuses a new tag, and -1 when an exception was logged.
        /// </summary>
        public static int TagIntegration(string tagDocument, List<TagIntegrationItem> tags, string driverPath)
        {
            var ret = 0;
            try
            {
                var mg = TagManager.GetManager(tagDocument, false);
                if (mg != null)
                {
                    var driverFullName = Paths.GetFullNameFromPath(driverPath).Replace('\\', '/');
                    var driverDocName = Paths.GetDocumentFullNameFromPath(driverPath, Paths.DriverPath, "drv");
                    var top = JsonHelper.GetMultiIndex(driverFullName);
                    JsonHelper.GetJsonDoc(driverFullName);
                    var commProp = new List<string>();
                    string commType = null;
                    // The communication type is read only when the index is within the property
                    // list; otherwise every item uses driver type 0.
                    if (top >= 0 && commProp.Count > top)
                    {
                        commType = commProp[top];
                    }

                    var saveTagManager = false;
                    foreach (var item in tags)
                    {
                        var commDriverType = 0;
                        if (commType != null && item.Comm.ContainsKey(commType))
                        {
                            // A value that cannot be parsed leaves commDriverType at 0.
                            int.TryParse(item.Comm[commType], out commDriverType);
                        }

                        // Stops at the first tag the licence refuses. Tags created before that
                        // point are kept.
                        if (!LicenseInfo.CanCreateNewTag(commDriverType))
                        {
                            ret = 6;
                            break;
                        }

                        var error = "";
                        ITag tag = null;
                        if (TagManager.SaveNewTag(item.TagName, item.TagType, tagDocument.ToUpper(), commDriverType > 1 ? 1 : 0,
                                commDriverType, (int)TagSecurityLevel.None, (int)TagScanType.Extended, false, ref error))
                        {
                            var t = TagManager.GetRuntimeTagFromTagName(item.TagName);
                            // When the driver type is above 1, the first element of a non-empty
                            // one-dimensional vector is used as the address target. In every other
                            // case, the tag itself is used.
                            if (commDriverType > 1)
                            {
                                if (t is Vector1Dim v1D)
                                {
                                    if (v1D.Size1.ValueInt > 0)
                                    {
                                        tag = v1D[0] as ITag;
                                    }
                                }
                            }
                            tag ??= t as ITag;
                        }

                        if (tag != null)
                        {
                            ICommURI commUri = new CommURI("");
                            commUri.Server = ServerType.Driver.ToString();
                            commUri.Group = driverDocName;
                            // The item text starts with '¨', and every property is followed by
                            // '¨'. A property with no value leaves an empty field, so the
                            // positions stay aligned: values A and B give "¨A¨B¨".
                            var itemText = '¨'.ToString();
                            foreach (var s in commProp)
                            {
                                if (item.Comm.ContainsKey(s))
                                {
                                    itemText += item.Comm[s];
                                }
                                itemText += '¨';
                            }
                            commUri.Item = itemText;

                            tag.Comm.Value = commUri.Uri;
                            saveTagManager = true;
                        }
                    }

                    if (saveTagManager)
                    {
                        mg.Save();
                    }
                }
                else
                {
                    ret = 5;
                }
            }
            catch (Exception e)
            {
                // Any failure is logged instead of thrown, so callers must check for -1.
                var msg = string.Format(StringTable.OpenTagIntegration_Exception, e.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Tags, msg);
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Always returns a list, which is empty when the type is empty or has no description or
        /// properties.
        /// </summary>
        public static List<string> GetWorksheetsProperties(string type)
        {
            var ret = new List<string>();
            if (string.IsNullOrEmpty(type))
            {
                return ret;
            }
            var jsonObj = JsonHelper.GetJsonDocByType(type);
            if (jsonObj != null)
            {
                var properties = JsonHelper.GetDocProperties(jsonObj);
                if (properties != null)
                {
                    ret.AddRange((from item in properties where item.IsWorksheet select item.Name).ToList());
                }
            }
            return ret;
        }
    }
}
