/*
 * Converts between raw payload bytes and typed .NET values. The To methods take an object that
 * must be a byte[], check its length against the element size of 1, 2, 4 or 8 bytes, and read it
 * with BitConverter in host byte order. The From methods do the reverse, appending each element's
 * bytes to a ByteArray. Booleans are packed two per byte, the first flag in bit 4 and the second
 * in bit 0, through the private GetBit and SetBit helpers. Most length mismatches raise
 * PrException with DataConversionFault, and every member is static with no fields, so calls need
 * no particular order.
 */
using System;
using System.Text;
using MCProtocol.Protocol;

namespace DataConversion;

internal abstract class PayloadConverter
{
  public static byte ToByte(object value)
  {
    // Exactly one byte is required; a value that is not an array fails the cast with
    // InvalidCastException rather than PrException.
    if (((Array)value).Length == 1)
      return ((byte[])value)[0];
    throw new PrException(ExceptionCode.DataConversionFault);
  }

  public static byte[] ToByteArray(object value)
  {
    // The cast returns the same array instance, not a copy, so later writes by the caller change
    // the returned payload too.
    if (((Array)value).Length != 0)
      return (byte[])value;
    throw new PrException(ExceptionCode.DataConversionFault);
  }

  public static sbyte ToSByte(object value)
  {
    if (((Array)value).Length == 1)
      return (sbyte)((byte[])value)[0];
    throw new PrException(ExceptionCode.DataConversionFault);
  }

