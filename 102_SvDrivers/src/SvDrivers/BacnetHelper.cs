/*
 * Converts BACnet property data in both directions between a driver item's value list and the
 * BacnetValue types the BACnet library reads and writes. GetTypedValue turns a DriverItem's values
 * into a typed object chosen by property id. GetBacnetValues then wraps that object in the
 * BacnetValue array to send. GetSmartViewValues goes the other way, flattening one read
 * BacnetValue into a list of display objects. Weekly schedules, calendar date lists and exception
 * schedules travel as XML strings, each with a writer that builds the XML and a parser that reads
 * it back. All members are static and share no state, but GetBacnetValues must get the same
 * property id that produced the typed object, or the cases will not line up.
 */
using BACnet;
using BACnet.Base;
using System;
using System.Collections.Generic;
using System.IO.BACnet;
using System.IO.BACnet.Storage;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace SvDrivers
{
    public class BacnetHelper
    {
        #region Typed Object values
        /// <summary>
        /// Picks a conversion by numeric property id, so ids with no enum name (142, 166, 351 and
        /// so on) are matched as plain integers. The result is a converted scalar, a BacnetValue
        /// array, a daily-schedule array or a calendar entry. GetBacnetValues expects that shape
        /// for the same id.
        /// </summary>
        public static object GetTypedValue(DriverItem item, BacnetPropertyIds propertyType)
        {
            // Stays an empty string when the item is null, when a branch finds no values, or when
            // the present value or date list entry is null.
            object typedValue = "";
            if (item != null)
            {
                switch ((int)propertyType)
                {
                    #region bit string values
                    // The bit-string cases first join the values into a string of 0 and 1 digits.
                    // The number passed is the least count of values needed; fewer values throw
                    // inside ArmarStringCsv.
                    case (int)BacnetPropertyIds.PROP_LIMIT_ENABLE:
                        typedValue = (BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, ArmarStringCsv(item, 2)));
                        break;
                    case (int)BacnetPropertyIds.PROP_EVENT_ENABLE:
                    case (int)BacnetPropertyIds.PROP_ACKED_TRANSITIONS:
                    case (int)BacnetPropertyIds.PROP_ACK_REQUIRED:
                        typedValue = (BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, ArmarStringCsv(item, 3)));
                        break;
                    case (int)BacnetPropertyIds.PROP_STATUS_FLAGS:
                        typedValue = (BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, ArmarStringCsv(item, 4)));
                        break;
                    #endregion

                    #region list values
                    // Each value is converted on its own and wrapped in a BacnetValue.
                    // GetBacnetValues returns this array unchanged for the same ids.
                    case (int)BacnetPropertyIds.PROP_OBJECT_PROPERTY_REFERENCE:
                    case (int)BacnetPropertyIds.PROP_ALARM_VALUES:
                    case (int)BacnetPropertyIds.PROP_FAULT_VALUES:
                    case 166:
                    case (int)BacnetPropertyIds.PROP_PRIORITY:
                    case 175:
                    case 351:
                    case 352:
                    case (int)BacnetPropertyIds.PROP_RECIPIENT_LIST:
                    case (int)BacnetPropertyIds.PROP_DEVICE_ADDRESS_BINDING:
                    case 185:
                        typedValue = ArmarStringCsv(item);
                        break;
                    case 142:
                    case 143:
                    case 179:
                        // Every value gets the TIME application tag after conversion, whatever its
                        // type was before.
                        List<BacnetValue> timeValues = new List<BacnetValue>();
                        foreach (object timeValue in item.Values)
                        {
                            timeValues.Add(new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_TIME,
                                BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, timeValue)));
                        }
                        typedValue = timeValues.ToArray();
                        break;
                    #endregion

                    #region present value
                    case (int)BacnetPropertyIds.PROP_PRESENT_VALUE:
                        if (item.Values.Count > 0)
                        {
                            object presentValue = item.Values[0];
                            if (presentValue != null)
                            {
                                // A value whose text is "NULL" in any case becomes a one-element
                                // array with the NULL tag rather than a converted scalar.
                                // GetBacnetValues passes such an array straight through for the
                                // present value.
                                if (presentValue.ToString().ToUpper() == "NULL")
                                {
                                    typedValue = new List<BacnetValue> { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_NULL, null) }.ToArray();
                                }
                                else
                                {
                                    typedValue = (BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, item.Values[0]));
                                }
                            }
                        }
                        break;
                    case (int)BacnetPropertyIds.PROP_PRIORITY_ARRAY:
                        List<BacnetValue> priorities = new List<BacnetValue>();
                        foreach (object priority in item.Values)
                        {
                            // A null entry is treated as the text "NULL", so it takes the NULL-tag
                            // path below.
                            string priorityText = (priority != null) ? priority.ToString() : "NULL";
                            int priorityInt;
                            object priorityValue;
                            // Numbers stay as they are, "NULL" gives a null value, "TRUE" in any
                            // case gives 1 and any other text gives 0. For example, {"5", null,
                            // "true", "abc"} becomes Enumerated 5, Null, Enumerated 1, Enumerated
                            // 0.
                            if (int.TryParse(priorityText, out priorityInt))
                            {
                                priorityValue = priorityInt;
                            }
                            else if (priorityText != null && priorityText.ToUpper() == "NULL")
                            {
                                priorityValue = null;
                            }
                            else if (priorityText.ToUpper() == "TRUE")
                            {
                                priorityValue = 1;
                            }
                            else
                            {
                                priorityValue = 0;
                            }
                            // Only a null value gets the NULL tag; every other entry is tagged
                            // ENUMERATED.
                            priorities.Add(new BacnetValue((priorityValue != null) ? BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED : BacnetApplicationTags.BACNET_APPLICATION_TAG_NULL, priorityValue));
                        }
                        typedValue = priorities.ToArray();
                        break;
                    #endregion

                    #region Schedule Objects
                    case (int)BacnetPropertyIds.PROP_WEEKLY_SCHEDULE:
                        // Holds seven slots. Slots with no matching value keep their default, and
                        // a null value gets an empty BacnetDailySchedule. Each non-null value must
                        // be the XML that ConvertBacnetDailySchedule produces.
                        BACnet.Base.BacnetDailySchedule[] daySchedules = new BacnetDailySchedule[7];
                        for (int i = 0; i < item.Values.Count; i++)
                        {
                            daySchedules[i] = (item.Values[i] != null) ? ConvertDataToWeeklySchedule((item.Values[i]).ToString()) : new BacnetDailySchedule();
                        }
                        typedValue = daySchedules;
                        break;
                    case (int)BacnetPropertyIds.PROP_DATE_LIST:
                        // Only the first value is read, as the XML that ConvertCalendarEntrytoXml
                        // produces.
                        if (item.Values.Count > 0 && item.Values[0] != null)
                        {
                            typedValue = ConvertDataToBacnetCalendarEntry((item.Values[0]).ToString());
                        }
                        break;
                    case (int)BacnetPropertyIds.PROP_EFFECTIVE_PERIOD:
                        List<BacnetValue> periodDates = new List<BacnetValue>();
                        // Accepts either DateTime objects or text that DateTime.TryParse reads.
                        // Null or unparseable entries are dropped, so the array can be shorter
                        // than the value list.
                        for (int d = 0; d < item.Values.Count; d++)
                        {
                            DateTime? periodDate = null;
                            object dateValue = item.Values[d];
                            DateTime parsedDate;
                            if (dateValue is DateTime)
                            {
                                periodDate = (DateTime)dateValue;
                            }
                            else if (dateValue != null && DateTime.TryParse(item.Values[d].ToString(), out parsedDate))
                            {
                                periodDate = parsedDate;
                            }
                            if (periodDate.HasValue)
                            {
                                periodDates.Add(new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_DATE, periodDate.Value));
                            }
                        }
                        typedValue = periodDates.ToArray();
                        break;
                    case (int)BacnetPropertyIds.PROP_EXCEPTION_SCHEDULE:
                        // Only the first value is read, as exception-schedule XML. A missing or
                        // null value gives an empty array.
                        typedValue = ConvertDataToExceptionSchedule(item.Values.Count > 0 ? item.Values[0]?.ToString() : null);
                        break;
                    #endregion

                    default:
                        // Every other property converts only the first value and ignores the rest.
                        if (item.Values.Count > 0)
                        {
                            typedValue = (BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, item.Values[0]));
                        }
                        break;
                }
            }
            return typedValue;
        }

        /// <summary>
        /// Builds one BacnetValue per item value, with no explicit tag. Callers must pass a
        /// DriverItem, since the cast throws on any other type.
        /// </summary>
        private static object ArmarStringCsv(object i)
        {
            List<BacnetValue> valores = new List<BacnetValue>();
            DriverItem item = (DriverItem)i;
            foreach (object st in item.Values)
            {
                object converted = BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, st);
                valores.Add(new BacnetValue(converted));
            }
            return valores.ToArray();
        }

        /// <summary>
        /// Returns an empty string for a null item or null value list. Otherwise every value is
        /// used, not just the first o; o only sets the least count required.
        /// </summary>
        private static object ArmarStringCsv(object i, int o)
        {
            string valores = "";
            if (i == null || ((DriverItem)i).Values == null)
            {
                return valores;
            }
            if (o > ((DriverItem)i).Values.Count)
            {
                throw new Exception("valor menor");
            }
            foreach (object item in ((DriverItem)i).Values)
            {
                // Each value goes through Convert.ToBoolean, so the values must be booleans,
                // numbers or the strings "True"/"False". For example, {true, 0, 1} gives
                // "TrueFalseTrue", which the replacement turns into "101".
                valores += Convert.ToBoolean(item).ToString();
            }
            valores = valores.Replace("False", "0").Replace("True", "1");
            return valores;
        }
        #endregion

        #region BACnet Values
        /// <summary>
        /// Wraps the typed object from GetTypedValue into the array to write. objectType only
        /// matters for the binary rules further down.
        /// </summary>
        public static BacnetValue[] GetBacnetValues(BacnetPropertyIds propertyType, BacnetObjectTypes objectType, object typedValue)
        {
            switch ((int)propertyType)
            {
                // These properties carry enumerations, so the raw value is tagged ENUMERATED
                // rather than letting the BacnetValue constructor choose a tag.
                case (int)BacnetPropertyIds.PROP_ALARM_VALUE:
                case (int)BacnetPropertyIds.PROP_EVENT_STATE:
                case (int)BacnetPropertyIds.PROP_NOTIFY_TYPE:
                case (int)BacnetPropertyIds.PROP_OBJECT_TYPE:
                case (int)BacnetPropertyIds.PROP_POLARITY:
                case (int)BacnetPropertyIds.PROP_RELIABILITY:
                case (int)BacnetPropertyIds.PROP_UNITS:
                case 160:
                    return new BacnetValue[] { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, typedValue) };
                // GetTypedValue already built a BacnetValue array for these ids. The 'as' cast
                // yields null if the object is anything else.
                case (int)BacnetPropertyIds.PROP_OBJECT_PROPERTY_REFERENCE:
                case (int)BacnetPropertyIds.PROP_ALARM_VALUES:
                case (int)BacnetPropertyIds.PROP_DEVICE_ADDRESS_BINDING:
                case (int)BacnetPropertyIds.PROP_FAULT_VALUES:
                case (int)BacnetPropertyIds.PROP_PRIORITY:
                case (int)BacnetPropertyIds.PROP_PRIORITY_ARRAY:
                case (int)BacnetPropertyIds.PROP_RECIPIENT_LIST:
                case 142:
                case 143:
                case 166:
                case 175:
                case 179:
                case 185:
                case 351:
                case 352:
                    return typedValue as BacnetValue[];
                // The whole seven-day array becomes one value with the weekly-schedule tag, not
                // seven separate values.
                case (int)BacnetPropertyIds.PROP_WEEKLY_SCHEDULE:
                    return new BacnetValue[] { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_WEEKLY_SCHEDULE, typedValue) };
            }

            // Catches the NULL present value, effective period and exception schedule arrays built
            // by GetTypedValue. Running first means a NULL present value on a binary object is
            // sent as-is instead of being wrapped as an enumeration below.
            if (propertyType == BacnetPropertyIds.PROP_PRESENT_VALUE
                || propertyType == BacnetPropertyIds.PROP_EFFECTIVE_PERIOD
                || propertyType == BacnetPropertyIds.PROP_EXCEPTION_SCHEDULE)
            {
                BacnetValue[] bacValues = typedValue as BacnetValue[];
                if (bacValues != null)
                    return bacValues;
            }

            // Only binary value and binary output are grouped here. Binary input joins them for
            // the present value check but not for the relinquish default.
            bool isCommandableBinary = objectType == BacnetObjectTypes.OBJECT_BINARY_VALUE || objectType == BacnetObjectTypes.OBJECT_BINARY_OUTPUT;
            if (isCommandableBinary && propertyType == BacnetPropertyIds.PROP_RELINQUISH_DEFAULT)
            {
                return new BacnetValue[] { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, typedValue) };
            }
            if ((isCommandableBinary || objectType == BacnetObjectTypes.OBJECT_BINARY_INPUT) && propertyType == BacnetPropertyIds.PROP_PRESENT_VALUE)
            {
                return new BacnetValue[] { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, typedValue) };
            }

            // Everything else, including the calendar entry for the date list, is wrapped in a
            // single BacnetValue with no explicit tag.
            return new BacnetValue[] { new BacnetValue(typedValue) };
        }
        #endregion

        #region Smart View Object Properties
        /// <summary>
        /// Turns one read BacnetValue into a flat list for display. The list length depends on the
        /// runtime type: bit strings give one bool per bit, a property reference gives four
        /// entries, byte arrays give one entry per byte, and schedules give XML strings.
        /// </summary>
        public static List<object> GetSmartViewValues(BacnetPropertyIds propertyType, BacnetValue value)
        {
            List<object> values = new List<object>();
            if (value.Value is BacnetBitString)
            {
                if (propertyType.Equals(BacnetPropertyIds.PROP_RECIPIENT_LIST))
                {
                    // For the recipient list the bit string is kept whole as its text form, not
                    // split into bits.
                    string status = ((BacnetBitString)value.Value).ToString();
                    values.Add(status);
                }
                else
                {
                    for (byte i = 0; i < ((BacnetBitString)value.Value).Length; i++)
                    {
                        values.Add(((BacnetBitString)value.Value).GetBit(i));
                    }
                }
            }
            else if (value.Value is BacnetDeviceObjectPropertyReference)
            {
                // Always four entries, in the order device id, object id, property id, array
                // index.
                values.Add(((BacnetDeviceObjectPropertyReference)value.Value).DeviceId);
                values.Add(((BacnetDeviceObjectPropertyReference)value.Value).ObjectId);
                values.Add(((BacnetDeviceObjectPropertyReference)value.Value).PropertyId);
                values.Add(((BacnetDeviceObjectPropertyReference)value.Value).ArrayIndex);

            }
            else if (value.Value is byte[])
            {
                if (propertyType.Equals(BacnetPropertyIds.PROP_DEVICE_ADDRESS_BINDING))
                {
                    // BitConverter separates bytes with dashes, so {0x0A, 0xFF} gives "0A-FF",
                    // which is stored as "0AFF".
                    string str = BitConverter.ToString((byte[])value.Value);
                    values.Add(str.Replace("-", ""));

                }
                else
                {
                    foreach (byte val in (byte[])value.Value)
                    {
                        values.Add(val);
                    }
                }
            }
            else if (value.Value is DateTime[])
            {
                foreach (DateTime val in (DateTime[])value.Value)
                {
                    values.Add(val);
                }
            }
            else if (value.Value is BacnetDailySchedule[])
            {
                foreach (BacnetDailySchedule val in (BacnetDailySchedule[])value.Value)
                {
                    // Each day becomes a separate XML document string in the list.
                    values.Add(ConvertBacnetDailySchedule(val));
                }
            }
            else if (value.Value is BACnetCalendarEntry)
            {
                BACnetCalendarEntry days = (BACnetCalendarEntry)value.Value;
                values.Add(ConvertCalendarEntrytoXml(days));
            }
            else if (propertyType == BacnetPropertyIds.PROP_PRIORITY_ARRAY)
            {
                // A null value is shown as the text "Null", the same as in the final branch.
                if (value.Value == null)
                    values.Add("Null");
                else
                    values.Add(value.Value);
            }
            else
            {
                if (value.Value == null)
                    values.Add("Null");
                else
                    values.Add(value.Value);
            }
            return values;
        }
        #endregion

        #region Smart View Object Properties Structures
        #region Exception Schedule
        /// <summary>
        /// Writes exception-schedule XML from a flat value list. The list is read in groups: one
        /// period entry, then one time-values entry, then an optional uint event priority. The
        /// index is advanced inside the loop to consume each group. A null or empty list gives an
        /// empty sequence element.
        /// </summary>
        public static string ConvertBacnetExceptionSchedule(List<BacnetValue> values)
        {
            string t = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";
            t += "<Value xmlns=\"http://quamelin.example/drivers/BACnet\">";

            if (values != null && values.Count > 0)
            {
                for (int i = 0; i < values.Count; i++)
                {
                    t += "<BACnetSpecialEvent>";
                    BacnetValue[] eva = values[i].Value as BacnetValue[];
                    if (eva != null)
                    {
                        for (int k = 0; k < eva.Length; k++)
                        {
                            BacnetValue v = eva[k];
                            t += "<Period><CalendarEntry>";
                            if (v.Value is byte[])
                            {
                                byte[] bytes = (byte[])v.Value;
                                // Needs at least four bytes. The first byte is the year offset
                                // from 1900, so {124, 3, 15, 255} is written as "15-3-2024", day
                                // first. ConvertDataToExceptionSchedule reads that same order
                                // back.
                                if (bytes.Length > 3)
                                {
                                    int year = bytes[0] + 1900;
                                    int month = bytes[1];
                                    int day = bytes[2];
                                    t += "<Date>" + day.ToString() + "-" + month.ToString() + "-" + year.ToString() + "</Date>";
                                }
                            }
                            else if (v.Value is BacnetValue[])
                            {
                                // A nested array is written one Date per element. DateTime entries
                                // use day-month-year, and any other entry uses its own text.
                                foreach (BacnetValue thaValue in (BacnetValue[])v.Value)
                                {
                                    object b = thaValue.Value;
                                    if (b is DateTime)
                                    {
                                        DateTime date = (DateTime)b;

                                        t += "<Date>" + date.Day.ToString() + "-" + date.Month.ToString() + "-" + date.Year.ToString() + "</Date>";
                                    }
                                    else
                                        t += "<Date>" + thaValue.Value.ToString() + "</Date>";
                                }
                            }
                            t += "</CalendarEntry></Period>";
                        }
                    }
                    // Moves to the time-values entry of this special event. If the list ends here,
                    // the event holds only its period.
                    i++;
                    if (values.Count > i)
                    {
                        bool noEventPeriod = false;
                        bool eventPriorityAlreadyAdded = false;
                        bool isExceptionOpen = false;

                        BacnetValue bacData = values[i];
                        if (bacData.Value is BacnetValue[])
                        {
                            BacnetValue[] arrVal = (BacnetValue[])bacData.Value;

                            for (int k = 0; k < arrVal.Length; k++)
                            {
                                object m = arrVal[k].Value;
                                // The first element decides how the list opens. An empty array
                                // inside a two-element entry is the closed form that
                                // ConvertDataToExceptionSchedule builds. That form is written as a
                                // self-closing element, and the second element is then read as the
                                // event priority.
                                if (k == 0)
                                {
                                    //When the ListOfTimeValues is Closed
                                    if (m is BacnetValue[] && ((BacnetValue[])m).Length == 0 && arrVal.Length == 2)
                                    {
                                        t += "<ListOfTimeValues/>";
                                        noEventPeriod = true;
                                        continue;
                                    }
                                    //List of time values
                                    else
                                        t += "<ListOfTimeValues>";
                                }
                                // A DateTime while no time value is open starts a new time value.
                                // The element after it is then written as that time value's Value.
                                // For example, {08:00, 21.5, 10u} gives Time 08:00:00 with Double
                                // 21.5, then EventPriority 10.
                                if (m is DateTime && !isExceptionOpen)
                                {
                                    DateTime date = (DateTime)m;
                                    t += "<BACnetTimeValue>";
                                    t += "<Time>" + date.TimeOfDay.ToString() + "</Time>";
                                    isExceptionOpen = true;
                                    continue;
                                }
                                // Any non-DateTime element found while no time value is open is
                                // taken as the event priority. It closes the list first unless the
                                // list was already self-closed.
                                if (!isExceptionOpen)
                                {
                                    if (!noEventPeriod)
                                        t += "</ListOfTimeValues>";

                                    t += "<EventPriority>";
                                    if (m != null)
                                    {
                                        t += m.ToString();
                                    }
                                    t += "</EventPriority>";
                                    eventPriorityAlreadyAdded = true;
                                }
                                else
                                {
                                    // The element type picks the child tag. A type not listed here
                                    // leaves an empty Value element.
                                    t += "<Value>";

                                    if (m is BacnetObjectId)
                                    {
                                        BacnetObjectId ObjectIdentifier = (BacnetObjectId)m;
                                        t += "<ObjectIdentifier><Type>" + ObjectIdentifier.Type.ToString() + "</Type><Instance>" + ObjectIdentifier.instance.ToString() + "</Instance></ObjectIdentifier>";
                                    }
                                    else if (m is BacnetValue[])
                                    {
                                        BacnetValue[] VarArray = (BacnetValue[])m;
                                        //When the Exception schedule is closed
                                        if (VarArray.Length == 0)
                                        {
                                            // An empty array is written as Boolean False. A
                                            // non-empty array writes nothing inside Value.
                                            t += "<Boolean>False</Boolean>";
                                        }
                                    }
                                    else if (m is byte[])
                                    {
                                        byte[] Octets = (byte[])m;
                                        // A one-byte array holding 47 is shown as Boolean True.
                                        // Any other byte array is written as two hex digits per
                                        // byte, e.g. {1, 20} gives "0114".
                                        if (Octets.Length == 1 && Octets[0] == 47)
                                        {
                                            t += "<Boolean>True</Boolean>";
                                        }
                                        else
                                        {
                                            t += "<Octets>";
                                            foreach (byte bt in Octets)
                                            {
                                                t += bt.ToString("X2");
                                            }
                                            t += "</Octets>";
                                        }
                                    }
                                    else if (m is bool)
                                    {
                                        bool Val = (bool)m;
                                        t += "<Boolean>" + Val.ToString() + "</Boolean>";
                                    }
                                    else if (m is DateTime)
                                    {
                                        DateTime Val = (DateTime)m;
                                        t += "<Date>" + Val.Date.ToString() + "</Date>";
                                    }
                                    else if (m is double)
                                    {
                                        double Val = (double)m;
                                        t += "<Double>" + Val.ToString() + "</Double>";
                                    }
                                    else if (m is int)
                                    {
                                        int Val = (int)m;
                                        t += "<Integer>" + Val.ToString() + "</Integer>";
                                    }
                                    else if (m is uint)
                                    {
                                        uint Val = (uint)m;
                                        t += "<Integer>" + Val.ToString() + "</Integer>";
                                    }
                                    else if (m is string)
                                    {
                                        string Val = (string)m;
                                        // Strings are XML-escaped; the other types are written as
                                        // their ToString text.
                                        t += "<String>" + System.Security.SecurityElement.Escape(Val) + "</String>";
                                    }
                                    else if (m is BacnetBitString)
                                    {
                                        BacnetBitString Val = (BacnetBitString)m;
                                        t += "<Bits>" + Val.ToString() + "</Bits>";
                                    }
                                    t += "</Value>";
                                    t += "</BACnetTimeValue>";

                                    // Closes the pair, so the next DateTime starts a new time
                                    // value.
                                    isExceptionOpen = false;
                                }
                            }

                        }
                        // The priority did not come inside the time-value entry, so the next list
                        // entry is consumed only if it is a uint, and then written.
                        if (!eventPriorityAlreadyAdded)
                        {
                            // The list is still open here unless it was self-closed, so it is
                            // closed before any priority is written.
                            if (!noEventPeriod)
                                t += "</ListOfTimeValues>";

                            if (values.Count > i + 1 && values[i + 1].Value is uint)
                            {
                                i++;
                                uint Val = (uint)values[i].Value;
                                t += "<EventPriority>" + Val.ToString() + "</EventPriority>";
                                eventPriorityAlreadyAdded = true;
                            }
                        }
                    }
                    // The for loop's own increment then moves past the last entry used, to the
                    // next period entry.
                    t += "</BACnetSpecialEvent>";
                }
            }
            else
            {
                t += "<SequenceOfBACnetSpecialEvent/>";
            }

            t += "</Value>";
            return t;

        }

        /// <summary>
        /// Parses exception-schedule XML back into BacnetValues. Each valid Period date becomes its
        /// own entry, and one final entry holds the time-value list and the event priority. Null or
        /// empty text gives an empty array. Text that is not XML makes XDocument.Parse throw.
        /// </summary>
        private static BacnetValue[] ConvertDataToExceptionSchedule(object data)
        {
            List<BacnetValue> specialEvents = new List<BacnetValue>();
            if (string.IsNullOrEmpty((string)data))
            {
                return specialEvents.ToArray();
            }

            XDocument XmlExceptionSchedule = XDocument.Parse((string)data);

            // Searches every descendant by local name, so the namespace is ignored, and dates from
            // all Period elements are collected into one flat run.
            List<XElement> periods = XmlExceptionSchedule.Root.Descendants()
                .Where(e => e.Name != null && e.Name.LocalName == "Period").ToList();
            foreach (XElement period in periods)
            {
                foreach (XNode node in period.Nodes().ToList())
                {
                    XElement calendarEntry = node as XElement;
                    if (calendarEntry == null || calendarEntry.Name.LocalName != "CalendarEntry")
                        continue;

                    foreach (XElement dateElement in calendarEntry.Elements().ToList())
                    {
                        // Dates are day-month-year, as ConvertBacnetExceptionSchedule writes them.
                        // Parts that are not three, or that fail to parse, skip that date without
                        // error.
                        string[] dateParts = dateElement.Value.Split(new string[] { "-" }, StringSplitOptions.None);
                        if (dateParts.Length != 3)
                            continue;

                        byte dayByte;
                        if (!byte.TryParse(dateParts[0], out dayByte))
                            continue;
                        byte monthByte;
                        if (!byte.TryParse(dateParts[1], out monthByte))
                            continue;
                        int yearInt;
                        if (!int.TryParse(dateParts[2], out yearInt))
                            continue;
                        byte yearByte;
                        // The year must fall in 1900 to 2155 so its offset fits in a byte. For
                        // example, 2024 becomes 124, while 1899 gives -1 and is skipped.
                        if (!byte.TryParse((yearInt - 1900).ToString(), out yearByte))
                            continue;

                        byte[] encodedDate = { yearByte, monthByte, dayByte, 4 };
                        BacnetValue dateValue = new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_ENCODED, encodedDate);
                        specialEvents.Add(new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_DECODED, new BacnetValue[] { dateValue }));
                    }
                }
            }

            // The BACnetTimeValue elements are only counted. With none, the list becomes an empty
            // decoded array, matching the closed form the writer shows as a self-closing element.
            // With some, the list keeps its default value.
            List<XElement> timeValues = XmlExceptionSchedule.Root.Descendants()
                .Where(e => e.Name != null && e.Name.LocalName == "BACnetTimeValue").ToList();
            BacnetValue listOfTimeValues = default(BacnetValue);
            if (timeValues.Count == 0)
            {
                listOfTimeValues = new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_DECODED, new BacnetValue[0]);
            }

            List<XElement> eventPriorities = XmlExceptionSchedule.Root.Descendants()
                .Where(e => e.Name != null && e.Name.LocalName == "EventPriority").ToList();
            BacnetValue eventPriority = default(BacnetValue);
            // Every text node of every EventPriority element overwrites the last, so the final one
            // wins. It is stored as the raw text with the unsigned-int tag.
            foreach (XElement priority in eventPriorities)
            {
                foreach (XNode node in priority.Nodes().ToList())
                {
                    XText priorityText = node as XText;
                    if (priorityText != null)
                    {
                        eventPriority = new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_UNSIGNED_INT, priorityText.Value);
                    }
                }
            }

            // The two-element shape here is the one ConvertBacnetExceptionSchedule checks for when
            // it sees a closed list.
            specialEvents.Add(new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_DECODED, new BacnetValue[] { listOfTimeValues, eventPriority }));
            return specialEvents.ToArray();
        }
        #endregion
        #region Week Schedule
        /// <summary>
        /// Writes one day's time values as XML. Each value is placed in an element named after its
        /// application tag with the common prefix removed, so a REAL tag gives
        /// &lt;REAL&gt;21.5&lt;/REAL&gt;. ConvertDataToWeeklySchedule turns that element name back
        /// into a tag.
        /// </summary>
        private static string ConvertBacnetDailySchedule(BacnetDailySchedule dSchedule)
        {
            string dData = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";
            dData += "<Value xmlns=\"http://quamelin.example/drivers/BACnet\">";
            dData += "<DaySchedule>";
            foreach (BacnetTimeValue k in dSchedule.DaySchedule)
            {
                dData += "<BACnetTimeValue>";
                dData += "<Time>" + k.Time + "</Time>";
                dData += "<Value>";
                string dataType = k.Value.Tag.ToString();
                if (dataType.StartsWith("BACNET_APPLICATION_TAG_"))
                {
                    dataType = dataType.Replace("BACNET_APPLICATION_TAG_", "");
                }
                dData += "<" + dataType + ">" + System.Security.SecurityElement.Escape(k.Value.Value?.ToString()) + "</" + dataType + ">";
                dData += "</Value>";
                dData += "</BACnetTimeValue>";
            }
            dData += "</DaySchedule>";
            dData += "</Value>";

            return dData;
        }

        /// <summary>
        /// Reads one day's XML into a schedule whose DaySchedule list is never null. Null or empty
        /// text gives an empty day.
        /// </summary>
        private static BacnetDailySchedule ConvertDataToWeeklySchedule(object data)
        {
            BacnetDailySchedule week = new BacnetDailySchedule();
            week.DaySchedule = new List<BacnetTimeValue>();
            IEnumerable<XElement> XmlExceptionSchedule = null;
            if (!string.IsNullOrEmpty((string)data))
            {
                XDocument XmlBacnetDailySchedule = XDocument.Parse((string)data);
                XmlExceptionSchedule = XmlBacnetDailySchedule.Root.Descendants().Where(e => e.Name != null && e.Name.LocalName == "BACnetTimeValue");
            }
            else
                return week;

            if (XmlExceptionSchedule != null)
            {
                List<XElement> explicitOptions = XmlExceptionSchedule.ToList();

                foreach (XElement option in explicitOptions)
                {
                    BacnetGenericTime gt;
                    DateTime timeOfDay;
                    BacnetValue day;
                    BacnetTimeValue w;
                    List<XNode> bacVals = option.Nodes().ToList();
                    // Child nodes are taken in pairs, a time element and then a value element. A
                    // node with no node after it is ignored. A first node that is not an element
                    // moves the index by one only.
                    for (int vals = 0; vals < bacVals.Count; vals++)
                    {
                        if (bacVals.Count > vals + 1)
                        {
                            var ev = bacVals[vals] as XElement;
                            if (ev != null)
                            {
                                // When the time text does not parse, TryParse leaves
                                // DateTime.MinValue, so the entry is kept with a time of midnight.
                                DateTime.TryParse(ev.Value, out timeOfDay);
                                gt = new BacnetGenericTime(timeOfDay, BacnetTimestampTags.TIME_STAMP_TIME, 0);
                                vals++;
                                XElement ele = bacVals[vals] as XElement;
                                if (ele != null)
                                {
                                    // The first child's element name gives the tag and the Value
                                    // element's text gives the data. A Value with no child element
                                    // drops the whole pair.
                                    XElement tagElement = ele.FirstNode as XElement;
                                    if (tagElement != null && tagElement.Name != null && !string.IsNullOrEmpty(tagElement.Name.LocalName))
                                    {
                                        BacnetApplicationTags tagType = ConvertApplicationTags(tagElement.Name.LocalName);
                                        day = Property.DeserializeValue(ele.Value, tagType);
                                        w = new BacnetTimeValue(gt, day);
                                        week.DaySchedule.Add(w);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return week;
        }
        #endregion

        #region Calendar Object
        /// <summary>
        /// Writes only the BacnetDate entries of the calendar. Entries must be a
        /// List&lt;object&gt;, since the cast throws otherwise, and other entry types are skipped.
        /// Dates are year-month-day, with 1900 added to the stored year, so year 124, month 3, day
        /// 15 gives "2024-3-15".
        /// </summary>
        private static string ConvertCalendarEntrytoXml(BACnetCalendarEntry days)
        {
            string exceptionsString = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";
            exceptionsString += "<Value xmlns=\"http://quamelin.example/drivers/BACnet\">";

            exceptionsString += "<SequenceOfBACnetCalendarEntry>";

            foreach (object thaDate in (List<object>)days.Entries)
            {
                if (thaDate is BacnetDate)
                {
                    BacnetDate date = (BacnetDate)thaDate;
                    exceptionsString += "<BACnetCalendarEntry>";
                    exceptionsString += "<Date>" + (date.year + 1900).ToString() + "-" + date.month.ToString() + "-" + date.day.ToString() + "</Date>";
                    exceptionsString += "</BACnetCalendarEntry>";
                }
            }
            exceptionsString += "</SequenceOfBACnetCalendarEntry>";

            exceptionsString += "</Value>";

            return exceptionsString;
        }


        /// <summary>
        /// Reads calendar XML back into BacnetDate entries; null or empty text gives an empty list.
        /// The order here is year-month-day, the reverse of the exception-schedule dates.
        /// </summary>
        private static BACnetCalendarEntry ConvertDataToBacnetCalendarEntry(object data)
        {
            BACnetCalendarEntry days = new BACnetCalendarEntry();
            days.Entries = new List<object>();

            IEnumerable<XElement> XmlExceptionDate = null;
            if (!string.IsNullOrEmpty((string)data))
            {
                XDocument XmlBacnetCalendarEntry = XDocument.Parse((string)data);

                XmlExceptionDate = XmlBacnetCalendarEntry.Root.Descendants().Where(e => e.Name != null && e.Name.LocalName == "BACnetCalendarEntry");
            }
            else
                return days;

            if (XmlExceptionDate != null)
            {
                List<XElement> explicitOptions = XmlExceptionDate.ToList();

                foreach (XElement option in explicitOptions)
                {
                    List<XNode> dateNodes = option.Nodes().ToList();
                    for (int nodeIndex = 0; nodeIndex < dateNodes.Count; nodeIndex++)
                    {
                        XElement ele = dateNodes[nodeIndex] as XElement;
                        if (ele == null)
                            continue;
                        // At least three parts are needed, and any extra parts after the day are
                        // ignored.
                        string[] exception = ele.Value.Split(new string[] { "-" },
                        StringSplitOptions.None);
                        if (exception.Length <= 2)
                            continue;
                        // Non-digit characters are stripped before parsing, so " 03 " parses as 3.
                        string syear = RemoveNonDigits(exception[0]);
                        string smonth = RemoveNonDigits(exception[1]);
                        string sday = RemoveNonDigits(exception[2]);
                        int yearInt;
                        if (!int.TryParse(syear, out yearInt))
                            continue;

                        byte monthByte;
                        if (!byte.TryParse(smonth, out monthByte))
                            continue;

                        byte dayByte;
                        if (!byte.TryParse(sday, out dayByte))
                            continue;

                        // The cast keeps the low byte of the offset, so 2024 is stored as 124. The
                        // final 255 is passed for every date.
                        byte yearByte = (byte)(yearInt - 1900);
                        var exceptionDate = new BacnetDate(yearByte, monthByte, dayByte, 255);
                        ((List<object>)days.Entries).Add(exceptionDate);
                    }
                }
            }
            return days;
        }
        #endregion
        #endregion

        #region Typed Object Help Functions
        /// <summary>
        /// Adds the common tag prefix to an element name such as "REAL" and parses the enum name
        /// with case-sensitive matching. Any name that does not match falls back to the
        /// character-string tag.
        /// </summary>
        private static BacnetApplicationTags ConvertApplicationTags(object i)
        {
            i = "BACNET_APPLICATION_TAG_" + (string)i;

            BacnetApplicationTags applicationTag;
            if (!Enum.TryParse((string)i, out applicationTag))
            {
                return BacnetApplicationTags.BACNET_APPLICATION_TAG_CHARACTER_STRING;
            }
            return applicationTag;
        }

        /// <summary>
        /// Keeps only the characters 0 to 9, so "2024x" gives "2024". Null or empty input gives an
        /// empty string, which the callers' TryParse then rejects.
        /// </summary>
        private static string RemoveNonDigits(object i)
        {
            return (string.IsNullOrEmpty((string)i)) ? "" : Regex.Replace((string)i, "[^0-9]", "");
        }
        #endregion
    }
}
