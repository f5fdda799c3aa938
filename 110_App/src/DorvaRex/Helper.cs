/*
 * Static helpers that sit between configured driver items and the Sharp7 S7 library. They sort
 * item addresses into memory areas by their leading letters and parse data block numbers, byte
 * offsets and bit numbers out of address text. They also move typed values into and out of raw
 * byte buffers, chosen by a format name. A write reports parse failures through a numeric error
 * code. The methods share no state; each works only on its arguments.
 */
using Sharp7;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SvDrivers
{
    public class Helper
    {
        /// <summary>
        /// Groups items by the memory area that GetAddressDataType derives from each address. Order
        /// inside a group follows input order, and an empty list yields an empty dictionary; a null
        /// address throws inside GetAddressDataType.
        /// </summary>
        public static Dictionary<Runtime.DataTypes, List<DriverItem>> SeparateByDataTypes(List<DriverItem> items)
        {
            Dictionary<Runtime.DataTypes, List<DriverItem>> separated = new Dictionary<Runtime.DataTypes, List<DriverItem>>();

            foreach (var item in items)
            {
                Runtime.DataTypes dataType = GetAddressDataType(item.Address);

                if (separated.ContainsKey(dataType))
                {
                    separated[dataType].Add(item);
                }
                else
                {
                    List<DriverItem> newList = new List<DriverItem> { item };
                    separated.Add(dataType, newList);
                }
            }

            return separated;
        }

        /// <summary>
        /// Maps a configured connection type name to a Sharp7 connection type constant. Matching is
        /// case-sensitive, so "op", any unknown text and null all end up as PG.
        /// </summary>
        public static ushort ConvertConnectionType(string connectionType)
        {
            if(connectionType == null)
            {
                return S7Client.CONNTYPE_PG;
            }

            switch (connectionType)
            {
                case "BASIC":
                    return S7Client.CONNTYPE_BASIC;

                case "OP":
                    return S7Client.CONNTYPE_OP;

                case "PG":
                default:
                    return S7Client.CONNTYPE_PG;
            }
        }

        /// <summary>
        /// Picks the memory area from the address prefix; the first test that matches wins. Q/A,
        /// I/E and C/Z are accepted as pairs for the same area. Matching is case-sensitive, so a
        /// lowercase "m10", like any unmatched prefix or an empty string, falls back to DataBlocks.
        /// </summary>
        public static Runtime.DataTypes GetAddressDataType(string address)
        {
            if(address.StartsWith("DB"))
            {
                return Runtime.DataTypes.DataBlocks;
            }
            if(address.StartsWith("M"))
            {
                return Runtime.DataTypes.Flags;
            }
            if(address.StartsWith("C") || address.StartsWith("Z"))
            {
                return Runtime.DataTypes.Counters;
            }
            if(address.StartsWith("Q") || address.StartsWith("A"))
            {
                return Runtime.DataTypes.Outputs;
            }
            if(address.StartsWith("I") || address.StartsWith("E"))
            {
                return Runtime.DataTypes.Inputs;
            }
            if(address.StartsWith("T"))
            {
                return Runtime.DataTypes.Timers;
            }
            // The M test above looks only at the first character, so "SM0.1" passes it and every
            // other test and reaches SpecialFlags here.
            if(address.StartsWith("SM"))
            {
                return Runtime.DataTypes.SpecialFlags;
            }

            return Runtime.DataTypes.DataBlocks;
        }

        /// <summary>
        /// Vraća informacije za određenu adresu
        /// </summary>
        public static object[] GetAddressInfo(string address, string format)
        {
            // Slot 0 holds the byte size of the format, slot 1 the number taken from the address
            // before any dot, and slot 2 the number after the dot (0 when there is none or it does
            // not parse). With an empty format all three slots stay null, so callers must check
            // before unboxing.
            object[] addressInfo = new object[3];
            int typeByteSize = 0;
            int start = 0;
            string dataType;
            int type;

            if (string.IsNullOrEmpty(format))
            {
                return addressInfo;
            }

            dataType = format.ToUpper();

            // Turns the format name, made case-insensitive by ToUpper, into the numeric type code
            // that S7.DataSizeByte takes. Any unlisted name uses the same code as BYTE.
            switch (dataType)
            {
                case "BOOL":
                    type = 1;
                    break;
                case "BYTE":
                    type = 2;
                    break;
                case "STRING":
                    type = 3;
                    break;
                case "WORD":
                    type = 4;
                    break;
                case "INT":
                    type = 5;
                    break;
                case "DWORD":
                    type = 6;
                    break;
                case "DINT":
                    type = 7;
                    break;
                case "REAL":
                    type = 8;
                    break;
                case "LREAL":
                    type = 9;
                    break;
                case "SINT":
                    type = 26;
                    break;
                case "UDINT":
                    type = 27;
                    break;
                case "USINT":
                    type = 30;
                    break;
                case "DATE":
                    type = 31;
                    break;
                default:
                    type = 2;
                    break;
            }

            typeByteSize = S7.DataSizeByte(type);

            // Example: address "M20.3" with format "bool" becomes "M20" with start 3, so the
            // result is {DataSizeByte(1), 20, 3}. Only the text after the first dot is parsed, so
            // "DB1.DBX2.3" gives start 0 because "DBX2" is not a number. A null address throws at
            // Contains.
            if (address.Contains("."))
            {
                var splitted = address.Split('.');
                address = splitted[0];
                int.TryParse(splitted[1], out start);
            }

            addressInfo[0] = typeByteSize;
            addressInfo[1] = GetStartFromAddress(address);
            addressInfo[2] = start;

            return addressInfo;
        }

        /// <summary>
        /// Returns the number in the address text before the first dot by deleting every non-digit
        /// character, so "DB12.DBX4" gives 12. Digits are joined from anywhere in that part, so
        /// "M1W2" gives 12. If no digits remain or the number overflows int, TryParse fails and 0
        /// is returned.
        /// </summary>
        public static int GetStartFromAddress(string address)
        {
            int result;
            if (address.Contains("."))
            {
                int indexOfDot = address.IndexOf(".");
                address = address.Substring(0, indexOfDot);
            }

            address = Regex.Replace(address, "[^0-9]", "");

            int.TryParse(address, out result);

            return result;
        }

        /// <summary>
        /// Groups data block items by block number and maps each item to the rest of its address.
        /// The offset of 2 skips the leading "DB". For "DB5.DBW10" the block text is "5", and the
        /// remainder "DBW10" loses its own "DB", giving dict[5][item] = "W10". Without a dot, "DB5"
        /// yields block 5, and the whole "DB5" is kept as the remainder.
        /// </summary>
        public static Dictionary<int, Dictionary<DriverItem, string>> PrepareItemsDatablock(List<DriverItem> items)
        {
            const int typeOffset = 2;
            Dictionary<int, Dictionary<DriverItem, string>> dict = new Dictionary<int, Dictionary<DriverItem, string>>();

            foreach (var item in items)
            {
                string address = item.Address;
                string dbNumber = address;

                if(address.Contains("."))
                {
                    // Substring throws if the dot sits before index 2, for example in "D.X".
                    dbNumber = dbNumber.Substring(typeOffset, address.IndexOf(".") - typeOffset);
                    address = address.Substring(address.IndexOf(".") + 1);
                    if (address.StartsWith("DB"))
                    {
                        address = address.Substring(2);
                    }
                }
                else
                {
                    // An address shorter than two characters makes this Substring throw.
                    dbNumber = dbNumber.Substring(typeOffset);
                }

                int n;
                // Items whose block text is not an integer are dropped without notice. The same
                // item given twice for one block makes Dictionary.Add throw.
                if (int.TryParse(dbNumber, out n))
                {
                    if (dict.ContainsKey(n))
                    {
                        dict[n].Add(item, address);
                    }
                    else
                    {
                        Dictionary<DriverItem, string> _newDict = new Dictionary<DriverItem, string>();
                        _newDict.Add(item, address);
                        dict.Add(n, _newDict);
                    }
                }
            }

            return dict;

        }

        /// <summary>
        /// Maps each item to its address with the first typeOffset characters removed; for example,
        /// offset 1 turns "MW10" into "W10". An address shorter than the offset, or a repeated
        /// item, throws and aborts the whole call.
        /// </summary>
        public static Dictionary<DriverItem, string> PrepareSiemenesItems(List<DriverItem> items, int typeOffset)
        {
            Dictionary<DriverItem, string> dict = new Dictionary<DriverItem, string>();

            foreach (var item in items)
            {
                string address = item.Address;
                address = address.Substring(typeOffset);

                dict.Add(item, address);
            }

            return dict;
        }

        /// <summary>
        /// Decodes one value at byte offset start in buffer by format name, ignoring case; bit is
        /// used only for BOOL. BYTE and USINT both return the same unsigned byte read. An empty
        /// format returns a boxed false, while an unknown format returns null.
        /// </summary>
        public static object GetValueFromBuffer(string format, byte[] buffer, int start, int bit)
        {
            object _value = null;
            string dataType;

            if (string.IsNullOrEmpty(format))
            {
                return false;
            }

            dataType = format.ToUpper();

            switch (dataType)
            {
                case "INT":
                    _value = S7.GetIntAt(buffer, start);
                    break;

                case "BOOL":
                    _value = S7.GetBitAt(buffer, start, bit);
                    break;

                case "BYTE":
                    _value = S7.GetUSIntAt(buffer, start);
                    break;

                case "DATE":
                    _value = S7.GetDateAt(buffer, start);
                    break;

                case "DINT":
                    _value = S7.GetDIntAt(buffer, start);
                    break;

                case "REAL":
                    _value = S7.GetRealAt(buffer, start);
                    break;

                case "SINT":
                    _value = S7.GetSIntAt(buffer, start);
                    break;

                case "WORD":
                    _value = S7.GetWordAt(buffer, start);
                    break;

                case "UDINT":
                    _value = S7.GetUDIntAt(buffer, start);
                    break;

                case "LREAL":
                    _value = S7.GetLRealAt(buffer, start);
                    break;

                case "USINT":
                    _value = S7.GetUSIntAt(buffer, start);
                    break;

                case "DWORD":
                    _value = S7.GetDWordAt(buffer, start);
                    break;

                case "STRING":
                    _value = S7.GetStringAt(buffer, start);
                    break;

                default:
                    break;
            }

            return _value;
        }

        /// <summary>
        /// Ubacuje novu vrednost iz konfiguracije u buffer za slanje ...
        /// </summary>
        public static bool SetValueToBuffer(string format, byte[] buffer, int pos, int bit, string value, ref int error)
        {
            // Returns true after a write and false on failure. An empty format returns false with
            // error untouched, and a parse failure sets a format-specific code in error. error
            // keeps its incoming value on success.
            bool _value = false;
            string dataType;
            bool b;
            byte @byte;
            DateTime date;
            UInt32 word;
            Int16 shortInt;
            double d;
            float f;
            int n;
            int sint;
            int size;
            UInt16 ushortInt;
            byte usint;
            ushort sv;

            if (string.IsNullOrEmpty(format))
            {
                return false;
            }

            _value = true;
            dataType = format.ToUpper();

            switch (dataType)
            {
                case "INT":
                    // Parsing follows .NET TryParse rules: out-of-range text fails, so "40000" for
                    // INT gives error 23. REAL, LREAL and DATE parse with the current culture, so
                    // the accepted decimal separator and date layout depend on the machine
                    // settings.
                    if (!Int16.TryParse(value, out shortInt))
                    {
                        error = 23;
                        return false;
                    }

                    S7.SetIntAt(buffer, pos, shortInt);
                    break;

                case "BOOL":
                    // Boolean.TryParse accepts only "true" or "false" in any letter case, so "1"
                    // or "0" gives error 18.
                    if (!Boolean.TryParse(value, out b))
                    {
                        error = 18;
                        return false;
                    }

                    S7.SetBitAt(ref buffer, pos, bit, b);
                    break;

                case "BYTE":
                    if (!byte.TryParse(value, out @byte))
                    {
                        error = 19;
                        return false;
                    }

                    S7.SetUSIntAt(buffer, pos, @byte);
                    break;

                case "DATE":
                    if (!DateTime.TryParse(value, out date))
                    {
                        error = 20;
                        return false;
                    }

                    S7.SetDateAt(buffer, pos, date);
                    break;

                case "DINT":
                    if (!int.TryParse(value, out n))
                    {
                        error = 21;
                        return false;
                    }

                    S7.SetDIntAt(buffer, pos, n);
                    break;

                case "REAL":
                    if (!float.TryParse(value, out f))
                    {
                        error = 25;
                        return false;
                    }

                    S7.SetRealAt(buffer, pos, f);
                    break;

                case "SINT":
                    if (!int.TryParse(value, out sint))
                    {
                        error = 26;
                        return false;
                    }

                    S7.SetSIntAt(buffer, pos, sint);
                    break;

                case "WORD":
                    // WORD text must fit an unsigned 16-bit value, 0 to 65535; "-1" or "70000"
                    // gives error 29.
                    if (!ushort.TryParse(value, out sv))
                    {
                        error = 29;
                        return false;
                    }

                    S7.SetWordAt(buffer, pos, sv);
                    break;

                case "UDINT":
                    // UDINT input is parsed as UInt32 and written with SetDWordAt, which writes
                    // 32 bits.
                    if (!UInt32.TryParse(value, out word))
                    {
                        error = 27;
                        return false;
                    }

                    S7.SetDWordAt(buffer, pos, word);
                    break;

                case "LREAL":
                    if (!double.TryParse(value, out d))
                    {
                        error = 24;
                        return false;
                    }

                    S7.SetLRealAt(buffer, pos, d);
                    break;

                case "USINT":
                    if (!byte.TryParse(value, out usint))
                    {
                        error = 28;
                        return false;
                    }

                    S7.SetUSIntAt(buffer, pos, usint);
                    break;

                case "DWORD":
                    if (!UInt32.TryParse(value, out word))
                    {
                        error = 22;
                        return false;
                    }

                    S7.SetDWordAt(buffer, pos, word);
                    break;

                case "STRING":
                    // Text longer than 254 characters is rejected with error 17 before anything is
                    // written. 254 is also passed to SetStringAt as the string's maximum length.
                    // Unlike the TryParse branches, a null value throws here when Length is read.
                    size = 254;
                    if (value.Length > size)
                    {
                        error = 17;
                        return false;
                    }

                    S7.SetStringAt(buffer, pos, size, value);
                    break;

                // An unknown format writes nothing but still returns true, because _value was set
                // before the switch.
                default:
                    break;
            }

            return _value;
        }
        /// <summary>
        /// Reads through Sharp7's counter accessor, which works on a ushort array instead of a byte
        /// buffer; the result is returned boxed as object.
        /// </summary>
        public static object GetCounterFromBuffer(ushort[] buffer, int index)
        {
            return S7.GetCounterAt(buffer, index);
        }

        /// <summary>
        /// Writes value into the counter array at index through Sharp7's SetCounterAt; no range
        /// check is made on index here.
        /// </summary>
        public static void SetCounterToBuffer(ushort[] buffer, int index, int value)
        {
            S7.SetCounterAt(buffer, index, value);
        }
    }
}
