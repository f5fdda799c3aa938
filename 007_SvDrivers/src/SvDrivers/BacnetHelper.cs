/*
 * Translates property values between a driver's item lists and BACnet value objects, in both
 * directions. For a write, GetTypedValue turns a DriverItem's Values into a typed object chosen by
 * the property id. GetBacnetValues then wraps that object in the BacnetValue array that is sent.
 * For a read, GetSmartViewValues flattens a received BacnetValue back into a list of plain
 * objects. Structured properties travel as XML text: weekly schedules, date lists and exception
 * schedules each have a writer and a parser here that share element names and date layouts, so a
 * change on one side must be matched on the other. All members are static and keep no shared
 * state.
 */
using System;
using System.IO.BACnet;
using System.Linq;
using System.IO.BACnet.Storage;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BACnet.Base;

namespace SvDrivers
{
    /// <summary>
    /// Static conversion routines with no fields, so calls carry nothing from one to the next.
    /// </summary>
    public class BacnetHelper
    {
        /// <summary>
        /// Picks a conversion by propertyType and returns the typed object for a write. The result
        /// is an empty string when item is null or when a branch finds no usable value. Otherwise
        /// it may be a scalar, a BacnetValue array, a BacnetDailySchedule array or a calendar
        /// entry, which GetBacnetValues then wraps by the same property id.
        /// </summary>
        public static object GetTypedValue(DriverItem item, BacnetPropertyIds propertyType)
        {
            // The empty string stands for "nothing to write", both for a null item and for any
            // branch that leaves it untouched.
            object typedValue = "";
            List<BacnetValue> bacnetValueList = null;
            BacnetDailySchedule[] dailySchedule = null;

            if (item == null)
            {
                return typedValue;
            }