  public static sbyte[] ToSByteArray(object value)
  {
    if (((Array)value).Length == 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    // Each byte is reinterpreted as in ToSByte, keeping the same element count.
    sbyte[] result = new sbyte[((Array)value).Length];
    for (short index = 0; index < ((Array)value).Length; index++)
      result[index] = (sbyte)((byte[])value)[index];
    return result;
  }

  public static ushort ToUInt16(object value)
  {
    // Reads two bytes in host byte order; on a little-endian machine {0x34, 0x12} gives 0x1234.
    if (((Array)value).Length == 2)
      return BitConverter.ToUInt16((byte[])value, 0);
    throw new PrException(ExceptionCode.DataConversionFault);
  }

  public static ushort[] ToUInt16Array(object value)
  {
    // Only odd lengths are rejected; an empty array passes and yields an empty result. For 6 bytes
    // the loop reads offsets 0, 2 and 4 into three items.
    if (((Array)value).Length % 2 != 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    ushort[] result = new ushort[((Array)value).Length / 2];
    // item is the result slot, always offset / 2.
    int item = 0;
    for (int offset = 0; offset < ((Array)value).Length; offset += 2)
    {
      result[item] = BitConverter.ToUInt16((byte[])value, offset);
      item++;
    }
    return result;
  }

  public static short ToInt16(object value)
  {
    if (((Array)value).Length == 2)
      return BitConverter.ToInt16((byte[])value, 0);
    throw new PrException(ExceptionCode.DataConversionFault);
  }

  public static short[] ToInt16Array(object value)
  {
    // Same length rule as ToUInt16Array, but the values are read as signed.
    if (((Array)value).Length % 2 != 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    short[] result = new short[((Array)value).Length / 2];
    int item = 0;
    for (int offset = 0; offset < ((Array)value).Length; offset += 2)
    {
      result[item] = BitConverter.ToInt16((byte[])value, offset);
      item++;
    }
    return result;
  }

  public static uint ToUInt32(object value)
  {
    if (((Array)value).Length == 4)
      return BitConverter.ToUInt32((byte[])value, 0);
    throw new PrException(ExceptionCode.DataConversionFault);
  }

  public static uint[] ToUInt32Array(object value)
  {
    // The length must be a multiple of 4; 8 bytes are read at offsets 0 and 4 into two items.
    if (((Array)value).Length % 4 != 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    uint[] result = new uint[((Array)value).Length / 4];
    int item = 0;
    for (int offset = 0; offset < ((Array)value).Length; offset += 4)
    {
      result[item] = BitConverter.ToUInt32((byte[])value, offset);
      item++;
    }
    return result;
  }

  public static int ToInt32(object value)
  {
    if (((Array)value).Length == 4)
      return BitConverter.ToInt32((byte[])value, 0);
    throw new PrException(ExceptionCode.DataConversionFault);
  }

  public static int[] ToInt32Array(object value)
  {
    if (((Array)value).Length % 4 != 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    int[] result = new int[((Array)value).Length / 4];
    int item = 0;
    for (int offset = 0; offset < ((Array)value).Length; offset += 4)
    {
      result[item] = BitConverter.ToInt32((byte[])value, offset);
      item++;
    }
    return result;
  }

  public static float ToSingle(object value)
  {
    // The four bytes are read as an IEEE 754 single-precision value.
    if (((Array)value).Length == 4)
      return BitConverter.ToSingle((byte[])value, 0);
    throw new PrException(ExceptionCode.DataConversionFault);
  }

  public static float[] ToSingleArray(object value)
  {
    if (((Array)value).Length % 4 != 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    float[] result = new float[((Array)value).Length / 4];
    int item = 0;
    for (int offset = 0; offset < ((Array)value).Length; offset += 4)
    {
      result[item] = BitConverter.ToSingle((byte[])value, offset);
      item++;
    }
    return result;
  }

  public static string ToText(object value)
  {
    try
    {
      // Decodes the whole array as UTF-8; any exception here, including one from a null or
      // non-byte[] value, is rethrown as PrException, unlike the length-checked methods.
      return Encoding.UTF8.GetString((byte[])value);
    }
    catch
    {
      throw new PrException(ExceptionCode.DataConversionFault);
    }
  }

  public static double ToDouble(object value)
  {
    if (((Array)value).Length == 8)
      return BitConverter.ToDouble((byte[])value, 0);
    throw new PrException(ExceptionCode.DataConversionFault);
  }

  public static double[] ToDoubleArray(object value)
  {
    // The length must be a multiple of 8; an empty array yields an empty result.
    if (((Array)value).Length % 8 != 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    double[] result = new double[((Array)value).Length / 8];
    int item = 0;
    for (int offset = 0; offset < ((Array)value).Length; offset += 8)
    {
      result[item] = BitConverter.ToDouble((byte[])value, offset);
      item++;
    }
    return result;
  }

  public static bool ToBoolean(object value)
  {
    // Only bit 4 of the single byte is read, so 0x10 is true and 0x01 is false.
    if (((Array)value).Length == 1)
      return GetBit(((byte[])value)[0], 4);
    throw new PrException(ExceptionCode.DataConversionFault);
  }

  public static bool[] ToBooleanArray(object value)
  {
    if (((Array)value).Length < 1)
      throw new PrException(ExceptionCode.DataConversionFault);
    // Each byte holds two flags, so the result is always twice the byte count; {0x11, 0x10} gives
    // [true, true, true, false].
    bool[] result = new bool[((Array)value).Length * 2];
    ushort bitIndex = 0;
    byte[] bytes = (byte[])value;
    for (int index = 0; index < bytes.Length; index++)
    {
      byte current = bytes[index];
      result[bitIndex] = GetBit(current, 4);
      result[bitIndex + 1] = GetBit(current, 0);
      bitIndex += 2;
    }
    return result;
  }

  public static bool[] ToBitArray(object value, ushort count)
  {
    if (((Array)value).Length < 1)
      throw new PrException(ExceptionCode.DataConversionFault);
    // Unlike ToBooleanArray, the caller states the flag count, so an odd count leaves out the bit
    // 0 flag of the last byte. With two bytes and count 3, the second pass checks 2 <= 1 and skips
    // the fourth flag.
    bool[] result = new bool[count];
    ushort bitIndex = 0;
    for (ushort index = 0; index < ((Array)value).Length; index++)
    {
      result[bitIndex] = GetBit(((byte[])value)[index], 4);
      if (bitIndex <= count - 2)
        result[bitIndex + 1] = GetBit(((byte[])value)[index], 0);
      bitIndex += 2;
    }
    return result;
  }

  /// <summary>
  /// True is written as 0x10 and false as 0x00, the bit ToBoolean reads.
  /// </summary>
  public static byte[] FromBoolean(bool value)
  {
    return new byte[1]
    {
      SetBit((byte) 0, value, (byte) 4)
    };
  }

  public static byte[] FromBooleanArray(object value)
  {
    if (((Array)value).Length == 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    // A single flag gives the same byte as FromBoolean.
    if (((Array)value).Length == 1)
    {
      return new byte[1]
      {
        SetBit((byte) 0, ((bool[]) value)[0], (byte) 4)
      };
    }
    ByteArray buffer = new ByteArray();
    // startNewByte alternates: even indexes start a new byte with their flag in bit 4, odd indexes
    // set bit 0 of that same byte. [true, false, true] gives {0x10, 0x10}, and an odd count leaves
    // bit 0 of the last byte clear.
    bool startNewByte = true;
    bool[] flags = (bool[])value;
    for (int index = 0; index < flags.Length; index++)
    {
      bool flag = flags[index];
      if (startNewByte)
      {
        buffer.Add(SetBit((byte) 0, flag, (byte) 4));
        startNewByte = false;
      }
      else
      {
        // SetBit only ORs, so a false flag leaves bit 0 as the zero it was given when the byte was
        // started.
        buffer[buffer.Lenght - 1] = SetBit(buffer[buffer.Lenght - 1], flag, (byte) 0);
        startNewByte = true;
      }
    }
    return buffer.array;
  }

  public static byte[] FromUInt16(ushort value) => BitConverter.GetBytes(value);

  public static byte[] FromUInt16Array(object value)
  {
    if (((Array) value).Length == 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    // The single-element shortcut gives the same bytes the loop would.
    if (((Array) value).Length == 1)
      return BitConverter.GetBytes(((ushort[]) value)[0]);
    // Each element's bytes are appended in order, so n items give 2n bytes.
    ByteArray buffer = new ByteArray();
    ushort[] items = (ushort[]) value;
    for (int index = 0; index < items.Length; index++)
    {
      ushort item = items[index];
      buffer.Add(BitConverter.GetBytes(item));
    }
    return buffer.array;
  }

  public static byte[] FromInt16(short value) => BitConverter.GetBytes(value);

  public static byte[] FromInt16Array(object value)
  {
    if (((Array) value).Length == 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    if (((Array) value).Length == 1)
      return BitConverter.GetBytes(((short[]) value)[0]);
    // Same pattern as FromUInt16Array; n items give 2n bytes in host byte order.
    ByteArray buffer = new ByteArray();
    short[] items = (short[]) value;
    for (int index = 0; index < items.Length; index++)
    {
      short item = items[index];
      buffer.Add(BitConverter.GetBytes(item));
    }
    return buffer.array;
  }

  public static byte[] FromUInt32(uint value) => BitConverter.GetBytes(value);

  public static byte[] FromUInt32Array(object value)
  {
    if (((Array) value).Length == 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    if (((Array) value).Length == 1)
      return BitConverter.GetBytes(((uint[]) value)[0]);
    // Same pattern with four bytes per item, so three items give 12 bytes.
    ByteArray buffer = new ByteArray();
    uint[] items = (uint[]) value;
    for (int index = 0; index < items.Length; index++)
    {
      uint item = items[index];
      buffer.Add(BitConverter.GetBytes(item));
    }
    return buffer.array;
  }

  public static byte[] FromInt32(int value) => BitConverter.GetBytes(value);

  public static byte[] FromInt32Array(object value)
  {
    if (((Array) value).Length == 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    if (((Array) value).Length == 1)
      return BitConverter.GetBytes(((int[]) value)[0]);
    ByteArray buffer = new ByteArray();
    int[] items = (int[]) value;
    for (int index = 0; index < items.Length; index++)
    {
      int item = items[index];
      buffer.Add(BitConverter.GetBytes(item));
    }
    return buffer.array;
  }

  public static byte[] FromSingle(float value) => BitConverter.GetBytes(value);

  public static byte[] FromSingleArray(object value)
  {
    if (((Array) value).Length == 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    if (((Array) value).Length == 1)
      return BitConverter.GetBytes(((float[]) value)[0]);
    // Each float contributes its four IEEE 754 bytes in host byte order.
    ByteArray buffer = new ByteArray();
    float[] items = (float[]) value;
    for (int index = 0; index < items.Length; index++)
    {
      float item = items[index];
      buffer.Add(BitConverter.GetBytes(item));
    }
    return buffer.array;
  }

  public static byte[] FromDouble(double value) => BitConverter.GetBytes(value);

  public static byte[] FromDoubleArray(object value)
  {
    if (((Array) value).Length == 0)
      throw new PrException(ExceptionCode.DataConversionFault);
    if (((Array) value).Length == 1)
      return BitConverter.GetBytes(((double[]) value)[0]);
    // Each double contributes eight bytes, so two items give 16.
    ByteArray buffer = new ByteArray();
    double[] items = (double[]) value;
    for (int index = 0; index < items.Length; index++)
    {
      double item = items[index];
      buffer.Add(BitConverter.GetBytes(item));
    }
    return buffer.array;
  }

  public static byte[] FromText(object value)
  {
    ByteArray buffer = new ByteArray();
    // An empty string yields an empty array without an exception, unlike the array methods.
    string text = (string) value;
    for (int index = 0; index < text.Length; index++)
    {
      // The cast keeps only the low 8 bits of each UTF-16 char, so 'A' becomes 0x41.
      byte character = (byte) text[index];
      buffer.Add(character);
    }
    // Pads to an even length, so "abc" becomes 61 62 63 00 while "ab" stays two bytes.
    if (buffer.Lenght % 2 != 0)
      buffer.Add((byte) 0);
    return buffer.array;
  }

  /// <summary>
  /// Tests one bit by mask; bit 4 uses mask 0x10 and bit 0 uses 0x01.
  /// </summary>
  private static bool GetBit(byte value, byte bit) => (value & 1 << bit) != 0;

  private static byte SetBit(byte value, bool state, byte bit)
  {
    // Only sets the bit: with state false the value is returned unchanged, so a bit already set is
    // never cleared.
    byte mask = (byte) (1 << bit);
    if (state)
      return (byte) (value | mask);
    return value;
  }
}
