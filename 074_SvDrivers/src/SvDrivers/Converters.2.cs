/*
 * Translates serial-port setting text into System.IO.Ports values, and converts between loosely
 * typed value lists and arrays of 16-bit words in both directions, with a type name choosing the
 * layout (bits, signed word, 32-bit signed or unsigned, float, or two ASCII characters per word).
 * Reading goes through ConvertArrayToListObject, which pairs words for the 32-bit types and
 * decodes them via GetHexaFromUshorts and the hex and byte helpers. Writing goes through
 * ConvertValuesToUshortArray and the private ConvertTo* helpers, which build binary-digit strings,
 * cut them into 16-digit halves and reorder them with ReverseByteOrder and SwapString. The
 * byteSwap text selects "big-endian" or "little-endian" byte order plus an optional "swap" of the
 * bytes inside each word. All methods are static and share no state, and many failures come back
 * as null, an empty array or a skipped element rather than an exception.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;

namespace SvDrivers
{
    public class Converters
    {
        /// <summary>
        /// Matches the parity name case-insensitively. Null or empty gives None, but any other
        /// unrecognized text gives Even, so a missing setting and a misspelled one end up with
        /// different parity.
        /// </summary>
        public static Parity ConvertStringToParity(string sParity)
        {
            if (string.IsNullOrEmpty(sParity))
            {
                return Parity.None;
            }

            switch (sParity.ToLower())
            {
                case "none":
                    return Parity.None;
                case "even":
                    return Parity.Even;
                case "odd":
                    return Parity.Odd;
                case "mark":
                    return Parity.Mark;
                case "space":
                    return Parity.Space;
                default:
                    return Parity.Even;
            }
        }

        /// <summary>
        /// Accepts "none", "1", "1.5" and "2" in any casing. Null, empty and any other text, such
        /// as "1.0", give One.
        /// </summary>
        public static StopBits ConvertStringToStopBits(string sStopBits)
        {
            if (string.IsNullOrEmpty(sStopBits))
            {
                return StopBits.One;
            }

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
                default:
                    return StopBits.One;
            }
        }

        /// <summary>
        /// Only "enable" in any casing returns true. Null, empty, "disable" and every other text
        /// return false.
        /// </summary>
        public static bool ConvertStringToRtsEnable(string sRtsEnable)
        {
            if (string.IsNullOrEmpty(sRtsEnable))
            {
                return false;
            }

            switch (sRtsEnable.ToLower())
            {
                case "enable":
                    return true;
                case "disable":
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Convert List<object> to bool array
        /// </summary>
        public static bool[] ConvertValuesToBoolArray(List<object> values)
        {
            // Any exception in the loop discards the partly filled array and falls through to the
            // empty array at the end. A null element whose ToString throws is one example, so
            // callers cannot tell a bad element from an empty input.
            try
            {
                if (values == null)
                {
                    return new bool[0];
                }

                bool[] array = new bool[values.Count];
                int index = 0;

                foreach (var value in values)
                {
                    bool flag;

                    // The numeric forms "1" and "0" are checked before the bool parse, because
                    // bool.TryParse accepts only "true" or "false" in any casing.
                    if (value.ToString().ToUpper() == "1")
                    {
                        flag = true;
                    }
                    else if (value.ToString().ToUpper() == "0")
                    {
                        flag = false;
                    }
                    else
                    {
                        // A failed parse leaves flag false, so text such as "yes" or "2" becomes
                        // false rather than raising an error.
                        bool.TryParse(value.ToString(), out flag);
                    }
                        
                    array[index] = flag;
                    index++;
                }
                return array;
            }
            catch (Exception)
            {
            }
            return new bool[0];
        }

        /// <summary>
        /// Convert array to List<object>
        /// </summary>
        public static List<object> ConvertArrayToListObject(bool[] array)
        {
            // Each bool is boxed into the list in the same order. A null array throws, because
            // nothing checks it before the loop.
            List<object> list = new List<object>();
            foreach (bool item in array)
            {
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Convert array ushort to List<object>    
        /// </summary>
        public static List<object> ConvertArrayToListObject(ushort[] array, int lenght, int bit, string type, string byteSwap)
        {
            List<object> list = new List<object>();
            // s collects the characters of every "string" word across the whole loop. It is added
            // as one final list element after all the others, and only when it is non-empty.
            string s = string.Empty;
            for (int i = 0; i < array.Length; i++)
            {
                // type is lowered for each word, so a null type throws on the first iteration. An
                // empty array returns an empty list without ever reading type.
                switch (type.ToLower())
                {
                    case "bit":
                        // bit is a zero-based position counted from the least significant end. For
                        // a word of 5, text is "101": bit 0 reads text[2] = '1', bit 1 reads
                        // text[1] = '0' and bit 2 reads text[0] = '1'. Positions at or beyond the
                        // text length are high zero bits that DecimalToBinary does not write.
                        if (bit >= 0)
                        {
                            string text = DecimalToBinary(array[i]);
                            for (int j = 0; j < lenght; j++)
                            {
                                // Together the two tests come down to text.Length > bit. Bits that
                                // are found are added as one-character strings "0" or "1", and
                                // missing high bits are added as the integer 0.
                                if (text.Length > bit - 1 && text.Length - bit - 1 >= 0)
                                {
                                    list.Add(text[text.Length - bit - 1].ToString()); 
                                }
                                else
                                {
                                    list.Add(0);
                                }
                                // bit advances once per extracted value and is never reset between
                                // words. With lenght 2 and bit 0, the first word yields bits 0 and
                                // 1 and the second word yields bits 2 and 3.
                                bit++;
                            }
                        }
                        else
                        {
                            // A negative starting bit ends the whole conversion with null, even
                            // when earlier words were already decoded.
                            return null;
                        }

                        break;

                    case "word signed":
                        {
                            ushort uint2 = array[i];
                            // Reinterprets the 16 bits as two's complement, so 65535 becomes -1
                            // and 32768 becomes -32768.
                            list.Add(ConvertUshortToShort(uint2));
                            break;
                        }
                    case "dword signed":
                        {
                            // The pre-increment takes the next word as the second half and skips
                            // it in the outer loop. A 32-bit type that starts at the last word
                            // indexes past the end and throws IndexOutOfRangeException, which is
                            // not caught here.
                            var dint = ConvertToInt(array[i], array[++i], byteSwap);
                            list.Add(dint);
                            break;
                        }
                    case "dword":
                    case "dword unsigned":
                        {
                            // Pairs words the same way as the signed case but returns a uint, so
                            // words 0xFFFF, 0xFFFF give 4294967295 instead of -1.
                            var dint = ConvertToUint(array[i], array[++i], byteSwap);
                            list.Add(dint);
                            break;
                        }
                    case "string":
                        {
                            // Splits the word into its high and low byte from its shortest binary
                            // text. For 0x4142 the binary has 15 digits: the last 8 give 0x42 'B'
                            // and the rest give 0x41 'A', so "AB" is appended. A word of 8 binary
                            // digits or fewer, such as 0x0041, is taken whole as the first
                            // character, and the second is treated as 0.
                            string binaryTwo = DecimalToBinary(array[i]);
                            string binary = binaryTwo.Length > 8 ? binaryTwo.Substring(binaryTwo.Length - 8, 8) : "0";
                            string binaryOne = binaryTwo.Length > 8 ? binaryTwo.Substring(0, binaryTwo.Length - 8) : binaryTwo;

                            int valueOne = BinaryToDecimal(binary);
                            int valueTwo = BinaryToDecimal(binaryOne);

                            // Zero bytes add nothing, so zero padding words and a lone trailing
                            // byte slot disappear instead of appearing as '\0' characters.
                            s += (valueTwo == 0 ? "" : char.ConvertFromUtf32(valueTwo)) + (valueOne == 0 ? "" : char.ConvertFromUtf32(valueOne));
                            break;
                        }
                    case "float":
                        {
                            // Takes two words like the dword cases, and the byte order is resolved
                            // inside ConvertToFloat.
                            var dfloat = ConvertToFloat(array[i], array[++i], byteSwap);
                            list.Add(dfloat);
                            break;
                        }
                    default:
                        // Any other type, including "word" and unknown names, keeps the raw ushort
                        // value.
                        list.Add(array[i]);
                        break;
                }
            }
            if (!string.IsNullOrEmpty(s))
            {
                list.Add(s);
            }
            return list;
        }

        /// <summary>
        /// Get hexa from ushorts
        /// </summary>
        public static string GetHexaFromUshorts(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            // Returns 8 hex digits for a word pair, first word first. For example, 0x1234 and
            // 0x5678 give "12345678", and with "swap" in byteSwap they give "34127856".
            string value2 = Convert.ToString(valUshort2, 2);

            string value1 = Convert.ToString(valUshort1, 2);
            // Convert.ToString drops leading zeros, so both strings are padded to 16 digits.
            // SwapString and the 4-digit output of BinaryToHex depend on that fixed width.
            while (value1.Length < 16)
            {
                value1 = "0" + value1;
            }

            while (value2.Length < 16)
            {
                value2 = "0" + value2;
            }

            // The "swap" test is case-sensitive, unlike the endian tests in the callers, which
            // lower-case byteSwap first.
            if (byteSwap != null && byteSwap.Contains("swap"))
            {
                SwapString(ref value1, ref value2);
            }

            string text3 = BinaryToHex(value1);
            string text2 = BinaryToHex(value2);
            return text3 + text2;
        }

        /// <summary>
        /// Convert ushort to int by byte swap
        /// </summary>
        public static int ConvertToInt(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            string hexa;
            int result;

            // For null, empty or "big-endian", the hex is parsed as written. Convert.ToInt32 with
            // base 16 reads 8 digits as two's complement, so "FFFFFFFF" gives -1.
            if (string.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
            {
                hexa = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
                result = Convert.ToInt32(hexa, 16);
            }
            else
            {
                // Any other byteSwap reverses all four bytes, so "12345678" becomes "78563412".
                // Combined with "swap", bytes are first swapped inside each word: 0x1234, 0x5678
                // give "34127856", which reversed becomes "56781234", in effect the two words
                // exchanged.
                hexa = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
                var byteR = HexaToByteArray(hexa);
                Array.Reverse(byteR);
                // ByteArrayToString produces lowercase hex, which Convert accepts for base 16.
                result = Convert.ToInt32(ByteArrayToString(byteR), 16);
            }

            return result;
        }

        /// <summary>
        /// Convert ushort to uint by byte swap
        /// </summary>
        public static uint ConvertToUint(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            string hexa;
            uint result;

            // Follows the same byte-order rules as ConvertToInt but parses unsigned, so "FFFFFFFF"
            // gives 4294967295.
            if (string.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
            {
                hexa = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
                result = Convert.ToUInt32(hexa, 16);
            }
            else
            {
                hexa = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
                var byteR = HexaToByteArray(hexa);
                Array.Reverse(byteR);
                result = Convert.ToUInt32(ByteArrayToString(byteR), 16);
            }

            return result;
        }

        /// <summary>
        /// Convert ushort to float by byte swap
        /// </summary>
        public static float ConvertToFloat(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            float result = default(float);
            // At this point the bytes are in written order, with the first word's high byte first.
            byte[] byteArray = HexaToByteArray(GetHexaFromUshorts(valUshort1, valUshort2, byteSwap));

            // BitConverter.ToSingle reads bytes in machine order, so the big-endian case reverses
            // them. On a little-endian machine, words 0x3F80, 0x0000 give bytes 3F 80 00 00, which
            // reversed are 00 00 80 3F and read as 1.0. Other byteSwap values are read in written
            // order.
            if (string.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
            {
                Array.Reverse(byteArray);
            }
            result = BitConverter.ToSingle(byteArray, 0);
            return result;
        }

        /// <summary>
        /// Convert ushorts variable to short variable
        /// </summary>
        public static short ConvertUshortToShort(ushort val)
        {
            // DecimalToBinary gives exactly 16 digits only when the top bit is set, and
            // Convert.ToInt16 reads a 16-digit binary as two's complement. So 65535 gives -1,
            // while values up to 32767 are unchanged.
            return BinaryToShort(DecimalToBinary(val));
        }

        /// <summary>
        /// Convert uint variable to int variable
        /// </summary>
        public static int ConvertUintToInt(uint val)
        {
            // Works like ConvertUshortToShort with 32 bits: 4294967295 becomes 32 ones and
            // therefore -1.
            return BinaryToInt(DecimalToBinary(val));
        }

        /// <summary>
        /// Convert List<object> to list ushort array
        /// </summary>
        public static ushort[] ConvertValuesToUshortArray(List<object> values, int length, string type, string byteSwap)
        {
            if (values == null || type == null)
            {
                return new ushort[0];
            }

            type = type.ToLower();
            if (type.Contains("dword") || type.Contains("float"))
            {
                length *= 2;
            }

            List<ushort> list = new List<ushort>();
            // Each element is converted inside its own try, so an element that fails to parse or
            // throws is dropped silently and later elements move forward. The result can be
            // shorter than the input.
            for (int i = 0; i < values.Count; i++)
            {
                try
                {
                    switch (type)
                    {
                        case "bit":
                            // Writing bits is not handled here. Any non-empty list with type "bit"
                            // returns null, while an empty list returns an empty array because the
                            // loop never runs.
                            return null;
                        case "word signed":
                            // Accepts -32768 to 32767, storing negatives as two's complement (-1
                            // becomes 65535). Text above 32767, such as "40000", fails the short
                            // parse and is skipped.
                            ushort? ushort1 = ConvertToUshort(values[i]);
                            if (!ushort1.HasValue)
                            {
                                break;
                            }
                            list.Add((ushort)ushort1);
                            break;
                        // C# uses default only when no other case matches, even though it appears
                        // in the middle of the switch. "word" and unknown types accept 0 to 65535,
                        // and anything out of range or non-numeric is skipped.
                        default:
                            {
                                ushort num;
                                if (!ushort.TryParse(values[i].ToString(), out num))
                                {
                                    break;
                                }
                                list.Add(num);
                                break;
                            }
                        case "dword signed":
                            {
                                // Each 32-bit value adds both of its words, or none of them when
                                // the helper returns null.
                                ushort[] array = ConvertToDword(values[i], byteSwap);
                                if (array == null)
                                {
                                    break;
                                }
                                list.Add(array[0]);
                                list.Add(array[1]);
                                break;
                            }
                        case "dword":
                        case "dword unsigned":
                            {
                                ushort[] array2 = ConvertToDwordU(values[i], byteSwap);
                                if (array2 == null)
                                {
                                    break;
                                }
                                list.Add(array2[0]);
                                list.Add(array2[1]);
                                break;
                            }
                        case "string":
                            {
                                // A string occupies length words. 2 * length is the character
                                // budget passed to ConvertToUshorts, which packs two ASCII
                                // characters per word.
                                ushort[] array3 = ConvertToUshorts(values[i].ToString(), 2 * length);
                                if (array3 == null)
                                {
                                    break;
                                }
                                list.AddRange(array3);
                                break;
                            }
                        case "float":
                            {
                                ushort[] array = ConvertToFloat(values[i], byteSwap);
                                if (array != null)
                                {
                                    list.Add(array[0]);
                                    list.Add(array[1]);
                                }
                                break;
                            }
                    }
                }
                catch (Exception) { }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Converts one signed 32-bit value into two words, high word first before the byte-order
        /// options apply. Null input, parse failures and any exception give null.
        /// </summary>
        private static ushort[] ConvertToDword(object value, object byteSwap)
        {
            ushort[] array = null;
            try
            {
                string str;
                string strValue1;
                string strValue2;

                if (value == null)
                {
                    return null;
                }

                int num;

                if (!int.TryParse(value.ToString(), out num))
                {
                    return null;
                }

                // Convert.ToString of a negative int already has 32 two's-complement digits, so
                // the padding only affects non-negative values. For example, -1 gives the words
                // 0xFFFF and 0xFFFF.
                str = Convert.ToString(num, 2);

                while (str.Length < 32)
                {
                    str = "0" + str;
                }

                strValue1 = str.Substring(0, 16);
                strValue2 = str.Substring(16, 16);

                // "little-endian" in any casing reverses all four bytes through ReverseByteOrder.
                // 305419896 (0x12345678) splits into 0x1234 and 0x5678 and, on a little-endian
                // machine, becomes 0x7856 and 0x3412. A case-sensitive "swap" then swaps the bytes
                // inside each word.
                if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                {
                    str = ReverseByteOrder(strValue1, strValue2, "int");
                    strValue1 = str.Substring(0, 16);
                    strValue2 = str.Substring(16, 16);
                }

                if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                {
                    SwapString(ref strValue1, ref strValue2);
                }

                ushort valUshort1 = BinaryToUshort(strValue1);
                ushort valUshort2 = BinaryToUshort(strValue2);
                array = new ushort[] { valUshort1, valUshort2 };
            }
            catch (Exception)
            {

            }
            return array;
        }

        private static ushort[] ConvertToDwordU(object value, object byteSwap)
        {
            ushort[] array = null;
            try
            {
                string strBinaryU;
                string strValue1;
                string strValue2;

                if (value == null)
                {
                    return null;
                }

                long num;

                // The value is parsed as a long so the whole uint range fits. Negatives and values
                // above 4294967295 give null.
                if (!long.TryParse(value.ToString(), out num) || num < 0 || num > uint.MaxValue)
                {
                    return null;
                }

                strBinaryU = Convert.ToString(num, 2);

                while (strBinaryU.Length < 32)
                {
                    strBinaryU = "0" + strBinaryU;
                }

                strValue1 = strBinaryU.Substring(0, 16);
                strValue2 = strBinaryU.Substring(16, 16);

                if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                {
                    strBinaryU = ReverseByteOrder(strValue1, strValue2, "uint");
                    strValue1 = strBinaryU.Substring(0, 16);
                    strValue2 = strBinaryU.Substring(16, 16);
                }

                if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                {
                    SwapString(ref strValue1, ref strValue2);
                }

                ushort valUshort1 = BinaryToUshort(strValue1);
                ushort valUshort2 = BinaryToUshort(strValue2);

                array = new ushort[] { valUshort1, valUshort2 };
            }
            catch (Exception)
            {

            }
            return array;
        }

        /// <summary>
        /// Parses with float.TryParse under the current culture and writes the IEEE 754 bits high
        /// word first. For example, "1.5" gives 0x3FC00000, which is the words 0x3FC0 and 0x0000
        /// before any byte-order options.
        /// </summary>
        private static ushort[] ConvertToFloat(object value, object byteSwap)
        {
            ushort[] array = null;
            try
            {
                string strValue1;
                string strValue2;

                if (value == null)
                {
                    return null;
                }

                float num;

                if (!float.TryParse(value.ToString(), out num))
                {
                    return null;
                }

                string strBinaryI = FloatToBinary(num);

                while (strBinaryI.Length < 32)
                {
                    strBinaryI = "0" + strBinaryI;
                }

                strValue1 = strBinaryI.Substring(0, 16);
                strValue2 = strBinaryI.Substring(16, 16);

                if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                {
                    strBinaryI = ReverseByteOrder(strValue1, strValue2, "float");
                    strValue1 = strBinaryI.Substring(0, 16);
                    strValue2 = strBinaryI.Substring(16, 16);
                }

                if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                {
                    SwapString(ref strValue1, ref strValue2);
                }

                ushort valUshort1 = BinaryToUshort(strValue1);
                ushort valUshort2 = BinaryToUshort(strValue2);
                array = new ushort[] { valUshort1, valUshort2 };
            }
            catch (Exception)
            {

            }
            return array;
        }

        /// <summary>
        /// Convert float to its 32 bit binary string
        /// </summary>
        private static string FloatToBinary(float value)
        {
            // GetBytes and ToInt32 use the same machine byte order, so bits holds the IEEE 754
            // pattern on any machine. The loop puts bit 31 at index 0, so the string reads most
            // significant bit first.
            int bits = BitConverter.ToInt32(BitConverter.GetBytes(value), 0);
            char[] characters = new char[32];

            for (int i = 0; i < 32; i++)
            {
                characters[31 - i] = (bits & (1 << i)) != 0 ? '1' : '0';
            }

            return new string(characters);
        }

        /// <summary>
        /// Swap the two bytes of each 16 bit binary string
        /// </summary>
        private static void SwapString(ref string value1, ref string value2)
        {
            // Both strings must be exactly 16 digits, and their first and last 8 digits trade
            // places. Shorter strings make Substring throw.
            value1 = value1.Substring(8, 8) + value1.Substring(0, 8);
            value2 = value2.Substring(8, 8) + value2.Substring(0, 8);
        }

        /// <summary>
        /// Reverse the byte order of two 16 bit binary strings and return 32 bit binary string
        /// </summary>
        private static string ReverseByteOrder(string value1, string value2, string type)
        {
            // The hex of both words forms four bytes in written order, and BitConverter reads them
            // in machine order, which reverses them on a little-endian machine. type chooses how
            // the result is written back: "int" gives 32-digit two's complement for negatives, and
            // "float" goes through the float's bit pattern. "uint" and any other text go through
            // long so that Convert.ToString never sees a negative.
            byte[] bytes = HexaToByteArray(BinaryToHex(value1) + BinaryToHex(value2));
            string binary;

            if (type == "uint")
            {
                binary = Convert.ToString((long)BitConverter.ToUInt32(bytes, 0), 2);
            }
            else if (type == "int")
            {
                binary = Convert.ToString(BitConverter.ToInt32(bytes, 0), 2);
            }
            else if (type == "float")
            {
                binary = FloatToBinary(BitConverter.ToSingle(bytes, 0));
            }
            else
            {
                binary = Convert.ToString((long)BitConverter.ToUInt32(bytes, 0), 2);
            }

            // Callers cut the result into two 16-digit halves, so it is left-padded to 32 digits.
            while (binary.Length < 32)
            {
                binary = "0" + binary;
            }

            return binary;
        }

        /// <summary>
        /// value must be a string, since the cast otherwise throws and the method returns null. The
        /// text is cut to qtyUshorts characters, ASCII-encoded and packed two bytes per word, first
        /// character in the high byte. The result holds qtyUshorts / 2 words, rounded up, with zero
        /// words as padding. For example, qtyUshorts 4 and "ABC" give [0x4142, 0x0043].
        /// </summary>
        private static ushort[] ConvertToUshorts(object value, int qtyUshorts)
        {
            try
            {
                var ushortsList = new List<ushort>();

                var bytes = (string)value;

                if (bytes.Length > qtyUshorts)
                {
                    bytes = bytes.Substring(0, qtyUshorts);
                }

                // ASCII encoding replaces characters outside 0 to 127 with '?'.
                var bytesArray = System.Text.Encoding.ASCII.GetBytes(bytes);

                var intArray = new int[bytesArray.Length];
                var binaryArray = new string[intArray.Length];

                for (int i = 0; i < bytesArray.Length; i++)
                {
                    int.TryParse(bytesArray[i].ToString(), out intArray[i]);

                    binaryArray[i] = DecimalToBinary(intArray[i]);

                    while (binaryArray[i].Length < 8)
                    {
                        binaryArray[i] = "0" + binaryArray[i];
                    }
                }

                // A trailing odd byte forms a word by itself with only 8 digits, so it lands in
                // the low byte ('C' becomes 0x0043). The string case of ConvertArrayToListObject
                // reads such a word back as one character.
                var wordsArray = new string[binaryArray.Length / 2 + binaryArray.Length % 2];

                for (int i = 0, j = 0; i < wordsArray.Length; i++, j += 2)
                {
                    wordsArray[i] = (binaryArray.Length > j ? binaryArray[j] : "") + (binaryArray.Length > j + 1 ? binaryArray[j + 1] : "");
                }

                for (int i = 0; i < wordsArray.Length; i++)
                {
                    while (wordsArray[i].Length < 8)
                    {
                        wordsArray[i] = "0" + wordsArray[i];
                    }

                    ushortsList.Add((ushort)BinaryToDecimal(wordsArray[i]));
                }

                // Because the input was cut to qtyUshorts characters, wordsArray never exceeds
                // expectedQty. An empty string yields only zero words.
                var expectedQty = qtyUshorts / 2 + qtyUshorts % 2;
                for (var i = wordsArray.Length; i < expectedQty; i++)
                {
                    ushortsList.Add(0);
                }

                return ushortsList.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null for text outside -32768 to 32767. A null value throws on ToString, and the
        /// caller catches that.
        /// </summary>
        private static ushort? ConvertToUshort(object value)
        {
            short signedValue;
            if (!short.TryParse(value.ToString(), out signedValue))
            {
                return null;
            }

            ushort uint2 = 0;
            if (signedValue < 0)
            {
                // 65535 + signedValue + 1 equals 65536 + signedValue, so -32768 becomes 32768 and
                // -1 becomes 65535.
                uint2 = (ushort)(65535 + signedValue + 1);
            }
            else if (!ushort.TryParse(value.ToString(), out uint2))
            {
                return null;
            }

            return uint2;
        }

        /// <summary>
        /// Single Conversion For Bit For One Value
        /// </summary>
        private static ushort SingleConversionForBit(ushort val, object value, int bit)
        {
            // The flag comes from bool.TryParse, and then "1" or "0" override it. Text that parses
            // as neither clears the bit. value must be a string, or the cast throws.
            bool myFlag = false;
            string strFullValueBin = DecimalToBinary(val);
            string strChangedValueBin = "";

            _ = bool.TryParse((string)value, out myFlag);

            if ((string)value == "1")
            {
                myFlag = true;
            }
            else if ((string)value == "0")
            {
                myFlag = false;
            }

            // Left-pads so that the target position exists even when it is above the word's
            // highest set bit.
            while (strFullValueBin.Length - 1 < bit)
            {
                strFullValueBin = "0" + strFullValueBin;
            }

            // i counts 1-based from the right, so i == bit + 1 is the zero-based bit. With val 5
            // ("101"), bit 1 and value "1", the result is "111", which is 7.
            for (int i = 1; i <= strFullValueBin.Length; i++)
            {
                if (i == bit + 1)
                {
                    int binaryChangedValue = myFlag == true ? 1 : 0;
                    strChangedValueBin = binaryChangedValue + strChangedValueBin;
                }
                else
                {
                    char binaryValue = strFullValueBin[strFullValueBin.Length - i];
                    strChangedValueBin = binaryValue + strChangedValueBin;
                }
            }

            return (ushort)BinaryToDecimal(strChangedValueBin);
        }

        /// <summary>
        /// Write values into consecutive bits of a ushort value
        /// </summary>
        public static ushort ConvertValuesToUShortBit(List<object> values, ushort fullValue, int bit)
        {
            // Each value writes the next higher bit, starting at bit. fullValue 0, bit 2 and ["1",
            // "true"] set bits 2 and 3, giving 12. A null list or a null element throws.
            ushort changedValue = fullValue;
            for (int i = 0; i < values.Count; i++)
            {
                changedValue = SingleConversionForBit(changedValue, values[i].ToString(), bit);
                bit++;
            }
            return changedValue;
        }

        /// <summary>
        /// Convert binary string to ushort
        /// </summary>
        public static ushort BinaryToUshort(string bin)
        {
            // Throws OverflowException for a value above 65535, and FormatException for digits
            // other than 0 and 1.
            return Convert.ToUInt16(bin, 2);
        }

        /// <summary>
        /// Convert binary string to short
        /// </summary>
        public static short BinaryToShort(string bin)
        {
            // A 16-digit input whose first digit is 1 is read as two's complement and gives a
            // negative short.
            return Convert.ToInt16(bin, 2);
        }

        /// <summary>
        /// Convert binary string to int Bitwise
        /// </summary>
        public static int BinaryToInt(string bin)
        {
            return Convert.ToInt32(bin, 2);
        }
        
        /// <summary>
        /// Convert binary string to decimal
        /// </summary>
        public static int BinaryToDecimal(string bin)
        {
            // The text is parsed as Int64 and then narrowed to int, so inputs of up to 31 digits
            // come back exactly.
            return (int)Convert.ToInt64(bin, 2);
        }

        /// <summary>
        /// Convert binary string to Hexa string
        /// </summary>
        public static string BinaryToHex(string binary)
        {
            // Left-pads to a multiple of 8 digits and writes each byte as two uppercase hex
            // digits. "101" becomes "05", 16 digits become 4 hex digits, and an empty string gives
            // "".
            var sb = new System.Text.StringBuilder(binary.Length / 8 + 1);
            if (binary.Length % 8 != 0)
            {
                binary = binary.PadLeft(((binary.Length / 8) + 1) * 8, '0');
            }

            var i = 0;
            string b;
            while (i < binary.Length)
            {
                b = binary.Substring(i, 8);
                sb.AppendFormat("{0:X2}", Convert.ToByte(b, 2));
                i += 8;
            }

            return sb.ToString();
        }

        public static string ByteArrayToString(byte[] ba)
        {
            var hex = new System.Text.StringBuilder(ba.Length * 2);

            for (var i = 0; i < ba.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, so the output is always twice as
                // long as the array.
                hex.AppendFormat("{0:x2}", ba[i]);
            }

            return hex.ToString();
        }

        /// <summary>
        /// Convert hexa string to byte[]
        /// </summary>
        public static byte[] HexaToByteArray(string hex)
        {
            // Reads two-character pairs starting at even indexes, in either case. Odd-length text
            // makes the last Substring throw.
            return Enumerable.Range(0, hex.Length)
                                .Where(x => x % 2 == 0)
                                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                                .ToArray();
        }

        /// <summary>
        /// Convert decimal to binary string
        /// </summary>
        public static string DecimalToBinary(long Decimal)
        {
            // Zero and negative numbers give "0". Otherwise remainders are collected least
            // significant first and then reversed, so 6 gives "011" and then "110". There are no
            // leading zeros, so callers pad when they need a fixed width.
            string Binary = "";
            if (Decimal <= 0)
            {
                return "0";
            }
            while (Decimal > 0)
            {
                long rest = new long();
                rest = (Decimal % 2);
                Decimal = Decimal / 2;
                Binary += rest.ToString();
            };
            if (!string.IsNullOrEmpty(Binary))
            {
                char[] Charcters = Binary.ToCharArray();
                Array.Reverse(Charcters);
                Binary = new string(Charcters);
            }
            return Binary;
        }
    }
}
