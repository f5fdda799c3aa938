using System;
using System.Collections.Generic;
using Kernel.Clients;
using System.Linq;
using System.Collections.Concurrent;
using ServiceCommonTypes.Tags;
using ConfigSuite.Internationalization;

namespace Kernel.Tag
{
    /// <summary>
    /// Classe che gestisce il manager Tag
    /// </summary>
    public partial class ViewerTagManager
    {
        #region -- Metodi --

        /// <summary>
        /// Restituisce la lista dei manager Tag presenti sulla macchina
        /// </summary>
        /// <returns>Array di Nome del Manager Tag</returns>
        public static string[] GetManagers()
        {
            // When m_tstRTagActions is null, callers get a one-element array holding the localized
            // engine-error text instead of null or an empty array. A list bound to the result then
            // shows that text where manager names would appear.
            if (m_tstRTagActions != null)
                return m_tstRTagActions.GetManagers();

            return new string[] { StringTable.ViewerTagManager_EngineError };
        }

        /// <summary>
        /// Restituisce la lista delle UDT presenti sulla macchina
        /// </summary>
        /// <returns>Array di Nome della UDT</returns>
        public static string[] GetUDTs()
        {
            // Same fallback as GetManagers: the one entry is the engine-error text, not a UDT
            // name.
            if (m_tstRTagActions != null)
                return m_tstRTagActions.GetUDTs();

            return new string[] { StringTable.ViewerTagManager_EngineError };
        }

        /// <summary>
        /// Identifica il manager come appartente alla lista verdadera
        /// </summary>
        /// <param name="managerName">Nome Manager Tag</param>
        /// <returns> True se appartiene altrimenti False</returns>
        public static bool IsManagerValid(string managerName)
        {
            // Without m_tstRTagActions every name counts as invalid, null included.
            if (m_tstRTagActions != null)
                return m_tstRTagActions.IsManagerValid(managerName);

            return false;
        }
        #endregion

        #region -- Allarmi --

        /// <summary>
        /// Aggiunge l'allarme LoLo a un tag
        /// </summary>
        /// <param name="tag">Nome del Tag</param>
        /// <param name="limit">Valore del limit.</param>
        /// <returns>True se ha aggiunto l'allarme altrimenti False</returns>
        public static bool EnableLoLo(string tag, double limit)
        {
            // Unlike GetManagers, there is no null check here. m_tstRTagActions must be set before any
            // alarm call, or this throws NullReferenceException. This overload leaves existing
            // subscription keys in place; only the overload with message and priority clears them
            // first.
            return m_tstRTagActions.EnableLoLo(tag, limit);
        }

        /// <summary>
        /// Aggiunge l'allarme LoLo a un tag
        /// </summary>
        /// <param name="tag">Nome del Tag</param>
        /// <param name="limit">Valore del limit.</param>
        /// <param name="message">Descrizione</param>
        /// <param name="priority">Priorità</param>
        /// <returns>True se ha aggiunto l'allarme altrimenti False</returns>
        public static bool EnableLoLo(string tag, double limit, string message, int priority)
        {
            // Controlla se l'utente ha già sottoscritto l'allarme
            RemoveOldSubscription(tag, "LoLo");

            // Crea il nuovo allarme
            return m_tstRTagActions.EnableLoLo(tag, limit, message, priority);
        }

        /// <summary>
        /// Disabilita l'allarme LoLo
        /// </summary>
        /// <param name="tag">Nome del Tag</param>
        public static void DisableLoLo(string tag)
        {
            m_tstRTagActions.DisableLoLo(tag);
        }


        /// <summary>
        /// Aggiunge l'allarme Lo al tag
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <param name="limit">Valore dell'allarme.</param>
        /// <returns>True se l'attivazione è andata a buon fine altrimenti False</returns>
        public static bool EnableLo(string tag, double limit)
        {
            return m_tstRTagActions.EnableLo(tag, limit);
        }

