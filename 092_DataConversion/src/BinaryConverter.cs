/*
 * Converts between raw byte arrays and .NET primitive values, strings and packed flags. The To
 * methods cast the incoming object to an array, check that its length fits the element size, and
 * decode it with System.BitConverter in the platform's byte order. The From methods do the
 * reverse, concatenating the encoded elements through MCProtocol.Protocol.ByteArray. Booleans are
 * packed two to a byte, the first in bit 4 and the second in bit 0. A wrong length or an empty
 * input is reported as a PrException carrying DataConversionFault. All members are static and
 * share no state.
 */
using System;

namespace DataConversion
{
    /// <summary>
    /// Declared abstract with only static members, so callers use it without creating an instance.
    /// </summary>
    internal abstract class BinaryConverter
    {
        /// <summary>
        /// Builds the mask by shifting 1 left, so bit 4 gives 0x10. Only turns the bit on: a false
        /// state returns value unchanged. That is enough because every caller starts from 0 or from
        /// a byte whose target bit is still clear.
        /// </summary>
        private static byte SetBit(byte value, bool state, byte bit)
        {
            byte mask = (byte)(1 << bit);
            if (state)
            {
                value = (byte)(value | mask);
            }
            return value;
        }

        /// <summary>
        /// Tests one bit through the same shift mask; with bit 4 the value 0x10 gives true and 0x01
        /// gives false.
        /// </summary>
        private static bool IsBitSet(byte value, byte bit)
        {
            return (value & (1 << bit)) != 0;
        }

        /// <summary>
        /// Accepts exactly one byte and returns it as is; any other length throws
        /// DataConversionFault.
        /// </summary>
        public static byte ToByte(object data)
        {
            // The cast to Array reads the length of any array type. A null argument fails on this
            // Length access, and a non-array fails on this cast, before the PrException check is
            // reached.
            if (((Array)data).Length == 1)
            {
                return ((byte[])data)[0];
            }
            throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
        }

        /// <summary>
        /// Returns the same array reference it received, so later changes to the caller's buffer
        /// show through. Only an empty array is rejected.
        /// </summary>
        public static byte[] ToByteArray(object data)
        {
            if (((Array)data).Length != 0)
            {
                return (byte[])data;
            }
            throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
        }

        public static sbyte ToSByte(object data)
        {
            if (((Array)data).Length == 1)
            {
                // Reinterprets the single byte as signed, so in an unchecked context 0xFF reads as
                // -1 and 0x7F as 127.
                return (sbyte)((byte[])data)[0];
            }
            throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
        }

        /// <summary>
        /// Copies byte by byte into a new signed array; unlike ToSByte it accepts any nonzero
        /// length.
        /// </summary>
        public static sbyte[] ToSByteArray(object data)
        {
            if (((Array)data).Length == 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }

            byte[] bytes = (byte[])data;
            sbyte[] result = new sbyte[bytes.Length];
            for (short index = 0; index < bytes.Length; index++)
            {
                result[index] = (sbyte)bytes[index];
            }
            return result;
        }

        /// <summary>
        /// Needs exactly two bytes. On a little-endian machine {0x34, 0x12} decodes to 0x1234.
        /// </summary>
        public static ushort ToUInt16(object data)
        {
            if (((Array)data).Length == 2)
            {
                return System.BitConverter.ToUInt16((byte[])data, 0);
            }
            throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
        }

        public static ushort[] ToUInt16Array(object data)
        {
            int length = ((Array)data).Length;
            // Only an odd length is rejected. An empty array passes and yields an empty result,
            // unlike ToByteArray, which throws on empty input.
            if (length % 2 != 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }

            ushort[] result = new ushort[length / 2];
            int index = 0;
            // Steps by the element width, so a 6-byte input is read at offsets 0, 2 and 4 into
            // three values.
            for (int offset = 0; offset < length; offset += 2)
            {
                result[index] = System.BitConverter.ToUInt16((byte[])data, offset);
                index++;
            }
            return result;
        }

        /// <summary>
        /// Same two-byte rule as ToUInt16, read as two's complement, so {0xFF, 0xFF} gives -1.
        /// </summary>
        public static short ToInt16(object data)
        {
            if (((Array)data).Length == 2)
            {
                return System.BitConverter.ToInt16((byte[])data, 0);
            }
            throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
        }

        /// <summary>
        /// Mirrors ToUInt16Array with signed values: the length must be even, and zero length gives
        /// an empty array.
        /// </summary>
        public static short[] ToInt16Array(object data)
        {
            int length = ((Array)data).Length;
            if (length % 2 != 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }

            short[] result = new short[length / 2];
            int index = 0;
            for (int offset = 0; offset < length; offset += 2)
            {
                result[index] = System.BitConverter.ToInt16((byte[])data, offset);
                index++;
            }
            return result;
        }

