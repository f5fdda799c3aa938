/*
 * Builds and loads the driver's logic dll, collects the tags that belong to this driver, fills in
 * defaults after deserialization, releases resources and edits document properties. BuildDll
 * creates a fresh compiler, queues the enable logic and, for Snmp drivers, every property logic,
 * then either loads an existing dll or compiles and loads. The NeedRecompileDll flag links the two
 * phases: Deserialized sets it for certain driver kinds, and BuildDll clears it just before
 * compiling. Deserialized also rewrites those driver kinds to Snmp after rebuilding their
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Editors;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;

namespace DriverEditor
{
    /// <summary>
    /// Document for driver editor
    /// </summary>
    public partial class DriverDocument : AbstractDocument, Kernel.Helpers.IDriverDocument, Kernel.Helpers.IDriverAsDeviceDocument
    {
        /// <summary>
        /// Crea la dll para el driver con los parametros default
        /// </summary>
        /// <param name="isRuntime">Es runtime?</param>
        /// <returns>No hay error</returns>
        public override bool BuildDll(bool isRuntime = false)
        {
            #region Compiling Logical

            //Creating logical pending
            logicalCompiler = logicalFactory.CreateCompiler(true);//true cleaning the directory in cada compile
            // The enable logic is always the first unit added, and it is refreshed through
            // UpdateEnableLogic before being added so the compiled code matches the current
            // settings.
            logicalCompiler.GenerateDll = true;

            //Loading logical depencies
            UpdateEnableLogic();
            logicalCompiler.Units.Add(enableLogic);
            if (Type == Kernel.Helpers.DriverTypes.Snmp)
            {
                foreach (KeyValuePair<int, ILogicalExpr> item in propsDocumentLogics)
                {
                    // Each property logic is refreshed by its dictionary key before its unit is
                    // added, so it is queued in its current form and in the dictionary's
                    // enumeration order.
                    UpdatePropsLogic(item.Key);
                    logicalCompiler.Units.Add(item.Value);
                }
            }
            //config dll var
            logicalCompiler.Name = Name;
            // The compiler's Name and Path must be set before Load or Compile, since the existence
            // check below builds the dll path from the same Folder and Name.
            logicalCompiler.Path = Folder;
            //Load files
            if (isRuntime && !NeedRecompileDll)
            {
                //check that there are the dll
                if (System.IO.File.Exists(System.IO.Path.Combine(Folder, "SmartView.CustomLogic.") + Name + ".dll"))
                    return logicalCompiler.Load();
            }

            // The flag is cleared before compiling, so even if Compile fails, a later runtime call
            // finds it false and loads any dll already on disk.
            NeedRecompileDll = false;
            //Compiling
            if (!logicalCompiler.Compile(false))
                return false;

            // Load runs only after a successful Compile; a compile failure returns false without
            // loading.
            return logicalCompiler.Load();
            #endregion
        }

        /// <summary>
        /// Return a instance of editor reference
        /// </summary>
        /// <returns>Editor reference</returns>
        public override EditorReference GetEditorReference()
        {
            // The editor reference carries the document's full name and an empty second argument.
            return new DriverEditorReference(FullNameDocument, "");
        }

        /// <summary>
        /// Gets the tags that are in this document from working tags list
        /// </summary>
        /// <param name="lDriverTags">Working tags</param>
        /// <returns></returns>
        public List<Kernel.Tag.ITypeString> GetTagsFromDoc(IList<ITypeString> lDriverTags)
        {
            List<Kernel.Tag.ITypeString> lTagsDoc = new List<Kernel.Tag.ITypeString>();

            // Locks the shared tag list so the index loop below reads a consistent Count while
            // other code that locks the same list is held off.
            lock(lDriverTags)
            {
                ITypeString itag;
                for (int i = 0; i < lDriverTags.Count; i++)
                {
                    itag = lDriverTags[i];

                    //CHEQUEA EL DRIVER AL QUE PERTENECE. EL DRIVER JSON ES NUESTRO PROTOCOLO.
                    var idPath = Kernel.Helpers.Paths.GetParcialPath(FullName);
                    // The partial path is normalised to forward slashes so it can be compared with
                    // each tag's CommUri.Group, which is normalised from backslashes.
                    if (!string.IsNullOrEmpty(idPath))
                        idPath = idPath.Replace("\t", "/");

                    // Because && binds tighter than ||, this is two whole alternatives: a comm tag
                    // or a dynamic vector whose server is Driver and whose normalised group equals
                    // this document's path.
                    if (itag is Kernel.Tag.ITagComm tag && tag.CommUri.Server == Kernel.Helpers.ServerType.Driver.ToString() && tag.CommUri.Group.Replace("\\", "/") == idPath ||
                        itag is Kernel.Tag.DynamicVector dynVectorTag && dynVectorTag.CommUri.Server == Kernel.Helpers.ServerType.Driver.ToString() && dynVectorTag.CommUri.Group.Replace("\\", "/") == idPath)
                    {
                        #region CHEK IF THIS DRIVER DOCUMENT CAN HAVE IT
                        //add only root tags and those who haven't parent
                        if (Type == Kernel.Helpers.DriverTypes.Siemens && !string.IsNullOrEmpty(itag.GetParent().StringType))
                        {
                            // For Siemens tags that have a parent, only the parent is returned,
                            // and Contains keeps it from being added twice when several children
                            // share it. For example, two children of the same parent yield one
                            // entry.
                            if (!lTagsDoc.Contains(itag.GetParent()))
                                lTagsDoc.Add(itag.GetParent());
                        }
                        else
                            lTagsDoc.Add(itag);
                        #endregion
                    }
                }
            }

            return lTagsDoc;
        }

        /// <summary>
        /// Memory cleaner
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here; the flag is set only after base.Dispose
            // finishes.
            if (isDisposed)
                return;

            // Managed fields are released only when disposing is true; the base class is told in
            // either case.
            if (disposing)
            {
                //Vars
                EnableSetting = null;
                ipAddress = null;
                statusRead = null;
                statusWrite = null;
                triggerRead = null;
                triggerWrite = null;
                authPassword = null;
                privPassword = null;
                snmpReadComunity = null;
                snmpWriteComunity = null;
                bacnetDeviceId = null;
                documentStatus = null;
                dllName = null;

                ((IDisposable)logicalCompiler)?.Dispose(); logicalCompiler = null;
                ((IDisposable)enableLogic)?.Dispose(); enableLogic = null;
                pendingNames?.Clear(); pendingNames = null;
            }

            base.Dispose(disposing);
            isDisposed = true;
        }

        /// <summary>
        /// deserialization new vars
        /// </summary>
        /// <param name="context"></param>
        [OnDeserialized]
        public void Deserialized(StreamingContext context)
        {
            // After deserialization, fields missing from older saved data are null; each is given
            // a default so the rest of the document can rely on non-null values.
            if (enableLogic == null)
                UpdateEnableLogic();

            if (privPassword == null)
                privPassword = "";

            if (authPassword == null)
                authPassword = "";

            // Both SNMP communities default to "public" when absent.
            if (snmpReadComunity == null)
                snmpReadComunity = "public";

            if (snmpWriteComunity == null)
                snmpWriteComunity = "public";

            if (bacnetDeviceId == null)
                bacnetDeviceId = "";

            if (propertyList == null)
                propertyList = new List<global::DriverEditor.Objects.Properties.DriverDocumentProperty>();

            if (propsDocumentLogics == null)
                propsDocumentLogics = new Dictionary<int, ILogicalExpr>();

            if (siemensTypeConnection == null)
                siemensTypeConnection = "PG";

            // Only the six listed kinds are marked for recompilation; every other kind explicitly
            // clears the flag.
            switch (driverKind)
            {
                case Kernel.Helpers.DriverTypes.Mqtt:
                case Kernel.Helpers.DriverTypes.ModbusTCP:
                case Kernel.Helpers.DriverTypes.SiemensS7:
                case Kernel.Helpers.DriverTypes.BACnet:
                case Kernel.Helpers.DriverTypes.OPC:
                case Kernel.Helpers.DriverTypes.Dnp35:
                    NeedRecompileDll = true;
                    break;
                default:
                    NeedRecompileDll = false;
                    break;
            }

            if (NeedRecompileDll)
            {
                // Each marked kind calls a different property-building method, chosen by this
                // if-chain.
                if (driverKind == Kernel.Helpers.DriverTypes.Mqtt)
                    AddMqttProperties();
                else if (driverKind == Kernel.Helpers.DriverTypes.ModbusTCP)
                    AddTcpIpProperties();
                else if (driverKind == Kernel.Helpers.DriverTypes.SiemensS7)
                    AddBacnetProperties();
                else if (driverKind == Kernel.Helpers.DriverTypes.BACnet)
                    BuildSnmpProperties();
                else if (driverKind == Kernel.Helpers.DriverTypes.OPC)
                    BuildDriverProperties();
                else if (driverKind == Kernel.Helpers.DriverTypes.Dnp35)
                    RebuildPropsDocument();

                // Once its properties are built, the kind is stored as Snmp, so a document saved
                // afterwards will not enter this branch again.
                driverKind = Kernel.Helpers.DriverTypes.Snmp;
            }

            if (subscribeItems == null)
                subscribeItems = "TRUE";
        }

        /// <summary>
        /// Updates a prop of document list
        /// </summary>
        /// <param name="key">Key prop</param>
        /// <param name="newValue">New Value</param>
        /// <returns></returns>
        public override bool UpdateDocProperty(string key, string newValue)
        {
            // Returns false when the list is null, the key is null or empty, no property has that
            // name, or newValue is null. An empty string is accepted as a value.
            if (propertyList != null && !string.IsNullOrEmpty(key))
            {
                global::DriverEditor.Objects.Properties.DriverDocumentProperty item;
                // Only the first property with a matching name is updated.
                item = propertyList.FirstOrDefault(m => m.Name == key);
                if (item != null && newValue != null)
                {
                    item.Value = newValue;
                    return true;
                }
                else
                    return false;
            }

            return false;
        }
    }
}