        /// <summary>
        /// Aggiunge l'allarme Lo al tag
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <param name="limit">Valore dell'allarme.</param>
        /// <param name="message">Descrizione</param>
        /// <param name="priority">Priorità</param>
        /// <returns>True se l'attivazione è andata a buon fine altrimenti False</returns>
        public static bool EnableLo(string tag, double limit, string message, int priority)
        {
            // Runs before the enable call, so the Lo subscribe and unsubscribe keys from an
            // earlier call are gone before the new alarm is set. Reversing the two calls would
            // clear keys after the new alarm is set.
            RemoveOldSubscription(tag, "Lo");

            return m_tstRTagActions.EnableLo(tag, limit, message, priority);
        }

        /// <summary>
        /// Disabilità l'allarme Lo del tag
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        public static void DisableLo(string tag)
        {
            m_tstRTagActions.DisableLo(tag);
        }

        /// <summary>
        /// Abilitta l'allarme per un TagEnumeration
        /// </summary>
        /// <param name="tagName">Nome del Tag</param>
        /// <param name="enumeration">Nome dell'enumeratore</param>
        /// <returns>True se l'attivazione è andata a buon fine altrimenti False</returns>
        public static bool EnableEnumeration(string tagName, string enumeration)
        {
            // Enumeration has no message and priority overload and no case in
            // RemoveOldSubscription, so no subscription keys are ever cleared for it here.
            return m_tstRTagActions.EnableEnumeration(tagName, enumeration);
        }

        /// <summary>
        /// Disabilita l'allarme di enumeration del Tag nel parametro
        /// </summary>
        /// <param name="tagName">Nome del Tag</param>
        public static void DisableEnumeration(string tagName)
        {
            m_tstRTagActions.DisableEnumeration(tagName);
        }

        /// <summary>
        /// Aggiunge l'allarme Hi al tag
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <param name="limit">Valore dell'allarme.</param>
        /// <returns>True se l'attivazione è andata a buon fine altrimenti False</returns>
        public static bool EnableHi(string tag, double limit)
        {
            return m_tstRTagActions.EnableHi(tag, limit);
        }

        /// <summary>
        /// Aggiunge l'allarme Hi al tag
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <param name="limit">Valore dell'allarme.</param>
        /// <param name="message">Descrizione</param>
        /// <param name="priority">Priorità</param>
        /// <returns>True se l'attivazione è andata a buon fine altrimenti False</returns>
        public static bool EnableHi(string tag, double limit, string message, int priority)
        {
            // Controlla se l'utente ha già sottoscritto l'allarme
            RemoveOldSubscription(tag, "Hi");

            // Crea il nuovo allarme
            return m_tstRTagActions.EnableHi(tag, limit, message, priority);
        }

        /// <summary>
        /// Disabilità l'allarme Hi al tag
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        public static void DisableHi(string tag)
        {
             // Hi and HiHi are the only Disable methods that also clear their subscription keys.
             // DisableLo, DisableLoLo and the rest leave theirs as they are.
             RemoveOldSubscription(tag, "Hi");

            m_tstRTagActions.DisableHi(tag);
        }

        /// <summary>
        /// Aggiunge l'allarme HiHi al tag
        /// </summary>
        /// <param name="tag">Nome del tag.</param>
        /// <param name="limit">Valore dell'allarme.</param>
        /// <returns>True se l'attivazione è andata a buon fine altrimenti False</returns>
        public static bool EnableHiHi(string tag, double limit)
        {
            return m_tstRTagActions.EnableHiHi(tag, limit);
        }

        /// <summary>
        /// Aggiunge l'allarme HiHi al tag
        /// </summary>
        /// <param name="tag">Nome del tag.</param>
        /// <param name="limit">Valore dell'allarme.</param>
        /// <param name="message">Descrizione</param>
        /// <param name="priority">Priorità</param>
        /// <returns>True se l'attivazione è andata a buon fine altrimenti False</returns>
        public static bool EnableHiHi(string tag, double limit, string message, int priority)
        {
            RemoveOldSubscription(tag, "HiHi");

            return m_tstRTagActions.EnableHiHi(tag, limit, message, priority);
        }


        /// <summary>
        /// Disabilità l'allarme HiHi al tag
        /// </summary>
        /// <param name="tag">Nome del tag.</param>
        public static void DisableHiHi(string tag)
        {
            // Keys are cleared before the disable call, in the same order as DisableHi.
            RemoveOldSubscription(tag, "HiHi");

            m_tstRTagActions.DisableHiHi(tag);
        }

