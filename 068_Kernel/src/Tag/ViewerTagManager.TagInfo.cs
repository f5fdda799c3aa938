#region USAGE

using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Messages;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using ConfigSuite.Internationalization;
using ServiceCommonTypes.Tags;
using System;
using ConfigSuite.ProjectSettings;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

#endregion USAGE


namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
        /// <summary>
        /// Computes and caches tag names parsing the Viewers members parameter (tag__member)
        /// Supports dynamic indexing as well.
        /// This method should be employed to speed up controls that need to re-render quickly (IE: DynamicTesyx text labels).
        /// </summary>
        /// <param name="tagName">Viewers member</param>
        /// <returns></returns>
        public static string GetPropertyFromName(string tagName)
        {
            // Blank input returns an empty string and is not cached.
            if (string.IsNullOrWhiteSpace(tagName))
                return "";

            // The trimmed name is the cache key. The cache compares keys with OrdinalIgnoreCase,
            // so "Tag1" and "tag1" share one entry.
            var trimmed = tagName.Trim();

            // The lock covers only the lookup. Parsing and the tag client call run unlocked, so a
            // slow lookup does not block other callers. Two threads may therefore resolve the same
            // name at once.
            lock (m_rValueLock)
            {
                if (m_unitStaticValuesCache != null && m_unitStaticValuesCache.TryGetValue(trimmed, out string cachedName))
                    return cachedName;
            }

            // Percorso veloce: parsing locale senza interrogare il motore dei tag
            if (!TryFastParse(trimmed, out string resultName))
            {
                // Driver di comunicazione normale       
                resultName = m_tstRTagActions == null ? "" : ServiceCommonTypes.Tags.TagKey.FormatTagName(m_tstRTagActions.GetPropertyFromName(trimmed));
            }

            // Empty results are never cached, so a name that fails to resolve is parsed again on
            // every call.
            if (!string.IsNullOrEmpty(resultName))
            {
                lock (m_rValueLock)
                {
                    // The name was computed outside the lock, so another thread may have added the
                    // same key in the meantime. Dictionary.Add would throw on a duplicate, so the
                    // first stored value wins.
                    if (m_unitStaticValuesCache != null && !m_unitStaticValuesCache.ContainsKey(trimmed))
                        m_unitStaticValuesCache.Add(trimmed, resultName);
                }
            }

            return resultName;
        }

        /// <summary>
        /// Parses locally "tag" or "tag.Property" names into a tag key string.
        /// Names containing '#' are left to the tag engine.
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static bool TryFastParse(string tagName, out string result)
        {
            result = "";
            if (string.IsNullOrWhiteSpace(tagName))
                return false;

            var trimmed = tagName.Trim();
            // Names containing '#' are always left to the tag engine.
            if (trimmed.Contains("#"))
                return false;

            var separatorIndex = Math.Max(trimmed.LastIndexOf('/'), trimmed.LastIndexOf('\\'));
            var dotIndex = trimmed.LastIndexOf('.');
            // A dot counts only when it comes after the last '/' or '\'. For "Area.1/Pump",
            // dotIndex is 6 and separatorIndex is 8, so the whole string is taken as a plain tag
            // name. With no dot and no separator, both are -1 and the same branch applies.
            if (dotIndex <= separatorIndex)
            {
                trimmed = TrimAtPrefix(trimmed);
                if (string.IsNullOrWhiteSpace(trimmed))
                    return false;
                // A name without a property suffix is keyed with property 0.
                result = new TagKey(trimmed, 0).ToString();
                return true;
            }

            // The text after the last dot must name a PropArrayNames member, matched
            // case-insensitively. Otherwise the name goes to the tag client. Enum.TryParse also
            // accepts a numeric suffix such as "Tag.3".
            if (!Enum.TryParse<PropArrayNames>(trimmed.Substring(dotIndex + 1), true, out var property))
                return false;

            // The '@' prefix is stripped after the property suffix is split off, so "@Tag.Prop"
            // gives the name "Tag".
            var name = TrimAtPrefix(trimmed.Substring(0, dotIndex));
            if (string.IsNullOrWhiteSpace(name))
                return false;

            result = new TagKey(name, (byte)property).ToString();
            return true;
        }

        /// <summary>
        /// Trims the name and removes a leading '@'.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string TrimAtPrefix(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return string.Empty;

            var trimmed = name.Trim();
            // Only one leading '@' is removed, together with any spaces after it. "@ Tag" becomes
            // "Tag", and "@@Tag" becomes "@Tag".
            if (trimmed.StartsWith("@", StringComparison.Ordinal))
                trimmed = trimmed.Substring(1).TrimStart();
            return trimmed;
        }
        
        private static void RefreshCache()
        {
            lock (m_rValueLock)
            {
                // The cache is created on the first call and only cleared afterwards. Until this
                // runs, GetPropertyFromName caches nothing.
                if (m_unitStaticValuesCache == null)
                    m_unitStaticValuesCache =
                        new Dictionary<string,
                            string>(StringComparer.OrdinalIgnoreCase);
                else
                    m_unitStaticValuesCache.Clear();
            }
        }


        /// <summary>
        /// Returns Tag members as a String[]
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="members"></param>
        /// <returns></returns>
        public static string[] GetTagValues(string tagName, string members)
        {
            if (m_tstRTagActions != null)
                return m_tstRTagActions.GetTagValues(tagName, members);
            // Without a tag client, the result is an empty array, so callers can iterate without a
            // null check.
            return new string[] { };
        }

        /// <summary>
        /// Returns Tag members as a String[]
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static string[]? GetTagMembers(string tagName)
        {
            if (m_tstRTagActions != null)
                return m_tstRTagActions.GetTagMembers(tagName);
            return new string[] { };
        }

        /// <summary>
        ///  Restituisce tutti i membri (anche ricorsivamente)
        ///  RE:phoenixTag_39="padre99__ALL"
        ///     ---> padre99                 
        ///     ---> figlio99                              
        ///     ---> nipote99
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static List<string> GetTagAllMembers(string tagName)
        {
            var result = new List<string>();
            var members = GetTagMembers(tagName);
            if (members.Length != 0)
                foreach (var member in members)
                    result.AddRange(GetTagAllMembers(member));
            else
                result.Add(tagName);
            return result;
        }

        public static Dictionary<TagKey, ITagProperty> GetTagsPropertiesFromTagName(string tagName)
        {
            // The values of the tag are used as the names whose properties are requested.
            var list = GetTagValues(tagName, "").ToList();

            if (m_tstRTagActions != null)
                return GetTagsProperties(list);
            return new Dictionary<TagKey, ITagProperty>();
        }

        /// <summary>
        /// Get the different Alarms priorities and their index in the screen's tags alarm array propriety
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        public static int[] GetAlarmPropsIndex(string tagName, string prop)
        {
            if (m_tstRTagActions != null)
                return m_tstRTagActions.GetAlarmPropsIndex(tagName, prop);
            return new int[] { };
        }

        /// <summary>
        /// Returns the tag type as a string
        /// </summary>
        /// <param name="tagName"></param>
        public static string GetTagType(string tagName)
        {
            // Without a tag client, the result is an empty string.
            return m_tstRTagActions != null ? m_tstRTagActions.GetTagType(tagName) : "";
        }


        public static void ChangeTagProperty(string propertyName, object value)
        {
            m_tstRTagActions.ChangeTagProperty(propertyName, value);
        }


        /// <summary>
        /// TextID: SET_TAGS_PROPERTIES_FROM_VBA_VIEWER_DESIGNER_MODULES adds a method to set > 1 Tag property so those properties are updated atomically and subscribers can read the change before 
        /// the property value is reset by the maq itself (especially useful on performance critical script triggers such as "onchangevalue", "while runtime" and "on expression")
        /// </summary>
        /// <param name="properties"></param>
        public static void ChangeTagProperty(Dictionary<string, object> properties)
        {
            m_tstRTagActions.ChangeTagProperty(properties);
        }

        /// <summary>
        /// Add a Tag to a specific Vector
        /// </summary>
        /// <param name="vectorName"></param>
        /// <param name="properties"></param>
        /// <param name="canPauseUnpause"></param>
        /// <returns></returns>
        public static int AddTagToDynamicVector(string vectorName, Dictionary<string, object> properties,
            bool canPauseUnpause = true, bool canSaveManager = true)
        {
            return m_tstRTagActions.AddTagToDynamicVector(vectorName, properties, canPauseUnpause, canSaveManager);
        }

        /// <summary>
        /// Removes the tag from dynamic vector.
        /// </summary>
        /// <param name="vectorName">Name of the vector.</param>
        /// <param name="index">The index.</param>
        /// <param name="isRemovingTun">The clone Lev38 ?</param>
        /// <param name="canPauseUnpause">if set to <c>true</c> [can pause unpause].</param>
        public static void RemoveTagFromDynamicVector(string vectorName, int index, bool isRemovingTun, bool canPauseUnpause = true)
        {
            Mutex? clonemutex = null;

            try
            {
                // The mutex name joins the vector name with the process GUID. Callers contend only
                // when both values match.
                var FULL_NAME = vectorName + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
                var isnewonewStance = false;
                // The initiallyOwned flag grants ownership only when this call creates the mutex.
                // If it already exists, ownership must be taken with WaitOne before the removal.
                clonemutex = new Mutex(true, FULL_NAME, out isnewonewStance);
                if (!isnewonewStance) //if another Viewer is already using the mutex wait
                    clonemutex.WaitOne();

                // The size is read while the mutex is held, so the index check and the removal
                // happen under the same lock. Only dimension 0 is checked.
                var nTags = GetTagSize(vectorName, 0);
                if (index >= 0 && index < nTags)
                    m_tstRTagActions.RemoveTagFromDynamicVector(vectorName, index, isRemovingTun, canPauseUnpause);
                else
                {
                    var msg = new MessageData(
                        string.Format(StringTable.RemoveDynamicVector_InvalidIndex, vectorName), "");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msg);
                }
            }
            finally
            {
                if (clonemutex != null)
                {
                    // This is reached only when the mutex was obtained, either created owned or
                    // acquired by WaitOne.
                    clonemutex.ReleaseMutex();
                    clonemutex.Dispose();
                    clonemutex = null;
                }
            }
        }
        /// <summary>
        /// Inizio Gestione Vettori dinamici
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static int DynamicLength(string tagName)
        {
            return m_tstRTagActions.DynamicLength(tagName);
        }
        public static int GetTagSize(string tagName, int dim)
        {
            return m_tstRTagActions.GetTagSize(tagName, dim);
        }

        public static void ClearDynamicVector(string vectorName, bool isRemovingTun, bool canPauseUnpause = true)
        {
            // Clearing is skipped when dimension 0 is already empty or not positive.
            if (GetTagSize(vectorName, 0) <= 0)
                return;
            m_tstRTagActions.ClearDynamicVector(vectorName, isRemovingTun, canPauseUnpause);
        }

        /// <summary>
        /// Get MultiTagViewerRowConfig[] from
        /// dataSource => specific datasource Ethernet,... Sript
        /// columnsPaths to read
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="columnsPaths"></param>
        /// <returns>MultiTagViewerRowConfiguration[] -  if ong error Returns Null object</returns>
        public static MultiTagViewerRowConfig[] GetMTVRowConfiguration(string dataSource, string[] columnsPaths)
        {
            return m_tstRTagActions.GetMTVRowConfiguration(dataSource, columnsPaths);
        }

        public static string[] GetMTVColumnsFields(string dataSource, string[] columnsPaths)
        {
            return m_tstRTagActions.GetMTVColumnsFields(dataSource, columnsPaths);
        }

        /// <summary>
        /// Returns the tag picker feeder items.
        /// </summary>
        /// <returns></returns>
        public static List<TagPickerFeederItem> RetrieveFeederItems()
        {
            return m_tstRTagActions.RetrieveFeederItems();
        }

        /// <summary>
        /// restituisce il nome completo del tag solo se il tag inserito
        /// fa riferimento al maneger: vvv__xxx yyy.zzz.www altrimenti
        /// restituisce semplicemente il nome del tag in input
        /// </summary>
        /// <param name="tagName">nome da processare</param>
        /// <returns>nome processato</returns>
        public static string GetFullTagName(string tagName)
        {
            return m_tstRTagActions.GetFullTagName(tagName);
        }

        /// <summary>
        /// controllo validità tag nome e tipo di un singolo tag o un vettore Dinamico
        /// </summary>
        /// <param name="tagName">NOme da processare</param>
        /// <param name="type">tipo del tag da controllare  1 numero 2 string</param>
        /// <param name="adressesITag">se vero permette di inserire in tag anche i formatted tag begin con "#"</param>
        /// <param name="acceptTagIndex">se vero permette di inserire in tag anche l'indice e il membro "phoenixTag_0.PV_TUN__quality"</param>
        /// <param name="acceptsScreenTag">se vero permette di inserire in tag anche il "phoenixTag_0.PV_TUN__quality" e il "phoenixTag_0"</param>
        /// <param name="acceptsDynamicVector">se vero permette di inserire in tag anche il tag "phoenixTag_4(+)" o tag dinamico</param>
        /// <returns>nome del tag processato</returns>
        public static string IsValidTag(string tagName, string type, bool adressesITag, bool acceptTagIndex, bool acceptsScreenTag, bool acceptsDynamicVector)
        {
            // Without a tag client, the engine error text comes back in place of a processed name.
            // Callers must tell the two apart.
            return m_tstRTagActions == null
                       ? StringTable.ViewerTagManager_EngineError
                       : m_tstRTagActions.IsValidTag(tagName, type,
                                               adressesITag, acceptTagIndex, acceptsScreenTag,
                                               acceptsDynamicVector);
        }

        /// <summary>
        /// Returns the chart category tag names.
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static string[] GetChartCategoryTagNames(string tagName)
        {
            // Without a tag client, the result is a one-element array holding the engine error
            // text, not an empty array.
            return m_tstRTagActions == null
                       ? new[] { StringTable.ViewerTagManager_EngineError }
                       : m_tstRTagActions.GetChartCategoryTagNames(tagName);
        }

        /// <summary>
        /// Returns the chart values names.
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static string[] GetChartValuesName(string tagName, int chartType, string serieName)
        {
            return m_tstRTagActions == null
                       ? new[] { StringTable.ViewerTagManager_EngineError }
                       : m_tstRTagActions.GetChartValuesName(tagName, chartType, serieName);
        }

        /// <summary>
        /// Returns the chart values names.
        /// </summary>
        /// <param name="tagNames"></param>
        /// <returns></returns>
        public static string[] GetChartValuesName(string[] tagNames, int chartType, string serieName)
        {
            return m_tstRTagActions == null
                       ? new[] { StringTable.ViewerTagManager_EngineError }
                       : m_tstRTagActions.GetChartValuesName(tagNames, chartType, serieName);
        }

        /// <summary>
        /// Returns the manager name of the tag
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static string GetManagerNameFromTagName(string tagName)
        {
            return m_tstRTagActions == null
                       ? StringTable.ViewerTagManager_EngineError
                       : m_tstRTagActions.GetManagerNameFromTagName(tagName);
        }
        /// <summary>
        /// restituisce il tipo del tag
        /// vedere gli enum TAG_TYPE (if.h) tipo smart struct, scritto in ConfigSuite.Project.Properties.TagEntry
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static int GetRowStructTypeFromTagName(string tagName)
        {
            // Without a tag client, the result is -1.
            return m_tstRTagActions == null ? -1 : m_tstRTagActions.GetRowStructTypeFromTagName(tagName);
        }

        /// <summary>
        /// attiva o disattiva la simulazione del tag
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="startSimulation"></param>
        public static void StartStopTagSimulation(string tagName, bool startSimulation)
        {
            m_tstRTagActions.StartStopTagSimulation(tagName, startSimulation);
        }

        /// <summary>
        /// Removes the communication of the tag
        /// </summary>
        /// <param name="tagName"></param>
        public static void RemoveTagCommunication(string tagName)
        {
            m_tstRTagActions.RemoveTagCommunication(tagName);
        }



        /// <summary>
        /// Load all tags data watcher.
        /// </summary>
        /// <param name="loadSystemTags">if set to <c>true</c> [load system tags].</param>
        /// <returns>
        /// key loadingType 0->standardaTag 1->systemTag 2->calcolatedTag
        ///                  quindi per ogni manager ne ho 2/3
        ///                  standardTag.get(0) lo tratto in 1 modo
        ///                  standardTag.get(1) lo tratto in 11 modi x3 1 = padre 2 = Calcolted 3 = system tag
        ///                  standardTag.get(2) lo tratto no non c'e'
        /// </returns>
        public static List<DataWatcherItem>? LoadAllTagsDataWatcher(bool loadSystemTags, bool LoadAll, List<string>? tagsToImport = null)
        {
            // Without a tag client, the result is null rather than an empty list.
            List<DataWatcherItem>? retval = null;

            if (m_tstRTagActions != null)
            {
                retval = m_tstRTagActions.LoadAllTagsDataWatcher(loadSystemTags, LoadAll, tagsToImport);
            }

            return retval;
        }
    }
}
