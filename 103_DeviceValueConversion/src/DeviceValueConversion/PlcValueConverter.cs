/*
 * Converts values between the typed C# objects used by callers and the flat lists used for reading
 * and writing PLC devices. Type names and device codes given as text are mapped to VarType and
 * PlcDeviceType, and anything not listed maps to Unknow. For writing, ToWordValues flattens a
 * value or array into a list of entries and cuts text into two-character pieces. For reading,
 * ConvertListToValue turns such a list back into one value or a typed array for a given VarType,
 * joining text pieces again. GetBitValues and SetBitInValue read and change one bit of a value
 * through its BitConverter byte image, so results follow the machine's byte order, and all members
 * are static with no shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelsecProtocol.Mitsubishi;

namespace DeviceValueConversion
{
    /// <summary>
    /// Holds only static helpers and no fields; being abstract it cannot be created directly, so
    /// its methods are called through the type name.
    /// </summary>
    abstract class PlcValueConverter
    {
        /// <summary>
        /// 根据传入的类型字符串 获取对应的数据类型
        /// </summary>
        public static VarType ParseVarType(object i)
        {
            // The argument is cast to string, so any other type throws InvalidCastException and
            // null throws on ToLower; lowering makes the match case-insensitive, e.g. "Signed
            // Word" gives Short.
            string type_str = ((string)i).ToLower();
            // Stays Unknow for any text not listed below, so callers must check for it rather than
            // expect an exception.
            VarType type = VarType.Unknow;
            switch (type_str)
            {
                case "bit":
                    type = VarType.Bool;
                    break;
                case "signed word":
                    type = VarType.Short;
                    break;
                case "unsigned word":
                    type = VarType.UShort;
                    break;
                case "unsigned dword":
                    type = VarType.UInt;
                    break;
                case "signed dword":
                    type = VarType.Int;
                    break;
                case "float":
                    type = VarType.Float;
                    break;
                case "string":
                    type = VarType.String;
                    break;
                default:
                    break;
            }
            return type;
        }
        /// <summary>
        /// 根据传入的地址 获取PLC设备类型
        /// </summary>
        public static PlcDeviceType ParseDeviceType(object i)
        {
            // Upper-casing makes "sm" and "SM" equal. The whole string must be one code, so
            // anything more, such as a number after the letters, gives Unknow.
            string add = ((string)i).ToUpper();
            // There is no default branch, so this initial value is what an unmatched code returns.
            PlcDeviceType type = PlcDeviceType.Unknow;
            switch (add)
            {
                case "B":
                    type = PlcDeviceType.B;
                    break;
                case "C":
                    type = PlcDeviceType.C;
                    break;
                case "D":
                    type = PlcDeviceType.D;
                    break;
                case "F":
                    type = PlcDeviceType.F;
                    break;
                case "L":
                    type = PlcDeviceType.L;
                    break;
                case "M":
                    type = PlcDeviceType.M;
                    break;
                case "R":
                    type = PlcDeviceType.R;
                    break;
                case "S":
                    type = PlcDeviceType.S;
                    break;
                case "T":
                    type = PlcDeviceType.T;
                    break;
                case "W":
                    type = PlcDeviceType.W;
                    break;
                case "X":
                    type = PlcDeviceType.X;
                    break;
                case "Y":
                    type = PlcDeviceType.Y;
                    break;
                case "Z":
                    type = PlcDeviceType.Z;
                    break;
                case "SB":
                    type = PlcDeviceType.SB;
                    break;
                case "SC":
                    type = PlcDeviceType.SC;
                    break;
                case "SD":
                    type = PlcDeviceType.SD;
                    break;
                case "SM":
                    type = PlcDeviceType.SM;
                    break;
                case "SW":
                    type = PlcDeviceType.SW;
                    break;
                case "TS":
                    type = PlcDeviceType.TS;
                    break;
                case "CS":
                    type = PlcDeviceType.CS;
                    break;
                case "ST":
                    type = PlcDeviceType.ST;
                    break;
            }
            return type;
        }
        /// <summary>
        /// 把对象转换为List
        /// </summary>
        static private List<object> ToObjectList<T>(object i)
        {
            // Turns a typed array into a list of boxed elements in the same order.
            List<object> o = new List<object>();
            // The cast throws InvalidCastException when the object isn't a T[], so callers must
            // pass an array of exactly this element type.
            T[] temp = (T[])i;  //转换为数组
            if (temp != null)
            {
                // Both branches add every element, so a one-element array gives a one-entry list
                // and an empty array gives an empty list.
                if (temp.Length != 1)
                {
                    for (int j = 0; j < temp.Length; j++)
                    {
                        o.Add(temp[j]);
                    }
                }
                else
                {
                    o.Add(temp[0]);
                }
            }
            else
            {
                // A null array becomes a list holding one null entry, not an empty list.
                o.Add(null);
            }
            return o;
        }
        /// <summary>
        /// 把任意类型组合成的object转换成List
        /// PLC数据写入的地方
        /// </summary>
        public static List<object> ToWordValues(object i)
        {
            // A null input skips the switch and returns this list empty.
            List<object> o = new List<object>();
            if (i != null)
            {
                // The runtime type's short name selects the branch; for arrays it ends in "[]",
                // e.g. an int[] gives "Int32[]", which is how scalars and arrays of the same type
                // are told apart.
                string typeName = i.GetType().Name;
                switch (typeName)
                {
                    case "Boolean":
                        o.Add((Boolean)i);
                        break;
                    case "Boolean[]":
                        o = ToObjectList<Boolean>(i);
                        break;
                    case "UInt16":
                        o.Add((UInt16)i);
                        break;
                    case "UInt16[]":
                        o = ToObjectList<UInt16>(i);
                        break;
                    case "UInt32":
                        o.Add((UInt32)i);
                        break;
                    case "UInt32[]":
                        o = ToObjectList<UInt32>(i);
                        break;
                    case "Int16":
                        o.Add((Int16)i);
                        break;
                    case "Int16[]":
                        o = ToObjectList<Int16>(i);
                        break;
                    case "Int32":
                        o.Add((Int32)i);
                        break;
                    case "Int32[]":
                        o = ToObjectList<Int32>(i);
                        break;
                    case "Single":
                        o.Add((Single)i);
                        break;
                    case "Single[]":
                        o = ToObjectList<Single>(i);
                        break;
                    case "String":      //因为字符串的长度问题，需要转成字符数组
                        string temp_value = i.ToString();
                        int len = temp_value.Length;
                        // Text of two characters or fewer, including the empty string, stays one
                        // entry; longer text is cut into two-character pieces.
                        if (len > 2)
                        {
                            // The piece count rounds up: for "ABCDE", len 5 gives 5/2 + 5%2 = 3
                            // pieces, "AB", "CD" and "E"; for "ABCD" it gives 2.
                            int temp_len = len / 2 + len % 2;
                            string ts;
                            for (int j = 0; j < temp_len; j++)
                            {
                                // Only the last piece can be short, holding the one leftover
                                // character when the length is odd.
                                if (j == temp_len - 1)
                                {
                                    if (len % 2 == 0)
                                    {
                                        ts = temp_value.Substring(j * 2, 2);
                                    }
                                    else
                                    {
                                        ts = temp_value.Substring(j * 2, 1);
                                    }
                                }
                                else
                                {
                                    ts = temp_value.Substring(j * 2, 2);
                                }
                                o.Add(ts);
                            }
                        }
                        else
                        {
                            o.Add(temp_value);
                        }
                        break;
                    default:
                        // Any other type, such as Byte or String[], gives one null entry, which
                        // differs from the empty list a null input returns.
                        o.Add(null);
                        break;
                }
            }
            return o;
        }
        //根据bit值 判断是否是设置为1
        static private Boolean IsBitSet(object i, int o)
        {
            // Bit index o counts across the whole byte array: the loop turns it into byte o/8 and
            // bit o%8, e.g. 10 becomes byte 1, bit 2.
            int byte_index = 0;
            while (o > 7)
            {
                byte_index++;
                o -= 8;
            }
            // The argument must be a byte[] with more than byte_index entries. With BitConverter
            // bytes on a little-endian machine byte 0 is the low byte, so this tests bit o of the
            // original value.
            return ((((byte[])i)[byte_index] & (1 << o)) != 0);
        }
        /// <summary>
        /// 根据bit值把字符串转换成List
        /// PLC数据读出的地方
        /// </summary>
        static public List<object> GetBitValues(object i, int o)
        {
            // A null input returns this list empty.
            List<object> lis = new List<object>();
            if (i != null)
            {
                string typeName = i.GetType().Name;
                byte[] temp_value;
                switch (typeName)
                {
                    case "UInt16":
                    case "UInt16[]":
                        // Each width check matches the byte count of its type, 16 bits for
                        // two-byte types and 32 for four-byte ones; an index past it adds one null
                        // entry instead of a result.
                        if (o < 16)
                        {
                            // The value is printed and parsed back to pick the bytes. Array names
                            // are also listed here, and each element of an array gives one entry.
                            foreach (object e in (i as Array) ?? new object[] { i })
                            {
                                temp_value = BitConverter.GetBytes(ushort.Parse(e.ToString()));
                                lis.Add(IsBitSet(temp_value, o));
                            }
                        }
                        else
                        {
                            lis.Add(null);
                        }
                        break;
                    case "Int16":
                    case "Int16[]":
                        if (o < 16)
                        {
                            foreach (object e in (i as Array) ?? new object[] { i })
                            {
                                temp_value = BitConverter.GetBytes(short.Parse(e.ToString()));
                                lis.Add(IsBitSet(temp_value, o));
                            }
                        }
                        else
                        {
                            lis.Add(null);
                        }
                        break;
                    case "UInt32":
                    case "UInt32[]":
                        if (o < 32)
                        {
                            foreach (object e in (i as Array) ?? new object[] { i })
                            {
                                temp_value = BitConverter.GetBytes(uint.Parse(e.ToString()));
                                lis.Add(IsBitSet(temp_value, o));
                            }
                        }
                        else
                        {
                            lis.Add(null);
                        }
                        break;
                    case "Int32":
                    case "Int32[]":
                        if (o < 32)
                        {
                            foreach (object e in (i as Array) ?? new object[] { i })
                            {
                                temp_value = BitConverter.GetBytes(Int32.Parse(e.ToString()));
                                lis.Add(IsBitSet(temp_value, o));
                            }
                        }
                        else
                        {
                            lis.Add(null);
                        }
                        break;
                    case "Single":
                    case "Single[]":
                        if (o < 32)
                        {
                            foreach (object e in (i as Array) ?? new object[] { i })
                            {
                                // For Single the bits tested are those of the IEEE 754 float
                                // pattern, not of the number, e.g. 1.0f has bit 29 set and bit 0
                                // clear.
                                temp_value = BitConverter.GetBytes(float.Parse(e.ToString()));
                                lis.Add(IsBitSet(temp_value, o));
                            }
                        }
                        else
                        {
                            lis.Add(null);
                        }
                        break;
                    case "String":
                        if (o < 16)
                        {
                            // Only the first two characters are used; shorter text is padded with
                            // '\0', so an empty string tests as all zero bits.
                            char[] temp_char = i.ToString().PadRight(2, '\0').ToCharArray();
                            // UTF-8 gives one byte per character for ASCII text, so bits 0-7
                            // belong to the first character and 8-15 to the second, e.g. "A"
                            // (0x41) has bits 0 and 6 set. A non-ASCII character encodes to more
                            // bytes, and bit indexes then count those bytes.
                            temp_value = Encoding.UTF8.GetBytes(temp_char, 0, 2);
                            lis.Add(IsBitSet(temp_value, o));
                        }
                        else
                        {
                            lis.Add(null);
                        }
                        break;
                    default:
                        // Types not listed, Boolean and string arrays included, give one null
                        // entry.
                        lis.Add(null);
                        break;
                }
            }
            return lis;
        }
        /// <summary>
        /// 设置对象中指定bit的值，返回设置后的对象
        /// </summary>
        public static object SetBitInValue(object i, int o, int s)
        {
            // t starts as the input so that null and Boolean inputs are returned unchanged.
            object t = i;
            if (i == null)
            {
                return t;
            }
            // The short runtime type name picks the branch as in ToWordValues, and it is read
            // again after the bit change to choose how the bytes are turned back into a value.
            string p = i.GetType().Name;
            byte[] temp_v = null;
            // Holds the bit width of the selected type; it stays 16 for Int16, whose own check
            // below returns null early for the same range.
            int err_len = 16;
            switch (p)
            {
                case "UInt16":
                    temp_v = BitConverter.GetBytes(ushort.Parse(i.ToString()));
                    err_len = 16;
                    break;
                case "Int16":
                    temp_v = BitConverter.GetBytes(short.Parse(i.ToString()));
                    if (o >= 16)
                    {
                        return null;
                    }
                    break;
                case "UInt32":
                    temp_v = BitConverter.GetBytes(uint.Parse(i.ToString()));
                    err_len = 32;
                    break;
                case "Int32":
                    temp_v = BitConverter.GetBytes(int.Parse(i.ToString()));
                    err_len = 32;
                    break;
                case "Single":
                    temp_v = BitConverter.GetBytes(float.Parse(i.ToString()));
                    err_len = 32;
                    break;
                case "String":
                    char[] temp_c = i.ToString().PadRight(2, '\0').ToCharArray();
                    temp_v = Encoding.UTF8.GetBytes(temp_c, 0, 2);
                    err_len = 16;
                    break;
                // A Boolean is returned as is, without applying s.
                case "Boolean":
                    return t;
                // Any other type, arrays included, gives null.
                default:
                    return null;
            }
            if (o >= err_len) //不可能存在这种情况，如果出现这种情况，肯定是传入参数出错了
            {
                return null;
            }
            // Bit index to byte and bit as in IsBitSet, so on a little-endian machine this is bit
            // o of the value.
            int byte_index = 0;
            while (o > 7)
            {
                byte_index++;
                o -= 8;
            }
            // Mask for the one bit to change.
            int temp_len = 1 << o;
            // The & binds tighter than |, so the byte keeps all other bits and takes only the
            // lowest bit of s: s = 1 sets, s = 0 clears, and s = 2 also clears. Example: UInt16 5
            // with o = 9 and s = 1 goes to byte 1 with mask 2, giving 0x0205, i.e. 517.
            temp_v[byte_index] = (byte)((int)temp_v[byte_index] & ~temp_len | ((s << o) & temp_len));
            // String values are rebuilt from the changed bytes, keeping any characters past the
            // first two; only the padding of a shorter text is trimmed.
            switch (p)
            {
                case "String":
                    string text = (string)i;
                    // Example: "AB" with o = 5 and s = 1 turns 0x41 into 0x61, giving "aB"; for
                    // "A" the padding byte is trimmed so the result stays one character.
                    t = text.Length < 2 ? Encoding.UTF8.GetString(temp_v).TrimEnd('\0') : Encoding.UTF8.GetString(temp_v) + text.Substring(2);
                    break;
                case "UInt16":
                    t = BitConverter.ToUInt16(temp_v, 0);
                    break;
                case "Int16":
                    t = BitConverter.ToInt16(temp_v, 0);
                    break;
                case "UInt32":
                    t = BitConverter.ToUInt32(temp_v, 0);
                    break;
                case "Int32":
                    t = BitConverter.ToInt32(temp_v, 0);
                    break;
                case "Single":
                    t = BitConverter.ToSingle(temp_v, 0);
                    break;
            }
            return t;
        }
        /// <summary>
        /// 从List转换为对象
        /// </summary>
        static private object ToTypedArray<T>(List<object> i)
        {
            // Builds a T[] from the list by converting each entry with Convert.ChangeType, so text
            // such as "12" becomes 12 for T = Int32; an entry it can't convert, or a value out of
            // T's range, makes it throw.
            int len = i.Count;
            object[] temp = i.ToArray();
            T[] arr = new T[len];
            for (int j = 0; j < len; j++)
            {
                arr[j] = (T)Convert.ChangeType(temp[j], typeof(T));
            }
            return arr;
        }
        /// <summary>
        /// 类型转换（List转换为具体类型）
        /// </summary>
        /// <param name="i">List值</param>
        /// <param name="o">转换后的类型</param>
        public static object ConvertListToValue(List<object> i, VarType o)
        {
            // Stays null for a VarType not handled below, e.g. Unknow.
            object t = null;
            if (i != null)
            {
                // A null or empty list gives null. One entry gives a single value, and several
                // entries give an array of the element type, or one joined text for String.
                if (i.Count > 0)
                {
                    if (i.Count == 1)
                    {
                        string temp_v;
                        switch (o)
                        {
                            case VarType.Bool:
                                temp_v = i[0].ToString();
                                // One-character text is read as a flag: "0" gives false and any
                                // other single character, such as "1" or "x", gives true. Longer
                                // text goes to Boolean.Parse, which takes "True" or "False" in any
                                // case and throws on anything else, e.g. "10".
                                if (temp_v.Length == 1)
                                {
                                    temp_v = temp_v == "0" ? "false" : "true";
                                }
                                t = Boolean.Parse(temp_v);
                                break;
                            case VarType.UShort:
                                // The numeric cases parse the entry's text, so both a boxed number
                                // and its text work; text out of range or not a number throws.
                                t = UInt16.Parse(i[0].ToString());
                                break;
                            case VarType.Short:
                                t = Int16.Parse(i[0].ToString());
                                break;
                            case VarType.UInt:
                                t = UInt32.Parse(i[0].ToString());
                                break;
                            case VarType.Int:
                                t = Int32.Parse(i[0].ToString());
                                break;
                            case VarType.Float:
                                t = float.Parse(i[0].ToString());
                                break;
                            case VarType.String:
                                t = i[0].ToString();
                                break;
                        }
                    }
                    else
                    {
                        // Each entry is converted the same way as a single one, into an array of
                        // count elements.
                        int count = i.Count;
                        switch (o)
                        {
                            case VarType.Bool:
                                Boolean[] temp_v1 = new Boolean[count];
                                object[] temp_lis = i.ToArray();
                                for (int j = 0; j < count; j++)
                                {
                                    string temp_v = temp_lis[j].ToString();
                                    if (temp_v.Length == 1)
                                    {
                                        temp_v = temp_v == "0" ? "false" : "true";
                                    }
                                    temp_v1[j] = Boolean.Parse(temp_v);
                                }
                                t = temp_v1;
                                break;
                            case VarType.UShort:
                                t = ToTypedArray<UInt16>(i);
                                break;
                            case VarType.Short:
                                t = ToTypedArray<Int16>(i);
                                break;
                            case VarType.UInt:
                                t = ToTypedArray<UInt32>(i);
                                break;
                            case VarType.Int:
                                t = ToTypedArray<Int32>(i);
                                break;
                            case VarType.Float:
                                t = ToTypedArray<float>(i);
                                break;
                            // Several string pieces are joined back into one text.
                            case VarType.String:
                                // This is the inverse of the string split in ToWordValues: "AB",
                                // "CD", "E" gives "ABCDE".
                                t = string.Concat(i.ToArray());
                                break;
                        }
                    }
                }
            }
            return t;
        }
    }
}
