/*
 * Turns serial-port setting strings into System.IO.Ports values, and converts between lists of
 * loosely typed values and arrays of 16-bit registers. Reading goes through
 * ConvertArrayToListObject: it decodes registers, by type name, into words, signed words, bit
 * lists, one text string, or 32-bit integers and floats built from pairs of registers. Writing
 * goes through ConvertValuesToUshortArray: it parses each value and encodes it as one register,
 * two registers or a fixed block of text registers. Most steps pass through binary or hex strings
 * built by DecimalToBinary, BinaryToHex and HexaToByteArray. The byteSwap text is searched for
 * "swap", which swaps the bytes inside each register, and when reading for "big-endian", which
 * decides whether the four bytes are taken as given or reversed. Nothing is stored between calls,
 * and many failures drop a value or yield null or an empty result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.IO.Ports;

namespace DorvaRex
{
    public class Converters
    {
        /// <summary>
        /// Matching is case-insensitive via ToLower. Null, empty, "none", "str:null" and any
        /// unrecognised text all give Parity.None, so a misspelt setting falls back to no parity
        /// instead of failing.
        /// </summary>
        public static Parity ConvertStringToParity(string sParity)
        {
            if (string.IsNullOrEmpty(sParity))
                return Parity.None;

            switch (sParity.ToLower())
            {
                case "even":
                    return Parity.Even;
                case "mark":
                    return Parity.Mark;
                case "none":
                case "str:null":
                    return Parity.None;
                case "space":
                    return Parity.Space;
                case "odd":
                    return Parity.Odd;
                default:
                    return Parity.None;
            }
        }

        /// <summary>
        /// Only "1.5" and "2" change the result. Every other input, including null, empty and
        /// unrecognised text, gives StopBits.One, so StopBits.None is never returned.
        /// </summary>
        public static StopBits ConvertStringToStopBits(string sStopBits)
        {
            if (string.IsNullOrEmpty(sStopBits))
                return StopBits.One;

            switch (sStopBits.ToLower())
            {
                case "1":
                case "none":
                case "str:null":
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
        /// Null or empty gives false, and so does "disable" in any case. Any other non-empty text,
        /// not just "enable", turns RTS on.
        /// </summary>
        public static bool ConvertStringToRtsEnable(string sRtsEnable)
        {
            if (string.IsNullOrEmpty(sRtsEnable))
                return false;

            switch (sRtsEnable.ToLower())
            {
                case "disable":
                    return false;
                case "enable":
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Each element is read through ToString. "1" and "0" map directly, and other text goes to
        /// Boolean.TryParse, which accepts "true" or "false" in any case and leaves false when
        /// parsing fails. Example: {"1", "False", "x"} gives {true, false, false}. The result has
        /// one slot per element.
        /// </summary>
        public static bool[] ConvertValuesToBoolArray(List<object> values)
        {
            try
            {
                if (values == null)
                    return new bool[] { };

                bool[] convertValue = new bool[values.Count];
                int index = 0;
                foreach (var value in values)
                {
                    bool tempConvert;

                    if (value.ToString().ToUpper() == "1")
                        tempConvert = true;
                    else if (value.ToString().ToUpper() == "0")
                        tempConvert = false;
                    else
                        Boolean.TryParse(value.ToString(), out tempConvert);

                    convertValue[index] = tempConvert;
                    index++;
                }
                return convertValue;
            }
            catch (Exception e)
            { }
            // Reached only after an exception, for example a null element whose ToString throws.
            // The partly filled array is discarded and an empty one is returned.
            return new bool[] { };
        }

        /// <summary>
        /// Boxes each bool into the list in order. The array is not checked, so a null array
        /// throws.
        /// </summary>
        public static List<object> ConvertArrayToListObject(bool[] array)
        {
            List<object> retval = new List<object>();

            foreach (var item in array)
            {
                retval.Add(item);
            }
            return retval;
        }
        /// <summary>
        /// Decodes registers by the lower-cased type name. "bit" and "bool" read lenght consecutive
        /// bits starting at position bit and advance bit as they go. Word types take one register,
        /// dword and float types consume two, and unknown names keep the raw register. Exceptions
        /// are caught per register, so a failing register adds nothing and the loop moves on.
        /// </summary>
        public static List<object> ConvertArrayToListObject(ushort[] array, int lenght, int bit, string type, string byteSwap)
        {
            List<object> retval = new List<object>();
            // For the "string" type, text collects characters across all registers. That is why
            // the text is added once after the loop and not per register.
            string text = string.Empty;

            for (int i = 0; i < array.Length; i++)
            {
                try
                {
                    switch (type.ToLower())
                    {
                        case "bit":
                        case "bool":
                            // A negative start bit ends the whole call with null and discards
                            // anything already collected.
                            if (bit < 0)
                                return null;

                            // DecimalToBinary returns no leading zeros, so zero high positions are
                            // missing from aux and fall into the else branch.
                            var aux = DecimalToBinary(array[i]);

                            for (int j = 0; j < lenght; j++)
                            {
                                // The condition reduces to bit < aux.Length, and position bit is
                                // counted from the right end of the string. Example: register 5
                                // gives "101"; with bit 0 and lenght 4, the list gets "1", "0",
                                // "1" and then 0. Found bits are added as one-character strings,
                                // missing ones as the integer 0.
                                if (aux.Length > bit - 1 && (aux.Length - bit - 1) >= 0)
                                    retval.Add(aux[aux.Length - bit - 1].ToString());
                                else
                                    retval.Add(0);

                                // bit is the parameter itself and is not reset per register, so a
                                // second register continues from the position where the first
                                // stopped.
                                bit++;
                            }

                            break;
                        case "word unsigned":
                        case "word":
                            retval.Add(array[i]);
                            break;
                        case "word signed":
                            ushort value = array[i];
                            // Reinterprets the 16 bits as two's complement, so 65535 becomes -1
                            // and 32768 becomes -32768.
                            retval.Add(ConvertUshortToShort(value));
                            break;
                        case "dword signed":
                            // ++i takes the next register as the second word and makes the for
                            // loop skip it. With an odd register count, the final access is out of
                            // range; the exception is caught and the unpaired register adds
                            // nothing.
                            int intValue = (ConvertToInt(array[i], array[++i], byteSwap));
                            retval.Add(intValue);
                            break;
                        case "dword unsigned":
                        case "dword":
                            // Pairs registers the same way as the signed case. ConvertToUint
                            // applies byteSwap to order the four bytes.
                            uint uintValue = (ConvertToUint(array[i], array[++i], byteSwap));
                            retval.Add(uintValue);
                            break;
                        case "string":
                            var binaryNumber = DecimalToBinary(array[i]);

                            // Despite their names, upper holds the low 8 bits and lower holds the
                            // remaining high bits. A register of 8 bits or fewer is treated as a
                            // single high byte with a zero low byte.
                            var upper = binaryNumber.Length > 8 ? binaryNumber.Substring(binaryNumber.Length - 8, 8) : "0";
                            var lower = binaryNumber.Length > 8 ? binaryNumber.Substring(0, binaryNumber.Length - 8) : binaryNumber;

                            int lValue = BinaryToDecimal(upper);
                            int hValue = BinaryToDecimal(lower);

                            // Characters go high byte first, then low byte, and zero bytes are
                            // skipped so padding never reaches the text. Example: 0x4142 is
                            // "100000101000010"; lower "1000001" is 65 and upper "01000010" is 66,
                            // giving "AB". Register 0x0041 yields just "A".
                            text = text + (hValue != 0 ? char.ConvertFromUtf32(hValue) : "") + (lValue != 0 ? char.ConvertFromUtf32(lValue) : "");
                            break;
                        case "float":
                            // Consumes two registers, like the dword cases, and ConvertToFloat
                            // decides their byte order.
                            float floatValue = (ConvertToFloat(array[i], array[++i], byteSwap));
                            retval.Add(floatValue);
                            break;
                        default: retval.Add(array[i]); break;
                    }
                }
                catch (Exception e)
                { }
            }

            // The text item is added only when at least one non-zero byte was seen, so all-zero
            // string registers produce no entry.
            if (!string.IsNullOrEmpty(text))
                retval.Add(text);

            return retval;
        }

        /// <summary>
        /// Each register is padded to exactly 16 binary digits, so BinaryToHex yields four hex
        /// digits per register and eight in total, first register first. Example: 0x1234 and 0x5678
        /// give "12345678". When byteSwap contains "swap" (case-sensitive), the bytes within each
        /// register are swapped, giving "34127856".
        /// </summary>
        public static string GetHexaFromUshorts(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            string firstUshort = string.Empty, secondUshort = string.Empty;

            firstUshort = Convert.ToString(valUshort1, 2);
            secondUshort = Convert.ToString(valUshort2, 2);

            while (firstUshort.Length < 16)
                firstUshort = "0" + firstUshort;

            while (secondUshort.Length < 16)
                secondUshort = "0" + secondUshort;

            //Se swapea el ushort
            if (byteSwap != null && byteSwap.Contains("swap"))
                ByteSwap(ref firstUshort, ref secondUshort);

            var hex1 = BinaryToHex(firstUshort);
            var hex2 = BinaryToHex(secondUshort);

            return hex1 + hex2;
        }

        public static int ConvertToInt(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            int value;
            var hexa = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);

            // Here byteSwap is matched case-insensitively. With "big-endian", the eight hex digits
            // are parsed as they are, so the first register is the high word. Convert.ToInt32 in
            // base 16 reads a value with the top bit set as negative, so "FFFFFFFE" is -2.
            if (!string.IsNullOrEmpty(byteSwap) && byteSwap.ToLower().Contains("big-endian"))
            {
                value = Convert.ToInt32(hexa, 16);
            }
            else
            {
                // This branch also runs for null or empty byteSwap: the four bytes are reversed
                // before parsing. Example: "12345678" becomes bytes 78 56 34 12 and the result is
                // 0x78563412. ByteArrayToString writes lowercase hex, which the base-16 parse
                // accepts.
                var byteValue = HexaToByteArray(hexa);
                Array.Reverse(byteValue);
                value = Convert.ToInt32(ByteArrayToString(byteValue), 16);
            }

            return value;
        }

        /// <summary>
        /// Uses the same byte ordering as ConvertToInt but parses as unsigned, so "FFFFFFFE" gives
        /// 4294967294 instead of -2.
        /// </summary>
        public static uint ConvertToUint(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            uint value;

            var hexa = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);

            if (!string.IsNullOrEmpty(byteSwap) && byteSwap.ToLower().Contains("big-endian"))
            {
                value = Convert.ToUInt32(hexa, 16);
            }
            else
            {
                var byteValue = HexaToByteArray(hexa);
                Array.Reverse(byteValue);
                value = Convert.ToUInt32(ByteArrayToString(byteValue), 16);
            }

            return value;
        }

        public static float ConvertToFloat(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            // BitConverter.ToSingle reads bytes in host order. On a little-endian host, the
            // big-endian branch reads "12345678" as the bit pattern 0x78563412. The reversing
            // branch reads it as 0x12345678, so there the first register becomes the high word.
            var hexa = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);
            var ieeeReg32 = HexaToByteArray(hexa);
            float value;

            if (!string.IsNullOrEmpty(byteSwap) && byteSwap.ToLower().Contains("big-endian"))
            {
                value = BitConverter.ToSingle(ieeeReg32, 0);
            }
            else
            {
                Array.Reverse(ieeeReg32);
                value = BitConverter.ToSingle(ieeeReg32, 0);
            }
            return value;
        }

        /// <summary>
        /// Goes through a binary string so that Convert.ToInt16 in base 2 reads the 16-digit
        /// pattern as two's complement. So 65535 gives -1, and 0 gives 0 because DecimalToBinary
        /// returns "0".
        /// </summary>
        public static short ConvertUshortToShort(ushort val)
        {
            return BinaryToShort(DecimalToBinary(val));
        }

        /// <summary>
        /// As in the short version, a 32-digit pattern with the top bit set comes out negative, so
        /// 4294967295 gives -1.
        /// </summary>
        public static int ConvertUintToInt(uint val)
        {
            return BinaryToInt(DecimalToBinary(val));
        }

        /// <summary>
        /// Encodes each value, by the lower-cased type, into registers appended in input order.
        /// Word and unknown types add one register, dword and float add two, and string adds a
        /// fixed block. Values that fail to parse or throw are skipped, so the result can be
        /// shorter than the input. Null values or a null type give an empty array.
        /// </summary>
        public static ushort[] ConvertValuesToUshortArray(List<object> values, int length, string type, string byteSwap)
        {
            if (values == null || type == null) return new ushort[] { };

            type = type.ToLower();

            if (type.Contains("dword") || type.Contains("float"))
                length = length * 2;

            var copyArray = new List<ushort>();

            for (int i = 0; i < values.Count; i++)
            {
                try
                {
                    switch (type)
                    {
                        case "bit":
                            // A "bit" type returns null as soon as the first value is seen. With
                            // an empty list the loop never runs, and an empty array comes back
                            // instead.
                            return null;
                        case "word unsigned":
                        case "word":
                        default:

                            ushort responseShort1;

                            // ushort.TryParse accepts only 0 to 65535. Negative or fractional text
                            // is skipped, not wrapped.
                            if (ushort.TryParse(values[i].ToString(), out responseShort1))
                                copyArray.Add(responseShort1);
                            break;
                        case "word signed":

                            // Accepts -32768 to 32767. Negatives arrive as their two's-complement
                            // register, so -1 is sent as 65535, and text above 32767 is skipped.
                            ushort? responseShort = ConvertToShort(values[i]);

                            if (responseShort != null) copyArray.Add((ushort)responseShort);
                            break;
                        case "float":
                            var ushortsFloat = GetUshortsFromFloat(values[i], byteSwap);

                            if (ushortsFloat != null)
                            {
                                copyArray.Add(ushortsFloat[0]);
                                copyArray.Add(ushortsFloat[1]);
                            }
                            break;
                        case "dword unsigned":
                        case "dword":
                            var ushortsInt = GetUshortsFromInt(values[i], byteSwap);

                            if (ushortsInt != null)
                            {
                                copyArray.Add(ushortsInt[0]);
                                copyArray.Add(ushortsInt[1]);
                            }
                            break;
                        case "dword signed":
                            var ushortsIntSigned = GetUshortsFromIntSigned(values[i], byteSwap);

                            if (ushortsIntSigned != null)
                            {
                                copyArray.Add(ushortsIntSigned[0]);
                                copyArray.Add(ushortsIntSigned[1]);
                            }
                            break;
                        case "string":
                            // 2 * length characters fill exactly length registers at two ASCII
                            // bytes each. Shorter text is zero-padded and longer text is
                            // truncated. Example: length 3 and "ABC" give {0x4142, 0x0043,
                            // 0x0000}.
                            var ushortsString = GetUshortsFromString(values[i].ToString(), 2 * length);

                            if (ushortsString != null)
                                copyArray.AddRange(ushortsString);
                            break;
                    }
                }
                catch (Exception e)
                {
                }
            }
            return copyArray.ToArray();
        }

        //Este algoritmo es pq en modbus hay que enviar los valores de uint con el byte LSB a la derecha.
        private static ushort[] GetUshortsFromIntSigned(object value, object byteSwap)
        {
            // Parses the value as int and uses Convert.ToString in base 2, which already yields
            // the 32-bit two's complement for negatives; the result is {high word, low word}.
            // Example: -2 gives {0xFFFF, 0xFFFE}. 0x12345678 gives {0x1234, 0x5678}, or {0x3412,
            // 0x7856} when byteSwap contains "swap". Text that is not an int returns null.
            int res;

            try
            {
                if (value == null)
                    return null;

                if (!int.TryParse(value.ToString(), out res))
                    return null;

                var binary = Convert.ToString(res, 2);

                while (binary.Length < 32)
                {
                    binary = "0" + binary;
                }

                // With swap, ByteSwap exchanges the two bytes inside each half, and the halves
                // keep their order.
                if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                {
                    string firstPartBinary = binary.Substring(0, 16);
                    string secondPartBinary = "";

                    if (binary.Length > 16)
                    {
                        secondPartBinary = binary.Substring(16, 16);
                        ByteSwap(ref firstPartBinary, ref secondPartBinary);
                    }
                    else
                    {
                        secondPartBinary = "0000000000000000";
                        ByteSwap(ref firstPartBinary, ref secondPartBinary);
                    }

                    while (secondPartBinary.Length < 16)
                    {
                        secondPartBinary = "0" + secondPartBinary;
                    }

                    while (firstPartBinary.Length < 16)
                    {
                        firstPartBinary = "0" + firstPartBinary;
                    }

                    int lValue = BinaryToInt(firstPartBinary);
                    int hValue = BinaryToInt(secondPartBinary);

                    uint val1, val2;

                    if (lValue > 65535d)
                        val1 = (ushort)(lValue + (int)(-1 * (int)(lValue / 65535d)));
                    else
                        val1 = (ushort)lValue;

                    if (hValue > 65535d)
                        val2 = (ushort)(hValue + (int)(-1 * (int)(hValue / 65535d)));
                    else
                        val2 = (ushort)hValue;

                    return new ushort[] { (ushort)val1, (ushort)val2 };
                }
                else
                {
                    while (binary.Length < 32)
                    {
                        binary = "0" + binary;
                    }

                    // After the padding above, binary has 32 digits, so the first part is the top
                    // 16 bits and the second the bottom 16.
                    string firstPartBinary = binary.Substring(0, binary.Length - 16 > 0 ? binary.Length - 16 : binary.Length);

                    //Si el largo es menor a 16, segunda parte 0's, de lo contrario el binario menos 16.
                    string secondPartBinary = binary.Length < 16 ? "0" : binary.Substring(binary.Length - 16, 16);

                    return new ushort[] { BinaryToUshort(firstPartBinary), BinaryToUshort(secondPartBinary) };
                }
            }
            catch (Exception e)
            { }
            return null;
        }

        /// <summary>
        /// Parses as long and returns null for negatives, so this dword encoding is unsigned.
        /// Values up to 4294967295 split into {high word, low word}. Example: 70000 (0x00011170)
        /// gives {0x0001, 0x1170}, or {0x0100, 0x7011} with "swap".
        /// </summary>
        private static ushort[] GetUshortsFromInt(object value, object byteSwap)
        {
            long res;

            try
            {
                if (value == null)
                    return null;

                if (!long.TryParse(value.ToString(), out res) || res < 0)
                    return null;

                var binary = Convert.ToString(res, 2);

                while (binary.Length < 32)
                {
                    binary = "0" + binary;
                }

                if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                {
                    string firstPartBinary = binary.Substring(0, 16);
                    string secondPartBinary = "";

                    if (binary.Length > 16)
                    {
                        secondPartBinary = binary.Substring(16, 16);
                        ByteSwap(ref firstPartBinary, ref secondPartBinary);
                    }
                    else
                    {
                        secondPartBinary = "0000000000000000";
                        ByteSwap(ref firstPartBinary, ref secondPartBinary);
                    }

                    while (secondPartBinary.Length < 16)
                    {
                        secondPartBinary = "0" + secondPartBinary;
                    }

                    while (firstPartBinary.Length < 16)
                    {
                        firstPartBinary = "0" + firstPartBinary;
                    }

                    return new ushort[] { BinaryToUshort(firstPartBinary), BinaryToUshort(secondPartBinary) };
                }
                else
                {

                    while (binary.Length < 32)
                    {
                        binary = "0" + binary;
                    }

                    // Without swap, a value wider than 32 bits leaves more than 16 digits in the
                    // first part. BinaryToUshort then overflows, and the catch below returns null.
                    string firstPartBinary = binary.Substring(0, binary.Length - 16 > 0 ? binary.Length - 16 : binary.Length);

                    //Si el largo es menor a 16, segunda parte 0's, de lo contrario el binario menos 16.
                    string secondPartBinary = binary.Length < 16 ? "0" : binary.Substring(binary.Length - 16, 16);


                    return new ushort[] { BinaryToUshort(firstPartBinary), BinaryToUshort(secondPartBinary) };
                }
            }
            catch (Exception e)
            { }
            return null;
        }

        /// <summary>
        /// Takes the raw IEEE 754 bits of f by a round trip through bytes in host order. It then
        /// writes them most significant first as a 32-character string. Example: 1.0f is
        /// 0x3F800000, giving "00111111100000000000000000000000".
        /// </summary>
        private static string GetBinaryFromFloat(float f)
        {
            int maxSize = 32;
            char[] charArray = new char[maxSize];

            int intf = BitConverter.ToInt32(BitConverter.GetBytes(f), 0);

            for (int index = 0; index < maxSize; index++)
            {
                int mask = 1 << index;

                int masked_n = intf & mask;

                // For index 31 the mask is int.MinValue, so a set sign bit makes masked_n
                // negative. thebit then keeps that negative number, and its first character is
                // '-'.
                int thebit = masked_n > 0 ? 1 : masked_n;

                charArray[(maxSize - (index + 1))] = thebit.ToString()[0];
            }

            // Turns that '-' back into the sign bit '1'. Every other position is already '0' or
            // '1'.
            if (charArray[0] == '-')
                charArray[0] = '1';

            return new string(charArray);
        }

        /// <summary>
        /// Splits the float's 32 bits into {low word, high word}, the opposite word order from the
        /// dword encoders. Example: 1.0f gives {0x0000, 0x3F80}, and with "swap" {0x0000, 0x803F}.
        /// Text that float.TryParse rejects returns null.
        /// </summary>
        private static ushort[] GetUshortsFromFloat(object value, object byteSwap)
        {
            float floatValue;

            try
            {
                if (value == null)
                    return null;

                if (!float.TryParse(value.ToString(), out floatValue))
                    return null;

                var binary = GetBinaryFromFloat(floatValue);
                string firstPartBinary, secondPartBinary;

                if (binary.Length > 15)
                {
                    // GetBinaryFromFloat returns 32 characters, so firstPartBinary is the low 16
                    // bits and secondPartBinary the high 16.
                    firstPartBinary = binary.Substring(binary.Length - 16, 16);
                    secondPartBinary = binary.Substring(0, (binary.Length - 16 > 0) ? (binary.Length - 16) : binary.Length);
                }
                else
                {
                    binary = "0" + binary;
                    firstPartBinary = binary.Substring(binary.Length - 16, 16);
                    secondPartBinary = binary.Substring(0, (binary.Length - 16 > 0) ? (binary.Length - 16) : binary.Length);
                }
                ushort firstUshort, secondUshort;

                if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                {
                    ByteSwap(ref firstPartBinary, ref secondPartBinary);

                    firstUshort = BinaryToUshort(firstPartBinary);
                    secondUshort = BinaryToUshort(secondPartBinary);
                }
                else
                {
                    firstUshort = BinaryToUshort(firstPartBinary);
                    secondUshort = BinaryToUshort(secondPartBinary);
                }
                return new ushort[] { firstUshort, secondUshort };
            }
            catch (Exception e)
            { }
            return null;
        }

        /// <summary>
        /// Converts the value to 16-bit network-order bytes, once per slot
        /// </summary>
        private static byte[] GetByteArrayFromStringHexa(object value, int size = 2)
        {
            int[] nrOut = new int[size];
            try
            {
                for (int i = 0; i < size; i++)
                {
                    nrOut[i] = Convert.ToInt16(value);
                }
            }
            catch (System.SystemException)
            {
                for (int i = 0; i < size; i++)
                {
                    nrOut[i] = Convert.ToUInt16(value);
                }
            }

            byte[] trunk = new byte[size * 2];

            for (int index = 0; index < size; index++)
            {
                byte[] newReference = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)nrOut[index]));

                trunk[index * 2] = newReference[0];
                trunk[index * 2 + 1] = newReference[1];
            }

            return trunk;
        }

        /// <summary>
        /// Writes the values into consecutive bits of fullValue, starting at bit, one bit per
        /// value, and leaves the other bits unchanged. Example: fullValue 1, bit 2 and values {"1",
        /// "true"} give 0b1101 = 13. Nothing is caught here, so a null element throws from
        /// ToString.
        /// </summary>
        public static ushort ConvertValuesToUShortBit(List<object> values, ushort fullValue, int bit)
        {
            ushort value = fullValue;

            for (int i = 0; i < values.Count; i++)
            {
                value = ConvertUshortToBit(value, values[i].ToString(), bit);
                bit++;
            }
            return value;
        }

        /// <summary>
        /// Sets the bit at the given index (0 is the least significant bit) to the given value
        /// </summary>
        private static ushort ConvertUshortToBit(ushort ushortValue, object value, int index)
        {
            // Works on a binary string that is left-padded until position index exists. The string
            // is then rebuilt from the least significant end, with i counting positions, so only
            // index is replaced. "1" or "true" in any case sets the bit, while "0", "false" and
            // unparsable text clear it. Example: 5 ("101") with index 1 and "1" gives "111" = 7.
            bool bitData;
            string binaryNumber;
            string reverseString = "";
            char cChar;

            binaryNumber = DecimalToBinary(ushortValue);

            while (binaryNumber.Length - 1 < index)
            {
                binaryNumber = "0" + binaryNumber;
            }

            int i = 0;

            for (int j = binaryNumber.Length; j > 0; j--)
            {
                if (i == index)
                {
                    if ((string)value == "1")
                        bitData = true;
                    else if ((string)value == "0")
                        bitData = false;
                    else
                        Boolean.TryParse((string)value, out bitData);

                    if (bitData)
                        cChar = '1';
                    else
                        cChar = '0';
                }
                else
                    cChar = binaryNumber[j - 1];

                reverseString = cChar + reverseString;

                i++;
            }

            return (ushort)BinaryToDecimal(reverseString);
        }

        /// <summary>
        /// Convert.ToUInt16 in base 2 accepts up to 16 digits and throws OverflowException on wider
        /// input. In GetUshortsFromInt, its catch turns that exception into null.
        /// </summary>
        public static ushort BinaryToUshort(string bin)
        {
            return Convert.ToUInt16(bin, 2);
        }

        /// <summary>
        /// A 16-digit pattern with a leading 1 comes out negative, for example "1111111111111110"
        /// is -2.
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
            //Se castea a int64 para evitar overflow del int32.
            return (int)Convert.ToInt64(bin, 2);
        }

        /// <summary>
        /// Left-pads to a whole number of bytes and writes two uppercase hex digits per byte.
        /// Example: "101" becomes "00000101" and then "05", and 16 digits give four hex digits.
        /// </summary>
        public static string BinaryToHex(string binary)
        {
            var gap = 0;
            var oneByte = "";
            var result = new StringBuilder(binary.Length / 8 + 1);

            if (binary.Length % 8 != 0)
                binary = binary.PadLeft(((binary.Length / 8) + 1) * 8, '0');

            while (gap < binary.Length)
            {
                oneByte = binary.Substring(gap, 8);
                result.AppendFormat("{0:X2}", Convert.ToByte(oneByte, 2));
                gap += 8;
            }

            return result.ToString();
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte in array order, so {0x78, 0x56} gives "7856".
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder retval = new StringBuilder(ba.Length * 2);

            foreach (byte b in ba)
            {
                retval.AppendFormat("{0:x2}", b);
            }
            return retval.ToString();
        }

        /// <summary>
        /// Reads the string two characters at a time, so "12345678" gives {0x12, 0x34, 0x56, 0x78}.
        /// With an odd length, the last Substring runs past the end and throws.
        /// </summary>
        public static byte[] HexaToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }

        /// <summary>
        /// Collects remainders least significant first, then reverses them. Example: 6 gives
        /// remainders 0, 1, 1, reversed to "110". Zero and negative inputs skip the loop and return
        /// "0", and the output never has leading zeros.
        /// </summary>
        public static string DecimalToBinary(long Decimal)
        {
            long Remainder;
            string Binary = "";
            while (Decimal > 0)
            {
                Remainder = Decimal % 2;
                Decimal /= 2;
                Binary += Remainder.ToString();
            }
            char[] charArray = Binary.ToCharArray();
            Array.Reverse(charArray);
            Binary = new string(charArray);
            return string.IsNullOrEmpty(Binary) ? "0" : Binary;
        }

        /// <summary>
        /// Int16.TryParse limits input to -32768..32767. A negative maps to ushort.MaxValue + value
        /// + 1, so -1 becomes 65535 and -32768 becomes 32768. Non-negatives are parsed again as
        /// UInt16 and returned unchanged, and a failed parse gives null.
        /// </summary>
        private static ushort? ConvertToShort(object value)
        {
            short tempShort;

            bool state = Int16.TryParse(value.ToString(), out tempShort);

            if (state)
            {
                ushort responseShort = 0;
                if (tempShort < 0)
                    responseShort = (ushort)((ushort.MaxValue + tempShort) + 1);
                else if (!UInt16.TryParse(value.ToString(), out responseShort))
                    return null;
                return responseShort;
            }
            return null;
        }

        private static ushort[] GetUshortsFromDouble(object value, object byteSwap)
        {
            double doubleV;

            double valueTwo = 0;

            try
            {
                if (double.TryParse((string)value, out doubleV))
                {
                    while (doubleV > ushort.MaxValue)
                    {
                        valueTwo += (int)(doubleV / ushort.MaxValue);
                        doubleV %= ushort.MaxValue;
                    }

                    if (valueTwo > ushort.MaxValue)
                    {
                        valueTwo = 0;

                        while (doubleV > ushort.MaxValue)
                        {
                            valueTwo += (int)(doubleV / ushort.MaxValue);
                            doubleV %= ushort.MaxValue;
                        }
                    }

                    if (byteSwap == null || string.IsNullOrEmpty((string)byteSwap))
                        return new ushort[] { (ushort)doubleV, (ushort)valueTwo };

                    if (((string)byteSwap).ToLower().Contains("big-endian"))
                        return new ushort[] { (ushort)doubleV, (ushort)valueTwo };

                    return new ushort[] { (ushort)valueTwo, (ushort)doubleV };
                }
            }
            catch (Exception e)
            { }
            return null;
        }

        /// <summary>
        /// Packs text two ASCII bytes per register, first character in the high byte, and returns
        /// qty/2 + qty%2 registers. The ASCII encoder turns characters outside ASCII into '?'.
        /// Example: qty 4 and "ABC" give {0x4142, 0x0043}; an odd last character ends up alone in
        /// the low byte.
        /// </summary>
        private static ushort[] GetUshortsFromString(object value, int qty)
        {
            List<ushort> ushortValue;


            try
            {
                //Si el valor es mayor a la cantidad permitida, trunco el valor al max por si es eip.
                if (((string)value).Length > qty)
                {
                    // Truncating to qty characters caps the built registers at qty/2 + qty%2, so
                    // the zero-fill at the end only ever adds registers.
                    value = ((string)value).Substring(0, qty);
                }

                ushortValue = new List<ushort>();

                byte[] byteValue = Encoding.ASCII.GetBytes((string)value);
                int[] intValue = new int[byteValue.Length];

                for (int i = 0; i < intValue.Length; i++)
                {
                    intValue[i] = byteValue[i];
                }

                string[] binaryNumber = new string[intValue.Length];

                for (int i = 0; i < intValue.Length; i++)
                {
                    binaryNumber[i] = DecimalToBinary(intValue[i]);

                    // Each byte is padded to 8 digits so that two bytes concatenate into an exact
                    // 16-bit pattern with the first character in the high byte.
                    while (binaryNumber[i].Length < 8)
                        binaryNumber[i] = "0" + binaryNumber[i];
                }

                string[] auxString = new string[binaryNumber.Length / 2 + binaryNumber.Length % 2];
                int index;

                for (int j = 0; j < auxString.Length; j++)
                {
                    index = j * 2;
                    auxString[j] = (binaryNumber.Length > index ? binaryNumber[index] : "") + (binaryNumber.Length > index + 1 ? binaryNumber[index + 1] : "");
                }

                for (int j = 0; j < auxString.Length; j++)
                {
                    // Only a lone final byte is shorter than 16 digits, and a single leading zero
                    // leaves its value unchanged.
                    if (auxString[j].Length < 16)
                        auxString[j] = "0" + auxString[j];
                }

                for (int j = 0; j < auxString.Length; j++)
                {
                    ushortValue.Add((ushort)BinaryToDecimal(auxString[j]));
                }

                int length = ushortValue.Count;
                // Appends zero registers until the count reaches qty/2 + qty%2, which rounds an
                // odd qty up.
                for (int j = 0; j < (qty / 2 + qty % 2) - length; j++)
                {
                    ushortValue.Add((ushort)0);
                }

                return ushortValue.ToArray();
            }
            catch (Exception e)
            {
            }

            return null;
        }

        //Dado un objeto en binario, se toman los ultimos 16 y se armo un nuevo objeto de tipo ushort
        private static ushort[] GetUshortsFromBinary(object value)
        {
            ushort ushortFirst, ushortSecond;
            string firstPart, secondPart;
            int tempInt1;
            float tempFloat;

            if (value == null)
                return null;

            if (int.TryParse(value.ToString(), out tempInt1))
            {
                firstPart = Convert.ToString(tempInt1, 2);
                secondPart = "0";

                if (firstPart.Length > 15)
                {
                    secondPart = firstPart.Substring(firstPart.Length - 16, 16);
                    firstPart = firstPart.Substring(0, firstPart.Length - 16 > 0 ? firstPart.Length - 16 : firstPart.Length);
                }
            }
            else if (float.TryParse((string)value, out tempFloat))
            {
                var binary = GetBinaryFromFloat(tempFloat);

                if (binary.Length > 15)
                {
                    secondPart = binary.Substring(binary.Length - 16, 16);
                    firstPart = binary.Substring(0, (binary.Length - 16 > 0) ? (binary.Length - 16) : binary.Length);
                }
                else
                {
                    binary = "0" + binary;
                    secondPart = binary.Substring(binary.Length - 16, 16);
                    firstPart = binary.Substring(0, (binary.Length - 16 > 0) ? (binary.Length - 16) : binary.Length);
                }

                if (tempFloat < 0)
                    firstPart = "1" + firstPart;
                else
                    firstPart = "0" + firstPart;
            }
            else
                return null;

            ushortFirst = (ushort)(ulong)BinaryToDecimal(secondPart);
            ushortSecond = (ushort)(ulong)BinaryToDecimal(firstPart);

            return new ushort[] { ushortFirst, ushortSecond };
        }

        /// <summary>
        /// Swaps the two 8-character halves of each string separately, so each register's bytes
        /// swap while the two registers stay in place. Example: "0001001000110100" (0x1234) becomes
        /// "0011010000010010" (0x3412). Both strings need at least 16 characters, and only the
        /// first 16 are used.
        /// </summary>
        private static void ByteSwap(ref string firstPartBinary, ref string secondPartBinary)
        {
            string[] aux = new string[2];

            aux[0] = firstPartBinary.Substring(0, 8);
            aux[1] = firstPartBinary.Substring(8, 8);

            string[] aux2 = new string[2];

            aux2[0] = secondPartBinary.Substring(0, 8);
            aux2[1] = secondPartBinary.Substring(8, 8);

            firstPartBinary = aux[1] + aux[0];

            secondPartBinary = aux2[1] + aux2[0];
        }

        private static string BinaryToFloat(object firstBinary, object secondBinary, object type)
        {

            var hexa = GetHexaFromUshorts(BinaryToUshort((string)firstBinary), BinaryToUshort((string)secondBinary), "");

            byte[] byteValue;
            string binaryValue;

            if ((string)type == "int")
            {
                byteValue = HexaToByteArray(hexa);
                binaryValue = Convert.ToString(BitConverter.ToInt32(byteValue, 0), 2);
            }
            else if ((string)type == "uint")
            {
                byteValue = HexaToByteArray(hexa);
                binaryValue = Convert.ToString((long)BitConverter.ToUInt32(byteValue, 0), 2);
            }
            else if ((string)type == "float")
            {
                byteValue = HexaToByteArray(hexa);
                binaryValue = GetBinaryFromFloat(BitConverter.ToSingle(byteValue, 0));
            }
            else
            {
                var firstUshortHex = BinaryToHex((string)firstBinary);
                var secondUshortHex = BinaryToHex((string)secondBinary);


                byteValue = HexaToByteArray(firstUshortHex + secondUshortHex);
                binaryValue = GetBinaryFromFloat(BitConverter.ToSingle(byteValue, 0));
            }



            if (binaryValue.Length < 32)
            {
                binaryValue = "0" + binaryValue;
            }

            return binaryValue;
        }
    }
}
