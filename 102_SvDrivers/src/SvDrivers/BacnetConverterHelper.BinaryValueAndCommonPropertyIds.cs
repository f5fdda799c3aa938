/*
 * Maps BACnet property names given as strings to System.IO.BACnet.BacnetPropertyIds values. One
 * mapper covers the binary value property set and a smaller one covers common properties. Both
 * cast their object argument to string, so a non-string argument throws InvalidCastException while
 * null is accepted. Matching is exact and case-sensitive through string equality, and most lookups
 * narrow by string length and then by first character before the full comparison. Any name no
 * branch recognizes, including null and the empty string, yields PROP_OBJECT_IDENTIFIER, so a
 * caller cannot tell an unknown name from a real Object_Identifier request.
 */
namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        #region Метод возвращает идентификатор свойства по его текстовому представлению
        /// <summary>
        /// Возвращает идентификатор свойства BACnet по его имени.
        /// Для неизвестного имени возвращается PROP_OBJECT_IDENTIFIER.
        /// </summary>
        /// <param name="i">Имя свойства (строка).</param>
        /// <returns>Идентификатор свойства.</returns>
        static System.IO.BACnet.BacnetPropertyIds BinaryValuePropertyId(object i)
        {
            // A direct cast rather than as: a boxed value of another type, such as an int, throws
            // InvalidCastException here, while a null reference passes through as a null string.
            string strPropertyId = (string)i;
            // These nine names are tried first with plain equality, before any length dispatch;
            // the string == operator returns false for null, so a null name fails every test and
            // reaches the else branch.
            if (strPropertyId == "Object_Name")
                return System.IO.BACnet.BacnetPropertyIds.PROP_OBJECT_NAME;
            else if (strPropertyId == "Present_Value")
                return System.IO.BACnet.BacnetPropertyIds.PROP_PRESENT_VALUE;
            else if (strPropertyId == "Description")
                return System.IO.BACnet.BacnetPropertyIds.PROP_DESCRIPTION;
            else if (strPropertyId == "Event_State")
                return System.IO.BACnet.BacnetPropertyIds.PROP_EVENT_STATE;
            else if (strPropertyId == "Reliability")
                return System.IO.BACnet.BacnetPropertyIds.PROP_RELIABILITY;
            else if (strPropertyId == "Profile_Name")
                return System.IO.BACnet.BacnetPropertyIds.PROP_PROFILE_NAME;
            else if (strPropertyId == "Active_Text")
                return System.IO.BACnet.BacnetPropertyIds.PROP_ACTIVE_TEXT;
            else if (strPropertyId == "Inactive_Text")
                return System.IO.BACnet.BacnetPropertyIds.PROP_INACTIVE_TEXT;
            else if (strPropertyId == "Change_Of_State_Time")
                return System.IO.BACnet.BacnetPropertyIds.PROP_CHANGE_OF_STATE_TIME;
            else
            {
                // Guards the Length read below; null gets the same default as an unknown name.
                if (strPropertyId == null)
                    return System.IO.BACnet.BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;

                //Это часть была захардкожена. Просто строковое усечение проверяется очень долго.
                int iLen = strPropertyId.Length;
                // The first character is a second key; an empty string gets '\0', which matches no
                // case, so empty input falls through to the default at the end.
                char c = iLen > 0 ? strPropertyId[0] : '\0';
                // Each name below sits under the case equal to its exact character count and,
                // where there is an inner switch, under its first letter, so a name added under
                // the wrong length can never match. Example: "Minimum_Off_Time" has 16 characters,
                // goes to case 16, and one comparison returns PROP_MINIMUM_OFF_TIME.
                switch (iLen)
                {
                    case 10:
                        if (strPropertyId == "Time_Delay")
                            return System.IO.BACnet.BacnetPropertyIds.PROP_TIME_DELAY;
                        break;
                    // Several 11-character names share this length, so the first letter splits
                    // them: "Object_Type" starts with 'O' and is found by the second comparison in
                    // that branch.
                    case 11:
                        switch (c)
                        {
                            case 'O':
                                if (strPropertyId == "Object_Name")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_OBJECT_NAME;
                                else if (strPropertyId == "Object_Type")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_OBJECT_TYPE;
                                else break;
                            case 'A':
                                if (strPropertyId == "Alarm_Value")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_ALARM_VALUE;
                                else break;
                            case 'N':
                                if (strPropertyId == "Notify_Type")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_NOTIFY_TYPE;
                                else break;
                        }
                        break;
                    case 12:
                        switch (c)
                        {
                            case 'E':
                                if (strPropertyId == "Event_Enable")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_EVENT_ENABLE;
                                else break;
                            case 'S':
                                if (strPropertyId == "Status_Flags")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_STATUS_FLAGS;
                                else break;
                        }
                        break;
                    // Priority_Array and Out_Of_Service both have 14 characters and differ at the
                    // first letter, so at most one full comparison is made.
                    case 14:
                        switch (c)
                        {
                            case 'P':
                                if (strPropertyId == "Priority_Array")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_PRIORITY_ARRAY;
                                else break;
                            case 'O':
                                if (strPropertyId == "Out_Of_Service")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                                else break;
                        }
                        break;
                    // Minimum_On_Time (15) and Minimum_Off_Time (16) differ in length, so each has
                    // its own case with no first-letter test.
                    case 15:
                        if (strPropertyId == "Minimum_On_Time")
                            return System.IO.BACnet.BacnetPropertyIds.PROP_MINIMUM_ON_TIME;
                        break;
                    case 16:
                        if (strPropertyId == "Minimum_Off_Time")
                            return System.IO.BACnet.BacnetPropertyIds.PROP_MINIMUM_OFF_TIME;
                        break;
                    // Three 17-character names, each with a different first letter, so each branch
                    // makes one full comparison.
                    case 17:
                        switch (c)
                        {
                            case 'A':
                                if (strPropertyId == "Acked_Transitions")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                                break;
                            case 'O':
                                if (strPropertyId == "Object_Identifier")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                                break;
                            case 'E':
                                if (strPropertyId == "Event_Time_Stamps")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                                else break;
                        }
                        break;
                    // Notification_Class and Relinquish_Default both have 18 characters; 'N' or
                    // 'R' selects the single comparison to make.
                    case 18:
                        switch (c)
                        {
                            case 'N':
                                if (strPropertyId == "Notification_Class")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                                else break;
                            case 'R':
                                if (strPropertyId == "Relinquish_Default")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_RELINQUISH_DEFAULT;
                                else break;
                        }
                        break;
                    case 19:
                        if (strPropertyId == "Elapsed_Active_Time")
                            return System.IO.BACnet.BacnetPropertyIds.PROP_ELAPSED_ACTIVE_TIME;
                        break;
                    case 21:
                        if (strPropertyId == "Change_Of_State_Count")
                            return System.IO.BACnet.BacnetPropertyIds.PROP_CHANGE_OF_STATE_COUNT;
                        break;
                    // Both 25-character names begin with 'T', so the first letter does not
                    // separate them and the branch compares against each in turn.
                    case 25:
                        switch (c)
                        {
                            case 'T':
                                if (strPropertyId == "Time_Of_Active_Time_Reset")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_TIME_OF_ACTIVE_TIME_RESET;
                                else if (strPropertyId == "Time_Of_State_Count_Reset")
                                    return System.IO.BACnet.BacnetPropertyIds.PROP_TIME_OF_STATE_COUNT_RESET;
                                else break;
                        }
                        break;
                }
                // Reached for lengths with no case, such as 0 or 13, and for names whose length
                // and first letter fit a case but whose text does not; for example "Time_Delays"
                // has 11 characters and starts with 'T', which no inner case at 11 handles.
                return System.IO.BACnet.BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
        #endregion

        #region Метод возвращает идентификатор общего свойства по его текстовому представлению

        /// <summary>
        /// Возвращает идентификатор одного из общих свойств BACnet по его имени.
        /// Для неизвестного имени возвращается PROP_OBJECT_IDENTIFIER.
        /// </summary>
        /// <param name="i">Имя свойства (строка).</param>
        /// <returns>Идентификатор свойства.</returns>
        static System.IO.BACnet.BacnetPropertyIds ParseCommonPropertyId(object i)
        {
            // Same cast rule as in BinaryValuePropertyId: a non-string argument throws, and null is
            // mapped to the default below.
            string strPropertyId = (string)i;
            // Must come before the Length read; without it a null name would throw
            // NullReferenceException.
            if (strPropertyId == null)
                return System.IO.BACnet.BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;

            //Это часть была захардкожена. Просто строковое усечение проверяется очень долго.
            int iLen = strPropertyId.Length;
            // As in the other method, an empty name gives '\0' and matches none of the cases.
            char c = iLen > 0 ? strPropertyId[0] : '\0';

            // Only a handful of names are known here, each under its length and first letter.
            // Binary-value names such as "Status_Flags" (12 characters, 'S') are not listed here
            // and return the default.
            switch (iLen)
            {
                // Date_List, 9 characters starting with 'D', is recognized here but not by
                // BinaryValuePropertyId, which returns the default for it.
                case 9:
                    switch (c)
                    {
                        case 'D':
                            if (strPropertyId == "Date_List")
                                return System.IO.BACnet.BacnetPropertyIds.PROP_DATE_LIST;
                            else break;
                    }
                    break;
                case 11:
                    switch (c)
                    {
                        case 'O':
                            if (strPropertyId == "Object_Name")
                                return System.IO.BACnet.BacnetPropertyIds.PROP_OBJECT_NAME;
                            else if (strPropertyId == "Object_Type")
                                return System.IO.BACnet.BacnetPropertyIds.PROP_OBJECT_TYPE;
                            else break;
                        // Description also has 11 characters, so at this length the first letter
                        // separates it from the two names that start with Object_.
                        case 'D':
                            if (strPropertyId == "Description")
                                return System.IO.BACnet.BacnetPropertyIds.PROP_DESCRIPTION;
                            break;
                    }
                    break;
                case 12:
                    switch (c)
                    {
                        case 'P':
                            if (strPropertyId == "Profile_Name")
                                return System.IO.BACnet.BacnetPropertyIds.PROP_PROFILE_NAME;
                            break;
                    }
                    break;
                case 13:
                    switch (c)
                    {
                        case 'P':
                            if (strPropertyId == "Present_Value")
                                return System.IO.BACnet.BacnetPropertyIds.PROP_PRESENT_VALUE;
                            break;
                    }
                    break;
                case 17:
                    switch (c)
                    {
                        case 'O':
                            if (strPropertyId == "Object_Identifier")
                                return System.IO.BACnet.BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                            break;
                    }
                    break;
            }
            // Unknown, empty or unmatched names give the object-identifier property, just as in
            // BinaryValuePropertyId.
            return System.IO.BACnet.BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
        }
        #endregion
    }
}
