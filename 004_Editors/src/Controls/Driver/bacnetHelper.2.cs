/*
 * Maps a number to the list of property enum values for one BACnet object type. The integer is
 * read as an eDriverBacnetTypes value, a switch picks the matching properties enum for that type,
 * and every member of that enum is returned as a typed sequence. Any value without a case yields
 * null, so callers must check for it. The class keeps no state, so calls can come in any order.
 */
namespace Editors.Controls.Driver
{
    using System;

    using System.Linq;

    using Kernel.Helpers;

    /// <summary>
    /// Stateless holder for the single static lookup below; no instance is needed to use it.
    /// </summary>
    public class BacnetHelper
    {
        /// <summary>
        /// Returns an IEnumerable of the chosen properties enum boxed as object, so the element
        /// type differs per case and the caller gets no compile-time type; it must cast the result
        /// or enumerate it without knowing the element type.
        /// </summary>
        public static object getObjectProperties(int index)
        {
            // The cast reads the index as the enum's numeric value, not its position in the
            // declaration, and does no range check: if ACCUMULATOR had value 0, index 0 would
            // select it, while a number matching no member simply reaches no case.
            eDriverBacnetTypes selectedType = (eDriverBacnetTypes)(index);
            switch (selectedType)
            {
                case eDriverBacnetTypes.ACCUMULATOR:
                    // Enum.GetValues returns the members ordered by their numeric value, and Cast
                    // wraps that array lazily, so each case yields every member of its properties
                    // enum in value order.
                    return Enum.GetValues(typeof(eDriverBacnetAccumulatorProperties)).Cast<eDriverBacnetAccumulatorProperties>();
                case eDriverBacnetTypes.AI:
                    return Enum.GetValues(typeof(eDriverBacnetAnalogInputProperties)).Cast<eDriverBacnetAnalogInputProperties>();
                case eDriverBacnetTypes.AO:
                    return Enum.GetValues(typeof(eDriverBacnetAnalogOutputProperties)).Cast<eDriverBacnetAnalogOutputProperties>();
                case eDriverBacnetTypes.AV:
                    return Enum.GetValues(typeof(eDriverBacnetAnalogValueProperties)).Cast<eDriverBacnetAnalogValueProperties>();
                case eDriverBacnetTypes.AVERAGING:
                    return Enum.GetValues(typeof(eDriverBacnetAveragingProperties)).Cast<eDriverBacnetAveragingProperties>();
                case eDriverBacnetTypes.BI:
                    return Enum.GetValues(typeof(eDriverBacnetBinaryInputProperties)).Cast<eDriverBacnetBinaryInputProperties>();
                case eDriverBacnetTypes.BO:
                    return Enum.GetValues(typeof(eDriverBacnetBinaryOutputProperties)).Cast<eDriverBacnetBinaryOutputProperties>();
                case eDriverBacnetTypes.BV:
                    return Enum.GetValues(typeof(eDriverBacnetBinaryValueProperties)).Cast<eDriverBacnetBinaryValueProperties>();
                case eDriverBacnetTypes.CALENDAR:
                    return Enum.GetValues(typeof(eDriverBacnetCalendarProperties)).Cast<eDriverBacnetCalendarProperties>();
                case eDriverBacnetTypes.COMMAND:
                    return Enum.GetValues(typeof(eDriverBacnetCommandProperties)).Cast<eDriverBacnetCommandProperties>();
                case eDriverBacnetTypes.DEVICE:
                    return Enum.GetValues(typeof(eDriverBacnetDeviceProperties)).Cast<eDriverBacnetDeviceProperties>();
                case eDriverBacnetTypes.EVENTENROLLMENT:
                    return Enum.GetValues(typeof(eDriverBacnetEventEnrollmentProperties)).Cast<eDriverBacnetEventEnrollmentProperties>();
                case eDriverBacnetTypes.FILE:
                    return Enum.GetValues(typeof(eDriverBacnetFileProperties)).Cast<eDriverBacnetFileProperties>();
                case eDriverBacnetTypes.GROUP:
                    return Enum.GetValues(typeof(eDriverBacnetGroupProperties)).Cast<eDriverBacnetGroupProperties>();
                case eDriverBacnetTypes.LIFESAFETYPOINT:
                    return Enum.GetValues(typeof(eDriverBacnetLifeSafetyPointProperties)).Cast<eDriverBacnetLifeSafetyPointProperties>();
                case eDriverBacnetTypes.LIFESAFETYZONE:
                    return Enum.GetValues(typeof(eDriverBacnetLifeSafetyZoneProperties)).Cast<eDriverBacnetLifeSafetyZoneProperties>();
                case eDriverBacnetTypes.LOOP:
                    return Enum.GetValues(typeof(eDriverBacnetLoopProperties)).Cast<eDriverBacnetLoopProperties>();
                case eDriverBacnetTypes.MSI:
                    return Enum.GetValues(typeof(eDriverBacnetMultiStateInputProperties)).Cast<eDriverBacnetMultiStateInputProperties>();
                case eDriverBacnetTypes.MSO:
                    return Enum.GetValues(typeof(eDriverBacnetMultiStateOutputProperties)).Cast<eDriverBacnetMultiStateOutputProperties>();
                case eDriverBacnetTypes.MSV:
                    return Enum.GetValues(typeof(eDriverBacnetMultiStateValueProperties)).Cast<eDriverBacnetMultiStateValueProperties>();
                case eDriverBacnetTypes.NOTIFICATIONCLASS:
                    return Enum.GetValues(typeof(eDriverBacnetNotificationClassProperties)).Cast<eDriverBacnetNotificationClassProperties>();
                case eDriverBacnetTypes.PROGRAM:
                    return Enum.GetValues(typeof(eDriverBacnetProgramProperties)).Cast<eDriverBacnetProgramProperties>();
                case eDriverBacnetTypes.PULSECONVERTER:
                    return Enum.GetValues(typeof(eDriverBacnetPulseConverterProperties)).Cast<eDriverBacnetPulseConverterProperties>();
                case eDriverBacnetTypes.SCHEDULE:
                    return Enum.GetValues(typeof(eDriverBacnetScheduleProperties)).Cast<eDriverBacnetScheduleProperties>();
                case eDriverBacnetTypes.TRENDLOG:
                    return Enum.GetValues(typeof(eDriverBacnetTrendLogProperties)).Cast<eDriverBacnetTrendLogProperties>();

            }

            // Reached for any type without a case above, including numbers that match no member,
            // so the result is null rather than an empty sequence; code that binds or iterates it
            // must handle that.
            return null;
        }
    }
}
