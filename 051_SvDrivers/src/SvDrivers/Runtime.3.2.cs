/*
 * Builds a list of DriverItem entries, sorted by address, that describe a controller's tags, using
 * libplctag listing tags over the ab_eip protocol; it also reports finished reads and writes to
 * the registered handlers. GetPLCTags reads the controller's "@tags" listing and, for each
 * "Program:" entry, reads that program's own listing. Each entry then goes either to ToTagItems,
 * which yields one item, or to ReadUdtFields, which reads a "@udt/<code>" template and recurses
 * into nested structure fields. Flag bits in each type word choose between these paths.
 * IsAddressValid and the type mapping drop entries before they become items.
 */
using libplctag;
using libplctag.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvDrivers
{
    public partial class Runtime
    {
        private void UpdateItemStatus(DriverItem item, int status, bool isRead)
        {
            // A null item is ignored, so neither handler is raised.
            if (item == null)
            {
                return;
            }
            item.Status = status;
            // Values is replaced with an empty list before the handler runs, so handlers always
            // see a status and no values.
            item.Values = new List<object>();
            if (isRead)
            {
                // The handler is copied to a local first, so the null check and the call use the
                // same delegate even if it is unsubscribed in between.
                Runtime.ReadFinishHandler readHandler = this.onReadFinished;
                if (readHandler != null)
                {
                    readHandler(item);
                }
            }
            else
            {
                Runtime.WriteFinishHandler writeHandler = this.writeFinishHandler;
                if (writeHandler != null)
                {
                    writeHandler.Invoke(item);
                }
            }
        }

        public List<DriverItem> GetPLCTags()
        {
            List<DriverItem> list = new List<DriverItem>();
            Tag<TagInfoPlcMapper, TagInfo[]> tag = null;
            try
            {
                string[] array = this.config.Ip.Split(new char[] { ',' });
                PlcType plcType = this.GetPlcType();
                tag = new Tag<TagInfoPlcMapper, TagInfo[]>
                {
                    Gateway = array[0].Trim(),
                    Path = ((array.Length > 2) ? (array[1].Trim() + "," + array[2].Trim()) : null),
                    PlcType = new PlcType?(plcType),
                    Protocol = new Protocol?(Protocol.ab_eip),
                    Name = "@tags"
                };
                // Reading "@tags" fills Value with the controller-scope tag list. A failure here
                // jumps to the catch, which returns an empty list.
                tag.Read();
                foreach (TagInfo tagInfo in tag.Value)
                {
                    string programName;
                    // A "Program:" entry is not an item itself. Its own "@tags" listing is read,
                    // and its members are prefixed with the program name, e.g.
                    // "Program:Main.Speed".
                    if (this.TryGetProgramName(tagInfo, out programName))
                    {
                        Tag<TagInfoPlcMapper, TagInfo[]> programTag = new Tag<TagInfoPlcMapper, TagInfo[]>();
                        programTag.Gateway = array[0].Trim();
                        programTag.Path = ((array.Length > 2) ? (array[1].Trim() + "," + array[2].Trim()) : null);
                        programTag.PlcType = new PlcType?(plcType);
                        programTag.Protocol = new Protocol?(Protocol.ab_eip);
                        programTag.Name = programName + ".@tags";
                        programTag.Timeout = TimeSpan.FromSeconds(10.0);
                        TagInfo[] programTags;
                        try
                        {
                            programTag.Read();
                            programTags = programTag.Value;
                        }
                        finally
                        {
                            // The program listing tag is disposed even when Read throws. The
                            // exception then reaches the outer catch, which ends the whole loop.
                            programTag.Dispose();
                        }
                        foreach (TagInfo programTagInfo in programTags)
                        {
                            if (this.IsExpandableTag(programTagInfo))
                            {
                                list.AddRange(this.ReadUdtFields(programTagInfo, array, plcType, tagInfo.Name));
                            }
                            else
                            {
                                list.AddRange(this.ToTagItems(programTagInfo, tagInfo.Name + "."));
                            }
                        }
                    }
                    else if (this.IsExpandableTag(tagInfo))
                    {
                        list.AddRange(this.ReadUdtFields(tagInfo, array, plcType, ""));
                    }
                    else
                    {
                        list.AddRange(this.ToTagItems(tagInfo, ""));
                    }
                }
                // The tag is nulled after disposal so that a later exception in the catch path
                // cannot dispose it a second time.
                tag.Dispose();
                tag = null;
            }
            catch (Exception ex)
            {
                // On failure, the error is logged at level 1 and the items collected before the
                // exception are still returned.
                if (tag != null)
                {
                    tag.Dispose();
                    tag = null;
                }
                Runtime.SendLogHandler sendLogHandler = this.logHandler;
                if (sendLogHandler != null)
                {
                    sendLogHandler(1, string.Format("It wasn't possible to get PLC tags from document '{0}' because '{1}'", this.config.Ip, ex.Message));
                }
            }
            // Results from every path are merged and ordered by Address with the default string
            // comparer.
            return (from x in list
                    orderby x.Address
                    select x).ToList<DriverItem>();
        }

        /// <summary>
        /// The source must be a TagInfo or a UdtFieldInfo; any other object yields an empty list.
        /// Exceptions from reading the template propagate to the caller.
        /// </summary>
        private List<DriverItem> ReadUdtFields(object source, string[] addressParts, PlcType plcType, string prefix)
        {
            List<DriverItem> list = new List<DriverItem>();
            int type = -1;
            string name = "";
            TagInfo tagInfo = source as TagInfo;
            if (tagInfo != null)
            {
                // For example, a type word of 33000 gives code 33000 & 4095 = 232, so the template
                // tag name is "@udt/232".
                type = this.GetTypeCode(tagInfo);
                name = tagInfo.Name;
            }
            else
            {
                UdtFieldInfo udtFieldInfo = source as UdtFieldInfo;
                if (udtFieldInfo == null)
                {
                    return list;
                }
                type = this.GetFieldTypeCode(udtFieldInfo);
                name = udtFieldInfo.Name;
            }
            Tag<UdtInfoPlcMapper, UdtInfo> udtTag = new Tag<UdtInfoPlcMapper, UdtInfo>();
            udtTag.Gateway = addressParts[0].Trim();
            udtTag.Path = ((addressParts.Length > 2) ? (addressParts[1].Trim() + "," + addressParts[2].Trim()) : null);
            udtTag.PlcType = new PlcType?(plcType);
            udtTag.Protocol = new Protocol?(Protocol.ab_eip);
            udtTag.Name = string.Format("@udt/{0}", type);
            UdtInfo udtInfo;
            try
            {
                udtTag.Read();
                udtInfo = udtTag.Value;
            }
            finally
            {
                // The template tag is disposed right after reading, before any recursion opens
                // further template tags.
                udtTag.Dispose();
            }
            foreach (UdtFieldInfo field in udtInfo.Fields)
            {
                DriverItem driverItem = new DriverItem();
                uint quantity = 1U;
                // With prefix "Program:Main" and name "Motor", fieldPrefix is
                // "Program:Main.Motor". With an empty prefix it is just "Motor".
                string fieldPrefix = (string.IsNullOrEmpty(prefix) ? "" : (prefix + ".")) + name;
                if (this.IsNestedUdtField(field))
                {
                    // A nested structure field recurses with the extended prefix, so addresses
                    // grow one dotted segment per level.
                    List<DriverItem> collection = this.ReadUdtFields(field, addressParts, plcType, fieldPrefix);
                    list.AddRange(collection);
                }
                else
                {
                    if (!fieldPrefix.Trim().EndsWith("."))
                    {
                        fieldPrefix += ".";
                    }
                    // Leaf addresses come out like "Motor.Speed". Quantity stays 1 because field
                    // dimensions are not read.
                    driverItem.Address = fieldPrefix + field.Name;
                    if (this.IsAddressValid(driverItem.Address))
                    {
                        driverItem.TagType = this.MapTypeCode(field.Type);
                        if (!string.IsNullOrEmpty(driverItem.TagType))
                        {
                            driverItem.SVType = this.ToSvType(driverItem.TagType);
                            driverItem.Quantity = quantity.ToString();
                            list.Add(driverItem);
                        }
                    }
                }
            }
            return list;
        }

        private List<DriverItem> ToTagItems(TagInfo tagInfo, string prefix = "")
        {
            List<DriverItem> list = new List<DriverItem>();
            DriverItem driverItem = new DriverItem();
            uint quantity = 1U;
            // Quantity is the product of the positive dimensions only. Dimensions [10, 5, 0] give
            // 50, and a scalar with all zeros gives 1.
            for (int i = 0; i < tagInfo.Dimensions.Length; i++)
            {
                if (tagInfo.Dimensions[i] > 0U)
                {
                    quantity *= tagInfo.Dimensions[i];
                }
            }
            driverItem.Address = prefix + tagInfo.Name;
            // At most one item is returned. The list is empty if the address is rejected or the
            // type maps to null or empty.
            if (!this.IsAddressValid(driverItem.Address))
            {
                return list;
            }
            driverItem.TagType = this.MapTypeCode(tagInfo.Type);
            if (!string.IsNullOrEmpty(driverItem.TagType))
            {
                driverItem.SVType = this.ToSvType(driverItem.TagType);
                driverItem.Quantity = quantity.ToString();
                list.Add(driverItem);
            }
            return list;
        }

        private bool IsAddressValid(string address)
        {
            // Null or empty addresses are accepted.
            if (string.IsNullOrEmpty(address))
            {
                return true;
            }
            // A colon after the first character rejects the address unless "PROGRAM:" appears in
            // any case. "Local:1:I.Data" is rejected, while "Program:Main.X" and ":X" pass.
            if (address.IndexOf(":") > 0 && address.ToUpper().IndexOf("PROGRAM:") < 0)
            {
                return false;
            }
            return true;
        }

        private bool IsExpandableTag(TagInfo tagInfo)
        {
            // An entry is expanded only when bit 32768 is set and bit 4096 is clear. For 33000,
            // 33000 & 32768 is nonzero and 232 & 4096 is 0, so it expands.
            return (tagInfo.Type & 32768) != 0 && (tagInfo.Type & 4096) == 0;
        }

        private bool IsNestedUdtField(UdtFieldInfo field)
        {
            // This uses the same bit test as IsExpandableTag, applied to a structure field's type
            // word.
            return (field.Type & 32768) != 0 && (field.Type & 4096) == 0;
        }

        private int GetTypeCode(TagInfo tagInfo)
        {
            // The mask keeps the low 12 bits and strips the 4096 and 32768 flag bits tested above.
            return tagInfo.Type & 4095;
        }

        private int GetFieldTypeCode(UdtFieldInfo field)
        {
            return field.Type & 4095;
        }

        private bool TryGetProgramName(TagInfo tagInfo, out string programName)
        {
            // The match is case-sensitive. The out value is the full name, including "Program:",
            // since GetPLCTags needs that whole scope to build "<name>.@tags".
            if (tagInfo.Name.StartsWith("Program:"))
            {
                programName = tagInfo.Name;
                return true;
            }
            // The out parameter must be assigned on every path, so a non-match sets it to empty.
            programName = string.Empty;
            return false;
        }

        private string ToSvType(string tagType)
        {
            if (string.IsNullOrEmpty(tagType))
            {
                return "String";
            }
            // Matching is case-insensitive because the input is upper-cased. Unlisted types, such
            // as structure names, fall through to "String", the same result as null or empty
            // input.
            string text = tagType.ToUpper();
            switch (text)
            {
                case "BOOL":
                    return "Boolean";
                case "SINT":
                case "INT":
                case "DINT":
                case "LINT":
                case "USINT":
                case "UINT":
                case "UDINT":
                case "ULINT":
                case "DWORD":
                    return "Integer";
                case "REAL":
                case "LREAL":
                    return "Float";
                case "DATE":
                case "DATE_AND_TIME":
                    return "DateTime";
                case "STRING":
                    return "String";
                default:
                    return "String";
            }
        }
    }
}
