/*
 * Translates configuration text into System.IO.Ports settings, and converts between 16-bit
 * register words and typed values in both directions: bits, signed words, 32-bit integers, floats
 * and ASCII strings. On the read side, ConvertArrayToListObject(ushort[]) dispatches on a
 * lower-cased type name and sends pairs of consecutive words through GetHexaFromUshorts into
 * ConvertToInt, ConvertToUint or ConvertToFloat. On the write side, ConvertValuesToUshortArray
 * parses each object and splits it into words through the private ConvertValueTo helpers, while
 * ConvertValuesToUShortBit patches single bits inside one word. Most of the arithmetic goes
 * through text: numbers become binary or hex strings padded to 8, 16 or 32 digits, are cut and
 * swapped as substrings, and are then parsed back with Convert. Byte order comes from a free-form
 * text matched by substring, mainly "big-endian", "little-endian" and "swap". Every member is
 * static and no state is shared between calls.
 */
namespace DorvaRex
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Contains methods that converter objects to other types
    /// </summary>
    public class Converters
    {
        /// <summary>
        /// Converts string to parity
        /// </summary>
        /// <param name="sParity">Value to convert</param>
        /// <returns>Parity value</returns>
        public static Parity ConvertStringToParity(string sParity)
        {
            // Null or empty text gives Parity.None, and the comparison below runs on the
            // lower-cased text, so "ODD" and "Odd" both match.
            if (string.IsNullOrEmpty(sParity))
                return Parity.None;

            switch (sParity.ToLower())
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
            }

            // Any text outside the five names also falls back to Parity.None, so a misspelt
            // setting raises no error.
            return Parity.None;
        }

        /// <summary>
        /// Converts string to stop bits
        /// </summary>
        /// <param name="sStopBits">Value to convert</param>
        /// <returns>Stop bits value</returns>
        public static StopBits ConvertStringToStopBits(string sStopBits)
        {
            // Null, empty and unknown texts all give StopBits.One, and the text "none" maps to
            // StopBits.None.
            if (string.IsNullOrEmpty(sStopBits))
                return StopBits.One;

            switch (sStopBits.ToLower())
            {
                case "none":
                    return StopBits.None;
                case "1":
                    return StopBits.One;
                case "1.5":
                    return StopBits.OnePointFive;
                case "2":
                    return StopBits.Two;
            }

            return StopBits.One;
        }

        /// <summary>
        /// Converts string to Rts Enable
        /// </summary>
        /// <param name="sRtsEnable">Value to convert</param>
        /// <returns>Rts Enable value</returns>
        public static bool ConvertStringToRtsEnable(string sRtsEnable)
        {
            // Only "enable", in any letter case, gives true; "disable", null, empty and any other
            // text give false.
            if (string.IsNullOrEmpty(sRtsEnable))
                return false;

            string stf = sRtsEnable.ToLower();
            switch (stf)
            {
                case "enable": return true;
                case "disable": return false;
            }
            return false;
        }

        /// <summary>
        /// Converts array of objects to array of booleans (bool, not null)
        /// </summary>
        /// <param name="values">Values to convert</param>
        /// <returns></returns>
        public static bool[] ConvertValuesToBoolArray(List<object> values)
        {
            // The try covers the whole loop, so one element whose ToString throws, such as a null
            // element, discards every converted value, and the call returns the empty array from
            // the end of the method.
            try
            {
                if (values == null)
                    return new bool[] { };

                // The output is sized to the input count and filled in the same order, so index n
                // of the result belongs to element n of the list.
                bool[] retValues = new bool[values.Count];
                int iIndex = 0;
                foreach (object v in values)
                {
                    bool bRetValue;
                    // "1" and "0" are handled directly; any other text goes to bool.TryParse,
                    // which accepts "true" or "false" in any case and leaves false on failure, so
                    // "yes" becomes false.
                    if (v.ToString().ToUpper() == "1")
                        bRetValue = true;
                    else if (v.ToString().ToUpper() == "0")
                        bRetValue = false;
                    else
                        bool.TryParse(v.ToString(), out bRetValue);
                    retValues[iIndex] = bRetValue;
                    iIndex++;
                }
                return retValues;
            }
            catch (Exception e)
            {
                
            }
            return new bool[] { };
        }

        /// <summary>
        /// Converts booleans to list of objects
        /// </summary>
        /// <param name="array">List of booleans</param>
        /// <returns>List of objects</returns>
        public static List<object> ConvertArrayToListObject(bool[] array)
        {
            // Each bool is boxed into the list in array order; a null array makes the foreach
            // throw.
            List<object> values = new List<object>();
            foreach (bool b in array)
                values.Add(b);
            return values;
        }

        /// <summary>
        /// Converts unsigned short to list of objects
        /// </summary>
        /// <param name="array">List of unsigned shorts</param>
        /// <param name="lenght">Value lengh</param>
        /// <param name="bit">Bit index</param>
        /// <param name="type">Value type (ex: Bit, Word Signed...)</param>
        /// <param name="byteSwap">Byte swap</param>
        /// <returns>List of objects</returns>
        public static List<object> ConvertArrayToListObject(ushort[] array, int lenght, int bit, string type, string byteSwap)
        {
            // Most types add one entry per register or register pair, but "string" characters
            // collect in val across all registers and are appended as a single entry after the
            // loop.
            List<object> values = new List<object>();
            string val = string.Empty;
            // The two-register cases advance i themselves with ++i, so each pair is consumed once
            // and the loop does not revisit the second word.
            for (int i = 0; i < array.Length; i++)
            {
                // The type is lower-cased on every pass, so matching ignores case; unrecognized
                // names fall to the default branch and add the raw ushort.
                switch (type.ToLower())
                {
                    case "bit":
                        {
                            // A negative start bit makes the whole call return null instead of a
                            // list.
                            if (bit < 0)
                                return null;

                            // DecimalToBinary drops leading zeros, so index bin.Length - bit - 1
                            // is bit number 'bit' counted from the least significant end; bits
                            // past the string's length are zero and are added as the int 0, while
                            // found bits are added as the strings "0" or "1". Example: register 5
                            // gives "101"; with bit 0 and lenght 2, the entries are "1" then "0";
                            // with bit 3, the entry is the int 0.
                            string bin = DecimalToBinary(array[i]);
                            for (int k = 0; k < lenght; k++)
                            {
                                if (bin.Length > bit - 1 && (bin.Length - bit - 1) >= 0)
                                    values.Add(bin[bin.Length - bit - 1].ToString());
                                else values.Add(0);
                                // The bit counter is never reset, so a second register continues
                                // at the bit numbers after those read from the first.
                                bit += 1;
                            }
                        }
                        break;
                    case "word signed":
                        {
                            ushort us = array[i];
                            // The word is reinterpreted as two's complement, so 65535 becomes -1
                            // and 32767 stays 32767.
                            values.Add(ConvertUshortToShort(us));
                        }
                        break;
                    case "dword signed":
                        {
                            // Takes this word and the next as one 32-bit value, first word high
                            // for big-endian text; an odd register count makes array[++i] read
                            // past the end and throw, since there is no catch here.
                            int dword = ConvertToInt(array[i], array[++i], byteSwap);
                            values.Add(dword);
                        }
                        break;
                    case "dword":
                    case "dword unsigned":
                        {
                            // "dword" and "dword unsigned" share this path and produce a uint from
                            // the same word pair.
                            uint udword = ConvertToUint(array[i], array[++i], byteSwap);
                            values.Add(udword);
                        }
                        break;
                    case "string":
                        {
                            // The binary text is split into its low eight digits (first) and the
                            // rest (second); a value of 255 or less has at most eight digits, so
                            // the whole value lands in second and first is 0. Example: 0x4142
                            // splits into 0x42 low and 0x41 high.
                            string bi = DecimalToBinary((long)array[i]);
                            string bin = bi.Length > 8 ? bi.Substring(bi.Length - 8, 8) : "0";
                            string bin2 = bi.Length > 8 ? bi.Substring(0, bi.Length - 8) : bi;

                            int first = BinaryToDecimal(bin);
                            int second = BinaryToDecimal(bin2);

                            // Empty or "big-endian" text puts the high byte's character first, so
                            // 0x4142 gives "AB"; other texts give "BA"; zero bytes add nothing, so
                            // zero padding words vanish from the text.
                            if (string.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
                                val += (second != 0 ? Char.ConvertFromUtf32((int)second) : "") + (first != 0 ? Char.ConvertFromUtf32((int)first) : "");
                            else
                                val += (first != 0 ? Char.ConvertFromUtf32((int)first) : "") + (second != 0 ? Char.ConvertFromUtf32((int)second) : "");
                        }
                        break;
                    case "float":
                        {
                            // Reads this word and the next as one IEEE single through
                            // ConvertToFloat, with the same pair handling as the dword cases.
                            float fl = ConvertToFloat(array[i], array[++i], byteSwap);
                            values.Add(fl);
                        }
                        break;
                    default:
                        values.Add(array[i]);
                        break;
                }
            }

            // The collected string is added only when at least one nonzero character was read.
            if (!string.IsNullOrEmpty(val))
                values.Add(val);
            return values;
        }

        /// <summary>
        /// Gets hexadecimal value from unsigned shorts
        /// </summary>
        /// <param name="valUshort1">First ushort</param>
        /// <param name="valUshort2">Second ushort</param>
        /// <param name="byteSwap">Byte Swap</param>
        /// <returns>Hexadecimal value result of the conversion</returns>
        public static string GetHexaFromUshorts(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            // Convert.ToString with base 2 drops leading zeros, so both words are padded to 16
            // digits, which the 8-digit substrings below rely on.
            string hex1 = System.Convert.ToString((int)valUshort1, 2);
            string hex2 = System.Convert.ToString((int)valUshort2, 2);
            while (hex1.Length < 16)
                hex1 = "0" + hex1;
            while (hex2.Length < 16)
                hex2 = "0" + hex2;

            // The "swap" test is case-sensitive and exchanges the two bytes inside each word;
            // words 0x1234 and 0x5678 give "34127856" with it and "12345678" without it.
            if (byteSwap != null && byteSwap.Contains("swap"))
            {
                {
                    var hexDums = new string[2];
                    hexDums[0] = hex1.Substring(0, 8);
                    hexDums[1] = hex1.Substring(8, 8);

                    hex1 = hexDums[1] + hexDums[0];
                }
                {
                    var hexDums = new string[2];
                    hexDums[0] = hex2.Substring(0, 8);
                    hexDums[1] = hex2.Substring(8, 8);

                    hex2 = hexDums[1] + hexDums[0];
                }
            }

            // Each 16-digit string becomes four uppercase hex digits, and the first word's digits
            // come first in the eight-digit result.
            string str1 = BinaryToHex(hex1);
            string str2 = BinaryToHex(hex2);
            return str1 + str2;
        }

        /// <summary>
        /// Converts from 2 unsigned shorts to int
        /// </summary>
        /// <param name="valUshort1">First ushort</param>
        /// <param name="valUshort2">Second ushort</param>
        /// <param name="byteSwap">Byte Swap</param>
        /// <returns>Converted int</returns>
        public static int ConvertToInt(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            // For empty or "big-endian" text, the eight hex digits are parsed directly, and
            // base-16 parsing treats the top bit as the sign, so "FFFFFFFF" gives -1. Any other
            // text reverses all four bytes, so "12345678" becomes 0x78563412; a text containing
            // "swap" but not "big-endian" gets the in-word swap and then this reversal.
            string hex = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);

            if (string.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
                return System.Convert.ToInt32(hex, 16);

            // The bytes are turned back into lower-case hex after reversal; Convert parses hex
            // digits in either case.
            byte[] arr = HexaToByteArray(hex);
            Array.Reverse(arr);

            return System.Convert.ToInt32(ByteArrayToString(arr), 16);
        }

        /// <summary>
        /// Converts from 2 unsigned shorts to uint
        /// </summary>
        /// <param name="valUshort1">First ushort</param>
        /// <param name="valUshort2">Second ushort</param>
        /// <param name="byteSwap">Byte Swap</param>
        /// <returns>Converted uint</returns>
        public static uint ConvertToUint(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            uint value;
            string hex = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);

            // Same order rules as ConvertToInt, but parsed unsigned, so "FFFFFFFF" gives
            // 4294967295.
            if (string.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
                value = System.Convert.ToUInt32(hex, 16);
            else
            {
                byte[] arr = HexaToByteArray(hex);
                Array.Reverse(arr);
                value = System.Convert.ToUInt32(ByteArrayToString(arr), 16);
            }

            return value;
        }

         /// <summary>
        /// Converts from 2 unsigned shorts to float
        /// </summary>
        /// <param name="valUshort1">First ushort</param>
        /// <param name="valUshort2">Second ushort</param>
        /// <param name="byteSwap">Byte Swap</param>
        /// <returns>Converted float</returns>
        public static float ConvertToFloat(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            float value;
            byte[] arr = HexaToByteArray(GetHexaFromUshorts(valUshort1, valUshort2, byteSwap));
            
            // BitConverter.ToSingle reads bytes in the host's order, so on a little-endian host
            // the big-endian branch reverses the bytes first: "3F800000" becomes 00 00 80 3F and
            // reads as 1.0. Other texts use the bytes as they stand, so words 0x0000 and 0x803F
            // also read as 1.0. This reversal sits on the opposite branch from ConvertToInt.
            if (String.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
            {
                Array.Reverse (arr);
                value = BitConverter.ToSingle(arr, 0);
            }
            else
            {
                value = BitConverter.ToSingle(arr, 0);
            }
            
            return value;
        }

        /// <summary>
        /// Converts unsigned short to unsigned short that can be read. 
        /// Used for sub unsigned shorts.
        /// </summary>
        /// <param name="val">Value to convert</param>
        /// <param name="byteSwap">Byte swap</param>
        /// <returns>Unsigned short value</returns>
        public static ushort ConvertUShortToUShort(ushort val, string byteSwap)
        {
            ushort us;
            // The word is padded to 16 digits; non-empty text without "big-endian", checked in any
            // case, exchanges its two bytes, so 0x1234 becomes 0x3412, while empty or big-endian
            // text returns it unchanged.
            string bin = DecimalToBinary(val);
            if (bin.Length < 16)
            {
                while (bin.Length < 16)
                    bin = "0" + bin;
            }

            if (!string.IsNullOrEmpty(byteSwap) && !byteSwap.ToLower().Contains("big-endian"))
            {
                string first, second;
                first = bin.Substring(0, 8);
                second = bin.Substring(8, 8);

                bin = second + first;
            }

            us = BinaryToUshort(bin);
            return us;
        }

        /// <summary>
        /// Converts unsigned short to signed short
        /// </summary>
        /// <param name="val">Value to convert</param>
        /// <returns>Signed short value</returns>
        public static short ConvertUshortToShort(ushort val)
        {
            // Only a full 16-digit string with a leading 1 parses as negative, which happens
            // exactly when the ushort is 32768 or more.
            string bin = DecimalToBinary(val);
            return BinaryToShort(bin);
        }

        /// <summary>
        /// Converts unsigned int to signed int
        /// </summary>
        /// <param name="val">Value to convert</param>
        /// <returns>Signed int value</returns>
        public static int ConvertUintToInt(uint val)
        {
            // As with shorts, a 32-digit string with a leading 1 parses as negative, so 4294967295
            // becomes -1.
            string bin = DecimalToBinary(val);
            return BinaryToInt(bin);
        }

        /// <summary>
        /// Converts array of objects to array of ushorts (bit)
        /// </summary>
        /// <param name="values">Values to convert</param>
        /// <param name="length">Length</param>
        /// <param name="type">Value type</param>
        /// <param name="byteSwap">Byte swap</param>
        /// <returns>Array of unsigned shorts</returns>
        public static ushort[] ConvertValuesToUshortArray(List<object> values, int length, string type, string byteSwap)
        {
            // A null list or type gives an empty array; the type is lower-cased so the switch
            // below ignores case.
            if (values == null || type == null)
                return new ushort[] { };

            type = type.ToLower();
            if (type.Contains("dword") || type.Contains("float"))
                length = length * 2;

            List<ushort> retValues = new List<ushort>();
            // The try sits inside the loop, so an element that throws, such as a null element or a
            // byteSwap that is not a string, is skipped and the remaining elements are still
            // converted.
            for (int i = 0; i < values.Count; i++)
            {
                try
                {
                    switch (type)
                    {
                        // A "bit" type returns null as soon as there is an element to convert; an
                        // empty list still yields an empty array.
                        case "bit":
                            return null;
                        case "word signed":
                            {
                                ushort? retValue = ConvertValueToUshortSigned(values[i]);
                                if (retValue != null)
                                    retValues.Add(retValue.Value);
                            }
                            break;
                        default:
                            {
                                ushort retValue;
                                // Non-numeric values and numbers outside 0 to 65535 are dropped
                                // silently, so the result can be shorter than the input.
                                if (ushort.TryParse(values[i].ToString(), out retValue))
                                    retValues.Add(retValue);
                            }
                            break;
                        case "dword signed":
                            {
                                // Signed 32-bit values become two words in the order returned by
                                // the helper: high word first before any byte-order handling.
                                ushort[] retVal = ConvertValueToUintSigned(values[i], byteSwap);
                                if (retVal != null)
                                {
                                    retValues.Add(retVal[0]);
                                    retValues.Add(retVal[1]);
                                }
                            }
                            break;
                        case "dword":
                        case "dword unsigned":
                            {
                                ushort[] retVal = ConvertValueToUintUnsigned(values[i], byteSwap);
                                if (retVal != null)
                                {
                                    retValues.Add(retVal[0]);
                                    retValues.Add(retVal[1]);
                                }
                            }
                            break;
                        case "string":
                            {
                                // For strings, length counts registers, so 2 * length is the
                                // character limit, and the helper pads its result with zero words
                                // up to that many registers; with length 3 and big-endian text,
                                // "ABC" becomes 0x4142, 0x0043, 0.
                                ushort[] retVal = ConvertValueToString(values[i].ToString(), 2 * length, byteSwap);
                                if (retVal != null)
                                    retValues.AddRange(retVal);

                            }
                            break;
                        case "float":
                            {
                                ushort[] retVal = ConvertValueToFloat(values[i], byteSwap);
                                if (retVal != null)
                                {
                                    retValues.Add(retVal[0]);
                                    retValues.Add(retVal[1]);
                                }
                            }
                            break;
                    }
                }
                catch (Exception e)
                {
                    
                }
            }
            return retValues.ToArray();
        }

        /// <summary>
        /// Gets ushort array from int value
        /// </summary>
        /// <param name="c">Int value</param>
        /// <param name="o">Byte swap</param>
        /// <returns>Ushort array</returns>
        private static ushort[] ConvertValueToUintSigned(object c, object o)
        {
            // Any parse failure or exception returns null, which ConvertValuesToUshortArray treats
            // as "add nothing".
            try
            {
                if (c != null)
                {
                    int value;
                    if (int.TryParse(c.ToString(), out value))
                    {
                        string val1, val2;
                        ushort vall1, vall2;

                        // Convert.ToString(int, 2) already gives 32 two's-complement digits for
                        // negative numbers; positive numbers are padded, and val1 then holds the
                        // high 16 bits and val2 the low 16.
                        string bin = System.Convert.ToString(value, 2);
                        if (bin.Length < 32)
                        {
                            while (bin.Length < 32)
                                bin = "0" + bin;
                        }

                        val1 = bin.Substring(0, 16);
                        val2 = bin.Substring(16, 16);

                        // "little-endian", matched in any case, reverses all four bytes;
                        // 0x12345678 becomes words 0x7856 and 0x3412.
                        if (o != null && ((string)o).ToLower().Contains("little-endian"))
                        {
                            bin = ConvertWordsToBinary(val1, val2, "int");
                            val1 = bin.Substring(0, 16);
                            val2 = bin.Substring(16, 16);
                        }

                        // "swap" is matched case-sensitively and applied after the reversal,
                        // exchanging the bytes inside each word: big-endian with swap gives
                        // 0x3412, 0x7856, and little-endian with swap gives 0x5678, 0x1234.
                        if (o != null && ((string)o).Contains("swap"))
                            SwapBytes(ref val1, ref val2);

                        vall1 = BinaryToUshort(val1);
                        vall2 = BinaryToUshort(val2);

                        return new ushort[] { vall1, vall2 };
                    }
                }
            }
            catch (Exception e)
            {
                
            }
            return null;
        }

        /// <summary>
        /// Gets ushort from long one value
        /// </summary>
        /// <param name="c">Long one value</param>
        /// <param name="o">Byte swap</param>
        /// <returns>Ushort array</returns>
        private static ushort[] ConvertValueToUintUnsigned(object c, object o)
        {
            try
            {
                if (c != null)
                {
                    long value;                    
                    // Parsing as long lets the full uint range through, and negative numbers are
                    // refused with null.
                    if (long.TryParse(c.ToString(), out value))
                    {
                        if (value < 0)
                            return null;

                        string bin = System.Convert.ToString(value, 2);
                        if (bin.Length < 32)
                        {
                            while (bin.Length < 32)
                                bin = "0" + bin;
                        }

                        string val1, val2;
                        ushort vall1, vall2;

                        val1 = bin.Substring(0, 16);
                        val2 = bin.Substring(16, 16);

                        if (o != null && ((string)o).ToLower().Contains("little-endian"))
                        {
                            bin = ConvertWordsToBinary(val1, val2, "uint");
                            val1 = bin.Substring(0, 16);
                            val2 = bin.Substring(16, 16);
                        }

                        if (o != null && ((string)o).Contains("swap"))
                            SwapBytes(ref val1, ref val2);

                        vall1 = BinaryToUshort(val1);
                        vall2 = BinaryToUshort(val2);

                        return new ushort[] { vall1, vall2 };
                    }
                }
            }
            catch (Exception e)
            {
                
            }
            return null;
        }

        /// <summary>
        /// Gets ushort array from values and byte swap
        /// </summary>
        /// <param name="c">Values</param>
        /// <param name="o">Byte swap</param>
        /// <returns>Ushort array</returns>
        private static ushort[] ConvertValueToFloat(object c, object o)
        {
            try
            {
                if (c != null)
                {
                    float value;                    
                    // float.TryParse uses the current culture, so the decimal separator it accepts
                    // depends on the machine settings.
                    if (float.TryParse(c.ToString(), out value))
                    {
                        // FloatToBinary always returns 32 digits, the IEEE 754 bit pattern with
                        // the sign bit first; 1.0 gives words 0x3F80 and 0x0000, which
                        // little-endian text turns into 0x0000 and 0x803F.
                        string bin = FloatToBinary(value);
                        while (bin.Length < 32)
                            bin = "0" + bin;

                        string val1, val2;
                        ushort vall1, vall2;

                        val1 = bin.Substring(0, 16);
                        val2 = bin.Substring(16, 16);

                        if (o != null && ((string)o).ToLower().Contains("little-endian"))
                        {
                            bin = ConvertWordsToBinary(val1, val2, "float");
                            val1 = bin.Substring(0, 16);
                            val2 = bin.Substring(16, 16);
                        }

                        if (o != null && ((string)o).Contains("swap"))
                            SwapBytes(ref val1, ref val2);

                        vall1 = BinaryToUshort(val1);
                        vall2 = BinaryToUshort(val2);

                        return new ushort[] { vall1, vall2 };
                    }
                }
            }
            catch (Exception e)
            {
                
            }
            return null;
        }

        /// <summary>
        /// Gets the binary string of a float value
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>Binary string of the float value</returns>
        private static string FloatToBinary(float value)
        {
            // GetBytes and ToInt32 both use host byte order, so intValue carries exactly the
            // float's bit pattern.
            var intValue = BitConverter.ToInt32(BitConverter.GetBytes(value), 0);

            var binaryFraction = new char[32];

            // Bit index 0 is written to the last character, so the string reads from the most
            // significant bit down; 1 << 31 tests the sign bit.
            for (var index = 0; index < binaryFraction.Length; index++)
            {
                var binaryDigit = intValue & (1 << index);
                binaryFraction[binaryFraction.Length - index - 1] = binaryDigit != 0 ? '1' : '0';
            }

            return new string(binaryFraction);
        }

        /// <summary>
        /// Converts string to ushort array.
        /// </summary>
        /// <param name="c">Value to convert</param>
        /// <param name="length">Value length</param>
        /// <param name="byteSwap">Byte swap</param>
        /// <returns>Ushort array</returns>
        private static ushort[] ConvertValueToString(object c, int length, object byteSwap)
        {
            List<ushort> retValues = new List<ushort>();
            try
            {
                // Text longer than length is cut to length characters; a value that is not a
                // string makes the cast throw, and the catch returns null.
                if (((string)c).Length > length)
                    c = ((string)c).Substring(0, length);
                // ASCII encoding turns each character outside ASCII into '?', so every character
                // gives exactly one byte.
                byte[] bt = System.Text.Encoding.ASCII.GetBytes((string)c);
                int[] bi = new int[bt.Length];
                string[] binValues = new string[bi.Length];
                for (int i = 0; i < bt.Length; i++)
                {
                    int tt;
                    // Parsing the byte's decimal text back gives the byte value itself, which is
                    // then written as eight binary digits.
                    int.TryParse(bt[i].ToString(), out tt);
                    bi[i] = tt;
                    binValues[i] = DecimalToBinary(bi[i]);
                    while (binValues[i].Length < 8)
                        binValues[i] = "0" + binValues[i];
                }

                // Two characters per word, rounded up: five characters need three words.
                string[] strResult = new string[binValues.Length / 2 + binValues.Length % 2];
                for (int i = 0, k = 0; k < strResult.Length; i += 2, k++)
                {
                    // Empty or "big-endian" text puts the even-index character in the high byte;
                    // other texts put the odd-index one there. A trailing odd character stands
                    // alone as eight digits, so in both orders it lands in the low byte: "C" gives
                    // 0x0043.
                    if (string.IsNullOrEmpty((string)byteSwap) || ((string)byteSwap).ToLower().Contains("big-endian"))
                    {
                        strResult[k] = (binValues.Length > i ? binValues[i] : "") + (binValues.Length > i + 1 ? binValues[i + 1] : "");
                    }
                    else
                    {
                        strResult[k] = (binValues.Length > i + 1 ? binValues[i + 1] : "") + (binValues.Length > i ? binValues[i] : "");
                    }
                }

                for (int k = 0; k < strResult.Length; k++)
                {
                    while (strResult[k].Length < 8)
                    {
                        strResult[k] = "0" + strResult[k];
                    }

                    ushort uus = (ushort)BinaryToDecimal(strResult[k]);
                    retValues.Add(uus);
                }

                // Zero words are appended until there are length / 2 rounded up; because the text
                // was cut to length characters, the words built above never exceed that count.
                for (int k = strResult.Length; k < length / 2 + length % 2; k++)
                    retValues.Add(0);

                return retValues.ToArray();
            }
            catch (Exception e)
            {
                
            }
            return null;
        }

        /// <summary>
        /// Pads on the left to a multiple of eight digits and writes each byte as two uppercase hex
        /// digits, so "101" becomes "05" and a 16-digit word becomes four hex digits; a character
        /// other than 0 or 1 makes Convert.ToByte throw.
        /// </summary>
        public static string BinaryToHex(string binary)
        {
            if (binary.Length % 8 != 0)
                binary = binary.PadLeft((binary.Length / 8 + 1) * 8, '0');

            StringBuilder sb = new StringBuilder(binary.Length / 8 + 1);
            for (int i = 0; i < binary.Length; i += 8)
            {
                string section32 = binary.Substring(i, 8);
                sb.AppendFormat("{0:X2}", Convert.ToByte(section32, 2));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes two lower-case hex digits per byte in array order: { 0x78, 0x56 } gives "7856".
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder sb = new StringBuilder(ba.Length * 2);
            for (int i = 0; i < ba.Length; i++)
            {
                byte b = ba[i];
                sb.AppendFormat("{0:x2}", b);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Takes two digits at each even offset, so "12345678" gives four bytes 12 34 56 78; an
        /// odd-length string makes the last Substring throw.
        /// </summary>
        public static byte[] HexaToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }

        /// <summary>
        /// Collects remainders by repeated halving, least significant digit first, then reverses
        /// them: 6 gives "011" and then "110". Zero and negative numbers give "0", and the result
        /// never has leading zeros, so callers pad it themselves.
        /// </summary>
        public static string DecimalToBinary(long Decimal)
        {
            string binString = string.Empty;
            while (Decimal > 0)
            {
                binString += (Decimal % 2).ToString();
                Decimal /= 2;
            }

            if (string.IsNullOrEmpty(binString))
                return "0";

            char[] strArray = binString.ToCharArray();
            System.Array.Reverse(strArray);
            return new string(strArray);
        }

        /// <summary>
        /// Only values in the short range parse; negatives are mapped to their two's-complement
        /// word (-1 gives 65535, -32768 gives 32768), while a value such as 40000 fails the short
        /// parse and returns null. A null argument makes ToString throw.
        /// </summary>
        private static ushort? ConvertValueToUshortSigned(object c)
        {
            // Signed
            {
                short sh;
                if (short.TryParse(c.ToString(), out sh))
                {
                    ushort us = 0;
                    if (sh < 0)
                        us = (ushort)(65535 + sh + 1);
                    else if (!ushort.TryParse(c.ToString(), out us))
                        return null;

                    return us;
                }
            }
            return null;
        }

        /// <summary>
        /// Joins two 16-digit words into four bytes, high word first, and reinterprets them with
        /// BitConverter, which reads in host order, so on a little-endian host the four bytes come
        /// out reversed. The result is formatted back as 32 binary digits. The third argument picks
        /// the int or float reading, and any other value reads the bytes as a uint.
        /// </summary>
        private static string ConvertWordsToBinary(object c, object o, object t)
        {
            string tmp1 = (string)BinaryToHex((string)c);
            string tmp2 = (string)BinaryToHex((string)o);

            string total = tmp1 + tmp2;
            byte[] utt = HexaToByteArray(total);
            string diu;

            if ((string)t == "int")
                diu = System.Convert.ToString(BitConverter.ToInt32(utt, 0), 2);
            else if ((string)t == "float")
                diu = FloatToBinary(BitConverter.ToSingle(utt, 0));
            else
                diu = System.Convert.ToString((long)BitConverter.ToUInt32(utt, 0), 2);

            // Positive results lose their leading zeros when formatted, and the callers cut the
            // string at digits 16 and 32, so it is padded back to 32 digits.
            while (diu.Length < 32)
                diu = "0" + diu;

            return diu;
        }

        /// <summary>
        /// Both strings need at least 16 characters; in each one the first eight and next eight
        /// characters trade places, and anything past the sixteenth is dropped.
        /// </summary>
        private static void SwapBytes(ref string c, ref string o)
        {
            var hexDums = new string[2];
            hexDums[0] = c.Substring(0, 8);
            hexDums[1] = c.Substring(8, 8);

            c = hexDums[1] + hexDums[0];

            hexDums = new string[2];
            hexDums[0] = o.Substring(0, 8);
            hexDums[1] = o.Substring(8, 8);
            o = hexDums[1] + hexDums[0];
        }



        /// <summary>
        /// Converts binary string to ushort
        /// </summary>
        /// <param name="bin">Binary value</param>
        /// <returns>Ushort value</returns>
        public static ushort BinaryToUshort(string bin)
        {
            // More than 16 digits, or any character other than 0 or 1, makes Convert throw.
            return System.Convert.ToUInt16(bin, 2);
        }

        /// <summary>
        /// Converts binary string to short
        /// </summary>
        /// <param name="bin">Binary value</param>
        /// <returns>Short value</returns>
        public static short BinaryToShort(string bin)
        {
            // A 16-digit string starting with 1 is read as a negative two's-complement value.
            return System.Convert.ToInt16(bin, 2);
        }

        /// <summary>
        /// Converts binary string to int
        /// </summary>
        /// <param name="bin">Binary value</param>
        /// <returns>Int value</returns>
        public static int BinaryToInt(string bin)
        {
            return System.Convert.ToInt32(bin, 2);
        }

        /// <summary>
        /// Converts binary string to decimal
        /// </summary>
        /// <param name="bin">Binary value</param>
        /// <returns>Int value</returns>
        public static int BinaryToDecimal(string bin)
        {
            // The text is parsed as a 64-bit number and narrowed to int, which is exact for the 8-
            // and 16-digit strings used in this class.
            return (int)System.Convert.ToInt64(bin, 2);
        }

        /// <summary>
        /// Converts array of objects to unsigned short
        /// </summary>
        /// <param name="fullValue">Full value</param>
        /// <param name="values">Values to convert</param>
        /// <param name="bit">Bit position</param>
        /// <returns>Unsigned short</returns>
        public static ushort ConvertValuesToUShortBit(List<object> values, ushort fullValue, int bit)
        {
            // Starts from fullValue and writes each value to the next bit up from bit: fullValue 0
            // with values "1" and "true" at bit 2 gives 12. A null element makes ToString throw,
            // and there is no catch here.
            ushort retValue = fullValue;
            for (int i = 0; i < values.Count; i++)
            {
                retValue = ConvertValueToUShortBit(retValue, values[i].ToString(), bit);
                bit++;
            }
            return retValue;
        }

        /// <summary>
        /// Sets value bit to unsigned short
        /// </summary>
        /// <param name="fullValue">Value to use</param>
        /// <param name="value">New value</param>
        /// <param name="bit">Bit</param>
        /// <returns>New unsgined short value</returns>
        private static ushort ConvertValueToUShortBit(ushort fullValue, object value, int bit)
        {
            bool bVal;
            // "1" and "0" are read directly; any other text goes to bool.TryParse, and unparseable
            // text gives false, which clears the bit.
            if ((string)value == "1")
                bVal = true;
            else if ((string)value == "0")
                bVal = false;
            else bool.TryParse((string)value, out bVal);

            // Leading zeros are added until bit number 'bit' has a digit to replace.
            string bin = DecimalToBinary(fullValue);
            string str = "";

            while (bin.Length - 1 < bit)
                bin = "0" + bin;

            // Walks from the rightmost digit; position i holds bit number bin.Length - i, and only
            // the target position takes the new digit. Example: 5 ("101") with bit 1 set true
            // gives "111" = 7, and bit 0 set false gives 4.
            for (int i = bin.Length; i > 0; i--)
            {
                if (i == bin.Length - bit)
                {
                    int iVal = bVal == true ? 1 : 0;
                    str = iVal.ToString() + str;
                }
                else
                    str = bin[i - 1] + str;
            }

            return (ushort)BinaryToDecimal(str);
        }
    }
}
