/*
 * Converts serial-port settings given as text into System.IO.Ports values. It also converts
 * between lists of loosely typed values and arrays of 16-bit words. ConvertArrayToListObject
 * decodes words by a type name (bit, word signed, dword, dword signed, dword unsigned, string or
 * float), and ConvertValuesToUshortArray encodes values back through the private Get* helpers.
 * Most of the work goes through text: words are padded to 16 binary digits, turned into hex, split
 * into bytes and reinterpreted with BitConverter. The byteSwap text selects the byte order:
 * "big-endian" or "little-endian" set the order of a 32-bit value, and "swap" exchanges the two
 * bytes inside each word.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace SvDrivers
{
    /// <summary>
    /// Every member is static and the class has no fields, so each result depends only on the
    /// arguments and calls can come in any order.
    /// </summary>
    public class Converters
    {
        #region Methods

        #region Public

        /// <summary>
        /// Matching ignores case through ToLower. Null or empty text gives None, but any other
        /// unrecognized text, such as "parity", gives Even.
        /// </summary>
        public static Parity ConvertStringToParity(string sParity)
        {
            if (string.IsNullOrEmpty(sParity))
                return Parity.None;
            string parity = sParity.ToLower();
            if (parity == "none")
                return Parity.None;
            if (parity == "even")
                return Parity.Even;
            if (parity == "odd")
                return Parity.Odd;
            if (parity == "mark")
                return Parity.Mark;
            if (parity == "space")
                return Parity.Space;
            return Parity.Even;
        }

        /// <summary>
        /// Matching ignores case. "none", null, empty and any unrecognized text all give
        /// StopBits.One, so only "2" and "1.5" select anything else.
        /// </summary>
        public static StopBits ConvertStringToStopBits(string sStopBits)
        {
            if (string.IsNullOrEmpty(sStopBits))
                return StopBits.One;
            string stopBits = sStopBits.ToLower();
            if (stopBits == "none")
                return StopBits.One;
            if (stopBits == "1")
                return StopBits.One;
            if (stopBits == "2")
                return StopBits.Two;
            if (stopBits == "1.5")
                return StopBits.OnePointFive;
            return StopBits.One;
        }

        /// <summary>
        /// Only "enable", in any case, gives true; null, empty, "disable" and everything else give
        /// false.
        /// </summary>
        public static bool ConvertStringToRtsEnable(string sRtsEnable)
        {
            if (string.IsNullOrEmpty(sRtsEnable))
                return false;
            string rtsEnable = sRtsEnable.ToLower();
            if (rtsEnable == "disable")
                return false;
            if (rtsEnable == "enable")
                return true;
            return false;
        }

        /// <summary>
        /// Each element becomes true for "1" and false for "0"; anything else goes through
        /// bool.TryParse, which accepts "true" or "false" in any case and leaves false on failure,
        /// so "yes" becomes false. A null element makes ToString throw, and the catch then drops
        /// every converted value and returns an empty array, not a partial one.
        /// </summary>
        public static bool[] ConvertValuesToBoolArray(List<object> values)
        {
            try
            {
                if (values == null)
                    return new bool[] { };
                bool[] b = new bool[values.Count];
                int i = 0;
                foreach (var val in values)
                {
                    bool bValue;

                    if (val.ToString().ToUpper() == "1")
                        bValue = true;
                    else if (val.ToString().ToUpper() == "0")
                        bValue = false;
                    else
                        bool.TryParse(val.ToString(), out bValue);

                    b[i] = bValue;
                    i++;
                }

                return b;
            }
            catch (Exception)
            {
            }
            return new bool[] { };
        }

        /// <summary>
        /// Boxes each bool into the list in order; a null array makes the foreach throw.
        /// </summary>
        public static List<object> ConvertArrayToListObject(bool[] array)
        {
            List<object> values = new List<object>();
            foreach (bool b in array)
            {
                values.Add(b);
            }
            return values;
        }

        /// <summary>
        /// Decodes words according to type, ignoring case. Word types take one element per entry,
        /// while dword signed, dword, dword unsigned and float take two in a row through ++i. With
        /// an odd count, the last read for those types goes past the end of the array and throws.
        /// Unrecognized type names pass each ushort through unchanged.
        /// </summary>
        public static List<object> ConvertArrayToListObject(ushort[] array, int lenght, int bit, string type, string byteSwap)
        {
            List<object> values = new List<object>();
            // Characters for the string type collect here across all words and are added as one
            // final entry.
            string sString = string.Empty;
            for (int i = 0; i < array.Length; i++)
            {
                switch (type.ToLower())
                {
                    case "bit":
                        // A negative start position makes the whole call return null instead of a
                        // list.
                        if (bit < 0)
                            return null;

                        // Reads lenght bits from position bit, where 0 is the least significant
                        // bit (the last binary character). Example: 5 is "101"; bit 0 gives "1",
                        // bit 1 gives "0", and bit 3 lies past the text and gives 0. Found bits
                        // are added as one-character strings, while missing bits are added as the
                        // integer 0.
                        string bin = DecimalToBinary(array[i]);

                        for (int j = 0; j < lenght; j++)
                        {
                            if (bin.Length > bit - 1 && (bin.Length - bit - 1) >= 0)
                                values.Add(bin[bin.Length - bit - 1].ToString());
                            else
                                values.Add(0);
                            // bit is never reset between words, so the next word continues from
                            // the position where the previous one stopped.
                            bit++;
                        }
                        break;
                    // Reads the 16 bits as two's complement: 65535 becomes -1 and 32768 becomes
                    // -32768.
                    case "word signed":
                        ushort uintValue = array[i];
                        values.Add(ConvertUshortToShort(uintValue));
                        break;
                    case "dword signed":
                        // The element at i is the first word and the next one the second; i moves
                        // forward here, so the for loop then steps past both.
                        int val = ConvertToInt( array[i], array[++i], byteSwap);
                        values.Add(val);
                        break;
                    case "dword":
                    case "dword unsigned":
                        uint uval = ConvertToUint(array[i], array[++i], byteSwap);
                        values.Add(uval);
                        break;
                    case "string":
                        // hex holds binary digits. high takes the last eight digits (the low-order
                        // byte) and low takes the leading rest (the high-order byte). Values up to
                        // 255 have at most eight digits, so high is "0" and the whole value sits
                        // in low.
                        string hex = DecimalToBinary((int)array[i]);
                        string high = hex.Length > 8 ? hex.Substring(hex.Length - 8, 8) : "0";
                        string low = hex.Length > 8 ? hex.Substring(0, hex.Length - 8) : hex;

                        int byteValHigh = BinaryToDecimal(high);
                        int byteValLow = BinaryToDecimal(low);
                        // Adds the high-order byte's character first, then the low-order one, and
                        // skips zero bytes. Example: 0x4142 (16706) gives low 65 and high 66,
                        // adding "AB"; 0x0041 adds only "A".
                        sString += (byteValLow != 0 ? char.ConvertFromUtf32(byteValLow) : "") + (byteValHigh != 0 ? char.ConvertFromUtf32(byteValHigh) : "");
                        break;
                    case "float":
                        float val2 = ConvertToFloat( array[i], array[++i], byteSwap);
                        values.Add(val2);
                        break;
                    default:
                        values.Add(array[i]);
                        break;
                }
            }

            // Added only when at least one character was produced, so an all-zero string area
            // gives no string entry.
            if (!string.IsNullOrEmpty(sString))
                values.Add(sString);
            return values;
        }

        /// <summary>
        /// Turns two words into eight uppercase hex digits, first word first. Each word is padded
        /// to 16 digits so it yields exactly four hex digits. When byteSwap contains "swap"
        /// (case-sensitive), the bytes inside each word trade places. Example: 0x1234 and 0x5678
        /// give "12345678", or "34127856" with swap.
        /// </summary>
        public static string GetHexaFromUshorts(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            string binaryUshort1 = Convert.ToString(valUshort1, 2);
            string binaryUshort2 = Convert.ToString(valUshort2, 2);
            while(binaryUshort1.Length < 16)
            {
                binaryUshort1 = "0" + binaryUshort1;
            }
            while(binaryUshort2.Length < 16)
            {
                binaryUshort2 = "0" + binaryUshort2;
            }

            if (byteSwap != null && byteSwap.Contains("swap"))
                SwapBytes(ref binaryUshort1, ref binaryUshort2);


            string hexaUshort1 = Converters.BinaryToHex(binaryUshort1);
            string hexaUshort2 = Converters.BinaryToHex(binaryUshort2);
            return hexaUshort1 + hexaUshort2;
        }

        /// <summary>
        /// Null, empty or "big-endian" (any case) reads the hex as written; any other non-empty
        /// option reverses the four bytes first. Example: "12345678" gives 0x12345678, or
        /// 0x78563412 when reversed. Base-16 Convert.ToInt32 treats eight digits as two's
        /// complement, so "FFFFFFFF" gives -1.
        /// </summary>
        public static int ConvertToInt(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            int val = 0;
            string hexaValue = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
            if (!string.IsNullOrEmpty(byteSwap))
            {
                if (byteSwap.ToLower().Contains("big-endian"))
                {
                    val = Convert.ToInt32(hexaValue, 16);
                }
                else
                {
                    byte[] bytes = Converters.HexaToByteArray(hexaValue);
                    Array.Reverse(bytes);
                    val = Convert.ToInt32(Converters.ByteArrayToString(bytes), 16);
                }
            }
            else
            {
                val = Convert.ToInt32(hexaValue, 16);
            }
            return val;
        }

        /// <summary>
        /// Same byte-order rule as ConvertToInt, but parsed unsigned, so "FFFFFFFF" gives
        /// 4294967295.
        /// </summary>
        public static uint ConvertToUint(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            string hexaValue = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
            uint val = 0;
            if (!string.IsNullOrEmpty(byteSwap))
            {
                if (byteSwap.ToLower().Contains("big-endian"))
                {
                    val = Convert.ToUInt32(hexaValue, 16);
                }
                else
                {
                    byte[] bytes = Converters.HexaToByteArray(hexaValue);
                    Array.Reverse(bytes);
                    val = Convert.ToUInt32(Converters.ByteArrayToString(bytes), 16);
                }
            }
            else
            {
                val = Convert.ToUInt32(hexaValue, 16);
            }
            return val;
        }

        /// <summary>
        /// BitConverter.ToSingle reads bytes in host order. The reverse in the big-endian and empty
        /// branches makes a little-endian host read the hex as a big-endian IEEE 754 value, while
        /// other options use the bytes as they are. Example: 0x3F80 and 0x0000 give "3F800000",
        /// reversed to 00 00 80 3F, which is 1.0.
        /// </summary>
        public static float ConvertToFloat(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            float val = 0;
            byte[] bytes = HexaToByteArray(GetHexaFromUshorts(valUshort1, valUshort2, byteSwap));

            if (!string.IsNullOrEmpty(byteSwap))
            {
                if (byteSwap.ToLower().Contains("big-endian"))
                {
                    Array.Reverse(bytes);
                    val = BitConverter.ToSingle(bytes, 0);
                }
                else
                {
                    val = BitConverter.ToSingle(bytes, 0);
                }
            }
            else
            {
                Array.Reverse(bytes);
                val = BitConverter.ToSingle(bytes, 0);
            }
            return val;
        }

        /// <summary>
        /// The binary text has at most 16 digits. Base-2 Convert.ToInt16 treats a full 16-digit
        /// value with the top bit set as negative, so 65535 becomes -1.
        /// </summary>
        public static short ConvertUshortToShort(ushort val)
        {
            return BinaryToShort(DecimalToBinary(val));
        }

        /// <summary>
        /// The same holds for 32 bits: values from 2147483648 upward come back negative, and
        /// uint.MaxValue gives -1.
        /// </summary>
        public static int ConvertUintToInt(uint val)
        {
            return BinaryToInt(DecimalToBinary(val));
        }

        /// <summary>
        /// Reverses ConvertArrayToListObject. Null values or a null type give an empty array. The
        /// bit type returns null at the first value, but an empty list still gives an empty array.
        /// </summary>
        public static ushort[] ConvertValuesToUshortArray(List<object> values, int length, string type, string byteSwap)
        {
            if (values == null || type == null)
                return new ushort[0];
            type = type.ToLower();
            // Only the string case reads length, so this doubling does not change dword or float
            // output.
            if (type.Contains("dword") || type.Contains("float"))
                length = length * 2;
            List<ushort> usVal = new List<ushort>();

            for (int i = 0; i < values.Count; i++)
            {
                // A value that throws is skipped and the loop goes on, so later values move
                // forward and the array can be shorter than expected.
                try
                {
                    switch (type)
                    {
                        case "bit":
                            return null;
                        case "word signed":
                            // Values outside the short range, such as "40000", give null and are
                            // skipped.
                            ushort? svalue = GetWordSigned(values[i]);
                            if (svalue != null)
                                usVal.Add((ushort)svalue);
                            break;
                        case "dword signed":
                            ushort[] dvalue = GetDwordSigned(values[i], byteSwap);
                            if (dvalue != null)
                            {
                                usVal.Add((ushort)dvalue[0]);
                                usVal.Add((ushort)dvalue[1]);
                            }
                            break;
                        case "dword":
                        case "dword unsigned":
                            ushort[] udvalue = GetDwordUnsigned(values[i], byteSwap);
                            if (udvalue != null)
                            {
                                usVal.Add((ushort)udvalue[0]);
                                usVal.Add((ushort)udvalue[1]);
                            }
                            break;
                        case "string":
                            // Here length counts words. For a positive length, each value keeps at
                            // most length*2 characters and is padded with zero words to exactly
                            // length words, and every value adds its own block.
                            ushort[] svValue = GetString(values[i].ToString(),length*2);
                            if (svValue != null)
                                usVal.AddRange(svValue);
                            break;
                        case "float":
                            ushort[] fvalue = GetFloat(values[i], byteSwap);
                            if (fvalue != null)
                            {
                                usVal.Add((ushort)fvalue[0]);
                                usVal.Add((ushort)fvalue[1]);
                            }
                            break;
                        default:
                            ushort uval;
                            // Text that is not a number from 0 to 65535 is dropped.
                            if (ushort.TryParse(values[i].ToString(), out uval))
                            {
                                usVal.Add(uval);
                            }
                            break;
                    }
                }
                catch (Exception)
                { }
            }
            return usVal.ToArray();
        }

        /// <summary>
        /// Writes consecutive bits into fullValue from position bit (0 = least significant), one
        /// per value, using "1", "0", "true" or "false"; other text clears the bit. Example:
        /// fullValue 0, bit 2 and values "1", "true" give 4, then 12.
        /// </summary>
        public static ushort ConvertValuesToUShortBit(List<object> values, ushort fullValue, int bit)
        {
            ushort usval = fullValue;
            for (int i = 0; i < values.Count; i++)
            {
                usval = GetBits(usval, values[i].ToString(), bit);
                bit++;
            }
            return usval;
        }

        #region From Binary

        public static ushort BinaryToUshort(string bin)
        {
            // Base-2 parsing accepts at most 16 significant digits.
            return Convert.ToUInt16(bin, 2);
        }

        public static short BinaryToShort(string bin)
        {
            return Convert.ToInt16(bin, 2);
        }

        public static int BinaryToInt(string bin)
        {
            return Convert.ToInt32(bin, 2);
        }

        public static int BinaryToDecimal(string bin)
        {
            // Parsed as a long and then cast to int, so digit strings wider than 31 bits do not
            // keep their value as a positive int.
            return (int)Convert.ToInt64(bin, 2);
        }

        /// <summary>
        /// Left-pads to a multiple of eight digits and writes two uppercase hex digits per byte:
        /// "101" becomes "00000101", then "05". Sixteen digits always give four hex digits, which
        /// GetHexaFromUshorts depends on.
        /// </summary>
        public static string BinaryToHex(string binary)
        {
            int index;
            string hext;

            var hex = new StringBuilder((binary.Length / 8) + 1);
            if (binary.Length % 8 != 0)
            {
                binary = binary.PadLeft(((binary.Length / 8) + 1) * 8, '0');
            }
            for (index = 0; index < binary.Length; index += 8)
            {
                hext = binary.Substring(index, 8);
                hex.AppendFormat("{0:X2}", Convert.ToByte(hext, 2));
            }
            return hex.ToString();
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte; the base-16 Convert calls that read it back
        /// accept either case.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        /// <summary>
        /// Takes hex digits in pairs from the start, so "3F80" gives 0x3F and 0x80; with an odd
        /// length, the last Substring throws.
        /// </summary>
        public static byte[] HexaToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                 .Where(x => x % 2 == 0)
                 .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                 .ToArray();
        }

        #endregion From Binary

        #region To Binary

        /// <summary>
        /// Collects digits least significant first by repeated division, then reverses them: 6
        /// gives remainders 0, 1, 1 and returns "110". Zero and negative input skip the loop and
        /// return "0".
        /// </summary>
        public static string DecimalToBinary(long Decimal)
        {
            string Binary = "";
            while (Decimal > 0)
            {
                long Remainder = Decimal % 2;
                Decimal = Decimal / 2;
                Binary += Remainder.ToString();
            }
            if (string.IsNullOrEmpty(Binary))
                return "0";
            var arr = Binary.ToCharArray();
            Array.Reverse(arr);
            return new string(arr);
        }

        #endregion To Binary

        #endregion Public

        #region Protected

        /// <summary>
        /// Maps signed 16-bit text to its two's-complement word: -1 gives 65535 + -1 + 1 = 65535,
        /// and -32768 gives 32768. Non-negative values are kept as they are; text outside
        /// -32768..32767 gives null.
        /// </summary>
        private static ushort? GetWordSigned(object value)
        {
            short sVal;
            if (short.TryParse(value.ToString(), out sVal))
            {
                ushort uval = 0;
                if (sVal < 0)
                    uval = (ushort)((ushort.MaxValue + sVal) + 1);
                else if (!ushort.TryParse(value.ToString(), out uval))
                    return null;
                return uval;
            }
            else
                return null;
        }

        /// <summary>
        /// Splits a signed 32-bit value into two words, high half first by default.
        /// Convert.ToString writes a negative int as its full 32-bit two's complement, so -1
        /// becomes two 0xFFFF words. Parse failures, a non-string byteSwap and any other exception
        /// give null.
        /// </summary>
        private static ushort[] GetDwordSigned(object value, object byteSwap)
        {
            try
            {
                if (value == null)
                    return null;

                int val = 0;
                if (int.TryParse(value.ToString(), out val))
                {
                    string binary = Convert.ToString(val, 2);
                    while (binary.Length < 32)
                    {
                        binary = "0" + binary;
                    }
                    string binary1 = binary.Substring(0, 16);
                    string binary2 = binary.Substring(16, 16);

                    // The "little-endian" test ignores case, while the "swap" test below is
                    // case-sensitive. Both can apply: the byte order changes first, then the bytes
                    // inside each word swap.
                    if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                    {
                        // Example on a little-endian host: 1 is 0x00000001, and reversing its
                        // bytes gives 0x01000000, so the words are 0x0100 and 0x0000. ConvertToInt
                        // with a non-big-endian option reads these back as 1.
                        binary = ReverseByteOrder(binary1, binary2, "int");
                        binary1 = binary.Substring(0, 16);
                        binary2 = binary.Substring(16, 16);
                    }

                    if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                    {
                        SwapBytes(ref binary1, ref binary2);
                    }

                    ushort uval1 =BinaryToUshort(binary1), uval2 = BinaryToUshort(binary2);

                    return new ushort[] { uval1, uval2 };
                }
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// Same layout as GetDwordSigned, for 0 to 4294967295; parsing as a long lets the whole
        /// unsigned range through before the range check.
        /// </summary>
        private static ushort[] GetDwordUnsigned(object value, object byteSwap)
        {
            try
            {

                if (value == null)
                    return null;

                long val = 0;
                if (long.TryParse(value.ToString(), out val))
                {
                    string binary;
                    // Negative values and values above uint.MaxValue are refused.
                    if (val >= 0 && val <= uint.MaxValue)
                        binary = Convert.ToString(val, 2);
                    else
                        return null;
                    while (binary.Length < 32)
                    {
                        binary = "0" + binary;
                    }
                    string binary1 = binary.Substring(0, 16);
                    string binary2 = binary.Substring(16, 16);

                    if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                    {
                        binary = ReverseByteOrder(binary1, binary2, "uint");
                        binary1 = binary.Substring(0, 16);
                        binary2 = binary.Substring(16, 16);
                    }

                    if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                    {
                        SwapBytes(ref binary1, ref binary2);
                    }

                    ushort uval1 = BinaryToUshort(binary1), uval2 = BinaryToUshort(binary2);

                    return new ushort[] { uval1, uval2 };
                }
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// Encodes the IEEE 754 bits of the parsed float, high half first: 1.0 is 0x3F800000,
        /// giving 0x3F80 and 0x0000. The byte-order and swap options act as in GetDwordSigned.
        /// </summary>
        private static ushort[] GetFloat(object f, object byteSwap)
        {
            try
            {
                if (f == null)
                    return null;

                string bin;
                float fVal;
                // float.TryParse uses the current culture, so that culture decides the decimal
                // separator it accepts.
                if (float.TryParse(f.ToString(), out fVal))
                {
                    bin = FloatToBinaryString(fVal);
                    string binary1 = bin.Substring(0, 16);
                    string binary2 = bin.Substring(16, 16);

                    if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                    {
                        bin = ReverseByteOrder(binary1, binary2, "float");
                        binary1 = bin.Substring(0, 16);
                        binary2 = bin.Substring(16, 16);
                    }

                    if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                    {
                        SwapBytes(ref binary1, ref binary2);
                    }

                    ushort uval1 = BinaryToUshort(binary1), uval2 = BinaryToUshort(binary2);
                    return new ushort[] { uval1, uval2 };
                }
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// Reads the float's bits as an int and writes bit i at index 31-i, giving 32 characters
        /// with the sign bit first. Since 1 &lt;&lt; 31 is int.MinValue, the top bit is tested too.
        /// </summary>
        private static string FloatToBinaryString(float value)
        {
            int size = 32;
            char[] charArray = new char[size];
            int intValue = BitConverter.ToInt32(BitConverter.GetBytes(value), 0);
            for (int i = 0; i < size; i++)
            {
                int bit = intValue & (1 << i);
                charArray[size - i - 1] = (bit != 0) ? '1' : '0';
            }
            return new string(charArray);
        }

        /// <summary>
        /// Each text needs at least 16 digits. The two eight-digit halves of each word change
        /// places, while the two words keep their order.
        /// </summary>
        private static void SwapBytes(ref string binary1, ref string binary2)
        {
            binary1 = binary1.Substring(8, 8) + binary1.Substring(0, 8);
            binary2 = binary2.Substring(8, 8) + binary2.Substring(0, 8);
        }

        /// <summary>
        /// Packs the 32 digits into four bytes in text order and reads them back with BitConverter,
        /// which uses host byte order, so on a little-endian host the byte order is reversed. The
        /// uint result is widened to long so Convert.ToString writes it without a sign. The output
        /// is padded to 32 digits.
        /// </summary>
        private static string ReverseByteOrder(object binary1, object binary2, object type)
        {
            byte[] bytes = HexaToByteArray(BinaryToHex((string)binary1) + BinaryToHex((string)binary2));
            string binary;
            if ((string)type == "int")
                binary = Convert.ToString(BitConverter.ToInt32(bytes, 0), 2);
            else if ((string)type == "float")
                binary = FloatToBinaryString(BitConverter.ToSingle(bytes, 0));
            else
                binary = Convert.ToString((long)BitConverter.ToUInt32(bytes, 0), 2);

            while (binary.Length < 32)
            {
                binary = "0" + binary;
            }
            return binary;
        }

        /// <summary>
        /// Packs ASCII text two characters per word, with the first character in the high byte;
        /// Encoding.ASCII turns non-ASCII characters into '?'. A null sText makes Length throw, and
        /// the catch returns null.
        /// </summary>
        private static ushort[] GetString(object sText, int length)
        {
            try
            {
                // Keeps at most length characters. The result is later padded with zero words up
                // to length/2 + length%2 words, which is length halved and rounded up.
                if (((string)sText).Length > length)
                    sText = ((string)sText).Substring(0, length);

                List<ushort> usval = new List<ushort>();

                byte[] strArray = System.Text.Encoding.ASCII.GetBytes((string)sText);
                int[] intASCII = new int[strArray.Length];
                string[] binASCII = new string[strArray.Length];
                string[] binAsciiT;
                for (int i = 0; i < strArray.Length; i++)
                {
                    int.TryParse(strArray[i].ToString(), out intASCII[i]);
                    binASCII[i] = DecimalToBinary(intASCII[i]);

                    while (binASCII[i].Length < 8)
                        binASCII[i] = "0" + binASCII[i];
                }

                int count = 0;
                for(int i = 0; i < binASCII.Length; i+=2)
                {
                    binAsciiT = new string[2];
                    binAsciiT[0] = binASCII[i];
                    // With an odd character count, the last character has no partner, so its eight
                    // digits alone make up the word and it lands in the low byte: "E" gives 69,
                    // not 0x4500.
                    binAsciiT[1] = binASCII.Length > i + 1 ? binASCII[i + 1] : "";

                    ushort val = (ushort)BinaryToDecimal(binAsciiT[0] + binAsciiT[1]);

                    usval.Add(val);
                    count++;
                }

                // Example: length 6 and text "AB" give the word 0x4142 plus two zero words.
                if(count<(length/2 + length % 2))
                {
                    for(int i = count; i< (length / 2 + length % 2); i++)
                    {
                        usval.Add(0);
                    }
                }
                return usval.ToArray();
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// Returns value with the bit at position bit (0 = least significant) taken from bitValue.
        /// "1" or "true" sets it; "0", "false" and text that does not parse clear it.
        /// </summary>
        private static ushort GetBits(ushort value, object bitValue, int bit)
        {
            bool bValue;
            if ((string)bitValue == "1")
                bValue = true;
            else if ((string)bitValue == "0")
                bValue = false;
            else
                bool.TryParse((string)bitValue, out bValue);

            string binary = DecimalToBinary(value);
            string result = "";

            // Left-pads with zeros until position bit exists, so setting bit 4 of 5 first turns
            // "101" into "00101".
            while (binary.Length - 1 < bit)
            {
                binary = "0" + binary;
            }

            int i = 1;
            // Walks from the rightmost character leftwards, with i counting from the right. The
            // test position == length - bit is true exactly when i equals bit + 1, so only the
            // character for that bit is replaced and all others are copied.
            for (int position = binary.Length; position > 0; position--)
            {
                if (position == binary.Length - bit)
                    result = (bValue ? 1 : 0).ToString() + result;
                else
                    result = binary[binary.Length - i] + result;
                i++;
            }
            // Example: 5 ("101") with bit 1 and "1" gives "111", which is 7.
            return (ushort)BinaryToDecimal(result);
        }

        #endregion Protected

        #endregion Methods
    }
}
