/*
 * Builds typed PLC write tags from a variable's softdatatype code and a driver item's first value,
 * and pushes read or write failures back to every affected item through the finish handlers. It
 * also maps type codes to coarse type names and supplies small projections over XML elements,
 * value lists and channel state for grouping, keying and log text. CreateTag logs and returns null
 * for any unsupported type or conversion failure, so callers must check for null before writing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using S7CommPlusDriver.ClientApi;
using S7CommPlusDriver;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Chooses a PlcTag subclass from tm.Softdatatype and converts Item.Values[0] to that tag's
        /// value type. It returns null without logging when tm is null or the IP address is blank,
        /// and returns null after logging when values are empty, the code is unsupported, or
        /// conversion throws. Example: code 53 with value "12" yields a PlcTagUInt holding 12,
        /// while "70000" overflows Convert.ToUInt16, is caught, and yields null.
        /// </summary>
        private PlcTag? CreateTag(string PLCName, string PLCIPAddr, VarInfo tm, DriverItem Item)
        {
            PlcTag? plcTag = null;
            uint s7WriteType = 0;
            try
            {
                if (tm == null)
                    return null;

                if (string.IsNullOrWhiteSpace(PLCIPAddr))
                    return null;

                if (Item.Values == null || Item.Values.Count == 0)
                {
                    LogError("Driver Siemens-TIA-TLS - Write - Empty value: " + Item.Address);
                    return null;
                }

                plcTag = null;

                s7WriteType = tm.Softdatatype;
                // Codes 0 and 10 to 18 match no case in this switch, so plcTag stays null and is
                // reported at the check below.
                if (s7WriteType < 19)
                {
                    switch (s7WriteType)
                    {
                        case 1:
                            plcTag = new PlcTagBool(PLCName, new ItemAddress(PLCIPAddr), 1) { Value = Convert.ToBoolean(Item.Values[0]) };
                            break;
                        case 2:
                            plcTag = new PlcTagByte(PLCName, new ItemAddress(PLCIPAddr), 2) { Value = Convert.ToByte(Item.Values[0]) };
                            break;
                        case 3:
                            // Code 3 returns at once, so it is logged only here and never reaches
                            // the shared not-found message.
                            LogError("Driver Siemens-TIA-TLS - Write - Tag Type not found: " + Item.Address + " - Type: " + tm.Softdatatype.ToString());
                            return null;
                        case 4:
                            plcTag = new PlcTagWord(PLCName, new ItemAddress(PLCIPAddr), 4) { Value = Convert.ToUInt16(Item.Values[0]) };
                            break;
                        case 5:
                            plcTag = new PlcTagInt(PLCName, new ItemAddress(PLCIPAddr), 5) { Value = Convert.ToInt16(Item.Values[0]) };
                            break;
                        case 6:
                            plcTag = new PlcTagDWord(PLCName, new ItemAddress(PLCIPAddr), 6) { Value = Convert.ToUInt32(Item.Values[0]) };
                            break;
                        case 7:
                            plcTag = new PlcTagDInt(PLCName, new ItemAddress(PLCIPAddr), 7) { Value = Convert.ToInt32(Item.Values[0]) };
                            break;
                        case 8:
                            plcTag = new PlcTagReal(PLCName, new ItemAddress(PLCIPAddr), 8) { Value = Convert.ToSingle(Item.Values[0]) };
                            break;
                        case 9:
                            plcTag = new PlcTagDate(PLCName, new ItemAddress(PLCIPAddr), 9) { Value = Convert.ToDateTime(Item.Values[0]) };
                            break;
                    }
                }
                else if (s7WriteType == 19)
                {
                    // Unlike the Convert calls, ToString is called directly on the value, so a
                    // null first value throws and ends in the catch with a null result.
                    plcTag = new PlcTagString(PLCName, new ItemAddress(PLCIPAddr), 19, 254) { Value = Item.Values[0].ToString() };
                }
                else if (s7WriteType == 40)
                {
                    // Code 40 also builds a bool tag, matching MapDataTypeName, which treats both
                    // 1 and 40 as Boolean.
                    plcTag = new PlcTagBool(PLCName, new ItemAddress(PLCIPAddr), 40) { Value = Convert.ToBoolean(Item.Values[0]) };
                }
                else if (s7WriteType == 48)
                {
                    plcTag = new PlcTagLReal(PLCName, new ItemAddress(PLCIPAddr), 48) { Value = Convert.ToDouble(Item.Values[0]) };
                }
                else
                {
                    // Only 52 to 55 are handled here, so codes such as 49, 50 or 51 fall through
                    // with no tag.
                    switch (s7WriteType)
                    {
                        case 52:
                            plcTag = new PlcTagUSInt(PLCName, new ItemAddress(PLCIPAddr), 52) { Value = Convert.ToByte(Item.Values[0]) };
                            break;
                        case 53:
                            plcTag = new PlcTagUInt(PLCName, new ItemAddress(PLCIPAddr), 53) { Value = Convert.ToUInt16(Item.Values[0]) };
                            break;
                        case 54:
                            plcTag = new PlcTagUDInt(PLCName, new ItemAddress(PLCIPAddr), 54) { Value = Convert.ToUInt32(Item.Values[0]) };
                            break;
                        case 55:
                            plcTag = new PlcTagSInt(PLCName, new ItemAddress(PLCIPAddr), 55) { Value = Convert.ToSByte(Item.Values[0]) };
                            break;
                    }
                }

                // Catches every path that leaves plcTag null without returning early, including
                // unmatched switch cases.
                if (plcTag == null)
                {
                    LogError("Driver Siemens-TIA-TLS - Write - Tag Type not found: " + Item.Address + " - Type: " + tm.Softdatatype.ToString());
                }
            }
            catch (Exception ex)
            {
                // Format, overflow and invalid-cast errors from the conversions land here, and the
                // item address is logged with the message.
                LogError("Driver Siemens-TIA-TLS - Write conversion error: " + ex.Message + " - Address: " + Item.Address);
                plcTag = null;
            }

            return plcTag;
        }

        /// <summary>
        /// Logs the message once, then clears Values, sets the shared status on each item and
        /// notifies readFinishHandler per item. With no handler the statuses are still set, and
        /// with an empty list only the log entry is written.
        /// </summary>
        private void ReportReadError(List<DriverItem> Items, int Status, string msg)
        {
            LogError(msg);

            foreach (var it in Items)
            {
                it.Values = null;
                it.Status = Status;
                readFinishHandler?.Invoke(it);
            }
        }

        /// <summary>
        /// Unlike the read variant, this leaves each item's Values as they were and only sets the
        /// status before notifying.
        /// </summary>
        private void ReportWriteError(List<DriverItem> Items, int Status, string msg)
        {
            LogError(msg);

            foreach (var it in Items)
            {
                it.Status = Status;
                writeFinishHandler?.Invoke(it);
            }
        }

        /// <summary>
        /// Collapses softdatatype codes into Boolean, Integer, Float or DateTime, and anything
        /// unlisted becomes String. Example: 53 gives Integer and 19 gives String.
        /// </summary>
        private string MapDataTypeName(uint TypeCode)
        {
            switch (TypeCode)
            {
                case 1:
                case 40:
                    return "Boolean";
                case 2:
                case 4:
                case 5:
                case 6:
                case 7:
                case 28:
                case 29:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                    return "Integer";
                case 8:
                case 48:
                    return "Float";
                case 9:
                case 10:
                case 11:
                case 12:
                case 14:
                    return "DateTime";
                default:
                    return "String";
            }
        }

        /// <summary>
        /// Ancestors excludes the element itself, so a member element qualifies as long as nothing
        /// above it is a member.
        /// </summary>
        private bool HasNoMatchingAncestor(XElement el)
        {
            return !el.Ancestors().Any(IsMemberElement);
        }

        /// <summary>
        /// Looks only at direct children, not deeper descendants.
        /// </summary>
        private IEnumerable<XElement> GetMatchingChildren(XElement el)
        {
            return el.Elements().Where(IsMemberElement);
        }

        /// <summary>
        /// Produces key:count[attributes], with the attributes taken from the first element only,
        /// at most eight of them, and each value cut to 40 characters. First is safe because groups
        /// from GroupBy always hold at least one element.
        /// </summary>
        private string SummarizeGroup(IGrouping<string, XElement> grp)
        {
            var first = grp.First();
            var attrs = first.Attributes().Take(8)
                .Select(FormatAttribute);
            return grp.Key + ":" + grp.Count() + "[" + string.Join(",", attrs) + "]";
        }

        private string FormatAttribute(XAttribute a)
            => a.Name.LocalName + "=" + TruncateForLog(a.Value, 40);
        private string FormatEntry(KeyValuePair<uint, PValue> kv)
            => kv.Key + "=" + FormatValueForLog(kv.Value);
        private string FormatListElement(PVartypeListElement el, int idx)
            => idx + ":" + DescribeVartypeElement(el);

        private string TruncateText(string value)
            => TruncateForLog(value, 160);
        /// <summary>
        /// These key selectors cast Element to PVartypeListElement, so a channel whose Element has
        /// another type throws InvalidCastException.
        /// </summary>
        private int GetIntKey(ChannelState p)
            => GetSectionIndex((PVartypeListElement)p.Element);
        private uint GetFirstIdKey(ChannelState p)
            => GetElementAddress((PVartypeListElement)p.Element);
        private uint GetSecondIdKey(ChannelState p)
            => GetAccessAddress((PVartypeListElement)p.Element);
        private int GetIndexKey(ChannelState p)
            => GetBitOffset((PVartypeListElement)p.Element);
        private string BuildCompositeKey(ChannelState p)
        {
            return p.Name2 + "@" + GetElementAddress((PVartypeListElement)p.Element).ToString()
                + "." + GetBitOffset((PVartypeListElement)p.Element).ToString();
        }

        /// <summary>
        /// Reads entries from the first section of the group only and ignores the others. A null
        /// entry list becomes empty, and entries without a member name are dropped.
        /// </summary>
        private List<DbMember> BuildNodeGroup(IGrouping<uint, ConfigSection> grp)
        {
            var offsetItem = grp.First();
            var symbolList = offsetItem.GetEntries() ?? new List<ColumnRecord>();
            return symbolList.Select(ToUdtMemberSource).Where(DelegateCache.Instance.HasMemberName).ToList();
        }

        /// <summary>
        /// Holds two untyped slots, so readers must cast each one to the type its writer stored.
        /// </summary>
        private class ReadBatchItem
        {
            public object FirstSlot;
            public object SecondSlot;
        }

        private class CacheHolder
        {
            public object FirstSlot;
            public object SecondSlot;
        }
    }
}
