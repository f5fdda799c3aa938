/*
 * Two static converters turn a raw value `o` into the typed value for a BACnet property whose name
 * is given as the string `i`. Numeric and enumerated properties become unsigned 32-bit integers,
 * flag properties become `BacnetBitString`, `Out_Of_Service` becomes a bool, and text or
 * structured properties become strings. Each converter picks the name by its length, then by one
 * character, then confirms it with a full string comparison. A null value, a null name or an
 * unmatched name yields null.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
	public partial class BacnetConverterHelper
	{

		private static object ConvertEventPropertyValue(object i, object o)
		{
			if (o == null)
			{
				return null;
			}
			try
			{
				if (i != null)
				{
					// Casting `i` to String throws `InvalidCastException` if the name is not a
					// string. Grouping by length narrows the comparisons, for example "Priority"
					// has 8 characters and is the only name in its group.
					switch (((String)i).Length)
					{
						case 8: if ((String)i == "Priority") { return Convert.ToUInt32(o); }; break;
						case 11:
							// Index 7 separates the three 11-character names: "Object_Name" has
							// 'N' there, "Object_Type" has 'T' and "Description" has 't'.
							switch (((String)i)[7])
							{
								case 'N':
									if ((String)i == "Object_Name") { return o.ToString(); }; break;
								case 'T':
									if ((String)i == "Object_Type") { return Convert.ToUInt32(o); }; break;
								case 't':
									if ((String)i == "Description") { return o.ToString(); }; break;
							}; break;
						case 12:
							switch (((String)i)[0])
							{
								case 'A':
									// The value is turned to text first and then parsed as a bit
									// string, so `o` may be any object whose `ToString` gives the
									// expected form.
									if ((String)i == "Ack_Required") { return BacnetBitString.Parse(o.ToString()); }; break;
								case 'P':
									if ((String)i == "Profile_Name") { return o.ToString(); }; break;
							}; break;
						case 14:
							if ((String)i == "Recipient_List") { return o.ToString(); }; break;
						case 17:
							if ((String)i == "Object_Identifier") { return o.ToString(); }; break;
						case 18:
							if ((String)i == "Notification_Class") { return Convert.ToUInt32(o); }; break;
					}
				}
			}
			catch (Exception)
			{
				// Conversion errors, such as `FormatException` or `OverflowException` from
				// `Convert.ToUInt32`, reach the caller unchanged.
				throw;
			}
			// Names that are not listed here fall through to null instead of throwing.
			return null;
		}


		private static object ConvertMultiStateValueValue(object i, object o)
		{
			if (o == null)
			{
				return null;
			}
			try
			{
				if (i != null)
				{
					switch (((String)i).Length)
					{
						case 10:
							switch (((String)i)[0])
							{
								case 'S':
									if ((String)i == "State_Text") { return o.ToString(); }; break;
								case 'T':
									if ((String)i == "Time_Delay") { return Convert.ToUInt32(o); }; break;
							}; break;
						case 11:
							switch (((String)i)[0])
							{
								case 'D':
									if ((String)i == "Description") { return o.ToString(); }; break;
								case 'E':
									if ((String)i == "Event_State") { return Convert.ToUInt32(o); }; break;
								case 'R':
									if ((String)i == "Reliability") { return Convert.ToUInt32(o); }; break;
								case 'N':
									if ((String)i == "Notify_Type") { return Convert.ToUInt32(o); }; break;
								case 'O':
									// Both 11-character names starting with 'O' land in this case,
									// so they are compared one after the other.
									if ((String)i == "Object_Name") { return o.ToString(); }
									if ((String)i == "Object_Type") { return Convert.ToUInt32(o); }; break;
							}; break;
						case 12:
							switch (((String)i)[0])
							{
								case 'A':
									if ((String)i == "Alarm_Values") { return Convert.ToUInt32(o); }; break;
								case 'E':
									if ((String)i == "Event_Enable") { return BacnetBitString.Parse(o.ToString()); }; break;
								case 'F':
									if ((String)i == "Fault_Values") { return Convert.ToUInt32(o); }; break;
								case 'P':
									if ((String)i == "Profile_Name") { return o.ToString(); }; break;
								case 'S':
									if ((String)i == "Status_Flags") { return BacnetBitString.Parse(o.ToString()); }; break;
							}; break;
						case 13:
							if ((String)i == "Present_Value") { return Convert.ToUInt32(o); }; break;
						case 14:
							switch (((String)i)[0])
							{
								case 'O':
									// `Convert.ToBoolean` accepts bool, numeric values and the
									// strings "True" or "False". Other strings, such as "1", throw
									// `FormatException`.
									if ((String)i == "Out_Of_Service") { return System.Convert.ToBoolean(o); }; break;
								case 'P':
									if ((String)i == "Priority_Array") { return o.ToString(); }; break;
							}; break;
						case 16:
							if ((String)i == "Number_Of_States") { return Convert.ToUInt32(o); }; break;
						case 17:
							switch (((String)i)[0])
							{
								case 'A':
									if ((String)i == "Acked_Transitions") { return BacnetBitString.Parse(o.ToString()); }; break;
								case 'E':
									if ((String)i == "Event_Time_Stamps") { return o.ToString(); }; break;
								case 'O':
									if ((String)i == "Object_Identifier") { return o.ToString(); }; break;
							}; break;
						case 18:
							switch (((String)i)[0])
							{
								case 'N':
									if ((String)i == "Notification_Class") { return Convert.ToUInt32(o); }; break;
								case 'R':
									if ((String)i == "Relinquish_Default") { return Convert.ToUInt32(o); }; break;
							}; break;
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return null;
		}
	}
}
