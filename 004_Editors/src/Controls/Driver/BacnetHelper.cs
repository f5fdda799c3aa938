/*
 * Maps a numeric object-type index, read as eDriverBacnetTypes, to the full list of members of
 * that type's property enum, so a caller can offer the property choices for a chosen object type.
 * The single static method keeps no state, so calls need no order or setup. Each call builds a new
 * sequence from the enum's values.
 */
using System;
using System.Linq;

using Kernel.Helpers;

namespace Editors.Controls.Driver
{
	/// <summary>
	/// Holds only a static method, so callers use it without creating an instance.
	/// </summary>
	public class BacnetHelper
	{
		/// <summary>
		/// Returns object because each branch yields a different element type; the runtime value is
		/// an IEnumerable of the matching properties enum, so callers must enumerate it as that
		/// type or as a non-generic IEnumerable.
		/// </summary>
		static public object getObjectProperties(int index)
		{
			// The cast does no range check, because C# allows any int in an enum type; an index
			// that names no member matches no case and reaches the default branch.
			eDriverBacnetTypes type = (eDriverBacnetTypes)index;

			switch (type)
			{
				case eDriverBacnetTypes.ANALOGINPUT:
					// Enum.GetValues returns the members ordered by underlying value, and Cast
					// wraps that array lazily, so the same ordering holds for every branch below.
					return Enum.GetValues(typeof(eDriverBacnetAnalogInputProperties)).Cast<eDriverBacnetAnalogInputProperties>();

				case eDriverBacnetTypes.ANALOGOUTPUT:
					return Enum.GetValues(typeof(eDriverBacnetAnalogOutputProperties)).Cast<eDriverBacnetAnalogOutputProperties>();

				case eDriverBacnetTypes.ANALOGVALUE:
					return Enum.GetValues(typeof(eDriverBacnetAnalogValueProperties)).Cast<eDriverBacnetAnalogValueProperties>();

				case eDriverBacnetTypes.AVERAGING:
					return Enum.GetValues(typeof(eDriverBacnetAveragingProperties)).Cast<eDriverBacnetAveragingProperties>();

				case eDriverBacnetTypes.BINARYINPUT:
					return Enum.GetValues(typeof(eDriverBacnetBinaryInputProperties)).Cast<eDriverBacnetBinaryInputProperties>();

				case eDriverBacnetTypes.BINARYOUTPUT:
					return Enum.GetValues(typeof(eDriverBacnetBinaryOutputProperties)).Cast<eDriverBacnetBinaryOutputProperties>();

				case eDriverBacnetTypes.BINARYVALUE:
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

				case eDriverBacnetTypes.MULTISTATEINPUT:
					return Enum.GetValues(typeof(eDriverBacnetMultiStateInputProperties)).Cast<eDriverBacnetMultiStateInputProperties>();

				case eDriverBacnetTypes.MULTISTATEOUTPUT:
					return Enum.GetValues(typeof(eDriverBacnetMultiStateOutputProperties)).Cast<eDriverBacnetMultiStateOutputProperties>();

				case eDriverBacnetTypes.MULTISTATEVALUE:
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

				// Every type without its own case, and every undefined index, gets the accumulator
				// property list rather than an error.
				default:
					return Enum.GetValues(typeof(eDriverBacnetAccumulatorProperties)).Cast<eDriverBacnetAccumulatorProperties>();
			}
		}
	}
}
