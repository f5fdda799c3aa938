/*
 * Decodes one value of a named IEC elementary type from a binary stream and returns it boxed as an
 * object. Each case consumes the bytes of its type from the shared reader, so a caller walking a
 * packed buffer must pass type names in buffer order. Date and time values are read by ReadDate
 * and ReadTime and returned as text.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Dynamic;
using System.IO;
using System.IO.Compression;
using TwinCAT.Ads; using TwinCAT.Ads.TypeSystem; using System.Xml; using TwinCAT.TypeSystem;

// Namespaces from tool library (SvDriverStructuresHelper.dll):

namespace SvDrivers
{
    public partial class Runtime
    {
        private object ReadIecValue(ref System.IO.BinaryReader reader, string typeName)
        {
            // Matching is exact and case-sensitive, so "bool" falls to the default branch.
            switch (typeName)
            {
                case "BOOL":
                    // ReadBoolean takes one byte, and any nonzero value gives true.
                    return reader.ReadBoolean();
                case "BYTE":
                case "USINT":
                    return reader.ReadByte();
                case "SINT":
                    return reader.ReadSByte();
                case "WORD":
                case "UINT":
                    return reader.ReadUInt16();
                case "INT":
                    return reader.ReadInt16();
                case "DWORD":
                case "UDINT":
                    return reader.ReadUInt32();
                case "DINT":
                    return reader.ReadInt32();
                case "REAL":
                    return reader.ReadSingle();
                case "LWORD":
                case "ULINT":
                    return reader.ReadUInt64();
                case "LINT":
                    return reader.ReadInt64();
                case "LREAL":
                    return reader.ReadDouble();
                case "STRING":
                    // The whole 81-character block is always consumed; "ABC" followed by 78 NULs
                    // yields "ABC".
                    return new string(reader.ReadChars(81)).Split('\0').First();
                case "DATE":
                case "DATE_TIME":
                case "DATE_AND_TIME":
                    return ReadDate(reader).ToString();
                case "TIME":
                case "TIME_OF_DAY":
                    return ReadTime(reader).ToString();
                default:
                    // Nothing is read here, so the next read starts at this same position.
                    return null;
            }
        }
    }
}
