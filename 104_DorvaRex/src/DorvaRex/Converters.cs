/*
 * Converts serial-port settings read as text into System.IO.Ports enum values, and converts
 * between lists of loose values and 16-bit register arrays. Reading goes through
 * ConvertArrayToListObject, which interprets each register as a word, a two-register dword or
 * float, packed text or single bits. Writing goes through ConvertValuesToUshortArray and
 * ConvertValuesToUShortBit, which parse each value and split it into 16-bit words. Most steps work
 * on binary or hex digit strings rather than shifts: numbers are padded to 16 or 32 digits, cut
 * into bytes or words, reordered and parsed back. Byte order is chosen by a text option:
 * "little-endian" or "big-endian" anywhere in it, compared case-insensitively, sets word order,
 * and "swap", compared case-sensitively, swaps the two bytes inside each word.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace DorvaRex
{
    /// <summary>
    /// Class with static methods and functions for convert data between diferent types.
    /// </summary>
    public class Converters
    {
        /// <summary>
        /// Converter that receves a string (based on Serial.Parity ). If the string is uncorrect, return Parity.None.
        /// </summary>
        /// <param name="sParity"></param>
        /// <returns></returns>
        public static Parity ConvertStringToParity(string sParity)
        {
            // Null or empty falls back to Parity.None, the same result as an unknown name.
            if (string.IsNullOrEmpty(sParity))
                return Parity.None;
            // Lower-casing makes the match case-insensitive, so "ODD" and "Odd" both give
            // Parity.Odd.
            var val = sParity.ToLower();
            switch (val)
            {
                case "none":
                    return Parity.None;
                case "odd":
                    return Parity.Odd;
                case "even":
                    return Parity.Even;
                case "mark":
                    return Parity.Mark;
                case "space":
                    return Parity.Space;
                default:
                    return Parity.None;
            }
        }

        /// <summary>
        /// Converter that receves a string (based on Serial.StopBits ). If the string is uncorrect, return StopBits.One.
        /// </summary>
        /// <param name="sStopBits">The stop bits as string</param>
        /// <returns></returns>
        public static StopBits ConvertStringToStopBits(string sStopBits)
        {
            // Null or empty falls back to StopBits.One, the same result as any unmatched text.
            if (string.IsNullOrEmpty(sStopBits))
                return StopBits.One;
            var val = sStopBits.ToLower();
            switch (val)
            {
                case "none":
                    return StopBits.None;
                // Stop bits are matched as their numeric text, for example "1.5" gives
                // StopBits.OnePointFive; "none" is the only word form.
                case "1":
                    return StopBits.One;
                case "1.5":
                    return StopBits.OnePointFive;
                case "2":
                    return StopBits.Two;
                default:
                    return StopBits.One;
            }
        }

        /// <summary>
        /// Converter that receves a string. If the string is uncorrect, return false.
        /// </summary>
        /// <param name="sRtsEnable">The rts enable as string</param>
        /// <returns></returns>
        public static bool ConvertStringToRtsEnable(string sRtsEnable)
        {
            bool retVal;
            // Only "enable", in any letter case, gives true; empty, "disable" and any other text
            // give false.
            if (string.IsNullOrEmpty(sRtsEnable)) return false;
            var val = sRtsEnable.ToLower();
            switch (val)
            {
                case "enable":
                    retVal = true;
                    break;
                case "disable":
                    retVal = false;
                    break;
                default:
                    retVal = false;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Converter that receives a list of objects and convert it in a array of bool.
        /// </summary>
        /// <param name="values">List of objects (must be true or false) of the bools</param>
        /// <returns></returns>
        public static bool[] ConvertValuesToBoolArray(List<object> values)
        {
            try
            {
                // A null list gives an empty array, not null, so callers can always index by
                // Count.
                if (values == null) return new bool[] { };
                var lBool = new bool[values.Count];

                var i = 0;
                foreach (var item in values)
                {
                    var value = false;
                    // The text "1" and "0" are handled first because bool.TryParse accepts only
                    // "true"/"false" text, in any letter case.
                    if (item.ToString().ToUpper() == "1")
                    {
                        value = true;
                    }
                    else if (item.ToString().ToUpper() == "0")
                    {
                        value = false;
                    }
                    else
                    {
                        // When parsing fails TryParse leaves value false, so unrecognised items
                        // become false rather than stopping the loop.
                        bool.TryParse(item.ToString(), out value);
                    }

                    lBool[i] = value;
                    i++;
                }

                return lBool;
            }
            catch (Exception)
            {
                // ignored
            }

            // A null item makes item.ToString() throw; the exception is swallowed and the whole
            // result becomes an empty array.
            return new bool[] { };
        }

        /// <summary>
        /// Convert an array of bool (bool[]) to a list of object.
        /// </summary>
        /// <param name="array">Bool array</param>
        /// <returns></returns>
        public static List<object> ConvertArrayToListObject(bool[] array)
        {
            // A List<dynamic> is returned as List<object>; at runtime both are the same list type.
            var retVal = new List<dynamic>();
            foreach (var item in array)
            {
                retVal.Add(item);
            }

            return retVal;
        }

        /// <summary>
        /// Convert an array of ushort (ushort[]) to a list of object.
        /// </summary>
        /// <param name="array">ushort array</param>
        /// <param name="lenght"></param>
        /// <param name="bit"></param>
        /// <param name="type"></param>
        /// <param name="byteSwap"></param>
        /// <returns></returns>
        public static List<object> ConvertArrayToListObject(ushort[] array, int lenght, int bit, string type, string byteSwap)
        {
            var retVal = new List<dynamic>();
            var cadena = string.Empty;

            // Register types consume input at different rates: dword, dword signed and float read
            // two registers by advancing i inside the switch, while the other types read one.
            for (var i = 0; i < array.Length; i++)
            {
                // The type is lower-cased on every register, so "DWORD" and "dword" behave alike.
                var val = type.ToLower();
                switch (val)
                {
                    case "dword":
                    case "dword unsigned":
                        // array[++i] moves the loop to the second register of the pair, so the
                        // for-loop's own i++ then lands on the next pair.
                        var valUint = ConvertToUint(array[i], array[++i], byteSwap);
                        retVal.Add(valUint);
                        break;
                    case "dword signed":
                        var valInt = ConvertToInt(array[i], array[++i], byteSwap);
                        retVal.Add(valInt);
                        break;
                    case "word unsigned":
                        retVal.Add(array[i]);
                        break;
                    case "word signed":
                        var valUshort1 = array[i];
                        retVal.Add(ConvertUshortToShort(valUshort1));
                        break;
                    // Each register holds two characters, high byte first; all string registers
                    // are concatenated into one text, added once after the loop.
                    case "string":
                        var bin = DecimalToBinary(array[i]);
                        // For 0x4142 (16706) the binary has 15 digits, so the low 8 give 66 ('B')
                        // and the rest give 65 ('A'), appending "AB". Below 256 the whole value is
                        // taken as the single character and the other half is 0.
                        var valUshort = bin.Length > 8 ? bin.Substring(bin.Length - 8, 8) : "0";
                        var valUshort2 = bin.Length > 8 ? bin.Substring(0, bin.Length - 8) : bin;
                        var val1 = BinaryToDecimal(valUshort);
                        var val2 = BinaryToDecimal(valUshort2);
                        // Zero bytes are skipped, so padding at the end of a text register adds
                        // nothing to the text.
                        cadena += val2 != 0 ? Char.ConvertFromUtf32(val2) : "";
                        cadena += val1 != 0 ? Char.ConvertFromUtf32(val1) : "";
                        break;
                    case "bit":
                        // A negative start bit returns null instead of a list.
                        if (bit < 0) return null;
                        var bin1 = DecimalToBinary(array[i]);
                        for (var j = 0; j < lenght; j++)
                        {
                            // bin1[bin1.Length - bit - 1] is bit number `bit` counted from the
                            // least significant end. For 5 ("101") with bit 1 and length 2 this
                            // adds "0" then "1". Positions past the highest set bit add the
                            // integer 0, not the string "0".
                            var b = bin1.Length > bit - 1 && bin1.Length - bit - 1 >= 0 ? (object)bin1[bin1.Length - bit - 1].ToString() : 0;
                            retVal.Add(b);
                            bit += 1;
                        }
                        break;
                    case "float":
                        var val3 = ConvertToFloat(array[i], array[++i], byteSwap);
                        retVal.Add(val3);
                        break;
                    default:
                        retVal.Add(array[i]);
                        break;
                }
            }

            // The packed text goes in only when at least one non-zero character was read.
            if (!string.IsNullOrEmpty(cadena))
            {
                retVal.Add(cadena);
            }

            return retVal;
        }

        /// <summary>
        /// Converter that returns a hexadecimal from two ushorts.
        /// </summary>
        /// <param name="valUshort1">Ushort value</param>
        /// <param name="valUshort2">Ushort value</param>
        /// <param name="byteSwap">The byteSwap as string</param>
        /// <returns></returns>
        public static string GetHexaFromUshorts(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            // Convert.ToString with base 2 gives no leading zeros, so each word is padded to
            // exactly 16 digits for the byte swap and hex steps below.
            var binary1 = Convert.ToString((long)valUshort1, 2);
            var binary2 = Convert.ToString((long)valUshort2, 2);
            while (binary1.Length < 16)
            {
                binary1 = "0" + binary1;
            }

            while (binary2.Length < 16)
            {
                binary2 = "0" + binary2;
            }

            // With "swap", 0x1234 and 0x5678 give "34127856" instead of "12345678"; the first word
            // always comes first in the hex text.
            if (byteSwap != null && byteSwap.Contains("swap"))
            {
                FormatBinary(ref binary1, ref binary2);
            }

            var hex1 = BinaryToHex(binary1);
            var hex2 = BinaryToHex(binary2);
            return hex1 + hex2;
        }

        /// <summary>
        /// Converter that receives two ushorts and returns an int.
        /// </summary>
        /// <param name="valUshort1">Ushort value</param>
        /// <param name="valUshort2">Ushort value</param>
        /// <param name="byteSwap">The byteSwap as string</param>
        public static int ConvertToInt(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            int num;
            // The hex text already has any per-word byte swap applied; only the endianness choice
            // is left below.
            var val = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
            if (string.IsNullOrEmpty(byteSwap))
            {
                // Base-16 Convert.ToInt32 reads eight hex digits as two's complement, so
                // "FFFFFFFF" gives -1.
                num = Convert.ToInt32(val, 16);
            }
            else
            {
                if (byteSwap.ToLower().Contains("big-endian"))
                {
                    num = Convert.ToInt32(val, 16);
                }
                else
                {
                    // Any byteSwap text without "big-endian" reverses all four bytes: "12345678"
                    // becomes "78563412" before parsing.
                    var bytes = HexaToByteArray(val);
                    Array.Reverse(bytes);
                    num = Convert.ToInt32(ByteArrayToString(bytes), 16);
                }
            }
            return num;
        }

        /// <summary>
        /// Converter that receives two ushorts and returns an uint.
        /// </summary>
        /// <param name="valUshort1">Ushort value</param>
        /// <param name="valUshort2">Ushort value</param>
        /// <param name="byteSwap">The byteSwap as string</param>
        public static uint ConvertToUint(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            uint num;
            // Same steps as ConvertToInt, but the eight hex digits are read as unsigned, so
            // "FFFFFFFF" gives 4294967295.
            var val = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
            if (string.IsNullOrEmpty(byteSwap))
            {
                num = Convert.ToUInt32(val, 16);
            }
            else
            {
                if (byteSwap.ToLower().Contains("big-endian"))
                {
                    num = Convert.ToUInt32(val, 16);
                }
                else
                {
                    var bytes = HexaToByteArray(val);
                    
                    Array.Reverse(bytes);
                    num = Convert.ToUInt32(ByteArrayToString(bytes), 16);
                }
            }
            return num;
        }

        /// <summary>
        /// Converter that receives two ushorts and returns a float.
        /// </summary>
        /// <param name="valUshort1">Ushort value</param>
        /// <param name="valUshort2">Ushort value</param>
        /// <param name="byteSwap">The byteSwap as string</param>
        public static float ConvertToFloat(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            var val = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
            // The bytes come out most significant first, in the order the hex text reads.
            var bytes = HexaToByteArray(val);
            // The reversal runs for big-endian or empty options, the opposite of the integer
            // converters, because BitConverter.ToSingle reads bytes in host order, which on a
            // little-endian host means least significant first. For 0x3F80 and 0x0000 the bytes 3F
            // 80 00 00 become 00 00 80 3F, giving 1.0f on such a host.
            if (string.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
            {
                Array.Reverse(bytes);
            }
            var num = BitConverter.ToSingle(bytes, 0);
            return num;
        }

        /// <summary>
        /// Converter that receives one ushort and returns an short.
        /// </summary>
        /// <param name="val">Ushort value</param>
        /// <returns></returns>
        public static short ConvertUshortToShort(ushort val)
        {
            // Only a value of 32768 or more yields 16 binary digits with a leading 1, which
            // Convert.ToInt16 reads as negative: 65535 gives -1, while 100 stays 100.
            var binary = DecimalToBinary(val);
            return BinaryToShort(binary);
        }

        /// <summary>
        /// Converter that receives one uint and returns an int.
        /// </summary>
        /// <param name="val">Uint value</param>
        /// <returns></returns>
        public static int ConvertUintToInt(uint val)
        {
            // Works like ConvertUshortToShort with 32 digits: 4294967295 gives -1.
            var binary = DecimalToBinary(val);
            return BinaryToInt(binary);
        }

        /// <summary>
        /// Converter that receives a list of objects and convert it in a array of ushort.
        /// </summary>
        /// <param name="values">List of objects (as ushort)</param>
        /// <param name="length"></param>
        /// <param name="type"></param>
        /// <param name="byteSwap"></param>
        /// <returns></returns>
        public static ushort[] ConvertValuesToUshortArray(List<object> values, int length, string type, string byteSwap)
        {
            // A null list or type gives an empty array.
            if (values == null || type == null) return new ushort[] { };
            type = type.ToLower();
            // Doubling applies only to dword and float types, so it does not affect the string
            // length used below.
            if (type.Contains("dword") || type.Contains("float"))
            {
                length *= 2;
            }
            var list = new List<ushort>();
            // Values that fail to parse or convert are skipped, so the result can hold fewer words
            // than expected.
            for (var i = 0; i < values.Count; i++)
            {
                try
                {
                    switch (type)
                    {
                        case "bit":
                            // A bit type returns null for the whole call as soon as there is any
                            // value.
                            return null;
                        case "word signed":
                            // Accepts -32768..32767 text; negatives are stored as their two's
                            // complement word, so "-1" becomes 65535.
                            var num1 = ConvertStringToUShort(values[i]);
                            if (num1 != null) list.Add((ushort)num1);
                            break;
                        case "dword":
                        case "dword unsigned":
                            {
                                var array = ConvertStringToUIntArray(values[i], byteSwap);
                                // continue here only skips to the next value, the same as leaving
                                // the switch.
                                if (array == null) continue;
                                list.Add(array[0]);
                                list.Add(array[1]);
                                break;
                            }
                        case "dword signed":
                            {
                                var array = ConvertStringToIntArray(values[i], byteSwap);
                                if (array == null) continue;
                                list.Add(array[0]);
                                list.Add(array[1]);
                                break;
                            }
                        case "string":
                            {
                                // length counts words, so up to 2 * length characters fit; shorter
                                // text is padded with zero words up to length words.
                                var result = ConvertStringToStringValue(values[i].ToString(), 2 * length);
                                if (result == null) continue;
                                list.AddRange(result);
                                break;
                            }
                        case "float":
                            {
                                var array = ConvertStringToFloatArray(values[i], byteSwap);
                                if (array != null)
                                {
                                    list.Add(array[0]);
                                    list.Add(array[1]);
                                }
                                break;
                            }
                        default:
                            {
                                if (ushort.TryParse(values[i].ToString(), out var num))
                                {
                                    list.Add(num);
                                }
                                break;
                            }
                    }
                }
                catch (Exception)
                {
                    //ignored
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Splits a signed 32-bit value into its upper and lower word, applying the same byte-order
        /// options as the readers. Returns null on non-integer text or a failed cast of byteSwap to
        /// string.
        /// </summary>
        private static ushort[] ConvertStringToIntArray(object val, object byteSwap)
        {
            try
            {
                if (val == null) return null;
                if (!int.TryParse(val.ToString(), out var number)) return null;

                // For negative numbers Convert.ToString already returns 32 two's complement
                // digits; only non-negative numbers need the padding.
                var binary = Convert.ToString(number, 2);
                while (binary.Length < 32) binary = "0" + binary;
                var upper = binary.Substring(0, 16);
                var lower = binary.Substring(16, 16);
                // Little-endian reverses the four bytes: 0x12345678 becomes 0x78563412 on a
                // little-endian host, see ReorderBinary.
                if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                {
                    binary = ReorderBinary(upper, lower, "int");
                    upper = binary.Substring(0, 16);
                    lower = binary.Substring(16, 16);
                }

                // Word order is changed first, then the two bytes within each word are swapped.
                if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                {
                    FormatBinary(ref upper, ref lower);
                }
                var up = BinaryToUshort(upper);
                var low = BinaryToUshort(lower);
                return new[] { up, low };
            }
            catch (Exception)
            {
                // ignored
            }
            return null;
        }

        /// <summary>
        /// Unsigned form of ConvertStringToIntArray. The value is parsed as long so that values up
        /// to uint.MaxValue pass, and anything outside 0..4294967295 returns null.
        /// </summary>
        private static ushort[] ConvertStringToUIntArray(object val, object byteSwap)
        {
            try
            {
                if (val == null) return null;
                if (!long.TryParse(val.ToString(), out var number)) return null;
                if (number < 0 || number > uint.MaxValue) return null;

                // For 70000 (0x00011170) the padded digits give upper 0x0001 and lower 0x1170.
                var binary = Convert.ToString(number, 2);
                while (binary.Length < 32) binary = "0" + binary;
                var upper = binary.Substring(0, 16);
                var lower = binary.Substring(16, 16);
                if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                {
                    binary = ReorderBinary(upper, lower, "uint");
                    upper = binary.Substring(0, 16);
                    lower = binary.Substring(16, 16);
                }

                if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                {
                    FormatBinary(ref upper, ref lower);
                }

                var up = BinaryToUshort(upper);
                var low = BinaryToUshort(lower);
                return new[] { up, low };
            }
            catch (Exception)
            {
                // ignored
            }
            return null;
        }

        /// <summary>
        /// Packs text two characters per word, first character in the high byte, and pads with zero
        /// words to length / 2 rounded up. Text longer than length characters is cut off first.
        /// </summary>
        private static ushort[] ConvertStringToStringValue(object i, int length)
        {
            try
            {
                if (((string)i).Length > length) i = ((string)i).Substring(0, length);
                var lista = new List<ushort>();
                // Encoding.ASCII turns characters outside ASCII into '?', so each character takes
                // exactly one byte.
                var asciiBytes = Encoding.ASCII.GetBytes((string)i);
                var ascii = new int[asciiBytes.Length];
                var lines = new string[ascii.Length];
                for (var j = 0; j < asciiBytes.Length; j++)
                {
                    // This only copies the byte value into an int; the parse of a byte's own text
                    // cannot fail.
                    int.TryParse(asciiBytes[j].ToString(), out var a);
                    ascii[j] = a;
                    lines[j] = DecimalToBinary(ascii[j]);
                    while (lines[j].Length < 8)
                    {
                        lines[j] = "0" + lines[j];
                    }
                }

                var binaryNums = new string[lines.Length / 2 + lines.Length % 2];
                var p = 0;
                for (var k = 0; k < binaryNums.Length; k++)
                {
                    // Pairs of 8-digit bytes form 16-digit words; with an odd count the last word
                    // holds a single byte and so lands in the low byte. "ABC" gives 0x4142 and
                    // 0x0043.
                    binaryNums[k] = (lines.Length > p ? lines[p] : "") + (lines.Length > p + 1 ? lines[p + 1] : "");
                    p += 2;
                }

                for (var s = 0; s < binaryNums.Length; s++)
                {
                    while (binaryNums[s].Length < 8)
                    {
                        binaryNums[s] = "0" + binaryNums[s];
                    }
                    var binUshort = BinaryToDecimal(binaryNums[s]);
                    var val = (ushort)binUshort;
                    lista.Add(val);
                }

                // Zero words pad the result up to the requested size; empty text yields only zero
                // words.
                for (var count = binaryNums.Length; count < length / 2 + length % 2; count++)
                {
                    lista.Add(0);
                }
                return lista.ToArray();
            }
            catch (Exception)
            {
                // ignored
            }
            return null;
        }

        /// <summary>
        /// Returns i with bit r (0 is the least significant) set from o, which may be "1", "0" or
        /// "true"/"false" text in any letter case; other text clears the bit.
        /// </summary>
        private static ushort SetBit(ushort i, object o, int r)
        {
            var valor = DecimalToBinary(i);
            bool.TryParse((string)o, out var val);
            // The switch matches o against string constants, so "1" and "0" override the
            // bool.TryParse result.
            switch (o)
            {
                case "1":
                    val = true;
                    break;
                case "0":
                    val = false;
                    break;
            }
            var result = val == true ? 1 : 0;
            var b = "";
            var j = 1;
            // Left-pads so that bit r exists in the digit string even when it lies above the
            // current highest set bit.
            while (valor.Length - 1 < r)
            {
                valor = "0" + valor;
            }

            // The loop rebuilds the digits from the right; j counts positions from the right, and
            // the position where k equals valor.Length - r is bit r. For 5 ("101") with o "0" and
            // r 2 the result is "001", that is 1.
            for (var k = valor.Length; k > 0; k--)
            {
                if (k == valor.Length - r)
                {
                    b = result + b;
                    j++;
                    continue;
                }
                var numChr = valor[valor.Length - j];
                b = numChr + b;
                j++;
            }
            return (ushort)BinaryToDecimal(b);
        }
        
        /// <summary>
        /// Float form of ConvertStringToIntArray: the IEEE 754 bit pattern of the parsed float is
        /// split into two words with the same byte-order options.
        /// </summary>
        private static ushort[] ConvertStringToFloatArray(object i, object o)
        {
            try
            {
                if (i == null) return null;
                // float.TryParse uses the current culture, so the decimal separator follows the
                // machine's settings.
                if (!float.TryParse(i.ToString(), out var valFloat)) return null;

                var valString = SingleToBinary(valFloat);
                while (valString.Length < 32)
                    valString = "0" + valString;
                var upper = valString.Substring(0, 16);
                var lower = valString.Substring(16, 16);

                if (o != null && ((string)o).ToLower().Contains("little-endian"))
                {
                    valString = ReorderBinary(upper, lower, "float");
                    upper = valString.Substring(0, 16);
                    lower = valString.Substring(16, 16);
                }

                if (o != null && ((string)o).Contains("swap"))
                {
                    FormatBinary(ref upper, ref lower);
                }

                var val1 = BinaryToUshort(upper);
                var val2 = BinaryToUshort(lower);
                return new []{ val1, val2 };
            }
            catch (Exception)
            {
                // ignored
            }
            return null;
        }

        /// <summary>
        /// Returns null for text that does not parse as short, including values above 32767.
        /// Negative values wrap: -32768 gives 32768.
        /// </summary>
        private static ushort? ConvertStringToUShort(object i)
        {
            if (!short.TryParse(i.ToString(), out var val)) return null;

            ushort val2  = 0;
            if (val < 0)
            {
                val2 = (ushort)(ushort.MaxValue + val + 1);
            }
            else
            {
                if (!ushort.TryParse(i.ToString(), out val2)) return null;
            }

            return val2;
        }

        /// <summary>
        /// Reinterprets the float's bits as an int and writes them as 32 binary digits, sign bit
        /// first; -1.0f gives 0xBF800000 written out.
        /// </summary>
        private static string SingleToBinary(float i)
        {
            var binary = BitConverter.ToInt32(BitConverter.GetBytes(i), 0);
            var l = 32;
            var charArray = new char[l];
            for (var j = 0; j < l; j++)
            {
                var bitValue = binary & (1 << j);
                // For bit 31, 1 << 31 is int.MinValue, so a set sign bit makes bitValue negative
                // and its text begins with '-'; the step below replaces that with '1'.
                charArray[l - j - 1] = bitValue > 0 ? '1' : bitValue.ToString()[0];
            }
            if (charArray[0] == '-')
            {
                charArray[0] = '1';
            }
            return new string(charArray);
        }

        /// <summary>
        /// Puts the word pair into bytes most significant first and reads them back with
        /// BitConverter in host order, which reverses the four bytes on a little-endian host; the
        /// result is written again as 32 digits.
        /// </summary>
        private static string ReorderBinary(string upper, string lower, string type)
        {
            var bytes = HexaToByteArray(BinaryToHex(upper) + BinaryToHex(lower));
            string binary;
            if (type == "int")
            {
                // Convert.ToString of a negative int already yields 32 digits; positive results
                // are padded below.
                binary = Convert.ToString(BitConverter.ToInt32(bytes, 0), 2);
            }
            else if (type == "float")
            {
                binary = SingleToBinary(BitConverter.ToSingle(bytes, 0));
            }
            else
            {
                // The cast to long keeps values at or above 2^31 from being written as negative
                // 64-bit two's complement.
                binary = Convert.ToString((long)BitConverter.ToUInt32(bytes, 0), 2);
            }

            while (binary.Length < 32)
            {
                binary = "0" + binary;
            }
            return binary;
        }

        /// <summary>
        /// Receives two 16-digit binary strings and swaps the two bytes of each one
        /// </summary>
        /// <param name="binary1">string reference variable of a binary</param>
        /// <param name="binary2">string reference variable of another binary</param>
        private static void FormatBinary(ref string binary1, ref string binary2)
        {
            var val1 = new string[2];
            val1[1] = binary1.Substring(8, 8);
            val1[0] = binary1.Substring(0, 8);
            binary1 = val1[1] + val1[0];

            var val = new string[2];
            val[1] = binary2.Substring(8, 8);
            val[0] = binary2.Substring(0, 8);
            binary2 = val[1] + val[0];
        }


        /// <summary>
        /// Converter that receives a list of object and ushort value company (uses in a word bit) and returns a ushort value after converting.
        /// </summary>
        /// <param name="values">List of objects (as int)</param>
        /// <param name="fullValue">Ushort value representing all bits</param>
        /// <param name="bit"></param>
        /// <returns></returns>
        public static ushort ConvertValuesToUShortBit(List<object> values, ushort fullValue, int bit)
        {
            // Writes each value into one bit, starting at bit and moving upward, and leaves the
            // other bits of fullValue as they are. For 0 with values "1" and "true" at bit 3, the
            // result is 24.
            var retVal = fullValue;
            for (var i = 0; i < values.Count; i++)
            {
                retVal = SetBit(retVal, values[i].ToString(), bit);
                bit += 1;
            }

            return retVal;
        }

        /// <summary>
        /// Converter that receives an order (as string) and return an ushort value
        /// </summary>
        /// <param name="bin">The order to convert</param>
        /// <returns></returns>
        public static ushort BinaryToUshort(string bin)
        {
            // Convert.ToUInt16 with base 2 accepts at most 16 digits.
            return Convert.ToUInt16(bin, 2);
        }

        /// <summary>
        /// Converter that receives an order (as string) and return a short value
        /// </summary>
        /// <param name="bin">The order to convert</param>
        /// <returns></returns>
        public static short BinaryToShort(string bin)
        {
            return Convert.ToInt16(bin, 2);
        }

        /// <summary>
        /// Converter that receives an order (as string) and return an int value
        /// </summary>
        /// <param name="bin">The order to convert</param>
        /// <returns></returns>
        public static int BinaryToInt(string bin)
        {
            return Convert.ToInt32(bin, 2);
        }

        /// <summary>
        /// Converter that receives an order (as string) and return an int value
        /// </summary>
        /// <param name="bin">The order to convert</param>
        /// <returns></returns>
        public static int BinaryToDecimal(string bin)
        {
            // Parsed as 64-bit and cast to int, so digit strings longer than 16 still parse.
            return (int)Convert.ToInt64(bin, 2);
        }

        /// <summary>
        /// Converter that receives an order (as string) and return another order (as string)
        /// </summary>
        /// <param name="binary"></param>
        /// <returns></returns>
        public static string BinaryToHex(string binary)
        {
            var builder = new StringBuilder(binary.Length / 8 + 1);
            var x = 0;
            // Pads on the left to a multiple of 8 digits, so "101" becomes "00000101" and gives
            // "05"; each byte becomes two uppercase hex digits.
            if (binary.Length % 8 != 0) binary = binary.PadLeft(((binary.Length / 8) + 1) * 8, '0');
            string sub;
            while (x < binary.Length)
            {
                sub = binary.Substring(x, 8);
                x += 8;
                builder.AppendFormat("{0:X2}", Convert.ToByte(sub, 2));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Converter that receives an array of bytes and returns a string
        /// </summary>
        /// <param name="ba">The array of bytes to convert</param>
        /// <returns></returns>
        public static string ByteArrayToString(byte[] ba)
        {
            var hex = new StringBuilder(ba.Length * 2);

            for (var i = 0; i < ba.Length; i++)
            {
                var val = ba[i];
                // Produces lowercase hex; the Convert.ToInt32/ToUInt32 base-16 parses that read it
                // accept either case.
                hex.AppendFormat("{0:x2}", val);
            }
            return hex.ToString();
        }

        /// <summary>
        /// Converter that receives an hexadecimal (as string) and returns an array of bytes.
        /// </summary>
        /// <param name="hex">The hexadecimal to convert.</param>
        /// <returns></returns>
        public static byte[] HexaToByteArray(string hex)
        {
            // Takes each pair of hex digits starting at the even positions; an odd digit count
            // makes the last Substring throw.
            return Enumerable.Range(0, hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
        }

        /// <summary>
        /// Converter that receives a decimal and returns a string
        /// </summary>
        /// <param name="Decimal">The decimal to convert.</param>
        /// <returns></returns>
        public static string DecimalToBinary(long Decimal)
        {
            // Remainders are collected least significant first and reversed afterwards: 6 gives
            // "011", then "110".
            var binary = "";
            while (Decimal > 0)
            {
                var remainder = Decimal % 2;
                binary += remainder.ToString();
                Decimal /= 2;
            }

            var arrayChar = binary.ToCharArray();
            Array.Reverse(arrayChar);
            binary = new string(arrayChar);

            // Zero or negative input skips the loop, so it returns "0" rather than an empty
            // string.
            if (string.IsNullOrEmpty(binary)) binary = "0";
            return binary;
        }
    }
}
