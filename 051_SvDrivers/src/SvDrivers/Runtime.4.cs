/*
 * Turns PLC configuration strings into the numbers and names used to address tags: a controller
 * family code, an IEC type name, a byte size and a bit index inside a status word. The IEC names
 * that GetIecTypeName returns are the same names GetTypeByteSize switches on, so a type code can
 * go through one and then the other. Each method works alone and keeps no state.
 */
using System;
using System.Linq;
using libplctag;
using libplctag.DataTypes;


using SvDrivers;
using System.Security;
using System.Security.Cryptography;

namespace SvDrivers
{
	public partial class Runtime
	{
		private int ParseControllerType(string plcType)
		{
			int num = plcType switch
			{
				"ControlLogix" => 0,
				"SLC500" => 3,
				"PLC5" => 2,
				"Micro800" => 1,
				"MicroLogix" => 4,
				_ => int.TryParse(plcType, out var num2) ? num2 : 0,
			};
			return num;
		}

		private string GetIecTypeName(string typeCode)
		{
			string result;
			if (typeCode == null)
			{
				result = typeCode;
			}
			else
			{
				int length = typeCode.Length;
				// Only single digits 0 to 9 and "10" to "12" are mapped, so "13" or an
				// already-named type such as "DINT" comes back unchanged.
				if (length == 1)
				{
					char c = typeCode[0];
					result = c switch
					{
						'0' => "BOOL", 
						'1' => "SINT", 
						'2' => "INT", 
						'3' => "DINT", 
						'4' => "REAL", 
						'5' => "STRING", 
						'6' => "LINT", 
						'7' => "USINT", 
						'8' => "UINT", 
						'9' => "UDINT", 
						_ => typeCode, 
					};
				}
				else if (length == 2)
				{
					result = typeCode switch
					{
						"10" => "ULINT",
						"11" => "LREAL",
						"12" => "DWORD",
						_ => typeCode,
					};
				}
				else
				{
					result = typeCode;
				}
			}
			return result;
		}

		private int GetTypeByteSize(string typeName, int boolMode, bool wideBool)
		{
			int result;
			switch (typeName)
			{
			case "BOOL":
				// With boolMode 0, wideBool picks 4 bytes over 2; boolMode 1 packs to 1 byte; any
				// other mode gives 2.
				switch (boolMode)
				{
				case 0:
					result = (wideBool ? 4 : 2);
					break;
				case 1:
					result = 1;
					break;
				default:
					result = 2;
					break;
				}
				break;
			case "SINT":
			case "USINT":
				result = 1;
				break;
			case "DINT":
			case "UDINT":
			case "REAL":
			case "DWORD":
				result = 4;
				break;
			case "LINT":
			case "ULINT":
			case "LREAL":
				result = 8;
				break;
			default:
				// INT, UINT, STRING and any unlisted name all land here as 2 bytes.
				result = 2;
				break;
			}
			return result;
		}

		private int ParseTimerMember(string address)
		{
			int result = 0;
			if (address == null || !address.Contains("/"))
			{
				return result;
			}
			string[] array = address.Split('/');
			string member = array[array.Length - 1];
			// A numeric last segment is the bit itself, so "N7:0/3" gives 3; a failed parse leaves
			// result at 0.
			if (int.TryParse(member, out result))
			{
				return result;
			}
			string key = member.ToUpper();
			// The prefix of the whole address picks the mnemonic table, case-insensitively, so
			// "t4:0/dn" gives 13; an unknown mnemonic gives -1.
			if (address.ToUpper().StartsWith("T"))
			{
				switch (key)
				{
				case "EN":
					return 15;
				case "TT":
					return 14;
				case "DN":
					return 13;
				default:
					return -1;
				}
			}
			if (address.ToUpper().StartsWith("C"))
			{
				switch (key)
				{
				case "CU":
					return 15;
				case "CD":
					return 14;
				case "DN":
					return 13;
				case "OV":
					return 12;
				case "UN":
					return 11;
				case "UA":
					return 10;
				default:
					return -1;
				}
			}
			if (address.ToUpper().StartsWith("R"))
			{
				switch (key)
				{
				case "EN":
					return 15;
				case "EU":
					return 14;
				case "DN":
					return 13;
				case "EM":
					return 12;
				case "ER":
					return 11;
				case "UL":
					return 10;
				case "IN":
					return 9;
				case "FD":
					return 8;
				default:
					return -1;
				}
			}
			// Reached only when the address has no T, C or R prefix and a non-numeric member,
			// returning 0.
			return result;
		}
	}
}
