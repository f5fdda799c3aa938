/*
 * Maps a driver type string to a ServerType, and through it to an editor and a folder, so that
 * driver documents can be found and opened. Other helpers read driver configuration values, list
 * tag names bound to a server, and create tags in bulk that point at a driver. The static
 * constructor fills the lookup tables used by GetDriverServerType, GetDriverFilePath and
 * GetAbstractDriverDocument. Type strings missing from the known map fall back to
 * ServerType.Driver, whose files sit in a subfolder per type. TagIntegration takes the column
 * layout from the driver's JSON description, creates each tag through TagManager, writes its comm
 * address and saves the tag document once at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.ProjectInfo;
using Kernel.Tag;
using Newtonsoft.Json.Linq;
using WPFHelpers.Json;
using Editors;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Runs once before the class is first used. The editors and driverFolders arrays are
        /// indexed by casting a ServerType to int, so slot positions must match the enum values,
        /// and a null slot makes lookups for that type return null.
        /// </summary>
        static DriverUtil()
        {
            driverEditor = new DriverEditor();
            listenerRule = new CommListenerRule("Driver", ServerType.Driver.ToString());

            // Keys are upper-case with no spaces because GetDriverServerType normalises its input
            // that way. Both the full and the short OPC names map to the same client type.
            serverTypes = new Dictionary<string, ServerType>
            {
                {"DATABASE", ServerType.Database},
                {"OPCDACLIENT", ServerType.OpcDaClient},
                {"OPCDA", ServerType.OpcDaClient},
                {"OPCHDACLIENT", ServerType.OpcHdaClient},
                {"OPCHDA", ServerType.OpcHdaClient},
                {"OPCUACLIENT", ServerType.OpcUaClient},
                {"OPCUA", ServerType.OpcUaClient}
            };

            editors = new AbstractEditor[] { null, null, new OPCHDAClientEditor.OPCHDAEditor(), new OPCDAClientEditor.OPCDAEditor(), new OPCUAClientEditor.OPCUAEditor(), new DatabaseEditor.DBEditor(), new DriverEditor(), null };

            // Uses the same indexing as editors. The Driver slot holds a base folder, and
            // GetDriverFilePath appends the type name to it as a subfolder.
            driverFolders = new string[] { null, Paths.PIPath, Paths.OPCHDAClientPath, Paths.OPCDAClientPath, Paths.OPCUAClientPath, Paths.DatabasePath, Paths.DriverPath, null };
        }

        #region Driver Utilities

        /// <summary>
        /// Returns empty when no JSON description exists for the type or it has no name property.
        /// The property name is matched ignoring case.
        /// </summary>
        private static string ResolveDriverName(string type, out JObject driverDoc)
        {
            driverDoc = JsonHelper.GetJsonDocByType(type);
            if (driverDoc == null) return string.Empty;
            string name = (string)driverDoc.Property("name", StringComparison.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(name)) return string.Empty;
            if (name == "AllenBradley")
                name = "Allen-Bradley";
            return name;
        }

        /// <summary>
        /// Looks the value up by the item's upper-cased, trimmed name, so keys in values must be
        /// upper-case. A missing key falls back to the item's default value.
        /// </summary>
        private static string GetConfigurationValue(Dictionary<string, string> values, ConfigurationItem configItem)
        {
            string key = configItem.Name.ToUpper().Trim();
            string component = configItem.Component;
            string value = values.ContainsKey(key) ? values[key] : configItem.DefaultValue;
            if (component == "combobox")
            {
                List<string> items = configItem.Items;
                int index;
                // A combobox accepts a stored index in place of text. With items A, B, C: empty
                // gives A, 1 gives B, B stays B, and 5 stays 5 because it is out of range.
                if (string.IsNullOrEmpty(value))
                    value = items != null && items.Count > 0 ? items[0] : value;
                else if (items != null && !items.Contains(value) && int.TryParse(value, out index) && index >= 0)
                    value = items.Count > index ? items[index] : value;
            }
            else if (component == "passwordbox")
            {
                // Passwords come back as asterisks of the same length, so the real text is never
                // returned.
                value = new string('*', value.Length);
            }
            // Boolean text is lower-cased and trimmed, so " True" becomes "true". Other values
            // keep their case and spacing.
            string upperValue = value.ToUpper().Trim();
            if (upperValue == "TRUE" || upperValue == "FALSE")
                value = value.ToLower().Trim();
            return value;
        }

        /// <summary>
        /// Collects the names of tags whose comm address points to the given group and server, and
        /// optionally adds dynamic vectors. Names come back with forward slashes.
        /// </summary>
        private static List<string> GetTagNamesForServer(string group, string server, bool includeDynamics = false)
        {
            // Drops everything up to the first slash, so "Root/Serial/Doc" becomes "Serial/Doc".
            // It then switches to the platform separator to match stored groups.
            int separatorIndex = group.IndexOf('/');
            if (separatorIndex > 0)
                group = group.Substring(separatorIndex + 1);
            group = group.Replace('/', Path.DirectorySeparatorChar);

            var tagNames = new List<string>();
            IList<ITag> allTags = TagManager.RetrieveAllTagsBeforeSerializing();
            foreach (ITag tag in allTags)
            {
                // Groups match ignoring case and whether either side uses backslashes or forward
                // slashes.
                if (group.ToUpper() == tag.CommUri.Group.ToUpper() || group.ToUpper().Replace('\\', '/') == tag.CommUri.Group.ToUpper().Replace('\\', '/'))
                {
                    if (server.ToUpper() == tag.CommUri.Server.ToUpper())
                    {
                        // Takes the segment after the first slash of the tag name. The tag only
                        // counts if the enumerator built from that segment yields at least one
                        // item.
                        string baseName = tag.Name.ValueString.Split('/')[1];
                        TagEnumerator enumerator = new GeneralTagEnumerator("@" + baseName, (Dictionary<string, string>)null);
                        if (enumerator.MoveNext())
                        {
                            tagNames.Add(tag.Name.ValueString.Trim().Replace(Path.DirectorySeparatorChar, '/'));
                        }
                        enumerator.Dispose();
                    }
                }
            }
            allTags.Clear();

            // Dynamic vectors and members use a plain case-insensitive group comparison, without
            // slash normalisation.
            if (includeDynamics)
            {
                IList<DynamicVector> dynamicTags = TagManager.RetrieveAllDynamicsTagsBeforeSerializing();
                IList<DynamicVector> dynamicMembers = TagManager.RetrieveAllDynamicsMembersBeforeSerializing();
                if (dynamicTags != null)
                {
                    foreach (DynamicVector vector in dynamicTags)
                    {
                        if (group.ToUpper() == vector.CommUri.Group.ToUpper() && server.ToUpper() == vector.CommUri.Server.ToUpper())
                            tagNames.Add(GetDynamicVectorName(vector));
                    }
                }
                if (dynamicMembers != null)
                {
                    foreach (DynamicVector vector in dynamicMembers)
                    {
                        if (group.ToUpper() == vector.CommUri.Group.ToUpper() && server.ToUpper() == vector.CommUri.Server.ToUpper())
                            tagNames.Add(GetDynamicVectorName(vector));
                    }
                }
                dynamicTags?.Clear();
                dynamicMembers?.Clear();
            }
            return tagNames;
        }

        /// <summary>
        /// Prefers the current tag's name cut at the first bracket, so "Grp\Vec[2]" gives "Grp/Vec"
        /// where backslash is the separator. Otherwise it uses the atomic name.
        /// </summary>
        private static string GetDynamicVectorName(DynamicVector vector)
        {
            if (vector.Current != null)
            {
                ITag current = vector.Current as ITag;
                if (current != null && current.Name != null)
                    return current.Name.ValueString.Split('[')[0].Trim().Replace(Path.DirectorySeparatorChar, '/');
            }
            return vector.AtomicName.Trim();
        }

        /// <summary>
        /// Also returns null when the created document is not a DriverDocument.
        /// </summary>
        public static DriverDocument GetDriverDocument(string docName, string type)
        {
            return GetAbstractDriverDocument(docName, type) as DriverDocument;
        }

        /// <summary>
        /// Returns null when an argument is empty, the computed file does not exist, or no editor
        /// is registered for the type. Otherwise the matching editor builds the document from the
        /// file.
        /// </summary>
        public static AbstractDocument GetAbstractDriverDocument(string docName, string type)
        {
            if (string.IsNullOrEmpty(docName) || string.IsNullOrEmpty(type)) return null;
            var completePath = GetDriverFilePath(docName, type);
            if (string.IsNullOrEmpty(completePath) || !File.Exists(completePath)) return null;
            var serverType = GetDriverServerType(type);
            var serverEditor = editors[(int)serverType];
            if (serverEditor == null) return null;
            return serverEditor.CreateDocument(completePath) as AbstractDocument;

        }

        public static ServerType GetDriverServerType(string type)
        {
            // Null or empty input yields default(ServerType), which GetDriverFilePath treats as no
            // type.
            if (type == null || type.Length == 0) return default(ServerType);

            // Spaces are removed everywhere, so "OPC UA" maps to OpcUaClient. Any name not in the
            // map, such as a custom driver type, falls back to Driver.
            type = type.Trim().Replace(" ", "").ToUpper();
            if (type.Length == 0) return default(ServerType);
            ServerType serverType;
            
            return serverTypes.TryGetValue(type, out serverType) ? serverType : ServerType.Driver;
        }

        public static string GetDriverFilePath(string docName, string type)
        {
            var serverType = GetDriverServerType(type);
            if (serverType == default(ServerType))
                return null;
            var path = driverFolders[(int)serverType];
            if (path == null)
                return null;
            // Only generic drivers get a subfolder per type. Type "Serial" and document "Line1"
            // give the Driver folder, then "Serial" and a separator, then "Line1." and the
            // editor's extension. The raw type string is used here, not the normalised one.
            if (serverType == ServerType.Driver)
                path += type + Path.DirectorySeparatorChar;
            var editor = editors[(int)serverType];
            if (editor == null)
                return null;
            return path + docName + "." + editor.Extention;
        }
        #endregion

        /// <summary>
        /// Returns 0 when all went through, 5 when no tag manager exists for the document, 6 when
        /// the license refuses a tag, and -1 after logging an exception.
        /// </summary>
        public static int TagIntegration(string tagDocument, List<TagIntegrationItem> tags, string driverPath)
		{
			int result = 0;
			try
			{
				TagManager tagManager = TagManager.GetManager(tagDocument, false);
				if (tagManager != null)
				{
					var driverName = Paths.GetFullNameFromPath(driverPath).Replace('\\','/');
					string driverDoc = Kernel.Helpers.Paths.GetDocumentFullNameFromPath(driverPath, Kernel.Helpers.Paths.DriverPath, "drv");
					// The multi-index names the driver column whose value in each item gives the
					// member count. Without a valid index, every tag is created with zero members.
					var multiIndex = JsonHelper.GetMultiIndex(driverName);
					var driverJObject = JsonHelper.GetJsonDoc(driverName);
					
					List<string> columns = new List<string>();
					string type = "";
					JsonHelperWpf.GetItemsProperties(driverJObject, ref type, ref columns);
					string name = null;
					if (multiIndex >= 0 && columns.Count > multiIndex)
						name = columns[multiIndex];

					bool needSave = false;
					foreach (var tagItem in tags)
					{
						int numberOfMembers = 0;
						if (name != null && tagItem.Comm.ContainsKey(name))
							int.TryParse(tagItem.Comm[name], out numberOfMembers);
						// Stopping here still saves the tags created before the refusal, because
						// needSave is checked after the loop.
						if (!LicenseInfo.CanCreateNewTag(numberOfMembers))
						{
							result = 6;
							break;
						}
						string tagDescription = "";
						ITag tag = null;

						// A count above one creates a vector tag, and its first element then
						// receives the comm address. A failed save leaves tag null, and the item
						// is skipped.
						if (TagManager.SaveNewTag(tagItem.TagName, tagItem.TagType, tagDocument.ToUpper(),
							numberOfMembers > 1 ? 1 : 0, numberOfMembers, 0, 0, false, ref tagDescription))
						{
							ITypeString tagSerializable = TagManager.GetRuntimeTagFromTagName(tagItem.TagName);
							if (numberOfMembers > 1)
							{
								Vector1Dim vector1DimTag = tagSerializable as Vector1Dim;
								if (vector1DimTag != null && vector1DimTag.Size1.ValueInt > 0)
									tag = vector1DimTag[0] as ITag;
							}
							if (tag == null)
							{
								tag = tagSerializable as ITag;
							}
						}
						if (tag != null)
						{
							
							// Each integrated tag is bound to the Driver server, with the driver
							// document as its group.
							ICommURI newCommURI =
								new CommURI("") { Server = ServerType.Driver.ToString(), Group = driverDoc };
							// The item string starts with char 168 and adds each column's value
							// followed by another 168. Columns A and B, with A = 1 and B missing,
							// give "¨1¨¨".
							var item = Char.ConvertFromUtf32(168); //Add missing ¨
							foreach (var column in columns)
							{
								if (tagItem.Comm.ContainsKey(column))
									item += tagItem.Comm[column];
								item += Char.ConvertFromUtf32(168); //Add missing ¨
							}
							newCommURI.Item = item;
							tag.Comm.Value = newCommURI.Uri;
							needSave = true;
						}
					}
					// The tag document is saved once, and only if at least one tag got an address.
					if (needSave)
					{
						tagManager.Save();
					}
				}
				else
				{
					result = 5;
				}
			}
			catch (Exception ex)
			{
				string message = string.Format(StringTable.OpenTagIntegration_Exception, ex.Message);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RuntimeLogger, message);
				result = -1;
			}

			return result;
		}

	}

}
