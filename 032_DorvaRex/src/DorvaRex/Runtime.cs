/*
 * Discovers the tags of a PLC through the AGLink symbolic API and reports read and write errors
 * through events. GetPLCTags walks the symbol tree with BrowseNode, which writes one text record
 * per node into the points file through the shared buffer writer. It then reads that file back and
 * turns the records into DriverItem entries with a mapped type. The parser depends on the exact
 * line order and prefix lengths written by WriteNodeInfo and its helpers, so both sides must
 * change together. IsConnected reports the state held in control and can first wait while the Work
 * or Exit flags are set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Threading;
using Accon.AGLink;
using ArrayFormatting;

namespace DorvaRex
{
    public partial class Runtime
    {

        public event ReadFinishHandler ReadFinishEvent;
        public event WriteFinishHandler WriteFinishEvent;
        public event SendLogHandler SendLogEvent;


        /// <summary>
        /// Handle is passed by GetPLCTags to BrowseNode as both the root and the first node;
        /// CurrentState is what IsConnected compares against Connected.
        /// </summary>
        private struct ConnectionContext
        {
            public nint Handle;
            public ConnectionState CurrentState;
            public int DeviceNumber;
            public int ConnectionNumber;
            public int PlcConnectionNumber;
            public int TimeoutMs;
        }

        /// <summary>
        /// Compared with a node's system scope; when they are equal, WriteNodeInfo adds a
        /// tag-system-type line to that node's record.
        /// </summary>
        private const int PlcTagSystemType = 1108;

        private bool Renew;
        private bool Work;
        private bool Exit;
        private bool start;
        private object lock_object;

        private string filePathPoints;
        private string TiaProjectPath;

        private Configuration _Config;

        private ConnectionContext control;

        /// <summary>
        /// Shared by GetPLCTags and the Write helpers, so it must be opened before BrowseNode runs
        /// because every helper writes through it.
        /// </summary>
        private StreamWriter buffer;

        private Object syncObj;


        /// <summary>
        /// Probes device numbers from 0 upward with SetDevType and moves on only while the call
        /// returns -1048570, stopping at 1024. It returns the last number tried even if that call
        /// failed. errorText is emptied only when the last call returned 0, and it is refreshed
        /// with a message only for calls made inside the loop.
        /// </summary>
        private int FindFreeDeviceNumber(ref string errorText)
        {
            int devNr = 0;
            int maxDevNr = 1024;
            int ret = AGL4.SetDevType(devNr, 21);

            while (ret == -1048570 && devNr < maxDevNr)
            {
                devNr++;
                ret = AGL4.SetDevType(devNr, 21);
                AGL4.GetErrorMsg(ret, out errorText);
            }

            if (ret == 0)
                errorText = "";

            return devNr;
        }

        /// <summary>
        /// When Renew is set, it blocks in five-second steps and logs each wait, first until Work
        /// clears and then until Exit clears, before it reads the state. Without Renew it answers
        /// at once.
        /// </summary>
        public bool IsConnected()
        {
            if (Renew)
            {
                while (Work)
                {
                    Thread.Sleep(5000);
                    SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Is Connecting... ");
                }

                while (Exit)
                {
                    Thread.Sleep(5000);
                    SendLogEvent?.Invoke(LogLevels.Info, "Driver Siemens-TIA - Is Disconnecting...");
                }
            }

            return control.CurrentState == ConnectionState.Connected;
        }


        /// <summary>
        /// Codes missing from the table give null rather than an exception.
        /// </summary>
        public string GetErrorInfo(int error)
        {
            if (!Errors.TableOfErrors.ContainsKey(error))
                return null;

            return Errors.TableOfErrors[error];
        }

        /// <summary>
        /// A null item is ignored and raises no finish event. Otherwise the status takes the error
        /// code and the values are cleared. The code is then logged in hex with its AGLink message
        /// before the matching read or write finish event fires.
        /// </summary>
        private void UpdateValue(DriverItem item, int ret, bool fRead)
        {
            if (item == null)
                return;
            item.Status = ret;
            item.Values = null;

            string sError = "";

            AGL4.GetErrorMsg(ret, out sError);

            if (fRead)
            {
                SendLogEvent?.Invoke(LogLevels.Error, "Error on read - Driver Siemens-TIA: " + sError + " : " + ret.ToString("x") + " : " + item.Address);

                ReadFinishEvent?.Invoke(item);
            }
            else
            {
                SendLogEvent?.Invoke(LogLevels.Error, "Error on write - Driver Siemens-TIA: " + sError + " : " + ret.ToString("x") + " : " + item.Address);

                WriteFinishEvent?.Invoke(item);
            }
        }

        public List<DriverItem> GetPLCTags()
        {
            List<DriverItem> list = new List<DriverItem>();
            try
            {
                buffer = new StreamWriter(this.filePathPoints);
                string rootPath = "";
                // The whole tree is dumped and the writer closed before parsing, so the reader
                // sees every record.
                this.BrowseNode(control.Handle, control.Handle, 0, rootPath);
                buffer.Close();
                // Each record starts with "node path: " (11 characters), and its next line holds
                // the hierarchy type. Structure records are skipped because only their leaves
                // become tags.
                using (StreamReader file = new StreamReader(this.filePathPoints))
                {
                    string line;
                    while ((line = file.ReadLine()) != null)
                    {
                        if (line.Contains("node path:"))
                        {
                            string path = line.Substring(11);
                            line = file.ReadLine();
                            if (!line.Contains("hierarchy-type: STRUCTURE"))
                            {
                                // Drops everything before the block part, so "X.Blocks.DB1.Value"
                                // becomes "Blocks.DB1.Value"; ".Tags." paths are cut the same way
                                // below and are marked as tags.
                                if (path.Contains(".Blocks."))
                                {
                                    int index = path.IndexOf(".Blocks.");
                                    path = path.Substring(index + 1);
                                }


                                bool isVar = false;
                                if (path.Contains(".Tags."))
                                {
                                    int index = path.IndexOf(".Tags.");
                                    path = path.Substring(index + 1);
                                    isVar = true;
                                }


                                if (line.Contains("hierarchy-type: ITEM"))
                                {
                                    // Tag records carry system-type and then tag-system-type, so
                                    // the second line is read and its 17-character
                                    // "tag-system-type: " prefix is removed. Other items take
                                    // their type from the 13-character "system-type: " line.
                                    if (isVar)
                                    {
                                        line = file.ReadLine();
                                        line = file.ReadLine();
                                        string type = line.Substring(17);
                                        DriverItem tag = new DriverItem();
                                        tag.Address = path;
                                        tag.SVType = this.MapDataType(type);
                                        list.Add(tag);
                                    }
                                    else
                                    {
                                        line = file.ReadLine();
                                        string type = line.Substring(13);
                                        DriverItem tag = new DriverItem();
                                        tag.Address = path;
                                        tag.SVType = this.MapDataType(type);
                                        list.Add(tag);
                                    }


                                }
                                else if (line.Contains("hierarchy-type: ARRAY"))
                                {
                                    // Array records run array-bounds, system-type, array-type
                                    // ("array-type: ", 12 characters) and then array-element-count
                                    // ("array-element-count: ", 21 characters). The lower bound is
                                    // the digits before the first dot once the first 16 characters
                                    // of the bounds line are skipped.
                                    line = file.ReadLine();
                                    string start = line.Substring(16);
                                    int OFFSET = Convert.ToInt32(start.Substring(0, start.IndexOf('.')));
                                    line = file.ReadLine();
                                    line = file.ReadLine();
                                    string type = line.Substring(12);
                                    line = file.ReadLine();
                                    int nbElements = Convert.ToInt32(line.Substring(21));
                                    // One tag is made per element, numbered from the lower bound:
                                    // with OFFSET 2 and 3 elements, the addresses are path[2],
                                    // path[3] and path[4].
                                    for (int i = OFFSET; i < (nbElements + OFFSET); i++)
                                    {
                                        DriverItem tag = new DriverItem();
                                        tag.Address = path + "[" + i.ToString() + "]";
                                        tag.SVType = this.MapDataType(type);
                                        list.Add(tag);
                                    }
                                }


                            }
                        }


                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure, including a record that does not match the expected layout, is
                // logged at Info level, and the tags gathered so far are still returned.
                SendLogEvent?.Invoke(LogLevels.Info, string.Format("It wasn't possible to get PLC tags from document '{0}' because '{1}'", (object)this._Config.IP, (object)exception.Message));
            }
            return list.ToList();
        }

        /// <summary>
        /// Any type name not listed falls back to "String".
        /// </summary>
        private string MapDataType(string type)
        {
            switch (type)
            {
                case "S7_Bool":
                    return "Boolean";
                case "S7_Byte":
                case "S7_Word":
                case "S7_DWord":
                case "S7_Int":
                case "S7_DInt":
                case "S7_UInt":
                case "S7_UDInt":
                case "S7_USInt":
                case "S7_LInt":
                case "S7_ULInt":
                    return "Integer";
                case "S7_Real":
                case "S7_LReal":
                    return "Float";
                case "S7_Date":
                case "S7_Date_And_Time":
                    return "DateTime";
                default:
                    return "String";
            }
        }

        /// <summary>
        /// Writes the node's record and recurses only into structures. Arrays are not descended
        /// here, because GetPLCTags generates their elements from the element count. Children that
        /// cannot be fetched are skipped, and a failed child count ends that branch.
        /// </summary>
        private void BrowseNode(nint root, nint node, int level, string parentPath)
        {
            string path = "";
            AGL4.HierarchyType type = (AGL4.HierarchyType)(-1);

            // path and type come back from WriteNodeInfo. type stays at -1 when WriteNodeInfo
            // returns early, which also stops the recursion.
            WriteNodeInfo(root, node, level, parentPath, ref path, ref type);

            if (type != AGL4.HierarchyType.STRUCTURE)
                return;

            int childCount = 0;
            if (AGL4.Symbolic_GetChildCount(node, ref childCount) != 0)
                return;

            for (int i = 0; i < childCount; i++)
            {
                nint child = default(nint);
                if (AGL4.Symbolic_GetChild(node, i, ref child) == 0)
                    BrowseNode(root, child, level + 1, path);
            }
        }

        /// <summary>
        /// Builds the node's full path: name segments get a dot only below level 1, so a level-1
        /// node "A" with a child "B" gives "A.B". Index segments are appended without a dot, and
        /// the root at level 0 keeps an empty path.
        /// </summary>
        private void WriteNodeInfo(nint root, nint node, int level, string parentPath, ref string path, ref AGL4.HierarchyType hierarchyType)
        {
            AGL4.SegmentType segmentType = unchecked((AGL4.SegmentType)(-1));
            int result = AGL4.Symbolic_GetSegmentType(node, ref segmentType);
            string segment = "";

            if (segmentType == AGL4.SegmentType.NAME)
            {
                if (level > 1)
                    segment += ".";
                segment += GetEscapedName(node);
            }
            else if (segmentType == AGL4.SegmentType.INDEX)
            {
                uint linearIndex = 0u;
                result = AGL4.Symbolic_GetLinearIndex(node, ref linearIndex);
                segment += ArrayFormatter.FormatIndices(node);
            }

            if (level > 0)
                path = parentPath + segment;

            // User-defined type paths get no record and, since hierarchyType is still unset here,
            // no recursion below them.
            if (path.Contains(".UDTs"))
                return;

            // GetPLCTags reads these lines by position, so their order must not change.
            buffer.WriteLine("node path: {0}", (object)path);

            AGL4.SystemType systemScope = unchecked((AGL4.SystemType)(-1));
            AGL4.SystemTypeState systemTypeState = unchecked((AGL4.SystemTypeState)(-1));
            AGL4.TypeState typeState = unchecked((AGL4.TypeState)(-1));
            WriteHierarchyType(node, ref systemScope, ref systemTypeState, ref typeState, ref hierarchyType);

            if (hierarchyType == AGL4.HierarchyType.ARRAY)
            {
                string bounds = ArrayFormatter.FormatDimensions(node);
                buffer.WriteLine("array-bounds: {0}", (object)bounds);
            }

            AGL4.SystemType systemType = unchecked((AGL4.SystemType)(-1));
            result = AGL4.Symbolic_GetSystemType(node, ref systemType);
            buffer.WriteLine("system-type: {0}", (object)systemType);

            // systemScope was filled by WriteHierarchyType above.
            if ((int)systemScope == PlcTagSystemType)
                WriteTagSystemType(node);

            if (hierarchyType == AGL4.HierarchyType.ARRAY)
            {
                // The array is expanded before WriteArrayType reads its element type and count.
                result = AGL4.Symbolic_Expand(node, 0);
                WriteArrayType(node);
            }

            ReadPermissionType(result, node);
            // A blank line ends each node's record.
            buffer.Write("\r\n");
        }

        /// <summary>
        /// Queries the node's permission type through AGLink and returns it.
        /// </summary>
        private AGL4.PermissionType ReadPermissionType(int result, nint node)
        {
            AGL4.PermissionType permission = unchecked((AGL4.PermissionType)(-1));
            result = AGL4.Symbolic_GetPermissionType(node, ref permission);
            return permission;
        }

        /// <summary>
        /// Writes the system type of the node's type handle rather than that of the node itself.
        /// </summary>
        private void WriteTagSystemType(nint node)
        {
            nint typeHandle = default(nint);
            AGL4.Symbolic_GetType(node, ref typeHandle);
            AGL4.SystemType systemType = unchecked((AGL4.SystemType)(-1));
            AGL4.Symbolic_GetSystemType(typeHandle, ref systemType);
            buffer.WriteLine("tag-system-type: {0}", (object)systemType);
        }

        /// <summary>
        /// Returns the AGLink-escaped form of the member name, which becomes the node's path
        /// segment.
        /// </summary>
        private string GetEscapedName(nint node)
        {
            string memberName = "";
            AGL4.Symbolic_GetName(node, ref memberName);
            string line = "";
            int cbMaxChar = 0;
            AGL4.Symbolic_EscapeString(memberName, ref line, 513, ref cbMaxChar);
            return line;
        }

        /// <summary>
        /// Writes the element type and element count lines that GetPLCTags parses for array
        /// records.
        /// </summary>
        private void WriteArrayType(nint node)
        {
            nint typeHandle = default(nint);
            AGL4.Symbolic_GetType(node, ref typeHandle);
            AGL4.SystemType systemType = unchecked((AGL4.SystemType)(-1));
            AGL4.Symbolic_GetSystemType(typeHandle, ref systemType);
            buffer.WriteLine("array-type: {0}", (object)systemType);
            int elementCount = 0;
            AGL4.Symbolic_GetArrayElementCount(node, ref elementCount);
            buffer.WriteLine("array-element-count: {0}", (object)elementCount);
        }

        /// <summary>
        /// Fills systemScope and hierarchyType for the caller, but writes only the hierarchy type
        /// to the record.
        /// </summary>
        private void WriteHierarchyType(nint node, ref AGL4.SystemType systemScope, ref AGL4.SystemTypeState systemTypeState, ref AGL4.TypeState typeState, ref AGL4.HierarchyType hierarchyType)
        {
            AGL4.Symbolic_GetSystemScope(node, ref systemScope);
            AGL4.Symbolic_GetHierarchyType(node, ref hierarchyType);
            buffer.WriteLine("hierarchy-type: {0}", (object)hierarchyType);
        }

        /// <summary>
        /// Renew starts as true, so IsConnected waits on the Work and Exit flags.
        /// </summary>
        public Runtime()
        {
            Renew = true;
            lock_object = new object();
            syncObj = new object();
        }

    }
}
