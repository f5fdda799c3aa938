/*
 * Converts serial-port settings written as text into System.IO.Ports values, and converts between
 * arrays of 16-bit words and typed values: single bits, signed and unsigned words, 32-bit
 * integers, floats and ASCII text. ConvertArrayToListObject decodes words into values.
 * ConvertValuesToUshortArray and ConvertValuesToUShortBit encode values back into words. Both
 * directions handle 32-bit values by rendering the words as binary and hex strings. They can swap
 * the two bytes inside each word when the byteSwap text contains "swap", and can reverse all four
 * bytes depending on whether that text names "big-endian" or "little-endian". Most steps go
 * through the string helpers at the end of the class (DecimalToBinary, BinaryToHex,
 * HexaToByteArray).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DorvaRex
{
    /// <summary>
    /// Has no fields and every member is static, so the methods share no state and can be called in
    /// any order.
    /// </summary>
    public class Converters
    {
        #region PARITY - STOPBITS

        /// <summary>
        /// Matching ignores letter case through ToLower. Null or empty text gives None, while any
        /// unrecognised non-empty text, such as a misspelled value, gives Even rather than failing.
        /// </summary>
        public static System.IO.Ports.Parity ConvertStringToParity(string sParity)
        {
            if (!string.IsNullOrEmpty(sParity))
            {
                string sParity2 = sParity.ToLower();
                if (sParity2 == "odd")
                {
                    return System.IO.Ports.Parity.Odd;
                }
                else if (sParity2 == "even")
                {
                    return System.IO.Ports.Parity.Even;
                }
                else if (sParity2 == "mark")
                {
                    return System.IO.Ports.Parity.Mark;
                }
                else if (sParity2 == "none")
                {
                    return System.IO.Ports.Parity.None;
                }
                else if (sParity2 == "space")
                {
                    return System.IO.Ports.Parity.Space;
                }
                else
                {
                    return System.IO.Ports.Parity.Even;
                }
            }
            return System.IO.Ports.Parity.None;
        }

        /// <summary>
        /// Accepts "1", "1.5", "2" and "none" in any letter case. Null, empty and every other text
        /// fall back to One.
        /// </summary>
        public static System.IO.Ports.StopBits ConvertStringToStopBits(string sStopBits)
        {
            if (!string.IsNullOrEmpty(sStopBits))
            {
                string sStopBits2 = sStopBits.ToLower();
                if (sStopBits2 == "1")
                {
                    return System.IO.Ports.StopBits.One;
                }
                else if (sStopBits2 == "1.5")
                {
                    return System.IO.Ports.StopBits.OnePointFive;
                }
                else if (sStopBits2 == "2")
                {
                    return System.IO.Ports.StopBits.Two;
                }
                else if (sStopBits2 == "none")
                {
                    return System.IO.Ports.StopBits.None;
                }
                else
                {
                    return System.IO.Ports.StopBits.One;
                }
            }
            return System.IO.Ports.StopBits.One;
        }

        /// <summary>
        /// Only the text "enable", in any letter case, yields true. "disable", unknown text, null
        /// and empty all yield false.
        /// </summary>
        public static bool ConvertStringToRtsEnable(string sRtsEnable)
        {
            if (!string.IsNullOrEmpty(sRtsEnable))
            {
                string sRtsEnable2 = sRtsEnable.ToLower();
                if (sRtsEnable2 == "enable")
                {
                    return true;
                }
                else if (sRtsEnable2 == "disable") 
                {
                    return false;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        #endregion

        #region CONVERT VALUES TO...

        /// <summary>
        /// The text "1" becomes true and "0" becomes false. Anything else goes through
        /// bool.TryParse, which leaves false when parsing fails, so "yes" becomes false. A null
        /// list gives an empty array.
        /// </summary>
        public static bool[] ConvertValuesToBoolArray(List<Object> values)
        {
            try
            {
                if (values == null)
                    return new bool[0];

                bool[] value = new bool[values.Count];

                int i = 0;
                foreach (var item in values) 
                {
                    bool result;
                    if (item.ToString().ToUpper() == "1")
                        result = true;
                    else if (item.ToString().ToUpper() == "0")
                        result = false;
                    else
                        bool.TryParse(item.ToString(), out result);

                    value[i] = result;

                    i++;
                }
                return value;
            }
            catch (Exception) { }
            // Any exception in the loop, such as a null item whose ToString throws, discards the
            // partial result and returns an empty array rather than a shorter one.
            return new bool[0];
        }

        /// <summary>
        /// Boxes each bool into a new list in the same order. The array isn't null-checked, so a
        /// null array throws.
        /// </summary>
        public static List<object> ConvertArrayToListObject(bool[] array)
        {
            List<object> values = new List<object>();

            foreach (var item in array) 
                values.Add(item);

            return values;
        }

        /// <summary>
        /// Decodes words by type, which is lowercased on each pass, so a null type throws. Two-word
        /// types read array[i] and array[++i], so the loop advances two words per value and the
        /// array must hold an even count of words or indexing throws. Characters from "string"
        /// words accumulate in one string, which is appended as the last element after the loop.
        /// </summary>
        public static List<object> ConvertArrayToListObject(ushort[] array, int lenght, int bit, string type, string byteSwap)
        {
            List<object> values = new List<object>();

            string string_value = string.Empty;

            for (int i = 0; i < array.Length; i++)
            {
                switch (type.ToLower())
                {
                    case "bit":
                        {
                            // A negative start bit makes the whole call return null, even if
                            // earlier words already produced values.
                            if (bit < 0)
                                return null;

                            // DecimalToBinary output is unpadded and most significant digit first,
                            // so bit n (0 = least significant) sits at index Length - n - 1, and
                            // positions above the top set bit read as 0.
                            string binary_value = DecimalToBinary(array[i]);

                            for (int j = 0; j < lenght; j++)
                            {
                                // For word 5 ("101"), bit 0 and lenght 4: bits 0 to 2 add the
                                // strings "1", "0", "1"; bit 3 is out of range and adds the int 0.
                                // The list can therefore mix string and int entries.
                                if (binary_value.Length > (bit - 1) && (binary_value.Length - bit - 1) >= 0)
                                    values.Add(binary_value[binary_value.Length - bit - 1].ToString());
                                else
                                    values.Add(0);
                                // bit is the parameter itself and isn't reset per word, so a
                                // second word continues from bit + lenght instead of restarting.
                                bit++;
                            }
                            break;
                        }
                    case "word":
                    // "word" and any unlisted type add the raw ushort. Placing default here
                    // doesn't change how the later case labels match.
                    default: { values.Add(array[i]); break; }
                    case "word signed":
                        {
                            ushort swUshort = array[i];
                            // Reinterprets the 16 bits as two's complement, so 65535 becomes -1
                            // and 32767 stays 32767.
                            values.Add(ConvertUshortToShort(swUshort));
                            break;
                        }
                    case "dword signed":
                        {
                            // ++i consumes the next word as the second half. ConvertToInt decides
                            // how byteSwap orders the four bytes.
                            int dw = ConvertToInt(array[i], array[++i], byteSwap);
                            values.Add(dw);
                            break;
                        }
                    case "dword":
                    case "dword unsigned":
                        {
                            // Uses the same pairing as the signed case but reads it unsigned, so
                            // 0xFFFF, 0xFFFF gives 4294967295 rather than -1.
                            uint dw = ConvertToUint(array[i], array[++i], byteSwap);
                            values.Add(dw);
                            break;
                        }
                    case "string":
                        {
                            string binary = DecimalToBinary(array[i]);

                            // Splits the word into a high part and a low byte. When the binary
                            // text has 8 or fewer digits (a value below 256), the whole value
                            // becomes the high part and the low part is "0", so a lone byte still
                            // yields one character.
                            string binaryCharEnd = binary.Length > 8 ? binary.Substring(binary.Length - 8, 8) : "0";
                            string binaryCharStart = binary.Length > 8 ? binary.Substring(0, binary.Length - 8) : binary;

                            int decimalCharEnd = BinaryToDecimal(binaryCharEnd);
                            int decimalCharStart = BinaryToDecimal(binaryCharStart);

                            // Zero bytes are skipped, so zero padding words add nothing. For
                            // example, 0x4142 appends "AB" and 0x0043 appends "C".
                            string_value += ((decimalCharStart != 0) ? char.ConvertFromUtf32(decimalCharStart) : "") + ((decimalCharEnd != 0) ? char.ConvertFromUtf32(decimalCharEnd) : "");
                            break;
                        }
                    case "float":
                        {
                            // Pairs two words like the dword cases. ConvertToFloat decides the
                            // byte order.
                            float single_value = ConvertToFloat(array[i], array[++i], byteSwap);
                            values.Add(single_value);
                            break;
                        }
                }
            }

            // Only a non-empty accumulated string is appended, so "string" words that are all zero
            // return an empty list.
            if (!string.IsNullOrEmpty(string_value))
                values.Add(string_value);

            return values;
        }

        #endregion

        #region UTILITY CONVERSIONS

        /// <summary>
        /// Renders each word as 16 binary digits and optionally swaps the two bytes inside each
        /// word. It then returns 8 uppercase hex digits with the first word in front. Example:
        /// 0x1234, 0x5678 gives "12345678", or "34127856" when byteSwap contains "swap". That check
        /// is case-sensitive, unlike the endianness checks elsewhere.
        /// </summary>
        public static string GetHexaFromUshorts(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            string firstBinHalf = "";
            string secondBinHalf = "";

            firstBinHalf = System.Convert.ToString((int)valUshort1, 2);
            while (firstBinHalf.Length < 16)
            {
                firstBinHalf = "0" + firstBinHalf;
            }
            secondBinHalf = System.Convert.ToString((int)valUshort2, 2);
            while (secondBinHalf.Length < 16)
            {
                secondBinHalf = "0" + secondBinHalf;
            }
            if (byteSwap != null)
            {
                if (byteSwap.Contains("swap"))
                {
                    SwapBytes(ref firstBinHalf, ref secondBinHalf);
                }
            }

            string firstHex = BinaryToHex(firstBinHalf);
            string secondHex = BinaryToHex(secondBinHalf);
            return firstHex + secondHex;
        }

        /// <summary>
        /// Reads the 8-digit hex from GetHexaFromUshorts as a signed 32-bit value. Null or empty
        /// byteSwap, or text containing "big-endian", keeps the first word as the high half. Any
        /// other non-empty text reverses all four bytes first. Convert.ToInt32 in base 16 treats a
        /// leading 1 bit as negative, so "FFFFFFFF" gives -1.
        /// </summary>
        public static int ConvertToInt(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            int valInt;

            string bin;

            if (!string.IsNullOrEmpty(byteSwap))
            {
                if (byteSwap.ToLower().Contains("big-endian"))
                {
                    bin = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
                }
                else
                {
                    bin = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
                    // Example: words 0x1234, 0x5678 give bytes 12 34 56 78, which are reversed to
                    // "78563412", so the result is 0x78563412.
                    byte[] array = HexaToByteArray(bin);
                    Array.Reverse(array);
                    valInt = Convert.ToInt32(ByteArrayToString(array), 16);
                    return valInt;
                }
            }
            else
            {
                bin = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
            }
            valInt = Convert.ToInt32(bin, 16);
            return valInt;
        }

        /// <summary>
        /// Follows the same byte-ordering rules as ConvertToInt but parses unsigned, so every
        /// 32-bit pattern maps into 0 to 4294967295.
        /// </summary>
        public static uint ConvertToUint(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            string bin;
            uint valUInt;

            bin = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
            if (!string.IsNullOrEmpty(byteSwap))
            {
                if (!byteSwap.ToLower().Contains("big-endian"))
                {
                    byte[] array = HexaToByteArray(bin);
                    Array.Reverse(array);
                    valUInt = Convert.ToUInt32(ByteArrayToString(array), 16);
                    return valUInt;
                }
            }
            valUInt = Convert.ToUInt32(bin, 16);
            return valUInt;
        }

        /// <summary>
        /// The bytes arrive in hex order, and BitConverter.ToSingle reads them in host byte order.
        /// On a little-endian host, reversing them therefore makes the first word the high half.
        /// Null, empty and "big-endian" reverse; other text doesn't, which gives the fully
        /// byte-reversed reading. Example: 0x3F80, 0x0000 gives bytes 3F 80 00 00, reversed to 00
        /// 00 80 3F, which is 1.0.
        /// </summary>
        public static float ConvertToFloat(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            float valFloat = default(float);
            byte[] bytes = HexaToByteArray(GetHexaFromUshorts(valUshort1, valUshort2, byteSwap));

            if (string.IsNullOrEmpty(byteSwap))
            {
                Array.Reverse(bytes);
                valFloat = BitConverter.ToSingle(bytes, 0);
                return valFloat;
            }

            if (byteSwap.ToLower().Contains("big-endian"))
            {
                Array.Reverse(bytes);
            }
            valFloat = BitConverter.ToSingle(bytes, 0);
            return valFloat;
        }

        #endregion

        #region UINT16 - SHORT - INT SIGNED

        /// <summary>
        /// Values from 32768 up produce exactly 16 binary digits with a leading 1, which
        /// Convert.ToInt16 in base 2 reads as negative. Smaller values have fewer digits and stay
        /// positive.
        /// </summary>
        public static short ConvertUshortToShort(ushort val)
        {
            return BinaryToShort(DecimalToBinary(val));
        }

        /// <summary>
        /// Works the same way for 32 bits, so uint 4294967295 becomes -1.
        /// </summary>
        public static int ConvertUintToInt(uint val)
        {
            return BinaryToInt(DecimalToBinary(val));
        }

        #endregion

        #region UTILITY

        /// <summary>
        /// Encodes values as words for the given type, the reverse of ConvertArrayToListObject.
        /// Each item is converted in its own try block, so an item that fails to parse or throws is
        /// dropped silently and the result can hold fewer words than expected. "bit" returns null
        /// as soon as one item exists, while an empty list gives an empty array for every type.
        /// </summary>
        public static ushort[] ConvertValuesToUshortArray(List<Object> values, int length, string type, string byteSwap)
        {
            if (values == null || type == null)
                return new ushort[0];

            type = type.ToLower();

            if (type.Contains("dword") || type.Contains("float"))
                length *= 2;

            List<ushort> tmp = new List<ushort>();

            for (int i = 0; i < values.Count; i++)
            {
                try
                {
                    switch (type)
                    {
                        case "bit":
                            {
                                return null;
                            }
                        case "word signed":
                            {
                                ushort? value = ConvertShortToUshort(values[i]);
                                if (value != null)
                                    tmp.Add((ushort)value);
                                break;
                            }
                        case "word":
                        default:
                            {
                                ushort converted;
                                // Text that isn't a whole number in 0 to 65535, such as "-1" or
                                // "1.5", is skipped rather than clamped.
                                if (ushort.TryParse(values[i].ToString(), out converted))
                                {
                                    tmp.Add(converted);
                                }
                                break;
                            }
                        case "dword signed":
                            {
                                ushort[] value = ConvertIntToUshorts(values[i], byteSwap);
                                if (value != null)
                                {
                                    tmp.Add(value[0]);
                                    tmp.Add(value[1]);
                                }
                                break;
                            }
                        case "dword":
                        case "dword unsigned":
                            {
                                ushort[] value = ConvertUintToUshorts(values[i], byteSwap);
                                if (value != null)
                                {
                                    tmp.Add(value[0]);
                                    tmp.Add(value[1]);
                                }
                                break;
                            }
                        case "string":
                            {
                                // The cap of 2 * length characters (two per word) makes each
                                // string fill exactly length words, whether truncated or
                                // zero-padded.
                                ushort[] value = ConvertStringToUshorts(values[i].ToString(), 2 * length);
                                if (value != null)
                                {
                                    tmp.AddRange(value);
                                }
                                break;
                            }
                        case "float":
                            {
                                ushort[] value = ConvertFloatToUshorts(values[i], byteSwap);
                                if (value != null)
                                {
                                    tmp.Add(value[0]);
                                    tmp.Add(value[1]);
                                }
                                break;
                            }
                    }
                }
                catch (Exception) { }
            }

            return tmp.ToArray();
        }

        /// <summary>
        /// Accepts -32768 to 32767, and negatives map to their two's-complement pattern: -1 gives
        /// 65535 and -32768 gives 32768. Text outside the short range, such as 40000, returns null
        /// even though it fits a ushort.
        /// </summary>
        private static ushort? ConvertShortToUshort(object val)
        {
            short signed_value;
            if (short.TryParse(val.ToString(), out signed_value))
            {
                ushort converted = 0;
                if (signed_value < 0)
                    converted = (ushort)(65535 + signed_value + 1);
                else if (!ushort.TryParse(val.ToString(), out converted))
                    return null;
                return converted;
            }
            return null;
        }

        /// <summary>
        /// Splits an int into two words, with the first holding the high 16 bits.
        /// Convert.ToString(int, 2) already gives 32 digits for negatives, so the padding only
        /// matters for non-negative values. byteSwap is cast to string, so a non-string argument
        /// throws, is caught, and yields null.
        /// </summary>
        private static ushort[] ConvertIntToUshorts(object val, object byteSwap)
        {
            int int_value;
            string binary_value = "";
            ushort first_hex;
            ushort second_hex;
            ushort[] value;

            try
            {
                if (val != null)
                {
                    if (int.TryParse(val.ToString(), out int_value))
                    {
                        binary_value = Convert.ToString(int_value, 2);
                        while (binary_value.Length < 32)
                            binary_value = "0" + binary_value;

                        string first_binary_value = binary_value.Substring(0, 16);
                        string second_binary_value = binary_value.Substring(16, 16);

                        // "little-endian" reverses all four bytes through ConvertHalvesToBinary,
                        // then "swap" exchanges the bytes within each word; the two can combine.
                        // Example: 0x12345678 with "little-endian" becomes words 0x7856, 0x3412,
                        // which ConvertToInt with the same text reads back as 0x12345678.
                        if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                        {
                            binary_value = ConvertHalvesToBinary(first_binary_value, second_binary_value, "int");
                            first_binary_value = binary_value.Substring(0, 16);
                            second_binary_value = binary_value.Substring(16, 16);
                        }

                        if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                            SwapBytes(ref first_binary_value, ref second_binary_value);

                        first_hex = BinaryToUshort(first_binary_value);
                        second_hex = BinaryToUshort(second_binary_value);

                        value = new ushort[] { first_hex, second_hex };
                        return value;
                    }
                }
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Parses through long so that values above int.MaxValue are accepted, and returns null for
        /// negative input. Otherwise it follows ConvertIntToUshorts step for step, returning two
        /// words with the high half first.
        /// </summary>
        private static ushort[] ConvertUintToUshorts(object val, object byteSwap)
        {
            long lng;
            string binary;
            ushort first_hex;
            ushort second_hex;
            ushort[] value;

            try
            {
                if (val != null)
                {
                    if (long.TryParse(val.ToString(), out lng) && lng >= 0)
                    {
                        binary = Convert.ToString(lng, 2);
                        while (binary.Length < 32)
                            binary = "0" + binary;

                        string firstBinHalf = binary.Substring(0, 16);
                        string secondBinHalf = binary.Substring(16, 16);

                        if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                        {
                            binary = ConvertHalvesToBinary(firstBinHalf, secondBinHalf, "uint");
                            firstBinHalf = binary.Substring(0, 16);
                            secondBinHalf = binary.Substring(16, 16);
                        }

                        if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                            SwapBytes(ref firstBinHalf, ref secondBinHalf);

                        first_hex = BinaryToUshort(firstBinHalf);
                        second_hex = BinaryToUshort(secondBinHalf);

                        value = new ushort[] { first_hex, second_hex };
                        return value;
                    }
                }
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Packs ASCII text two characters per word, with the first character in the high byte. It
        /// truncates to length characters and zero-pads to length/2 + length%2 words. Example:
        /// "ABC" with length 6 gives 0x4142, 0x0043, 0x0000. A null val throws on Length and is
        /// caught, returning null.
        /// </summary>
        private static ushort[] ConvertStringToUshorts(object val, int length)
        {
            ushort[] value;
            List<ushort> list = new List<ushort>();

            try
            {
                if (((string)val).Length > length)
                    val = ((string)val).Substring(0, length);

                // Encoding.ASCII replaces characters outside ASCII with '?', so every character
                // becomes exactly one byte.
                byte[] ascii = Encoding.ASCII.GetBytes((string)val);
                int[] asciiInts = new int[ascii.Length];

                for (int i = 0; i < ascii.Length; i++)
                    int.TryParse(ascii[i].ToString(), out asciiInts[i]);

                string[] asciiBinary = new string[asciiInts.Length];

                for (int i = 0; i < asciiInts.Length; i++)
                {
                    asciiBinary[i] = DecimalToBinary(asciiInts[i]);
                    while (asciiBinary[i].Length < 8)
                        asciiBinary[i] = "0" + asciiBinary[i];
                }

                // Holds one entry per pair of bytes, rounding up so an odd last character gets its
                // own entry.
                string[] array = new string[asciiBinary.Length / 2 + asciiBinary.Length % 2];

                int j = 0;
                for (int i = 0; i < array.Length; j += 2, i++)
                    array[i] = (asciiBinary.Length > j ? asciiBinary[j] : "") + (asciiBinary.Length > j + 1 ? asciiBinary[j + 1] : "");

                for (int i = 0; i < array.Length; i++)
                {
                    while (array[i].Length < 8)
                        array[i] = "0" + array[i];
                    list.Add((System.UInt16)BinaryToDecimal(array[i]));
                }

                // Fills the remaining words with zeros, counting from the number already produced.
                for (int i = array.Length; i < (length / 2 + length % 2); i++)
                    list.Add(0);

                value = list.ToArray();
                return value;
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Parses a float with the current culture's number format and splits its IEEE 754 bits
        /// into two words, high half first. It handles little-endian and swap the same way as
        /// ConvertIntToUshorts. Example: 1.0 gives 0x3F80, 0x0000, and with "little-endian" on a
        /// little-endian host gives 0x0000, 0x803F.
        /// </summary>
        private static ushort[] ConvertFloatToUshorts(object val, object byteSwap)
        {
            float single_value;
            string binary_value;
            ushort firstHexSingle;
            ushort secondHexSingle;
            ushort[] value;

            try
            {
                if (val != null)
                {
                    if (float.TryParse(val.ToString(), out single_value))
                    {
                        binary_value = FloatToBinary(single_value);
                        while (binary_value.Length < 32)
                            binary_value = "0" + binary_value;

                        string firstBinHalf = binary_value.Substring(0, 16);
                        string secondBinHalf = binary_value.Substring(16, 16);

                        if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                        {
                            binary_value = ConvertHalvesToBinary(firstBinHalf, secondBinHalf, "float");
                            firstBinHalf = binary_value.Substring(0, 16);
                            secondBinHalf = binary_value.Substring(16, 16);
                        }

                        if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                            SwapBytes(ref firstBinHalf, ref secondBinHalf);

                        firstHexSingle = BinaryToUshort(firstBinHalf);
                        secondHexSingle = BinaryToUshort(secondBinHalf);

                        value = new ushort[] { firstHexSingle, secondHexSingle };
                        return value;
                    }
                }
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Tests each bit of the float's raw 32-bit pattern and writes bit num at index 31 - num,
        /// so the result is always 32 characters, most significant first. For 1.0 that is
        /// "00111111100000000000000000000000", which makes the callers' padding loops no-ops.
        /// </summary>
        private static string FloatToBinary(float a)
        {
            int length = 32;
            char[] array = new char[length];
            int value = BitConverter.ToInt32(BitConverter.GetBytes(a), 0);
            int num = 0;
            while (true)
            {
                if (num >= length)
                {
                    return new string(array);
                }

                int has_flag = value & (1 << num);
                if (has_flag != 0)
                {
                    array[length - num - 1] = 1.ToString()[0];
                }
                else
                {
                    array[length - num - 1] = 0.ToString()[0];
                }
                num++;
            }
        }

        /// <summary>
        /// Each argument must be a 16-digit binary string, or Substring throws. The two 8-digit
        /// halves are swapped within each string independently, so 0x1234 becomes 0x3412; the two
        /// words themselves stay in place.
        /// </summary>
        private static void SwapBytes(ref string firstHex, ref string secondHex)
        {
            string[] first = new string[2];

            first[0] = firstHex.Substring(0, 8);
            first[1] = firstHex.Substring(8, 8);

            firstHex = first[1] + first[0];

            string[] second = new string[2];

            second[0] = secondHex.Substring(0, 8);
            second[1] = secondHex.Substring(8, 8);

            secondHex = second[1] + second[0];
        }

        /// <summary>
        /// Joins the halves into four bytes in order and reads them with BitConverter in host byte
        /// order, so on a little-endian host the bytes come back reversed. "uint" goes through long
        /// so that Convert.ToString doesn't print the value as negative. Any type other than "int"
        /// or "uint" reads a float and takes its raw bits. The padding restores the leading zeros
        /// that Convert.ToString drops.
        /// </summary>
        private static string ConvertHalvesToBinary(object firstBin, object secondBin, object type)
        {
            string binary;
            byte[] bytes;
            string firsthalf = BinaryToHex((string)firstBin);
            string secondhalf = BinaryToHex((string)secondBin);
            bytes = HexaToByteArray(firsthalf + secondhalf);

            if ((string)type == "int")
            {
                binary = Convert.ToString(BitConverter.ToInt32(bytes, 0), 2);
            }
            else if ((string)type == "uint")
            {
                binary = Convert.ToString((long)BitConverter.ToUInt32(bytes, 0), 2);
            }
            else
            {
                binary = FloatToBinary(BitConverter.ToSingle(bytes, 0));
            }

            while (binary.Length < 32)
            {
                binary = "0" + binary;
            }

            return binary;
        }

        /// <summary>
        /// Writes consecutive bits into fullValue, starting at bit for the first value and one
        /// position higher for each later value; bits that aren't written keep their state. A null
        /// item throws, since nothing here catches it. Example: fullValue 0, bit 2, values "1" and
        /// "true" set bits 2 and 3, giving 12.
        /// </summary>
        public static ushort ConvertValuesToUShortBit(List<object> values, ushort fullValue, int bit)
        {
            ushort tmp = fullValue;

            for (int i = 0; i < values.Count; i++)
            {
                tmp = SetBit(tmp, values[i].ToString(), bit);
                bit++;
            }

            return tmp;
        }

        /// <summary>
        /// bitValue is cast to string. "1" and "0" map directly, other text goes through
        /// bool.TryParse, and "abc" clears the bit. The binary text is padded until index bit
        /// exists, then rebuilt right to left. Since position + fromRight always equals Length + 1,
        /// the match position == Length - bit hits fromRight = bit + 1, which is bit counted from
        /// the right (0 = least significant). Example: fullValue 5 ("101"), bit 1, "1" gives "111",
        /// which is 7.
        /// </summary>
        private static ushort SetBit(ushort fullValue, object bitValue, int bit)
        {
            bool state;
            if ((string)bitValue == "1")
                state = true;
            else if ((string)bitValue == "0")
                state = false;
            else
                bool.TryParse((string)bitValue, out state);

            string binary = DecimalToBinary(fullValue);
            string result = "";

            while (binary.Length - 1 < bit)
                binary = "0" + binary;

            int fromRight = 1;
            for (int position = binary.Length; position > 0; position--, fromRight++)
            {
                if (position == binary.Length - bit)
                    result = (state ? 1 : 0).ToString() + result;
                else
                    result = binary[binary.Length - fromRight].ToString() + result;
            }

            return (ushort)BinaryToDecimal(result);
        }

        #endregion

        #region ALTRE CONVERSIONI

        public static ushort BinaryToUshort(string bin)
        {
            return Convert.ToUInt16(bin, 2);
        }

        /// <summary>
        /// A 16-digit input with a leading 1 comes back negative, so "1111111111111111" gives -1;
        /// BinaryToInt does the same at 32 digits.
        /// </summary>
        public static short BinaryToShort(string bin)
        {
            return Convert.ToInt16(bin, 2);
        }

        public static int BinaryToInt(string bin)
        {
            return Convert.ToInt32(bin, 2);
        }

        /// <summary>
        /// Parses as 64-bit and then narrows to int, so inputs up to 31 digits keep their value.
        /// </summary>
        public static int BinaryToDecimal(string bin)
        {
            return (int)Convert.ToInt64(bin, 2);
        }

        /// <summary>
        /// Pads on the left to a multiple of 8 digits and emits two uppercase hex digits per 8
        /// bits. "101" becomes "05", 16 digits become 4 hex characters, and empty input gives "".
        /// </summary>
        public static string BinaryToHex(string binary)
        {
            var stringBuilder = new StringBuilder(binary.Length / 8 + 1);

            if (binary.Length % 8 != 0)
            {
                binary = binary.PadLeft(((binary.Length / 8) + 1) * 8, '0');
            }

            int i = 0;
            while (i < binary.Length)
            {
                string eightBits = binary.Substring(i, 8);
                stringBuilder.AppendFormat("{0:X2}", Convert.ToByte(eightBits, 2));
                i = i + 8;
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Emits two lowercase hex digits per byte in array order. Convert.ToInt32 and
        /// Convert.ToUInt32 in base 16 accept lowercase, which ConvertToInt and ConvertToUint rely
        /// on.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);

            byte[] array = ba;
            int i = 0;
            byte b;
            while (i < array.Length)
            {
                b = array[i];
                hex.AppendFormat("{0:x2}", b);
                i++;
            }

            string result = hex.ToString();
            return result;
        }

        /// <summary>
        /// Reads characters in pairs from even offsets, so "3F80" gives {0x3F, 0x80}. An odd-length
        /// string throws on the final Substring.
        /// </summary>
        public static byte[] HexaToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                                 .Where(x => x % 2 == 0)
                                 .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                                 .ToArray();
        }

        /// <summary>
        /// Collects the remainders of repeated division by 2, least significant first, then
        /// reverses them. Zero or negative input returns "0". Example: 6 gives remainders "011",
        /// reversed to "110".
        /// </summary>
        public static string DecimalToBinary(long Decimal)
        {
            long BinaryHolder;
            string BinaryResult = "";

            while (Decimal > 0)
            {
                BinaryHolder = Decimal % 2;
                BinaryResult += BinaryHolder.ToString();
                Decimal /= 2;
            }

            char[] chararray = BinaryResult.ToCharArray();
            Array.Reverse(chararray);
            BinaryResult = new String(chararray);

            if (string.IsNullOrEmpty(BinaryResult))
                BinaryResult = "0";
            return BinaryResult;
        }

        #endregion
    }
}
