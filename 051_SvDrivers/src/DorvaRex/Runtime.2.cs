/*
 * Maps a PLC data type name to one of five general type names, ignoring letter case, and falls
 * back to String for null, empty or unknown names.
 */
using System;
using libplctag;

namespace DorvaRex
{
	public partial class Runtime
	{
		private string MapDataType(string o)
		{
			if (string.IsNullOrEmpty(o))
			{
				return "String";
			}
			// Upper-casing lets "dint" and "Dint" both reach the DINT case and return Integer.
			string typeName = o.ToUpper();
			switch (typeName)
			{
				case "BOOL":
					return "Boolean";
				case "SINT":
				case "INT":
				case "DINT":
				case "LINT":
				case "USINT":
				case "UINT":
				case "UDINT":
				case "ULINT":
				case "DWORD":
					return "Integer";
				case "REAL":
				case "LREAL":
					return "Float";
				case "DATE":
				case "DATE_AND_TIME":
					return "DateTime";
				case "STRING":
					return "String";
				default:
					return "String";
			}
		}
	}
}
