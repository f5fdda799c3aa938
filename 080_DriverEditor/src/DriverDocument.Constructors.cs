/*
 * Holds the driver document's construction and conversion of legacy settings. A static constructor
 * creates the `logicalFactory` that every instance shares, and the instance constructor fills in
 * connection, SNMP, BACnet and MQTT defaults. It also creates empty property and logic
 * collections. `updateOldSiemensItems` and `BuildTagDescriptor` turn legacy item fields into
 * strings whose parts are separated by "¨". `PopulateDefaultProperties` moves legacy IP, model and
 * connection fields into `PropsDocument2` and clears each field it moves.
 */
#region

using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using Kernel.Tag;

using Editors;

using Kernel;
using Kernel.Helpers;
using Kernel.Logic;

using Newtonsoft.Json;

using DriverEditor.Objects.Properties;

using System;

#endregion

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {

        /// <summary>
        /// Delegate para a função de preenchimento da tela com os valores dos objetos do drive de comunicação <see cref="DriverDocument"/>.
        /// </summary>
        /// <param name="doc"></param>
        public delegate void FillView(DriverDocument doc);

		/// <summary>
		/// Runs once, before the type is first used, so all instances share one `logicalFactory`.
		/// </summary>
		static DriverDocument()
		{
			logicalFactory = new LogicalFactory();
		}

		/// <summary>
		/// The flags `Enable2` and `SubscribeItems2` are kept as the string "TRUE", not as bool.
		/// The lists start empty so later code can add to them at once.
		/// </summary>
		public DriverDocument()
		{
			Enable2 = "TRUE";
			ipAddress = "127.0.0.1";
			port = 502;
			isRefreshTimeRead = true;
			refreshTime = 1000;
			isTagChanged = true;
			snmpTrapPortReceiver = 161;
			snmpTrapPortSender = 162;
			snmpReadCommunity = "public";
			snmpWriteCommunity = "public";
			bacnetDeviceId = "";
			mqttDeviceId = "";
			mqttUser = "";
			mqttPassword = "";
			timeout = 1000;
			SubscribeItems2 = "TRUE";
			PropsDocument2 = new List<DriverDocumentProperty>();
			_propsLogics = new Dictionary<int, ILogicalExpr>();
			writeOnTagChangedBlock = false;
		}

		/// <summary>
		/// Returns an empty string unless `prms` has exactly three entries.
		/// </summary>
		public string updateOldSiemensItems(string[] prms, string tagType)
		{
			string result = string.Empty;
			if (prms == null || prms.Length != 3)
			{
				return result;
			}

			// When `prms[2]` is already a known type name, the result is `prms[1]` with that type,
			// and no address parsing is done.
			if (new List<string> { "Bool", "Byte", "Date", "DInt", "DWord", "Int", "LReal", "Real", "SInt", "UDInt", "USInt", "Word" }.Contains(prms[2]))
			{
				result = string.Concat("¨", prms[1], "¨", prms[2]);
				return result;
			}

			string dataType = "Byte";
			string address = prms[0];

			// This removes one area letter, as in "MW10" becoming "W10". "SM" and "DB" lose two
			// letters instead.
			if (address.StartsWith("M") || address.StartsWith("T") || address.StartsWith("Z") || address.StartsWith("C")
				|| address.StartsWith("I") || address.StartsWith("E") || address.StartsWith("A") || address.StartsWith("Q"))
			{
				address = address.Substring(1);
			}
			else if (address.StartsWith("SM") || address.StartsWith("DB"))
			{
				address = address.Substring(2);
			}

			// A sign or unsigned letter before the size is dropped, so "SW4" becomes "W4".
			if (address.StartsWith("SB") || address.StartsWith("SW") || address.StartsWith("SD")
				|| address.StartsWith("UB") || address.StartsWith("UW") || address.StartsWith("UD"))
			{
				address = address.Substring(1);
			}

			if (address.ToUpper().StartsWith("X"))
			{
				dataType = "Bool";
			}
			else if (address.ToUpper().StartsWith("B"))
			{
				dataType = "Byte";
			}
			else if (address.ToUpper().StartsWith("W"))
			{
				dataType = "Word";
			}
			else if (address.ToUpper().StartsWith("DW"))
			{
				dataType = "DWord";
			}
			else if (address.ToUpper().StartsWith("D"))
			{
				dataType = tagType == EnumTagType.Float.ToString() ? "Real" : "DWord";
			}
			else if (address.ToUpper().StartsWith("F"))
			{
				dataType = "Real";
			}
			else if (address.ToUpper().StartsWith("ST") || address.ToUpper().StartsWith("SST"))
			{
				dataType = "String";
			}

			// The output uses the original `prms[0]`, not the stripped address. For example,
			// "MW10" gives "¨MW10¨Word".
			result = string.Concat("¨", prms[0], "¨", dataType);
			return result;
		}

		/// <summary>
		/// Returns an empty string unless there are exactly five fields. A code outside "1".."12",
		/// including "0", stays BOOL. For example, {"T1","4","a","b","c"} gives "¨T1¨REAL¨a¨c".
		/// </summary>
		private string BuildTagDescriptor(string[] fields)
		{
			string result = string.Empty;
			if (fields == null || fields.Length != 5)
			{
				return result;
			}

			string dataType = "BOOL";
			switch (fields[1])
			{
				case "1":
					dataType = "SINT";
					break;
				case "2":
					dataType = "INT";
					break;
				case "3":
					dataType = "DINT";
					break;
				case "4":
					dataType = "REAL";
					break;
				case "5":
					dataType = "STRING";
					break;
				case "6":
					dataType = "LINT";
					break;
				case "7":
					dataType = "USINT";
					break;
				case "8":
					dataType = "UINT";
					break;
				case "9":
					dataType = "UDINT";
					break;
				case "10":
					dataType = "ULINT";
					break;
				case "11":
					dataType = "LREAL";
					break;
				case "12":
					dataType = "DWORD";
					break;
			}

			result = string.Concat(new string[] { "¨", fields[0], "¨", dataType, "¨", fields[2], "¨", fields[4] });
			return result;
		}

		/// <summary>
		/// Each block adds a property only while its legacy field is set, then resets that field to
		/// null or -1. Because of this, calling the method again adds no duplicates.
		/// </summary>
		private void PopulateDefaultProperties()
		{
			if (ipAddress != null)
			{
				DriverDocumentProperty ipProperty = new DriverDocumentProperty();
				ipProperty.Name = "IP";
				ipProperty.Type = "string";
				ipProperty.Value = ipAddress;
				PropsDocument2.Add(ipProperty);
				ipAddress = null;
			}

			if (modelIndex != -1)
			{
				DriverDocumentProperty modelProperty = new DriverDocumentProperty();
				modelProperty.Name = "Model";
				modelProperty.Type = "string";
				// Model codes 1 to 4 map to S7_300 through S7_1500. Any other value, such as 0,
				// falls to S7_200.
				switch (modelIndex)
				{
					case 1:
						modelProperty.Value = "S7_300";
						break;
					case 2:
						modelProperty.Value = "S7_400";
						break;
					case 3:
						modelProperty.Value = "S7_1200";
						break;
					case 4:
						modelProperty.Value = "S7_1500";
						break;
					default:
						modelProperty.Value = "S7_200";
						break;
				}
				PropsDocument2.Add(modelProperty);
				modelIndex = -1;
			}

			if (SiemensTypeConnection2 != null)
			{
				DriverDocumentProperty connectionProperty = new DriverDocumentProperty();
				connectionProperty.Name = "TypeConnection";
				connectionProperty.Type = "string";
				connectionProperty.Value = SiemensTypeConnection2;
				PropsDocument2.Add(connectionProperty);
				SiemensTypeConnection2 = null;
			}
		}
    }


}
