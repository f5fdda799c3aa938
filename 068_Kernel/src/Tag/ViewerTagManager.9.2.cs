using System;
using Kernel.Clients;
using ServiceCommonTypes.Tags;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
        /// <summary>
        /// Handler signature: sender carries the tag name and e carries the alarm or trigger name,
        /// both as strings; any other runtime type throws InvalidCastException at the casts below.
        /// </summary>
        private static void RemoveSubscription(object sender, object e)
        {
            // Only the nine listed names remove a subscription; any other string, including
            // "Deviation" spelled differently, falls through silently and leaves the subscription
            // in place.
            switch ((string)e)
            {
                case "Hi":
                    {
                        TagKey key = new TagKey((string)sender, AlarmType.Hi);
                        RemoveSubscription(key);
                    }
                    break;
                // The text "Deviation" maps to AlarmType.Dev, so the incoming name and the enum
                // member name differ here, unlike the other alarm cases.
                case "Deviation":
                    {
                        TagKey key = new TagKey((string)sender, AlarmType.Dev);
                        RemoveSubscription(key);
                    }
                    break;
                case "Lo":
                    {
                        TagKey key = new TagKey((string)sender, AlarmType.Lo);
                        RemoveSubscription(key);
                    }
                    break;
                case "LoLo":
                    {
                        TagKey key = new TagKey((string)sender, AlarmType.LoLo);
                        RemoveSubscription(key);
                    }
                    break;
                case "HiHi":
                    {
                        TagKey key = new TagKey((string)sender, AlarmType.HiHi);
                        RemoveSubscription(key);
                    }
                    break;
                // From here on the key is built from a TriggerType instead of an AlarmType, so
                // alarm and trigger subscriptions for the same tag name are separate keys.
                case "True":
                    {
                        TagKey key = new TagKey((string)sender, TriggerType.TRUE);
                        RemoveSubscription(key);
                    }
                    break;
                case "False":
                    {
                        TagKey key = new TagKey((string)sender, TriggerType.FALSE);
                        RemoveSubscription(key);
                    }
                    break;
                // The text "WatchDog" maps to TriggerType.WATCH_DOG; the string must match case
                // and spelling exactly, since switch on string is ordinal.
                case "WatchDog":
                    {
                        TagKey key = new TagKey((string)sender, TriggerType.WATCH_DOG);
                        RemoveSubscription(key);
                    }
                    break;
                case "Freeze":
                    {
                        TagKey key = new TagKey((string)sender, TriggerType.FREEZE);
                        RemoveSubscription(key);
                    }
                    break;
            }
        }

        #region alarm info
        /// <summary>
        /// Function which is used to get all tags which were in 'state' state from date 'startDate',
        /// and its alarms are in types iis filtererd parameter.
        /// </summary>
        /// <param name="startDate"> earliest date from which tags are returned</param>
        /// <param name="types">list of alarm types which is tag filtered by</param>
        /// <param name="state"> state of tag alarm 0 alarmed, 1 acknowledged, 2 normalized </param>
        /// <returns></returns>
        public static List<string> GetAllAlarmedTags(DateTime? startDate, List<string> types, int state) { return Pef4zYcSlf.GetAllAlarmedTags(startDate, types, state); }
        /// <summary>
        /// Function which is used to get all tags which were in 'state' state from date 'startDate',
        /// and its alarms are in types iis filtererd parameter.
        /// </summary>
        /// <param name="startDate"> earliest date from which tags are returned</param>
        /// <param name="types">list of alarm types which is tag filtered by</param>
        /// <param name="state"> state of tag alarm 0 alarmed, 1 acknowledged, 2 normalized </param>
        /// <returns></returns>
        public static List<string> GetAllAcknowledgedTags(DateTime? startDate, List<string> types, int state) { return Pef4zYcSlf.GetAllAcknowledgedTags(startDate, types, state); }
        /// <summary>
        /// Function which is used to get all tags which were in 'state' state from date 'startDate',
        /// and its alarms are in types iis filtererd parameter.
        /// </summary>
        /// <param name="startDate"> earliest date from which tags are returned</param>
        /// <param name="types">list of alarm types which is tag filtered by</param>
        /// <param name="state"> state of tag alarm 0 alarmed, 1 acknowledged, 2 normalized </param>
        /// <returns></returns>
        public static List<string> GetAllNormalizedTags(DateTime? startDate, List<string> types, int state) { return Pef4zYcSlf.GetAllNormalizedTags(startDate, types, state); }

        /// <summary>
        /// Function which is used to gets number of alarmed tags  from date 'startDate',
        /// and its alarms are in types is filtererd parameter.
        /// </summary>
        /// <param name="startDate"> earliest date from which tags are returned</param>
        /// <param name="types">list of alarm types which is tag filtered by</param>
        /// <param name="state"> state of tag alarm 0 alarmed, 1 acknowledged, 2 normalized </param>
        /// <returns></returns>
        public static int GetAlarmedTagsNumber(DateTime? startDate, List<string> types, int state) { return Pef4zYcSlf.GetAlarmedTagsNumber(startDate, types, state); }

        /// <summary>
        /// Function which is used to gets number of acknowledged tags  from date 'startDate',
        /// and its alarms are in types is filtererd parameter.
        /// </summary>
        /// <param name="startDate"> earliest date from which tags are returned</param>
        /// <param name="types">list of alarm types which is tag filtered by</param>
        /// <param name="state"> state of tag alarm 0 alarmed, 1 acknowledged, 2 normalized </param>
        /// <returns></returns>
        public static int GetAcknowledgedTagsNumber(DateTime? startDate, List<string> types, int state) { return Pef4zYcSlf.GetAcknowledgedTagsNumber(startDate, types, state); }

        /// <summary>
        /// Function which is used to gets number of normalized tags  from date 'startDate',
        /// and its alarms are in types is filtererd parameter.
        /// </summary>
        /// <param name="startDate"> earliest date from which tags are returned</param>
        /// <param name="types">list of alarm types which is tag filtered by</param>
        /// <param name="state"> state of tag alarm 0 alarmed, 1 acknowledged, 2 normalized </param>
        /// <returns></returns>
        public static int GetNormalizedTagsNumber(DateTime? startDate, List<string> types, int state) { return Pef4zYcSlf.GetNormalizedTagsNumber(startDate, types, state); }

        /// <summary>
        /// Functon which returns alarm state of tag.
        /// </summary>
        /// <param name="tagName">name of tag whose state is returned</param>
        /// <param name="type">inhibit proprety of tag</param>
        /// <returns></returns>
        public static string GetTagAlarmStatus(string tagName, string type) { return Pef4zYcSlf.GetTagAlarmStatus(tagName, type); }

        /// <summary>
        /// No null check on the client here; with no client set this throws rather than returning
        /// an empty list.
        /// </summary>
        public static List<string> GetTagAlarmsByState(string tagName, int state) { return Pef4zYcSlf.GetTagAlarmsByState(tagName, state); }

        /// <summary>
        /// No null check and no return value, so the caller cannot tell from this call whether the
        /// acknowledgement succeeded.
        /// </summary>
        public static void Ack(string tagName, List<string> types) { Pef4zYcSlf.Ack(tagName, types); }

        #endregion alarm info

        /// <summary>
        /// Filters tags based on the contents of their properties.
        /// </summary>
        /// <param name="tagName"> Name of a tag or folder to be filtered within. Empty string means all tags.</param>
        /// <param name="filters"> Each key is the name of a property to filter by, each value is a regular expression</param>
        /// <param name="satisfies"> If false, return only tags that don't satisfy the filter. If true, return those
        /// that do satisfy the filter. </param>
        /// <param name="excludeMembers">Exclude the members of arrays from the results.
        /// Instead just return the name of the array.</param>
        /// <returns> A list of MDM names of tags that satisfy the filter</returns>
        public static List<string> Filter(string tagName, Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)
        {
            // ToList copies the client's result into a new list, so the caller may modify it
            // without touching what the client returned.
            return Pef4zYcSlf.Filter(tagName, filters, satisfies, excludeMembers).ToList();
        }

        /// <summary>
        /// Gives every tag from tag group.
        /// </summary>
        /// <param name="groupName"> Name of a tag group being queried. </param>
        /// <returns> A list of names of all tags that group consist of.</returns>
        public static List<string> GetTagsFromGroup(string groupName, bool showError = true)
        {
            // showError is passed through to the client, which decides whether a failure is
            // reported to the user.
            return Pef4zYcSlf.GetTagsFromGroup(groupName, showError);
        }

        /// <summary>
        /// Same lookup as GetTagsFromGroup but by group id, and with no showError option.
        /// </summary>
        public static List<string> GetTagsFromGroupId(string groupId)
        {
            return Pef4zYcSlf.GetTagsFromGroupId(groupId);
        }

        /// <summary>
        /// Gives every notifiaction that tag group contain
        /// </summary>
        /// <param name="groupName"> Name of a tag group being queried. </param>
        /// <returns> A list of dictionaries which have info of notification.</returns>
        public static List<Dictionary<string, string>> GetNotificationInfo(string groupName)
        {
            return Pef4zYcSlf.GetNotificationInfo(groupName);
        }

        /// <summary>
        /// Gives info about notification in dictionary
        /// </summary>
        /// <param name="groupName">Name of tagGroup being queried</param>
        /// <param name="notificationAlias"> Name of eMail notification being queried.</param>
        /// <returns> Dictionary which have info of notification.</returns>
        public static Dictionary<string, string> GetNotificationInfo(string groupName, string notificationAlias)
        {
            return Pef4zYcSlf.GetNotificationInfo(groupName, notificationAlias);
        }

        /// <summary>
        /// Creates a notification in tagGroup
        /// </summary>
        /// <param name="groupName">Name of tagGroup being queried</param>
        /// <param name="alias">Name of eMail notification being queried</param>
        /// <param name="properties">Dictionary which contain propeties that are read from dialog box</param>
        /// <returns> Return  0 if there was no error, -1 if notification with that alias already exist, -2 if there was no tagGroup with that name, -3 if database was not accessiable</returns>
        public static int CreateNotification(string groupName, string alias, Dictionary<string, string> properties)
        {
            // The integer result codes come from the client and are returned unchanged; callers
            // must handle each negative value separately.
            return Pef4zYcSlf.CreateNotification(groupName, alias, properties);
        }

        /// <summary>
        /// Deletes a notification from tagGroup
        /// </summary>
        /// <param name="groupName">Name of tagGroup being queried</param>
        /// <param name="alias">Name of eMail notification being queried</param>
        ///  <returns> Return  0 if there was no error, -1 if notification with that alias not exist, -2 if there was no tagGroup with that name, -3 if database was not accessiable</returns>
        public static int DeleteNotification(string groupName, string alias)
        {
            return Pef4zYcSlf.DeleteNotification(groupName, alias);
        }

        /// <summary>
        /// Returns an empty placeholder tag for a data type name; the name is compared with the
        /// exact EnumTagType.ToString() text, so "string" or "Int" do not match and fall to the
        /// None branch.
        /// </summary>
        public static ITypeString GetFakeTag(string tagType)
        {
            // A factory is created on every call even when a cached placeholder is returned, so
            // the cache saves the tag construction, not the factory.
            TagFactory factory = new TagFactory();

            // None placeholders are never cached; each call with "None" or an unknown name returns
            // a new instance.
            if (tagType == EnumTagType.None.ToString())
            { return factory.Create(EnumTagType.None); }

            else if (tagType == EnumTagType.String.ToString())
            {
                // String, Boolean, DateTime, Float and Integer placeholders are created once and
                // then shared, so every caller gets the same instance; changing one changes it for
                // all later callers.
                if (MmgFJA15vC != null)
                    return MmgFJA15vC;

                // If the factory returns something that is not a TagString, the as-cast stores
                // null, the method returns null, and the next call tries to create it again.
                MmgFJA15vC = factory.Create(EnumTagType.String) as TagString;
                return MmgFJA15vC;
            }

            else if (tagType == EnumTagType.Boolean.ToString())
            {
                // The check and the assignment are not synchronized, so two threads calling at the
                // same time may each create an instance; the last assignment is the one kept.
                if(UUFFVEqXkC!=null)
                    return UUFFVEqXkC;

                UUFFVEqXkC = factory.Create(EnumTagType.Boolean) as TagBool;
                return UUFFVEqXkC;
            }

            else if (tagType == EnumTagType.DateTime.ToString())
            {
                if (ym4F225PGQ != null)
                    return ym4F225PGQ;

                ym4F225PGQ=factory.Create(EnumTagType.DateTime) as TagDateTime;
                return ym4F225PGQ;
            }

            else if (tagType == EnumTagType.Float.ToString())
            {
                if (s1HFpB2Ybq != null)
                    return s1HFpB2Ybq;

                s1HFpB2Ybq=factory.Create(EnumTagType.Float) as TagFloat;
                return s1HFpB2Ybq;
            }

            else if(tagType == EnumTagType.Integer.ToString())
            {
                if (oPNFrKyEPv != null)
                    return oPNFrKyEPv;

                oPNFrKyEPv =factory.Create(EnumTagType.Integer) as TagInteger;
                return oPNFrKyEPv;
            }
            else
                return factory.Create(EnumTagType.None);

        }

        #region Create

        /// <summary>
        /// Funkcija salje zahtev Config servisu da kreira novi dokument (fajl).
        /// </summary>
        /// <param name="docName">Ime novog dokumenta(fajla)</param>
        /// <returns> Vraca True ako nije doslo do greske ili False ako je doslo do greske.</returns>
        public static bool Create(string docName)
        {
            // Create and the other members that check the client first return false instead of
            // throwing when no client is set; methods without this check throw
            // NullReferenceException in that case.
            if(Pef4zYcSlf == null)
            {
                return false;
            }
            return Pef4zYcSlf.Create(docName);
        }

        /// <summary>
        /// Returns false when no client is set; otherwise returns the client's result unchanged.
        /// </summary>
        public static bool CreateTag(string docName, string tagName, string type)
        {
            if (Pef4zYcSlf == null)
            {
                return false;
            }
            return Pef4zYcSlf.CreateTag(docName, tagName, type);
        }

        /// <summary>
        /// The three dimensions are passed to the client as given; no range check is done here.
        /// </summary>
        public static bool CreateArray(string docName, string tagName, string type, int dim1, int dim2, int dim3)
        {
            if (Pef4zYcSlf == null)
            {
                return false;
            }
            return Pef4zYcSlf.CreateArray(docName, tagName, type, dim1, dim2, dim3);
        }

        #endregion

        /// <summary>
        /// This function is used to "copy data types" in ternimal (this activity is consisted of delete the representation 
        /// of tagToPaste tag in terminal and make a new representation based on tagToCopy tag)
        /// </summary>
        /// <param name="tagToCopy">The name of tag whose data types are copied.</param>
        /// <param name="tagToPaste">The name of tag whose representation is deleted 
        /// and make new representation based on tagToCopy tag. </param>
        /// <returns>Return  0 (CopyDataTypes_SUCC) if there was no error, -1 (CopyDataTypes_FAIL) if database was not accessiable.</returns>
        public static int CopyDataTypes(string tagToCopy, string tagToPaste, bool CopyAllProperties)
        {
            // Unlike most members below, this has no null check on the client, so calling it
            // before the client is set throws instead of returning -1.
            return Pef4zYcSlf.CopyDataTypes(tagToCopy, tagToPaste, CopyAllProperties);
        }

        #region Izmena
        /// <summary>
        /// Funkcija salje zahtev Config Servisu da se u zadatom dokument(fajl) kreira novi tag sa zadatim parametrima.
        /// </summary>
        /// <param name="docName">Ime dokumenta(fajla) u kome se dodaje novi tag</param>
        /// <param name="tagName">Ime novog tag-a</param>
        /// <param name="type">Tip novog tag-a</param>
        /// <returns> Vraca True ako nije doslo do greske ili False ako je doslo do greske.</returns>
        public static bool CreateDynamicTag(string docName, string tagName, string type)
        {
            if (Pef4zYcSlf == null)
            {
                return false;
            }
            return Pef4zYcSlf.CreateDynamicTag(docName, tagName, type);
        }
        #endregion

        #region Delete

        /// <summary>
        /// Funkcija salje zahtev Config servisu da obrise zadatog tag-a iz "in-memory" prostora.
        /// </summary>
        /// <param name="tagName">Ime tag-a kojeg je potrebno obrisati</param>
        /// <returns> Vraca True ako nije doslo do greske ili False ako je doslo do greske.</returns>
        public static bool DeleteTag(string tagName)
        {
            if (Pef4zYcSlf == null)
            {
                return false;
            }
            return Pef4zYcSlf.DeleteTag(tagName);
        }

        #endregion

        #region INFORM

        /// <summary>
        /// Funkcija kojom se dobavljaju informacije o svim dodatim konekcijama za koje je zadati tag ulazni ili izlazni kanal.
        /// </summary>
        /// <param name="tagName">Ime tag-a ciji se I/O capm-ovi prikazuju</param>
        /// <returns> Lista sa jednim velikim stringom unutar u kome se nalaze svi tipovi konekcija izabranog taga </returns>
        public static List<string> GetCommunicationInfo(string tagName)
        {
            // With no client set, an empty list is returned, so callers cannot tell "no client"
            // apart from "tag has no connections".
            if (Pef4zYcSlf == null)
            {
                return new List<string>();
            }
            return Pef4zYcSlf.GetCommunicationInfo(tagName);
        }

        /// <summary>
        /// Funkcija koja vraca informacije o simulatorima iz koji je prihvata zadatog taga.
        /// </summary>
        /// <param name="tagName">Ime tag-a ciji se simulatori prikazuju</param>
        /// <returns> Lista sa informacijama o izabranim simulatorima </returns>
        public static List<string> GetSimulationInfo(string tagName)
        {
            // Returns an empty list when there is no client, the same value as a tag with no
            // simulators.
            if (Pef4zYcSlf == null)
            {
                return new List<string>();
            }
            return Pef4zYcSlf.GetSimulationInfo(tagName);
        }
        /// <summary>
        /// Funkcija koja vraca informacije o vremenima cuvanja podataka, tip cuvanja srednja vrednost zadatog taga
        /// </summary>
        /// <param name="tagName">Ime tag-a cija se istorija citanja prikazuje</param>
        /// <returns> Lista sa svim informacijama o confiugraciji svih storage capova  </returns>
        public static List<string> GetHistoryInfo(string tagName)
        {
            // Returns an empty list when there is no client, the same value as a tag with no
            // stored history.
            if (Pef4zYcSlf == null)
            {
                return new List<string>();
            }
            return Pef4zYcSlf.GetHistoryInfo(tagName);
        }

        /// <summary>
        /// Funkcija koja vraca alarm istorije prikljucene za zadat tag
        /// </summary>
        /// <param name="tagName">Ime tag-a o cijim se alarm istorijama dobavljaju informacije</param>
        /// <returns> Lista sa svim informacijama o svim alarm istorijama, za zadat tag </returns>
        public static List<string> GetAlarmHistoryInfo(string tagName)
        {
            if (Pef4zYcSlf == null)
            {
                return new List<string>();
            }
            return Pef4zYcSlf.GetAlarmHistoryInfo(tagName);
        }
        /// <summary>
        /// Funkcija koja vraca informacije o svim alarm-ovima prisutnim u zadatom tag-u
        /// </summary>
        /// <param name="tagName">Ime tag-a o cijim su se alarm-ovima dobavljale informacije</param>
        /// <returns> Lista sa informacijama o svim prisutnim alarmima u zadatom tag-u </returns>
        public static List<string> GetAlarmInfo(string tagName)
        {
            if (Pef4zYcSlf == null)
            {
                return new List<string>();
            }
            return Pef4zYcSlf.GetAlarmInfo(tagName);
        }

        /// <summary>
        /// Funkcija koja vraca informacije o svim trigerima prisutnim u zadatom tag-u
        /// </summary>
        /// <param name="tagName">Ime tag-a o cijim su se trigerima dobavljale informacije</param>
        /// <returns> Lista sa informacijama o svim prisutnim trigerima u zadatom tag-u </returns>
        public static List<string> GetTriggersInfo(string tagName)
        {
            if (Pef4zYcSlf == null)
            {
                return new List<string>();
            }
            return Pef4zYcSlf.GetTriggersInfo(tagName);
        }

        #endregion INFORM

        #region OTHER STUFF

        /// <summary>
        /// Funkcija koja vraca listu svih tag-ova i njihov tip unutar dokumenta odredjenog posebnim parametrom
        /// </summary>
        /// <param name="docName">Naziv dokumenta koji se dobavlja</param>
        /// <returns> Lista naziva i tipova svih tag-ova koji se nalaze u trazenom dokumentu</returns>
        public static List<string> GetListOfTags(string docName)
        {
            // Returns an empty list when there is no client, the same value as an empty document.
            if (Pef4zYcSlf == null)
            {
                return new List<string>();
            }
            return Pef4zYcSlf.GetListOfTags(docName);
        }

        #endregion OTHER STUFF

        #region TAG GROUPS

        /// <summary>
        /// Creates an group of tags that has identical type of data that is stored in it and coresponding functions.
        /// </summary>
        /// <param name="groupName"> Name of a tag group being created</param>
        /// <returns>Return false if client was null and the CreateTagsGroup return value if it was not</returns>
        public static bool CreateTagsGroup(string groupName)
        {
            if(Pef4zYcSlf == null)
            {
                return false;
            }
            return Pef4zYcSlf.CreateTagsGroup(groupName);
        }

        /// <summary>
        /// Deletes an existing tag group.
        /// </summary>
        /// <param name="groupName"> Name of a tag group being deleted</param>
        /// <returns>Return false if client was null and the DeleteTagsGroup return value if it was not</returns>
        public static bool DeleteTagsGroup(string groupName)
        {
            // Same rule as the other group members, written with the condition reversed: the
            // client is called only when it is set, otherwise false.
            if(Pef4zYcSlf != null)
            {
                return Pef4zYcSlf.DeleteTagsGroup(groupName);
            }
            return false;
        }

        /// <summary>
        /// Adds passed tags in an existing tag group.
        /// </summary>
        /// <param name="groupName"> Name of an exising tag group.</param>
        /// <param name="tagsName">Lists of names of tags that needs to be added.</param>
        /// <returns>Return false if client was null and the AddTagsToGroup return value if it was not</returns>
        public static bool AddTagsToGroup(string groupName, List<string> tagsName)
        {
            // The tag list goes to the client as is; null, empty or duplicate entries are not
            // filtered here.
            if(Pef4zYcSlf == null)
            {
                return false;
            }
            return Pef4zYcSlf.AddTagsToGroup(groupName, tagsName);
        }

        /// <summary>
        /// Removes tags from an existing tag group.
        /// </summary>
        /// <param name="groupName"> Name of an exising tag group.</param>
        /// <param name="tagsName">Lists of names of tags that needs to be removed.</param>
        /// <returns>Return false if client was null and the RemoveTagsFromGroup return value if it was not</returns>
        public static bool RemoveTagsFromGroup(string groupName, List<string> tagsName)
        {
            // The tag list goes to the client as is; the result reflects the client's handling of
            // names not in the group.
            if (Pef4zYcSlf == null)
            {
                return false;
            }
            return Pef4zYcSlf.RemoveTagsFromGroup(groupName, tagsName);
        }
        #endregion TAG GROUPS
    }
}