        /// <summary>
        /// Needs exactly four bytes, decoded in the platform's byte order.
        /// </summary>
        public static uint ToUInt32(object data)
        {
            if (((Array)data).Length == 4)
            {
                return System.BitConverter.ToUInt32((byte[])data, 0);
            }
            throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
        }

        /// <summary>
        /// The length must be a multiple of 4; 8 bytes give two values read at offsets 0 and 4.
        /// </summary>
        public static uint[] ToUInt32Array(object data)
        {
            int length = ((Array)data).Length;
            if (length % 4 != 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }

            uint[] result = new uint[length / 4];
            int index = 0;
            for (int offset = 0; offset < length; offset += 4)
            {
                result[index] = System.BitConverter.ToUInt32((byte[])data, offset);
                index++;
            }
            return result;
        }

        /// <summary>
        /// Four-byte signed counterpart of ToUInt32.
        /// </summary>
        public static int ToInt32(object data)
        {
            if (((Array)data).Length == 4)
            {
                return System.BitConverter.ToInt32((byte[])data, 0);
            }
            throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
        }

        /// <summary>
        /// Signed counterpart of ToUInt32Array, with the same multiple-of-4 rule.
        /// </summary>
        public static int[] ToInt32Array(object data)
        {
            int length = ((Array)data).Length;
            if (length % 4 != 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }

            int[] result = new int[length / 4];
            int index = 0;
            for (int offset = 0; offset < length; offset += 4)
            {
                result[index] = System.BitConverter.ToInt32((byte[])data, offset);
                index++;
            }
            return result;
        }

        /// <summary>
        /// Reads four bytes as an IEEE 754 single in the platform's byte order.
        /// </summary>
        public static float ToSingle(object data)
        {
            if (((Array)data).Length == 4)
            {
                return System.BitConverter.ToSingle((byte[])data, 0);
            }
            throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
        }

        /// <summary>
        /// Multiple-of-4 rule as for the integer arrays; each 4-byte group becomes one float.
        /// </summary>
        public static float[] ToSingleArray(object data)
        {
            int length = ((Array)data).Length;
            if (length % 4 != 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }

            float[] result = new float[length / 4];
            int index = 0;
            for (int offset = 0; offset < length; offset += 4)
            {
                result[index] = System.BitConverter.ToSingle((byte[])data, offset);
                index++;
            }
            return result;
        }

        /// <summary>
        /// Has no length check, so an empty array gives an empty string. Encoding.UTF8 substitutes
        /// replacement characters for invalid sequences instead of throwing. The catch therefore
        /// mainly turns a failed cast or null input into DataConversionFault.
        /// </summary>
        public static string ToText(object data)
        {
            string result;
            try
            {
                result = System.Text.Encoding.UTF8.GetString((byte[])data);
            }
            catch
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }
            return result;
        }

        /// <summary>
        /// Needs exactly eight bytes, decoded as an IEEE 754 double.
        /// </summary>
        public static double ToDouble(object data)
        {
            if (((Array)data).Length == 8)
            {
                return System.BitConverter.ToDouble((byte[])data, 0);
            }
            throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
        }

        /// <summary>
        /// The length must be a multiple of 8; 16 bytes give two doubles.
        /// </summary>
        public static double[] ToDoubleArray(object data)
        {
            int length = ((Array)data).Length;
            if (length % 8 != 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }

            double[] result = new double[length / 8];
            int index = 0;
            for (int offset = 0; offset < length; offset += 8)
            {
                result[index] = System.BitConverter.ToDouble((byte[])data, offset);
                index++;
            }
            return result;
        }

        /// <summary>
        /// Reads only bit 4 of the single byte, so 0x10 is true and 0x01 is false.
        /// </summary>
        public static bool ToBoolean(object data)
        {
            if (((Array)data).Length == 1)
            {
                return IsBitSet(((byte[])data)[0], 4);
            }
            throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
        }

        /// <summary>
        /// Unpacks two flags per byte, bit 4 first and then bit 0. The result is twice the byte
        /// count, so {0x10, 0x11} gives {true, false, true, true}, and an odd flag count arrives
        /// with a trailing false.
        /// </summary>
        public static bool[] ToBooleanArray(object data)
        {
            if (((Array)data).Length < 1)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }

