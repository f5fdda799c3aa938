/*
 * Turns text names into data-type and device-code enum values, and moves PLC values between boxed
 * scalars or arrays and lists of objects. ToWordList flattens a value into list entries, ToBitList
 * reads one bit, DecodeBits writes one bit, and ToPlcValue rebuilds a typed scalar or array from a
 * list for a given VarType. The class keeps no state, and every member is static. Bit access works
 * on the bytes that BitConverter or UTF-8 produce, with a bit offset split into a byte index and a
 * bit within that byte. Most numeric conversions print the value with ToString and parse it back
 * as the target type.
 */
using MelsecProtocol.Mitsubishi;
using System;
using System.Collections.Generic;
using System.Text;

#nullable disable
#pragma warning disable
namespace UBLGU9Dmnxptld7PaOpY
{
  internal abstract class ValueConverter
  {
    /// <summary>
    /// Matches the lowercased name exactly, and the switch on length only narrows it to one
    /// candidate per length. For example, "Signed Word" becomes "signed word", which has length 11
    /// and gives Int16. Any other text, including text with extra spaces, gives VarType.Failure.
    /// The argument must be a string, since it is cast before use.
    /// </summary>
    public static VarType ParseVarType(object i)
    {
      string lower = ((string) i).ToLower();
      switch (lower?.Length)
      {
        case 3:
          if (lower == "bit")
            return VarType.Bool;
          break;
        case 5:
          if (lower == "float")
            return VarType.Float;
          break;
        case 6:
          if (lower == "string")
            return VarType.String;
          break;
        case 11:
          if (lower == "signed word")
            return VarType.Int16;
          break;
        case 12:
          if (lower == "signed dword")
            return VarType.Int32;
          break;
        case 13:
          if (lower == "unsigned word")
            return VarType.UInt16;
          break;
        case 14:
          if (lower == "unsigned dword")
            return VarType.UInt32;
          break;
      }
      return VarType.Failure;
    }

    /// <summary>
    /// Uppercases the code so that matching ignores case. Single letters mostly map to members of
    /// the same name, but 'C' gives CN, 'T' gives TN and the two-letter "ST" gives SN. Anything
    /// unmatched, such as "DX" or an empty string, falls through to PlcDeviceType.Max.
    /// </summary>
    public static PlcDeviceType ParseDeviceType(object i)
    {
      string upper = ((string) i).ToUpper();
      switch (upper?.Length)
      {
        case 1:
          switch (upper[0])
          {
            case 'B':
              return PlcDeviceType.B;
            case 'C':
              return PlcDeviceType.CN;
            case 'D':
              return PlcDeviceType.D;
            case 'F':
              return PlcDeviceType.F;
            case 'L':
              return PlcDeviceType.L;
            case 'M':
              return PlcDeviceType.M;
            case 'R':
              return PlcDeviceType.R;
            case 'S':
              return PlcDeviceType.S;
            case 'T':
              return PlcDeviceType.TN;
            case 'W':
              return PlcDeviceType.W;
            case 'X':
              return PlcDeviceType.X;
            case 'Y':
              return PlcDeviceType.Y;
            case 'Z':
              return PlcDeviceType.Z;
          }
          break;
        case 2:
          switch (upper)
          {
            case "SB":
              return PlcDeviceType.SB;
            case "SC":
              return PlcDeviceType.SC;
            case "SD":
              return PlcDeviceType.SD;
            case "SM":
              return PlcDeviceType.SM;
            case "ST":
              return PlcDeviceType.SN;
            case "TS":
              return PlcDeviceType.TS;
            case "CS":
              return PlcDeviceType.CS;
            case "SW":
              return PlcDeviceType.SW;
          }
          break;
      }
      return PlcDeviceType.Max;
    }

