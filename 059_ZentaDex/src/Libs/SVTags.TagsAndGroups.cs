/*
 * Gives scripts one static entry point for tag work: dynamic tag vectors, tag properties, copying
 * data types, reading values, filtering tag names, simulation, tag creation and deletion, tag
 * groups, alarm and history settings, notifications, and bit arithmetic on integer words. Most
 * public methods first check ViewerTagManager.IsRunning. When it is set they hand the call to
 * ViewerTagManager; otherwise they use TagManager or one of the editor util classes (HistoryUtil,
 * AlarmsUtil, EventsUtil, TagsGroupUtil). The class keeps no state of its own, so calls may come
 * in any order. Filtering is the one real algorithm here. Filter walks each document's manager
 * tree through FilterTags, which recurses into vectors and nested managers and tests each node
 * with CompareValues, and Filter then merges the names into one sorted list without duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using ZentaDex;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using Kernel.Helpers;
using System.Text.RegularExpressions;
using Kernel.Tag;
using Kernel.History;
using System.IO;
using AlarmsEditor.Util;
using HistoryEditor.Utils;
using EventsEditor.Utils;
using TagsGroupEditor.Util;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Library containing functions related to SCADAVision tags manipulation.
    /// </summary>
    [BriteDex]
    public abstract class SVTags
    {
        #region DynamicTags

        /// <summary>
        /// Wraps the single property/value pair in a new one-entry dictionary and passes it to the
        /// dictionary overload, so pausing and saving both keep their default of true.
        /// </summary>
        [DrasaLin("int AddDynamicTag(string tagName, string property, object value)", 
                              "ZentaDex_PHITag_AddDynamicTag1")]
        public static int AddDynamicTag(string tagName, string property, object value)
        {
            var properties = new Dictionary<string, object>();
            properties.Add(property, value);
            return AddDynamicTag(tagName, properties);
        }

        /// <summary>
        /// Returns -1 when any value cannot be converted. Otherwise it returns whatever
        /// AddDynamicTag gives back. Each value is turned into its string form and then into a
        /// ScriptVar before the tag is added.
        /// </summary>
        public static int AddDynamicTagUserFunction(string tagName, Dictionary<string,object> properties)
        {
            Dictionary<string, object> newProperties = new Dictionary<string, object>();

            // Stays -1 if the conversion fails or AddDynamicTag itself throws. Otherwise it holds
            // that call's result.
            int result = -1;
            bool converted = false;

            try
            {
                // The source is a dictionary, so keys cannot repeat. A null entry value makes
                // ToString throw NullReferenceException, which the catch below logs, and no tag is
                // added even if the other entries were fine.
                if (properties != null)
                    foreach (var property in properties)
                        newProperties.Add(property.Key, (ScriptVar)property.Value.ToString());
                converted = true;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Service, ex);
            }
            finally
            {
                // Runs even when the conversion failed, but the tag is added only when every entry
                // was converted. A null properties gives a tag with no
                // properties.
                if (converted)
                    result = AddDynamicTag(tagName, newProperties) ;
                newProperties.Clear();
                newProperties = null;
            }

            return result;
        }

        /// <summary>
        /// Forwards unchanged to AddTagToDynamicVector. Both flags default to true when a script
        /// passes only the name and properties.
        /// </summary>
        [DrasaLin("int AddDynamicTag(string tagName, Dictionary<string, object> properties)", 
                             "ZentaDex_PHITag_AddDynamicTag2")]
        public static int AddDynamicTag(string tagName, Dictionary<string, object> properties, bool canPauseUnpause = true,
                                        bool canSaveManager = true)
        {
            return AddTagToDynamicVector(tagName, properties, canPauseUnpause, canSaveManager);
        }

        /// <summary>
        /// Passes an empty dictionary rather than null, so the tag is added with no properties set.
        /// </summary>
        [DrasaLin("int AddDynamicTag(string tagName)",
                             "ZentaDex_PHITag_AddDynamicTag3")]
        public static int AddDynamicTag(string tagName, bool canPauseUnpause = true, bool canSaveManager = true)
        {
            var properties = new Dictionary<string, object>();

            return AddTagToDynamicVector(tagName, properties, canPauseUnpause, canSaveManager);
        }

        /// <summary>
        /// The viewer branch returns early so that only one of the two managers is asked to clear
        /// the vector.
        /// </summary>
        [DrasaLin("void ClearDynamicTag(string tagName)",
                              "ZentaDex_PHITag_ClearDynamicTag")]
        public static void ClearDynamicTag(string tagName)
        {
            if (ViewerTagManager.IsRunning)
            {
                ViewerTagManager.ClearDynamicVector(tagName, false);
                return;
            }            

            TagManager.ClearDynamicVector(tagName, false, true);
        }

        /// <summary>
        /// The index is passed through unchanged. Its range and what happens when it is out of
        /// range are decided by whichever manager handles the call.
        /// </summary>
        [DrasaLin("void RemoveDynamicTag(string tagName, int index)", 
                              "ZentaDex_PHITag_RemoveDynamicTag2")]
        public static void RemoveDynamicTag(string tagName, int index)
        {
            if (ViewerTagManager.IsRunning)
            {
                ViewerTagManager.RemoveTagFromDynamicVector(tagName, index, false);
                return;
            }

            TagManager.RemoveTagFromDynamicVector(tagName, index);            
        }

        /// <summary>
        /// Returns the length reported by the active manager, with no adjustment here.
        /// </summary>
        [DrasaLin("int DynamicLength(string tagName)",
                                "ZentaDex_PHITag_DynamicLength")]
        public static int DynamicLength(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.DynamicLength(tagName);

            return TagManager.DynamicLength(tagName);
        }

        #endregion

        #region ChangeTagProperty

        /// <summary>
        /// Unlike ChangeTagProperty, any exception from the manager is caught and logged as an
        /// error, so a failing change does not stop the calling script.
        /// </summary>
        [DrasaLin("void ChangeTagPropertyUserFunction(Dictionary<string, object> properties)",
                              "ZentaDex_PHITag_ChangeTagPropertyUserFunction2")]
        public static void ChangeTagPropertyUserFunction(Dictionary<string,object> properties)
        {
            try
            {
                if (ViewerTagManager.IsRunning)
                    ViewerTagManager.ChangeTagProperty(properties);                
                else
                    TagManager.ChangeTagProperty(properties);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Service, ex);
            }            
        }

        /// <summary>
        /// The value reaches the manager only as its string form. Exceptions are not caught here
        /// and go back to the script.
        /// </summary>
        [DrasaLin("void ChangeTagProperty(string propertyName, object value)", 
                              "ZentaDex_PHITag_ChangeTagProperty2")]
        public static void ChangeTagProperty(string propertyName, ScriptVar value)
        {
            if (ViewerTagManager.IsRunning)
                ViewerTagManager.ChangeTagProperty(propertyName, value.ToString());   
            else
                TagManager.ChangeTagProperty(propertyName, value.ToString());             
        }

        #endregion

        #region CopyTagsType

        /// <summary>
        /// The viewer is called with false for copying all properties, while the server uses the
        /// two-argument TagManager overload. The numeric result is only logged and is never
        /// returned to the script.
        /// </summary>
        [DrasaLin("void CopyDataTypes(string tagToCopy, string tagToPaste)",
                                "ZentaDex_PHITag_Copy")]
        public static void CopyDataTypes(string tagToCopy, string tagToPaste)
        {

            int importStructureResult = 0;

            if (ViewerTagManager.IsRunning)
                importStructureResult = ViewerTagManager.CopyDataTypes(tagToCopy, tagToPaste, false);
            else
                importStructureResult = TagManager.CopyDataTypes(tagToCopy, tagToPaste);

            // Result 1 logs the SVTags_CopyTypeError2 message and result 2 logs
            // SVTags_CopyTypeError, both formatted with source and target names. Result 0 and any
            // other code log nothing.
            if (importStructureResult == 1)
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System,
                                    string.Format(StringTable.SVTags_CopyTypeError2, tagToCopy, tagToPaste));
            else if (importStructureResult == 2)
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System,
                                    string.Format(StringTable.SVTags_CopyTypeError, tagToCopy, tagToPaste));
            
        }

        /// <summary>
        /// Same as the two-argument overload, but the script's CopyAllProperties flag reaches both
        /// managers. Result codes are mapped to log messages the same way.
        /// </summary>
        [DrasaLin("void CopyDataTypes(string tagToCopy, string tagToPaste, bool CopyAllProperties)",
                                    "ZentaDex_PHITag_Copy2")]
        public static void CopyDataTypes(string tagToCopy, string tagToPaste, bool CopyAllProperties)
        {
            int importStructureResult = 0;

            if (ViewerTagManager.IsRunning)
                importStructureResult = ViewerTagManager.CopyDataTypes(tagToCopy, tagToPaste, CopyAllProperties);
            else            
                importStructureResult = TagManager.CopyDataTypes(tagToCopy, tagToPaste, CopyAllProperties);
            

            if (importStructureResult == 1)
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System,
                                    string.Format(StringTable.SVTags_CopyTypeError2, tagToCopy, tagToPaste));
            else if (importStructureResult == 2)
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System,
                                    string.Format(StringTable.SVTags_CopyTypeError, tagToCopy, tagToPaste));
        }

        #endregion


        /// <summary>
        /// Shared by all AddDynamicTag overloads. tagName is typed object but cast to string on
        /// both paths, so every caller must pass a string or the cast throws InvalidCastException.
        /// </summary>
        private static int AddTagToDynamicVector(object tagName, Dictionary<string, object> properties, 
                                                 bool canPauseUnpause = true, bool canSaveManager = true)
        {
            
            if (ViewerTagManager.IsRunning)
            {
                int result = ViewerTagManager.AddTagToDynamicVector((string)tagName, properties, canPauseUnpause, canSaveManager);
                // A viewer result of -2 adds a connection-error log entry. The -2 is still
                // returned to the caller unchanged.
                if (result == -2)
                    Logger.Log(MessageSeverity.Error, StringTable.ZentaDex_PHIDBConnection_QueryConnectionError);
                return result;
            }
                        
            return TagManager.AddTagToDynamicVector((string)tagName, properties, false, false, canPauseUnpause, canSaveManager, true);
        }

        /// <summary>
        /// Returns the current value of the named tag, or null when nothing usable is found.
        /// </summary>
        [DrasaLin("object GetValue(string tagName)", "ZentaDex_PHITag_GetValue")]
        public static object GetValue(string tagName)
        {
            object tagObj = null;


            // Se for ServerRuntime
            if (!ViewerTagManager.IsRunning)
            {
                // On the server the runtime tag is looked up first. If it implements ITag, its
                // inner value is returned directly and the property lookup below is never reached.
                ITag tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;

                if (tag != null)
                    return tag.Value.Value;

                tagObj = ViewerTagManager.GetTagProperty(tagName);
            }
            else // Se for ViewerRuntime
            {
                // Only an '@' at the start is dropped, e.g. "@Level" is read as "Level".
                if (tagName.StartsWith("@")) // Se for uma variavel dentro de log, remove o simbolo @
                    tagObj = ViewerTagManager.GetTagProperty(tagName.Substring(1));
                else
                    tagObj = ViewerTagManager.GetTagProperty(tagName);
            }

            // Se nao achou a tag, Erro!
            if (tagObj == null) return null;

            // Only a TagProperty result yields a value. Any other object type found under that
            // name gives null, the same as a missing tag.
            if (tagObj is TagProperty) return ((TagProperty)tagObj).Value;

            return null;
        }

        /// <summary>
        /// An empty docName means every document is searched, and excludeMembers defaults to false,
        /// so vectors and nested managers are expanded into their members.
        /// </summary>
        [DrasaLin("List<string> Filter(Dictionary<string, List<string>> filters, bool satisfies)",
                               "ZentaDex_PHITag_Filter")]
        public static List<string> Filter(Dictionary<string, List<string>> filters, bool satisfies)
        {
            return Filter(string.Empty, filters, satisfies, false);
        }

        [DrasaLin("List<string> Filter(string docName, Dictionary<string, List<string>> filters, bool satisfies)",
                               "ZentaDex_PHITag_Filter1")]
        public static List<string> Filter(string docName, Dictionary<string, List<string>> filters, bool satisfies)
        {
            return Filter(docName, filters, satisfies, false);
        }

        [DrasaLin("List<string> Filter(Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)",
                               "ZentaDex_PHITag_Filter2")]
        public static List<string> Filter(Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)
        {
            return Filter(string.Empty, filters, satisfies, excludeMembers);
        }

        [DrasaLin("List<string> Filter(string docName, Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)",
                               "ZentaDex_PHITag_Filter3")]
        public static List<string> Filter(string docName, Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)
        {
            // In the viewer the whole request is delegated, and ValidateFilters is not run here.
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.Filter(docName, filters, satisfies, excludeMembers);

            // Validation only logs unknown keys and does not stop the search. An unknown key still
            // falls into the default case in FilterTags, which rejects every node, so the result
            // is then an empty list.
            ValidateFilters(filters);

            // One list is shared across all managers through the ref parameter. Names are stored
            // without their path, so the same short name can come from two documents; the final
            // Distinct removes such repeats before the alphabetical OrderBy.
            List<string> tags = new List<string>();

            // docName is compared with != against each manager's Name, so the match is
            // case-sensitive and must be exact.
            foreach (var m in TagManager.Managers)
            {
                if (!string.IsNullOrEmpty(docName) && m.Value.Name != docName)
                    continue;

                FilterTags(filters, satisfies, m.Value, ref tags, excludeMembers);
            }

            //Ordenacao alfabetica
            return tags.Distinct().OrderBy(oTag => oTag).ToList();
        }

        /// <summary>
        /// Builds the text "'NAME', 'VALUE', 'TYPE', 'DESCRIPTION'" for the error message, then
        /// logs one error for each filter key outside that set.
        /// </summary>
        private static void ValidateFilters(Dictionary<string, List<string>> filters)
        {
            List<string> validParams = new List<string> { "NAME", "VALUE", "TYPE", "DESCRIPTION" };

            string validParamsString = string.Empty;

            foreach (string param in validParams)
            {
                if (!string.IsNullOrEmpty(validParamsString))
                    validParamsString += ", ";

                validParamsString += "'" + param + "'";
            }

            foreach (var filterPair in filters)
            {
                // Keys are upper-cased before the check, so "name" or "Value" are accepted the
                // same way FilterTags accepts them.
                string param = filterPair.Key.ToUpper();

                if (!validParams.Contains(param))
                {
                    string message = string.Format(StringTable.SVTagsFilter_InvalidParam, filterPair.Key, validParamsString);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, message);
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any one filter in the list matches the value, and false for a
        /// null value or an empty list. All comparisons are done on upper-cased text, so case is
        /// ignored.
        /// </summary>
        private static bool CompareValues(object value, List<string> filters, bool excludeMembers)
        {
            bool selected = false;
            if(value != null)
            {
                // Filters are tried in order and the first hit ends the loop. When the quick
                // checks fail, the filter is turned into a regex: Regex.Escape also escapes '*'
                // and '|', and those are then restored as "(\S*)" and alternation. For example,
                // "t*1" becomes "T(\S*)1", which matches "TANK1" but cannot span whitespace.
                foreach (string filter in filters)
                {
                    // Quick accepts are a lone "*", an exact match, or, when excludeMembers is
                    // false, the filter appearing anywhere inside the value. With excludeMembers
                    // false an empty filter string therefore matches any value, because every
                    // string contains "".
                    if (filter == "*" || ((string)value).ToUpper() == filter.ToUpper() ||
                        (!excludeMembers && ((string)value).ToUpper().Contains(filter.ToUpper())))
                    {
                        selected = true;
                        break;
                    }

                    //REGEX para retornar valores de acordo com o filtro.
                    if (Regex.IsMatch(((string)value).ToUpper(), Regex.Escape(filter.ToUpper()).Replace("\\*","(\\S*)").Replace("\\|","|")))
                    {
                        //Apenas verifica se o texto é igual ao regex, porém verifica também se começa e/ou termina com o que está anterior/posterior ao *
                        // Each alternative separated by "|" is checked on its own.
                        // For "A*B" against "AXB", the split gives "A" first and "B" last, so
                        // the value must start with "A" and end with "B". A filter with no '*'
                        // splits into itself alone, so both checks ask for the whole filter as
                        // prefix and suffix.
                        if (filter.Split('|').Any(alt => (alt.StartsWith("*") || ((string)value).ToUpper().StartsWith(alt.Split("*").First().ToUpper()))
                            && (alt.EndsWith("*") || ((string)value).ToUpper().EndsWith(alt.Split("*").Last().ToUpper()))))
                        {
                            // Reached only when the unanchored regex found the pattern and at
                            // least one alternative passed the start and end checks. For example,
                            // "T*1" against "XTANK1" finds "TANK1" inside it, but fails the prefix
                            // check, so it is not selected.
                            selected = true;
                            break;
                        }

                    }
                }
            }

            // Stays false when the value was null, the list was empty, or no filter passed.
            return selected;
        }

        /// <summary>
        /// Tests one node of a manager tree and adds matching names to tags. An ITag is tested
        /// directly; an AbstractVector or TagManager is either tested as a single entry or
        /// descended into, depending on excludeMembers and its position. Objects of any other type,
        /// including null, are ignored.
        /// </summary>
        private static void FilterTags(Dictionary<string, List<string>> filters, bool satisfies, object manager, ref List<string> tags, bool excludeMembers)
        {
            // Because tags is passed by ref, a list created here for a null argument reaches the
            // caller.
            if (tags == null)
                tags = new List<string>();
            
            if (manager is ITag)
            {
                // Only the part after the last '/' is kept, so "Area/Tank1" is tested and stored
                // as "Tank1". A name with no '/' is kept whole.
                string tagName = ((ITag)manager).Name.ValueString.Split('/').Last();
                bool selected = true;

                // All filter keys must pass, so the keys are combined with AND. The loop stops at
                // the first key that rejects the tag.
                foreach (var filter in filters)
                {
                    if (!selected)
                        break;

                    switch (filter.Key.ToUpper())
                    {
                        case "NAME":
                            {
                                if (!CompareValues(tagName, filter.Value, satisfies))
                                    selected = false;
                                break;
                            }
                        case "VALUE":
                            {
                                if (!CompareValues(((ITag)manager).Value.ValueString, filter.Value, satisfies))
                                    selected = false;
                                break;
                            }
                        case "TYPE":
                            {
                                if (!CompareValues(((ITag)manager).StringType, filter.Value, satisfies))
                                    selected = false;
                                break;
                            }
                        case "DESCRIPTION":
                            {
                                if (!CompareValues(((ITag)manager).Description.ValueString, filter.Value, satisfies))
                                    selected = false;
                                break;
                            }
                        default:
                            {
                                // A key outside the four known ones rejects the tag, regardless of
                                // its values.
                                selected = false;
                                break;
                            }
                    }
                }

                // The short name is added even if it is already in the list. Duplicates are
                // removed later in Filter.
                if (selected)
                    tags.Add(tagName);

                return;
            }
            
            // Vectors are either reported as one entry or broken into their members, depending on
            // excludeMembers.
            if (manager is AbstractVector)
            {
                // Treated as one entry, a vector can only be tested on NAME and TYPE. A VALUE or
                // DESCRIPTION key falls into the default case and rejects it.
                if (excludeMembers)
                {
                    bool selected = true;

                    foreach (var filter in filters)
                    {
                        if (!selected)
                            break;

                        switch (filter.Key.ToUpper())
                        {
                            case "NAME":
                                {
                                    if (!CompareValues(((AbstractVector)manager).AtomicName, filter.Value, satisfies))
                                        selected = false;
                                    break;
                                }
                            
                            case "TYPE":
                                {
                                    if (!CompareValues(((AbstractVector)manager).StringType, filter.Value, satisfies))
                                        selected = false;
                                    break;
                                }
                            
                            default:
                                {
                                    selected = false;
                                    break;
                                }
                        }
                    }

                    if (selected)
                        tags.Add(((AbstractVector)manager).AtomicName);

                    return;
                }
                else
                {
                    ((AbstractVector)manager).Reset();
                    // Reset comes first so that enumeration starts at the first member even if the
                    // vector was walked before. Each member is filtered recursively, so nested
                    // vectors are expanded the same way.
                    while (((AbstractVector)manager).MoveNext())
                    {
                        ITypeString value = ((AbstractVector)manager).Current;
                        FilterTags(filters, satisfies, value, ref tags, excludeMembers);
                    }
                    return;
                }
            }

            // A manager with a parent is treated as one entry when excludeMembers is set. A root
            // manager, which has no parent, is always descended into, so its own name is never
            // added.
            if (manager is TagManager)
            {
                if (((TagManager)manager).GetParent() != null && excludeMembers)
                {
                    bool selected = true;

                    foreach (var filter in filters)
                    {
                        if (!selected)
                            break;

                        switch (filter.Key.ToUpper())
                        {
                            case "NAME":
                                {
                                    if (!CompareValues(((TagManager)manager).AtomicName, filter.Value, satisfies))
                                        selected = false;
                                    break;
                                }
                            case "TYPE":
                                {
                                    if (!CompareValues(((TagManager)manager).StringType, filter.Value, satisfies))
                                        selected = false;
                                    break;
                                }
                            default:
                                {
                                    selected = false;
                                    break;
                                }
                        }
                    }

                    if (selected)
                        tags.Add(((TagManager)manager).AtomicName);

                    return;

                }
                else
                {
                    // Members are cast with 'as'. Any member that is not an ITypeString becomes
                    // null and matches none of the branches above, so it is skipped.
                    foreach (object value in ((TagManager)manager).Tags)
                        FilterTags(filters, satisfies, value as ITypeString, ref tags, excludeMembers);
                }

                return;
            }
        }

        /// <summary>
        /// Starts simulation by passing true to the shared start/stop call of the active manager.
        /// </summary>
        [DrasaLin("void StartTagSimulation(string tagName)", 
                               "ZentaDex_PHITag_StartTagSimulation")]
        public static void StartTagSimulation(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                ViewerTagManager.StartStopTagSimulation(tagName, true);
            else
                TagManager.StartStopTagSimulation(tagName, true);
        }

        /// <summary>
        /// Stops simulation by passing false to the same start/stop call that StartTagSimulation
        /// uses.
        /// </summary>
        [DrasaLin("void StopTagSimulation(string tagName)", 
                               "ZentaDex_PHITag_StopTagSimulation")]
        public static void StopTagSimulation(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                ViewerTagManager.StartStopTagSimulation(tagName, false);
            else
                TagManager.StartStopTagSimulation(tagName, false);
        }

        /// <summary>
        /// Delegates to the active manager. Whether a tag with no communication counts as an error
        /// is left to that manager.
        /// </summary>
        [DrasaLin("void RemoveTagCommunication(string tagName)", 
                               "ZentaDex_PHITag_RemoveTagCommunication")]
        public static void RemoveTagCommunication(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                ViewerTagManager.RemoveTagCommunication(tagName);
            else
                TagManager.RemoveTagCommunication(tagName);
        }

        /// <summary>
        /// The server path passes an extra true to TagManager.Create. The viewer path uses only the
        /// document name.
        /// </summary>
        [DrasaLin("bool Create(string docName)", "ZentaDex_PHITag_Create")]
        public static bool Create(string docName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.Create(docName);

            return TagManager.Create(docName, true);
        }

        [DrasaLin("bool CreateTag(string docName, string tagName, string type)",
                               "ZentaDex_PHITag_CreateTag")]
        public static bool CreateTag(string docName, string tagName, string type)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.CreateTag(docName, tagName, type);
            
            return TagManager.CreateTag(docName, tagName, type);
        }

        /// <summary>
        /// The three dimensions are forwarded unchanged. Their limits, and what a zero or negative
        /// size does, are decided by the manager.
        /// </summary>
        [DrasaLin("bool CreateArray(string docName, string tagName, string type, int dim1, int dim2, int dim3)",
                               "ZentaDex_PHITag_CreateArray")]
        public static bool CreateArray(string docName, string tagName, string type, int dim1, int dim2, int dim3)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.CreateArray(docName, tagName, type, dim1, dim2, dim3);

            return TagManager.CreateArray(docName, tagName, type, dim1, dim2, dim3);
        }

        [DrasaLin("bool CreateDynamicTag(string docName, string tagName, string type)",
                               "ZentaDex_PHITag_CreateDynamicTag")]
        public static bool CreateDynamicTag(string docName, string tagName, string type)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.CreateDynamicTag(docName, tagName, type);
            
            return TagManager.CreateDynamicTag(docName, tagName, type);
        }

        /// <summary>
        /// Returns the active manager's result unchanged.
        /// </summary>
        [DrasaLin("bool DeleteTag(string tagName)", "ZentaDex_PHITag_DeleteTag")]
        public static bool DeleteTag(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.DeleteTag(tagName);

            return TagManager.DeleteTag(tagName);
        }

        /// <summary>
        /// On the server, history information comes from HistoryUtil rather than from TagManager.
        /// </summary>
        [DrasaLin("List<string> GetHistoryInfo(string tagName)", "ZentaDex_PHITag_GetHistoryInfo")]
        public static List<string> GetHistoryInfo(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.GetHistoryInfo(tagName);

            return HistoryUtil.GetHistoryInfo(tagName);
        }

        /// <summary>
        /// On the server, alarm history information comes from AlarmsUtil.
        /// </summary>
        [DrasaLin("List<string> GetAlarmHistoryInfo(string tagName)", "ZentaDex_PHITag_GetAlarmHistoryInfo")]
        public static List<string> GetAlarmHistoryInfo(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.GetAlarmHistoryInfo(tagName);

            return AlarmsUtil.GetAlarmHistoryInfo(tagName);
        }

        [DrasaLin("List<string> GetCommunicationInfo(string tagName)", "ZentaDex_PHITag_GetCommunicationInfo")]
        public static List<string> GetCommunicationInfo(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.GetCommunicationInfo(tagName);

            return TagManager.GetCommunicationInfo(tagName);
        }

        [DrasaLin("List<string> GetAlarmInfo(string tagName)", "ZentaDex_PHITag_GetAlarmInfo")]
        public static List<string> GetAlarmInfo(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.GetAlarmInfo(tagName);

            return TagManager.GetAlarmInfo(tagName);
        }

        /// <summary>
        /// On the server, trigger information comes from EventsUtil.
        /// </summary>
        [DrasaLin("List<string> GetTriggersInfo(string tagName)", "ZentaDex_PHITag_GetTriggersInfo")]
        public static List<string> GetTriggersInfo(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.GetTriggersInfo(tagName);

            return EventsUtil.GetTriggersInfo(tagName);            
        }

        [DrasaLin("List<string> GetSimulationInfo(string tagName)", "ZentaDex_PHITag_GetSimulationInfo")]
        public static List<string> GetSimulationInfo(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.GetSimulationInfo(tagName);

            return TagManager.GetSimulationInfo(tagName);
        }

        /// <summary>
        /// Unlike Filter, no filtering or sorting is done here; the manager's list is returned as
        /// it comes.
        /// </summary>
        [DrasaLin("List<string> GetListOfTags(string docName)", "ZentaDex_PHITag_GetListOfTags")]
        public static List<string> GetListOfTags(string docName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.GetListOfTags(docName);

            return TagManager.GetListOfTags(docName);
        }

        #region TagGroups

        /// <summary>
        /// Returns the active backend's result. Duplicate or empty group names are handled there.
        /// </summary>
        [DrasaLin("bool CreatesTagGroup(string groupName)", "ZentaDex_CreateTagsGroup")]
        public static bool CreateTagsGroup(string groupName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.CreateTagsGroup(groupName);

            return TagsGroupUtil.CreateTagsGroup(groupName);
        }

        [DrasaLin("bool DeleteTagsGroup(string groupName)", "ZentaDex_DeleteTagsGroup")]
        public static bool DeleteTagsGroup(string groupName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.DeleteTagsGroup(groupName);

            return TagsGroupUtil.DeleteTagsGroup(groupName);
        }
        
        /// <summary>
        /// The two backends get different flag values: false for TagsGroupUtil on the server and
        /// true for the viewer.
        /// </summary>
        [DrasaLin("List<string> GetTagsFromGroup(string groupName)", "ZentaDex_GetTagsFromGroup")]
        public static List<string> GetTagsFromGroup(string groupName)
        {

            if (ViewerTagManager.IsRunning == false)
                return TagsGroupUtil.GetTagsFromGroup(groupName, false);

            return ViewerTagManager.GetTagsFromGroup(groupName, true);            
        }

        /// <summary>
        /// Wraps the single name in a one-element list and reuses the list overload, so both forms
        /// follow the same path.
        /// </summary>
        [DrasaLin("bool AddTagsToGroup(string groupName, string tagName)", "ZentaDex_AddTagsToGroup")]
        public static bool AddTagsToGroup(string groupName, string tagName)
        {
            List<string> tagsList = new List<string> { tagName };
            return AddTagsToGroup(groupName, tagsList);
        }

        [DrasaLin("bool AddTagsToGroup(string groupName, List<string> tagsName)", "ZentaDex_AddTagsToGroup1")]
        public static bool AddTagsToGroup(string groupName, List<string> tagsName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.AddTagsToGroup(groupName, tagsName);

            return TagsGroupUtil.AddTagsToGroup(groupName, tagsName);
        }


        /// <summary>
        /// Wraps the single name in a one-element list and reuses the list overload.
        /// </summary>
        [DrasaLin("bool RemoveTagsFromGroup(string groupName, string tagName)", "ZentaDex_RemoveTagsFromGroup")]
        public static bool RemoveTagsFromGroup(string groupName, string tagName)
        {
            List<string> tagsList = new List<string> { tagName };
            return RemoveTagsFromGroup(groupName, tagsList);
        }

        [DrasaLin("bool RemoveTagsFromGroup(string groupName, List<string> tagsName)", "ZentaDex_RemoveTagsFromGroup1")]
        public static bool RemoveTagsFromGroup(string groupName, List<string> tagsName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.RemoveTagsFromGroup(groupName, tagsName);

            return TagsGroupUtil.RemoveTagsFromGroup(groupName, tagsName);
        }
        #endregion

        #region ReportRelated
        /// <summary>
        /// The argument is a document name and is passed unchanged to the active backend.
        /// </summary>
        [DrasaLin("List<string> GetAlarmConfig(string tagName)", "ZentaDex_SVTag_GetAlarmConfig")]
        public static List<string>GetAlarmConfig(string docName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.GetAlarmConfig(docName);

            return AlarmsUtil.GetAlarmConfig(docName);
        }

        /// <summary>
        /// The viewer call gets an extra -1 argument that the server path does not take.
        /// </summary>
        [DrasaLin("bool SetAlarmConfig(string docName, int saveType, string connItem)", "ZentaDex_SVTag_SetAlarmConfig")]
        public static bool SetAlarmConfig(string docName, int saveType, string connItem)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.SetAlarmConfig(docName, saveType, connItem, -1);

            return AlarmsUtil.SetAlarmConfig(docName, saveType, connItem);         
        }

        /// <summary>
        /// The server path calls AlarmsUtil with an extra true argument.
        /// </summary>
        [DrasaLin("List<string> GetSaveHist(string tagName)", "ZentaDex_SVTag_GetSaveHist")]
        public static List<string> GetSaveHist(string tagName)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.GetSaveHist(tagName);

            return AlarmsUtil.GetSaveHist(tagName, true);
        }

        /// <summary>
        /// The server looks up the runtime tag by name and passes it with 'as ITag', so AlarmsUtil
        /// receives null when the name does not resolve to an ITag.
        /// </summary>
        [DrasaLin("bool SetSaveHist(string tagName, bool saveAlarmHist, int daysToKeep)",
                                "ZentaDex_SVTag_SetSaveHist")]
        public static bool SetSaveHist(string tagName, bool saveAlarmHist, int daysToKeep)
        {
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.SetSaveHist(tagName, saveAlarmHist, daysToKeep);

            return AlarmsUtil.SetSaveHist(tagName, saveAlarmHist, daysToKeep, TagManager.GetRuntimeTagFromTagName(tagName) as ITag);
        }

        /// <summary>
        /// Returns every notification of the group as one dictionary per notification, built on the
        /// server by TagsGroupUtil.
        /// </summary>
        [DrasaLin("List<Dictionary<string, string>> GetNotificationInfo(string tagGroupName)",
                                "ZentaDex_SVTag_GetNotificationInfo")]
        public static List<Dictionary<string, string>> GetNotificationInfo(string groupName)
        {

            if (ViewerTagManager.IsRunning == false)
                return TagsGroupUtil.GetNotificationInfoAsDictionaryList(groupName);

            return ViewerTagManager.GetNotificationInfo(groupName);

        }

        /// <summary>
        /// Returns the single notification found by group name and alias from the active backend.
        /// </summary>
        [DrasaLin("Dictionary<string, string> GetNotificationInfo(string tagGroupName, string notificationAlias)",
                                "ZentaDex_SVTag_GetNotificationInfo1")]
        public static Dictionary<string, string> GetNotificationInfo(string groupName, string notificationAlias)
        {
            if (ViewerTagManager.IsRunning == false)
                return TagsGroupUtil.GetNotificationInfoAsDictionary(groupName, notificationAlias);

            return ViewerTagManager.GetNotificationInfo(groupName, notificationAlias);
        }

        /// <summary>
        /// The int result comes straight from the backend. This method adds no meaning of its own
        /// to the code.
        /// </summary>
        [DrasaLin("int CreateNotification(string groupName, string alias, Dictionary<string, string> properties)",
                                "ZentaDex_SVTag_CreateNotification")]
        public static int CreateNotification(string groupName, string alias, Dictionary<string, string> properties)
        {

            if (ViewerTagManager.IsRunning == false)
                return TagsGroupUtil.CreateNotification(groupName, alias, properties);

            return ViewerTagManager.CreateNotification(groupName, alias, properties);
        }

        /// <summary>
        /// The int result comes straight from the backend, as with CreateNotification.
        /// </summary>
        [DrasaLin("int DeleteNotification(string groupName, string alias)",
                                "ZentaDex_SVTag_DeleteNotification")]
        public static int DeleteNotification(string groupName, string alias)
        {
            if (ViewerTagManager.IsRunning == false)
                return TagsGroupUtil.DeleteNotification(groupName, alias);

            return ViewerTagManager.DeleteNotification(groupName, alias);
        }

        #endregion

        #region Bit Operations

        /// <summary>
        /// Retorna o bit no bitPosition.
        /// </summary>
        /// <param name="operand">Palavra da qual o bit deve ser extraido.</param>
        /// <param name="bitPosition">Posição do bit (0-31).</param>
        [DrasaLin("bool GetBit(uint operand, int bitPosition)", "ZentaDex_SVTags_GetBit1")]
        public static bool GetBit(uint operand, int bitPosition)
        {
            // For example, operand 6 (binary 110) with position 1 gives 6 & 2 = 2, so the result
            // is true. C# masks a 32-bit shift count to its low five bits, so position 33 tests
            // bit 1. Here the uint and int operands are widened to long, and bit 31 is still
            // tested as expected.
            return ((operand & (1 << bitPosition)) != 0);
        }

        /// <summary>
        /// Retorna o bit no bitPosition.
        /// </summary>
        /// <param name="operand">Palavra da qual o bit deve ser extraido.</param>
        /// <param name="bitPosition">Posição do bit (0-31).</param>
        [DrasaLin("bool GetBit(int operand, int bitPosition)", "ZentaDex_SVTags_GetBit2")]
        public static bool GetBit(int operand, int bitPosition)
        {
            // A negative operand has bit 31 set, so GetBit(-1, 31) returns true. The shift count
            // is masked to five bits, as in the uint overload.
            return ((operand & (1 << bitPosition)) != 0);
        }

        /// <summary>
        /// Seta o bit no bitPosition.
        /// </summary>
        /// <param name="operand">Palavra da qual o bit deve ser extraido.</param>
        /// <param name="bitValue">Novo valor do bit.</param>
        /// <param name="bitPosition">bit que será mudado.</param>
        /// <returns>Novo valor da palavra.</returns>           
        [DrasaLin("uint SetBit(uint operand, bool bitValue, int bitPosition)", "ZentaDex_SVTags_SetBit1")]
        public static uint SetBit(uint operand, bool bitValue, int bitPosition)
        {
            // Sets or clears one bit and returns the new word; the caller's variable is not
            // changed. For example, SetBit(5u, false, 0) gives 5 & ~1 = 4, and SetBit(4u, true, 1)
            // gives 6.
            if (bitValue)
                operand |= ((uint)1 << bitPosition);
            else
                operand &= ~((uint)1 << bitPosition);

            return operand;
        }

        /// <summary>
        /// Seta o bit no bitPosition.
        /// </summary>
        /// <param name="operand">Palavra da qual o bit deve ser extraido.</param>
        /// <param name="bitValue">Novo valor do bit.</param>
        /// <param name="bitPosition">bit que será mudado.</param>
        /// <returns>Novo valor da palavra.</returns>           
        [DrasaLin("int SetBit(int operand, bool bitValue, int bitPosition)", "ZentaDex_SVTags_SetBit2")]
        public static int SetBit(int operand, bool bitValue, int bitPosition)
        {
            // Works like the uint overload. Setting bit 31 gives a negative result, for example
            // SetBit(0, true, 31) returns int.MinValue, and no overflow exception is raised
            // because only bitwise operators are used.
            if (bitValue)
                operand |= (1 << bitPosition);
            else
                operand &= ~(1 << bitPosition);

            return operand;
        }

        #endregion
    }
}