            // Cases are matched by property id alone; item.Object and item.Property are only
            // passed on to the converter.
            switch (propertyType)
            {
                // Bit-string properties go through GetValue, which needs at least as many entries
                // as the width passed here (2, 3 or 4) and joins every entry as 0/1 text for
                // ConvertValueToCorrectType.
                case BacnetPropertyIds.PROP_LIMIT_ENABLE:
                {
                    typedValue = BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, GetValue(item, 2));
                    break;
                }
                case BacnetPropertyIds.PROP_EVENT_ENABLE:
                case BacnetPropertyIds.PROP_ACKED_TRANSITIONS:
                case BacnetPropertyIds.PROP_ACK_REQUIRED:
                {
                    typedValue = BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, GetValue(item, 3));
                    break;
                }
                case BacnetPropertyIds.PROP_STATUS_FLAGS:
                {
                    typedValue = BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, GetValue(item, 4));
                    break;
                }
                // These list-like properties convert each entry separately and let the
                // BacnetValue(object) constructor pick the tag, producing an array rather than a
                // single value.
                case BacnetPropertyIds.PROP_OBJECT_PROPERTY_REFERENCE:
                case BacnetPropertyIds.PROP_ALARM_VALUES:
                case BacnetPropertyIds.PROP_FAULT_VALUES:
                case BacnetPropertyIds.PROP_LIFE_SAFETY_ALARM_VALUES:
                case BacnetPropertyIds.PROP_PRIORITY:
                case BacnetPropertyIds.PROP_ACCEPTED_MODES:
                case BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS:
                case BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG:
                case BacnetPropertyIds.PROP_RECIPIENT_LIST:
                case BacnetPropertyIds.PROP_DEVICE_ADDRESS_BINDING:
                case BacnetPropertyIds.PROP_PRESCALE:
                {
                    typedValue = GetRealSettings(item);
                    break;
                }
                // Time properties convert every entry and force the TIME application tag on each,
                // so the array has one element per entry of item.Values.
                case BacnetPropertyIds.PROP_START_TIME:
                case BacnetPropertyIds.PROP_STOP_TIME:
                case BacnetPropertyIds.PROP_COUNT_CHANGE_TIME:
                {
                    bacnetValueList = new List<BacnetValue>();
                    foreach (var element in item.Values)
                    {
                        object convertedValue = BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, element);
                        bacnetValueList.Add(
                            new
                            BacnetValue(
                                    BacnetApplicationTags.BACNET_APPLICATION_TAG_TIME,
                                    convertedValue));
                    }
                    typedValue = bacnetValueList.ToArray<BacnetValue>();
                    break;
                }
                // Only the first entry counts. The text NULL in any letter case becomes a
                // one-element array holding a NULL-tagged value, which GetBacnetValues passes
                // through unchanged. An empty list or a null first entry leaves the empty-string
                // result.
                case BacnetPropertyIds.PROP_PRESENT_VALUE:
                {
                    if (item.Values.Count > 0)
                    {
                        object firstValue = item.Values[0];
                        if (firstValue != null)
                        {
                            if (firstValue.ToString().ToUpper() == "NULL")
                            {
                                typedValue = new List<BacnetValue> { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_NULL, null) }.ToArray();
                            }
                            else
                            {
                                typedValue = BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, item.Values[0]);
                            }
                        }
                    }
                    break;
                }
                case BacnetPropertyIds.PROP_WEEKLY_SCHEDULE:
                {
                    // Seven slots, one per day: entry i of item.Values fills slot i, a null entry
                    // leaves that day as default, and days past the end of the list also stay
                    // default.
                    dailySchedule = new BacnetDailySchedule[7];
                    for (int i = 0; i < item.Values.Count; ++i)
                    {
                        // Each non-null entry is turned into text with ToString and parsed as the
                        // XML that SerializeDailySchedule writes.
                        dailySchedule[i] = item.Values[i] == null ? default(BacnetDailySchedule) : DeserializeDailySchedule(item.Values[i].ToString());
                    }
                    typedValue = dailySchedule;
                    break;
                }
                case BacnetPropertyIds.PROP_DATE_LIST:
                {
                    // A date list is read from the first entry only, as XML in the layout
                    // SerializeBACnetCalendarEntry writes.
                    if (item.Values.Count > 0 && item.Values[0] != null)
                    {
                        typedValue = DeserializeBACnetCalendarEntry(item.Values[0].ToString());
                    }
                    break;
                }
                case BacnetPropertyIds.PROP_PRIORITY_ARRAY:
                {
                    bacnetValueList = new List<BacnetValue>();
                    foreach (var element in item.Values)
                    {
                        string text = element.ToString();
                        object value;

                        // Entries are read as text. For example "12" becomes enumerated 12, "null"
                        // becomes a NULL-tagged slot, "true" becomes 1, and any other text such as
                        // "false" or "off" becomes 0.
                        if (int.TryParse(text, out int number))
                        {
                            value = number;
                        }
                        else if (text.ToUpper() == "NULL")
                        {
                            value = null;
                        }
                        else if (text.ToUpper() == "TRUE")
                        {
                            value = 1;
                        }
                        else
                        {
                            value = 0;
                        }

                        // A null value gets the NULL tag for that slot; every other slot is sent
                        // as ENUMERATED.
                        BacnetApplicationTags tag = value == null
                            ? BacnetApplicationTags.BACNET_APPLICATION_TAG_NULL
                            : BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED;

                        bacnetValueList.Add(new BacnetValue(tag, value));
                    }
                    typedValue = bacnetValueList.ToArray<BacnetValue>();
                    break;
                }
                case BacnetPropertyIds.PROP_EFFECTIVE_PERIOD:
                {
                    bacnetValueList = new List<BacnetValue>();
                    for (int index = 0; index < item.Values.Count; index++)
                    {
                        object element = item.Values[index];
                        DateTime? dateTime = null;

                        // Accepts DateTime values directly, or any text that DateTime.TryParse
                        // understands under the current culture. Entries that fail both are
                        // dropped, so the result can be shorter than item.Values.
                        if (element is DateTime)
                        {
                            dateTime = (DateTime)element;
                        }
                        else if (DateTime.TryParse(element.ToString(), out DateTime validDateTime))
                        {
                            dateTime = validDateTime;
                        }

                        if (dateTime.HasValue)
                        {
                            bacnetValueList.Add(
                                new
                                BacnetValue(
                                        BacnetApplicationTags.BACNET_APPLICATION_TAG_DATE,
                                        dateTime.Value));
                        }
                    }
                    typedValue = bacnetValueList.ToArray<BacnetValue>();
                    break;
                }
                case BacnetPropertyIds.PROP_EXCEPTION_SCHEDULE:
                {
                    // The first entry is the exception-schedule XML produced by
                    // ConvertBacnetExceptionSchedule. With no entries, GetEventListData gets null
                    // and returns an empty array.
                    typedValue = GetEventListData(item.Values.Count > 0 ? item.Values[0].ToString() : null);
                    break;
                }
                default:
                {
                    // Everything else is a scalar taken from the first entry; extra entries are
                    // ignored.
                    if (item.Values.Count > 0)
                    {
                        typedValue = BacnetConverterHelper.ConvertValueToCorrectType(item.Object, item.Property, item.Values[0]);
                    }
                    break;
                }
            }

            return typedValue;
        }

        /// <summary>
        /// Builds the bit-string text consumed by the converter: each entry goes through
        /// Convert.ToBoolean and is written as 1 or 0, so entries true, false, true give "101".
        /// bitCount is only a minimum: fewer entries throw, while more entries all go into the
        /// string. A null item or null Values returns an empty string, and an entry
        /// Convert.ToBoolean cannot read throws.
        /// </summary>
        private static object GetValue(object item, int bitCount)
        {
            string convertStr = "";
            if (item == null)
                return convertStr;

            if (((DriverItem)item).Values == null)
                return convertStr;

            if (bitCount > ((DriverItem)item).Values.Count)
                throw new Exception("valor menor");

            foreach (var element in ((DriverItem)item).Values)
            {
                convertStr += Convert.ToBoolean(element).ToString();
            }

            // bool.ToString yields False or True, so replacing those words turns the joined text
            // into digits.
            return convertStr.Replace("False", "0").Replace("True", "1");
        }

        /// <summary>
        /// Wraps each converted entry with the BacnetValue(object) constructor, keeping input
        /// order; an empty Values gives an empty array. item must be a DriverItem or the cast
        /// throws.
        /// </summary>
        private static object GetRealSettings(object item)
        {
            List<BacnetValue> devices = new List<BacnetValue>();

            foreach (var element in ((DriverItem)item).Values)
            {
                object convertedValue = BacnetConverterHelper.ConvertValueToCorrectType(((DriverItem)item).Object, ((DriverItem)item).Property, element);
                devices.Add(new BacnetValue(convertedValue));
            }

            return devices.ToArray();
        }

        /// <summary>
        /// Final step of a write: turns the object from GetTypedValue into the BacnetValue array
        /// for the request, choosing the application tag from propertyType and, for a few binary
        /// cases, from objectType.
        /// </summary>
        public static BacnetValue[] GetBacnetValues(BacnetPropertyIds propertyType, BacnetObjectTypes objectType, object typedValue)
        {
            switch (propertyType)
            {
                // Enumeration-valued properties are tagged ENUMERATED explicitly rather than left
                // to the BacnetValue(object) constructor.
                case BacnetPropertyIds.PROP_ALARM_VALUE:
                case BacnetPropertyIds.PROP_EVENT_STATE:
                case BacnetPropertyIds.PROP_NOTIFY_TYPE:
                case BacnetPropertyIds.PROP_OBJECT_TYPE:
                case BacnetPropertyIds.PROP_POLARITY:
                case BacnetPropertyIds.PROP_RELIABILITY:
                case BacnetPropertyIds.PROP_UNITS:
                case BacnetPropertyIds.PROP_MODE:
                {
                    return new BacnetValue[] { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, typedValue) };
                }
                // The seven-day array from GetTypedValue travels as one value under the
                // WEEKLY_SCHEDULE tag.
                case BacnetPropertyIds.PROP_WEEKLY_SCHEDULE:
                {
                    return new BacnetValue[] { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_WEEKLY_SCHEDULE, typedValue) };
                }
                // These properties already arrive as BacnetValue arrays from GetTypedValue. The as
                // cast yields null when typedValue is anything else, such as the empty-string
                // result.
                case BacnetPropertyIds.PROP_ALARM_VALUES:
                case BacnetPropertyIds.PROP_DEVICE_ADDRESS_BINDING:
                case BacnetPropertyIds.PROP_FAULT_VALUES:
                case BacnetPropertyIds.PROP_PRIORITY:
                case BacnetPropertyIds.PROP_PRIORITY_ARRAY:
                case BacnetPropertyIds.PROP_RECIPIENT_LIST:
                case BacnetPropertyIds.PROP_START_TIME:
                case BacnetPropertyIds.PROP_STOP_TIME:
                case BacnetPropertyIds.PROP_LIFE_SAFETY_ALARM_VALUES:
                case BacnetPropertyIds.PROP_ACCEPTED_MODES:
                case BacnetPropertyIds.PROP_COUNT_CHANGE_TIME:
                case BacnetPropertyIds.PROP_PRESCALE:
                case BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS:
                case BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG:
                {
                    BacnetValue[] arrayData = typedValue as BacnetValue[];
                    return arrayData;
                }
                default:
                {
                    // These three pass through unchanged when GetTypedValue already built an
                    // array, for example the NULL present value or the effective-period dates;
                    // otherwise they fall through to the checks below.
                    if (propertyType == BacnetPropertyIds.PROP_PRESENT_VALUE
                        || propertyType == BacnetPropertyIds.PROP_EFFECTIVE_PERIOD
                        || propertyType == BacnetPropertyIds.PROP_EXCEPTION_SCHEDULE)
                    {
                        BacnetValue[] arrayData = typedValue as BacnetValue[];
                        if (arrayData != null)
                        {
                            return arrayData;
                        }
                    }

                    // Binary objects take their relinquish default and present value as
                    // ENUMERATED. The array check above runs first, so a NULL present value on a
                    // binary output is still sent as NULL.
                    if ((objectType == BacnetObjectTypes.OBJECT_BINARY_VALUE || objectType == BacnetObjectTypes.OBJECT_BINARY_OUTPUT)
                        && propertyType == BacnetPropertyIds.PROP_RELINQUISH_DEFAULT)
                    {
                        return new BacnetValue[] { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, typedValue) };
                    }

                    // Binary inputs are included for the present value, though not in the
                    // relinquish-default case above.
                    if ((objectType == BacnetObjectTypes.OBJECT_BINARY_VALUE || objectType == BacnetObjectTypes.OBJECT_BINARY_OUTPUT || objectType == BacnetObjectTypes.OBJECT_BINARY_INPUT)
                        && propertyType == BacnetPropertyIds.PROP_PRESENT_VALUE)
                    {
                        return new BacnetValue[] { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, typedValue) };
                    }

                    // Fallback: a single value whose tag the BacnetValue(object) constructor
                    // chooses.
                    return new BacnetValue[] { new BacnetValue(typedValue) };
                }
            }
        }

        /// <summary>
        /// Read path: flattens one BacnetValue into plain objects for the caller. It tests the
        /// runtime type of value.Value in order, so the first matching branch wins. Per-element
        /// branches add nothing for an empty collection, and a null value is reported as the text
        /// Null.
        /// </summary>
        public static List<object> GetSmartViewValues(BacnetPropertyIds propertyType, BacnetValue value)
        {
            List<object> list = new List<object>();
            if (value.Value is BacnetBitString)
            {
                // The recipient list keeps the bit string's own text form; every other bit string
                // expands into one bool per bit, from bit 0 up to Length.
                if (propertyType.Equals(BacnetPropertyIds.PROP_RECIPIENT_LIST))
                {
                    list.Add(((BacnetBitString)value.Value).ToString());
                }
                else
                {
                    for (byte i = 0; i < ((BacnetBitString)value.Value).Length; i++)
                    {
                        list.Add(((BacnetBitString)value.Value).GetBit(i));
                    }
                }
            }
            else if (value.Value is BacnetDeviceObjectPropertyReference)
            {
                // A device object property reference becomes four entries in fixed order: device
                // id, object id, property id, array index.
                list.Add(((BacnetDeviceObjectPropertyReference)value.Value).DeviceId);
                list.Add(((BacnetDeviceObjectPropertyReference)value.Value).ObjectId);
                list.Add(((BacnetDeviceObjectPropertyReference)value.Value).PropertyId);
                list.Add(((BacnetDeviceObjectPropertyReference)value.Value).ArrayIndex);
            }
            else if (value.Value is byte[])
            {
                // Address-binding bytes become one hex string without separators, so {0x0A, 0x01,
                // 0xFF} gives "0A01FF"; other byte arrays yield one entry per byte.
                if (propertyType.Equals(BacnetPropertyIds.PROP_DEVICE_ADDRESS_BINDING))
                {
                    string str = BitConverter.ToString((byte[])value.Value);
                    list.Add(str.Replace("-", ""));
                }
                else
                {
                    foreach (byte item in (byte[])value.Value)
                    {
                        list.Add(item);
                    }
                }
            }
            else if (value.Value is DateTime[])
            {
                foreach (DateTime item in (DateTime[])value.Value)
                {
                    list.Add(item);
                }
            }
            else if (value.Value is BacnetDailySchedule[] obj)
            {
                // Each day of a weekly schedule becomes its own XML string, which GetTypedValue
                // parses back through DeserializeDailySchedule.
                foreach (BacnetDailySchedule item in obj)
                {
                    list.Add(SerializeDailySchedule(item));
                }
            }
            else if (value.Value is BACnetCalendarEntry)
            {
                // A calendar entry becomes a single XML string in the
                // SequenceOfBACnetCalendarEntry layout.
                BACnetCalendarEntry calendar = (BACnetCalendarEntry)value.Value;
                list.Add(SerializeBACnetCalendarEntry(calendar));
            }
            else if (propertyType == BacnetPropertyIds.PROP_PRIORITY_ARRAY)
            {
                // An empty priority slot is reported as the text Null, which the
                // PROP_PRIORITY_ARRAY branch of GetTypedValue reads back as a NULL slot.
                if (value.Value == null)
                {
                    list.Add("Null");
                }
                else
                {
                    list.Add(value.Value);
                }
            }
            else if (value.Value == null)
            {
                // Other null values use the same Null text.
                list.Add("Null");
            }
            else
            {
                list.Add(value.Value);
            }

            return list;
        }

        /// <summary>
        /// Renders a flat list of decoded exception-schedule values as XML. The list is consumed in
        /// groups: a period item, then a time-value list, then a separate uint priority item if the
        /// list did not carry its own priority. One special event therefore spans two or three
        /// items, and the loop's own idx++ moves past the last item of a group to the next period.
        /// </summary>
        public static string ConvertBacnetExceptionSchedule(List<BacnetValue> values)
        {
            string res = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";
            res += "<Value xmlns=\"http://vendor.example/drivers/BACnet\">";

            // A null or empty list yields a Value element holding only an empty
            // SequenceOfBACnetSpecialEvent.
            if (values == null || values.Count == 0)
            {
                res += "<SequenceOfBACnetSpecialEvent/>";
            }
            else
            {
                for (int idx = 0; idx < values.Count; idx++)
                {
                    // for each event
                    res += "<BACnetSpecialEvent>";

                    // The first item of a group holds the dates; anything that is not a
                    // BacnetValue array gives an event with no Period element.
                    if (values[idx].Value is BacnetValue[] periodData)
                    {
                        // date entries (period)
                        foreach (BacnetValue period in periodData)
                        {
                            res += "<Period><CalendarEntry>";

                            // A raw date needs at least four bytes: a year offset from 1900, the
                            // month, the day, and a fourth byte; only the first three are written.
                            // The text is day-month-year, so bytes {y, 5, 17, ...} give "17-5-"
                            // followed by y + 1900, the order GetEventListData parses back.
                            // Shorter byte arrays leave the CalendarEntry empty.
                            if (period.Value is byte[] dateArray)
                            {
                                if (dateArray.Length > 3)
                                {
                                    int _year = dateArray[0] + 1900;
                                    int _month = dateArray[1];
                                    int _day = dateArray[2];
                                    int _dayOfWeek = dateArray[3];

                                    res += "<Date>" + _day.ToString() + "-" + _month.ToString() + "-" + _year.ToString() + "</Date>";
                                }
                            }
                            else if (period.Value is BacnetValue[] dateListArray)
                            {
                                // A date list writes each DateTime in the same day-month-year
                                // form, and any other value as its plain ToString text.
                                foreach (BacnetValue item in dateListArray)
                                {
                                    if (item.Value is DateTime)
                                    {
                                        DateTime _date = (DateTime)item.Value;
                                        res += "<Date>" + _date.Day.ToString() + "-" + _date.Month.ToString() + "-" + _date.Year.ToString() + "</Date>";
                                    }
                                    else
                                    {
                                        res += "<Date>" + item.Value.ToString() + "</Date>";
                                    }
                                }
                            }

                            res += "</CalendarEntry></Period>";
                        }
                    }

                    // Steps from the period to the time-value list of the same event.
                    idx++;

                    // now add the remaining info from the exception

                    if (values.Count > idx)
                    {
                        // The time-value list is a flat sequence. A DateTime starts a
                        // BACnetTimeValue and the next item is its value; a non-DateTime met while
                        // no time is open is taken as the event priority.
                        BacnetValue valuesList = values[idx];

                        // noListOfTimeValues marks the self-closing list form, so no closing tag
                        // is written later. eventPriorityCreated tells the code after the loop
                        // whether a separate priority item still follows. startTimeCreated is true
                        // between a Time and its Value.
                        bool noListOfTimeValues = false;
                        bool eventPriorityCreated = false;
                        bool startTimeCreated = false;

                        // A time-value item that is not a BacnetValue array writes no list at all.
                        if (valuesList.Value is BacnetValue[] valuesListData)
                        {
                            for (int _i = 0; _i < valuesListData.Length; _i++)
                            {
                                object inner = valuesListData[_i].Value;

                                // The first item decides how the list opens. In the empty form the
                                // loop skips to the single remaining item, which then becomes the
                                // priority. Otherwise the opening tag is written and item 0 is
                                // still handled below.
                                if (_i == 0)
                                {
                                    BacnetValue[] innerBacnetArray = inner as BacnetValue[];
                                    if (innerBacnetArray != null
                                        && innerBacnetArray.Length == 0 && valuesListData.Length == 2)
                                    { // if this list has zero entries and there are only one more value after (static value)
                                        res += "<ListOfTimeValues/>";
                                        noListOfTimeValues = true;
                                        continue;
                                    }

                                    res += "<ListOfTimeValues>";
                                }

                                // For example, items {DateTime 08:00, int 21, 3u} give a
                                // time-value with Time 08:00:00 and Integer 21; then 3 closes the
                                // list and becomes the EventPriority.
                                if (inner is DateTime && !startTimeCreated)
                                {
                                    DateTime innerDateTime = (DateTime)inner;
                                    res += "<BACnetTimeValue>";
                                    res += "<Time>" + innerDateTime.TimeOfDay.ToString() + "</Time>";
                                    startTimeCreated = true;
                                }
                                else
                                {
                                    // With no time open, the item is the event priority. The list
                                    // is closed first unless it was written in its empty form, and
                                    // a null priority leaves the element empty.
                                    if (!startTimeCreated)
                                    { // event priority
                                        if (!noListOfTimeValues)
                                        {
                                            res += "</ListOfTimeValues>";
                                        }

                                        res += "<EventPriority>";
                                        if (inner != null)
                                        {
                                            res += inner.ToString();
                                        }                                            
                                        res += "</EventPriority>";
                                        eventPriorityCreated = true;
                                    }
                                    else
                                    {
                                        // The value's runtime type picks the child element; a type
                                        // not listed here leaves Value empty.
                                        res += "<Value>";

                                        if (inner is BacnetObjectId)
                                        { 
                                            BacnetObjectId _objId = (BacnetObjectId)inner;
                                            res += ("<ObjectIdentifier><Type>" + _objId.Type.ToString() + "</Type><Instance>" + _objId.instance.ToString() + "</Instance></ObjectIdentifier>");
                                        }
                                        else if (inner is BacnetValue[])
                                        {
                                            BacnetValue[] innerBacnetArray = inner as BacnetValue[];
                                            if (innerBacnetArray != null)
                                            {
                                                // An empty BacnetValue array is written as Boolean
                                                // False; a non-empty one writes nothing inside
                                                // Value.
                                                if (innerBacnetArray.Length == 0)
                                                {
                                                    res += "<Boolean>False</Boolean>";
                                                }
                                            }
                                        }
                                        else if (inner is byte[])
                                        { // is bacnet bool? yes 0x00 and 0x2F ...
                                            // A single 0x2F byte is written as Boolean True; any
                                            // other byte array is written as uppercase hex inside
                                            // Octets, so {0x0A, 0xFF} gives 0AFF.
                                            byte[] innerArray = inner as byte[];

                                            if (innerArray != null)
                                            {
                                                if (innerArray.Length == 1 && innerArray[0] == 0x2F)
                                                { // this is true
                                                    res += "<Boolean>True</Boolean>";
                                                }
                                                else
                                                { // hex value
                                                    res += "<Octets>";

                                                    foreach (byte item in innerArray)
                                                    {
                                                        res += item.ToString("X2");
                                                    }
                                                    res += "</Octets>";

                                                }
                                            }
                                        }
                                        else if (inner is bool)
                                        {
                                            bool innerBool = (bool)inner;
                                            res += ("<Boolean>" + innerBool.ToString() + "</Boolean>");
                                        }
                                        else if (inner is DateTime)
                                        {
                                            DateTime innerDate = (DateTime)inner;
                                            // The time of day is zeroed, and the DateTime text is
                                            // written in the current culture's default format.
                                            res += ("<Date>" + innerDate.Date.ToString() + "</Date>");
                                        }
                                        else if (inner is double)
                                        {
                                            double innerDouble = (double)inner;
                                            // Number text uses the current culture's formatting,
                                            // so the decimal separator can vary between machines.
                                            res += ("<Double>" + innerDouble.ToString() + "</Double>");
                                        }
                                        else if (inner is int)
                                        {
                                            int innerInt = (int)inner;
                                            res += ("<Integer>" + innerInt.ToString() + "</Integer>");
                                        }
                                        else if (inner is uint)
                                        {
                                            uint innerUint = (uint)inner;
                                            res += ("<Integer>" + innerUint.ToString() + "</Integer>");
                                        }
                                        else if (inner is string)
                                        {
                                            string innerString = inner as string;
                                            // Strings pass through SecurityElement.Escape, which
                                            // replaces <, >, &, quotes and apostrophes with
                                            // entities.
                                            res += ("<String>" + System.Security.SecurityElement.Escape(innerString) + "</String>");
                                        }
                                        else if (inner is BacnetBitString)
                                        {
                                            BacnetBitString innerBitString = (BacnetBitString)inner;
                                            res += ("<Bits>" + innerBitString + "</Bits>");
                                        }
                                        res += "</Value>";

                                        // Closing the time-value and clearing startTimeCreated
                                        // lets the next DateTime open a new pair.
                                        res += "</BACnetTimeValue>";
                                        startTimeCreated = false;
                                        continue; // next loop
                                    }
                                }
                            }
                        }


                        // When the list held no priority, the next top-level item is checked. The
                        // list is closed whenever that item exists, but only a uint is written as
                        // EventPriority.
                        if (!eventPriorityCreated)
                        { // bacnet exceptions can have an additional event priority at the end
                            idx++;

                            if (values.Count > idx)
                            {
                                if (!noListOfTimeValues)
                                {
                                    res += "</ListOfTimeValues>";
                                }

                                object priorityValue = values[idx].Value;
                                if (priorityValue is uint)
                                {
                                    uint priority = (uint)priorityValue;
                                    res += "<EventPriority>" + priority.ToString() + "</EventPriority>";
                                    eventPriorityCreated = true;
                                }
                            }
                        }

                        
                        // Closes the event whose time-value list existed; the for loop's own
                        // increment then moves to the next group.
                        res += "</BACnetSpecialEvent>";
                    }
                }
            }

            res += "</Value>";

            return res;
        }

        /// <summary>
        /// Parses exception-schedule XML, in the layout ConvertBacnetExceptionSchedule writes, back
        /// into BacnetValues for a write. Each valid Date under a Period/CalendarEntry becomes one
        /// decoded entry wrapping a four-byte encoded date. Dates from every special event in the
        /// document are gathered into one flat list, followed by a single decoded entry holding the
        /// pair reference, priority. Malformed XML makes XDocument.Parse throw to the caller.
        /// </summary>
        private static BacnetValue[] GetEventListData(string eventListData)
        {
            List<BacnetValue> listOfSpecialEventsList = new List<BacnetValue>();

            if (string.IsNullOrEmpty(eventListData))
            {
                // Null or empty text gives an empty array, without the trailing reference/priority
                // entry.
                return listOfSpecialEventsList.ToArray();
            }

            XDocument doc = XDocument.Parse(eventListData);

            if (doc == null)
            {
                return listOfSpecialEventsList.ToArray();
            }

            // calendarEntry (period)
            //
            List<XElement> listElements = doc.Root.Descendants().Where(elem =>
                elem.Name.LocalName == "Period").ToList();

            if (listElements != null)
            {
                foreach (XElement element in listElements)
                {
                    foreach (XNode periodNode in element.Nodes().ToList())
                    {
                        XElement calendarEntryElement = periodNode as XElement;

                        if (calendarEntryElement == null || calendarEntryElement.Name.LocalName != "CalendarEntry")
                        {
                            continue;
                        }

                        foreach (XElement dateElement in calendarEntryElement.Elements().ToList())
                        {
                            // Dates are day-month-year. Text without exactly three parts, or with
                            // a part that does not parse, is skipped without error.
                            string[] conversion = dateElement.Value.Split('-');

                            if (conversion.Length != 3)
                            {
                                continue;
                            }

                            if (!byte.TryParse(conversion[0], out byte day))
                            {
                                continue;
                            }

                            if (!byte.TryParse(conversion[1], out byte month))
                            {
                                continue;
                            }

                            if (!int.TryParse(conversion[2], out int year))
                            {
                                continue;
                            }

                            // The year is stored as an offset from 1900 and must fit a byte, so
                            // only years 1900 through 2155 survive; others are skipped.
                            int bacnetYear = year - 1900;

                            if (!byte.TryParse(bacnetYear.ToString(), out byte bacnetYearByte))
                            {
                                continue;
                            }

                            // Byte order is year offset, month, day, then a constant fourth byte.
                            // Each date is wrapped in its own decoded value holding a one-element
                            // array.
                            byte[] dateArray = new byte[] { bacnetYearByte, month, day, 4 };
                            BacnetValue dateValue = new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_ENCODED, dateArray);

                            listOfSpecialEventsList.Add(
                                new BacnetValue(
                                        BacnetApplicationTags.BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_DECODED,
                                        new BacnetValue[] { dateValue }));
                        }
                    }
                }
            }

            // listOfTimeValues (reference)
            //
            BacnetValue reference = default;

            // The reference is set, to an empty array, only when the document has no
            // BACnetTimeValue at all. When time values are present it stays default, and their
            // contents are not parsed here.
            List<XElement> timeValueElements = doc.Root.Descendants().Where(elem =>
                elem.Name.LocalName == "BACnetTimeValue").ToList();

            if (timeValueElements != null && timeValueElements.Count == 0)
            {
                reference = new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_DECODED, new BacnetValue[0]);
            }

            // eventPriority (priority)
            //
            BacnetValue priority = default;

            // Every text node of every EventPriority is visited and the last one wins. The text is
            // stored as a string under the UNSIGNED_INT tag; with no priority the default value is
            // kept.
            List<XElement> priorityElements = doc.Root.Descendants().Where(elem =>
                elem.Name.LocalName == "EventPriority").ToList();

            if (priorityElements != null)
            {
                foreach (XElement priorityElement in priorityElements)
                {
                    foreach (XNode priorityNode in priorityElement.Nodes().ToList())
                    {
                        XText priorityText = priorityNode as XText;

                        if (priorityText != null)
                        {
                            priority = new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_UNSIGNED_INT, priorityText.Value);
                        }
                    }
                }
            }

            // Appended after all dates, so it is always the last element of a non-empty result.
            listOfSpecialEventsList.Add(
                new BacnetValue(
                        BacnetApplicationTags.BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_DECODED,
                        new BacnetValue[] { reference, priority }));

            return listOfSpecialEventsList.ToArray();
        }

        /// <summary>
        /// Parses one day's XML, as SerializeDailySchedule writes it, into a BacnetDailySchedule.
        /// item must be a string; null or empty text gives a schedule with an empty DaySchedule
        /// list. Each BACnetTimeValue element anywhere under the root adds one entry per Time/Value
        /// pair it holds.
        /// </summary>
        private static BacnetDailySchedule DeserializeDailySchedule(object item)
        {
            BacnetDailySchedule dailySchedule = new BacnetDailySchedule();
            dailySchedule.DaySchedule = new List<BacnetTimeValue>();

            if (string.IsNullOrEmpty((string)item))
            {
                return dailySchedule;
            }

            XDocument doc = XDocument.Parse((string)item);

            if (doc != null)
            {
                List<XElement> listElements = doc.Root.Descendants().
                    Where(elem => elem.Name.LocalName == "BACnetTimeValue").ToList();

                if (listElements != null)
                {
                    foreach (XElement element in listElements)
                    {
                        List<XNode> innerNodes = element.Nodes().ToList();

                        // Children are read in pairs, time then value. A time node with nothing
                        // after it is skipped, and a non-element in the time position is skipped
                        // alone, so the next node is tried as the time.
                        for (int innerNodeIndex = 0; innerNodeIndex < innerNodes.Count; ++innerNodeIndex)
                        {
                            // a time node is always followed by its value node
                            if (innerNodes.Count <= innerNodeIndex + 1)
                            {
                                continue;
                            }

                            XElement timeElement = innerNodes[innerNodeIndex] as XElement;
                            if (timeElement == null)
                            {
                                continue;
                            }

                            // A time that DateTime.TryParse rejects leaves DateTime.MinValue, so
                            // the entry is still added with that time rather than dropped.
                            DateTime.TryParse(timeElement.Value, out DateTime parsedDate);
                            BacnetGenericTime time = new BacnetGenericTime(parsedDate,
                                BacnetTimestampTags.TIME_STAMP_TIME, 0);

                            // Moves to the value node; the for loop's own increment then moves
                            // past it.
                            innerNodeIndex += 1;

                            XElement valueElement = innerNodes[innerNodeIndex] as XElement;
                            if (valueElement == null)
                            {
                                continue;
                            }

                            // The value's first child element names the type, so
                            // <Value><REAL>21.5</REAL></Value> selects the REAL tag. The Value
                            // element's combined text is then handed to Property.DeserializeValue
                            // with that tag.
                            XElement valueElement2 = valueElement.FirstNode as XElement;
                            if (valueElement2 == null || string.IsNullOrEmpty(valueElement2.Name.LocalName))
                            {
                                continue;
                            }

                            BacnetApplicationTags bacnetApplicationTags = GetApplicationTagFromString(valueElement2.Name.LocalName);
                            BacnetValue value = Property.DeserializeValue(valueElement.Value, bacnetApplicationTags);
                            BacnetTimeValue convertedTimeValue = new BacnetTimeValue(time, value);
                            // Pairs are added in document order, with no sorting by time.
                            dailySchedule.DaySchedule.Add(convertedTimeValue);
                        }
                    }
                }
            }

            return dailySchedule;
        }

        /// <summary>
        /// Maps an element name to an application tag by prefixing BACNET_APPLICATION_TAG_ and
        /// parsing the enum name case-sensitively, so "REAL" matches but "Real" does not. Any name
        /// that fails falls back to CHARACTER_STRING.
        /// </summary>
        static BacnetApplicationTags GetApplicationTagFromString(object item)
        {
            BacnetApplicationTags type = default;
            var conversionInput = "BACNET_APPLICATION_TAG_" + (string)item;

            if (Enum.TryParse(conversionInput, out type))
            {
                return type;
            }
            else
            {
                return BacnetApplicationTags.BACNET_APPLICATION_TAG_CHARACTER_STRING;
            }
        }

        /// <summary>
        /// Writes one day as XML. Each time-value becomes a Time element and a Value element whose
        /// child is named after the value's application tag without the BACNET_APPLICATION_TAG_
        /// prefix; GetApplicationTagFromString restores the prefix when parsing.
        /// </summary>
        private static string SerializeDailySchedule(BacnetDailySchedule item)
        {
            string res = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";
            res += "<Value xmlns=\"http://vendor.example/drivers/BACnet\">";
            res += "<DaySchedule>";
            // An empty DaySchedule still writes the DaySchedule wrapper with no children.
            foreach (BacnetTimeValue element in item.DaySchedule)
            {
                var app = element.Value.Tag;

                string bacnetGenericTag = app.ToString();
                if (bacnetGenericTag.StartsWith("BACNET_APPLICATION_TAG_"))
                {
                    bacnetGenericTag = bacnetGenericTag.Replace("BACNET_APPLICATION_TAG_", "");
                }

                res += "<BACnetTimeValue>";

                res += "<Time>" + (string)element.Time.ToString() + "</Time>";

                res += "<Value>";

                // The value text is escaped with SecurityElement.Escape; a null value yields an
                // empty element.
                res += "<" + bacnetGenericTag + ">" + System.Security.SecurityElement.Escape(element.Value.Value?.ToString()) + "</" + bacnetGenericTag + ">";

                res += "</Value>";

                res += "</BACnetTimeValue>";
            }
            res += "</DaySchedule>";
            res += "</Value>";
            return res;
        }

        /// <summary>
        /// Writes only the BacnetDate entries of the calendar, as year-month-day text with the year
        /// offset added back; year byte y, month 5 and day 17 give y + 1900 followed by -5-17.
        /// Entries of other types are left out. This order differs from the day-month-year used for
        /// exception-schedule dates.
        /// </summary>
        private static string SerializeBACnetCalendarEntry(BACnetCalendarEntry i)
        {
            string res = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";
            res += "<Value xmlns=\"http://vendor.example/drivers/BACnet\">";

            res += "<SequenceOfBACnetCalendarEntry>";

            foreach (object element in i.Entries)
            {
                if (element is BacnetDate)
                {
                    BacnetDate date = (BacnetDate)element;

                    res += "<BACnetCalendarEntry>";

                    res += "<Date>";

                    res += (date.year + 1900).ToString() + "-" + date.month.ToString() + "-" + date.day.ToString();

                    res += "</Date>";

                    res += "</BACnetCalendarEntry>";
                }
            }

            res += "</SequenceOfBACnetCalendarEntry>";

            res += "</Value>";

            return res;
        }

        /// <summary>
        /// Parses SequenceOfBACnetCalendarEntry XML back into BacnetDate entries. item must be a
        /// string: empty text gives an empty Entries list, and malformed XML makes XDocument.Parse
        /// throw.
        /// </summary>
        private static BACnetCalendarEntry DeserializeBACnetCalendarEntry(object item)
        {
            BACnetCalendarEntry calendarEntry = new BACnetCalendarEntry();
            calendarEntry.Entries = new List<object>();

            if (string.IsNullOrEmpty((string)item))
            {
                return calendarEntry;
            }

            XDocument doc = XDocument.Parse((string)item);

            if (doc != null)
            {
                // iterate over all parent elements in root
                List<XElement> listElements = doc.Root.Descendants().
                    Where(elem => elem.Name.LocalName == "BACnetCalendarEntry").ToList();

                if (listElements != null)
                {
                    // iterate directly over each element
                    int i = 0;

                    foreach (XElement element in listElements)
                    {
                        List<XNode> innerNodes = element.Nodes().ToList();

                        // i indexes the children of the current calendar entry and restarts at
                        // zero for each one.
                        i = 0;

                        while (innerNodes.Count > i)
                        {
                            XElement valueElement = innerNodes[i] as XElement;

                            if (valueElement != null)
                            {
                                // Text is split on '-' as year-month-day, matching
                                // SerializeBACnetCalendarEntry. Parts beyond the third are
                                // ignored, and non-digit characters are stripped first. A day part
                                // with a trailing time such as 17T00:00 turns into 170000 and
                                // fails the byte parse, which drops that date.
                                string[] conversion = valueElement.Value.Split('-');

                                if (conversion.Length > 2)
                                {
                                    string yearInput = ConvertTimestampStringToString(conversion[0]);
                                    string monthInput = ConvertTimestampStringToString(conversion[1]);
                                    string dayInput = ConvertTimestampStringToString(conversion[2]);

                                    if (int.TryParse(yearInput, out int _year)
                                        && byte.TryParse(monthInput, out byte month)
                                        && byte.TryParse(dayInput, out byte day))
                                    {
                                        // The year goes back to an offset from 1900, and the
                                        // weekday byte is set to 0xFF.
                                        byte year = (byte)(_year - 1900);

                                        BacnetDate date = new BacnetDate(year, month, day, 0xFF);

                                        calendarEntry.Entries.Add(date);
                                    }
                                }
                            }

                            i += 1;
                        }
                    }
                }
            }

            return calendarEntry;
        }

        /// <summary>
        /// Keeps only the digits 0-9, so " 07 " gives "07"; null or empty input returns an empty
        /// string. item must be a string.
        /// </summary>
        private static string ConvertTimestampStringToString(object item)
        {
            if (string.IsNullOrEmpty((string)item))
            {
                return "";
            }
            else
            {
                return Regex.Replace((string)item, "[^0-9]", "");
            }
        }
    }
}
