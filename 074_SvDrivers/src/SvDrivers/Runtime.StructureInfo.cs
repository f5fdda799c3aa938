/*
 * Decides whether a PLC type name is elementary, gives byte sizes for type names, and mirrors a
 * symbol object graph into a tree of PlcSymbol nodes. The tree is built by reading public
 * properties by name through reflection, so the symbol objects need no known compile-time type.
 * BuildTree recurses through any enumerable SubSymbols property. SetItemStatus and SetItemsStatus
 * mark driver items with a status, clear their values, and raise the read or write completion
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Buffers;
using System.Net.Sockets;
using System.Reflection;

using SvDriverStructuresHelper;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Null or empty names return false before the structures helper is asked. Any name the
        /// helper resolves to a structure returns true. Otherwise the name must match the fixed
        /// list exactly and case-sensitively, so "int" is false unless the helper knows it.
        /// </summary>
        private bool IsElementaryTypeName(string o) 
        {
            if (string.IsNullOrEmpty(o))
                return false;

            var structure = _structuresHelper.GetStructure(o);
            if (structure != null)
                return true;

            switch (o)
            {
                case "BOOL":
                case "BYTE":

                case "SINT":
                case "USINT":
                case "INT":
                case "UINT":
                case "WORD":
                case "DINT":
                case "UDINT":
                case "DWORD":
                case "LINT":
                case "ULINT":
                case "LWORD":

                case "REAL":
                case "LREAL":

                case "TIME":
                case "TIME_OF_DAY":
                case "DATE_AND_TIME":
                case "DATE_TIME":
                case "DATE":
                case "STRING":

                return true;
            }
            return false;
        }


        public String[] GetStructureInfo()
        {
            // A new array is built on each call, so a caller can change its copy without affecting
            // later calls.
            return new string[] { "Address","Type","Length" };
        }


        //Constructor
        public Runtime()
        {
            
        }


        private class TreeNode
        {
            public string Handle;
            public string Owner;
            public string Reference;
            public string Descriptor;
            public string DataTypeName;
            public string Context;
            public string Source;
            public PlcSymbol Target;
            public TwinCAT.TypeSystem.IDataType DataType;
            public TwinCAT.TypeSystem.IDataType Metadata;
            public int Dimension;
            public int Size;
            public int Index;
            public int Alignment;
            public int BitOffset;
            public int BitSize;
            public int Level;
            public int Depth;
            public bool IsReadOnly;
            public bool IsDefined;
        }


        private class PlcSymbol
        {
            public object Source;
            public string TypeFullName;
            public string Name;
            public string InstancePath;
            public string TypeName;
            public TwinCAT.TypeSystem.IDataType DataType;

            public List<PlcSymbol> SubSymbols = new List<PlcSymbol>();

            public int ChildCount()
            {
                return SubSymbols.Count;
            }

            /// <summary>
            /// Reads a public instance property named by x. It returns null when o is null, when no
            /// such property exists, or when the getter throws. It also returns null when x is not
            /// a string, because the cast then throws inside the try.
            /// </summary>
            private static object GetMemberValue(object o, object x)
            {
                object getPropValue;
                try
                {
                    if (o == null) return null;
                    PropertyInfo prop = o.GetType().GetProperty((String)x, BindingFlags.Public | BindingFlags.Instance);
                    if (prop == null) return null;
                    getPropValue = prop.GetValue(o, null);
                    return getPropValue;
                }
                catch
                {
                    
                }
                return null;
            }

            /// <summary>
            /// Gives null rather than an empty string when the property is missing or null, so
            /// callers can test it with IsNullOrEmpty.
            /// </summary>
            private static String GetMemberString(object o, object x)
            {
                var val = GetMemberValue(o, x);
                if (val == null)
                    return null;
                return val.ToString();
            }

            /// <summary>
            /// Builds one PlcSymbol per source object and recurses into its SubSymbols. For
            /// example, a symbol whose SubSymbols holds two leaf symbols yields a root with
            /// ChildCount 2, and each child has ChildCount 0. Recursion depth equals the nesting
            /// depth of the source symbols.
            /// </summary>
            public static PlcSymbol BuildTree(object o) 
            {
                if (o == null)
                    return null;

                var info = new PlcSymbol()
                {
                    Source = o,
                    TypeFullName = o.GetType().FullName,
                    Name = GetMemberString(o, "InstanceName"),
                    InstancePath = GetMemberString(o, "InstancePath"),
                    TypeName = GetMemberString(o, "TypeName"),
                    DataType = GetMemberValue(o, "DataType") as TwinCAT.TypeSystem.IDataType
                };

                // Falls back to a Name property when InstanceName is missing or empty.
                if (string.IsNullOrEmpty(info.Name))
                    info.Name = GetMemberString(o, "Name");

                var subSymbols = GetMemberValue(o, "SubSymbols");
                // A string is itself enumerable over its characters, so this check keeps a
                // string-valued SubSymbols from being walked as chars.
                if (subSymbols is string)
                    return info;

                var en = subSymbols as System.Collections.IEnumerable;
                // Returns a leaf node when SubSymbols is absent, null or not a collection.
                if (en == null)
                    return info;

                foreach (var s in en)
                {
                    var cs = BuildTree(s);
                    // Null entries in the collection give null from BuildTree and are skipped
                    // rather than added.
                    if (cs == null)
                        continue;

                    info.SubSymbols.Add(cs);
                }

                return info;
            }
        }
    

        /// <summary>
        /// Returns a size in bytes for an exact, case-sensitive type name. For example, "LREAL"
        /// gives 8 and "STRING" gives 81. Any name not listed, including structure names, falls to
        /// the default of 1.
        /// </summary>
        public int GetVarSize(string item)
        {
            switch (item)
            {
                case "BYTE":
                case "SINT":
                case "USINT":
                case "BOOL":
                    return 1;
                case "WORD":
                case "INT":
                case "UINT":
                    return 2;
                case "DWORD":
                case "UDINT":
                case "DINT":
                    return 4;
                case "LWORD":
                case "ULINT":
                case "LINT":
                    return 8;
                case "REAL":
                    return 4;
                case "LREAL":
                    return 8;
                case "STRING":
                    return 81;
                case "TIME":
                case "DATE":
                case "DATE_TIME":
                case "DATE_AND_TIME":
                case "TIME_OF_DAY":
                    return 4;
                default:
                    return 1;
            }
        }

        private void SetItemStatus(DriverItem item, int status, bool read)
        {
            if (item != null)
            {
                item.Status = status;
                // Values are cleared before the callback runs, so the handler sees the status with
                // no data attached.
                item.Values = null;

                // The read flag picks which callback fires. If that callback is not set, only the
                // status and values change.
                if (read)
                {
                    if (onReadFinish != null)
                    {
                        onReadFinish(item);
                    }
                }
                else
                {
                    if (onWriteFinish != null)
                    {
                        onWriteFinish(item);
                    }
                }
            }
        }

        private void SetItemsStatus(List<DriverItem> items, int status, bool read)
        {
            if (items != null)
            {
                // Each item gets the same status. Its callback fires right after its own fields
                // are set, one item at a time, in list order.
                foreach (var item in items)
                {
                    item.Status = status;
                    item.Values = null;

                    if (read)
                    {
                        if (onReadFinish != null)
                        {
                            onReadFinish(item);
                        }
                    }
                    else
                    {
                        if (onWriteFinish != null)
                        {
                            onWriteFinish(item);
                        }
                    }
                }
            }
        }
    }
}
