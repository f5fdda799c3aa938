// Stand-in for the OPC server toolkit's data types that 095's AppPlugin uses: HRESULT codes, access rights, quality,
// a client's write (DeviceItemValue), a browse node, and the plug-in's item configuration (ConfigData, ItemData).
using System;
using System.Collections.Generic;

namespace NSPlugin
{
    /// <summary>HRESULT codes (OPC DA values); negative codes are failures.</summary>
    public static class HRESULTS
    {
        public const int S_OK = 0;
        public const int E_FAIL = unchecked((int)0x80004005);
        public const int OPC_E_INVALIDHANDLE = unchecked((int)0xC0040001);
        public const int OPC_E_BADRIGHTS = unchecked((int)0xC0040006);
        public const int OPC_E_UNKNOWNITEMID = unchecked((int)0xC0040007);
        public const int OPC_E_INVALIDPID = unchecked((int)0xC0040203);

        public static bool Failed(int hr)
        {
            return hr < 0;
        }
    }

    /// <summary>OPC DA access rights.</summary>
    public enum OPCAccess : short
    {
        READABLE = 1,
        WRITEABLE = 2,
        READWRITEABLE = 3
    }

    /// <summary>OPC DA quality (bad, good).</summary>
    public enum OPCQuality : short
    {
        BAD = 0x00,
        GOOD = 0xC0
    }

    /// <summary>One item a client writes.</summary>
    public class DeviceItemValue
    {
        public int Handle { get; set; }

        public object Value { get; set; }

        public short Quality { get; set; }

        public bool QualitySpecified { get; set; }

        public DateTime Timestamp { get; set; }

        public bool TimestampSpecified { get; set; }
    }

    /// <summary>One node a browse returns (Flags: 1 has children, 2 is an item).</summary>
    public class BrowseNodeInfo
    {
        public string Name { get; set; }

        public string ItemID { get; set; }

        public int Flags { get; set; }
    }

    /// <summary>An item property (OPC DA property id, name, description, value).</summary>
    public class ItemProperty
    {
        public int id;
        public string name;
        public string descr;
        public object val;

        public ItemProperty(int id, string name, string descr, object val)
        {
            this.id = id;
            this.name = name;
            this.descr = descr;
            this.val = val;
        }
    }

    /// <summary>An item's definition: access rights and properties.</summary>
    public class ItemDef
    {
        public OPCAccess accRight;
        public List<ItemProperty> properties = new List<ItemProperty>();
    }

    /// <summary>A plug-in's item: its name, the handle given to the host, its definition and last value.</summary>
    public class ItemData
    {
        public string name;
        public int handle;
        public ItemDef itemDefs = new ItemDef();

        public object Value { get; set; }

        public OPCQuality Quality { get; set; }

        public DateTime Timestamp { get; set; }
    }

    /// <summary>The plug-in's items, indexed by handle; the separator is the one of its item ids' branches.</summary>
    public class ConfigData
    {
        public List<ItemData> Items = new List<ItemData>();

        private readonly char branchSeparator;

        public ConfigData(char branchSeparator)
        {
            this.branchSeparator = branchSeparator;
        }

        /// <summary>A new item with the OPC DA standard properties (value, quality, timestamp, access rights).</summary>
        public ItemData NewItem(string name, int handle, OPCAccess access, object value, OPCQuality quality)
        {
            ItemData item = new ItemData();
            item.name = name;
            item.handle = handle;
            item.Value = value;
            item.Quality = quality;
            item.Timestamp = DateTime.Now;
            item.itemDefs.accRight = access;
            item.itemDefs.properties.Add(new ItemProperty(2, "Value", "Item Value", value));
            item.itemDefs.properties.Add(new ItemProperty(3, "Quality", "Item Quality", (short)quality));
            item.itemDefs.properties.Add(new ItemProperty(4, "Timestamp", "Item Timestamp", item.Timestamp));
            item.itemDefs.properties.Add(new ItemProperty(5, "AccessRights", "Item Access Rights", (int)access));
            return item;
        }
    }
}
