/*
 * Turns a numeric object-type index into the set of property values that belong to that object
 * type. The index is cast to eDriverBacnetTypes, and a switch picks one properties enum per type.
 * It returns every value of that enum as a lazily cast sequence, typed as object, so the element
 * type differs from case to case.
 */
using Newtonsoft.Json;
using System;
using System.Linq;


namespace Kernel.Helpers
{
	public class BacnetHelper
	{
		/// <summary>
		/// The return type is object, so callers cannot rely on one element type. For example,
		/// index for Device yields an IEnumerable&lt;eDriverBacnetDeviceProperties&gt;. Code that
		/// consumes the result must treat it as a non-generic IEnumerable or serialize it. The Cast
		/// is deferred, so the values are only converted when the result is enumerated.
		/// </summary>
		public static object getObjectProperties(int index)
		{
			// Casting an int to an enum does no range check. An index that matches no named member
			// still produces a value here, and that value falls through to the default branch
			// below.
			eDriverBacnetTypes enumValue = (eDriverBacnetTypes)index;
			switch (enumValue)
			{
				case eDriverBacnetTypes.Accumulator:
					// Enum.GetValues returns the members ordered by their underlying value, not by
					// declaration order. The same holds for every case in this switch.
					return Enum.GetValues(typeof(eDriverBacnetAccumulatorProperties)).Cast<eDriverBacnetAccumulatorProperties>();
				case eDriverBacnetTypes.Analog_Input:
					return Enum.GetValues(typeof(eDriverBacnetAnalogInputProperties)).Cast<eDriverBacnetAnalogInputProperties>();
				case eDriverBacnetTypes.Analog_Output:
					return Enum.GetValues(typeof(eDriverBacnetAnalogOutputProperties)).Cast<eDriverBacnetAnalogOutputProperties>();
				case eDriverBacnetTypes.Analog_Value:
					return Enum.GetValues(typeof(eDriverBacnetAnalogValueProperties)).Cast<eDriverBacnetAnalogValueProperties>();
				case eDriverBacnetTypes.Averaging:
					return Enum.GetValues(typeof(eDriverBacnetAveragingProperties)).Cast<eDriverBacnetAveragingProperties>();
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
				// Unknown indexes get the Analog_Input property set, the same result as the
				// Analog_Input case. A caller therefore cannot tell an invalid index from a real
				// Analog_Input request by the result alone.
				default:
					return Enum.GetValues(typeof(eDriverBacnetAnalogInputProperties)).Cast<eDriverBacnetAnalogInputProperties>();
			}
		}
	}
}
