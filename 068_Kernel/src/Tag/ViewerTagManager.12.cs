using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

using Kernel;
using Kernel.Engine;
using static Kernel.Tag.TagTypesConverter;
using static Kernel.AppClient.Queries;
using Kernel.Helpers;
using static Kernel.Helpers.Logger;
using Kernel.Clients;
using Kernel.Security;
using Kernel.Database;
using Kernel.Tag.Retentive;
using Npgsql;
using System.Timers;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using ServiceCommonTypes.Tags;
using static Kernel.Tag.TagManipulator;
using static Kernel.ConfigureControls;
using ServiceCommonTypes;
using Kernel.AppClient;
using Kernel.Security.SecurityForPanels;
using Kernel.Helpers.HelperClasses;
using static ConfigSuite.Localization.Translator;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Tag
{
    /// <summary>
    /// Se encarga del manejo de las propiedades de los tags en el proceso de los viewers dont use CommonTags.cs
    /// </summary>
    public partial class ViewerTagManager
    {
        private static TagsClientEngine m_TagsClientEngine;

        /// <summary>
        /// Propiedades suscritas por el viewer
        /// </summary>
        private static Dictionary<TagKey, ITagProperty> m_DictSubscribedProperties;

        public static string CLEAR_LOCK_MUTEX_NAME;
        public const string m_cSystemTagsFolderName = "SystemTags";
        public static Guid Id;

        /// <summary>
        /// Reports false when no engine exists. Otherwise the connection is checked for this
        /// process's ProcessGuid.
        /// </summary>
        public static bool IsConnected
        {
            get { return (m_TagsClientEngine != null) ? m_TagsClientEngine.IsConnected(ConfigSuite.RuntimeConfiguration.Program.ProcessGuid) : false; }
        }

        /// <summary>
        /// Returns 0 when no engine exists. The engine-less fallbacks in this class are 0, false or
        /// null, so callers cannot tell "not started" apart from a negative reply.
        /// </summary>
        public static int GetRedundantStatus()
        {
            if (m_TagsClientEngine != null)
                return m_TagsClientEngine.GetRedundantStatus();
            else
                return 0;
        }

        public static bool CheckNumberOfViewers()
        {
            if (m_TagsClientEngine != null)
                return m_TagsClientEngine.CheckNumberOfViewers();
            else
                return false;

        }

        public static bool PingView(string id, string ip)
        {
            if (m_TagsClientEngine != null)
                return m_TagsClientEngine.ViewPing(id, ip);
            else
                return false;
        }

        public static bool RemoveViewer(string id)
        {
            if (m_TagsClientEngine != null)
                return m_TagsClientEngine.RemoveViewer(id);
            else
                return false;
        }

        private static HashSet<string> m_listOfViewerTagsNames;

        /// <summary>
        /// Diccionario de variables viewer. string el nombre del tag y la propiedad y object el valor de la variable.
        /// </summary>
        private static Dictionary<string, object> m_DictViewerVariables;

        /// <summary>
        /// Timer utilizado para guardar las variables de viewerTags
        /// </summary>
        private static System.Timers.Timer m_Timer;

        /// <summary>
        /// Retentive variable de viewer
        /// </summary>
        private static RetentiveValue m_CurrentRetViewer = null;

        /// <summary>
        /// Para saber si esta corriendo el runner de este TagManager.
        /// </summary>
        public static bool IsRunning
        { get; set; }

        /// <summary>
        /// Para saber si se puede remover una subscripcion
        /// </summary>
        public static bool CanRemoveViewSubscription
        {
            get { return m_CanRemoveViewSubscription; }
            set { m_CanRemoveViewSubscription = value; }
        }

        /// <summary>
        /// Para saber si se puede remover una subscripcion
        /// </summary>
        private static bool m_CanRemoveViewSubscription;

        /// <summary>
        /// Para saber cada cuanto se abre los servicios del tags para no saturar el thread de arranque
        /// </summary>
        private static long m_Delay;

        /// <summary>
        /// Diccionario de viewers con listas de los cambios para el servidor
        /// </summary>
        private static Dictionary<long, List<ChangedItemWithTypeServer>> m_DictChangesForServerPerViewer;

        /// <summary>
        ///  Determina si se pueden agregar nuevas suscripciones
        /// </summary>
        public static bool CanAddSubscriptions;

        /// <summary>
        /// Nombre del PostgreSQL server
        /// </summary>
        private static string m_PostgreSQLServer;

        /// <summary>
        /// Nombre del PostgreSQL Port
        /// </summary>
        private static string m_PostgreSQLPort;

        private static DateTime m_StartDateTime;

        private static DateTime m_LastDateTime;

        private static TagBool m_BoolTag;

        private static TagDateTime m_DateTimeTag;

        private static TagFloat m_FloatTag;

        /// <summary>
        /// Inicializa algunos valores y arranca el cliente de tags
        /// </summary>
        public static bool Init(TagEventType eventType = TagEventType.Asynchronous)
        {
            //se crea solo la primera ves
            if (m_DictSubscribedProperties == null)
            {
                try
                {
                    // The dictionary is created before the other setup steps. If one of them
                    // throws, the dictionary is set back to null, so the next Init call runs the
                    // setup again.
                    m_DictSubscribedProperties = new Dictionary<TagKey, ITagProperty>();

                    // Obtener la TimeZone del RT
                    Paths.Project = HelpersServiceClients.GetProjectPath();
                    HelpersServiceClients.GetRTTimeZoneInfo();

                    //creo el security handler del viewer
                    SecurityHandler.init();
                    //inicializo project settings componentes gráficos
                    ProjectSettingsHandler.initProjectSettings(Paths.Project, new RStream(Paths.Project));

                    ViewerTagManager.Id = Guid.NewGuid();
                }
                catch (Exception ex)
                {
                    Log(MessageSeverity.Error, ex);
                    m_DictSubscribedProperties = null;
                    return false;
                }
            }
            //hay que llenar todo esto cuando se hace el init
            if (m_TagsClientEngine != null)
                m_TagsClientEngine.Stop();
            m_TagsClientEngine = new TagsClientEngine(eventType);
            IsRunning = true;
            // IsRunning is true while Run executes and afterwards holds whether the connection
            // succeeded.
            bool isConnected = m_TagsClientEngine.Run(EngType.Threaded);
            IsRunning = isConnected;
            //llena las variables de viewerTag 
            FillViewerTags();
            return isConnected;
        }

        /// <summary>
        /// Detiene el viewerTagManager
        /// </summary>
        public static void StopRemote(bool stopServers = true)
        {
            // Esperar a que termine de cerrar lo de los clientes.

            System.Threading.Thread.Sleep(1000);

            IsRunning = false;

            // Each subscribed property is disposed before the dictionary is set to null. Setting
            // it to null makes the next Init run its first-time setup again.
            var dict = m_DictSubscribedProperties;
            if (dict != null)
            {
                lock (dict)
                {
                    // Cuando se cierra el viewer ya no se necesitan las subscripciones
                    foreach (KeyValuePair<TagKey, ITagProperty> item in dict)
                        item.Value.Dispose();
                    dict.Clear();
                    m_DictSubscribedProperties = null;
                }
            }

            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }

            if (m_DictViewerVariables != null)
            {
                m_DictViewerVariables.Clear();
                m_DictViewerVariables = null;
            }

            if (m_listOfViewerTagsNames != null)
            {
                m_listOfViewerTagsNames.Clear();
                m_listOfViewerTagsNames = null;
            }

            if (m_CurrentRetViewer != null)
                m_CurrentRetViewer = null;

            if (m_TagsClientEngine != null)
            {
                // When stopServers is false, only this client is stopped and the servers keep
                // running.
                if (stopServers)
                    m_TagsClientEngine.StopServers();
                m_TagsClientEngine.Stop();
                m_TagsClientEngine = null;
            }

        }


        /// <summary>
        /// Se settea por si cae el RT.
        /// </summary>
        public static void Disconnecting()
        {
            if (m_TagsClientEngine != null)
                m_TagsClientEngine.StopCheckCommunicationTimer();
        }

        /// <summary>
        /// Manda el mensaje al servidor para que responda con el nombre del tag dado el screenName 
        /// </summary>
        /// <param name="screenName"></param>
        /// <returns></returns>
        public static string GetTagNameFromScreenTagName(string screenName)
        {
            if (m_TagsClientEngine != null)
                return m_TagsClientEngine.GetTagNameFromScreenTagName(screenName);
            else
                return null;
        }

        

        /// <summary>
        /// Agrega el tag al diccionario de properties del viewerTagManager
        /// </summary>
        /// <param name="TagKey"></param>
        /// <param name="viewerTag"></param>
        /// <returns>Se pudo o no sleccionar</returns>
        private static bool SelectTag(object TagKey, bool viewerTag = false)
        {
            bool lockTaken = false;
            ITagProperty myProperty = null;
            object value = null;
            Dictionary<TagKey, ITagProperty> dict = null;
            try
            {
                ChangedItemWithTypeServer propServ = m_TagsClientEngine.GetPropertyFromTag(((TagKey)TagKey).Name, ((TagKey)TagKey).PropertyIndex);
                if (propServ != null && !string.IsNullOrEmpty(propServ.Key))
                {
                    myProperty = CreateTagFromServer(propServ, TagKey);
                    dict = m_DictSubscribedProperties;
                    Monitor.Enter(dict, ref lockTaken);
                    lockTaken = true;
                    try
                    {
                        dict.Add((TagKey)TagKey, myProperty);

                        // The VALUE of a screen-local tag is left out of the server subscription
                        // because its value comes from the retained store or from ALARM_PRIORITY
                        // below. Every other property, and the VALUE of a normal tag, is
                        // subscribed.
                        if (((TagKey)TagKey).PropertyIndex != ((byte)Property.VALUE) || !IsViewerTag(((TagKey)TagKey).Name))
                        {
                            m_TagsClientEngine.AddPropertyToSubscribe(((TagKey)TagKey).Name, ((TagKey)TagKey).PropertyIndex, viewerTag);
                        }
                    }
                    catch (ArgumentException ae)
                    {
                        // Podría entrar acá si el mensaje de agregar un tag fuera de cadena, es decir el server lo esta mandando antes de lo que llega el mensaje del acknowleage del mensaje anterior.
                        ITagProperty existing;
                        if (dict.TryGetValue((TagKey)TagKey, out existing) && existing != myProperty)
                        {
                            myProperty.Dispose();
                            myProperty = existing;
                        }
                        if (dict.ContainsKey((TagKey)TagKey) && !m_TagsClientEngine.IsPropertySubscribed(((TagKey)TagKey).Name, ((TagKey)TagKey).PropertyIndex))
                        {
                            m_TagsClientEngine.AddPropertyToSubscribe(((TagKey)TagKey).Name, ((TagKey)TagKey).PropertyIndex, viewerTag);
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(dict);
                }

                //obtener las variables viewer seteadas para el tag
                if (myProperty != null && ((TagKey)TagKey).PropertyIndex == ((byte)Property.VALUE) && IsViewerTag(((TagKey)TagKey).Name))
                {
                    value = LoadViewerTagRetentive(((TagKey)TagKey).Name);
                    if (value == null)
                    {
                        ITagProperty otherProperty = GetTagProperty(new TagKey(((TagKey)TagKey).Name, ((byte)Property.ALARM_PRIORITY)), false);
                        if (otherProperty != null)
                            value = otherProperty.Value;
                    }
                    if (value != null)
                        myProperty.Value = value;
                }
            }
            return true;
        }

        /// <summary>
        /// La utilizo porque para qque uda mas rapido y para qque me devuelva todas las tags al mismo tiempo
        /// </summary>
        /// <param name="TagKey"></param>
        /// <param name="List_Properties"></param>
        /// <returns></returns>
        private static Dictionary<int, ITagProperty> GetPropertiesFromTag(object TagKey, List<byte> List_Properties)
        {
            bool lockTaken = false;
            Dictionary<int, ITagProperty> temp = new Dictionary<int, ITagProperty>();

            if (List_Properties == null || List_Properties.Count == 0)
            {
                return temp;
            }

            for (int i = 0; i < List_Properties.Count;)
            {
                byte id = List_Properties[i];
                TagKey key = new TagKey(((string)TagKey), id);
                if (m_DictSubscribedProperties.ContainsKey(key))
                {
                    temp.Add(id, m_DictSubscribedProperties[key]);
                    List_Properties.RemoveAt(i);
                }
                else
                {
                    i++;
                }
                key = null;
            }

            try
            {
                if (List_Properties.Count > 0)
                {
                    // The server is asked using the upper-cased name. Keys built from the reply
                    // use the server's own key, while keys looked up in the cache loop above use
                    // the name exactly as passed in.
                    List<ChangedItemWithTypeServer> listOfPropertiesFromTags = m_TagsClientEngine.GetPropertiesFromTag(((string)TagKey).ToUpper(), List_Properties.ToArray()).ToList();

                    for (int i = 0; i < listOfPropertiesFromTags.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(listOfPropertiesFromTags[i].Key))
                        {

                            TagKey key = new TagKey(listOfPropertiesFromTags[i]);
                            if (!m_DictSubscribedProperties.ContainsKey(key))
                            {
                                ITagProperty myProperty = CreateTagFromServer(listOfPropertiesFromTags[i], key);
                                // The lock is taken once at the first new property and held for
                                // the rest of the loop. It is released only in the finally block,
                                // so lockTaken must be checked before entering again.
                                if (!lockTaken)
                                {
                                    Monitor.Enter(m_DictSubscribedProperties, ref lockTaken);
                                    lockTaken = true;
                                }
                                try
                                {
                                    // temp.Add is placed before the dictionary Add, so on a
                                    // duplicate key in temp the ArgumentException skips both the
                                    // dictionary insert and the subscribe.
                                    temp.Add(key.PropertyIndex, myProperty);
                                    m_DictSubscribedProperties.Add(key, myProperty);
                                    m_TagsClientEngine.AddPropertyToSubscribe(((string)TagKey).ToUpper(), key.PropertyIndex, false);
                                }
                                catch (ArgumentException ae)
                                {
                                    if (m_DictSubscribedProperties.ContainsKey(key) && !m_TagsClientEngine.IsPropertySubscribed(((string)TagKey).ToUpper(), key.PropertyIndex))
                                    {
                                        m_TagsClientEngine.AddPropertyToSubscribe(((string)TagKey).ToUpper(), key.PropertyIndex, false);
                                    }
                                }
                            }
                            else
                            {
                                temp.Add(key.PropertyIndex, m_DictSubscribedProperties[key]);
                            }
                        }
                        // Each server item is disposed and its slot set to null once it has been
                        // turned into a property. This also applies to items with an empty Key,
                        // which are dropped.
                        if (listOfPropertiesFromTags[i] != null)
                        {
                            listOfPropertiesFromTags[i].Dispose();
                        }
                        listOfPropertiesFromTags[i] = null;
                    }
                    if (listOfPropertiesFromTags != null)
                    {
                        listOfPropertiesFromTags.Clear();
                    }
                    listOfPropertiesFromTags = null;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_DictSubscribedProperties);
                }
            }

            return temp;
        }
    }
}