    /// <summary>
    /// A zero-length array gives an empty list, because every length other than 1 takes the loop.
    /// A null array yields a single null entry.
    /// </summary>
    private static List<object> ToObjectList<T>(object i)
    {
      List<object> nowValList = new List<object>();
      T[] numArray = (T[]) i;
      if (numArray != null)
      {
        if (numArray.Length != 1)
        {
          for (int index = 0; index < numArray.Length; ++index)
            nowValList.Add((object) numArray[index]);
        }
        else
          nowValList.Add((object) numArray[0]);
      }
      else
        nowValList.Add((object) null);
      return nowValList;
    }

    /// <summary>
    /// Null input gives an empty list, while an unrecognized runtime type gives a list holding one
    /// null. Scalars become one entry, and arrays become one entry per element through
    /// ToObjectList. Matching is on the type's short name, so only the listed primitive types and
    /// their one-dimensional arrays are recognized.
    /// </summary>
    public static List<object> ToWordList(object i)
    {
      List<object> nowValList = new List<object>();
      if (i != null)
      {
        switch (i.GetType().Name)
        {
          case "Boolean":
            nowValList.Add((object) (bool) i);
            break;
          case "Boolean[]":
            nowValList = ToObjectList<bool>(i);
            break;
          case "UInt16":
            nowValList.Add((object) (ushort) i);
            break;
          case "UInt16[]":
            nowValList = ToObjectList<ushort>(i);
            break;
          case "UInt32":
            nowValList.Add((object) (uint) i);
            break;
          case "UInt32[]":
            nowValList = ToObjectList<uint>(i);
            break;
          case "Int16":
            nowValList.Add((object) (short) i);
            break;
          case "Int16[]":
            nowValList = ToObjectList<short>(i);
            break;
          case "Int32":
            nowValList.Add((object) (int) i);
            break;
          case "Int32[]":
            nowValList = ToObjectList<int>(i);
            break;
          case "Single":
            nowValList.Add((object) (float) i);
            break;
          case "Single[]":
            nowValList = ToObjectList<float>(i);
            break;
          case "String":
            string str1 = i.ToString();
            int length = str1.Length;
            // Strings longer than two characters are cut into two-character pieces, with a
            // one-character last piece when the length is odd. For "ABCDE", num = 5/2 + 1 = 3,
            // giving "AB", "CD" and "E". Strings of two characters or fewer, including the empty
            // string, are added whole.
            if (length > 2)
            {
              int num = length / 2 + length % 2;
              for (int index = 0; index < num; ++index)
              {
                string str2 = index != num - 1 ? str1.Substring(index * 2, 2) : (length % 2 != 0 ? str1.Substring(index * 2, 1) : str1.Substring(index * 2, 2));
                nowValList.Add((object) str2);
              }
              break;
            }
            nowValList.Add((object) str1);
            break;
          default:
            nowValList.Add((object) null);
            break;
        }
      }
      return nowValList;
    }

    /// <summary>
    /// Splits the bit offset into a byte index and a bit within that byte by subtracting 8 until it
    /// fits, so o = 10 reads bit 2 of byte 1. The array must be long enough for that byte index.
    /// </summary>
    private static bool IsBitSet(object i, int o)
    {
      int index = 0;
      while (o > 7)
      {
        o -= 8;
        ++index;
      }
      return (((byte[]) i)[index] & 1 << o) != 0;
    }

