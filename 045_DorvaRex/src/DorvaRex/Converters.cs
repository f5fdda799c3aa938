/*
 * Translates text settings into serial-port parity, stop-bit and RTS values, and converts between
 * 16-bit register words and typed values in both directions. Reading goes through the ushort-array
 * overload of ConvertArrayToListObject, which picks a decoding per type string and hands pairs of
 * words to ConvertToInt, ConvertToUint or ConvertToFloat for two-word types. Writing goes through
 * ConvertValuesToUshortArray, whose private object overloads split each parsed value into two
 * words, while ConvertValuesToUShortBit patches single bits. Most steps pass numbers around as
 * binary or hex strings, built by DecimalToBinary, BinaryToHex and HexaToByteArray and read back
 * by the Binary-to-number parsers. The byteSwap text selects ordering: "swap" exchanges the two
 * bytes inside each word, and "little-endian" or "big-endian" controls whole-value byte reversal.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace DorvaRex
{
    /// <summary>
    /// All members are static and the class holds no fields, so calls need no setup and can be made
    /// in any order.
    /// </summary>
    public class Converters
    {
        /// <summary>
        /// Matching is case-insensitive after ToLower. Null, empty and any unrecognised text all
        /// fall back to Parity.None, so a typo never throws.
        /// </summary>
        public static Parity ConvertStringToParity(string sParity)
        {
            if (string.IsNullOrEmpty(sParity))
                return System.IO.Ports.Parity.None;

            var s = sParity.ToLower();

            switch (s)
            {
                case "even":
                    return System.IO.Ports.Parity.Even;
                case "mark":
                    return System.IO.Ports.Parity.Mark;
                case "odd":
                    return System.IO.Ports.Parity.Odd;
                case "space":
                    return System.IO.Ports.Parity.Space;
                case "none":
                default:
                    return System.IO.Ports.Parity.None;
            }

        }

        /// <summary>
        /// Accepts "none", "1.5" and "2". Null, empty, "1" and anything else give StopBits.One.
        /// Numbers must be written exactly as shown, so "1,5" or "2.0" become One.
        /// </summary>
        public static StopBits ConvertStringToStopBits(string sStopBits)
        {
            if (string.IsNullOrEmpty(sStopBits))
                return System.IO.Ports.StopBits.One;

            var s = sStopBits.ToLower();

            switch (s)
            {
                case "none":
                    return System.IO.Ports.StopBits.None;
                case "1.5":
                    return System.IO.Ports.StopBits.OnePointFive;
                case "2":
                    return System.IO.Ports.StopBits.Two;
                case "1":
                default:
                    return System.IO.Ports.StopBits.One;
            }

        }

        /// <summary>
        /// Only "enable", in any letter case, turns RTS on. Null, empty, "disable" and every other
        /// string give false.
        /// </summary>
        public static bool ConvertStringToRtsEnable(string sRtsEnable)
        {

            if (string.IsNullOrEmpty(sRtsEnable))
                return false;

            var value = sRtsEnable.ToLower();

            switch (value)
            {
                case "disable":
                    return false;
                case "enable":
                    return true;
                default:
                    return false;
            }

        }

        /// <summary>
        /// Each element is read through its ToString. "1" and "0" are checked first, then
        /// bool.TryParse handles "true" or "false" in any case, and anything else leaves false. A
        /// null element makes ToString throw, and the catch then returns an empty array instead of
        /// a partly filled one.
        /// </summary>
        public static bool[] ConvertValuesToBoolArray(List<object> values)
        {
            try
            {
                if (values == null) return new bool[0];

                var _values = new bool[values.Count];
                int i = 0;
                foreach (var v in values)
                {
                    bool val;
                    if (v.ToString().ToUpper() == "1")
                        val = true;
                    else if (v.ToString().ToUpper() == "0")
                        val = false;
                    else
                        bool.TryParse(v.ToString(), out val);
                    _values[i] = val;
                    i++;
                }
                return _values;
            }
            catch (Exception ex) { }
          
            return new bool[0];
        }

        /// <summary>
        /// Boxes each bool in order. A null array throws when enumerated.
        /// </summary>
        public static List<object> ConvertArrayToListObject(bool[] array)
        {
            List<object> values = new List<object>();
            foreach (var v in array)
                values.Add(v);
            return values;
        }

        /// <summary>
        /// Decodes a block of register words according to type, which is compared in lower case.
        /// The two-word types advance i inside the call arguments, so each of their results
        /// consumes two words. The string type accumulates characters across all words and appends
        /// them as a single entry at the end.
        /// </summary>
        public static List<object> ConvertArrayToListObject(ushort[] array, int lenght, int bit, string type, string byteSwap)
        {
            List<object> values = new List<object>();
            string strAscii = string.Empty;
            for (int i = 0; i < array.Length; i++)
            {
                switch (type.ToLower())
                {
                    case "bit":
                        // bit is the starting bit, counted from the least significant bit. A
                        // negative start yields null rather than a list.
                        if (bit < 0) return null;
                        var binary = DecimalToBinary(array[i]);
                        // Reads lenght bits from each word. DecimalToBinary has no leading zeros,
                        // so an index past its length means a zero bit and is added as the integer
                        // 0, while existing bits are added as the strings "0" or "1". Example:
                        // word 5 is "101"; with bit 0 and lenght 2 this adds "1" then "0". bit is
                        // not reset between words, so the next word continues at the following
                        // position.
                        for (int j = 0; j < lenght; j++)
                        {
                            if (binary.Length > bit - 1 && ((binary.Length - bit - 1) >= 0))
                                values.Add(binary[binary.Length - bit - 1].ToString());
                            else
                                values.Add(0);
                            bit++;
                        }
                        break;
                    case "word":
                    case "word unsigned":
                    // word, word unsigned and any unlisted type keep the raw ushort.
                    default:
                        values.Add(array[i]);
                        break;
                    case "word signed":
                        var signed = array[i];
                        values.Add(ConvertUshortToShort(signed));
                        break;
                    case "dword signed":
                        // C# evaluates arguments left to right, so array[i] is the first word and
                        // array[i += 1] the second, and the loop's own i++ then moves past both.
                        // An odd number of words makes this index run off the end and throw.
                        var value = ConvertToInt(array[i], array[i += 1], byteSwap);
                        values.Add(value);
                        break;
                    case "dword":
                    case "dword unsigned":
                        var u = ConvertToUint(array[i], array[i += 1], byteSwap);
                        values.Add(u);
                        break;
                    case "string":
                        // Splits the word into a high and a low byte by cutting its binary text
                        // eight digits from the right, high byte first, so 0x4142 gives 'A' then
                        // 'B'. A word below 256 has no high part, and its whole value is used as
                        // the single character. Zero bytes are skipped, so zero padding disappears
                        // from the text.
                        var bin = DecimalToBinary(array[i]);
                        var num1 = bin.Length > 8 ? bin.Substring(bin.Length - 8, 8) : "0";
                        var num2 = bin.Length > 8 ? bin.Substring(0, bin.Length - 8) : bin;
                        var val1 = BinaryToDecimal(num1);
                        var val2 = BinaryToDecimal(num2);
                        strAscii += (val2 != 0 ? char.ConvertFromUtf32(val2) : "") + (val1 != 0 ? char.ConvertFromUtf32(val1) : "");
                        break;
                    case "float":
                        var f = ConvertToFloat(array[i], array[i += 1], byteSwap);
                        values.Add(f);
                        break;
                }
            }
            // Characters from all words form one trailing entry, added only if at least one
            // non-zero byte was found.
            if (!string.IsNullOrEmpty(strAscii))
                values.Add(strAscii);
            return values;
        }
        /// <summary>
        /// Builds an eight-digit hex string from two words, with the first word giving the high
        /// half. Each word is padded to 16 binary digits so both always contribute four hex digits.
        /// If byteSwap contains lower-case "swap", the two bytes inside each word trade places
        /// first, while the word order stays. Example: 0x1234, 0x5678 gives "12345678", or
        /// "34127856" with swap.
        /// </summary>
        public static string GetHexaFromUshorts(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            string valBinaryNum1 = Convert.ToString(valUshort1, 2);
            string valBinaryNum2 = Convert.ToString(valUshort2, 2);

            if (valBinaryNum1.Length < 16)
                valBinaryNum1 = valBinaryNum1.PadLeft(16, '0');
            if (valBinaryNum2.Length < 16)
                valBinaryNum2 = valBinaryNum2.PadLeft(16, '0');

            if (!string.IsNullOrEmpty(byteSwap))
            {
                if (byteSwap.Contains("swap"))
                    SwapValueBinaryNums(ref valBinaryNum1, ref valBinaryNum2);
            }

            string word2 = BinaryToHex(valBinaryNum1);
            string word1 = BinaryToHex(valBinaryNum2);
            return word2 + word1;
        }

        /// <summary>
        /// Any non-empty byteSwap lacking "big-endian" (in any case) reverses all four bytes before
        /// parsing, so "12345678" is read as 0x78563412. Null, empty or big-endian parse the hex as
        /// is. Convert.ToInt32 with base 16 reads the top bit as the sign, so "FFFFFFFE" gives -2.
        /// </summary>
        public static int ConvertToInt(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            int result;
            string word1 = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
            if (!string.IsNullOrEmpty(byteSwap) && !byteSwap.ToLower().Contains("big-endian"))
            {
                var bytesVal = HexaToByteArray(word1);
                Array.Reverse(bytesVal);
                result = Convert.ToInt32(ByteArrayToString(bytesVal), 16);
            }
            else
                result = Convert.ToInt32(word1, 16);

            return result;
        }

        /// <summary>
        /// Uses the same byte ordering as ConvertToInt but parses unsigned, so "FFFFFFFE" gives
        /// 4294967294.
        /// </summary>
        public static uint ConvertToUint(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            uint result;
            string word1 = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
            if (!string.IsNullOrEmpty(byteSwap) && !byteSwap.ToLower().Contains("big-endian"))
            {
                var bytesVal = HexaToByteArray(word1);
                Array.Reverse(bytesVal);
                result = Convert.ToUInt32(ByteArrayToString(bytesVal), 16);
            }
            else
                result = Convert.ToUInt32(word1, 16);
            return result;
        }

        /// <summary>
        /// BitConverter.ToSingle reads bytes in the host's order, and the hex bytes come out with
        /// the first word high. With "big-endian" they are reversed, so on a little-endian host the
        /// first word supplies the float's high 16 bits. Otherwise, including null or empty
        /// byteSwap, the bytes are used as they are, and such a host reads them reversed.
        /// </summary>
        public static float ConvertToFloat(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            float result;
            byte[] bytesVal = HexaToByteArray(GetHexaFromUshorts(valUshort1, valUshort2, byteSwap));
            if (!string.IsNullOrEmpty(byteSwap) && byteSwap.ToLower().Contains("big-endian"))
            {
                Array.Reverse(bytesVal);
                result = BitConverter.ToSingle(bytesVal, 0);
            }
            else
                result = BitConverter.ToSingle(bytesVal, 0);
            return result;
        }

        /// <summary>
        /// Reinterprets the 16 bits as two's complement. Convert.ToInt16 with base 2 treats a full
        /// 16-digit string with a leading 1 as negative, so 65535 becomes -1 and 32768 becomes
        /// -32768, while values below 32768 pass through.
        /// </summary>
        public static short ConvertUshortToShort(ushort val)
        {
            var binary = DecimalToBinary(val);
            var result = BinaryToShort(binary);

            return result;
        }

        /// <summary>
        /// Applies the same reinterpretation over 32 bits, so 4294967295 becomes -1.
        /// </summary>
        public static int ConvertUintToInt(uint val)
        {
            var binary = DecimalToBinary(val);
            var result = BinaryToInt(binary);

            return result;
        }

        /// <summary>
        /// Encodes values into register words for writing. type is lower-cased and compared
        /// exactly; word, word unsigned and unknown types use ushort.TryParse. Each value is
        /// converted inside its own try block, so a value that fails to parse or throws is skipped
        /// and the array simply gets shorter. Type "bit" returns null as soon as there is a value,
        /// and an empty list returns an empty array.
        /// </summary>
        public static ushort[] ConvertValuesToUshortArray(List<object> values, int length, string type, string byteSwap)
        {
            if (values == null || type == null)
                return new ushort[0];

            type = type.ToLower();

            if (type.Contains("dword") || type.Contains("float"))
                length *= 2;

            List<ushort> ushorts = new List<ushort>();
            for (int i = 0; i < values.Count; i++)
            {
                try
                {
                    switch (type)
                    {
                        case "bit": return null;
                        case "word signed":
                            // Signed words are stored in two's complement, so "-1" becomes 65535.
                            // Text outside the short range comes back null and adds nothing.
                            var signed = ConvertValueToUshort(values[i]);
                            if (signed != null)
                                ushorts.Add(signed.Value);
                            break;
                        default:
                            if (ushort.TryParse(values[i].ToString(), out ushort var))
                                ushorts.Add(var);
                            break;
                        case "dword signed":
                            // values[i] is an object, so this resolves to the private object
                            // overload. It returns the high word first, or null when the text does
                            // not parse.
                            var valueInt = ConvertToInt(values[i], byteSwap);
                            if (valueInt == null) break;
                            ushorts.Add(valueInt[0]);
                            ushorts.Add(valueInt[1]);
                            break;
                        case "dword":
                        case "dword unsigned":
                            // Negative values and values above uint.MaxValue come back null and
                            // add nothing.
                            var valueUint = ConvertToUint(values[i], byteSwap);
                            if (valueUint == null) break;
                            ushorts.Add(valueUint[0]);
                            ushorts.Add(valueUint[1]);
                            break;
                        case "string":
                            // length counts registers, so 2 * length is the character budget.
                            // ConvertToString truncates longer text and pads with zero words up to
                            // length words.
                            var array = ConvertToString(values[i].ToString(), 2 * length);
                            if (array == null) break;
                            ushorts.AddRange(array);
                            break;
                        case "float":
                            var floatVal = ConvertToFloat(values[i], byteSwap);
                            if (floatVal != null)
                            {
                                ushorts.Add(floatVal[0]);
                                ushorts.Add(floatVal[1]);
                            }
                            break;
                    }
                }
                catch (Exception ex) { }
            }
            return ushorts.ToArray();
        }
        /// <summary>
        /// Splits an int into two words, high 16 bits first. Convert.ToString(int, 2) gives the
        /// 32-bit two's complement form for negatives, so -2 becomes 0xFFFF, 0xFFFE.
        /// "little-endian" reverses all four bytes through BinaryToHex on a little-endian host, and
        /// "swap" then exchanges the bytes inside each word; both may apply. A byteSwap that is not
        /// a string fails the cast and, like any other exception, gives null.
        /// </summary>
        static ushort[] ConvertToInt(object value, object byteSwap)
        {
            try
            {
                int result;
                string bin;
                ushort num1 = new ushort();
                ushort num2 = new ushort();
                if (value != null)
                {

                    if (int.TryParse(value.ToString(), out result))
                    {
                        bin = Convert.ToString(result, 2);
                        string word1 = string.Empty;
                        string word2 = string.Empty;

                        if (bin.Length < 32)
                            bin = bin.PadLeft(32, '0');

                        word1 = bin.Substring(0, 16);
                        word2 = bin.Substring(16, 16);
                        if (byteSwap != null)
                        {
                            if (((string)byteSwap).ToLower().Contains("little-endian"))
                            {
                                bin = BinaryToHex(word1, word2, "int");
                                word1 = bin.Substring(0, 16);
                                word2 = bin.Substring(16, 16);
                            }
                            if (((string)byteSwap).Contains("swap"))
                                SwapValueBinaryNums(ref word1, ref word2);
                        }
                        num1 = BinaryToUshort(word1);
                        num2 = BinaryToUshort(word2);
                    }
                    else return null;
                }
                else return null;

                return new ushort[] { num1, num2 };
            }
            catch (Exception ex) { }
            return null;
        }

        /// <summary>
        /// Works like the int overload but parses into a long, so the whole 0 to uint.MaxValue
        /// range fits before the range check.
        /// </summary>
        static ushort[] ConvertToUint(object value, object byteSwap)
        {
            try
            {
                long val;
                string bin;
                ushort num1 = new ushort();
                ushort num2 = new ushort();
                if (value != null)
                {
                    if (long.TryParse(value.ToString(), out val))
                    {

                        // Negatives and values past 32 bits are rejected because the value is written as unsigned.
                        if (val < 0 || val > uint.MaxValue)
                            return null;

                        bin = Convert.ToString(val, 2);
                        string word1 = string.Empty;
                        string word2 = string.Empty;

                        if (bin.Length < 32)
                            bin = bin.PadLeft(32, '0');


                        word1 = bin.Substring(0, 16);
                        word2 = bin.Substring(16, 16);

                        if (byteSwap != null)
                        {
                            if (((string)byteSwap).ToLower().Contains("little-endian"))
                            {
                                bin = BinaryToHex(word1, word2, "uint");
                                word1 = bin.Substring(0, 16);
                                word2 = bin.Substring(16, 16);
                            }
                            if (((string)byteSwap).Contains("swap"))
                                SwapValueBinaryNums(ref word1, ref word2);
                        }
                        // Each half has exactly 16 digits, so BinaryToDecimal's result always fits
                        // the ushort cast.
                        num1 = (ushort)BinaryToDecimal(word1);
                        num2 = (ushort)BinaryToDecimal(word2);
                    }
                    else
                        return null;
                }
                else return null;

                return new ushort[] { num1, num2 };
            }
            catch (Exception ex) { }
            return null;
        }

        /// <summary>
        /// Works like the int overload on the raw IEEE 754 bits from FloatToBinary, so 1.0 becomes
        /// 0x3F80, 0x0000 before any reordering. float.TryParse reads the text in the current
        /// culture's number format.
        /// </summary>
        static ushort[] ConvertToFloat(object value, object byteSwap)
        {
            try
            {
                float val;
                string bin;
                ushort num1 = new ushort();
                ushort num2 = new ushort();

                if (value != null)
                {

                    if (float.TryParse(value.ToString(), out val))
                    {
                        bin = FloatToBinary(val);
                        string word1 = string.Empty;
                        string word2 = string.Empty;

                        if (bin.Length < 32)
                            bin = bin.PadLeft(32, '0');


                        word1 = bin.Substring(0, 16);
                        word2 = bin.Substring(16, 16);

                        if (byteSwap != null)
                        {
                            if (((string)byteSwap).ToLower().Contains("little-endian"))
                            {
                                bin = BinaryToHex(word1, word2, "float");
                                word1 = bin.Substring(0, 16);
                                word2 = bin.Substring(16, 16);
                            }
                            if (((string)byteSwap).Contains("swap"))
                                SwapValueBinaryNums(ref word1, ref word2);
                        }
                        num1 = BinaryToUshort(word1);
                        num2 = BinaryToUshort(word2);
                    }
                    else return null;
                }
                else return null;

                return new ushort[] { num1, num2 };
            }
            catch (Exception ex) { }
            return null;
        }

        /// <summary>
        /// Returns the 32 raw bits of the float, most significant first and always 32 digits.
        /// GetBytes and ToInt32 use the same host order, so the int holds the exact bit pattern,
        /// and each bit i is written at index 31 - i. Example: 1.0f is 0x3F800000, giving
        /// "0011111110000000" followed by sixteen zeros.
        /// </summary>
        static string FloatToBinary(float val)
        {
            int expo = 32;
            char[] c = new char[expo];
            int bit;
            int buff = BitConverter.ToInt32(BitConverter.GetBytes(val), 0);
            for (int i = 0; i < expo; i++)
            {
                int x = 1 << i;
                bit = buff & (x);
                if (bit != 0)
                {
                    c[expo - i - 1] = '1';
                }
                else
                {
                    c[expo - i - 1] = '0';
                }
            }
            return new string(c);
        }

        /// <summary>
        /// Exchanges the two 8-digit halves inside each string, so each word's bytes trade places
        /// while the words keep their order. Both strings need at least 16 digits. Example: 0x1234
        /// becomes 0x3412.
        /// </summary>
        static void SwapValueBinaryNums(ref string valBinaryNum1, ref string valBinaryNum2)
        {
            var one = valBinaryNum1.Substring(0, 8);
            var two = valBinaryNum1.Substring(8, 8);
            string[] numBin0 = new string[2] { one, two };
            one = valBinaryNum2.Substring(0, 8);
            two = valBinaryNum2.Substring(8, 8);
            string[] numBin1 = new string[2] { one, two };

            valBinaryNum1 = (numBin0[1] + numBin0[0]);
            valBinaryNum2 = (numBin1[1] + numBin1[0]);
        }

        /// <summary>
        /// Returns 32 binary digits, not hex. The two words are joined into four bytes, high first,
        /// read back through BitConverter in host order and written out again in binary, which on a
        /// little-endian host reverses the byte order: 0x1234, 0x5678 becomes the bits of
        /// 0x78563412. Types other than int, uint and float are read as unsigned. The result is
        /// padded to 32 digits because Convert.ToString drops leading zeros.
        /// </summary>
        static string BinaryToHex(object num1, object num2, object type)
        {
            byte[] hexByteArray = HexaToByteArray(BinaryToHex((string)num1) + BinaryToHex((string)num2));
            string hex;

            if ((string)type == "int")
                hex = Convert.ToString(BitConverter.ToInt32(hexByteArray, 0), 2);
            else if ((string)type == "uint")
                hex = Convert.ToString(BitConverter.ToUInt32(hexByteArray, 0), 2);
            else if ((string)type == "float")
                hex = FloatToBinary(BitConverter.ToSingle(hexByteArray, 0));
            else
                hex = Convert.ToString((long)BitConverter.ToUInt32(hexByteArray, 0), 2);


            if (hex.Length < 32)
                hex = hex.PadLeft(32, '0');

            return hex;
        }

        /// <summary>
        /// Packs text two characters per word, with the first character in the high byte. Text
        /// longer than length characters is cut, Encoding.ASCII turns non-ASCII characters into
        /// '?', and an odd final character fills a word on its own as its low byte. Zero words are
        /// then added until there are ceil(length / 2). Example: "ABC" with length 6 gives 0x4142,
        /// 0x0043, 0x0000. A null value throws on Length and returns null.
        /// </summary>
        static ushort[] ConvertToString(object value, int length)
        {
            try
            {
                if (((string)value).Length > length)
                    value = ((string)value).Substring(0, length);

                List<ushort> ushorts = new List<ushort>();
                value = System.Text.Encoding.ASCII.GetBytes((string)value);
                int[] values = new int[((byte[])value).Length];
                for (int i = 0; i < ((byte[])value).Length; i++)
                    if (int.TryParse(((byte[])value)[i].ToString(), out int val))
                        values[i] = val;

                string[] binValues = new string[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    binValues[i] = DecimalToBinary(values[i]);
                    if (binValues[i].Length < 8)
                        binValues[i] = binValues[i].PadLeft(8, '0');

                }
                string[] str16 = new string[(binValues.Length / 2) + (binValues.Length % 2)];
                for (int i = 0; i < binValues.Length; i += 2)
                {
                    str16[i / 2] = ((binValues.Length > i ? binValues[i] : "") + (binValues.Length > i + 1 ? binValues[i + 1] : ""));
                }

                for (int i = 0; i < str16.Length; i++)
                {
                    if (str16[i].Length < 8)
                        str16[i] = str16[i].PadLeft(8, '0');
                    ushorts.Add((ushort)BinaryToDecimal(str16[i]));
                }

                while (ushorts.Count < (length / 2) + (length % 2))
                    ushorts.Add((ushort)0);

                return ushorts.ToArray();
            }
            catch (Exception ex) { }
            return null;
        }

        /// <summary>
        /// short.TryParse limits input to -32768 through 32767. Negatives map to their two's
        /// complement word, 65535 + signed + 1, so -1 gives 65535 and -32768 gives 32768.
        /// Non-negative text passes the second parse unchanged. Anything outside the short range,
        /// such as 40000, gives null, and a null value throws.
        /// </summary>
        static ushort? ConvertValueToUshort(object value)
        {
            short signed;
            if (short.TryParse(value.ToString(), out signed))
            {
                ushort result = 0;
                if (signed < 0)
                    result = (ushort)(65535 + signed + 1);
                else if (!ushort.TryParse(value.ToString(), out result))
                    return null;
                return result;
            }
            return null;
        }

        /// <summary>
        /// Sets one bit, counted from the least significant, to the parsed state: "1", "0", or
        /// true/false, with other text clearing the bit. The binary text is left-padded so the bit
        /// exists, and the loop copies every digit except index Length - bit - 1, which it
        /// replaces. Example: 5 ("101") with bit 1 gives 7, and bit 4 pads to "00101" and gives 21.
        /// </summary>
        static ushort SetBit(ushort fullValue, object value, int bit)
        {
            bool state;
            if ((string)value == "1")
                state = true;
            else if ((string)value == "0")
                state = false;
            else
                bool.TryParse((string)value, out state);

            string binary = DecimalToBinary(fullValue);
            while (binary.Length - 1 < bit)
                binary = "0" + binary;

            string result = "";
            for (int position = binary.Length; position > 0; position--)
            {
                if (position == binary.Length - bit)
                    result = (state ? 1 : 0).ToString() + result;
                else
                    result = binary[position - 1] + result;
            }
            return (ushort)BinaryToDecimal(result);
        }

        /// <summary>
        /// Applies the values to consecutive bits starting at bit. Each call builds on the previous
        /// result, so the other bits of fullValue are kept. Example: fullValue 0, bit 2 and values
        /// "1", "1" give 12.
        /// </summary>
        public static ushort ConvertValuesToUShortBit(List<object> values, ushort fullValue, int bit)
        {
            ushort value = fullValue;
            for (int i = 0; i < values.Count; i++)
            {
                value = SetBit(value, values[i].ToString(), bit);
                bit++;
            }
            return value;
        }

        /// <summary>
        /// This is a base-2 parse; more than 16 digits or any non-binary character throws.
        /// </summary>
        public static ushort BinaryToUshort(string bin)
        {
            var result = Convert.ToUInt16(bin, 2);
            return result;
        }

        /// <summary>
        /// A 16-digit string starting with 1 parses as negative, which ConvertUshortToShort relies
        /// on.
        /// </summary>
        public static short BinaryToShort(string bin)
        {
            var result = Convert.ToInt16(bin, 2);
            return result;
        }

        public static int BinaryToInt(string bin)
        {
            var result = Convert.ToInt32(bin, 2);
            return result;
        }

        /// <summary>
        /// Parsing as a long accepts up to 64 digits, unlike BinaryToInt, before the value is
        /// narrowed to int.
        /// </summary>
        public static int BinaryToDecimal(string bin)
        {
            var result = (int)Convert.ToInt64(bin, 2);
            return result;
        }

        /// <summary>
        /// Left-pads to whole bytes, then emits two upper-case hex digits per 8 bits, so "101"
        /// gives "05" and 16 digits give four. An empty string gives an empty result, because the
        /// first offset check ends the loop before it runs.
        /// </summary>
        public static string BinaryToHex(string binary)
        {
            if (binary.Length % 8 != 0)
            {
                binary = binary.PadLeft(((binary.Length / 8) + 1) * 8, '0');
            }

            int offset = 0;
            string bytePart = "";

            bool final = false;
            if (offset >= binary.Length)
                final = true;
            else
                bytePart = binary.Substring(offset, 8);
            System.Text.StringBuilder sb = new System.Text.StringBuilder(binary.Length / 8 + 1);

            while (final == false)
            {
                sb.AppendFormat("{0:X2}", Convert.ToByte(bytePart, 2));
                offset += 8;
                if (offset >= binary.Length)
                {
                    bytePart = "";
                    final = true;
                }
                else
                    bytePart = binary.Substring(offset, 8);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes lower-case hex, two digits per byte. The base-16 parsers in ConvertToInt and
        /// ConvertToUint accept either case.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            var array = ba;
            foreach (byte b in array)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        /// <summary>
        /// Reads each pair of hex digits, starting at even positions, as one byte. The text needs
        /// an even length, since a lone final digit makes Substring throw.
        /// </summary>
        public static byte[] HexaToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                     .Where(x => x % 2 == 0)
                     .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                     .ToArray();
        }

        /// <summary>
        /// Builds the binary text by repeated division by 2, collecting digits least significant
        /// first and then reversing them. Example: 6 collects "011" and returns "110". The result
        /// has no leading zeros, and zero or a negative input gives "0".
        /// </summary>
        public static string DecimalToBinary(long Decimal)
        {
            long num;
            string str = "";
            while (Decimal > 0L)
            {
                num = Decimal % 2L;
                Decimal /= 2L;
                str += num.ToString();
            }
            if (!string.IsNullOrEmpty(str))
            {
                char[] c = str.ToCharArray();
                Array.Reverse(c);
                str = new string(c);
                return str;
            }
            else
            {
                str = "0";
                return str;
            }
        }


    }
}
