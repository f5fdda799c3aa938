using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;

using Newtonsoft.Json.Linq;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// Every member that does work is static, so all callers share the dependency cache and the
    /// PropertyChanged event. The empty instance constructor adds no state.
    /// </summary>
    public class JsonHelper
    {
        public JsonHelper()
        {
        }

        /// <summary>
        /// Maps a driver name to a lookup from an item value to the names of the items that depend
        /// on it. It stays null until the first UpdateDicItemsDependents call creates it.
        /// </summary>
        public static Dictionary<string, Dictionary<string, List<string>>> dicItemsDependents;
        #region public methods

        /// <summary>
        /// Check if show=true in the json file
        /// </summary>
        /// <param name="jsonDoc"></param>
        /// <returns></returns>
        public static bool CheckStatus(JObject jsonDoc)
        {
            if (jsonDoc != null)
            {
                // The key is matched without regard to case. A section that is an object or an
                // array fails the JValue cast, so the method returns false.
                var value = jsonDoc.GetValue("showStatus", StringComparison.CurrentCultureIgnoreCase) as JValue;
                if (value != null)
                {
                    if (value.Value != null)
                    {
                        // A JSON boolean true becomes the text "True", which bool.TryParse
                        // accepts, as it does the string "true". A value such as "yes" or 1 does
                        // not parse, so it counts as false.
                        if (bool.TryParse(value.Value.ToString(), out bool status))
                        {
                            return status;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gather the needed json file info
        /// </summary>
        /// <param name="docName">Doc name</param>
        /// <returns>Config doc</returns>
        public static JObject GetJsonDoc(string docName)
        {
            JObject? jsonDoc = null;
            try
            {
                // Get paths for all the possible conf files
                var directory = Paths.DriverConfigPath;

                // Load the json doc and check the status
                if (!Directory.Exists(directory))
                {
                    // A missing folder returns null before any file is read, so callers cannot
                    // tell this case from a document that has no matching file.
                    return null;
                }
                var files = Directory.GetFiles(directory, "*.json");

                for (var i = 0; i < files.Length; i++)
                {
                    var file = files[i];
                    string fileName = Path.GetFileNameWithoutExtension(file);
                    // The prefix check includes the trailing slash, so docName
                    // "Driver/Modbus/Tags" matches Modbus.json but not Mod.json. The comparison is
                    // case-sensitive. A null docName throws at Trim, the catch logs it, and the
                    // method returns null.
                    if (docName.Trim().StartsWith($"Driver/{fileName}/"))
                    {
                        // The loop does not stop on a match, so when several files match, the last
                        // one in the folder listing wins. If a later matching file fails to parse,
                        // the catch returns the document that was parsed earlier.
                        jsonDoc = JObject.Parse(File.ReadAllText(file));
                    }
                }
            }
            catch (Exception ex)
            {
                // Read and parse errors are only logged at Debug level. The caller then receives
                // null or the last document parsed before the failure.
                Logger.Log(LogLevel.MessageSeverity.Debug, ex);
            }

            return jsonDoc;
        }

        /// <summary>
        /// Gather the needed json file info
        /// </summary>
        /// <param name="type">Driver type</param>
        /// <returns>Config doc</returns>
        public static JObject GetJsonDocByType(string type)
        {
            JObject? jsonDoc = null;
            try
            {
                // Get paths for all the possible conf files
                var directory = Paths.DriverConfigPath;

                // Load the json doc and check the status
                if (!Directory.Exists(directory))
                {
                    return null;
                }
                var files = Directory.GetFiles(directory, "*.json");

                for (var i = 0; i < files.Length; i++)
                {
                    var file = files[i];
                    var fileName = Path.GetFileNameWithoutExtension(file);
                    if (fileName != null)
                    {
                        if (type != null)
                        {
                            // Upper-casing both sides makes the match case-insensitive, so type
                            // "modbus" finds Modbus.json. A null type never matches, and the
                            // method returns null.
                            if (fileName.ToUpper() == type.ToUpper())
                            {
                                // As in GetJsonDoc, the loop keeps going after a match, so the
                                // last matching file in the listing is returned.
                                jsonDoc = JObject.Parse(File.ReadAllText(file));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Debug, ex);
            }

            return jsonDoc;
        }

        /// <summary>
        /// Get document properties by reading property json file
        /// </summary>
        /// <param name="jsonDoc">Properties document</param>
        /// <returns>Document properties</returns>
        public static List<ConfigurationItem> GetDocProperties(JObject jsonDoc)
        {
            List<ConfigurationItem> result = new List<ConfigurationItem>();

            if (jsonDoc != null)
            {
                // Each entry of the "document" array describes one form field. The entry is cast
                // straight to JObject, so an entry that is not an object throws
                // InvalidCastException.
                var documentProps = jsonDoc.GetValue("document", StringComparison.CurrentCultureIgnoreCase) as JArray;
                if (documentProps != null)
                {
                    foreach (var itemProp in documentProps)
                    {
                        var item = (JObject)itemProp;
                        var newItem = new ConfigurationItem();
                        newItem.Name = getValueFromJValue(item, "name");
                        // Only a missing or non-scalar "name" skips the entry. A JSON null name
                        // comes back as an empty string, so that field is still added, and its
                        // label falls back to that empty name.
                        if (newItem.Name != null)
                        {
                            var commIt = getValueFromJValue(item, "comm");
                            bool comm;
                            // The Comm property is assigned only when "comm" parses as a boolean.
                            // Otherwise it keeps its default.
                            if (commIt != null && bool.TryParse(commIt, out comm))
                            {
                                newItem.Comm = comm;
                            }
                            newItem.Row = getValueFromJValue(item, "row");
                            newItem.MarginLeft = getValueFromJValue(item, "marginLeft");
                            newItem.MarginRight = getValueFromJValue(item, "marginRight");
                            newItem.Width = getValueFromJValue(item, "width");

                            // Width falls back to "100" both when the key is missing and when it
                            // is empty or null in the JSON.
                            if (String.IsNullOrEmpty(newItem.Width)) { newItem.Width = "100"; }

                            newItem.DefaultValue = getValueFromJValue(item, "default");
                            newItem.Label = getValueFromJValue(item, "label");
                            if (String.IsNullOrEmpty(newItem.Label)) { newItem.Label = newItem.Name; }
                            var component = getValueFromJValue(item, "component");
                            // The component name is lower-cased so later comparisons need not
                            // handle case. The "textbox" default applies only when the key is
                            // missing or not a scalar, so a JSON null gives an empty component.
                            newItem.Component = component != null ? component.ToLower() : "textbox";

                            //get comp items
                            newItem.Items = getValuesFromJArray(item, "items", null);
                            // The "visible" object makes this field's visibility depend on another
                            // field's value. If "visible" is not an object, no dependency is set.
                            var depObj = item.GetValue("visible", StringComparison.CurrentCultureIgnoreCase) as JObject;
                            if (depObj != null)
                            {
                                //get prop
                                var prop = getValueFromJValue(depObj, "property");

                                //get values
                                List<string> depValues = new List<string>();
                                var depValue = getValueFromJValue(depObj, "value");
                                // A scalar "value" gives a single-value list. An array is not a
                                // JValue, so getValueFromJValue returns null and the array branch
                                // collects every entry. For example, "value": ["A","B"] gives
                                // ["A","B"].
                                if (depValue != null)
                                {
                                    depValues.Add(depValue);
                                }
                                else
                                {
                                    depValues = getValuesFromJArray(depObj, "value", null);
                                }

                                // The dependency is stored only when both the property name and at
                                // least one value are present, so a half-filled "visible" block is
                                // ignored.
                                if (!string.IsNullOrEmpty(prop) && depValues.Count > 0)
                                {
                                    newItem.VisibleDepedency = new KeyValuePair<string, List<string>>(prop, depValues);
                                }
                            }

                            var isWSVal = getValueFromJValue(item, "isWorksheet");
                            bool isWS;
                            // bool.TryParse returns false for a null string, so a missing
                            // isWorksheet key makes the field false.
                            newItem.IsWorksheet = bool.TryParse(isWSVal, out isWS) && isWS;

                            result.Add(newItem);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Check if the prop is true
        /// </summary>
        /// <param name="jsonDoc"></param>
        /// <param name="property"></param>
        public static bool CheckProperty(JObject? jsonDoc, string property)
        {
            if (jsonDoc == null)
            {
                return false;
            }

            // This works the same way as CheckStatus but for any key. A missing key, a JSON null
            // or a value that is not a boolean all give false.
            var value = jsonDoc.GetValue(property, StringComparison.CurrentCultureIgnoreCase) as JValue;
            if (value != null)
            {
                if (value.Value != null)
                {
                    if (bool.TryParse(value.Value.ToString(), out bool status))
                    {
                        return status;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Load structure info from json doc provided
        /// </summary>
        /// <param name="jsonDoc"></param>
        public static (bool isEnabled, string property) CheckStructureInfo(JObject? jsonDoc)
        {

            // Check that input json doc isn't null
            if (jsonDoc == null)
            {
                return (false, "");
            }

            // Get useStructure object header
            var useStructureHeader = jsonDoc.GetValue("useStructure", StringComparison.CurrentCultureIgnoreCase) as JObject;

            // Process useStructure
            if (useStructureHeader != null)
            {
                var isEnabled = getValueFromJValue(useStructureHeader, "isEnabled");
                var property = getValueFromJValue(useStructureHeader, "property");
                // The test accepts both the string "true" in any case and a JSON boolean, which
                // getValueFromJValue turns into "True". A missing property becomes an empty
                // string, so callers never receive null.
                return (isEnabled != null && isEnabled.ToUpper() == "TRUE", property ?? "");
            }

            // Return useStructure not found
            return (false, "");
        }

        public static ConfigurationItem GetReadProperties(string docName)
        {
            JObject jsonDoc = GetJsonDoc(docName);
            // Loads the document by name on every call and reads only the "read" section.
            return GetReadWriteProperties(isRead: true, jsonDoc);
        }

        public static ConfigurationItem GetReadWriteProperties(bool isRead, JObject jsonDoc)
        {
            // isRead picks which section is read. The read and write sections share one layout.
            string property = isRead ? "read" : "write";

            // Returns null when the document or the section is missing. Callers must tell that
            // case apart from a section that has no label or show value.
            if (jsonDoc == null)
            {
                return null;
            }

            var props = jsonDoc.GetValue(property, StringComparison.CurrentCultureIgnoreCase) as JObject;

            if (props == null)
            {
                return null;
            }

            // Only Show and Label are filled in. The other properties keep whatever defaults
            // ConfigurationItem gives them.
            ConfigurationItem result = new ConfigurationItem();
            var label = getValueFromJValue(props, "label");
            var show = getValueFromJValue(props, "show");
            bool showAsBool;
            // An invalid or missing "show" value leaves Show at its default rather than setting it
            // to false.
            if (show != null && bool.TryParse(show, out showAsBool))
            {
                result.Show = showAsBool;
            }

            if (label != null)
            {
                result.Label = label;
            }

            return result;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Get the properties of the drivers items in order requested by driver documentation
        /// </summary>
        /// <param name="docName">Doc name</param>
        /// <returns>Ordered list of items properties</returns>
        public static List<string> GetOrderOfItemsProperties(string docName)
        {
            // Get ordered item names
            var itemNames = new List<string>();
            // Each call loads and parses the document again, because this overload works from a
            // name and not from a JObject.
            var jsonDoc = GetJsonDoc(docName);
            if (jsonDoc != null)
            {
                var itemsProps = jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) as JArray;
                if (itemsProps != null)
                {
                    foreach (var itemProps in itemsProps)
                    {
                        // Item entries are cast directly, so an entry in "items" that is not an
                        // object throws.
                        var item = (JObject)itemProps;
                        var name = getValueFromJValue(item, "name");
                        if (!string.IsNullOrEmpty(name))
                        {
                            // The names keep the order of the array. Entries without a name are
                            // left out, and duplicate names are kept.
                            itemNames.Add(name);
                        }                        
                    }
                }
            }

            return itemNames;
        }

        /// <summary>
        /// Check if driver needs to subscribe to items
        /// </summary>
        /// <param name="docName">Doc name</param>
        /// <returns>true/false</returns>
        public static bool NeedSubscribeItems(string docName)
        {
            // Loads the document by name and defers to the JObject overload. A document that
            // cannot be found yields false.
            return NeedSubscribeItems(GetJsonDoc(docName));
        }

        /// <summary>
        /// Check if driver needs to subscribe to items
        /// </summary>
        /// <param name="jObject">Json doc</param>
        /// <returns>true/false</returns>
        public static bool NeedSubscribeItems(JObject jObject)
        {
            if (jObject != null)
            {
                // The token is not cast to JValue, so its text is parsed as written. An object or
                // array here does not parse as a boolean and gives false.
                var subscribeItems = jObject.GetValue("subscribeItems", StringComparison.CurrentCultureIgnoreCase);
                if (subscribeItems != null)
                {
                    if (bool.TryParse(subscribeItems.ToString(), out var needSubscribeItems))
                    {
                        return needSubscribeItems;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Get autoread dictionary
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static Tuple<string,List<string>> GetAutoReadDictionary(JObject? jObject)
        {
            // Check that input json object isn't null
            if (jObject != null)
            {
                // Get autoRead object header
                var autoReadHeader = jObject.GetValue("autoRead", StringComparison.CurrentCultureIgnoreCase) as JObject;

                // Process autoRead
                if (autoReadHeader != null)
                {
                    // Returns null unless all three parts are present: the "autoRead" object, its
                    // "property" and a "values" array.
                    var prop = getValueFromJValue(autoReadHeader, "property");

                    if (prop != null)
                    {
                        // Get values array
                        var arrayAutoRead = autoReadHeader.GetValue("values", StringComparison.CurrentCultureIgnoreCase) as JArray;
                        if (arrayAutoRead != null)
                        {
                            List<string> valuesList = new ();
                            foreach (var val in arrayAutoRead)
                            {
                                // Each entry of "values" is cast to JValue, so a nested object or
                                // array throws. JSON nulls are skipped.
                                var key = (JValue)val;
                                if (key.Value != null)
                                {
                                    valuesList.Add(key.Value.ToString());
                                }
                            }

                            // The tuple pairs the property name with the list of values that
                            // trigger auto-reading. An empty "values" array gives an empty list,
                            // not null.
                            return new Tuple<string, List<string>>(prop, valuesList);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// get the multiIndex of the driver
        /// </summary>
        public static int GetMultiIndex(string docName)
        {
            // nextIndex starts at -1 and goes up once for every item, including items with no
            // "multiitems" key. This makes the result the zero-based position in the "items"
            // array.
            int nextIndex = -1;
            JObject jsonDoc = GetJsonDoc(docName);
            if (jsonDoc == null)
            {
                return -1;
            }

            var itemsProps = jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) as JArray;

            if (itemsProps != null)
            {
                foreach (var itemProps in itemsProps)
                {
                    var item = (JObject)itemProps;
                    nextIndex++;
                    string isMulti = getValueFromJValue(item, "multiitems");

                    if (isMulti == null)
                    {
                        continue;
                    }

                    // Both checks ignore case, so "multiitems": "Multi" or a JSON true (seen as
                    // "True") both match. For items [a, b with "multiitems": "multi"], the result
                    // is 1. Other values are skipped, and the search continues.
                    if (isMulti.ToLower() == "true")
                    {
                        int retVal = nextIndex;

                        return retVal;
                    }

                    if (isMulti.ToLower() == "multi")
                    {
                        int retVal = nextIndex;

                        return retVal;
                    }
                }
            }

            return -1;
        }

        public static string[]? getIsEnableParams(JObject jObject)
        {
            string[]? res = null;
            // jObject is read without a null check, so a null argument throws here.
            var isEnableHeader = jObject.GetValue("isEnable", StringComparison.CurrentCultureIgnoreCase) as JObject;

            if (isEnableHeader == null)
            {
                return res;
            }

            var column = getValueFromJValue(isEnableHeader, "column");
            var values = getValueFromJValue(isEnableHeader, "values");

            // Both "column" and "values" must be scalars. An array for "values" makes
            // getValueFromJValue return null, and the method returns null.
            if (column == null || values == null)
            {
                return res;
            }

            var disVal = getValueFromJValue(isEnableHeader, "disableValue");

            // The array has three slots only when "disableValue" is present. GetDisabledItems
            // relies on that length to tell the two shapes apart.
            res = disVal != null ? new string[3] : new string[2];
            res[0] = getValueFromJValue(isEnableHeader, "column");
            res[1] = getValueFromJValue(isEnableHeader, "values");

            if (disVal != null)
            {
                res[2] = disVal;
            }

            int columnInt;
            if (int.TryParse(res[0], out columnInt))
            {
                // A numeric column is shifted up by one, so "column": "0" becomes "1". A column
                // that is not numeric is passed through unchanged.
                res[0] = (columnInt + 1).ToString();
            }

            return res;
        }

        public static string getValueFromJValue(JObject jObj, string key)
        {
            // The key lookup ignores case. A value that is an object or array is not a JValue and
            // counts as missing.
            var value = jObj.GetValue(key, StringComparison.CurrentCultureIgnoreCase) as JValue;
            if (value != null)
            {
                if (value.Value != null)
                {
                    return value.Value.ToString();
                }
            }
            else
            {
                // A missing key or a value that is not a scalar gives null. A JSON null gives an
                // empty string. Any other value gives its ToString() text, so booleans come back
                // as "True" or "False". Callers use the null-versus-empty difference to decide
                // when a default applies.
                return null;
            }

            return "";
        }

        public static List<string> getValuesFromJArray(JObject jObj, string key, Dictionary<string, string> dic)
        {
            List<string> res = new();
            var jArr = jObj.GetValue(key, StringComparison.CurrentCultureIgnoreCase);
            // A missing key or a value that is an object gives an empty list, so callers never
            // receive null.
            if (jArr != null && jArr is JArray)
            {
                var jarr = jArr as JArray;
                if (jarr != null)
                {
                    foreach (var val in jarr)
                    {
                        var jValue = val as JValue;
                        if (jValue != null)
                        {
                            if (jValue.Value != null)
                            {
                                // Scalar entries are added as text in array order, and JSON nulls
                                // are dropped.
                                res.Add(jValue.Value.ToString());
                            }
                        }
                        else
                        {
                            var jItem = val as JObject;
                            // Object entries are read only when a dictionary is passed in. Their
                            // "content" is stored as the key and "selectedParent" as the value.
                            // Dictionary.Add throws if two entries share the same content.
                            if (jItem != null && dic != null)
                            {
                                var content = jItem.GetValue("content", StringComparison.CurrentCultureIgnoreCase);
                                var selectedParent = jItem.GetValue("selectedParent", StringComparison.CurrentCultureIgnoreCase);
                                if (content != null && selectedParent != null)
                                {
                                    dic.Add(content.ToString(), selectedParent.ToString());
                                }
                            }
                        }
                    }
                }
            }
            else if (jArr is JValue)
            {
                var jval = ((JValue)jArr).Value;
                // The marker string, in any case, is replaced by the serial port names found at
                // the time of the call, so the list depends on the machine it runs on.
                if (jval != null && jval.ToString().ToUpper() == "#SERIAL PORT#")
                {
                    try
                    {
                        var sList = System.IO.Ports.SerialPort.GetPortNames();
                        if (sList != null)
                        {
                            res.AddRange(sList.ToList());
                        }
                    }
                    catch (PlatformNotSupportedException ex)
                    {
                        // On a platform without serial port support, the error is logged and the
                        // list stays empty.
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver,
                                "SERIAL PORT -- ", ex);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Get properties of items
        /// </summary>
        /// <param name="jsonDoc">Json doc file</param>
        /// <returns>List of items properties</returns>
        public static Dictionary<string, string> GetItemsProperties(JObject jsonDoc)
        {
            var properties = new Dictionary<string, string>();
            // jsonDoc is used without a null check. Each named item maps to its "default" value,
            // which is null when the key is missing and empty when it is a JSON null.
            var itemsProps = jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) as JArray;
            if (itemsProps != null)
            {
                foreach (var prop in itemsProps)
                {
                    var itemObj = (JObject)prop;

                    var name = getValueFromJValue(itemObj, "name");
                    if (!string.IsNullOrEmpty(name))
                    {
                        var defaultVal = getValueFromJValue(itemObj, "default");
                        // Dictionary.Add throws ArgumentException when two items have the same
                        // name.
                        properties.Add(name, defaultVal);
                    }
                }
            }

            return properties;
        }

        /// <summary>
        /// Get a list of frozen/disabled items based on a column and matching values
        /// </summary>
        /// <param name="jsonDoc">Json doc</param>
        /// <returns>List of disabled items</returns>
        public static List<TagsGridColumnDisabledValues> GetDisabledItems(JObject jsonDoc)
        {
            var res = new List<TagsGridColumnDisabledValues>();
            var itemsProps = jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) as JArray;
            if (itemsProps != null)
            {
                // i counts every entry starting at 1, so the stored position is one-based. Unlike
                // GetMultiIndex, it does not start at zero.
                int i = 1;
                foreach (var itemProp in itemsProps)
                {
                    var item = (JObject)itemProp;
                    var isEnableParams = getIsEnableParams(item);
                    // Only items whose isEnable block has a disableValue (three slots) give a
                    // result. For example, the third item with column "0", values "X" and
                    // disableValue "Y" becomes (values "X", disableValue "Y", column "1", position
                    // 3).
                    if (isEnableParams != null && isEnableParams.Length > 2)
                    {
                        var itemObjArray = new TagsGridColumnDisabledValues(isEnableParams[1], isEnableParams[2], isEnableParams[0], i);
                        res.Add(itemObjArray);
                    }
                    i++;
                }
            }

            return res;
        }

        public static object GetValueFromJObject(JObject? jsonDoc, string property)
        {
            if (jsonDoc == null)
            {
                return null;
            }

            if (property == null)
            {
                return null;
            }

            // Unlike the other readers, this lookup is case-sensitive. It returns the raw value
            // (for example a bool, a number or a string) and not its text. Objects, arrays and
            // missing keys give null.
            var c = jsonDoc.GetValue(property) as JValue;
            if (c != null)
            {
                return c.Value;
            }

            return null;
        }

        private static void RaisePropertyChanged(string name = "")
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke. The sender is null because the
            // event is static.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler == null)
            {
                return;
            }

            // Handler not null
            handler(null, new PropertyChangedEventArgs(name));
        }

        public static event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Get items dependent value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static List<string> GetItemsDepedentValue(string driverName, string value)
        {
            // The lookup is first by driver name and then by value. It returns null when the cache
            // has not been built, the driver is unknown or no item depends on that value.
            if (dicItemsDependents != null && dicItemsDependents.ContainsKey(driverName) && dicItemsDependents[driverName].ContainsKey(value))
            {
                // This is the list stored in the cache, not a copy, so changing it also changes
                // what later callers see.
                return dicItemsDependents[driverName][value];
            }

            return null;
        }

        public static void UpdateDicItemsDependents(string name, Dictionary<string, string> dicJson)
        {
            if(dicItemsDependents == null)
            {
                dicItemsDependents = new();
            }

            Dictionary<string, List<string>> valueDictionary = new Dictionary<string, List<string>>();
            foreach (KeyValuePair<string, string> entry in dicJson)
            {
                // The lookup is turned around: each item key's semicolon-separated values each
                // point back to that key. For example, {"A": "1;2", "B": "2"} becomes {"1": [A],
                // "2": [A, B]}. Empty segments, such as the trailing part of "1;", become the key
                // "".
                string[] valuesArray = entry.Value.Split(';');
                foreach(var value in valuesArray)
                {
                    List<string>? depItems;
                    if (valueDictionary.ContainsKey(value))
                    {
                        depItems = valueDictionary[value];
                        
                    }
                    else
                    {
                        depItems = new List<string>();
                    }

                    depItems.Add(entry.Key);
                    valueDictionary[value] = depItems;
                }
            }

            if (dicItemsDependents.ContainsKey(name))
            {
                // Any earlier entry for this driver is removed, so each call replaces the driver's
                // whole lookup instead of merging into it.
                dicItemsDependents.Remove(name);
            }
            dicItemsDependents.Add(name, valueDictionary);
        }

        /// <summary>
        /// Gets all json drivers
        /// </summary>
        /// <returns>List of json file names</returns>
        public static List<string> GetAllDriversJson()
        {
            try
            {
                // Returns full paths, not bare names. A missing folder or any other error gives an
                // empty list.
                return Directory.GetFiles(Paths.DriverConfigPath, "*.json").ToList();
            }
            catch
            {
                return new List<string>();
            }
        }
        #endregion
    }
}
