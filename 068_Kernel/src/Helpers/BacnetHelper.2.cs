/*
 * Maps an integer BACnet object-type index to the full set of property identifiers defined for
 * that type. The index is cast to eDriverBacnetTypes, a switch picks the matching per-type
 * property enum, and every value of that enum is returned as a typed sequence. The result is
 * declared as Object, so callers must cast it or enumerate it through reflection to use the items,
 * and they must handle a null result.
 */
using Kernel.Drivers;
using System;
using System.Linq;

namespace Kernel.Helpers
{
    /// <summary>
    /// Stateless helper that exposes only a static lookup, so it never needs an instance.
    /// </summary>
    public class BacnetHelper
    {
        /// <summary>
        /// Get a list of properties that are available for the specified BACnet Object type.
        /// </summary>
        /// <param name="index">The index of the BACnet Object type.</param>
        /// <returns>A list of the properties available for the BACnet Object type.</returns>
        public static Object getObjectProperties(int index)
        {
            // Casting an int to an enum does no range check, so any int is accepted here; a value
            // that matches no case below simply reaches the null return.
            eDriverBacnetTypes type = (eDriverBacnetTypes)index;
            // Each case follows the same pattern, so a new object type needs only its own case
            // pairing the type member with its property enum; case order does not affect the
            // result.
            switch (type)
            {
                case eDriverBacnetTypes.Analog_Input:
                    // Enum.GetValues returns every defined member of the enum, sorted by
                    // underlying value, as an untyped Array. Cast<T> wraps it in an IEnumerable<T>
                    // that converts each item only when it is enumerated, so nothing is copied
                    // until the caller iterates.
                    return Enum.GetValues(typeof(eDriverBacnetAnalogInputProperties)).Cast<eDriverBacnetAnalogInputProperties>();

                case eDriverBacnetTypes.Analog_Output:
                    return Enum.GetValues(typeof(eDriverBacnetAnalogOutputProperties)).Cast<eDriverBacnetAnalogOutputProperties>();

                case eDriverBacnetTypes.Analog_Value:
                    return Enum.GetValues(typeof(eDriverBacnetAnalogValueProperties)).Cast<eDriverBacnetAnalogValueProperties>();

                case eDriverBacnetTypes.Binary_Input:
                    return Enum.GetValues(typeof(eDriverBacnetBinaryInputProperties)).Cast<eDriverBacnetBinaryInputProperties>();

                case eDriverBacnetTypes.Binary_Output:
                    return Enum.GetValues(typeof(eDriverBacnetBinaryOutputProperties)).Cast<eDriverBacnetBinaryOutputProperties>();

                case eDriverBacnetTypes.Binary_Value:
                    return Enum.GetValues(typeof(eDriverBacnetBinaryValueProperties)).Cast<eDriverBacnetBinaryValueProperties>();

                case eDriverBacnetTypes.Calendar:
                    return Enum.GetValues(typeof(eDriverBacnetCalendarProperties)).Cast<eDriverBacnetCalendarProperties>();

                case eDriverBacnetTypes.Command:
                    return Enum.GetValues(typeof(eDriverBacnetCommandProperties)).Cast<eDriverBacnetCommandProperties>();

                case eDriverBacnetTypes.Device:
                    return Enum.GetValues(typeof(eDriverBacnetDeviceProperties)).Cast<eDriverBacnetDeviceProperties>();

                case eDriverBacnetTypes.Event_Enrollment:
                    return Enum.GetValues(typeof(eDriverBacnetEventEnrollmentProperties)).Cast<eDriverBacnetEventEnrollmentProperties>();

                case eDriverBacnetTypes.File:
                    return Enum.GetValues(typeof(eDriverBacnetFileProperties)).Cast<eDriverBacnetFileProperties>();

                case eDriverBacnetTypes.Group:
                    return Enum.GetValues(typeof(eDriverBacnetGroupProperties)).Cast<eDriverBacnetGroupProperties>();

                case eDriverBacnetTypes.Life_Safety_Point:
                    return Enum.GetValues(typeof(eDriverBacnetLifeSafetyPointProperties)).Cast<eDriverBacnetLifeSafetyPointProperties>();

                case eDriverBacnetTypes.Life_Safety_Zone:
                    return Enum.GetValues(typeof(eDriverBacnetLifeSafetyZoneProperties)).Cast<eDriverBacnetLifeSafetyZoneProperties>();

                case eDriverBacnetTypes.Loop:
                    return Enum.GetValues(typeof(eDriverBacnetLoopProperties)).Cast<eDriverBacnetLoopProperties>();

                case eDriverBacnetTypes.Multi_State_Input:
                    return Enum.GetValues(typeof(eDriverBacnetMultiStateInputProperties)).Cast<eDriverBacnetMultiStateInputProperties>();

                case eDriverBacnetTypes.Multi_State_Output:
                    return Enum.GetValues(typeof(eDriverBacnetMultiStateOutputProperties)).Cast<eDriverBacnetMultiStateOutputProperties>();

                case eDriverBacnetTypes.Multi_State_Value:
                    return Enum.GetValues(typeof(eDriverBacnetMultiStateValueProperties)).Cast<eDriverBacnetMultiStateValueProperties>();

                case eDriverBacnetTypes.Notification_Class:
                    return Enum.GetValues(typeof(eDriverBacnetNotificationClassProperties)).Cast<eDriverBacnetNotificationClassProperties>();

                case eDriverBacnetTypes.Program:
                    return Enum.GetValues(typeof(eDriverBacnetProgramProperties)).Cast<eDriverBacnetProgramProperties>();

                case eDriverBacnetTypes.Pulse_Converter:
                    return Enum.GetValues(typeof(eDriverBacnetPulseConverterProperties)).Cast<eDriverBacnetPulseConverterProperties>();

                case eDriverBacnetTypes.Schedule:
                    return Enum.GetValues(typeof(eDriverBacnetScheduleProperties)).Cast<eDriverBacnetScheduleProperties>();

                case eDriverBacnetTypes.Trend_Log:
                    return Enum.GetValues(typeof(eDriverBacnetTrendLogProperties)).Cast<eDriverBacnetTrendLogProperties>();

                // Accumulator and Averaging are matched by enum value like the other cases, so
                // listing them after Trend_Log does not change which case is chosen.
                case eDriverBacnetTypes.Accumulator:
                    return Enum.GetValues(typeof(eDriverBacnetAccumulatorProperties)).Cast<eDriverBacnetAccumulatorProperties>();

                case eDriverBacnetTypes.Averaging:
                    return Enum.GetValues(typeof(eDriverBacnetAveragingProperties)).Cast<eDriverBacnetAveragingProperties>();
            }
            // Reached for any index that casts to a member with no case above, or to no named
            // member at all. For example, (eDriverBacnetTypes)9999 falls through the switch and
            // returns null.
            return null;
        }
    }
}
