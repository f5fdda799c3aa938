/*
 * Converts between configuration text, application values and the 16-bit register words of
 * serial-port devices. Parity, stop-bit and RTS text are mapped to System.IO.Ports settings.
 * ConvertArrayToListObject decodes register words into values, and ConvertValuesToUshortArray
 * encodes values back into words, both chosen by a type text such as "bit", "word signed",
 * "dword", "string" or "float". Byte order is steered by a byteSwap text: "big-endian" and
 * "little-endian" pick the order of the four bytes, and "swap" exchanges the two bytes inside each
 * word. Most steps work on strings of '0'/'1' digits and hex digits rather than shifts, and every
 * member is static, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace SvDrivers
{
    /// <summary>
    /// Holds only static members and no fields, so calls need no instance and no particular order.
    /// </summary>
    public class Converters
    {

        /// <summary>
        /// Matching is case-insensitive through ToLower, so "EVEN" gives Parity.Even; null, empty
        /// and unknown text all fall back to Parity.None.
        /// </summary>
        public static Parity ConvertStringToParity(string sParity)
        {
            if (string.IsNullOrEmpty(sParity))
            {
                return Parity.None;
            }

            sParity = sParity.ToLower();
            switch (sParity)
            {
                case "none":
                    return Parity.None;
                case "mark":
                    return Parity.Mark;
                case "odd":
                    return Parity.Odd;
                case "space":
                    return Parity.Space;
                case "even":
                    return Parity.Even;
                default:
                    return Parity.None;
            }
        }


        /// <summary>
        /// Null, empty, unrecognised or "none" text gives One.
        /// </summary>
        public static StopBits ConvertStringToStopBits(string sStopBits)
        {
            if (string.IsNullOrEmpty(sStopBits))
            {
                return StopBits.One;
            }

            // The "1.5" case matches only that exact text, so "1,5" or "one" falls through to
            // StopBits.One.
            sStopBits = sStopBits.ToLower();
            switch (sStopBits)
            {
                case "none":
                    return StopBits.One;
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
        /// Only "enable" in any letter case yields true; "disable", null, empty and any other text
        /// yield false.
        /// </summary>
        public static bool ConvertStringToRtsEnable(string sRtsEnable)
        {
            if (string.IsNullOrEmpty(sRtsEnable))
            {
                return false;
            }

            string sEnable = sRtsEnable.ToLower();
            switch (sEnable)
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
        /// Gives one bool per item, in input order, so the result length equals values.Count unless
        /// an exception empties it.
        /// </summary>
        public static bool[] ConvertValuesToBoolArray(List<object> values)
        {
            try
            {
                if (values == null)
                {
                    return new bool[] { };
                }

                bool[] bArray = new bool[values.Count];
                int k = 0;

                foreach (var item in values)
                {
                    bool b;
                    // "1" and "0" are tested first because bool.TryParse accepts only
                    // "true"/"false" text, not digits.
                    if (item.ToString().ToUpper() == "1")
                    {
                        b = true;
                    }
                    else if (item.ToString().ToUpper() == "0")
                    {
                        b = false;
                    }
                    else
                    {
                        // A failed TryParse leaves b false, so text such as "yes" becomes false
                        // rather than failing.
                        bool.TryParse(item.ToString(), out b);
                    }
                    bArray[k] = b;
                    k++;
                }
                return bArray;
            }
            catch (Exception) { }

            // Reached only when the loop throws, for example on a null item whose ToString cannot
            // be called; any values converted before that are dropped.
            return new bool[] { };
        }

        /// <summary>
        /// Boxes each bool into the list in array order.
        /// </summary>
        public static List<object> ConvertArrayToListObject(bool[] array)
        {
            List<object> list = new List<object>();
            foreach (bool item in array)
            {
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Walks the words once, decoding each one, or each pair for 32-bit types, by the
        /// lowercased type; "string" words are gathered into one text appended at the end, and
        /// unknown types give the raw word.
        /// </summary>
        public static List<object> ConvertArrayToListObject(ushort[] array, int lenght, int bit, string type, string byteSwap)
        {
            List<object> list = new List<object>();
            string s = string.Empty;
            for (int i = 0; i < array.Length; i++)
            {
                switch (type.ToLower())
                {
                    // Reads lenght bits per word, starting at bit number bit (0 is the least
                    // significant). bit is never reset, so the next word continues at bit +
                    // lenght.
                    case "bit":
                        if (bit < 0)
                        {
                            return null;
                        }
                        // The binary text has no leading zeros, so bit n of the word sits at index
                        // sbin.Length - n - 1 counted from the left.
                        string sbin = DecimalToBinary(array[i]);
                        for (int j = 0; j < lenght; j++)
                        {
                            // The test passes only when bit is below sbin.Length. Example: word 5
                            // gives "101"; with bit 1 and lenght 2, index 1 yields "0" and index 0
                            // yields "1".
                            if (sbin.Length > bit - 1 && sbin.Length - bit - 1 >= 0)
                            {
                                list.Add(sbin[sbin.Length - bit - 1].ToString());
                            }
                            else
                            {
                                // A bit above the highest set bit adds the integer 0, whereas bits
                                // that exist add the text "1" or "0".
                                list.Add(0);
                            }
                            bit++;
                        }
                        break;
                    case "word":
                    case "word unsigned":
                        list.Add(array[i]);
                        break;
                    // Reinterprets the word as two's complement, so 65535 becomes -1.
                    case "word signed":
                        ushort u = array[i];
                        list.Add(ConvertUshortToShort(u));
                        break;
                    case "dword":
                    case "dword unsigned":
                        // A 32-bit value consumes this word and the next through ++i, with the
                        // first word passed as the high one; an odd word count makes the second
                        // read pass the end of the array and throw.
                        uint valueUint = ConvertToUint(array[i], array[++i], byteSwap);
                        list.Add(valueUint);
                        break;
                    case "dword signed":
                        int valueInt = ConvertToInt(array[i], array[++i], byteSwap);
                        list.Add(valueInt);
                        break;
                    case "string":
                        string msb = DecimalToBinary(array[i]);
                        // A word with more than 8 binary digits is split into a high byte and a
                        // low byte; a word below 256 is taken whole as the high part, so it still
                        // yields one character.
                        string auxLower = msb.Length > 8 ? msb.Substring(msb.Length - 8, 8) : "0";
                        string auxHigh = msb.Length > 8 ? msb.Substring(0, msb.Length - 8) : msb;

                        int valueLower = BinaryToDecimal(auxLower);
                        int valueHigh = BinaryToDecimal(auxHigh);

                        // The high byte comes before the low byte and zero bytes are left out.
                        // Example: 0x4142 gives "AB" and 0x0045 gives "E".
                        s = s + (valueHigh != 0 ? Char.ConvertFromUtf32(valueHigh) : "") + (valueLower != 0 ? Char.ConvertFromUtf32(valueLower) : "");
                        break;
                    case "float":
                        float valueFloat = ConvertToFloat(array[i], array[++i], byteSwap);
                        list.Add(valueFloat);
                        break;
                    default:
                        list.Add(array[i]);
                        break;
                }
            }
            // The gathered text is added as one final item, and only when at least one non-zero
            // byte was read.
            if (!string.IsNullOrEmpty(s))
            {
                list.Add(s);
            }
            return list;
        }

        /// <summary>
        /// Both words are padded to 16 digits so each yields exactly four hex digits, and the
        /// result is eight hex digits with the first word leading. Example: 0x1234 and 0x5678 give
        /// "12345678".
        /// </summary>
        public static string GetHexaFromUshorts(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            string firstBinary = Convert.ToString(valUshort1, 2);
            string secondBinary = Convert.ToString(valUshort2, 2);
            while (firstBinary.Length < 16)
            {
                firstBinary = "0" + firstBinary;
            }
            while (secondBinary.Length < 16)
            {
                secondBinary = "0" + secondBinary;
            }
            // The "swap" test is case-sensitive, unlike the endian tests. It exchanges the bytes
            // inside each word while keeping the words in place, so the example becomes
            // "34127856".
            if (byteSwap != null && byteSwap.Contains("swap"))
            {
                ReverseBinaryString(ref firstBinary, ref secondBinary);
            }


            string firstHex = BinaryToHex(firstBinary);
            string secondHex = BinaryToHex(secondBinary);


            return firstHex + secondHex;
        }


        /// <summary>
        /// Null, empty or "big-endian" text reads the eight hex digits as written. Convert.ToInt32
        /// with base 16 treats them as two's complement, so "FFFFFFFE" gives -2.
        /// </summary>
        public static int ConvertToInt(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            int i;
            string hexa = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);

            if (string.IsNullOrEmpty(byteSwap))
            {
                i = Convert.ToInt32(hexa, 16);
            }
            else if (byteSwap.ToLower().Contains("big-endian"))
            {
                i = Convert.ToInt32(hexa, 16);
            }
            else
            {
                // Any other byteSwap text reverses all four bytes: "12345678" becomes 0x78563412.
                // Combined with "swap", "34127856" reverses to "56781234", which exchanges only
                // the word order.
                byte[] bytes = HexaToByteArray(hexa);
                Array.Reverse(bytes);
                i = Convert.ToInt32(ByteArrayToString(bytes), 16);
            }

            return i;
        }

        /// <summary>
        /// Follows the same three branches as ConvertToInt but parses into uint, so eight hex
        /// digits never turn negative.
        /// </summary>
        public static uint ConvertToUint(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            uint i;
            string hexa = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);

            if (string.IsNullOrEmpty(byteSwap))
            {
                i = Convert.ToUInt32(hexa, 16);
            }
            else if (byteSwap.ToLower().Contains("big-endian"))
            {
                i = Convert.ToUInt32(hexa, 16);
            }
            else
            {
                byte[] bytes = HexaToByteArray(hexa);
                Array.Reverse(bytes);
                i = Convert.ToUInt32(ByteArrayToString(bytes), 16);
            }

            return i;
        }

        /// <summary>
        /// BitConverter.ToSingle reads bytes in the host's order, so the bytes here are reversed
        /// for big-endian input and left as they are for little-endian input.
        /// </summary>
        public static float ConvertToFloat(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            float f = 0;
            byte[] bytes = HexaToByteArray(GetHexaFromUshorts(valUshort1, valUshort2, byteSwap));

            // On a little-endian host, words 0x3F80 and 0x0000 give bytes 3F 80 00 00, reversed to
            // 00 00 80 3F, which read as 1.0f.
            if (string.IsNullOrEmpty(byteSwap))
            {
                Array.Reverse(bytes);
                f = BitConverter.ToSingle(bytes, 0);
            }
            else if (byteSwap.ToLower().Contains("big-endian"))
            {
                Array.Reverse(bytes);
                f = BitConverter.ToSingle(bytes, 0);
            }
            else
            {
                f = BitConverter.ToSingle(bytes, 0);
            }
            return f;
        }


        /// <summary>
        /// Convert.ToInt16 with base 2 treats 16 digits as two's complement, so 32768 gives -32768,
        /// while values below 32768 keep their value.
        /// </summary>
        public static short ConvertUshortToShort(ushort val)
        {
            string sUshort = DecimalToBinary(val);
            return BinaryToShort(sUshort);
        }

        /// <summary>
        /// Same reinterpretation at 32 bits: 4294967295 gives -1.
        /// </summary>
        public static int ConvertUintToInt(uint val)
        {
            string sUint = DecimalToBinary(val);
            return BinaryToInt(sUint);
        }

        /// <summary>
        /// Encodes each value by the lowercased type and appends the resulting words in input
        /// order; length is used by the string case, which writes length registers of two
        /// characters each.
        /// </summary>
        public static ushort[] ConvertValuesToUshortArray(List<object> values, int length, string type, string byteSwap)
        {
            if (values == null || type == null)
            {
                return new ushort[] { };
            }

            type = type.ToLower();
            if (type.Contains("dword") || type.Contains("float"))
            {
                length *= 2;
            }

            List<ushort> usArray = new List<ushort>();

            for (int i = 0; i < values.Count; i++)
            {
                // Each value is converted inside its own try, so a value that throws is skipped
                // and the rest are still encoded; the result can therefore be shorter than
                // expected.
                try
                {
                    switch (type)
                    {
                        case "bit":
                            // Bits cannot be encoded here and give null once any value is present;
                            // an empty list still returns an empty array.
                            return null;

                        case "word":
                        case "word unsigned":
                        // Unknown types fall into the unsigned word case, so text that does not
                        // parse as 0..65535 is skipped silently.
                        default:
                            ushort unsignedWord;
                            if (ushort.TryParse(values[i].ToString(), out unsignedWord))
                            {
                                usArray.Add(unsignedWord);
                            }
                            break;

                        // Accepts -32768..32767; values that do not fit a short give null and are
                        // skipped.
                        case "word signed":
                            ushort? signedWord = SingleSingled(values[i]);
                            if (signedWord != null)
                            {
                                usArray.Add((ushort)signedWord);
                            }
                            break;

                        // Each value adds two words, high half first, unless it fails to parse.
                        case "dword":
                        case "dword unsigned":
                            ushort[] valueDouble = DoubleWordSingle(values[i], byteSwap);
                            if (valueDouble != null)
                            {
                                usArray.Add(valueDouble[0]);
                                usArray.Add(valueDouble[1]);
                            }
                            break;

                        case "dword signed":

                            ushort[] valueDoubleSigned = DoubleWordSinged(values[i], byteSwap);
                            if (valueDoubleSigned != null)
                            {
                                usArray.Add(valueDoubleSigned[0]);
                                usArray.Add(valueDoubleSigned[1]);
                            }

                            break;

                        // Example: length 3 with "ABCDE" gives 0x4142, 0x4344 and 0x0045, which
                        // ConvertArrayToListObject reads back as "ABCDE".
                        case "string":

                            ushort[] valueString = StringToRaws(values[i].ToString(), 2 * length);
                            if (valueString != null)
                            {
                                usArray.AddRange(valueString);
                            }

                            break;

                        case "float":
                            ushort[] valueFloat = Float(values[i], byteSwap);
                            if (valueFloat != null)
                            {
                                usArray.Add(valueFloat[0]);
                                usArray.Add(valueFloat[1]);
                            }
                            break;

                    }
                }
                catch (Exception) { }
            }

            // Holds only the words of values that converted successfully.
            return usArray.ToArray();
        }

        /// <summary>
        /// Parses an int and splits its 32-bit two's complement pattern into a high and a low word,
        /// then applies the byteSwap rules in the same order as the decoders undo them.
        /// </summary>
        private static ushort[] DoubleWordSinged(object value, object byteSwap)
        {

            try
            {
                if (value == null)
                {
                    return null;
                }

                int i;
                if (!int.TryParse(value.ToString(), out i))
                {
                    return null;
                }

                // Convert.ToString of a negative int already yields 32 digits, so the padding
                // matters only for non-negative values.
                string sBinLH = Convert.ToString(i, 2);
                while (sBinLH.Length < 32)
                {
                    sBinLH = "0" + sBinLH;
                }

                string sMSB = sBinLH.Substring(0, 16);
                string sLSB = sBinLH.Substring(16, 16);

                if (byteSwap != null)
                {
                    // "little-endian" reverses the four bytes through KeepEndianBetweenSwap:
                    // 0x12345678 becomes 0x78563412, split into 0x7856 and 0x3412.
                    if (((string)byteSwap).ToLower().Contains("little-endian"))
                    {
                        string sBin = KeepEndianBetweenSwap(sMSB, sLSB, "int");
                        sMSB = sBin.Substring(0, 16);
                        sLSB = sBin.Substring(16, 16);
                    }
                    // "swap" then exchanges the bytes inside each word, so "little-endian swap"
                    // turns the example into 0x5678 and 0x1234, which only swaps the word order.
                    if (((string)byteSwap).Contains("swap"))
                    {
                        ReverseBinaryString(ref sMSB, ref sLSB);
                    }
                }

                ushort up = BinaryToUshort(sMSB);
                ushort lo = BinaryToUshort(sLSB);

                // The high word comes first, matching ConvertToInt, which takes the first word as
                // the high one.
                return new ushort[] { up, lo };
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// Follows DoubleWordSinged but parses a long, so the full unsigned range 0..4294967295 is
        /// reachable.
        /// </summary>
        private static ushort[] DoubleWordSingle(object value, object byteSwap)
        {

            try
            {
                if (value == null)
                {
                    return null;
                }

                long i;
                if (!long.TryParse(value.ToString(), out i))
                {
                    return null;
                }
                // Negatives and values past 32 bits are rejected here, because unsigned values go
                // through "dword signed" only when declared so.
                if (i < 0 || i > uint.MaxValue)
                {
                    return null;
                }

                // Values below 2^31 need padding to 32 digits before the split into two 16-digit
                // halves.
                string sBinLH = Convert.ToString(i, 2);
                while (sBinLH.Length < 32)
                {
                    sBinLH = "0" + sBinLH;
                }

                string sMSB = sBinLH.Substring(0, 16);
                string sLSB = sBinLH.Substring(16, 16);

                if (byteSwap != null)
                {
                    if (((string)byteSwap).ToLower().Contains("little-endian"))
                    {
                        string sBin = KeepEndianBetweenSwap(sMSB, sLSB, "uint");
                        sMSB = sBin.Substring(0, 16);
                        sLSB = sBin.Substring(16, 16);
                    }
                    if (((string)byteSwap).Contains("swap"))
                    {
                        ReverseBinaryString(ref sMSB, ref sLSB);
                    }
                }

                ushort up = BinaryToUshort(sMSB);
                ushort lo = BinaryToUshort(sLSB);

                return new ushort[] { up, lo };

            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Encodes the IEEE 754 bit pattern of the parsed float as two words, high first: 1.0 gives
        /// 0x3F80 and 0x0000 before any byteSwap handling.
        /// </summary>
        private static ushort[] Float(object value, object byteSwap)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }

                float f;
                // float.TryParse uses the current culture, so the decimal separator accepted
                // depends on the host settings.
                if (!float.TryParse(value.ToString(), out f))
                {
                    return null;
                }

                string sBin = FloatToString(f);
                while (sBin.Length < 32)
                {
                    sBin = "0" + sBin;
                }

                string sBinMSB = sBin.Substring(0, 16);
                string sBinLSB = sBin.Substring(16, 16);

                // Applies the same little-endian reversal and "swap" rules as the integer
                // encoders, with the "float" branch of KeepEndianBetweenSwap.
                if (byteSwap != null)
                {
                    if (((string)byteSwap).ToLower().Contains("little-endian"))
                    {
                        string finalBinary = KeepEndianBetweenSwap(sBinMSB, sBinLSB, "float");
                        sBinMSB = finalBinary.Substring(0, 16);
                        sBinLSB = finalBinary.Substring(16, 16);
                    }
                    if (((string)byteSwap).Contains("swap"))
                    {
                        ReverseBinaryString(ref sBinMSB, ref sBinLSB);
                    }
                }

                ushort msb = BinaryToUshort(sBinMSB);
                ushort lsb = BinaryToUshort(sBinLSB);

                return new ushort[] { msb, lsb };
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// Gives the float's raw 32 bits as digits, most significant first, without changing the
        /// bit pattern.
        /// </summary>
        private static string FloatToString(float f)
        {
            // GetBytes and ToInt32 both use the host byte order, so the round trip keeps the exact
            // bit pattern.
            int intFloat = BitConverter.ToInt32(BitConverter.GetBytes(f), 0);

            string sBin = Convert.ToString(intFloat, 2);
            while (sBin.Length < 32)
            {
                sBin = "0" + sBin;
            }

            return sBin;
        }

        /// <summary>
        /// Exchanges the two 8-digit halves inside each 16-digit string, keeping each string in its
        /// own variable; both must hold at least 16 digits.
        /// </summary>
        private static void ReverseBinaryString(ref string lsb, ref string msb)
        {
            string[] msbBytes = new string[2];
            msbBytes[0] = msb.Substring(0, 8);
            msbBytes[1] = msb.Substring(8, 8);


            string[] lsbBytes = new string[2];
            lsbBytes[0] = lsb.Substring(0, 8);
            lsbBytes[1] = lsb.Substring(8, 8);

            lsb = lsbBytes[1] + lsbBytes[0];
            msb = msbBytes[1] + msbBytes[0];
        }

        /// <summary>
        /// Reverses the four bytes of msb+lsb on a little-endian host by building them in
        /// big-endian order and letting BitConverter read them in host order, then returns 32
        /// digits.
        /// </summary>
        private static string KeepEndianBetweenSwap(string msb, string lsb, object type)
        {
            byte[] bytes = HexaToByteArray(BinaryToHex(msb) + BinaryToHex(lsb));
            string s;
            // The type is compared exactly, so only "int" and "float" pick their branches and any
            // other text takes the unsigned path.
            if ((string)type == "int")
            {
                s = Convert.ToString(BitConverter.ToInt32(bytes, 0), 2);
            }
            else if ((string)type == "float")
            {
                s = FloatToString(BitConverter.ToSingle(bytes, 0));
            }
            else
            {
                // The cast to long keeps Convert.ToString from producing a signed pattern, so the
                // digits stay unsigned.
                s = Convert.ToString((long)BitConverter.ToUInt32(bytes, 0), 2);
            }

            while (s.Length < 32)
            {
                s = "0" + s;
            }
            return s;
        }

        /// <summary>
        /// Writes values in order into consecutive bits of fullValue, starting at bit. Example:
        /// fullValue 0, bit 2 and {"1", "true"} set bits 2 and 3, giving 12.
        /// </summary>
        public static ushort ConvertValuesToUShortBit(List<object> values, ushort fullValue, int bit)
        {
            ushort ushortRes = fullValue;
            for (int i = 0; i < values.Count; i++)
            {
                ushortRes = ConvertByteaToUshort(ushortRes, values[i].ToString(), bit);
                bit++;
            }
            return ushortRes;
        }

        /// <summary>
        /// Throws when the text has more than 16 digits or characters other than '0' and '1'.
        /// </summary>
        public static ushort BinaryToUshort(string bin)
        {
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

        /// <summary>
        /// Parses as a 64-bit value and then narrows to int, so 32 one-digits give -1.
        /// </summary>
        public static int BinaryToDecimal(string bin)
        {
            return (int)Convert.ToInt64(bin, 2);
        }


        /// <summary>
        /// Left-pads to a whole number of bytes, so "101" becomes "00000101" and gives "05";
        /// letters come out in upper case.
        /// </summary>
        public static string BinaryToHex(string binary)
        {
            if (binary.Length % 8 != 0)
            {
                binary = binary.PadLeft(((binary.Length / 8) + 1) * 8, '0');
            }
            System.Text.StringBuilder result = new System.Text.StringBuilder(binary.Length / 8 + 1);
            string eightBits;

            for (int i = 0; i < binary.Length; i += 8)
            {
                eightBits = binary.Substring(i, 8);
                result.AppendFormat("{0:X2}", Convert.ToByte(eightBits, 2));
            }

            return result.ToString();
        }

        /// <summary>
        /// Writes two lower-case hex digits per byte; Convert.ToInt32 and Convert.ToUInt32 with
        /// base 16 accept either case.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            System.Text.StringBuilder hex = new System.Text.StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        /// <summary>
        /// Takes two digits from each even index; an odd count of hex digits makes the last
        /// Substring throw.
        /// </summary>
        public static byte[] HexaToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        /// <summary>
        /// Collects remainders least significant first and then reverses them: 6 gives 0, 1, 1,
        /// which reverse to "110".
        /// </summary>
        public static string DecimalToBinary(long Decimal)
        {
            long lsb;
            string sBin = "";

            while (Decimal > 0)
            {
                lsb = Decimal % 2;
                sBin += lsb.ToString();
                Decimal /= 2;
            }

            if (!string.IsNullOrEmpty(sBin))
            {
                char[] delimiters = sBin.ToCharArray();
                Array.Reverse(delimiters);
                sBin = new string(delimiters);
            }
            else
            {
                // Zero and negative input both give "0", because the loop never runs for them.
                sBin = "0";
            }

            return sBin;
        }

        /// <summary>
        /// Maps a short to the word holding its two's complement, or null when the text is not a
        /// short.
        /// </summary>
        private static ushort? SingleSingled(object value)
        {
            short s;
            if (short.TryParse(value.ToString(), out s))
            {
                ushort ushortTemp = 0;
                if (s < 0)
                {
                    // For negatives, 65536 + s gives the unsigned pattern: -1 gives 65535 and
                    // -32768 gives 32768.
                    ushortTemp = (ushort)((65535 + s) + 1);
                }
                else
                {
                    if (!ushort.TryParse(value.ToString(), out ushortTemp))
                    {
                        return null;
                    }
                }
                return ushortTemp;
            }
            return null;
        }

        /// <summary>
        /// Packs text two ASCII characters per word, first character in the high byte, and pads
        /// with zero words up to x/2 + x%2 registers.
        /// </summary>
        private static ushort[] StringToRaws(object o, int x)
        {
            try
            {
                if (o is not string)
                {
                    return null;
                }

                // Text longer than x characters is cut to its first x characters.
                if (((string)o).Length > x)
                {
                    o = ((string)o).Substring(0, x);
                }

                List<ushort> valueArrayUshort = new List<ushort>();
                // Encoding.ASCII turns characters outside ASCII into '?'.
                byte[] byteArray = System.Text.Encoding.ASCII.GetBytes((string)o);
                int[] decimalArray = new int[byteArray.Length];
                string[] sBin = new string[decimalArray.Length];
                int index = 0;


                //convert decimal to binary
                for (int i = 0; i < byteArray.Length; i++)
                {
                    decimalArray[i] = byteArray[i];
                    sBin[i] = DecimalToBinary(decimalArray[i]);
                }

                //align binaries to eight bits
                for (int i = 0; i < sBin.Length; i++)
                {
                    while (sBin[i].Length < 8)
                    {
                        sBin[i] = "0" + sBin[i];
                    }
                }

                // One slot per character pair, rounded up, so five characters need three words.
                string[] sBinRealign = new string[sBin.Length / 2 + sBin.Length % 2];

                //realign byte array
                for (int i = 0; i < sBinRealign.Length; i++)
                {
                    // A trailing odd character stands alone, so it lands in the low byte of the
                    // last word.
                    sBinRealign[i] = (sBin.Length > index ? sBin[index] : "") + (sBin.Length > index + 1 ? sBin[index + 1] : "");
                    index = index + 2;
                }

                for (int i = 0; i < sBinRealign.Length; i++)
                {
                    while (sBinRealign[i].Length < 8)
                    {
                        sBinRealign[i] = "0" + sBinRealign[i];
                    }

                    var element = (ushort)BinaryToDecimal(sBinRealign[i]);
                    valueArrayUshort.Add(element);
                }

                //fix quantity of registers
                for (int i = sBinRealign.Length; i < x / 2 + x % 2; i++)
                {
                    // Adds zero words until the count reaches x/2 + x%2 registers, so short text
                    // still fills its registers.
                    valueArrayUshort.Add(0);
                }

                var valUshorts = valueArrayUshort.ToArray();
                return valUshorts;
            }
            catch (Exception)
            {

            }
            return null;
        }

        private static ushort[] FloatToUshorts(object value)
        {
            ushort lowWord = 0;
            ushort highWord = 0;
            float f;
            if (!float.TryParse((string)value, out f))
            {
                return null;
            }

            var intFloat = BitConverter.ToInt32(BitConverter.GetBytes(f), 0);
            var bin = Convert.ToString(intFloat, 2);
            string lowBits;
            if (bin.Length > 15)
            {
                lowBits = bin.Substring(bin.Length - 16, 16);
            }
            else
            {
                lowBits = "0";
            }
            var highBits = bin.Substring(0, bin.Length - 16 > 0 ? bin.Length - 16 : bin.Length);
            lowWord = (ushort)BinaryToDecimal(lowBits);
            highWord = (ushort)BinaryToDecimal(highBits);
            return new ushort[] { lowWord, highWord };
        }

        private static byte[] ValueToNetworkBytes(object value, int count = 2)
        {
            int[] values = new int[count];
            byte[] result;

            if (count > 0)
            {
                try
                {
                    values[0] = Convert.ToInt16((string)value);
                }
                catch (SystemException)
                {
                    values[0] = Convert.ToUInt16((string)value);
                }
            }

            result = new byte[count * 2];
            for (int k = 0; k < count; k++)
            {
                byte[] bytes = BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((short)values[k]));
                result[k * 2] = bytes[0];
                result[k * 2 + 1] = bytes[1];
            }
            return result;
        }

        /// <summary>
        /// Sets or clears bit number bit of fullValue from "0", "1" or "true"/"false" text and
        /// keeps every other bit; unparsable text clears the bit.
        /// </summary>
        private static ushort ConvertByteaToUshort(ushort fullValue, object value, int bit)
        {
            bool b;
            if ((string)value == "0")
            {
                b = false;
            }
            else if ((string)value == "1")
            {
                b = true;
            }
            else
            {
                bool.TryParse((string)value, out b);
            }

            string sBin = DecimalToBinary(fullValue);
            // Pads with leading zeros until index bit exists, counted from the right.
            while (sBin.Length - 1 < bit)
            {
                sBin = "0" + sBin;
            }

            var binRev = "";
            int position = 1;
            // Rebuilds the digits from right to left; position counts from 1 at the least
            // significant digit.
            for (int i = sBin.Length; i > 0; i--)
            {
                // This test holds when position equals bit + 1. Example: fullValue 5 ("101") with
                // bit 1 and true gives "111", which is 7.
                if (i == sBin.Length - bit)
                {
                    binRev = (b ? 1 : 0) + binRev;
                }
                else
                {
                    binRev = sBin[sBin.Length - position] + binRev;
                }
                position++;
            }

            return (ushort)BinaryToDecimal(binRev);
        }
    }

}
