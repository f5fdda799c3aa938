/*
 * Converts PLC values between raw bytes and .NET objects, keyed by IEC type names such as DINT or
 * STRING. ReadTypedValue decodes a single value from a reader. ProcessStructuteWrite walks a
 * structure definition taken from _structuresHelper and writes a flat value list in item order. It
 * recurses into nested structures and hands scalar items to ConvertValueToByte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TwinCAT.Ads;
using TwinCAT.TypeSystem;
using SvDriverStructuresHelper;
using System.Text;




namespace SvDrivers
{
    public partial class Runtime
    {
        #region Read

        /// <summary>
        /// Advances the reader by the width of the named type and returns the boxed value. Type
        /// names must match exactly, in upper case.
        /// </summary>
        private object ReadTypedValue(string type, int size, ref BinaryReader reader)
        {
            switch (type)
            {
                case "BYTE":
                    return reader.ReadByte();
                case "SINT":
                    return reader.ReadSByte();
                case "USINT":
                    return reader.ReadByte();
                case "BOOL":
                    return reader.ReadBoolean();
                case "WORD":
                    return reader.ReadUInt16();
                case "INT":
                    return reader.ReadInt16();
                case "UINT":
                    return reader.ReadUInt16();
                case "DWORD":
                    return reader.ReadUInt32();
                case "DINT":
                    return reader.ReadInt32();
                case "UDINT":
                    return reader.ReadUInt32();
                case "REAL":
                    return reader.ReadSingle();
                case "LWORD":
                    return reader.ReadUInt64();
                case "LINT":
                    return reader.ReadInt64();
                case "ULINT":
                    return reader.ReadUInt64();
                case "LREAL":
                    return reader.ReadDouble();
                case "STRING":
                    // Always consumes exactly size chars, then keeps only those before the first
                    // NUL. For example, with size 5 and "AB\0xy", it returns "AB" but the reader
                    // still moves past all five.
                    char[] c = reader.ReadChars(size);
                    if (c == null)
                    {
                        return "";
                    }
                    StringBuilder s = new StringBuilder();
                    foreach (char ch in c)
                    {
                        if (ch == '\0')
                        {
                            break;
                        }
                        s.Append(ch);
                    }
                    return s.ToString();
                // Date and time kinds come back as strings from ToString, so their text follows
                // the current culture, not a fixed format.
                case "DATE_TIME":
                    DateTime dateTime = ReadDate(reader);
                    return dateTime.ToString();
                case "DATE":
                    DateTime date = ReadDate(reader);
                    return date.ToString();
                case "TIME_OF_DAY":
                    TimeSpan timeOfDay = ReadTime(reader);
                    return timeOfDay.ToString();
                case "TIME":
                    TimeSpan time = ReadTime(reader);
                    return time.ToString();

            }
            // An unrecognised type name reads nothing and yields null.
            return null;
        }

        /// <summary>
        /// lValues must follow structure.Items in order, with each array's elements listed one
        /// after another. An unknown structure type writes nothing.
        /// </summary>
        public void ProcessStructuteWrite(string type, List<object> lValues, ref BinaryWriter writer)
        {
            DriverStructure structure = _structuresHelper.GetStructure(type);
            if (structure == null)
            {
                return;
            }
            int index = 0; 
            // indexArray counts how many elements of the current array item have been written so
            // far.
            int indexArray = 0; 
            bool avanzaIndex = false;
            for (int i = 0; i < lValues.Count; i++)
            {              
                DriverStructureItem item = structure.Items[index];
                string _type = item.PlcType.ToUpper();
                DriverStructure subStructure = _structuresHelper.GetStructure(_type);
                // Example: with ArraySize 3, values i=0,1,2 all reuse this item. On the third,
                // indexArray reaches 3, so avanzaIndex is set and the counter resets to 0.
                if (item.ArraySize > 1) { indexArray++; avanzaIndex = (indexArray == item.ArraySize); if(avanzaIndex) { indexArray = 0; } }
                if (subStructure != null)
                {
                    // A nested structure value must be a List<object>; any other value is skipped
                    // and writes no bytes.
                    var lvalue = lValues[i] as List<object>;
                    if(lvalue!=null)
                    ProcessStructuteWrite(_type, lvalue, ref writer);


                }
                else
                {                    
                    ConvertValueToByte(_type, item.Length, lValues[i], ref writer);
                }                
                // Scalar items advance after a single value, and array items only after their last
                // element.
                if (item.ArraySize == 1 || avanzaIndex) { index++; }
            }
        }
        #endregion
    }
}
