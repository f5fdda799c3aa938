using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DatabaseEditor.DriverTags;
using EventsEditor.Utils;
using HistoryEditor.Utils;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ZentaDex.PHI_Functions.Helpers.PHIFunctionWizard;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Twilio.Clients;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;
using WPFHelpers.Dialogs;
using BriteDex = ZentaDex.PHI_Functions.Helpers.PHIFunction.Attributes.BriteDex;
using DrasaLin = ZentaDex.PHI_Functions.Helpers.PHIFunction.Attributes.DrasaLin;
using System.Text.RegularExpressions;
using TagsGroupEditor.Util;
using AlarmsEditor.Util;
using ZentaDex.PHI_Functions.Helpers.PHIFunction;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Abstract with only static members, so it is never instantiated. Each public member uses
    /// ViewerTagManager when ViewerTagManager.IsRunning is true, and the design-time TagManager or
    /// editor utilities otherwise. A signature change has to be made on both branches.
    /// </summary>
    [BriteDex]
    public abstract class SVTags
    {
        #region Adiciona Tag Dinamico

        /// <summary>
        /// Adiciona Tag dinâmico
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        /// <param name="property">Property</param>
        /// <param name="value">Value</param>
        /// <returns>Index</returns>
        [DrasaLin("int AddDynamicTag(string tagName, string property, object value)", "ZentaDex_PHITag_AddDynamicTag1")]
        public static int AddDynamicTag(string tagName, string property, object value)
        {
            // The value goes through unconverted. A null property name makes Dictionary.Add throw
            // ArgumentNullException before any tag is added.
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add(property, value);

            return AddTag(tagName, properties);
        }

        /// <summary>
        /// Adiciona Tag dinâmico
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        /// <param name="properties">Dictionary<string, object> com as propridedades</param>
        /// <returns></returns>
        public static int AddDynamicTagUserFunction(string tagName, System.Collections.Generic.Dictionary<string, object> properties)
        {
            // Every value is passed through ToString before the ScriptVar cast, so the target
            // receives text rather than the original type. For example 3.5 arrives as the string
            // ToString produces for it.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            int result = -1;
            bool converted = false;

            try
            {
                // A null properties dictionary is allowed and adds the tag with no properties.
                if (properties != null)
                {
                    foreach (var kvp in properties)
                    {

                        dict.Add(kvp.Key, (ScriptVar)kvp.Value.ToString());
                    }
                }
                converted = true;
            }
            catch (Exception ex)
            {
                // A null value throws inside the loop. The error is logged and no tag is added.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.UserFunctions, ex);
            }
            finally
            {
                // The tag is added only when every entry was converted. An exception from AddTag
                // itself is not caught and leaves the method.
                if (converted)
                    result = AddTag(tagName, dict);
                dict.Clear();
                dict = null;
            }

            return result;
        }

        /// <summary>
        /// Adiciona Tag dinâmico
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        /// <param name="properties">Dictionary<string, object> com as propridedades</param>
        /// <param name="canPauseUnpause">Indica se a tag pode ser pausada/despausada em modo runtime</param>
        /// <param name="canSaveManager">Indica se deve gravar no arquivos tags_viewer altercao realizada no RUNTIME</param>
        /// <returns></returns>
        [DrasaLin("int AddDynamicTag(string tagName, Dictionary<string, object> properties)", "ZentaDex_PHITag_AddDynamicTag2")]
        public static int AddDynamicTag(string tagName, Dictionary<string, object> properties, bool canPauseUnpause = true, bool canSaveManager = true)
        {
            return AddTag(tagName, properties, canPauseUnpause, canSaveManager);
        }

        /// <summary>
        /// Adiciona Tag dinâmico
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        /// <param name="canPauseUnpause">Indica se a tag pode ser pausada/despausada em modo runtime</param>
        /// <param name="canSaveManager">Indica se deve gravar no arquivos tags_viewer altercao realizada no RUNTIME</param>
        /// <returns></returns>
        [DrasaLin("int AddDynamicTag(string tagName)", "ZentaDex_PHITag_AddDynamicTag3")]
        public static int AddDynamicTag(string tagName, bool canPauseUnpause = true, bool canSaveManager = true)
        {
            // The tag is added with an empty dictionary, never a null one.
            Dictionary<string, object> properties = new Dictionary<string, object>();

            return AddTag(tagName, properties, canPauseUnpause, canSaveManager);
        }

        /// <summary>
        /// Clear all members from tag vector. Keep the parent tag, but all members are deleted.
        /// </summary>
        /// <param name="tagName">tagName</param>
        [DrasaLin("void ClearDynamicTag(string tagName)", "ZentaDex_PHITag_ClearDynamicTag")]
        public static void ClearDynamicTag(string tagName)
        {
            if (ViewerTagManager.IsRunning)
            {
                ViewerTagManager.ClearDynamicVector(tagName);
            }
            else
            {
                TagManager.ClearDynamicVector(tagName);
            }
        }

        /// <summary>
        /// Deleta a Tag Dinâmica
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        /// <param name="index">Indice</param>
        [DrasaLin("void RemoveDynamicTag(string tagName, int index)", "ZentaDex_PHITag_RemoveDynamicTag2")]
        public static void RemoveDynamicTag(string tagName, int index)
        {
            if (ViewerTagManager.IsRunning)
            {
                ViewerTagManager.RemoveTagFromDynamicVector(tagName, index);
                return;
            }
            TagManager.RemoveTagFromDynamicVector(tagName, index);
        }

        /// <summary>
        /// Busca Quantidade de Tags Dinamicas
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        /// <returns>int</returns>
        [DrasaLin("int DynamicLength(string tagName)", "ZentaDex_PHITag_DynamicLength")]
        public static int DynamicLength(string tagName)
        {
            return ViewerTagManager.IsRunning ? ViewerTagManager.DynamicLength(tagName) : TagManager.DynamicLength(tagName);
        }

        /// <summary>
        /// Muda a propriedade de uma tag
        /// </summary>
        /// <param name="properties">Properties</param>
        [DrasaLin("void ChangeTagPropertyUserFunction(Dictionary<string, object> properties)", "ZentaDex_PHITag_ChangeTagPropertyUserFunction2")]
        public static void ChangeTagPropertyUserFunction(Dictionary<string, object> properties)
        {
            // Errors from either manager are logged under UserFunctions and swallowed, so the
            // caller cannot tell whether the change was applied.
            if (ViewerTagManager.IsRunning)
            {
                try
                {
                    ViewerTagManager.ChangeTagProperty(properties);
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.UserFunctions, ex);
                }
            }
            else
            {
                try
                {
                    TagManager.ChangeTagProperty(properties);
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.UserFunctions, ex);
                }
            }
        }

        /// <summary>
        /// Muda a propriedade da tag
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        /// <param name="value">Value</param>
        [DrasaLin("void ChangeTagProperty(string propertyName, object value)", "ZentaDex_PHITag_ChangeTagProperty2")]
        public static void ChangeTagProperty(string propertyName, ScriptVar value)
        {
            // Unlike the dictionary overload, exceptions here are not caught. The value is always
            // sent in its string form.
            if (ViewerTagManager.IsRunning)
            {
                ViewerTagManager.ChangeTagProperty(propertyName, value.ToString());
                return;
            }
            TagManager.ChangeTagProperty(propertyName, value.ToString());
        }

        /// <summary>
        /// Copia os tipos
        /// </summary>
        /// <param name="tagToCopy">TagName</param>
        /// <param name="tagToPaste">TagToPaste</param>
        [DrasaLin("void CopyDataTypes(string tagToCopy, string tagToPaste)", "ZentaDex_PHITag_Copy")]
        public static void CopyDataTypes(string tagToCopy, string tagToPaste)
        {
            int error = 0;
            if (ViewerTagManager.IsRunning)
            {
                error = ViewerTagManager.CopyDataTypes(tagToCopy, tagToPaste);

            }
            else
            {
                error = TagManager.CopyDataTypes(tagToCopy, tagToPaste);
            }

            // Results are only logged, never returned to the script. 1 and 2 select different
            // messages, and any other value, including 0, is silent.
            if (error == 1)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ActionManagers,
                      string.Format(StringTable.SVTags_CopyTypeError2, tagToCopy, tagToPaste));
            }
            else if (error == 2)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ActionManagers,
                       string.Format(StringTable.SVTags_CopyTypeError, tagToCopy, tagToPaste));
            }
        }

        /// <summary>
        /// Copia os tipos
        /// </summary>
        /// <param name="tagToCopy">TagName</param>
        /// <param name="tagToPaste">TagToPaste</param>
        [DrasaLin("void CopyDataTypes(string tagToCopy, string tagToPaste, bool CopyAllProperties)", "ZentaDex_PHITag_Copy2")]
        public static void CopyDataTypes(string tagToCopy, string tagToPaste, bool CopyAllProperties)
        {
            int error = default;
            if (ViewerTagManager.IsRunning)
            {
                error = ViewerTagManager.CopyDataTypes(tagToCopy, tagToPaste, CopyAllProperties);

            }
            else
            {
                error = TagManager.CopyDataTypes(tagToCopy, tagToPaste, CopyAllProperties);
            }

            // Same code-to-message mapping as the two-argument overload.
            if (error == 1)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ActionManagers,
                      string.Format(StringTable.SVTags_CopyTypeError2, tagToCopy, tagToPaste));
            }
            else if (error == 2)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ActionManagers,
                       string.Format(StringTable.SVTags_CopyTypeError, tagToCopy, tagToPaste));
            }
        }

        /// <summary>
        /// Shared by every AddDynamicTag overload. It returns whatever the chosen manager returns,
        /// which the overload summaries call the index.
        /// </summary>
        private static int AddTag(string tagName, Dictionary<string, object> properties, bool canPauseUnpause = true, bool canSaveManager = true)
        {
            if (ViewerTagManager.IsRunning)

            {

                int retorno = ViewerTagManager.AddTagToDynamicVector(tagName, properties, canPauseUnpause, canSaveManager);
                // -2 from the viewer means no more tags can be created. The user gets a modal
                // warning, and -2 is still returned, so scripts have to check for it. The
                // design-time path shows no warning.
                if (retorno == -2)
                {
                    CustomMessageBox.Show(StringTable.RuntimeNumberOfTags_CantCreateMoreTags, StringTable.Warning,
                           MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                return retorno;
            }
            else
            {
                return TagManager.AddTagToDynamicVector(tagName, properties, false, false, canPauseUnpause, canSaveManager);
            }
        }
        #endregion


        /// <summary>
        /// Obtem o valor atual de uma Tag
        /// </summary>
        /// <param name="tagName">TagName</param>
        /// <returns>object</returns>
        [DrasaLin("object GetValue(string tagName)", "ZentaDex_PHITag_GetValue")]
        public static object GetValue(string tagName)
        {
            TagProperty readTag;
            ITag itag;
            string strTagName;

            if (ViewerTagManager.IsRunning)
            {
                // A leading '@' is removed before the runtime lookup, so "@Tank1" is read as
                // "Tank1". Only an '@' at position 0 is dropped; an '@' elsewhere stays in the
                // name.
                if (!tagName.StartsWith("@"))
                {
                    strTagName = tagName;
                }
                else
                {
                    strTagName = tagName.Substring(1);
                }

                readTag = ViewerTagManager.GetTagProperty(strTagName, 0, false);

                // null when the viewer has no property for that name.
                if (readTag != null)
                {
                    return readTag.Value;
                }
                return null;
            }
            else
            {
                // The design-time path uses the name as given, '@' included, and unwraps
                // Value.Value to return the plain value. An unknown name, or an object that is not
                // an ITag, returns null.
                itag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
                if (itag != null)
                {
                    return itag.Value.Value;
                }
                return null;
            }
        }

        #region Global Search - Filter

        /// <summary>
        /// Busca Tags com base em um filtro de Propriedades
        /// Propriedades válidas: Name, Value, Type, Description                                   
        /// </summary>
        /// <param name="filters">Parâmetro que será usado para a busca, no formato Dictionary< string, string ></param>
        /// <param name="satisfies">Satisfaz a condição do filtro</param>
        /// <remarks>
        /// Os caractéres especiais "|" e "*" poderão ser utilizados no preenchimento da busca. 
        /// Onde '|' significa "ou" e '*' significa "curinga".
        /// Exemplo:
        /// "a|b": Busca tudo que contém 'a' ou 'b'
        /// "\teste*":Busca tudo que começa com "teste"
        /// "*teste":Busca tudo que termina com "teste"
        /// "*teste*":Busca tudo que contém "teste"
        /// </remarks>
        /// <returns>Retorna uma lista de nomes de Tags</returns>
        [DrasaLin("List<string> Filter(Dictionary<string, List<string>> filters, bool satisfies)", "ZentaDex_PHITag_Filter")]
        public static List<string> Filter(Dictionary<string, List<string>> filters, bool satisfies)
        {
            // An empty docName means all documents. excludeMembers false expands vectors and
            // sub-managers into their members.
            return Filter(string.Empty, filters, satisfies, false);
        }

        /// <summary>
        /// Busca Tags em um determinado documento com base em um filtro de Propriedades
        /// Propriedades válidas: Name, Value, Type, Description              
        /// </summary>
        /// <param name="docName">Nome do Documento a ser Filtrado</param>
        /// <param name="filters">Parâmetro que será usado para a busca, no formato Dictionary< string, string ></param>
        /// <param name="satisfies">Satisfaz a condição do filtro</param>
        /// /// <remarks>
        /// Os caractéres especiais "|" e "*" poderão ser utilizados no preenchimento da busca. 
        /// Onde '|' significa "ou" e '*' significa "curinga".
        /// Exemplo:
        /// "a|b": Busca tudo que contém 'a' ou 'b'
        /// "\teste*":Busca tudo que começa com "teste"
        /// "*teste":Busca tudo que termina com "teste"
        /// "*teste*":Busca tudo que contém "teste"
        /// </remarks>
        /// <returns>Retorna uma lista de nomes de Tags</returns>
        [DrasaLin("List<string> Filter(string docName, Dictionary<string, List<string>> filters, bool satisfies)", "ZentaDex_PHITag_Filter1")]
        public static List<string> Filter(string docName, Dictionary<string, List<string>> filters, bool satisfies)
        {
            return Filter(docName, filters, satisfies, false);
        }

        /// <summary>
        /// Busca Tags com base em um filtro de Propriedades
        /// Propriedades válidas: Name, Value, Type, Description        
        /// </summary>
        /// <param name="filters">Parâmetro que será usado para a busca, no formato Dictionary< string, string ></param>
        /// <param name="satisfies">Satisfaz a condição do filtro</param>
        /// <param name="excludeMembers">Desconsidera os membros da tag, exibindo apenas a tag parent dos vetores (TagsName, TagProperties, Description)</param>
        /// <remarks>
        /// Os caractéres especiais "|" e "*" poderão ser utilizados no preenchimento da busca. 
        /// Onde '|' significa "ou" e '*' significa "curinga".
        /// Exemplo:
        /// "a|b": Busca tudo que contém 'a' ou 'b'
        /// "\teste*":Busca tudo que começa com "teste"
        /// "*teste":Busca tudo que termina com "teste"
        /// "*teste*":Busca tudo que contém "teste"
        /// </remarks>
        /// <returns>Retorna uma lista de nomes de Tags</returns>
        [DrasaLin("List<string> Filter(Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)", "ZentaDex_PHITag_Filter2")]
        public static List<string> Filter(Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)
        {
            return Filter(string.Empty, filters, satisfies, excludeMembers);
        }

        /// <summary>
        /// Busca Tags em um determinado documenro com base em um filtro de Propriedades
        /// Propriedades válidas: Name, Value, Type, Description        
        /// </summary>
        /// <param name="docName">Nome do Documento a ser Filtrado</param>
        /// <param name="filters">Parâmetro que será usado para a busca, no formato Dictionary< string, string ></param>
        /// <param name="satisfies">Satisfaz a condição do filtro</param>
        /// <param name="excludeMembers">Desconsidera os membros da tag, exibindo apenas a tag parent dos vetores (TagsName, TagProperties, Description)</param>
        /// <remarks>
        /// Os caractéres especiais "|" e "*" poderão ser utilizados no preenchimento da busca. 
        /// Onde '|' significa "ou" e '*' significa "curinga".
        /// Exemplo:
        /// "a|b": Busca tudo que contém 'a' ou 'b'
        /// "\teste*":Busca tudo que começa com "teste"
        /// "*teste":Busca tudo que termina com "teste"
        /// "*teste*":Busca tudo que contém "teste"
        /// </remarks>
        /// <returns>Retorna uma lista de nomes de Tags</returns>
        [DrasaLin("List<string> Filter(string docName, Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)", "ZentaDex_PHITag_Filter3")]
        public static List<string> Filter(string docName, Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)
        {
            // At runtime the viewer does the whole search, so the key check, the Distinct and the
            // sort below apply only to the design-time path.
            if (ViewerTagManager.IsRunning)
                return ViewerTagManager.Filter(docName, filters, satisfies, excludeMembers);

            // Invalid keys are only logged here and the search still runs. A null filters
            // dictionary throws NullReferenceException at this call.
            CheckFilterParameters(filters);
            List<string> result = new List<string>();

            foreach (var item in TagManager.Managers)
            {
                // A null or empty docName searches every document. Otherwise the compare against
                // Name is exact and case-sensitive.
                if (string.IsNullOrEmpty(docName) || item.Value.Name == docName)
                {
                    fillFilteredList(filters, satisfies, item.Value, ref result, excludeMembers);
                }
            }

            // Distinct removes short names repeated across documents. The list is then sorted with
            // the default string comparer, so the order does not depend on document order.
            return result.Distinct().OrderBy(o => o).ToList();
        }

        /// <summary>
        /// Builds the allowed-key text "'NAME', 'VALUE', 'TYPE', 'DESCRIPTION'" for the message and
        /// logs one error per unknown key. Keys are compared upper-cased, so "name" and "Name" are
        /// both accepted. Nothing is thrown and nothing is removed from filters.
        /// </summary>
        private static void CheckFilterParameters(Dictionary<string, List<string>> filters)
        {
            List<string> validParameters = new List<string>() { "NAME", "VALUE", "TYPE", "DESCRIPTION" };
            string errorParam = string.Empty;

            foreach (var item in validParameters)
            {
                if (!string.IsNullOrEmpty(errorParam))
                    errorParam = errorParam + ", ";

                errorParam = errorParam + "'" + item + "'";
            }

            foreach (var paramName in filters)
            {
                string key = paramName.Key.ToUpper();
                if (!validParameters.Contains(key))
                {
                    string description = string.Format(StringTable.SVTagsFilter_InvalidParam, paramName.Key, errorParam);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ActionManagers, description);
                }
            }
        }

        /// <summary>
        /// Matches one value against a list of patterns, ignoring case throughout. The first
        /// pattern that matches makes the result true, so the list acts as an OR. A null name or an
        /// empty list gives false, and the list itself must not be null. The third argument only
        /// turns on plain substring matching, and only when it is false.
        /// </summary>
        private static bool FilterTag(string name, List<string> paramValues, bool ignoreCase)
        {
            bool result = false;

            if (name != null)
            {
                foreach (var item in paramValues)
                {
                    // Three quick accepts happen before any regex is built. A lone "*" accepts
                    // every non-null value, and an equal string accepts regardless of case. When
                    // the third argument is false, any value that contains the pattern also
                    // accepts, so "ank" finds "Tank1".
                    if (item == "*" || name.ToUpper() == item.ToUpper() || (!ignoreCase && (name.ToUpper().Contains(item.ToUpper()))))
                    {
                        result = true;
                        break;
                    }

                    // Each "*" becomes (\S*), and the expression is not anchored, so IsMatch alone
                    // only proves the pieces appear somewhere in the name. The two checks below do
                    // the anchoring. Other regex characters in the pattern are matched as text.
                    Regex regex = new Regex(Regex.Escape(item.ToUpper()).Replace(@"\*", @"(\S*)").Replace(@"\|", @"|"));
                    if (regex.IsMatch(name.ToUpper()))
                    {
                        // Each alternative separated by "|" is checked on its own.
                        // Without a leading "*", the name must start with the text before the
                        // first "*". Without a trailing "*", it must end with the text after the
                        // last one. For example "TEST*" accepts "Test01" but not "MyTest01", and
                        // "*TEST" accepts "MyTest" but not "Test01".
                        if (item.Split('|').Any(alt => (alt.StartsWith(@"*") || name.ToUpper().StartsWith(alt.Split(@"*").First().ToUpper()))
                            && (alt.EndsWith(@"*") || name.ToUpper().EndsWith(alt.Split(@"*").Last().ToUpper()))))
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Walks one node of the tag tree and appends every name that passes all filters to result.
        /// Keys combine as AND: the loop stops at the first key that fails. An empty filter
        /// dictionary leaves met true, so every tag reached is added. result is re-created when
        /// null, which is why it is passed by ref.
        /// </summary>
        private static void fillFilteredList(Dictionary<string, List<string>> filters, bool satisfies, ITypeString item, ref List<string> result, bool excludeMembers)
        {
            if (result == null)
                result = new List<string>();

            if (item is ITag)
            {
                // Only the part after the last '/' is reported. Tags with the same short name in
                // different documents or folders therefore give the same entry, and the caller's
                // Distinct collapses them.
                string name = ((ITag)item).Name.ValueString.Split('/').Last();
                bool met = true;

                foreach (var filter in filters)
                {
                    if (!met)
                        break;

                    switch (filter.Key.ToUpper())
                    {
                        case "NAME":
                            if (!FilterTag(name, filter.Value, satisfies))
                                met = false;
                            break;
                        case "VALUE":
                            if (!FilterTag(((ITag)item).Value.ValueString, filter.Value, satisfies))
                                met = false;
                            break;
                        case "TYPE":
                            if (!FilterTag(((ITag)item).StringType, filter.Value, satisfies))
                                met = false;
                            break;
                        case "DESCRIPTION":
                            if (!FilterTag(((ITag)item).Description.ValueString, filter.Value, satisfies))
                                met = false;
                            break;
                        // A key outside the four rejects the tag. CheckFilterParameters only logs
                        // such a key, so on the design-time path the search then returns an empty
                        // list.
                        default:
                            met = false;
                            break;
                    }
                }

                if (met)
                {
                    result.Add(name);
                }
            }
            else if (item is AbstractVector)
            {
                // Caso não excluir os membros, procura pelos filtros nos membros.
                if (excludeMembers)
                {
                    // With excludeMembers the vector is judged as one entry by its AtomicName and
                    // type, and its members are not visited. VALUE and DESCRIPTION fall into
                    // default here, so any filter on them leaves the vector out.
                    bool met = true;

                    foreach (var filter in filters)
                    {
                        if (!met)
                            break;

                        switch (filter.Key.ToUpper())
                        {
                            case "NAME":
                                if (!FilterTag(((AbstractVector)item).AtomicName, filter.Value, satisfies))
                                    met = false;
                                break;
                            case "TYPE":
                                if (!FilterTag(((AbstractVector)item).StringType, filter.Value, satisfies))
                                    met = false;
                                break;
                            default:
                                met = false;
                                break;
                        }
                    }

                    if (met)
                    {
                        result.Add(((AbstractVector)item).AtomicName);
                    }
                }
                else
                {
                    ((AbstractVector)item).Reset();

                    // The Reset above puts the enumerator before the first member, so the walk
                    // covers all members whatever position an earlier walk left. Each member goes
                    // through the same rules recursively, so nested vectors are expanded as well.
                    while (((AbstractVector)item).MoveNext())
                    {
                        ITypeString child = ((AbstractVector)item).Current;
                        fillFilteredList(filters, satisfies, child, ref result, excludeMembers);
                    }
                }
            }
            else if (item is TagManager)
            {
                // Caso nao seja a root e não excluir os sub tags, procura pelos filtros nos sub tags.
                if ((((TagManager)item).GetParent() != null) && excludeMembers)
                {
                    // Reached only for a non-root manager when excludeMembers is set. The
                    // sub-manager counts as one entry by its AtomicName and type, and its tags are
                    // not searched. The root, whose GetParent() is null, always takes the else
                    // branch, so the search never stops at the top level.
                    bool met = true;

                    foreach (var filter in filters)
                    {
                        if (!met)
                            break;

                        switch (filter.Key.ToUpper())
                        {
                            case "NAME":
                                if (!FilterTag(((TagManager)item).AtomicName, filter.Value, satisfies))
                                    met = false;
                                break;
                            case "TYPE":
                                if (!FilterTag(((TagManager)item).StringType, filter.Value, satisfies))
                                    met = false;
                                break;
                            default:
                                met = false;
                                break;
                        }
                    }

                    if (met)
                    {
                        result.Add(((TagManager)item).AtomicName);
                    }
                }
                else
                {
                    // Children are read by index. An element that is not an ITypeString arrives as
                    // null and adds nothing, since it matches none of the three type checks.
                    IList<object> list = ((TagManager)item).Tags;

                    for (int i = 0; i < list.Count; i++)
                    {
                        ITypeString child = list[i] as ITypeString;
                        fillFilteredList(filters, satisfies, child, ref result, excludeMembers);
                    }
                }
            }
        }
        #endregion

        #region Simulation tags

        /// <summary>
        /// Start the tag simulation
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        [DrasaLin("void StartTagSimulation(string tagName)", "ZentaDex_PHITag_StartTagSimulation")]
        public static void StartTagSimulation(string tagName)
        {
            if (!ViewerTagManager.IsRunning)
            {
                TagManager.StartStopTagSimulation(tagName, true);
                return;
            }
            ViewerTagManager.StartStopTagSimulation(tagName, true);
        }

        /// <summary>
        /// Stop the tag simulation
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        [DrasaLin("void StopTagSimulation(string tagName)", "ZentaDex_PHITag_StopTagSimulation")]
        public static void StopTagSimulation(string tagName)
        {
            if (ViewerTagManager.IsRunning)
            {
                ViewerTagManager.StartStopTagSimulation(tagName, false);
                return;
            }
            TagManager.StartStopTagSimulation(tagName, false);
        }
        #endregion

        #region CommManager
        /// <summary>
        ///Remove a tag from communication list in driver editor
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        [DrasaLin("void RemoveTagCommunication(string tagName)", "ZentaDex_PHITag_RemoveTagCommunication")]
        public static void RemoveTagCommunication(string tagName)
        {
            if (ViewerTagManager.IsRunning)
            {
                ViewerTagManager.RemoveTagCommunication(tagName);
            }
            else
            {
                TagManager.RemoveTagCommunication(tagName);
                return;
            }

        }
        #endregion

        #region Database tags

        #region Documento de Tags
        /// <summary>
        /// Cria Documento de Tags
        /// </summary>
        /// <param name="docName">Nome do documento</param>
        /// <returns>bool</returns>        
        [DrasaLin("bool Create(string docName)", "ZentaDex_PHITag_Create")]
        public static bool Create(string docName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.Create(docName);
            }
            else
            {
                return TagManager.Create(docName, true);
            }
        }
        #endregion

        #region Documento de Tipo de Dados

        /// <summary>
        ///Cria Documento de Tipos de Dados
        /// </summary>
        /// <param name="docName">Nome do documento</param>
        /// <returns>bool</returns>
        [DrasaLin("bool CreateDataTypeDoc(string docName)", "ZentaDex_SVTag_CreateDataTypeDoc")]
        public static bool CreateDataTypeDoc(string docName)
        {
            bool result = false;

            try
            {
                string textResult;

                // The name is checked with TagManager.CheckPathName before the mode branch, so
                // both modes reject the same names. An invalid name logs an error and returns
                // false without creating anything.
                if (!TagManager.CheckPathName(docName))
                {
                    textResult = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "data type name", "SVTags.CreateDataTypeDoc");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, textResult);

                    return false;
                }
                else if (!ViewerTagManager.IsRunning)
                {
                    // On the design-time path, success means the create-and-save call returned an
                    // object; null counts as failure.
                    result = TagManager.CreateAndSaveDataType(docName) != null;
                    return result;
                }

                result = ViewerTagManager.CreateDataTypeDoc(docName);
                return result;
            }
            catch (Exception ex)
            {
                // Any exception is logged with its message and reported as false rather than
                // rethrown.
                result = false;
                string message = string.Format(StringTable.SVTags_Excecption, "SVTags.CreateDataTypeDoc", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ActionManagers, message);
            }
            return result;
        }

        #endregion

        #region Tags

        /// <summary>
        /// Cria Tag
        /// </summary>
        /// <param name="docName">Nome do Documento</param>
        /// <param name="tagName">Tag Name</param>
        /// <param name="type">Tipo da Variavel</param>
        /// <returns>bool</returns>
        [DrasaLin("bool CreateTag(string docName, string tagName, string type)", "ZentaDex_PHITag_CreateTag")]
        public static bool CreateTag(string docName, string tagName, string type)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.CreateTag(docName, tagName, type);
            }

            return TagManager.CreateTag(docName, tagName, type);
        }

        /// <summary>
        /// Cria Tag com Tipo de um Documento de Tipo de Dados
        /// </summary>
        /// <param name="docName">Nome do Documento</param>
        /// <param name="tagName">Tag Name</param>
        /// <param name="type">Tipo da Variavel</param>
        /// <returns>bool</returns>
        [DrasaLin("bool CreateDataTypeTag(string docName, string tagName, string type)", "ZentaDex_SVTag_CreateDataTypeTag")]
        public static bool CreateDataTypeTag(string docName, string tagName, string type)
        {
            if (!ViewerTagManager.IsRunning)
            {
                return TagManager.CreateDataTypeTag(docName, tagName, type);
            }

            return ViewerTagManager.CreateDataTypeTag(docName, tagName, type);
        }

        /// <summary>
        /// Cria Vetor de Tags
        /// </summary>
        /// <param name="docName">Nome do Documento</param>
        /// <param name="tagName">Tag Name</param>
        /// <param name="type">Tipo da Variavel</param>
        /// <param name="dim1">Dimensão 1</param>
        /// <param name="dim2">Dimensão 2</param>
        /// <param name="dim3">Dimensão 3</param>
        /// <returns>bool</returns>
        [DrasaLin("bool CreateArray(string docName, string tagName, string type, int dim1, int dim2, int dim3)", "ZentaDex_PHITag_CreateArray")]
        public static bool CreateArray(string docName, string tagName, string type, int dim1, int dim2, int dim3)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.CreateArray(docName, tagName, type, dim1, dim2, dim3);

            }

            return TagManager.CreateArray(docName, tagName, type, dim1, dim2, dim3);
        }

        /// <summary>
        /// Cria Tag Dinâmica
        /// </summary>
        /// <param name="docName">Nome do Documento</param>
        /// <param name="tagName">Tag Name</param>
        /// <param name="type">Tipo da Variavel</param>
        /// <returns>bool</returns>
        [DrasaLin("bool CreateDynamicTag(string docName, string tagName, string type)", "ZentaDex_PHITag_CreateDynamicTag")]
        public static bool CreateDynamicTag(string docName, string tagName, string type)
        {
            return ViewerTagManager.IsRunning ? ViewerTagManager.CreateDynamicTag(docName, tagName, type) : TagManager.CreateDynamicTag(docName, tagName, type);
        }

        /// <summary>
        /// Exclui Tag
        /// </summary>
        /// <param name="tagName">Tag Name</param>
        /// <returns>bool</returns>
        [DrasaLin("bool DeleteTag(string tagName)", "ZentaDex_PHITag_DeleteTag")]
        public static bool DeleteTag(string tagName)
        {
            if (ViewerTagManager.IsRunning)
            {

                return ViewerTagManager.DeleteTag(tagName);
            }
            return TagManager.DeleteTag(tagName);
        }

        #endregion
        #endregion

        #region Search and Report Methods

        #region SVTags Methods
        /// <summary>
        /// Busca informações nas configurações de hitórico de tags
        /// </summary>
        /// <param name="tagName">Nome da Tag</param>
        /// <returns>Retorna informações de configuração de hitórico</returns>
        [DrasaLin("List<string> GetHistoryInfo(string tagName)", "ZentaDex_PHITag_GetHistoryInfo")]
        public static List<string> GetHistoryInfo(string tagName)
        {

            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetHistoryInfo(tagName);
            }
            return HistoryUtil.GetHistoryInfo(tagName);
        }

        /// <summary>
        /// Busca informações nas configurações de hitórico de alarmes de tags
        /// </summary>
        /// <param name="tagName">Nome da Tag</param>
        /// <returns>Retorna informações de hitórico de alarmes</returns>
        [DrasaLin("List<string> GetAlarmHistoryInfo(string tagName)", "ZentaDex_PHITag_GetAlarmHistoryInfo")]
        public static List<string> GetAlarmHistoryInfo(string tagName)
        {

            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetAlarmHistoryInfo(tagName);
            }
            return AlarmsUtil.GetAlarmHistoryInfo(tagName);
        }

        /// <summary>
        /// Busca informações nas configurações de comunicação da tag
        /// </summary>
        /// <param name="tagName">Nome da Tag</param>
        /// <returns>Retorna informações de comunicação da tag</returns>
        [DrasaLin("List<string> GetCommunicationInfo(string tagName)", "ZentaDex_PHITag_GetCommunicationInfo")]
        public static List<string> GetCommunicationInfo(string tagName)
        {

            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetCommunicationInfo(tagName);
            }
            return TagManager.GetCommunicationInfo(tagName);
        }

        /// <summary>
        /// Busca informações nas configurações de alarme da tag
        /// </summary>
        /// <param name="tagName">Nome da Tag</param>
        /// <returns>Retorna informações de alarme da tag</returns>
        [DrasaLin("List<string> GetAlarmInfo(string tagName)", "ZentaDex_PHITag_GetAlarmInfo")]
        public static List<string> GetAlarmInfo(string tagName)
        {

            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetAlarmInfo(tagName);
            }

            return TagManager.GetAlarmInfo(tagName);
        }

        /// <summary>
        /// Busca informações nas configurações de eventos da tag == Triggers
        /// </summary>
        /// <param name="tagName">Nome da Tag</param>
        /// <returns>Retorna informações de eventos == triggers da tag</returns>
        [DrasaLin("List<string> GetTriggersInfo(string tagName)", "ZentaDex_PHITag_GetTriggersInfo")]
        public static List<string> GetTriggersInfo(string tagName)
        {

            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetTriggersInfo(tagName);
            }
            return EventsUtil.GetTriggersInfo(tagName);
        }

        /// <summary>
        /// Busca informações nas configurações de eventos == simulações
        /// </summary>
        /// <param name="tagName">Nome da Tag </param>
        /// <returns>Retorna informações de simulação da tag</returns>
        [DrasaLin("List<string> GetSimulationInfo(string tagName)", "ZentaDex_PHITag_GetSimulationInfo")]
        public static List<string> GetSimulationInfo(string tagName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetSimulationInfo(tagName);
            }
            return TagManager.GetSimulationInfo(tagName);
        }

        /// <summary>
        /// Busca Lista de Tags de um Documento de Tags
        /// </summary>
        /// <param name="docName">Nome do Documento</param>
        /// <returns>Retorna informações da Tag</returns>
        [DrasaLin("List<string> GetListOfTags(string docName)", "ZentaDex_PHITag_GetListOfTags")]
        public static List<string> GetListOfTags(string docName)
        {

            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetListOfTags(docName);
            }

            return TagManager.GetListOfTags(docName);
        }
        #endregion

        #region Tag Grouping
        /// <summary>
        /// Cria um Grupo de Tags
        /// </summary>
        /// <param name="groupName">Nome do Grupo de Tags</param>
        /// <returns></returns>
        [DrasaLin("bool CreatesTagGroup(string groupName)", "ZentaDex_CreateTagsGroup")]
        public static bool CreateTagsGroup(string groupName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.CreateTagsGroup(groupName);
            }

            return TagsGroupUtil.CreateTagsGroup(groupName);
        }

        /// <summary>
        /// Deleta Grupo de Tags
        /// </summary>
        /// <param name="groupName">Nome do Grupo de Tags</param>
        /// <returns></returns>
        [DrasaLin("bool DeleteTagsGroup(string groupName)", "ZentaDex_DeleteTagsGroup")]
        public static bool DeleteTagsGroup(string groupName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.DeleteTagsGroup(groupName);
            }

            return TagsGroupUtil.DeleteTagsGroup(groupName);
        }

        /// <summary>
        /// Obtem as Tags de um Grupo de Tags
        /// </summary>
        /// <param name="groupName">Nome do Grupo</param>
        /// <returns></returns>
        [DrasaLin("List<string> GetTagsFromGroup(string groupName)", "ZentaDex_GetTagsFromGroup")]
        public static List<string> GetTagsFromGroup(string groupName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetTagsFromGroup(groupName, true);
            }

            return TagsGroupUtil.GetTagsFromGroup(groupName);
        }

        /// <summary>
        /// Adiciona Tags a um Grupo de Tags
        /// </summary>
        /// <param name="groupName">Nome do Grupo de Tags</param>
        /// <param name="tagName">Nome a Tag</param>
        /// <returns></returns>
        [DrasaLin("bool AddTagsToGroup(string groupName, string tagName)", "ZentaDex_AddTagsToGroup")]
        public static bool AddTagsToGroup(string groupName, string tagName)
        {
            // The single name is wrapped in a one-element list so both modes go through the list
            // overload.
            List<string> tagsName = new List<string>() { tagName };

            return AddTagsToGroup(groupName, tagsName);
        }

        /// <summary>
        /// Adiciona Tags a um Grupo de Tags
        /// </summary>
        /// <param name="groupName">Nome do Grupo de Tags</param>
        /// <param name="tagsName">Lista de Nomes de Tags</param>
        /// <returns></returns>
        [DrasaLin("bool AddTagsToGroup(string groupName, List<string> tagsName)", "ZentaDex_AddTagsToGroup1")]
        public static bool AddTagsToGroup(string groupName, List<string> tagsName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.AddTagsToGroup(groupName, tagsName);
            }

            return TagsGroupUtil.AddTagsToGroup(groupName, tagsName);
        }

        /// <summary>
        /// Remove as Tags de um Grupo de Tags
        /// </summary>
        /// <param name="groupName">Nome do Grupo de Tags</param>
        /// <param name="tagName">Nome das Tags</param>
        /// <returns></returns>
        [DrasaLin("bool RemoveTagsFromGroup(string groupName, string tagName)", "ZentaDex_RemoveTagsFromGroup")]
        public static bool RemoveTagsFromGroup(string groupName, string tagName)
        {
            // The single name is wrapped in a one-element list so both modes go through the list
            // overload.
            List<string> tagsName = new List<string>() { tagName };

            return RemoveTagsFromGroup(groupName, tagsName);
        }

        /// <summary>
        /// Remove as Tags de um Grupo de Tags
        /// </summary>
        /// <param name="groupName">Nome do Grupo de Tags</param>
        /// <param name="tagsName">Lista de Nomes de Tags</param>
        /// <returns></returns>
        [DrasaLin("bool RemoveTagsFromGroup(string groupName, List<string> tagsName)", "ZentaDex_RemoveTagsFromGroup1")]
        public static bool RemoveTagsFromGroup(string groupName, List<string> tagsName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.RemoveTagsFromGroup(groupName, tagsName);
            }

            return TagsGroupUtil.RemoveTagsFromGroup(groupName, tagsName);
        }

        /// <summary>
        /// Busca informações nas configurações de configurações de alarme da tag
        /// </summary>
        /// <param name="docName">Nome do documento de tag</param>
        /// <returns>Retorna informações das configurações de alarme da tag</returns>
        [DrasaLin("List<string> GetAlarmConfig(string tagName)", "ZentaDex_SVTag_GetAlarmConfig")]
        public static List<string> GetAlarmConfig(string docName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetAlarmConfig(docName);
            }
            return AlarmsUtil.GetAlarmConfig(docName);
        }

        /// <summary>
        /// Adiciona configurações de alarme em uma Tag
        /// </summary>
        /// <param name="docName">Nome do documento de Tags a qual a Tag pertence</param>
        /// <param name="saveType">Tipo de gravação</param>
        /// <param name="connItem">Conexão selecionada</param>
        /// <param name="formattedTs">Formatação de tempo selecionada nas configurações do alarme</param>
        /// <returns>bool booleana indicando se a operação ocorreu de forma correta</returns>
        [DrasaLin("bool SetAlarmConfig(string docName, int saveType, string connItem, int formattedTs = -1)", "ZentaDex_SVTag_SetAlarmConfig")]
        public static bool SetAlarmConfig(string docName, int saveType, string connItem, int formattedTs = -1)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.SetAlarmConfig(docName, saveType, connItem, formattedTs);
            }
            return AlarmsUtil.SetAlarmConfig(docName, saveType, connItem, formattedTs);
        }

        /// <summary>
        /// Busca informações nas configurações de alarme da tag
        /// </summary>
        /// <param name="tagName">Nome da Tag</param>
        /// <returns>Retorna informações de alarme da tag</returns>
        [DrasaLin("List<string> GetSaveHist(string tagName)", "ZentaDex_SVTag_GetSaveHist")]
        public static List<string> GetSaveHist(string tagName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetSaveHist(tagName);
            }
            return AlarmsUtil.GetSaveHist(tagName);
        }

        /// <summary>
        /// Modifica informações no hitórico de uma tag
        /// </summary>
        /// <param name="tagName">Nome da Tag</param>
        /// <param name="saveAlarmHist">Grava no histórico de alarme</param>
        /// <param name="daysToKeep">Numero de dias a manter o hitório</param>
        /// <returns></returns>
        [DrasaLin("bool SetSaveHist(string tagName, bool saveAlarmHist, int daysToKeep)", "ZentaDex_SVTag_SetSaveHist")]
        public static bool SetSaveHist(string tagName, bool saveAlarmHist, int daysToKeep)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.SetSaveHist(tagName, saveAlarmHist, daysToKeep);
            }

            return AlarmsUtil.SetSaveHist(tagName, saveAlarmHist, daysToKeep);
        }

        /// <summary>
        /// Busca informações de Notificação de um Grupo de Tags
        /// </summary>
        /// <param name="groupName">Nome do Grupo de Tags</param>
        /// <returns>Retorna informações de configuração das Notificações definidas como lista de dictionary</returns>
        [DrasaLin("List<Dictionary<string, string>> GetNotificationInfo(string tagGroupName)", "ZentaDex_SVTag_GetNotificationInfo")]
        public static List<Dictionary<string, string>> GetNotificationInfo(string groupName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetNotificationInfo(groupName);
            }
            return TagsGroupUtil.GetNotificationInfoAsDictionaryList(groupName);
        }

        /// <summary>
        /// Busca informações de Notificação de um Grupo de Tags filtrado por Alias. 
        /// </summary>
        /// <param name="groupName">Nome do Grupo de Tags</param>
        /// <param name="notificationAlias">Alias da notificação que será retornada</param>
        /// <returns>Retorna informações de configuração das Notificações definidas como Dictionary</returns>
        [DrasaLin("Dictionary<string, string> GetNotificationInfo(string tagGroupName, string notificationAlias)", "ZentaDex_SVTag_GetNotificationInfo1")]
        public static Dictionary<string, string> GetNotificationInfo(string groupName, string notificationAlias)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.GetNotificationInfo(groupName, notificationAlias);
            }
            return TagsGroupUtil.GetNotificationInfoAsDictionary(groupName, notificationAlias);
        }

        /// <summary>
        /// Cria uma Notificação em uma Tag Dinâmica. A criação da notificação em Tags Estáticas não é suportada
        /// </summary>
        /// <param name="groupName">Nome do Grupo de Tags</param>
        /// <param name="alias">Alias da notificação</param>
        /// <param name="properties">Lista contendo informações da Notificação</param>
        /// <returns></returns>
        [DrasaLin("int CreateNotification(string groupName, string alias, Dictionary<string, string> properties)", "ZentaDex_SVTag_CreateNotification")]
        public static int CreateNotification(string groupName, string alias, Dictionary<string, string> properties)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.CreateNotification(groupName, alias, properties);
            }
            return TagsGroupUtil.CreateNotification(groupName, alias, properties);
        }

        /// <summary>
        /// Delete uma Notificação de uma Tag Dinâmica. A remoção da notificação em Tags Estáticas não é suportada
        /// </summary>
        /// <param name="groupName">Nome do Grupo de Tags</param>
        /// <param name="alias">Alias da Notificação</param>
        /// <returns></returns>
        [DrasaLin("int DeleteNotification(string groupName, string alias)", "ZentaDex_SVTag_DeleteNotification")]
        public static int DeleteNotification(string groupName, string alias)
        {
            if (ViewerTagManager.IsRunning)
            {
                return ViewerTagManager.DeleteNotification(groupName, alias);
            }
            return TagsGroupUtil.DeleteNotification(groupName, alias);
        }
        #endregion

        #endregion

        #region ByteVariableFunctions

        /// <summary>
        /// Gets the specified bit.
        /// </summary>
        /// <param name="operand"></param>
        /// <param name="bitPosition"></param>
        /// <returns></returns>
        [DrasaLin("bool GetBit(uint operand, int bitPosition)", "ZentaDex_SVTags_GetBit1")]
        public static bool GetBit(uint operand, int bitPosition)
        {
            // For example GetBit(5u, 2) tests mask 4 and returns true. The shift is done on int,
            // so only the low five bits of bitPosition count: 32 acts as 0 and -1 as 31. Bit 31
            // still works. 1 << 31 is int.MinValue, both operands widen to long, and 0x80000000u
            // AND that is nonzero.
            return ((operand & (1 << bitPosition)) != 0);
        }

        /// <summary>
        /// Gets the specified bit.
        /// </summary>
        /// <param name="operand"></param>
        /// <param name="bitPosition"></param>
        /// <returns></returns>
        [DrasaLin("bool GetBit(int operand, int bitPosition)", "ZentaDex_SVTags_GetBit2")]
        public static bool GetBit(int operand, int bitPosition)
        {
            // Same mask rule as the uint overload. Bit 31 is the sign bit, so GetBit(-1, 31) is
            // true.
            return ((operand & (1 << bitPosition)) != 0);
        }

        /// <summary>
        /// Sets the specified bit.
        /// </summary>
        /// <param name="operand"></param>
        /// <param name="bitValue"></param>
        /// <param name="bitPosition"></param>
        /// <returns></returns>
        [DrasaLin("uint SetBit(uint operand, bool bitValue, int bitPosition)", "ZentaDex_SVTags_SetBit1")]
        public static uint SetBit(uint operand, bool bitValue, int bitPosition)
        {
            // Clearing uses the inverted mask and setting ORs the mask in. For example SetBit(10u,
            // false, 1) gives 8 and SetBit(8u, true, 0) gives 9. The shift count is taken modulo
            // 32, so position 33 changes bit 1. operand is a value parameter, so only the returned
            // value carries the change.
            if (!bitValue)
            {
                operand &= ~((uint)1 << bitPosition);
            }
            else
            {
                operand |= ((uint)1 << bitPosition);
            }

            return operand;
        }

        /// <summary>
        /// Sets the specified bit.
        /// </summary>
        /// <param name="operand"></param>
        /// <param name="bitValue"></param>
        /// <param name="bitPosition"></param>
        /// <returns></returns>
        [DrasaLin("int SetBit(int operand, bool bitValue, int bitPosition)", "ZentaDex_SVTags_SetBit2")]
        public static int SetBit(int operand, bool bitValue, int bitPosition)
        {
            // Works like the uint overload. Setting bit 31 makes the result negative: SetBit(0,
            // true, 31) is int.MinValue (-2147483648).
            if (!bitValue)
            {
                operand &= ~((int)1 << bitPosition);
            }
            else
            {
                operand |= ((int)1 << bitPosition);
            }

            return operand;
        }

        #endregion
    }
}