        /// <summary>
        /// Aggiunge l'allarme alla variazione della variabile
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <param name="variance">Deviazione di accettazione.</param>
        /// <param name="timeToLevelUp">Tempo trascorso dal superamento del limite prima di far partire l'allarme</param>
        public static void EnableDeviation(string tag, double variance, int timeToLevelUp)
        {
            // This returns nothing, unlike the limit alarms, so the caller cannot tell from this
            // call whether the alarm was set. The same holds for WatchDog and Freeze.
            m_tstRTagActions.EnableDeviation(tag, variance, timeToLevelUp);
        }

        /// <summary>
        /// Aggiunge l'allarme alla variazione della variabile
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <param name="variance">Deviazione di accettazione.</param>
        /// <param name="timeToLevelUp">Tempo trascorso dal superamento del limite prima di far partire l'allarme</param>
        /// <param name="message">Descrizione</param>
        /// <param name="priority">Priorità</param>
        public static void EnableDeviation(string tag, double variance, int timeToLevelUp, string message, int priority)
        {
            // Controlla se l'utente ha già sottoscritto l'allarme
            RemoveOldSubscription(tag, "Deviation");

            // The removal above must stay ahead of this call, as in the limit alarms.
            m_tstRTagActions.EnableDeviation(tag, variance, timeToLevelUp, message, priority);
        }

        /// <summary>
        /// Disabilità l'allarme alla variazione della variabile
        /// </summary>
        /// <param name="tag">Nome Tag</param>
        public static void DisableDeviation(string tag)
        {
            m_tstRTagActions.DisableDeviation(tag);
        }

        /// <summary>
        /// Aggiunge l'allarme alla variazione del tag
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <param name="time">Tempo di attesa per la variazione del tag.</param>
        public static void EnableWatchDog(string tag, int time)
        {
            m_tstRTagActions.EnableWatchDog(tag, time);
        }

        /// <summary>
        /// Aggiunge l'allarme alla variazione del tag
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <param name="time">Tempo di attesa per la variazione del tag.</param>
        /// <param name="message">Descrizione</param>
        /// <param name="priority">Priorità</param>
        public static void EnableWatchDog(string tag, int time, string message, int priority)
        {
            // Controlla se l'utente ha già sottoscritto l'allarme
            RemoveOldSubscription(tag, "WatchDog");

            m_tstRTagActions.EnableWatchDog(tag, time, message, priority);
        }

        /// <summary>
        /// Disabilità l'allarme alla variazione del tag
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        public static void DisableWatchDog(string tag)
        {
            m_tstRTagActions.DisableWatchDog(tag);
        }

        /// <summary>
        /// Aggiunge l'allarme di Freeze ad una variabile
        /// </summary>
        /// <param name="tag">Nome della variabile (tag).</param>
        /// <param name="deadband">Limite.</param>
        /// <param name="time">Tempo aspetto.</param>
        public static void EnableFreeze(string tag, double deadband, int time)
        {
            m_tstRTagActions.EnableFreeze(tag, deadband, time);
        }

        /// <summary>
        /// Aggiunge l'allarme di Freeze ad una variabile
        /// </summary>
        /// <param name="tag">Nome della variabile (tag).</param>
        /// <param name="deadband">Limite.</param>
        /// <param name="time">Tempo aspetto.</param>
        /// <param name="message">Descrizione</param>
        /// <param name="priority">Priorità</param>
        public static void EnableFreeze(string tag, double deadband, int time, string message, int priority)
        {
            // Controlla se l'utente ha già sottoscritto l'allarme
            RemoveOldSubscription(tag, "Freeze");

            m_tstRTagActions.EnableFreeze(tag, deadband, time, message, priority);
        }

        /// <summary>
        /// Disabilità l'allarme di Freeze attivato su una variabile
        /// </summary>
        /// <param name="tag">Nome della variabile</param>
        public static void DisableFreeze(string tag)
        {
            m_tstRTagActions.DisableFreeze(tag);
        }

