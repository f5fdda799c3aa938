/*
 * Converts between configuration text and System.IO.Ports settings, and between arrays of 16-bit
 * words and typed values such as bits, signed and unsigned 16- and 32-bit integers, floats and
 * ASCII text. Reading goes through ConvertArrayToListObject, which walks the words and pairs two
 * consecutive words for each 32-bit value using ConvertToInt, ConvertToUint and ConvertToFloat.
 * Writing goes through ConvertValuesToUshortArray and ConvertValuesToUShortBit, which parse each
 * value's text and split it back into words. Most conversions pass through binary or hex strings
 * padded to 16 or 32 digits rather than bit shifts. A byteSwap text steers ordering: containing
 * "swap" exchanges the two bytes inside each word, while "big-endian" or "little-endian" decides
 * the order of all four bytes of a 32-bit value.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;


namespace SvDrivers
{
    public class Converters
    {
        /// <summary>
        /// Matching ignores case; null, empty or unrecognised text all fall back to Parity.None, so
        /// a misspelt setting yields no parity instead of an error.
        /// </summary>
        public static Parity ConvertStringToParity(string sParity)
        {
            string parity = null;
            if (!string.IsNullOrEmpty(sParity))
            {
                parity = sParity.ToLower();
                if (parity == "odd") return Parity.Odd;
                else if (parity == "even") return Parity.Even;
                else if (parity == "mark") return Parity.Mark;
                else if (parity == "space") return Parity.Space;
                else if (parity == "none") return Parity.None;
                else return Parity.None;
            }
            else return Parity.None;
        }

        /// <summary>
        /// Accepts "none", "1", "2" and "1.5"; any other text, null or empty gives StopBits.One.
        /// </summary>
        public static StopBits ConvertStringToStopBits(string sStopBits)
        {
            string stopBits = null;
            if (!string.IsNullOrEmpty(sStopBits))
            {
                stopBits = sStopBits.ToLower();
                if (stopBits == "none") return StopBits.None;
                else if (stopBits == "1") return StopBits.One;
                else if (stopBits == "2") return StopBits.Two;
                else if (stopBits == "1.5") return StopBits.OnePointFive;
                else return StopBits.One;
            }
            else return StopBits.One;
        }

        /// <summary>
        /// Only "enable" in any case gives true; "disable", any other text, null and empty all give
        /// false.
        /// </summary>
        public static bool ConvertStringToRtsEnable(string sRtsEnable)
        {
            string rtsEnable = null;
            if (!string.IsNullOrEmpty(sRtsEnable))
            {
                rtsEnable = sRtsEnable.ToLower();
                if (rtsEnable == "enable") return true;
                else if (rtsEnable == "disable") return false;
                return false;
            }
            else return false; ;
        }

        /// <summary>
        /// Each element's text maps to one entry: "1" is true, "0" is false, and anything else goes
        /// through bool.TryParse, which accepts "true" or "false" in any case and leaves false when
        /// parsing fails. A null list gives an empty array.
        /// </summary>
        public static bool[] ConvertValuesToBoolArray(List<object> values)
        {
            try
            {
                if (values == null) return new bool[] { };
                bool[] boolean = new bool[values.Count];
                int index = 0;
                foreach (var i in values)
                {
                    // A null element throws on ToString; the catch then discards the whole result
                    // and an empty array comes back, not a partial one.
                    if (i.ToString().ToUpper() == "1") boolean[index] = true;
                    else if (i.ToString().ToUpper() == "0") boolean[index] = false;
                    else bool.TryParse(i.ToString(), out boolean[index]);
                    index++;
                }
                return boolean;
            }
            catch (Exception ex) { };
            return new bool[] { };
        }


        /// <summary>
        /// Boxes each bool in order; a null array throws in the foreach.
        /// </summary>
        public static List<object> ConvertArrayToListObject(bool[] array)
        {
            List<object> values = new List<object>();
            foreach (var i in array) values.Add(i);
            return values;
        }

        /// <summary>
        /// Decodes words by type, ignoring case; an unmatched type adds each word unchanged as a
        /// ushort, and a null type throws once the array is non-empty. Two-word types consume the
        /// current word and the next one by advancing i inside the case, so an odd word count for
        /// those types throws IndexOutOfRangeException. For "string", the characters of all words
        /// are gathered and appended as one final string after any other entries.
        /// </summary>
        public static List<object> ConvertArrayToListObject(ushort[] array, int lenght, int bit, string type, string byteSwap)
        {
            List<object> values = new List<object>();
            string txt = string.Empty;
            for (int i = 0; i < array.Length; i++)
            {
                switch (type.ToLower())
                {
                    case "bit":
                        {
                            // A negative start bit gives null for the whole call. Each word
                            // contributes lenght entries, with positions counted from the least
                            // significant bit; bit is not reset, so a second word continues from
                            // the position where the first stopped.
                            if (bit < 0) return null;
                            string binar = DecimalToBinary(array[i]);

                            for (int j = 0; j < lenght; j++)
                            {
                                // binar has no leading zeros, so a position above its highest set
                                // bit is out of range and yields int 0, while in-range positions
                                // yield the string "1" or "0". Example: word 5 gives "101"; bit 0
                                // reads index 2 ('1'), bit 1 reads '0', bit 2 reads '1', and bit 3
                                // falls back to 0.
                                if ((binar.Length > (bit - 1)) && ((binar.Length - bit - 1) >= 0)) values.Add(binar[binar.Length - bit - 1].ToString());
                                else values.Add(0);
                                bit++;
                            }
                        }
                        break;

                    case "word signed":
                        {
                            ushort s1 = array[i];
                            // Reinterprets the word as two's complement, e.g. 65535 becomes -1 and
                            // 32768 becomes -32768.
                            values.Add(ConvertUshortToShort(s1));
                        }
                        break;

                    case "dword signed":
                        {
                            // array[++i] takes the next word as the second half and also makes the
                            // outer loop skip it.
                            int s1 = ConvertToInt(array[i], array[++i], byteSwap);
                            values.Add(s1);
                        }
                        break;

                    case "dword":
                    case "dword unsigned":
                        {
                            uint s1 = ConvertToUint(array[i], array[++i], byteSwap);
                            values.Add(s1);
                        }
                        break;

                    case "string":
                        {
                            // Splits the word into a low byte (last eight binary digits) and a
                            // high byte (the rest). A word below 256 has at most eight digits, so
                            // its value is used as the only character. Example: 0x4142 gives high
                            // 0x41 'A' and low 0x42 'B', producing "AB" for big-endian or empty
                            // byteSwap and "BA" otherwise; zero bytes add nothing, so all-zero
                            // padding words vanish from the text.
                            string str = DecimalToBinary(array[i]);
                            string binar7 = str.Length > 8 ? str.Substring(str.Length - 8, 8) : "0";
                            string binar8 = str.Length > 8 ? str.Substring(0, str.Length - 8) : str;
                            int i1 = BinaryToDecimal(binar7);
                            int i2 = BinaryToDecimal(binar8);
                            if (string.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
                            {
                                txt += (i2 != 0 ? char.ConvertFromUtf32(i2) : "") + (i1 != 0 ? char.ConvertFromUtf32(i1) : "");
                            }
                            else
                            {
                                txt += (i1 != 0 ? char.ConvertFromUtf32(i1) : "") + (i2 != 0 ? char.ConvertFromUtf32(i2) : "");

                            }
                        }
                        break;

                    case "float":
                        {
                            float s1 = ConvertToFloat(array[i], array[++i], byteSwap);
                            values.Add(s1);
                        }
                        break;

                    default:
                        values.Add(array[i]);
                        break;
                }
            }
            // Text is only added when at least one non-zero byte was found.
            if (!string.IsNullOrEmpty(txt)) values.Add(txt);
            return values;
        }

        /// <summary>
        /// Pads each word to 16 binary digits so byte boundaries sit at fixed positions, optionally
        /// swaps the bytes inside each word, and returns eight uppercase hex digits with the first
        /// word first. Example: 0x1234 and 0x5678 give "12345678", or "34127856" when byteSwap
        /// contains "swap"; that test is case-sensitive. The endian words are handled by the
        /// callers, not here.
        /// </summary>
        public static string GetHexaFromUshorts(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            string str1 = Convert.ToString(valUshort1, 2);
            if (str1.Length < 16)
                for (int index = str1.Length; index < 16; ++index)
                    str1 = "0" + str1;
            string str2 = Convert.ToString((int)valUshort2, 2);
            if (str2.Length < 16)
                for (int index = str2.Length; index < 16; ++index)
                    str2 = "0" + str2;
            string s;
            string mystring;
            if (byteSwap != null && byteSwap.Contains("swap"))
                Converters.SwapBytes(ref str1, ref str2);
            s = BinaryToHex(str1);
            mystring = BinaryToHex(str2);
            return s + mystring;
        }

        /// <summary>
        /// Convert.ToInt32 with base 16 reads eight hex digits as two's complement, so "FFFFFFFF"
        /// is -1. With null, empty or "big-endian" byteSwap the first word is the high half; any
        /// other non-empty byteSwap reverses all four bytes. Example: 0x1234 and 0x5678 with
        /// "little-endian" give bytes 12 34 56 78, reversed to 0x78563412.
        /// </summary>
        public static int ConvertToInt(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            int num;

            string hexaFromUshorts = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);

            if (string.IsNullOrEmpty(byteSwap))
                num = Convert.ToInt32(hexaFromUshorts, 16);
            else if (!byteSwap.ToLower().Contains("big-endian"))
            {
                byte[] buffer = HexaToByteArray(hexaFromUshorts);
                Array.Reverse((Array)buffer);
                num = Convert.ToInt32(ByteArrayToString(buffer), 16);
            }
            else
                num = Convert.ToInt32(hexaFromUshorts, 16);

            return num;
        }

        /// <summary>
        /// Same ordering rules as ConvertToInt, but the hex text is read as unsigned, so "FFFFFFFF"
        /// gives 4294967295.
        /// </summary>
        public static uint ConvertToUint(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            string hexaFromUshorts = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
            uint num;
            if (string.IsNullOrEmpty(byteSwap))
                num = Convert.ToUInt32(hexaFromUshorts, 16);
            else if (!byteSwap.ToLower().Contains("big-endian"))
            {
                byte[] buffer = HexaToByteArray(hexaFromUshorts);
                Array.Reverse((Array)buffer);
                num = Convert.ToUInt32(ByteArrayToString(buffer), 16);
            }
            else
                num = Convert.ToUInt32(hexaFromUshorts, 16);

            return num;
        }

        /// <summary>
        /// BitConverter reads bytes in host order. On a little-endian host, reversing for null,
        /// empty or "big-endian" byteSwap makes the first word the high half, matching
        /// ConvertToInt; other byteSwap texts leave the bytes as they are, which puts the first
        /// word's bytes lowest. Example: 0x4120 and 0x0000 big-endian give bytes 41 20 00 00,
        /// reversed to 00 00 20 41 and read as 0x41200000, which is 10.0f.
        /// </summary>
        public static float ConvertToFloat(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            float num;

            byte[] bytes = HexaToByteArray(GetHexaFromUshorts(valUshort1, valUshort2, byteSwap));
            if (string.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
            {
                Array.Reverse((Array)bytes);
                num = BitConverter.ToSingle(bytes, 0);
            }
            else
                num = BitConverter.ToSingle(bytes, 0);

            return num;
        }

        /// <summary>
        /// Exchanges the high and low byte of one word when byteSwap is set and not big-endian,
        /// e.g. 0x1234 becomes 0x3412; otherwise the word comes back unchanged. Padding to 16
        /// digits puts the byte boundary at position 8.
        /// </summary>
        public static ushort ConvertUShortToUShort(ushort val, string byteSwap)
        {
            ushort new_val;
            string str1 = DecimalToBinary((long)val);
            while (str1.Length < 16)
                str1 = "0" + str1;
            if (!string.IsNullOrEmpty(byteSwap) && !byteSwap.ToLower().Contains("big-endian"))
            {
                string str2 = str1.Substring(0, 8);
                str1 = str1.Substring(8, 8) + str2;
                new_val = Converters.BinaryToUshort(str1);
            }
            else
                new_val = val;

            return new_val;
        }

        /// <summary>
        /// DecimalToBinary drops leading zeros, so only words of 32768 or more reach 16 digits and
        /// come back negative.
        /// </summary>
        public static short ConvertUshortToShort(ushort val)
        {
            return Converters.BinaryToShort(Converters.DecimalToBinary((long)val));
        }

        /// <summary>
        /// Same reinterpretation for 32 bits: 4294967295 becomes -1, while values below 2^31 keep
        /// their value.
        /// </summary>
        public static int ConvertUintToInt(uint val)
        {
            return Converters.BinaryToInt(Converters.DecimalToBinary((long)val));
        }

        /// <summary>
        /// Encodes each value's text into words according to type, matched exactly after lowering
        /// case; unknown types parse each value as a plain ushort. A null list or type gives an
        /// empty array. Values that fail to parse, helpers that return null and exceptions for one
        /// element all drop that value silently, so the result can be shorter than expected and
        /// later words move forward.
        /// </summary>
        public static ushort[] ConvertValuesToUshortArray(List<object> values, int length, string type, string byteSwap)
        {
            if (values == null || type == null)
                return new ushort[0];
            string lower = type.ToLower();

            if (lower.Contains("dword") || lower.Contains("float"))
                length *= 2;

            List<ushort> source = new List<ushort>();
            for (int index = 0; index < values.Count; ++index)
            {
                try
                {
                    switch (lower)
                    {
                        case "bit":
                            // For "bit" the call yields null only when the list is non-empty; an
                            // empty list returns an empty array because the loop never runs.
                            return null;
                        case "word signed":
                            // Negative shorts are stored as their two's complement word, e.g. -1
                            // as 65535.
                            ushort? nullable = Converters.ShortToUshort(values[index]);
                            if (nullable.HasValue)
                            {
                                source.Add(nullable.Value);
                                break;
                            }
                            break;
                        case "dword":
                        case "dword unsigned":
                            // A 32-bit value adds two words, high half first unless byteSwap
                            // reorders them.
                            ushort[] arrUshorts2 = Converters.UintToUshorts(values[index], (object)byteSwap);
                            if (arrUshorts2 != null)
                            {
                                source.Add(arrUshorts2[0]);
                                source.Add(arrUshorts2[1]);
                                break;
                            }
                            break;
                        default:
                            ushort result;
                            // Unparsable or out-of-range text, such as "-1" or "70000", is
                            // skipped.
                            if (ushort.TryParse(values[index].ToString(), out result))
                            {
                                source.Add(result);
                                break;
                            }
                            break;
                        case "dword signed":
                            ushort[] arrUshorts1 = Converters.IntToUshorts(values[index], (object)byteSwap);
                            if (arrUshorts1 != null)
                            {
                                source.Add(arrUshorts1[0]);
                                source.Add(arrUshorts1[1]);
                                break;
                            }
                            break;
                        case "string":
                            // Each string is cut to 2 * length ASCII characters and padded with
                            // zero words up to length words, so length counts words here.
                            ushort[] numArray = Converters.StringToUshorts(values[index].ToString(), 2 * length, (object)byteSwap);
                            if (numArray != null)
                            {
                                source.AddRange((IEnumerable<ushort>)numArray);
                                break;
                            }
                            break;
                        case "float":
                            ushort[] arrUshorts3 = Converters.FloatToUshorts(values[index], (object)byteSwap);
                            if (arrUshorts3 != null)
                            {
                                source.Add(arrUshorts3[0]);
                                source.Add(arrUshorts3[1]);
                                break;
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {

                }
            }
            return source.ToArray();
        }

        /// <summary>
        /// Turns a value's text into two words holding a 32-bit signed integer, high half first.
        /// Convert.ToString with base 2 writes negatives as 32 two's complement digits, so padding
        /// only matters for positives. "little-endian" in any case reverses all four bytes through
        /// ReverseByteOrder, then a case-sensitive "swap" exchanges the bytes inside each word.
        /// Example: 305419896 (0x12345678) gives 0x1234, 0x5678, or 0x7856, 0x3412 with
        /// "little-endian" on a little-endian host. Unparsable text, null o, or a non-string p (its
        /// as cast is null and throws) give null.
        /// </summary>
        private static ushort[] IntToUshorts(object o, object p)
        {
            ushort[] numArray = (ushort[])null;
            try
            {
                if (o != null)
                {
                    int result;
                    if (int.TryParse(o.ToString(), out result))
                    {
                        string s = Convert.ToString(result, 2);
                        if (s.Length < 32)
                            for (int index = s.Length; index < 32; ++index)
                                s = "0" + s;
                        string hexa1 = s.Substring(0, 16);
                        string hexa2 = s.Substring(16, 16);
                        if (p != null)
                        {
                            if ((p as string).ToLower().Contains("little-endian"))
                            {
                                s = Converters.ReverseByteOrder((object)hexa1, (object)hexa2, (object)"int");
                                hexa1 = s.Substring(0, 16);
                                hexa2 = s.Substring(16, 16);
                            }
                            if ((p as string).Contains("swap"))
                                Converters.SwapBytes(ref hexa1, ref hexa2);
                        }
                        numArray = new ushort[2]
                        {
                            Converters.BinaryToUshort(hexa1),
                            Converters.BinaryToUshort(hexa2)
                        };
                    }
                }
            }
            catch (Exception ex) { }
            return numArray;
        }

        /// <summary>
        /// Same layout as IntToUshorts for unsigned values; parsing as long and checking the range
        /// 0 to uint.MaxValue turns negative or too large text into null instead of wrapping.
        /// </summary>
        private static ushort[] UintToUshorts(object o, object p)
        {
            ushort[] numArray = (ushort[])null;
            try
            {
                if (o != null)
                {
                    long result;
                    if (long.TryParse(o.ToString(), out result) && result >= 0L && result <= (long)uint.MaxValue)
                    {
                        string str = Convert.ToString(result, 2);
                        if (str.Length < 32)
                            for (int index = str.Length; index < 32; ++index)
                                str = "0" + str;
                        string hexa1 = str.Substring(0, 16);
                        string hexa2 = str.Substring(16, 16);
                        if (p != null)
                        {
                            if ((p as string).ToLower().Contains("little-endian"))
                            {
                                str = Converters.ReverseByteOrder((object)hexa1, (object)hexa2, (object)"uint");
                                hexa1 = str.Substring(0, 16);
                                hexa2 = str.Substring(16, 16);
                            }
                            if ((p as string).Contains("swap"))
                                Converters.SwapBytes(ref hexa1, ref hexa2);
                        }
                        numArray = new ushort[2]
                        {
                        Converters.BinaryToUshort(hexa1),
                        Converters.BinaryToUshort(hexa2)
                        };
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return numArray;
        }

        /// <summary>
        /// Parses the text with float.TryParse under the current culture, takes the IEEE 754 bit
        /// pattern from FloatToBinary and splits it into high and low words with the same
        /// reordering as IntToUshorts. Example: "10" gives 0x4120 and 0x0000.
        /// </summary>
        private static ushort[] FloatToUshorts(object o, object p)
        {
            ushort[] numArray = (ushort[])null;
            try
            {
                if (o != null)
                {
                    float result;
                    if (float.TryParse(o.ToString(), out result))
                    {
                        string hexa1 = Converters.FloatToBinary(result);
                        if (hexa1.Length < 32)
                            for (int index = hexa1.Length; index < 32; ++index)
                                hexa1 = "0" + hexa1;
                        string binary1 = hexa1.Substring(0, 16);
                        string binary2 = hexa1.Substring(16, 16);
                        if (p != null)
                        {
                            if ((p as string).ToLower().Contains("little-endian"))
                            {
                                hexa1 = Converters.ReverseByteOrder((object)binary1, (object)binary2, (object)"float");
                                binary1 = hexa1.Substring(0, 16);
                                binary2 = hexa1.Substring(16, 16);
                            }
                            if ((p as string).Contains("swap"))
                                Converters.SwapBytes(ref binary1, ref binary2);
                        }
                        numArray = new ushort[2]
                        {
              Converters.BinaryToUshort(binary1),
              Converters.BinaryToUshort(binary2)
                        };
                    }
                }
            }
            catch (Exception ex) { }
            return numArray;
        }

        /// <summary>
        /// Returns the 32 bits of the float as '0' and '1' characters, sign bit first, by testing
        /// each bit of the reinterpreted int; index 0 of the result is bit 31. Example: 10.0f, bit
        /// pattern 0x41200000, starts "0100000100100000" followed by sixteen zeros.
        /// </summary>
        private static string FloatToBinary(float o)
        {
            char[] binaryString = new char[32];
            // Convert the float number into a 32-bit binary (this is an int)
            var denaryInt = BitConverter.ToInt32(BitConverter.GetBytes(o), 0);

            for (int index = 0; index < binaryString.Length; index++)
            {
                int tmp = denaryInt & (1 << index);
                if (tmp > 0) tmp = 1;

                // Only the first character of tmp's text is kept, so 0, 1 and the negative
                // sign-bit case each give one character.
                binaryString[binaryString.Length - index - 1] = tmp.ToString()[0];
            }

            // The sign bit gives a negative mask, so it is written as '-' above
            if (binaryString.Length > 0 && binaryString[0] == '-') binaryString[0] = '1';

            // Return a string of binary representing the float passed in, i.e. 1101100001...
            return new string(binaryString);
        }

        /// <summary>Swaps the two bytes inside each of two 16-bit binary strings.</summary>
        private static void SwapBytes(ref string sIncoming, ref string sIncoming2)
        {
            // Both inputs must have at least 16 characters or Substring throws; characters past
            // the sixteenth are dropped. Example: "0001001000110100" (0x1234) becomes
            // "0011010000010010" (0x3412).
            string[] strArray1 = new string[2];
            string[] strArray2 = new string[2];
            strArray2[0] = sIncoming.Substring(0, 8);
            strArray2[1] = sIncoming.Substring(8, 8);
            strArray1[0] = sIncoming2.Substring(0, 8);
            strArray1[1] = sIncoming2.Substring(8, 8);
            sIncoming = strArray2[1] + strArray2[0];
            sIncoming2 = strArray1[1] + strArray1[0];
        }

        /// <summary>
        /// Reverses the four bytes held in two 16-digit binary strings and returns a 32-digit
        /// binary string. HexaToByteArray yields the bytes in written order and BitConverter reads
        /// them in host order, so on a little-endian host the first byte becomes the lowest. q
        /// picks how the bytes are read back: "int" and "uint" keep the bit pattern, "float" goes
        /// through FloatToBinary, and any other text is treated like "uint".
        /// </summary>
        private static string ReverseByteOrder(object o, object p, object q)
        {
            byte[] bytes = Converters.HexaToByteArray(Converters.BinaryToHex((string)o) + Converters.BinaryToHex((string)p));
            string str;
            switch ((string)q)
            {
                case "int":
                    str = Convert.ToString(BitConverter.ToInt32(bytes, 0), 2);
                    break;
                case "uint":
                    str = Convert.ToString((long)BitConverter.ToUInt32(bytes, 0), 2);
                    break;
                case "float":
                    str = Converters.FloatToBinary(BitConverter.ToSingle(bytes, 0));
                    break;
                default:
                    str = Convert.ToString((long)BitConverter.ToUInt32(bytes, 0), 2);
                    break;
            }

            // Positive results lose leading zeros in Convert.ToString; padding restores the 32
            // digits that callers split at position 16.
            if (str.Length < 32)
            {
                for (int index = str.Length; index < 32; ++index)
                    str = "0" + str;
            }

            return str;
        }

        /// <summary>
        /// Writes each value into consecutive bits of fullValue, starting at bit and counting from
        /// the least significant bit; positions past 15 are left untouched by SetBit. Example:
        /// fullValue 0, values "1" and "true", bit 3 sets bits 3 and 4, giving 24. A null list or
        /// element throws.
        /// </summary>
        public static ushort ConvertValuesToUShortBit(List<object> values, ushort fullValue, int bit)
        {
            ushort value_new = fullValue;
            for (int i = 0; i < values.Count; i++)
            {
                value_new = SetBit(value_new, values[i].ToString(), bit);
                bit++;
            }
            return value_new;
        }

        /// <summary>
        /// More than 16 digits or characters other than 0 and 1 make Convert throw.
        /// </summary>
        public static ushort BinaryToUshort(string bin)
        {
            return Convert.ToUInt16(bin, 2);
        }

        /// <summary>
        /// Exactly 16 digits with a leading 1 read as negative two's complement; shorter strings
        /// always give a non-negative value.
        /// </summary>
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
            return (int)Convert.ToInt64(bin, 2);
        }
        /// <summary>
        /// Left-pads to a whole number of bytes and writes two uppercase hex digits per byte, e.g.
        /// "101" becomes "05" and a 16-digit word becomes four digits.
        /// </summary>
        public static string BinaryToHex(string binary)
        {
            StringBuilder builder = new StringBuilder(binary.Length / 8 + 1);
            if (binary.Length % 8 != 0)
                binary = binary.PadLeft(((binary.Length / 8) + 1) * 8, '0');
            for (int i = 0; i < binary.Length; i += 8)
            {
                String t = binary.Substring(i, 8);
                builder.AppendFormat("{0:X2}", Convert.ToByte(t, 2));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte, a form that ConvertToInt and ConvertToUint
        /// parse back with base 16.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            byte[] bytes = ba;
            for (int index = 0; index < bytes.Length; ++index)
            {
                byte num = bytes[index];
                hex.AppendFormat("{0:x2}", (object)num);
            }
            return hex.ToString();
        }

        /// <summary>
        /// Converts hexadecimal string to byte array
        /// </summary>
        /// <param name="hex">input hexadecimal string</param>
        /// <returns> byte array </returns>
        public static byte[] HexaToByteArray(string hex)
        {
            // Reads two characters at each even index, so the text must have even length; an odd
            // length makes the last Substring throw. Example: "41200000" gives 41 20 00 00.
            return (from x in Enumerable.Range(0, hex.Length)
                    where x % 2 == 0
                    select Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
        }

        /// <summary>
        /// Collects remainders of repeated halving, least significant digit first, then reverses
        /// them. Example: 6 gives remainders 0, 1, 1, reversed to "110". Zero and negative input
        /// never enter the loop and give "0"; the result has no leading zeros, which is why callers
        /// pad it.
        /// </summary>
        public static string DecimalToBinary(long Decimal)
        {
            long iBinary;

            string sBinary = "";
            while (Decimal > 0)
            {
                iBinary = Decimal % 2;
                sBinary += iBinary;
                Decimal = Decimal / 2;
            }

            // Reverse string
            char[] charArray = sBinary.ToCharArray();
            Array.Reverse(charArray);
            sBinary = new String(charArray);
            if (string.IsNullOrEmpty(sBinary)) sBinary = "0";
            return sBinary;
        }

        /// <summary>
        /// Sets or clears one bit of word. "1" and "0" match exactly, other text goes to
        /// bool.TryParse, and unparsable text or a non-string val clears the bit. A bit outside 0
        /// to 15 returns word unchanged.
        /// </summary>
        private static ushort SetBit(ushort word, object val, int bit)
        {
            int tmp;
            bool bValue;

            if ((val as string) == "1") bValue = true;
            else if ((val as string) == "0") bValue = false;
            else bool.TryParse(val as string, out bValue);

            if (bit < 0 || bit > 15) return word;

            tmp = 1 << bit;
            if (bValue) word |= (ushort)tmp;
            else word &= (ushort)~tmp;
            return word;
        }

        /// <summary>
        /// Accepts only text inside the short range; negatives map to 65536 plus the value, e.g. -1
        /// gives 65535 and -32768 gives 32768. Text such as "40000" fails the first parse and
        /// yields null, and a null o throws on ToString.
        /// </summary>
        private static ushort? ShortToUshort(object o)
        {
            short result;
            if (short.TryParse(o.ToString(), out result))
            {
                ushort result1 = 0;
                if (result < (short)0)
                    result1 = (ushort)((int)ushort.MaxValue + (int)result + 1);
                else if (!ushort.TryParse(o.ToString(), out result1))
                    return new ushort?();
                return new ushort?(result1);
            }
            return new ushort?();
        }

        /// <summary>
        /// Packs text into words, two ASCII characters each; characters outside ASCII become '?'
        /// under Encoding.ASCII. Text longer than p characters is cut, and the result is padded
        /// with zero words up to p/2 rounded up. For null, empty or "big-endian" q the first
        /// character goes in the high byte, otherwise the second does; an odd last character always
        /// lands in the low byte. Example: "ABC" with p 6 gives 0x4142, 0x0043 and one zero word. A
        /// null o throws inside the try and gives null.
        /// </summary>
        private static ushort[] StringToUshorts(
          object o,
          int p,
          object q)
        {
            try
            {
                if (((string)o).Length > p)
                    o = (object)((string)o).Substring(0, p);

                List<ushort> source = new List<ushort>();
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes((string)o);
                int[] codes = new int[bytes.Length];
                string[] byteBinaries = new string[codes.Length];
                for (int index = 0; index < bytes.Length; ++index)
                {
                    int.TryParse(bytes[index].ToString(), out codes[index]);
                    byteBinaries[index] = Converters.DecimalToBinary((long)codes[index]);
                    if (byteBinaries[index].Length < 8)
                    {
                        for (int index2 = byteBinaries[index].Length; index2 < 8; ++index2)
                            byteBinaries[index] = "0" + byteBinaries[index];
                    }
                }

                string[] words = new string[byteBinaries.Length / 2 + byteBinaries.Length % 2];
                int byteIndex = 0;
                for (int index = 0; index < words.Length; ++index)
                {
                    if (string.IsNullOrEmpty((string)q) || ((string)q).ToLower().Contains("big-endian"))
                        words[index] = (byteBinaries.Length > byteIndex ? byteBinaries[byteIndex] : "") + (byteBinaries.Length > byteIndex + 1 ? byteBinaries[byteIndex + 1] : "");
                    else
                        words[index] = (byteBinaries.Length > byteIndex + 1 ? byteBinaries[byteIndex + 1] : "") + (byteBinaries.Length > byteIndex ? byteBinaries[byteIndex] : "");
                    byteIndex += 2;
                }

                for (int index = 0; index < words.Length; ++index)
                {
                    while (words[index].Length < 8)
                        words[index] = "0" + words[index];
                    source.Add((ushort)Converters.BinaryToDecimal(words[index]));
                }

                for (int count = words.Length; count < p / 2 + p % 2; ++count)
                    source.Add((ushort)0);

                return source.ToArray();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