            bool[] result = new bool[((Array)data).Length * 2];
            ushort index = 0;
            byte[] bytes = (byte[])data;
            for (int position = 0; position < bytes.Length; position++)
            {
                byte current = bytes[position];
                result[index] = IsBitSet(current, 4);
                result[index + 1] = IsBitSet(current, 0);
                index += 2;
            }
            return result;
        }

        /// <summary>
        /// Like ToBooleanArray, but the result length comes from count, so a padding flag in the
        /// last byte can be dropped. Entries past what the input supplies stay false.
        /// </summary>
        public static bool[] ToBitArray(object data, ushort count)
        {
            if (((Array)data).Length < 1)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }

            bool[] result = new bool[count];
            ushort index = 0;
            byte[] bytes = (byte[])data;
            for (ushort position = 0; position < bytes.Length; position++)
            {
                result[index] = IsBitSet(bytes[position], 4);
                // count - 2 is computed as int. With count 3 and two bytes, the second byte is
                // read at index 2, where 2 <= 1 fails, so its bit 0 is skipped and the result
                // keeps three entries.
                if (index <= count - 2)
                {
                    result[index + 1] = IsBitSet(bytes[position], 0);
                }
                index += 2;
            }
            return result;
        }

        /// <summary>
        /// Packs one flag into bit 4: true gives {0x10} and false gives {0x00}.
        /// </summary>
        public static byte[] FromBoolean(bool value)
        {
            return new byte[] { SetBit(0, value, 4) };
        }

        /// <summary>
        /// Inverse of ToBooleanArray: flags are paired into bytes, first in bit 4 and second in bit
        /// 0.
        /// </summary>
        public static byte[] FromBooleanArray(object data)
        {
            int length = ((Array)data).Length;
            if (length == 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }
            // A single flag takes the short path and produces the same one byte as FromBoolean.
            if (length == 1)
            {
                return new byte[] { SetBit(0, ((bool[])data)[0], 4) };
            }
            if (length > 1)
            {
                MCProtocol.Protocol.ByteArray buffer = new MCProtocol.Protocol.ByteArray();
                // Toggles between starting a new byte and filling bit 0 of the byte just added.
                // {true, true, true} becomes {0x11, 0x10}, and an odd count leaves bit 0 of the
                // last byte clear.
                bool highNibble = true;
                bool[] values = (bool[])data;
                for (int index = 0; index < values.Length; index++)
                {
                    bool value = values[index];
                    if (highNibble)
                    {
                        buffer.Add(SetBit(0, value, 4));
                        highNibble = false;
                    }
                    else
                    {
                        // ORs the flag into the last byte added, which is why the high-nibble step
                        // must run first for each pair.
                        buffer[buffer.Lenght - 1] = SetBit(buffer[buffer.Lenght - 1], value, 0);
                        highNibble = true;
                    }
                }
                return buffer.array;
            }
            return null;
        }

        /// <summary>
        /// Encodes in the platform's byte order, matching what ToUInt16 decodes on the same
        /// machine.
        /// </summary>
        public static byte[] FromUInt16(ushort value)
        {
            return System.BitConverter.GetBytes(value);
        }

        /// <summary>
        /// Concatenates each element's two bytes in order. On little-endian {1, 2} becomes {0x01,
        /// 0x00, 0x02, 0x00}, and an empty array throws.
        /// </summary>
        public static byte[] FromUInt16Array(object data)
        {
            int length = ((Array)data).Length;
            if (length == 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }
            if (length == 1)
            {
                return System.BitConverter.GetBytes(((ushort[])data)[0]);
            }
            if (length > 1)
            {
                MCProtocol.Protocol.ByteArray buffer = new MCProtocol.Protocol.ByteArray();
                ushort[] values = (ushort[])data;
                for (int index = 0; index < values.Length; index++)
                {
                    ushort value = values[index];
                    buffer.Add(System.BitConverter.GetBytes(value));
                }
                return buffer.array;
            }
            return null;
        }

        /// <summary>
        /// Two-byte encoding of a signed value, so -1 becomes {0xFF, 0xFF}.
        /// </summary>
        public static byte[] FromInt16(short value)
        {
            return System.BitConverter.GetBytes(value);
        }

        /// <summary>
        /// Same concatenation as FromUInt16Array, with signed elements.
        /// </summary>
        public static byte[] FromInt16Array(object data)
        {
            int length = ((Array)data).Length;
            if (length == 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }
            if (length == 1)
            {
                return System.BitConverter.GetBytes(((short[])data)[0]);
            }
            if (length > 1)
            {
                MCProtocol.Protocol.ByteArray buffer = new MCProtocol.Protocol.ByteArray();
                short[] values = (short[])data;
                for (int index = 0; index < values.Length; index++)
                {
                    short value = values[index];
                    buffer.Add(System.BitConverter.GetBytes(value));
                }
                return buffer.array;
            }
            return null;
        }

        /// <summary>
        /// Four-byte encoding in the platform's byte order.
        /// </summary>
        public static byte[] FromUInt32(uint value)
        {
            return System.BitConverter.GetBytes(value);
        }

        /// <summary>
        /// Each element adds four bytes, so n values produce 4n bytes that ToUInt32Array can read
        /// back.
        /// </summary>
        public static byte[] FromUInt32Array(object data)
        {
            int length = ((Array)data).Length;
            if (length == 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }
            if (length == 1)
            {
                return System.BitConverter.GetBytes(((uint[])data)[0]);
            }
            if (length > 1)
            {
                MCProtocol.Protocol.ByteArray buffer = new MCProtocol.Protocol.ByteArray();
                uint[] values = (uint[])data;
                for (int index = 0; index < values.Length; index++)
                {
                    uint value = values[index];
                    buffer.Add(System.BitConverter.GetBytes(value));
                }
                return buffer.array;
            }
            return null;
        }

        public static byte[] FromInt32(int value)
        {
            return System.BitConverter.GetBytes(value);
        }

        /// <summary>
        /// Signed counterpart of FromUInt32Array, with the same 4n-byte output.
        /// </summary>
        public static byte[] FromInt32Array(object data)
        {
            int length = ((Array)data).Length;
            if (length == 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }
            if (length == 1)
            {
                return System.BitConverter.GetBytes(((int[])data)[0]);
            }
            if (length > 1)
            {
                MCProtocol.Protocol.ByteArray buffer = new MCProtocol.Protocol.ByteArray();
                int[] values = (int[])data;
                for (int index = 0; index < values.Length; index++)
                {
                    int value = values[index];
                    buffer.Add(System.BitConverter.GetBytes(value));
                }
                return buffer.array;
            }
            return null;
        }

        public static byte[] FromSingle(float value)
        {
            return System.BitConverter.GetBytes(value);
        }

        /// <summary>
        /// Each float adds its four IEEE 754 bytes in element order.
        /// </summary>
        public static byte[] FromSingleArray(object data)
        {
            int length = ((Array)data).Length;
            if (length == 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }
            if (length == 1)
            {
                return System.BitConverter.GetBytes(((float[])data)[0]);
            }
            if (length > 1)
            {
                MCProtocol.Protocol.ByteArray buffer = new MCProtocol.Protocol.ByteArray();
                float[] values = (float[])data;
                for (int index = 0; index < values.Length; index++)
                {
                    float value = values[index];
                    buffer.Add(System.BitConverter.GetBytes(value));
                }
                return buffer.array;
            }
            return null;
        }

        public static byte[] FromDouble(double value)
        {
            return System.BitConverter.GetBytes(value);
        }

        public static byte[] FromDoubleArray(object data)
        {
            int length = ((Array)data).Length;
            if (length == 0)
            {
                throw new MCProtocol.Protocol.PrException(MCProtocol.Protocol.ExceptionCode.DataConversionFault);
            }
            if (length == 1)
            {
                return System.BitConverter.GetBytes(((double[])data)[0]);
            }
            if (length > 1)
            {
                MCProtocol.Protocol.ByteArray buffer = new MCProtocol.Protocol.ByteArray();
                double[] values = (double[])data;
                for (int index = 0; index < values.Length; index++)
                {
                    double value = values[index];
                    buffer.Add(System.BitConverter.GetBytes(value));
                }
                return buffer.array;
            }
            return null;
        }

        /// <summary>
        /// Has no empty check, so an empty string returns an empty array after the padding test.
        /// </summary>
        public static byte[] FromString(object data)
        {
            MCProtocol.Protocol.ByteArray buffer = new MCProtocol.Protocol.ByteArray();
            string text = (string)data;
            for (int index = 0; index < text.Length; index++)
            {
                // The cast keeps only the low 8 bits of each UTF-16 char, so this is not the
                // inverse of ToText's UTF-8 decoding. U+00E9 becomes 0xE9 and U+0100 becomes 0x00.
                byte value = (byte)text[index];
                buffer.Add(value);
            }
            // Pads an odd byte count with one zero so the output fills whole 16-bit words; "ABC"
            // becomes {0x41, 0x42, 0x43, 0x00}.
            if ((uint)(buffer.Lenght % 2) > 0u)
            {
                buffer.Add((byte)0);
            }
            return buffer.array;
        }
    }
}