        /// <summary>
        /// Aggiunge l'allarme se il valore del Tag diventa positivo
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <returns>True se l'attivazione è andata a buon fine altrimenti False</returns>
        public static bool EnableBooleanTrue(string tag)
        {
             return m_tstRTagActions.EnableBooleanTrue(tag);
        }

        /// <summary>
        /// Aggiunge l'allarme se il valore del Tag diventa positivo
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <param name="message">Descrizione</param>
        /// <param name="priority">Priorità</param>
        /// <returns>True se l'attivazione è andata a buon fine altrimenti False</returns>
        public static bool EnableBooleanTrue(string tag, string message, int priority)
        {
            // Controlla se l'utente ha già sottoscritto l'allarme
            RemoveOldSubscription(tag, "True");

            // The "True" type cleared above maps to the BooleanOn subscribe and unsubscribe keys
            // in RemoveOldSubscription, not to keys named True.
            return m_tstRTagActions.EnableBooleanTrue(tag, message, priority);
        }

        /// <summary>
        /// Disabilità l'allarme di positività al tag
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        public static void DisableBooleanTrue(string tag)
        {
            m_tstRTagActions.DisableBooleanTrue(tag);
        }

        /// <summary>
        /// Abilitta l'allarme di quando diventa falso
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <returns>True se l'attivazione è andata a buon fine altrimenti False</returns>
        public static bool EnableBooleanFalse(string tag)
        {
            return m_tstRTagActions.EnableBooleanFalse(tag);
        }

        /// <summary>
        /// Abilitta l'allarme di quando diventa falso
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        /// <param name="message">Descrizione</param>
        /// <param name="priority">Priorità</param>
        /// <returns>True se l'attivazione è andata a buon fine altrimenti False</returns>
        public static bool EnableBooleanFalse(string tag, string message, int priority)
        {
            // Controlla se l'utente ha già sottoscritto l'allarme
            RemoveOldSubscription(tag, "False");

            // "False" maps to the BooleanOff keys in RemoveOldSubscription. It is the only
            // five-character type there.
            return m_tstRTagActions.EnableBooleanFalse(tag, message, priority);
        }

        /// <summary>
        /// Disabilità l'allarme di quando diventa falso
        /// </summary>
        /// <param name="tag">Nome del tag</param>
        public static void DisableBooleanFalse(string tag)
        {
            m_tstRTagActions.DisableBooleanFalse(tag);
        }