    /// <summary>
    /// Returns an empty list for null input, and otherwise a list with one entry. That entry is the
    /// bit as a bool, or null when the type is not handled or the offset is past its width. The
    /// width is 16 for 16-bit types and strings, and 32 for 32-bit types and Single.
    /// </summary>
    public static List<object> ToBitList(object i, int o)
    {
      List<object> nowValList1 = new List<object>();
      if (i != null)
      {
        byte[] nowValList2;
        switch (i.GetType().Name)
        {
          case "UInt16":
          case "UInt16[]":
            if (o >= 16)
            {
              nowValList1.Add((object) null);
              break;
            }
            nowValList2 = BitConverter.GetBytes(ushort.Parse(i.ToString()));
            nowValList1.Add((object) IsBitSet(nowValList2, o));
            break;
          case "Int16":
          case "Int16[]":
            if (o >= 16)
            {
              nowValList1.Add((object) null);
              break;
            }
            nowValList2 = BitConverter.GetBytes(short.Parse(i.ToString()));
            nowValList1.Add((object) IsBitSet(nowValList2, o));
            break;
          case "UInt32":
          case "UInt32[]":
            if (o >= 32)
            {
              nowValList1.Add((object) null);
              break;
            }
            nowValList2 = BitConverter.GetBytes(uint.Parse(i.ToString()));
            nowValList1.Add((object) IsBitSet(nowValList2, o));
            break;
          case "Int32":
          case "Int32[]":
            if (o >= 32)
            {
              nowValList1.Add((object) null);
              break;
            }
            nowValList2 = BitConverter.GetBytes(int.Parse(i.ToString()));
            nowValList1.Add((object) IsBitSet(nowValList2, o));
            break;
          case "Single":
          case "Single[]":
            if (o >= 32)
            {
              nowValList1.Add((object) null);
              break;
            }
            nowValList2 = BitConverter.GetBytes(float.Parse(i.ToString()));
            nowValList1.Add((object) IsBitSet(nowValList2, o));
            break;
          case "String":
            if (o >= 16)
            {
              nowValList1.Add((object) null);
              break;
            }
            // Only the first two characters are encoded as UTF-8, so the string must hold at least
            // two. Bits 8 to 15 come from the second byte, which belongs to the second character
            // only when the first character encodes to a single byte.
            char[] chars = i.ToString().ToCharArray();
            nowValList2 = Encoding.UTF8.GetBytes(chars, 0, 2);
            nowValList1.Add((object) IsBitSet(nowValList2, o));
            break;
          default:
            nowValList1.Add((object) null);
            break;
        }
      }
      return nowValList1;
    }

    /// <summary>
    /// Returns a new value with bit o set to the lowest bit of s, so s = 1 sets it, s = 0 clears it
    /// and s = 2 also clears it. Null and Boolean input come back unchanged. Unhandled types and
    /// offsets past the width give null. A String input comes back as a UInt16 built from its first
    /// two UTF-8 bytes, not as a string.
    /// </summary>
    public static object DecodeBits(object i, int o, int s)
    {
      object nowVal = i;
      if (i == null)
        return nowVal;
      byte[] nowValList = (byte[]) null;
      int num = 16;
      string str1 = i.GetType().Name;
      switch (str1)
      {
        case "Boolean":
          return nowVal;
        case "Int16":
          nowValList = BitConverter.GetBytes(short.Parse(nowVal.ToString()));
          break;
        case "Int32":
          nowValList = BitConverter.GetBytes(int.Parse(nowVal.ToString()));
          num = 32;
          break;
        case "UInt16":
          nowValList = BitConverter.GetBytes(ushort.Parse(nowVal.ToString()));
          break;
        case "UInt32":
          nowValList = BitConverter.GetBytes(uint.Parse(nowVal.ToString()));
          num = 32;
          break;
        case "Single":
          nowValList = BitConverter.GetBytes(float.Parse(nowVal.ToString()));
          num = 32;
          break;
        case "String":
          char[] chArray = nowVal.ToString().ToCharArray();
          nowValList = Encoding.UTF8.GetBytes(chArray, 0, 2);
          break;
        default:
          return (object) null;
      }
      // num holds the bit width chosen above: 16 by default, which covers strings, and 32 for
      // Int32, UInt32 and Single.
      if (o >= num)
        return (object) null;
      int index1 = 0;
      while (o > 7)
      {
        o -= 8;
        ++index1;
      }
      int length = 1 << o;
      // length is the one-bit mask 1 << o. The target bit is cleared with ~length, then bit o of s
      // << o is ORed in. For example, on a little-endian machine UInt16 5 has the bytes 05 00.
      // With o = 1 and s = 1 the mask is 2, byte 0 becomes 05 | 02 = 07, and the result is 7.
      nowValList[index1] = (byte) ((int) nowValList[index1] & ~length | s << o & length);
      switch (str1)
      {
        case "String":
        case "UInt16":
          nowVal = (object) BitConverter.ToUInt16(nowValList, 0);
          break;
        case "Int16":
          nowVal = (object) BitConverter.ToInt16(nowValList, 0);
          break;
        case "UInt32":
          nowVal = (object) BitConverter.ToUInt32(nowValList, 0);
          break;
        case "Int32":
          nowVal = (object) BitConverter.ToInt32(nowValList, 0);
          break;
        case "Single":
          // The Single is rebuilt from its IEEE 754 bytes, so bit 31 is the sign bit and setting
          // it makes the number negative.
          nowVal = (object) BitConverter.ToSingle(nowValList, 0);
          break;
      }
      return nowVal;
    }

