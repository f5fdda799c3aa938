/*
 * Converts a tag's legacy communication text into a driver-specific item string, but only while
 * the document needs its DLL recompiled. The text comes from an ITag's Comm value or a
 * DynamicVector's Comm. Its third tab-separated field is split on '¨', and the parts go to a
 * builder chosen by DriverType. Builders return an empty string when the part count is wrong.
 */
using Editors;
using System;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;

namespace DriverEditor;

public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
{
    /// <summary>
    /// Returns null when nothing can be converted: no recompile pending, empty comm text, fewer
    /// than three tab fields, no driver type, or an unmatched or Mqtt driver.
    /// </summary>
    public string UpdateOldCommunication(ITypeString tag)
    {
        if (!this.NeedRecompileDll)
            return null;

        string sa = null;
        if (tag is ITag tg)
            sa = tg.Comm.ValueString;
        else if (tag is DynamicVector vector)
            sa = vector.Comm;

        if (string.IsNullOrEmpty(sa))
            return null;

        var vs = sa.Split('\t');
        if (vs.Length <= 2)
            return null;

        // For "a\tb\t5¨3¨1¨2", vv becomes ["5","3","1","2"].
        var vv = vs[2].Split('¨');

        string drvPrf = DriverType;
        if (drvPrf == null)
            return null;

        switch (drvPrf)
        {
            case "AB":
            case "Allen-Bradley":
                return BuildPlcTypeSpec(vv);
            case "Snmp":
                return BuildSnmpItem(vv);
            case "Modbus":
                return BuildModbusItem(vv);
            case "Bacnet":
                return BuildPropertyKey(vv);
            case "Siemens":
                return updateOldSiemensItems(vv, tag.StringType);
            case "Mqtt":
                return null;
        }

        return null;
    }
    private string BuildModbusItem(string[] ms)
    {
        string ns = string.Empty;
        if (ms == null || ms.Length != 4)
            return ns;

        ns += "¨";
        // Codes 0 to 3 become area names, and any other value passes through; ["5","3","1","2"]
        // yields "¨HoldingRegister¨5¨Word¨2".
        ns += ms[1] == "0" ? "CoilStatus" : ms[1] == "1" ? "InputStatus" : ms[1] == "2" ? "InputRegister" : ms[1] == "3" ? "HoldingRegister" : ms[1];
        ns += "¨";

        ns = ns + ms[0] + "¨";

        ns += ms[2] == "0" ? "bit" : ms[2] == "1" ? "Word" : ms[2] == "2" ? "DWord" : ms[2] == "3" ? "String" : ms[2] == "4" ? "Float" : ms[2];
        ns += "¨";

        ns += ms[3];
        return ns;
    }
    private string BuildTripleItem(string[] ms)
    {
        string ns = string.Empty;
        if (ms != null && ms.Length == 3)
            ns = "¨" + ms[0] + "¨" + ms[1] + "¨" + ms[2];
        return ns;
    }
    private string BuildSnmpItem(string[] ms)
    {
        string ns = string.Empty;
        if (ms == null || ms.Length != 5)
            return ns;

        ns += "¨";
        // Unlike the Modbus codes, unknown version codes fall back to v1 rather than passing
        // through; the type code also falls back, to INT.
        ns += ms[0] == "1" ? "v2" : ms[0] == "2" ? "v3" : "v1";

        ns += "¨" + ms[1] + "¨";

        string nv = ms[2] == "1" ? "OCTETSTRING" : ms[2] == "2" ? "OCTETSTRINGHEX" : ms[2] == "3" ? "OID" :
            ms[2] == "4" ? "IPADDRESS" : ms[2] == "5" ? "COUNTER32" : ms[2] == "6" ? "GAUGE" : ms[2] == "7" ? "TIMETICKS" :
            ms[2] == "8" ? "OPAQUE" : ms[2] == "9" ? "COUNTER64" : ms[2] == "10" ? "UINT" : "INT";
        ns += nv + "¨";

        // The trap code falls back to COLDSTART for any value other than 1 to 4.
        if (ms[3] == "1")
            ns += "WARMSTART";
        else if (ms[3] == "2")
            ns += "LINKDOWN";
        else if (ms[3] == "3")
            ns += "LINKUP";
        else if (ms[3] == "4")
            ns += "AUTHFAIL";
        else
            ns += "COLDSTART";

        ns += "¨" + ms[4];
        return ns;
    }
}