        /// <summary>
        /// Rimuove dalla lista delle sottoscritture, una vecchia sottoscrizione
        /// </summary>
        /// <param name="tag">Nome del tag.</param>
        /// <param name="type">Tipo dell'allarme</param>
        private static void RemoveOldSubscription(string tag, string type)
        {
            if (type == null)
                return;

            // Se ci sono sottoscrizioni, forza a rimuoverle. 
            switch (type.Length)
            {
                // The switch first narrows by length, then each case compares the whole string
                // with ==, which is ordinal and case-sensitive. So "lo" or "HI" removes nothing;
                // only the exact literals passed by the Enable and Disable methods match. A new
                // alarm kind needs its literal added under the case for its length.
                case 2:
                    {
                        // Lo and Hi share length 2, while LoLo and HiHi fall under case 4, so "Lo"
                        // never clears the LoLo keys and "LoLo" never clears the Lo keys.
                        if (type == "Lo")
                        {
                            // Each kind removes both its subscribe key and its unsubscribe key for
                            // the tag. The key pairs the tag name with the TagProtocol value cast
                            // to int, so it only matches entries stored under that same pair.
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.LoSubscribe));
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.LoUnSubscribe));
                        }
                        else if (type == "Hi")
                        {
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.HiSubscribe));
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.HiUnSubscribe));
                        }
                        break;
                    }
                case 4:
                    {
                        // The first character picks the branch before the full compare. True, LoLo
                        // and HiHi start with different letters, so at most one branch can match.
                        char tipoAllarme = type[0];

                        if (tipoAllarme == 'T')
                        {
                            if (type == "True")
                            {
                                RemoveSubscription(new TagKey(tag, (int)TagProtocol.BooleanOnSubscribe));
                                RemoveSubscription(new TagKey(tag, (int)TagProtocol.BooleanOnUnSubscribe));
                                break;
                            }
                        }
                        else if (tipoAllarme == 'L')
                        {
                            if (type == "LoLo")
                            {
                                RemoveSubscription(new TagKey(tag, (int)TagProtocol.LoLoSubscribe));
                                RemoveSubscription(new TagKey(tag, (int)TagProtocol.LoLoUnSubscribe));
                                break;
                            }
                        }
                        else if (tipoAllarme == 'H')
                        {
                            if (type == "HiHi")
                            {
                                RemoveSubscription(new TagKey(tag, (int)TagProtocol.HiHiSubscribe));
                                RemoveSubscription(new TagKey(tag, (int)TagProtocol.HiHiUnSubscribe));
                                break;
                            }
                        }
                        // Every path through this case ends in a break, so a four-character type
                        // other than True, LoLo or HiHi removes nothing.
                        break;
                    }
                case 5:
                    {
                        if (type == "False")
                        {
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.BooleanOffSubscribe));
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.BooleanOffUnSubscribe));
                        }
                        break;
                    }
                case 6:
                    {
                        if (type == "Freeze")
                        {
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.FreezeSubscribe));
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.FreezeUnSubscribe));
                        }
                        break;
                    }
                case 8:
                    {
                        if (type == "WatchDog")
                        {
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.WatchDogSubscribe));
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.WatchDogUnSubscribe));
                        }

                        break;
                    }
                case 9:
                    {
                        if (type == "Deviation")
                        {
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.DeviationSubscribe));
                            RemoveSubscription(new TagKey(tag, (int)TagProtocol.DeviationUnSubscribe));
                        }

                        break;
                    }
            }
        }
        #endregion

        #region Alarm Filtering
        /// <summary>
        /// Restituisce una lista di tutti i nomi dei tag che hanno valori allarmati.
        /// </summary>
        /// <param name="startDate">Data di partenza</param>
        /// <param name="types">Tipo allarme</param>
        /// <param name="state">Allarmi true unack or false unack</param>
        /// <returns> Lista di tags allarmati</returns>
        public static List<string> GetAllAlarmedTags(DateTime? startDate, List<string> types, int state)
        {
            // The arguments go to m_tstRTagActions unchanged. A null startDate or a null types list is
            // not replaced or checked here.
            return m_tstRTagActions.GetAllAlarmedTags(startDate, types, state);
        }

        /// <summary>
        /// Restituisce una lista di tutti i nomi dei tag che hanno degli allarmi in stato di ack.
        /// </summary>
        /// <param name="startDate">Data di partenza</param>
        /// <param name="types">Tipo allarme</param>
        /// <param name="state">Allarmi true unack or false unack</param>
        /// <returns> Lista di tags allarmati</returns>
        public static List<string> GetAllAcknowledgedTags(DateTime? startDate, List<string> types, int state)
        {
            return m_tstRTagActions.GetAllAcknowledgedTags(startDate, types, state);
        }

        /// <summary>
        /// Restituisce una lista di tutti i nomi dei tag che ritornano in normale.
        /// </summary>
        /// <param name="startDate">Data di partenza</param>
        /// <param name="types">Tipo allarme</param>
        /// <param name="state">Allarmi true unack or false unack</param>
        /// <returns> Lista di tags allarmati</returns>
        public static List<string> GetAllNormalizedTags(DateTime? startDate, List<string> types, int state)
        {
            return m_tstRTagActions.GetAllNormalizedTags(startDate, types, state);
        }

        /// <summary>
        /// Restituisce una lista di tutti i nomi dei tag che hanno valori allarmati.
        /// </summary>
        /// <param name="startDate">Data di partenza</param>
        /// <param name="types">Tipo allarme</param>
        /// <param name="state">Allarmi true unack or false unack</param>
        /// <returns>Numero di allarmi</returns>
        public static int GetAlarmedTagsNumber(DateTime? startDate, List<string> types, int state)
        {
            // Takes the same arguments as GetAllAlarmedTags and returns a count in place of the
            // names.
            return m_tstRTagActions.GetAlarmedTagsNumber(startDate, types, state);
        }

        /// <summary>
        /// Restituisce una lista di tutti i nomi dei tag che hanno degli allarmi in stato di ack.
        /// </summary>
        /// <param name="startDate">Data di partenza</param>
        /// <param name="types">Tipo allarme</param>
        /// <param name="state">Allarmi true unack or false unack</param>
        /// <returns>Numero di allarmi</returns>
        public static int GetAcknowledgedTagsNumber(DateTime? startDate, List<string> types, int state)
        {
            return m_tstRTagActions.GetAcknowledgedTagsNumber(startDate, types, state);
        }

        /// <summary>
        /// Restituisce una lista di tutti i nomi dei tag che ritornano in normale.
        /// </summary>
        /// <param name="startDate">Data di partenza</param>
        /// <param name="types">Tipo allarme</param>
        /// <param name="state">Allarmi true unack or false unack</param>
        /// <returns>Numero di allarmi</returns>
        public static int GetNormalizedTagsNumber(DateTime? startDate, List<string> types, int state)
        {
            return m_tstRTagActions.GetNormalizedTagsNumber(startDate, types, state);
        }

        /// <summary>
        /// Restituisce lo stato dell'allarme assegnato ad un tag
        /// </summary>
        /// <param name="tagName">Nome del tag</param>
        /// <param name="type">Tipo di allarme per il quale restituire lo stato.</param>
        /// <returns>Stato dell'allarme</returns>
        public static string GetTagAlarmStatus(string tagName, string type)
        {
            return m_tstRTagActions.GetTagAlarmStatus(tagName, type);
        }

        /// <summary>
        /// Restituisce tutti gli allarmi di un stato
        /// </summary>
        /// <param name="tagName">Nome del tag</param>
        /// <param name="state">Stato dell'allarme</param>
        /// <returns>Lista degli allarmi nello stato selezionato</returns>
        public static List<string> GetTagAlarmsByState(string tagName, int state)
        {
            return m_tstRTagActions.GetTagAlarmsByState(tagName, state);
        }

        /// <summary>
        /// Propaga l'ack di un allarme.
        /// </summary>
        /// <param name="tagName">Nome tag</param>
        /// <param name="types">Tipi di allarme</param>
        public static void Ack(string tagName, List<string> types)
        {
            m_tstRTagActions.Ack(tagName, types);
        }

        /// <summary>
        /// Applica il filtro specificato nel dizionario dei filtri
        /// </summary>
        /// <param name="tagName"> Nome tag </param>
        /// <param name="filters"> Lista filtri </param>
        /// <param name="satisfies"> Flag that indicates whether it returns the elements matching the criteria specified in the the to exclude the matching criteria </param>
        /// <param name="excludeMembers"> Flag whether to exclude non-member of the criteria of the community of Tag. </param>
        /// <returns>Lista degli allarmi filtrati</returns>
        public static List<string> Filter(string tagName, Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)
        {
            // ToList builds a new list from the sequence m_tstRTagActions returns, so the caller owns a
            // separate copy. If the sequence is deferred, it is evaluated here, once. A null
            // result makes ToList throw ArgumentNullException.
            return m_tstRTagActions.Filter(tagName, filters, satisfies, excludeMembers).ToList();
        }

        /// <summary>
        /// Restituisce tutti i tag di un gruppo
        /// </summary>
        /// <param name="groupName">Nome del gruppo</param>
        /// <param name="showError"> Show eventual search errors </param>
        /// <returns>Lista dei tag del gruppo</returns>
        public static List<string> GetTagsFromGroup(string groupName, bool showError = true)
        {
            // showError defaults to true and is handed on unchanged, so callers that omit it get
            // the default behaviour of m_tstRTagActions.
            return m_tstRTagActions.GetTagsFromGroup(groupName, showError);
        }

        /// <summary>
        /// Returns all tags of a group
        /// </summary>
        /// <param name="groupId">The id of the group containing the group tags</param>
        /// <returns>List of tags of group</returns>
        public static List<string> GetTagsFromGroupId(string groupId)
        {
            return m_tstRTagActions.GetTagsFromGroupId(groupId);
        }
        #endregion
    }
}