    /// <summary>
    /// Converts each entry with Convert.ChangeType, so strings and other numeric types are accepted
    /// as long as they fit T. For example, ["1", 2] converted to ushort gives {1, 2}, while "70000"
    /// throws OverflowException.
    /// </summary>
    private static object ToTypedArray<T>(List<object> i)
    {
      int count = i.Count;
      object[] array = i.ToArray();
      T[] objArray = new T[count];
      for (int index = 0; index < count; ++index)
        objArray[index] = (T) Convert.ChangeType(array[index], typeof (T));
      return (object) objArray;
    }

    /// <summary>
    /// Null or empty input returns null. One entry gives a scalar of the requested type, and
    /// several entries give an array. There is no array case for String, so a multi-entry list with
    /// VarType.String returns null. VarType.Failure returns null for any count.
    /// </summary>
    public static object ToPlcValue(List<object> i, VarType o)
    {
      object obj = (object) null;
      if (i != null && i.Count > 0)
      {
        if (i.Count == 1)
        {
          switch (o)
          {
            case VarType.Bool:
              // A one-character string is mapped first: "0" becomes false, and any other single
              // character, such as "1" or "x", becomes true. Longer text goes to bool.Parse, which
              // accepts "True" or "false" ignoring case and throws on anything else.
              string str = i[0].ToString();
              if (str.Length == 1)
                str = str == "0" ? "false" : "true";
              obj = (object) bool.Parse(str);
              break;
            case VarType.UInt16:
              obj = (object) ushort.Parse(i[0].ToString());
              break;
            case VarType.Int16:
              obj = (object) short.Parse(i[0].ToString());
              break;
            case VarType.UInt32:
              obj = (object) uint.Parse(i[0].ToString());
              break;
            case VarType.Int32:
              obj = (object) int.Parse(i[0].ToString());
              break;
            case VarType.Float:
              obj = (object) float.Parse(i[0].ToString());
              break;
            case VarType.String:
              obj = (object) i[0].ToString();
              break;
          }
        }
        else
        {
          int count = i.Count;
          switch (o)
          {
            case VarType.Bool:
              bool[] flagArray = new bool[count];
              object[] objArray = i.ToArray();
              for (int index = 0; index < count; ++index)
              {
                // Applies the same one-character mapping as the scalar case, element by element.
                string str = objArray[index].ToString();
                if (str.Length == 1)
                  str = str == "0" ? "false" : "true";
                flagArray[index] = bool.Parse(str);
              }
              obj = (object) flagArray;
              break;
            case VarType.UInt16:
              obj = ToTypedArray<ushort>(i);
              break;
            case VarType.Int16:
              obj = ToTypedArray<short>(i);
              break;
            case VarType.UInt32:
              obj = ToTypedArray<uint>(i);
              break;
            case VarType.Int32:
              obj = ToTypedArray<int>(i);
              break;
            case VarType.Float:
              obj = ToTypedArray<float>(i);
              break;
          }
        }
      }
      return obj;
    }
  }
}
