/*
 * Converts driver values between typed .NET values and lists of boxed items, and reads or writes
 * single bits inside them. GetVarType turns a type-name string into a VarType. ToObjectList
 * flattens a scalar, array or string into a List<object>, and FromObjectList rebuilds a scalar or
 * array of a chosen VarType from such a list, mostly by parsing each item's text. GetBit and
 * SetBit work on the value's BitConverter bytes, or on the UTF-8 bytes of a string's first two
 * characters, and pick byte Bit/8 and bit Bit%8. The class keeps no state and every method is
 * static.
 */
using MCProtocol;
using MCProtocol.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace VarTypeConversion
{
    abstract class ValueConverter
    {
        /// <summary>
        /// The name is lowered before the switch, so matching ignores letter case. Any name not
        /// listed, such as "double", gives VarType.None. The argument is cast to string before use.
        /// </summary>
        public static VarType GetVarType(object typeName)
        {
            switch (((string)typeName).ToLower())
            {
                case "signed word":
                    return VarType.Word;
                case "signed dword":
                    return VarType.DWord;
                case "float":
                    return VarType.Float;
                case "string":
                    return VarType.Str;

                case "unsigned word":
                    return VarType.UWord;
                case "unsigned dword":
                    return VarType.UDWord;

                case "bit":
                    return VarType.Bit;
                default:
                    return VarType.None;
            }
        }

        /// <summary>
        /// Copies a T[] into boxed items one by one. An empty array gives an empty list.
        /// </summary>
        private static List<object> ArrayToList<T>(object value)
        {
            var list = new List<object>();

            // Casting null to T[] gives null, which the else branch turns into a list holding one
            // null item.
            var typeArray = (T[])value;
            if (typeArray != null)
            {
                if (typeArray.Length != 1)
                {
                    for (var i = 0; i < typeArray.Length; i++)
                        list.Add(typeArray[i]);
                }
                else
                    list.Add(typeArray[0]);
            }
            else
                list.Add(null);

            return list;
        }

        /// <summary>
        /// Returns an empty list for null and a list with one null item for a runtime type it does
        /// not handle, such as double or byte[]. A bool or number gives one item, an array of those
        /// gives one item per element, and a string is split into two-character pieces. The type is
        /// matched by its runtime Name, so an int array matches "Int32[]".
        /// </summary>
        public static List<object> ToObjectList(object value)
        {
            var oList = new List<object>();

            if (value != null)
                switch (value.GetType().Name)
                {
                    case nameof(Boolean):
                        oList.Add((bool)value);
                        break;
                    case nameof(Boolean) + "[]":
                        // Each array case replaces oList with the new list that ArrayToList
                        // builds.
                        oList = ArrayToList<bool>(value);
                        break;

                    case nameof(UInt16):
                        oList.Add((ushort)value);
                        break;
                    case nameof(UInt16) + "[]":
                        oList = ArrayToList<ushort>(value);
                        break;

                    case nameof(UInt32):
                        oList.Add((uint)value);
                        break;
                    case nameof(UInt32) + "[]":
                        oList = ArrayToList<uint>(value);
                        break;

                    case nameof(Int16):
                        oList.Add((short)value);
                        break;
                    case nameof(Int16) + "[]":
                        oList = ArrayToList<short>(value);
                        break;

                    case nameof(Int32):
                        oList.Add((int)value);
                        break;
                    case nameof(Int32) + "[]":
                        oList = ArrayToList<int>(value);
                        break;

                    case nameof(Single):
                        oList.Add((float)value);
                        break;
                    case nameof(Single) + "[]":
                        oList = ArrayToList<float>(value);
                        break;

                    case nameof(String):
                        {
                            var Str = value.ToString();
                            var OriginalLength = Str.Length;
                            // A string of up to two characters, the empty string included, is kept
                            // whole as one item.
                            if (OriginalLength > 2)
                            {
                                // The piece count is the length divided by two, rounded up.
                                // "ABCDE" has length 5, so 5/2 + 5%2 = 3 pieces: "AB", "CD" and
                                // "E".
                                var uLength = (OriginalLength / 2) + (OriginalLength % 2);

                                for (int i = 0; i < uLength; i++)
                                {
                                    string ret;

                                    // Only the last piece can be one character long, and only when
                                    // the length is odd.
                                    if (i == uLength - 1)
                                    {
                                        if (OriginalLength % 2 == 0)
                                        {
                                            ret = Str.Substring(i * 2, 2);
                                        }
                                        else
                                        {
                                            ret = Str.Substring(i * 2, 1);
                                        }
                                    }
                                    else
                                    {
                                        ret = Str.Substring(i * 2, 2);
                                    }
                                    oList.Add(ret);
                                }
                            }
                            else
                            {
                                oList.Add(Str);
                            }
                        }
                        break;
                    default:
                        oList.Add(null);
                        break;
                }

            return oList;
        }

        /// <summary>
        /// Picks byte Bit/8 by subtracting 8 until the remainder fits in a byte, then tests that
        /// bit of the byte, so Bit 11 reads bit 3 of byte 1. Callers keep Bit below eight times the
        /// array length. The bytes come from BitConverter, so on a little-endian machine byte 0
        /// holds the least significant bits.
        /// </summary>
        private static bool IsBitSet(object oValue, int Bit)
        {
            var ByteArrayNumber = 0;
            while (Bit > 7)
            {
                ByteArrayNumber++;
                Bit -= 8;
            }
            return (((byte[])oValue)[ByteArrayNumber] & (1 << Bit)) != 0;
        }
        /// <summary>
        /// Returns an empty list for null, and otherwise exactly one item. That item is true or
        /// false for the chosen bit, or null when Bit is past the type's width or the type is not
        /// handled, Boolean included. Each number is turned back into bytes from its text form
        /// through Parse. For Single the bits are those of its IEEE 754 encoding.
        /// </summary>
        public static List<object> GetBit(object value, int Bit)
        {
            var Lst = new List<object>();

            if (value != null)
                switch (value.GetType().Name)
                {
                    case "UInt16":
                        {
                            // A word has bits 0 to 15 in its two bytes. A higher Bit gives null
                            // instead of an index past the array.
                            if (Bit >= 16)
                                Lst.Add(null);
                            else
                            {
                                byte[] bytes = BitConverter.GetBytes(UInt16.Parse(value.ToString()));
                                Lst.Add(IsBitSet(bytes, Bit));
                            }
                        }
                        break;
                    case "Int16":
                        {
                            if (Bit >= 16)
                                Lst.Add(null);
                            else
                            {
                                byte[] bytes = BitConverter.GetBytes(Int16.Parse(value.ToString()));
                                Lst.Add(IsBitSet(bytes, Bit));
                            }
                        }
                        break;

                    case "UInt32":
                        {
                            if (Bit >= 32)
                                Lst.Add(null);
                            else
                            {
                                byte[] bytes = BitConverter.GetBytes(UInt32.Parse(value.ToString()));
                                Lst.Add(IsBitSet(bytes, Bit));
                            }
                        }
                        break;
                    case "Int32":
                        {
                            if (Bit >= 32)
                                Lst.Add(null);
                            else
                            {
                                byte[] bytes = BitConverter.GetBytes(Int32.Parse(value.ToString()));
                                Lst.Add(IsBitSet(bytes, Bit));
                            }
                        }
                        break;
                    case "Single":
                        {
                            if (Bit >= 32)
                                Lst.Add(null);
                            else
                            {
                                byte[] bytes = BitConverter.GetBytes(float.Parse(value.ToString()));
                                Lst.Add(IsBitSet(bytes, Bit));
                            }
                        }
                        break;
                    case "String":
                        {
                            // A string gets 16 bits, eight for each encoded byte of its first two
                            // characters.
                            if (Bit >= 16)
                                Lst.Add(null);
                            else
                            {
                                // PadRight guarantees at least two characters, so the
                                // two-character encode below always has input.
                                var CharArray = value.ToString().PadRight(2, '\0').ToCharArray();
                                // Only the first two characters are encoded; a shorter string is
                                // padded with zero characters. A character outside ASCII takes
                                // more than one UTF-8 byte, which moves which character bits 8 and
                                // up fall in.
                                byte[] bytes = Encoding.UTF8.GetBytes(CharArray, 0, 2);
                                Lst.Add(IsBitSet(bytes, Bit));
                            }
                        }
                        break;
                    default:
                        Lst.Add(null);
                        break;
                }

            return Lst;
        }
        /// <summary>
        /// Returns a new value of the same type with the chosen bit replaced. It returns null for a
        /// null value, for an unhandled type, or when Bit is past the type's width: 16 for words
        /// and strings, 32 for double words and Single. A Boolean comes back unchanged.
        /// </summary>
        public static object SetBit(object oValue, int Bit, int Value)
        {

            object retValue;
            byte[] byteArray;

            if (oValue == null) return null;
            else
            {
                retValue = oValue;

                var Type = oValue.GetType().Name;
                var ByteIndex = 0;
                // ByteIndex and ShiftBit split Bit the same way IsBitSet does: Bit 9 gives byte 1,
                // bit 1.
                var ShiftBit = Bit;
                while (ShiftBit > 7)
                {
                    ByteIndex++;
                    ShiftBit -= 8;
                }
                int Mask, i;

                switch (Type)
                {
                    case "UInt16":

                        if (Bit >= 16) return null;
                        else
                        {
                            byteArray = BitConverter.GetBytes(UInt16.Parse(retValue.ToString()));
                            // The loop runs once and touches only byte ByteIndex.
                            for (i = ByteIndex; i < ByteIndex + 1; i++)
                            {
                                Mask = (1 << ShiftBit);
                                // Clears the bit with ~Mask, then ORs in Value shifted into place
                                // and masked, so only Value's lowest bit counts: 1 and 3 set the
                                // bit, 0 and 2 clear it. On a little-endian machine, 0x00F0 with
                                // Bit 9 and Value 1 has bytes F0 00, which become F0 02, giving
                                // 0x02F0, or 752.
                                byteArray[i] = (byte)((byteArray[i] & ~Mask) | ((Value << ShiftBit) & Mask));
                            }
                            retValue = BitConverter.ToUInt16(byteArray, 0);
                        }
                        break;

                    case "Int16":

                        if (Bit >= 16) return null;
                        else
                        {
                            byteArray = BitConverter.GetBytes(Int16.Parse(retValue.ToString()));
                            for (i = ByteIndex; i < ByteIndex + 1; i++)
                            {
                                Mask = (1 << ShiftBit);
                                byteArray[i] = (byte)((byteArray[i] & ~Mask) | ((Value << ShiftBit) & Mask));
                            }
                            retValue = BitConverter.ToInt16(byteArray, 0);
                        }
                        break;

                    case "UInt32":

                        if (Bit >= 32) return null;
                        else
                        {
                            byteArray = BitConverter.GetBytes(UInt32.Parse(retValue.ToString()));
                            for (i = ByteIndex; i < ByteIndex + 1; i++)
                            {
                                Mask = (1 << ShiftBit);
                                byteArray[i] = (byte)((byteArray[i] & ~Mask) | ((Value << ShiftBit) & Mask));
                            }
                            retValue = BitConverter.ToUInt32(byteArray, 0);
                        }
                        break;
                    case "Int32":

                        if (Bit >= 32) return null;
                        else
                        {
                            byteArray = BitConverter.GetBytes(Int32.Parse(retValue.ToString()));
                            for (i = ByteIndex; i < ByteIndex + 1; i++)
                            {
                                Mask = (1 << ShiftBit);
                                byteArray[i] = (byte)((byteArray[i] & ~Mask) | ((Value << ShiftBit) & Mask));
                            }
                            retValue = BitConverter.ToInt32(byteArray, 0);
                        }
                        break;
                    case "Single":

                        if (Bit >= 32) return null;
                        else
                        {
                            // Single is rebuilt from its text form and its IEEE 754 bytes, so
                            // setting a high bit can change the sign or exponent.
                            byteArray = BitConverter.GetBytes(float.Parse(retValue.ToString()));
                            for (i = ByteIndex; i < ByteIndex + 1; i++)
                            {
                                Mask = (1 << ShiftBit);
                                byteArray[i] = (byte)((byteArray[i] & ~Mask) | ((Value << ShiftBit) & Mask));
                            }
                            retValue = BitConverter.ToSingle(byteArray, 0);
                        }
                        break;

                    case "String":
                        if (Bit >= 16) return null;
                        else
                        {
                            // Only the first two characters take part, so the returned string
                            // drops any later ones. A one-character string comes back with a
                            // second character taken from the padding: "A" with Bit 8 and Value 1
                            // gives "A" followed by U+0001.
                            var CharArray = retValue.ToString().PadRight(2, '\0').ToCharArray();
                            byteArray = Encoding.UTF8.GetBytes(CharArray, 0, 2);
                            for (i = ByteIndex; i < ByteIndex + 1; i++)
                            {
                                Mask = (1 << ShiftBit);
                                byteArray[i] = (byte)((byteArray[i] & ~Mask) | ((Value << ShiftBit) & Mask));
                            }
                            // Decodes every byte in the array, and for non-ASCII input that is
                            // more than two.
                            retValue = Encoding.UTF8.GetString(byteArray);
                        }
                        break;
                    // A Boolean has no addressable bits and is returned as it was, whatever Bit
                    // is.
                    case "Boolean":
                        break;
                    default:
                        retValue = null;
                        break;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Converts each item with Convert.ChangeType into a new T[] of the list's length. An item
        /// such as the string "12" or a boxed int becomes the target type, and an item that cannot
        /// be converted makes it throw.
        /// </summary>
        private static object ListToArray<T>(List<object> oList)
        {
            var oCount = oList.Count;
            var oArray = oList.ToArray();

            var value = new T[oCount];
            for (var i = 0; i < oCount; i++)
                value[i] = (T)Convert.ChangeType(oArray[i], typeof(T));

            return value;
        }

        /// <summary>
        /// Rebuilds a value from a list like the ones ToObjectList produces. A null or empty list
        /// gives null, and so does a VarType with no case here, such as None. One item gives a
        /// scalar and more give an array, so a one-element array sent through ToObjectList comes
        /// back as a plain value.
        /// </summary>
        public static object FromObjectList(List<object> oList, VarType varType)
        {
            object RetObj = null;
            if (oList != null && oList.Count > 0)
            {
                if (oList.Count == 1)
                {
                    switch (varType)
                    {
                        case VarType.Bit:
                            // A one-character text counts as a flag: "0" is false and any other
                            // single character is true. Longer text such as "True" goes to
                            // Boolean.Parse, which accepts true or false in any letter case and
                            // throws on other text.
                            var sBit = oList[0].ToString();
                            if (sBit.Length == 1)
                                sBit = sBit == "0" ? "false" : "true";
                            RetObj = Boolean.Parse(sBit);
                            break;
                        case VarType.UWord:
                            RetObj = UInt16.Parse(oList[0].ToString());
                            break;
                        case VarType.Word:
                            RetObj = Int16.Parse(oList[0].ToString());
                            break;
                        case VarType.UDWord:
                            RetObj = UInt32.Parse(oList[0].ToString());
                            break;
                        case VarType.DWord:
                            RetObj = Int32.Parse(oList[0].ToString());
                            break;
                        case VarType.Float:
                            RetObj = float.Parse(oList[0].ToString());
                            break;
                        case VarType.Str:
                            // A single item is already the whole string, since ToObjectList keeps
                            // strings of up to two characters in one piece.
                            RetObj = oList[0].ToString();
                            break;
                    }
                }
                else
                {
                    var Count = oList.Count;
                    switch (varType)
                    {
                        case VarType.Bit:
                            var BoolArray = new Boolean[Count];
                            var oArray1 = oList.ToArray();
                            for (int i = 0; i < Count; i++)
                            {
                                // Each element follows the same one-character rule as the
                                // single-item case.
                                var sBit = oArray1[i].ToString();
                                if (sBit.Length == 1)
                                    sBit = sBit == "0" ? "false" : "true";
                                BoolArray[i] = Boolean.Parse(sBit);
                            }
                            RetObj = BoolArray;
                            break;
                        case VarType.UWord:
                            // The numeric array cases go through ListToArray, which converts items
                            // directly instead of parsing their text as the single-item cases do.
                            RetObj = ListToArray<UInt16>(oList);
                            break;
                        case VarType.Word:
                            RetObj = ListToArray<Int16>(oList);
                            break;
                        case VarType.UDWord:
                            RetObj = ListToArray<UInt32>(oList);
                            break;
                        case VarType.DWord:
                            RetObj = ListToArray<Int32>(oList);
                            break;
                        case VarType.Float:
                            RetObj = ListToArray<float>(oList);
                            break;
                        case VarType.Str:
                            // Joins every item's text in order, undoing ToObjectList's
                            // two-character split: "AB", "CD" and "E" give "ABCDE".
                            RetObj = string.Concat(oList);
                            break;
                    }
                }
            }
            return RetObj;
        }

    }
}
