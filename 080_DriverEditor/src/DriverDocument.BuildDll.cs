/*
 * Builds and loads the driver's compiled logic library, selects the tags that belong to this
 * driver, releases driver state on dispose, fills defaults and converts listed driver kinds after
 * deserialization, and updates named document properties. BuildDll gathers the enable logic into a
 * fresh compiler, and for SNMP drivers each per-property logic as well. It then either loads an
 * existing library or compiles first. The NeedRecompileDll flag set by Deserialized forces that
 * compile path, and BuildDll clears the flag once compiling starts. GetTagsFromDoc locks the
 * caller's tag list while it scans it.
 */
namespace DriverEditor;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Editors;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using Objects.Properties;

/// <summary>
/// The class for the Driver editor DOM content
/// </summary>
public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
{
    #region Public Methods

    /// <inheritdoc />
    public override bool BuildDll(bool isRuntime = false)
    {
        // Each call creates a new compiler and overwrites the field, so units from an earlier
        // build are not carried into this one.
        logicalCompiler = logicalFactory.CreateCompiler(true);

        logicalCompiler.GenerateDll = true;
        // The enable logic is refreshed before it joins the compile, so the unit reflects the
        // document's current values.
        UpdateEnableLogic();
        logicalCompiler.Units.Add(EnableLogic2);

        // Only the SNMP kind carries per-property logic. Each entry in _propsLogics is refreshed by
        // its key before its unit joins the compile.
        if (this.Type == DriverTypes.Snmp)
        {
            foreach (var item in this._propsLogics)
            {
                UpdatePropsLogic(item.Key);
                this.logicalCompiler.Units.Add(item.Value);
            }
        }

        logicalCompiler.Name = Name;
        logicalCompiler.Path = Folder;

        // At runtime, with no pending recompile, an existing library in Folder is loaded as it is.
        // If that file is absent, control falls through to a full compile. Example: Name "Pump"
        // looks for SmartView.CustomLogic.Pump.dll.
        if (isRuntime && !NeedRecompileDll)
        {
            if (File.Exists(System.IO.Path.Combine(Folder, "SmartView.CustomLogic." + this.Name + ".dll")))
            {
                return logicalCompiler.Load();
            }
        }

        // The flag is cleared before compiling, so a failed compile leaves it false.
        NeedRecompileDll = false;

        // Load runs only after a successful compile; otherwise the method returns false.
        if (logicalCompiler.Compile(false))
        {
            return logicalCompiler.Load();
        }

        return false;
    }

    /// <inheritdoc />
    public override EditorReference GetEditorReference()
    {
        return new DriverEditorReference(FullNameDocument, "");
    }

    /// <summary>
    /// Get the tags from this document
    /// </summary>
    /// <param name="lDriverTags"></param>
    public List<ITypeString> GetTagsFromDoc(IList<ITypeString> lDriverTags)
    {
        List<ITypeString> al = new List<ITypeString>();
        lock (lDriverTags)
        {
            ITypeString typeString = null;

            for (int i = 0; i < lDriverTags.Count; i++)
            {
                typeString = lDriverTags[i];

                // The partial path is rebuilt for each tag. Tabs become slashes so the path can be
                // compared with a tag group whose backslashes are also turned into slashes.
                var pathDriver = Paths.GetParcialPath(FullName);

                if (!string.IsNullOrEmpty(pathDriver))
                {
                    pathDriver = pathDriver.Replace("\t", "/");
                }

                // A tag matches when it is a comm tag or a dynamic vector whose URI names the
                // driver server and whose group equals this driver's path. Because && binds
                // tighter than ||, each side is tested as a whole.
                if (typeString is ITagComm tagComm2 &&
                    tagComm2.CommUri.Server == ServerType.Driver.ToString() &&
                    tagComm2.CommUri.Group.Replace(@"\", "/") == pathDriver ||
                    (typeString is DynamicVector vector &&
                     vector.CommUri.Server == ServerType.Driver.ToString() &&
                     vector.CommUri.Group.Replace(@"\", "/") == pathDriver))
                {
                    // For Siemens drivers, a tag whose parent has a type contributes that parent
                    // once instead of itself. Several members of one structure therefore yield a
                    // single entry.
                    if (this.Type == DriverTypes.Siemens && !string.IsNullOrEmpty(typeString.GetParent().StringType))
                    {
                        if (!al.Contains(typeString.GetParent()))
                        {
                            al.Add(typeString.GetParent());
                        }
                    }
                    else
                    {
                        al.Add(typeString);
                    }
                }
            }
        }

        return al;
    }

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // Repeated Dispose calls return here without touching any state.
        if (disposed)
        {
            return;
        }

        if (disposing)
        {
            this.Enable2 = null;
            this.TriggerRead2 = null;
            this.TriggerWrite2 = null;
            this.StatusWrite2 = null;
            this.StatusRead2 = null;
            this.ipAddress = null;

            this.authPassword = null;
            this.privPassword = null;
            this.snmpReadCommunity = null;
            this.snmpWriteCommunity = null;

            this.bacnetDeviceId = null;
            this.Status2 = null;
            this.fullNameDocument = null;

            // Only the compiler and the enable logic are disposed before being dropped; the other
            // fields are simply set to null.
            if (this.logicalCompiler != null)
            {
                this.logicalCompiler.Dispose();
                this.logicalCompiler = null;
            }

            if (this.EnableLogic2 != null)
            {
                this.EnableLogic2.Dispose();
                this.EnableLogic2 = null;
            }

            if (this.itemNames != null)
            {
                this.itemNames.Clear();
                this.itemNames = null;
            }
        }

        // Base disposal runs whether or not disposing is true, before the instance is marked
        // disposed.
        base.Dispose(disposing);

        this.disposed = true;
    }


    /// <summary>
    /// Deserializes the specified context.
    /// </summary>
    /// <param name="context">The context.</param>
    [OnDeserialized]
    public void Deserialized(StreamingContext context)
    {
        // Fields missing from serialized data get defaults: empty passwords and device id,
        // "public" communities, empty property and logic collections, and "PG" as the Siemens
        // connection.
        if (EnableLogic2 == null)
        {
            UpdateEnableLogic();
        }

        if (privPassword == null)
        {
            privPassword = "";
        }

        if (authPassword == null)
        {
            authPassword = "";
        }

        if (snmpReadCommunity == null)
        {
            snmpReadCommunity = "public";
        }

        if (snmpWriteCommunity == null)
        {
            snmpWriteCommunity = "public";
        }

        if (bacnetDeviceId == null)
        {
            bacnetDeviceId = "";
        }

        if (PropsDocument2 == null)
        {
            this.PropsDocument2 = new List<DriverDocumentProperty>();
        }

        if (_propsLogics == null)
        {
            this._propsLogics = new Dictionary<int, ILogicalExpr>();
        }

        if (SiemensTypeConnection2 == null)
        {
            SiemensTypeConnection2 = "PG";
        }

        // The six listed kinds are marked for recompile; any other kind clears the flag.
        switch (this.DriverType2)
        {
            case DriverTypes.SiemensS7:
            case DriverTypes.ModbusTCP:
            case DriverTypes.ModbusRTU:
            case DriverTypes.BACnet:
            case DriverTypes.Dnp35:
            case DriverTypes.OPC:
            {
                this.NeedRecompileDll = true;
                break;
            }
            default:
            {
                this.NeedRecompileDll = false;
                break;
            }
        }

        if (this.NeedRecompileDll)
        {
            // Each marked kind runs the property builder named in its case. The document is then
            // switched to the SNMP type, so a later BuildDll takes the SNMP branch.
            switch (this.DriverType2)
            {
                case DriverTypes.ModbusRTU:
                    BuildConnectionProperties();
                    break;
                case DriverTypes.ModbusTCP:
                    BuildNetworkProperties();
                    break;
                case DriverTypes.SiemensS7:
                    BuildBacnetProperties();
                    break;
                case DriverTypes.BACnet:
                    BuildSnmpProperties();
                    break;
                case DriverTypes.OPC:
                    BuildDefaultProperties();
                    break;
                case DriverTypes.Dnp35:
                    PopulateDefaultProperties();
                    break;
            }

            this.DriverType2 = DriverTypes.Snmp;
        }

        // A missing subscription setting defaults to the string "TRUE".
        if (SubscribeItems2 == null)
        {
            SubscribeItems2 = "TRUE";
        }
    }

    /// <summary>
    /// Sets the value of the first document property whose name equals key, then returns true. It
    /// returns false for an empty key, a null value, a missing property list or no match. Example:
    /// key "Port" with value "502" updates the property named Port.
    /// </summary>
    public override bool UpdateDocProperty(string key, string newValue)
    {
        var _k = key;
        if (string.IsNullOrEmpty(_k))
        {
            return false;
        }

        if (PropsDocument2 != null)
        {
            if (newValue != null)
            {
                var propDoc = PropsDocument2.FirstOrDefault(w => w.Name == _k);
                if (propDoc != null)
                {
                    propDoc.Value = newValue;
                    return true;
                }
            }
        }

        return false;
    }

    #endregion Public Methods
}
