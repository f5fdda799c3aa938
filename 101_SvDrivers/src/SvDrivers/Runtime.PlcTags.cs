/*
 * Builds a sorted list of DriverItem records describing a PLC's tags by reading libplctag listing
 * tags over the ab_eip protocol. GetPLCTags reads the controller-level "@tags" listing and routes
 * each entry three ways: a program entry gets its own "{name}.@tags" listing read; a structured
 * entry is expanded by ExpandUdtItems, which reads "@udt/{id}" definitions and recurses into
 * nested structures; a plain entry becomes one item through CreateTagItems. Every item must pass
 * IsSupportedAddress and get a non-empty type from MapDataTypeCode, or it is dropped silently.
 */
using libplctag;
using libplctag.DataTypes;
using libplctag.DataTypes.Simple;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Returns whatever records were gathered before any failure, so a partial listing is
        /// returned rather than an empty one when a later read throws.
        /// </summary>
        public List<DriverItem> GetPLCTags()
        {
            List<DriverItem> records = new List<DriverItem>();
            Tag<TagInfoPlcMapper, TagInfo[]> tags = null;

            try
            {
                // The Ip setting is comma separated: the first entry is the gateway, and entries
                // two and three are joined into the path only when at least three entries exist.
                // For example "A, 1, 0" gives gateway "A" and path "1,0", while "A,1" gives a null
                // path.
                string[] configuration = this.configuration.Ip.Split(',');

                var type = GetPlcType();

                tags = new Tag<TagInfoPlcMapper, TagInfo[]>()
                {
                    Gateway = configuration[0].Trim(),
                    Path = configuration.Length > 2 ? configuration[1].Trim() + "," + configuration[2].Trim() : null,
                    PlcType = type,
                    Protocol = Protocol.ab_eip,
                    Name = "@tags"
                };

                // Read fills tags.Value with the controller's tag listing; a read failure throws
                // and lands in the catch below.
                tags.Read();

                foreach (TagInfo tag in tags.Value)
                {
                    // Program entries get a second listing read whose tags are prefixed with the
                    // program's full name plus a dot.
                    if (IsProgramTag(tag, out var programName))
                    {
                        // Only this per-program listing sets a timeout, ten seconds; the other
                        // tags here use the library default.
                        var programTags = new Tag<TagInfoPlcMapper, TagInfo[]>()
                        {
                            Gateway = configuration[0].Trim(),
                            Path = configuration.Length > 2 ? configuration[1].Trim() + "," + configuration[2].Trim() : null,
                            PlcType = type,
                            Protocol = Protocol.ab_eip,
                            Name = $"{programName}.@tags",
                            Timeout = TimeSpan.FromSeconds(10),
                        };

                        // The finally disposes each program listing even if its read or expansion
                        // throws, before the exception reaches the outer catch.
                        try
                        {
                            programTags.Read();

                            foreach (var programTag in programTags.Value)
                            {
                                if (IsUdtTag(programTag))
                                {
                                    records.AddRange(ExpandUdtItems(programTag, configuration, type, tag.Name));
                                }
                                else
                                {
                                    records.AddRange(CreateTagItems(programTag, $"{tag.Name}."));
                                }
                            }
                        }
                        finally
                        {
                            programTags.Dispose();
                        }
                    }
                    else if (IsUdtTag(tag))
                    {
                        records.AddRange(ExpandUdtItems(tag, configuration, type));
                    }
                    else
                    {
                        records.AddRange(CreateTagItems(tag));
                    }
                }

                (tags as IDisposable).Dispose();
                // Clearing the reference keeps the finally block from disposing the listing a
                // second time on the success path.
                tags = null;
            }
            catch (Exception ex)
            {
                // Errors are only logged through sendLog, if one is set; the method never
                // rethrows.
                sendLog?.Invoke(MessageType.ERROR, String.Format("It wasn't possible to get PLC tags from document '{0}' because '{1}'",
                    configuration.Ip, ex.Message));
            }
            finally
            {
                if (tags != null)
                    tags.Dispose();
            }

            // Sorting by Address uses the default string comparer, so the order is alphabetical
            // and not grouped by program or structure.
            return records.OrderBy(it => it.Address).ToList();
        }

        /// <summary>
        /// Accepts either a TagInfo or a UdtFieldInfo; anything else yields an empty list. The
        /// parent argument carries the dotted path built so far during recursion.
        /// </summary>
        private List<DriverItem> ExpandUdtItems(object o, string[] configuration, PlcType type, string parent = "")
        {
            List<DriverItem> driverItems = new List<DriverItem>();

            int uid = -1;
            string name = "";

            if (o is TagInfo tagInfo)
            {
                // The low twelve bits of the type word are used as the structure id in the
                // "@udt/{id}" tag name.
                uid = GetTagTypeCode(tagInfo);
                name = tagInfo.Name;
            }
            else if (o is UdtFieldInfo udtFieldInfo)
            {
                uid = GetFieldTypeCode(udtFieldInfo);
                name = udtFieldInfo.Name;
            }
            else
            {
                return driverItems;
            }

            Tag<UdtInfoPlcMapper, UdtInfo> userDefinedType = new Tag<UdtInfoPlcMapper, UdtInfo>()
            {
                Gateway = configuration[0].Trim(),
                Path = configuration.Length > 2 ? configuration[1].Trim() + "," + configuration[2].Trim() : null,
                PlcType = type,
                Protocol = Protocol.ab_eip,
                Name = $"@udt/{uid}"
            };

            UdtInfo udtInfo;
            try
            {
                // The definition is disposed in the finally even if the read fails; the exception
                // then leaves this method, and the caller's handler catches it.
                userDefinedType.Read();
                udtInfo = userDefinedType.Value;
            }
            finally
            {
                userDefinedType.Dispose();
            }

            foreach (var field in udtInfo.Fields)
            {
                DriverItem driverItem = new DriverItem();
                uint quantity = 1;
                // The prefix is the parent path plus this structure's own name, not the field's.
                // For example, tag "Motor" with field "Speed" gives "Motor.Speed"; a nested field
                // "Cfg" recurses with parent "Motor", so its field "Gain" becomes
                // "Motor.Cfg.Gain".
                string fieldName = (String.IsNullOrEmpty(parent) ? "" : ($"{parent}.")) + name;

                if (IsNestedUdtField(field))
                {
                    // Recursion depth follows the nesting of structures; each level costs one more
                    // definition read.
                    var driverItems2 = ExpandUdtItems(field, configuration, type, $"{fieldName}");
                    driverItems.AddRange(driverItems2);
                }
                else
                {
                    // Ensures exactly one separating dot before the field name is appended.
                    if (!fieldName.Trim().EndsWith("."))
                    {
                        fieldName += ".";
                    }

                    driverItem.Address = fieldName + field.Name;

                    if (!IsSupportedAddress(driverItem.Address))
                    {
                        continue;
                    }

                    driverItem.TagType = MapDataTypeCode(field.Type);

                    if (string.IsNullOrEmpty(driverItem.TagType))
                    {
                        continue;
                    }

                    driverItem.SVType = MapToSvType(driverItem.TagType);
                    // Structure fields are always reported with quantity 1, since field dimensions
                    // are not examined here.
                    driverItem.Quantity = quantity.ToString();
                    driverItems.Add(driverItem);
                }
            }

            return driverItems;
        }

        private List<DriverItem> CreateTagItems(TagInfo o, string parentName = "")
        {
            List<DriverItem> driverItems = new List<DriverItem>();

            DriverItem driverItem = new DriverItem();
            uint quantity = 1;

            // Quantity is the product of the positive dimensions only; zero dimensions are
            // skipped. For example, dimensions [2,3,0] give 6, and [0,0,0] leaves the starting
            // value of 1.
            for (int i = 0; i < o.Dimensions.Length; i++)
            {
                if (o.Dimensions[i] > 0)
                {
                    quantity *= o.Dimensions[i];
                }
            }

            driverItem.Address = $"{parentName}{o.Name}";

            if (!IsSupportedAddress(driverItem.Address))
            {
                return driverItems;
            }

            driverItem.TagType = MapDataTypeCode(o.Type);

            if (string.IsNullOrEmpty(driverItem.TagType))
            {
                return driverItems;
            }

            driverItem.SVType = MapToSvType(driverItem.TagType);
            driverItem.Quantity = quantity.ToString();
            driverItems.Add(driverItem);

            return driverItems;
        }

        /// <summary>
        /// Rejects an address with a colon anywhere after its first character, one containing
        /// "PROGRAM:" in any case, or an empty one.
        /// </summary>
        private bool IsSupportedAddress(string address)
        {
            if (address.IndexOf(":") > 0)
            {
                return false;
            }

            if (address.ToUpper().IndexOf("PROGRAM:") >= 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(address))
            {
                return false;
            }

            return true;
        }

        private bool IsUdtTag(TagInfo o)
        {
            // A type word is treated as a structure only when bit 0x8000 is set and bit 0x1000 is
            // clear.
            if ((o.Type & 0x8000) == 0)
            {
                return false;
            }

            return (o.Type & 0x1000) == 0;
        }

        /// <summary>
        /// Applies the same bit test as IsUdtTag, but to a structure field's type word.
        /// </summary>
        private bool IsNestedUdtField(UdtFieldInfo o)
        {
            if ((o.Type & 0x8000) == 0)
            {
                return false;
            }

            return (o.Type & 0x1000) == 0;
        }

        private int GetTagTypeCode(TagInfo o)
        {
            return o.Type & 0x0FFF;
        }

        private int GetFieldTypeCode(UdtFieldInfo o)
        {
            return o.Type & 0x0FFF;
        }

        private bool IsProgramTag(TagInfo o, out string name)
        {
            // The prefix match is case sensitive, and the returned name keeps the "Program:"
            // prefix so it can be used directly in the "{name}.@tags" listing name.
            if (!o.Name.StartsWith("Program:"))
            {
                name = string.Empty;
                return false;
            }

            name = o.Name;
            return true;
        }

        /// <summary>
        /// Collapses the PLC data type names into four broad kinds, comparing in upper case. Empty
        /// input and any unlisted name, including STRING, fall back to "String".
        /// </summary>
        private string MapToSvType(string dataType)
        {
            if (string.IsNullOrEmpty(dataType))
            {
                return "String";
            }

            switch (dataType.ToUpper())
            {
                case "BOOL": return "Boolean";
                case "SINT":
                case "USINT":
                case "UINT":
                case "INT":
                case "DWORD":
                case "DINT":
                case "UDINT":
                case "ULINT":
                case "LINT":
                    return "Integer";
                case "REAL":
                case "LREAL":
                    return "Float";
                case "DATE":
                case "DATE_AND_TIME":
                    return "DateTime";
                case "STRING":
                    return "String";
                default: return "String";
            }
        }
    }
}
