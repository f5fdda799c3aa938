/*
 * Reads driver configuration JSON files from the driver configuration folder and turns their
 * contents into values the rest of the kernel uses: configuration items with layout and component
 * settings, flags, item order, enable/disable rules and dependency lists. GetJsonDoc and
 * GetJsonDocByType find and parse a file. Most other methods take the resulting JObject, match
 * keys ignoring case, and fall back to defaults when a key is missing or can't be parsed.
 * getValueFromJValue and getValuesFromJArray are the shared helpers that turn a scalar or an array
 * into strings. The static map dicItemsDependents is the one piece of shared state:
 * UpdateDicItemsDependents replaces a driver's entry and GetItemsDepedentValue reads it, so a
 * lookup returns null until an update has run for that driver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers.Compile;
using Kernel.Messages;
using Newtonsoft.Json.Linq;
using ConfigSuite;

namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// Every member is static, and the class holds no instance state; the only shared state is the
    /// dicItemsDependents map and the PropertyChanged event.
    /// </summary>
    public class JsonHelper
    {
        #region [Methods]

        #region [Static]

        /// <summary>
        /// Maps a driver name to a second map, from a parent value to the item names that depend on
        /// it. It stays null until UpdateDicItemsDependents first runs, which is why
        /// GetItemsDepedentValue checks for null before looking anything up.
        /// </summary>
        public static Dictionary<string, Dictionary<string, List<string>>> dicItemsDependents;
        /// <summary>
        /// Get the value of checkStatus from json doc.
        /// </summary>
        /// <param name="jsonDoc">Json document object</param>
        /// <returns>Boolean</returns>
        public static bool CheckStatus(JObject jsonDoc)
        {
            // A missing document means no explicit setting, so the status defaults to shown
            // (true), the same as a missing or unparsable key below.
            if (jsonDoc is null)
            {
                return true;
            }
            // The key is matched ignoring case, so "ShowStatus" also counts. An object or array
            // under the key fails the JValue pattern and gives the default true.
            if (jsonDoc.GetValue("showStatus", StringComparison.CurrentCultureIgnoreCase) is not JValue showValue)
            {
                return true;
            }
            if (showValue is null)
            {
                return true;
            }
            // A JSON null parses to a JValue whose Value is null, and calling ToString on that
            // would throw, so it is treated as unset.
            if (showValue.Value is null)
            {
                return true;
            }
            // Only text that bool.TryParse accepts can hide the status. A JSON false becomes
            // "False" and parses to false, while "no" or 0 fail to parse and leave the default
            // true.
            if (bool.TryParse(showValue.Value.ToString(), out bool showStatus))
            {
                return showStatus;
            }
            return true;
        }


        /// <summary>
        /// Get the json document object with the specified file name.
        /// </summary>
        /// <param name="docName">File name</param>
        /// <returns>JObject</returns>
        public static JObject GetJsonDoc(string docName)
        {
            // Stays null on every failure path, so callers test the result for null instead of
            // catching exceptions.
            JObject currentJson = null;
            try
            {
                string path = Paths.DriverConfigPath;
                // A missing folder is not an error here; it just yields no document.
                if (!Directory.Exists(path))
                {
                    return currentJson;
                }
                string[] files = Directory.GetFiles(path, "*.json");
                for (int i = 0;i < files.Length;i++)
                {
                    string file = files[i];
                    var preparedPath = Path.GetFileNameWithoutExtension(file);
                    // docName works as a path-like key: a file named Pump.json matches a docName
                    // of "Driver/Pump/Settings". The match is case-sensitive, and the trailing
                    // slash keeps Pu.json from matching that same docName. The first match, in the
                    // order Directory.GetFiles returns, wins.
                    if (docName.Trim().StartsWith($"Driver/{preparedPath}/"))
                    {
                        // The assignment happens only after a successful parse, so malformed JSON
                        // leaves currentJson null, and the catch below logs the error.
                        currentJson =  JObject.Parse(File.ReadAllText(file));
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // File-system and parse errors are logged and swallowed, and the method then
                // returns null.
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex);
            }
            return currentJson;
        }

        /// <summary>
        /// Get the json document object with the specified type
        /// </summary>
        /// <param name="type">type of driver</param>
        /// <returns>JObject</returns>
        public static JObject GetJsonDocByType(string type)
        {
            JObject currentJson = null;
            try
            {
                string path = Paths.DriverConfigPath;
                if (!Directory.Exists(path))
                {
                    return currentJson;
                }
                string[] files = Directory.GetFiles(path, "*.json");
                for (int i = 0; i < files.Length; i++)
                {
                    string file = files[i];
                    var preparedPath = Path.GetFileNameWithoutExtension(file);
                    // Compares the file name without its extension to type, ignoring case through
                    // ToUpper, so type "pump" finds Pump.json. A null type never matches, so every
                    // file is scanned and null is returned.
                    if (type is not null && preparedPath.ToUpper() == type.ToUpper())
                    {
                        // As in GetJsonDoc, the first matching file wins, and a parse failure is
                        // logged and gives null.
                        currentJson = JObject.Parse(File.ReadAllText(file));
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex);
            }
            return currentJson;
        }

        /// <summary>
        /// Build a list of configuration items from json doc.
        /// </summary>
        /// <param name="jsonDoc">JObject</param>
        /// <returns>List with configuration items</returns>
        public static List<ConfigurationItem> GetDocProperties(JObject jsonDoc)
        {
            // Always returns a list, which is empty when the document or its "document" array is
            // missing.
            List<ConfigurationItem> listProperties = new List<ConfigurationItem>();
            if (jsonDoc != null)
            {
                // Each element of the "document" array describes one configuration item. Every
                // element must be a JSON object for the foreach cast to succeed.
                if (jsonDoc.GetValue("document", StringComparison.CurrentCultureIgnoreCase) is JArray documentValue && documentValue != null)
                {
                    foreach (JObject rowObject in documentValue)
                    {
                        ConfigurationItem currentConfigItem = new ConfigurationItem();
                        currentConfigItem.Name = getValueFromJValue(rowObject, "name");
                        // Rows without a scalar "name" are skipped. A JSON null name is kept,
                        // because getValueFromJValue returns "" rather than null for it.
                        if (currentConfigItem.Name is null)
                        {
                            continue;
                        }
                        string? strComm = getValueFromJValue(rowObject, "comm");
                        // Comm keeps whatever value ConfigurationItem starts with unless the text
                        // parses as a boolean.
                        if (strComm is not null && bool.TryParse(strComm, out bool value))
                        {
                            currentConfigItem.Comm = value;
                        }
                        // Row, margins and width are kept as raw strings, and JSON numbers arrive
                        // in their ToString form, so 12 becomes "12".
                        currentConfigItem.Row = getValueFromJValue(rowObject, "row");
                        currentConfigItem.MarginLeft = getValueFromJValue(rowObject, "marginLeft");
                        currentConfigItem.MarginRight = getValueFromJValue(rowObject, "marginRight");
                        currentConfigItem.Width = getValueFromJValue(rowObject, "width");
                        // An absent width (null) and an empty one both become "100".
                        if (string.IsNullOrEmpty(currentConfigItem.Width))
                        {
                            currentConfigItem.Width = "100";
                        }
                        currentConfigItem.DefaultValue = getValueFromJValue(rowObject, "default");
                        currentConfigItem.Label = getValueFromJValue(rowObject, "label");
                        // Without a label the item shows its name, so a row {"name":"Port"} gets
                        // the Label "Port".
                        if (string.IsNullOrEmpty(currentConfigItem.Label))
                        {
                            currentConfigItem.Label = currentConfigItem.Name;
                        }
                        string component = getValueFromJValue(rowObject, "component");
                        // Component names are lower-cased, so "ComboBox" becomes "combobox"; a
                        // missing component defaults to "textbox".
                        currentConfigItem.Component = component != null ? component.ToLower() : "textbox";
                        // Passing null for the dictionary means object entries in "items" are
                        // ignored. A scalar "#SERIAL PORT#" expands to the machine's serial port
                        // names.
                        currentConfigItem.Items = getValuesFromJArray(rowObject, "items", null);
                        // A "visible" object links this item's visibility to another property's
                        // value, for example {"property":"mode","value":"A"}.
                        if (rowObject.GetValue("visible", StringComparison.CurrentCultureIgnoreCase) is JObject visibleJObject)
                        {
                            string property = getValueFromJValue(visibleJObject, "property");
                            List<string> list;
                            // value may be a single scalar or an array. getValueFromJValue returns
                            // null for an array, which sends it to the getValuesFromJArray branch
                            // instead.
                            string singleValue = getValueFromJValue(visibleJObject, "value");
                            if (singleValue is not null)
                            {
                                list = new List<string>();
                                list.Add(singleValue);
                            }
                            else
                            {
                                list = getValuesFromJArray(visibleJObject, "value", null);
                            }
                            List<string> visibleValues = list;
                            // The dependency is recorded only when both parts are usable.
                            // {"property":"mode","value":["A","B"]} becomes ("mode", ["A","B"]),
                            // while an empty property or an empty list leaves VisibleDepedency
                            // unset.
                            if (!string.IsNullOrEmpty(property) && visibleValues.Count > 0)
                            {
                                currentConfigItem.VisibleDepedency = new KeyValuePair<string, List<string>>(property, visibleValues);
                            }
                        }
                        string preIsWorksheet = getValueFromJValue(rowObject, "isWorksheet");
                        // TryParse fails on null or non-boolean text, so anything other than a
                        // true value gives false.
                        currentConfigItem.IsWorksheet = bool.TryParse(preIsWorksheet, out bool isWorksheet) && isWorksheet;

                        listProperties.Add(currentConfigItem);
                    }
                }
            }
            return listProperties;
        }
        
        /// <summary>
        /// Get the value of the specified properties from the json doc
        /// </summary>
        /// <param name="jsonDoc">Json Document object</param>
        /// <param name="property">property name</param>
        /// <returns>bool</returns>
        public static bool CheckProperty(JObject jsonDoc, string property)
        {
            // Unlike CheckStatus, every missing, null or unparsable case here gives false, so the
            // property counts only when it is explicitly true.
            if (jsonDoc is not null)
            {
                // The key is matched ignoring case, and objects and arrays fail the JValue test.
                if (jsonDoc.GetValue(property, StringComparison.CurrentCultureIgnoreCase) is JValue showValue && showValue is not null && showValue.Value is not null)
                {
                    if (bool.TryParse(showValue.Value.ToString(), out bool showStatus))
                    {
                        return showStatus;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the structure info.
        /// </summary>
        /// <param name="jsonDoc">The json document.</param>
        /// <returns>
        /// Returns a ValueTuple of bool and string
        /// </returns>
        public static (bool, string) CheckStructureInfo(JObject jsonDoc)
        {
            if (jsonDoc == null)
            {
                return (false, "");
            }

            // A "useStructure" key that is missing or is not an object falls through to (false,
            // "").
            if (jsonDoc.GetValue("useStructure", StringComparison.CurrentCultureIgnoreCase) is JObject structureDoc)
            {
                var isEnabled = getValueFromJValue(structureDoc, "isEnabled");
                var key = getValueFromJValue(structureDoc, "property");
                // Enabled only when isEnabled reads as true in any casing: a JSON true gives
                // "True", which uppercases to "TRUE". The key falls back to "", so callers never
                // receive a null string.
                return (isEnabled != null && isEnabled.ToUpper() == "TRUE", key ?? "");
            }

            return (false, "");
        }


        /// <summary>
        /// Get the ReadProperties.
        /// </summary>
        /// <param name="docName">Json file name</param>
        /// <returns>ConfigurationItem</returns>
        public static ConfigurationItem GetReadProperties(string docName)
        {
            // GetJsonDoc returns null when no file matches, and GetReadWriteProperties passes that
            // null straight back.
            JObject jsonDoc = GetJsonDoc(docName);
            return GetReadWriteProperties(true, jsonDoc);
        }

        /// <summary>
        /// Get the ReadWriteProperties.
        /// </summary>
        /// <param name="isRead">Boolean</param>
        /// <param name="jsonDoc">Json doc object</param>
        /// <returns>ConfigurationItem</returns>
        public static ConfigurationItem GetReadWriteProperties(bool isRead, JObject jsonDoc)
        {
            if (jsonDoc is null)
            {
                return null;
            }
            // Picks the "read" or "write" sub-object, for example
            // {"read":{"show":true,"label":"Read"}}.
            string mode = isRead ? "read" : "write";
            ConfigurationItem currentConfigItem = new ConfigurationItem();
            JObject modeObject = jsonDoc.GetValue(mode, StringComparison.CurrentCultureIgnoreCase) as JObject;
            // Returning null instead of an empty item keeps a document with no such section
            // distinct from one whose section is empty.
            if (modeObject is null)
            {
                return null;
            }
            // Show and Label are assigned only when present; the other ConfigurationItem members
            // keep their initial values.
            string show = getValueFromJValue(modeObject, "show");
            if ((show != null) && bool.TryParse(show, out bool showValue))
            {
                currentConfigItem.Show = showValue;
            }
            string label = getValueFromJValue(modeObject, "label");
            // A JSON null label gives "" and is still assigned, since only a missing key gives
            // null.
            if (label is not null)
            {
                currentConfigItem.Label = label;
            }
            return currentConfigItem;
        }

        /// <summary>
        /// Lists item names in the order they appear in the "items" array and skips entries without
        /// a name. A missing file or array gives an empty list.
        /// </summary>
        public static List<string> GetOrderOfItemsProperties(string docName)
        {
            List<string> orderProperties = new List<string>();
            var jsonDoc = GetJsonDoc(docName);
            if (jsonDoc is not null)
            {
                if (jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) is JArray itemsValue)
                {
                    // Each entry must be a JSON object for the foreach cast to succeed.
                    foreach (JObject item in itemsValue)
                    {
                        string name = getValueFromJValue(item, "name");
                        if (!string.IsNullOrEmpty(name))
                        {
                            orderProperties.Add(name);
                        }
                    }
                }
            }
            return orderProperties;
        }

        /// <summary>
        /// Get the isSubscribeItems.
        /// </summary>
        /// <param name="docName">Json file name</param>
        /// <returns>Boolean</returns>
        public static bool NeedSubscribeItems(string docName)
        {
            // Convenience overload that looks the document up by name; a missing document reads as
            // false.
            return JsonHelper.NeedSubscribeItems(JsonHelper.GetJsonDoc(docName));
        }

        /// <summary>
        /// Get the isSubscribeItems.
        /// </summary>
        /// <param name="jObject">Json document object</param>
        /// <returns>Boolean</returns>
        public static bool NeedSubscribeItems(JObject jObject)
        {
            if (jObject is null)
            {
                return false;
            }
            // Uses the token's text, so a JSON true ("True") or the string "true" turns
            // subscription on. An object, an array or any other text gives false.
            object subscribeValue = jObject.GetValue("subscribeItems", StringComparison.CurrentCultureIgnoreCase);
            if (subscribeValue is null)
            {
                return false;
            }
            if (bool.TryParse(subscribeValue.ToString(), out bool subscribe))
            {
                return subscribe;
            }
            return false;
        }
        
        /// <summary>
        /// Gets the configuration needed for AutoRead.
        /// </summary>
        /// <param name="jObject">Json Document object</param>
        /// <returns>Tuple with the column name and the values</returns>
        public static Tuple<string, List<string>> GetAutoReadDictionary(JObject jObject)
        {
            // Returns null unless "autoRead" is an object with a scalar "property" and a "values"
            // array. For example, {"property":"Type","values":["A","B"]} gives ("Type",
            // ["A","B"]).
            if (jObject != null)
            {
                JObject autoReadObject = jObject.GetValue("autoRead", StringComparison.CurrentCultureIgnoreCase) as JObject;
                if (autoReadObject is not null)
                {
                    string column = getValueFromJValue(autoReadObject, "property");
                    if (column != null)
                    {
                        JArray valuesArray = autoReadObject.GetValue("values", StringComparison.CurrentCultureIgnoreCase) as JArray;
                        if (valuesArray is not null)
                        {
                            List<string> values = new List<string>();
                            // Elements must be scalars for the JValue cast, and JSON nulls inside
                            // the array are dropped.
                            foreach (JValue val in valuesArray)
                            {
                                if (val.Value != null)
                                {
                                    values.Add(val.Value.ToString());
                                }
                            }
                            return new Tuple<string, List<string>>(column, values);
                        }
                    }
                }
            }
            return null;
        }


       

        /// <summary>
        /// Gets the index of the item marked as multi items.
        /// </summary>
        /// <param name="docName">Json file name</param>
        /// <returns>Index of the item, or -1 if none</returns>
        public static int GetMultiIndex(string docName)
        {
            // ret starts at -1 and goes up by one before each check, so it holds the zero-based
            // position of the current item.
            int ret = -1;
            var jsonDoc = GetJsonDoc(docName);
            if (jsonDoc is null)
            {
                return ret;
            }

            if (jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) is not JArray itemsArray)
            {
                return ret;
            }
            if (itemsArray is not null)
            {
                // Entries must be JSON objects for the cast to succeed.
                foreach (JObject item in itemsArray)
                {
                    ret++;
                    string multiIndex = getValueFromJValue(item, "multiitems");
                    if (multiIndex is not null)
                    {
                        // Either "multi" or "true", in any casing, marks the item. With items [a,
                        // b, {"multiitems":"Multi"}] the result is 2; any other value keeps the
                        // scan going.
                        switch (multiIndex.ToLower())
                        {
                            case "multi":
                            case "true":
                                return ret;

                            default:
                                break;
                        }
                    }
                }
            }
            // Reached when no item carries a marking value.
            return -1;
        }


        /// <summary>
        /// Reads an item's "isEnable" object into a string array: [column, values], or [column,
        /// values, disableValue] when disableValue is present. Returns null when isEnable is
        /// absent, or when column or values is missing or is not a scalar. jObject must not be
        /// null.
        /// </summary>
        public static string[] getIsEnableParams(JObject jObject)
        {
            string[] isEnableParams = null;
            JObject isEnableObj = jObject.GetValue("isEnable", StringComparison.CurrentCultureIgnoreCase) as JObject;
            if (isEnableObj != null)
            {
                string column = getValueFromJValue(isEnableObj, "column");
                object value = getValueFromJValue(isEnableObj, "values");
                if (column is not null && value is not null)
                {
                    string disableValue = getValueFromJValue(isEnableObj, "disableValue");
                    isEnableParams = ((disableValue is null) ? new string[2] : new string[3]);
                    isEnableParams[0] = getValueFromJValue(isEnableObj, "column");
                    isEnableParams[1] = getValueFromJValue(isEnableObj, "values");
                    if (disableValue != null)
                    {
                        isEnableParams[2] = getValueFromJValue(isEnableObj, "disableValue");
                    }
                    int index;
                    // A numeric column is shifted up by one, so "0" becomes "1" and "3" becomes
                    // "4"; a non-numeric column name is left as it is.
                    if (int.TryParse(isEnableParams[0], out index))
                    {
                        isEnableParams[0] = (index + 1).ToString();
                    }
                }
            }
            return isEnableParams;
        }

        /// <summary>
        /// Gets the item value from the specified key and returns it as string.
        /// </summary>
        /// <param name="jObj">The JObject</param>
        /// <param name="key">The key parameter of the row</param>
        /// <returns>Returns a string</returns>
        public static string getValueFromJValue(JObject jObj, string key)
        {
            // Returns null when the key is missing or holds an object or array, "" for a JSON
            // null, and otherwise the value's ToString, so true gives "True" and 42 gives "42".
            // The key is matched ignoring case, and jObj must not be null.
            if (jObj.GetValue(key, StringComparison.CurrentCultureIgnoreCase) is JValue value)
            {
                if (value is not null)
                {
                    if (value.Value is null)
                    {
                        return "";
                    }
                    return value.Value.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Method to get the value of the object cast to a string array.
        /// </summary>
        /// <param name="jObj">JObject with the values</param>
        /// <param name="key">Key name if the doc</param>
        /// <param name="dic">Dictionary with pair content-parent (dependency) 
        /// <para>If null no populate</para>
        /// </param>
        /// <returns>Returns an array of strings</returns>
        public static List<string> getValuesFromJArray(JObject jObj, string key, Dictionary<string, string> dic)
        {
            // Never returns null; the list is empty when the key is missing or holds an ordinary
            // scalar.
            List<string> values = new List<string>();
            object objValues = jObj.GetValue(key, StringComparison.CurrentCultureIgnoreCase);
            if (objValues is not null)
            {
                if (objValues is JArray)
                {
                    JArray arValues = objValues as JArray;
                    if (arValues is not null)
                    {
                        // Scalar entries become strings and JSON nulls are skipped. Object entries
                        // add nothing to the list and serve only to fill dic.
                        foreach (JToken item in arValues)
                        {
                            if (item is JValue itemValue)
                            {
                                if (!(itemValue.Value is null))
                                {
                                    values.Add(itemValue.Value.ToString());
                                }
                            }
                            else if (item is JObject itemObj)
                            {
                                // An entry like {"content":"Speed","selectedParent":"Motor;Pump"}
                                // adds "Speed" -> "Motor;Pump" to dic, and
                                // UpdateDicItemsDependents splits such parent text on ';'. A
                                // repeated content value makes Dictionary.Add throw.
                                if (dic is not null)
                                {
                                    var content = itemObj.GetValue("content", StringComparison.CurrentCultureIgnoreCase);
                                    var parent = itemObj.GetValue("selectedParent", StringComparison.CurrentCultureIgnoreCase);
                                    if (content is not null && parent is not null)
                                    {
                                        dic.Add(content.ToString(), parent.ToString());
                                    }
                                }
                            }
                        }
                    }
                }
                else if (objValues is JValue arValue)
                {
                    var specialValue = ((JValue)objValues).Value;
                    // A scalar equal to "#SERIAL PORT#" in any casing is replaced by the port
                    // names SerialPort.GetPortNames reports at call time. Any other scalar gives
                    // an empty list.
                    if (specialValue is not null && specialValue.ToString().ToUpper() == "#SERIAL PORT#")
                    {
                        try
                        {
                            string[] serialPorts = SerialPort.GetPortNames();
                            if (serialPorts is not null)
                            {
                                values.AddRange(serialPorts.ToList());
                            }
                        }
                        catch (PlatformNotSupportedException exPSNS)
                        {
                            // On platforms without serial port support the error is logged and the
                            // list stays empty, so the caller still gets a result.
                            RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, "SERIAL PORT -- ", exPSNS);
                        }
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Gets the configuration info for Json items property
        /// </summary>
        /// <param name="jsonDoc">Json Document object</param>
        /// <returns>Dictionary with itemname - default value</returns>
        public static Dictionary<string, string> GetItemsProperties(JObject jsonDoc)
        {
            Dictionary<string, string> dicItemsProp = new Dictionary<string, string>();
            // jsonDoc must not be null. Each named item maps to its "default" value, which is null
            // when absent and "" for a JSON null. Unnamed items are skipped, and a repeated name
            // makes Dictionary.Add throw.
            JArray propertiesArray = jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) as JArray;
            if (propertiesArray is not null)
            {
                foreach (JObject item in propertiesArray)
                {
                    string name = getValueFromJValue(item, "name");
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    string defaultValue = getValueFromJValue(item, "default");
                    dicItemsProp.Add(name, defaultValue);
                }
            }
            return dicItemsProp;
        }

        public static List<TagsGridColumnDisabledValues> GetDisabledItems(JObject jsonDoc)
        {
            var disabledItems = new List<TagsGridColumnDisabledValues>();
            // jsonDoc must not be null; a missing "items" array gives an empty list.
            JArray propertiesArray = jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) as JArray;
            if (propertiesArray is not null)
            {
                // rowIndex is one-based and goes up for every item, including items that add
                // nothing, so it always matches the item's position in the array.
                int rowIndex = 1;
                foreach (JObject item in propertiesArray)
                {
                    var isEnableParams = getIsEnableParams(item);
                    if (isEnableParams is not null)
                    {
                        // Only rules with a disableValue (three entries) produce a
                        // TagsGridColumnDisabledValues. A second item with
                        // {"isEnable":{"column":"0","values":"X","disableValue":"Y"}} becomes
                        // ("X","Y","1",2), with the column already shifted by getIsEnableParams.
                        if (isEnableParams.Length > 2)
                        {
                            var dc = new TagsGridColumnDisabledValues(isEnableParams[1], isEnableParams[2], isEnableParams[0], rowIndex);
                            disabledItems.Add(dc);
                        }
                    }

                    rowIndex++;
                }
            }
            return disabledItems;
        }

        /// <summary>
        /// Gets the value of the key in the Json property.
        /// </summary>
        /// <param name="jsonDoc">Json document object</param>
        /// <param name="property">Key name</param>
        /// <returns>Value of the key</returns>
        public static object GetValueFromJObject(JObject jsonDoc, string property)
        {
            if (jsonDoc is null)
            {
                return null;
            }

            if (property is null)
            {
                return null;
            }

            // Unlike the other readers, this lookup uses the exact key casing and returns the raw
            // Value object, such as a bool, long or string, instead of a string. Objects, arrays
            // and missing keys give null.
            if (jsonDoc.GetValue(property) is JValue value)
            {
                if (value is null)
                {
                    return null;
                }

                return value.Value;
            }
            return null;
        }

        ///<summary>
        /// Returns the items of a driver that depend on the specified value.
        /// </summary>
        public static List<string> GetItemsDepedentValue(string driverName, string value)
        {
            // Returns the stored list itself, so any change the caller makes to it also changes
            // the shared map. Returns null when the driver or the value has no entry.
            if (dicItemsDependents != null && dicItemsDependents.ContainsKey(driverName) && dicItemsDependents[driverName].ContainsKey(value))
            {
                return dicItemsDependents[driverName][value];
            }
            return null;
        }

        /// <summary>
        /// Turns one driver's content-to-parents map around into parent-to-contents and stores it
        /// under name, replacing any earlier entry.
        /// </summary>
        public static void UpdateDicItemsDependents(string name, Dictionary<string, string> dicJson)
        {
            if (dicItemsDependents == null)
            {
                dicItemsDependents = new Dictionary<string, Dictionary<string, List<string>>>();
            }

            Dictionary<string, List<string>> dicDependent = new Dictionary<string, List<string>>();
            foreach (var item in dicJson)
            {
                // Parents are separated by semicolons, so {"A":"P;Q","B":"P"} becomes
                // {"P":["A","B"],"Q":["A"]}. An empty segment, as in "P;", is also stored, under
                // the key "".
                foreach (var parentitem in item.Value.Split(';'))
                {
                    List<string> listDependents = null;
                    if (dicDependent.ContainsKey(parentitem))
                    {
                        listDependents = dicDependent[parentitem];
                    }
                    else
                    {
                        listDependents = new List<string>();
                    }
                    listDependents.Add(item.Key);
                    dicDependent[parentitem] = listDependents;
                }
            }

            // Remove followed by Add replaces the driver's old map; Add alone would throw for a
            // name that is already present.
            if (dicItemsDependents.ContainsKey(name))
            {
                dicItemsDependents.Remove(name);
            }
            dicItemsDependents.Add(name, dicDependent);
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public static event PropertyChangedEventHandler PropertyChanged;

        ///<summary>
        /// Raises the <see cref="E:PropertyChanged" /> event.
        /// <param name="propertyName">Name of the property.</param>
        /// </summary>
        private static void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Copying the delegate to a local before the null test means an unsubscribe on another
            // thread between the test and the call can't leave a null to invoke.
            var handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            // The sender is null because the event is static and there is no instance to pass.
            handler(null, new PropertyChangedEventArgs(propertyName));
        }

        public static List<string> GetAllDriversJson()
        {
            try
            {
                // Returns the full paths of all JSON files in the driver folder. Any failure, such
                // as a missing folder, gives an empty list instead of an exception.
                return Directory.GetFiles(Paths.DriverConfigPath, "*.json").ToList<string>();
            }
            catch
            {
                return new List<string>();
            }
        }
        #endregion

        #endregion
    }
}
