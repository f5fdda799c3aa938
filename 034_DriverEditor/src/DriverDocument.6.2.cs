/*
 * Builds and loads the compiled logic DLL for a driver document, collects the tags that belong to
 * it, and handles disposal, deserialization defaults and property edits. BuildDll feeds the enable
 * logic and, for mathematical drivers, every per-property logic into a fresh compiler.
 * Deserialized fills fields that arrive null and turns several driver types into Mathematical with
 * NeedRecompileDll set, so the next BuildDll compiles again instead of loading an existing DLL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using DriverEditor.Objects.Properties;
using Editors;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument
    {
        public override bool BuildDll(bool isRuntime = false)
        {
            // A new compiler is created on every call, so units from an earlier build never carry
            // over.
            compiler = compilerFactory.CreateCompiler(true);
            compiler.GenerateDll = true;
            UpdateEnableLogic();
            compiler.Units.Add((ILogicalUnit)enableLogic);

            // Only mathematical drivers contribute per-property logic units. SetPropsDocumentLogic
            // refreshes each entry before it is added.
            if(Type == DriverTypes.Mathematical)
                foreach (var keyValuePair in propsDocumentLogics)
                {
                    SetPropsDocumentLogic(keyValuePair.Key);
                    compiler.Units.Add((ILogicalUnit)keyValuePair.Value);
                }

            compiler.Name =Name ;
            compiler.Path = Folder;

            // At runtime an existing DLL is reused when no recompile is pending. For Folder "D"
            // and Name "Pump" the checked file is Path.Combine("D", prefix) + "Pump.dll".
            if (isRuntime && !NeedRecompileDll &&
                File.Exists(Path.Combine(Folder, "SmartView.CustomLogic.") + Name + ".dll"))
                return compiler.Load();

            // The flag is cleared before compiling, whether or not Compile succeeds.
            NeedRecompileDll = false;

            if(compiler.Compile(false))
                return compiler.Load();

            return false;
        }

        public override EditorReference GetEditorReference()
        {
            return new DriverEditorReference(FullNameDocument, string.Empty);
        }


        /// <summary>
        /// Returns the tags whose TagService group matches this document's path. A matching ITag or
        /// DynamicVector is added as is, unless this is a Standard driver and its parent has a
        /// non-empty StringType. In that case the parent is added once and the tag is skipped. Tags
        /// that match neither check are dropped.
        /// </summary>
        public List<ITypeString> GetTagsFromDoc(IList<ITypeString> lDriverTags)
        {
            var result = new List<ITypeString>();

            // The caller's list is locked while it is read, so other code that locks the same list
            // cannot change it during the scan.
            lock(lDriverTags)
            {
                ITypeString tag = null;
                for (var i = 0; i < lDriverTags.Count; i++)
                {
                    tag = lDriverTags[i];
                    var pathDoc = Paths.GetParcialPath(FullName);
                    if (!string.IsNullOrEmpty(pathDoc))
                    {
                        // Tabs in the partial path become '/', and backslashes in the tag group
                        // become '/' below. So "Plant\tLine1" and a group "Plant\Line1" both
                        // compare as "Plant/Line1".
                        pathDoc = pathDoc.Replace("\t", "/");
                    }
                    if (tag is ITag && ((ITag) tag).CommUri.Server == ServerType.TagService.ToString() &&
                        ((ITag) tag).CommUri.Group.Replace(@"\", System.IO.Path.AltDirectorySeparatorChar.ToString()) == pathDoc)
                    {
                        if (Type == DriverTypes.Standard && !string.IsNullOrEmpty(((AbstractTypeString) tag.GetParent()).StringType))
                        {
                            // Several tags can share one parent, and this check keeps that parent
                            // from appearing twice.
                            if (!result.Contains((ITypeString) tag.GetParent()))
                            {
                                result.Add((ITypeString) tag.GetParent());
                            }
                            continue;
                        }
                    }
                    else if (tag is Kernel.Tag.DynamicVector &&
                             ((Kernel.Tag.DynamicVector) tag).CommUri.Server == ServerType.TagService.ToString() &&
                             ((Kernel.Tag.DynamicVector) tag).CommUri.Group.Replace(@"\", System.IO.Path.AltDirectorySeparatorChar.ToString()) ==
                             pathDoc)
                    {
                        if (Type == DriverTypes.Standard && !string.IsNullOrEmpty(((AbstractTypeString) tag.GetParent()).StringType))
                        {
                            if (!result.Contains((ITypeString) tag.GetParent()))
                            {
                                result.Add((ITypeString) tag.GetParent());
                            }
                            continue;
                        }
                    }
                    else
                    {
                        continue;
                    }

                    result.Add(tag);
                }
            }
            return result;
        }


        protected override void Dispose(bool disposing)
        {
            // A second Dispose call returns at once.
            if(disposed) return;

            if (disposing)
            {
                // Managed references are released only when disposing is true. The compiler and
                // the enable logic are disposed as well as nulled.
                enable = null;
                ipAddress = null;
                triggerRead = null;
                statusRead = null;
                triggerWrite = null;
                statusWrite = null;
                authPassword = null;
                privPassword = null;
                snmpReadCommunity = null;
                demh7jSC66k = null;
                bacnetDeviceId = null;
                status = null;

                if (compiler != null)
                {
                    ((IDisposable)compiler).Dispose();
                    compiler = null;
                }

                if(enableLogic != null)
                {
                    ((IDisposable)enableLogic).Dispose();
                    enableLogic = null;
                }
            }

            base.Dispose(disposing);
            // Set after base.Dispose, so the guard takes effect only once base disposal has
            // returned.
            disposed = true;
        }

        /// <summary>
        /// Runs after deserialization, when fields missing from the stream are null. Each one gets
        /// a default here, and enable logic is rebuilt when it is absent.
        /// </summary>
        [OnDeserialized]
        public void Deserialized(StreamingContext context)
        {
            if (enableLogic == null)
                UpdateEnableLogic();

            if (privPassword == null)
                privPassword = string.Empty;
            if (authPassword == null)
                authPassword = string.Empty;
            if (snmpReadCommunity == null)
                snmpReadCommunity = "public";
            if (demh7jSC66k == null)
                demh7jSC66k = "public";
            if (bacnetDeviceId == null)
                bacnetDeviceId = string.Empty;

            if (propsDocument == null)
                propsDocument = new List<DriverDocumentProperty>();

            if (propsDocumentLogics == null)
                propsDocumentLogics = new Dictionary<int, ILogicalExpr>();

            if (siemensTypeConnection == null)
                siemensTypeConnection = "PG";

            // These six types are flagged for recompilation. Each runs its own property-building
            // method, then becomes Mathematical, so BuildDll then takes the per-property logic
            // path.
            NeedRecompileDll = driverType == DriverTypes.SiemensPLC ||
                               driverType == DriverTypes.Modbus ||
                               driverType == DriverTypes.Standard ||
                               driverType == DriverTypes.Snmp ||
                               driverType == DriverTypes.Calculated ||
                               driverType == DriverTypes.Bacnet;

            if (NeedRecompileDll)
            {
                switch (driverType)
                {
                    case DriverTypes.SiemensPLC:
                        BuildMqttProperties();
                        break;
                    case DriverTypes.Modbus:
                        BuildConnectionProperties();
                        break;
                    case DriverTypes.Standard:
                        BuildBacnetProperties();
                        break;
                    case DriverTypes.Snmp:
                        BuildSnmpProperties();
                        break;
                    case DriverTypes.Calculated:
                        BuildProperties();
                        break;
                    case DriverTypes.Bacnet:
                        BuildPropertyList();
                        break;

                }

                // Reached only for the six types listed above. Every other type keeps its stored
                // value.
                driverType = DriverTypes.Mathematical;
            }

            if (subscribeItems == null)
                subscribeItems = "TRUE";
        }

        /// <summary>
        /// Updates the first property whose Key equals key. It returns false for a null list, an
        /// empty key, a null value or no match. An empty newValue is accepted.
        /// </summary>
        public override bool UpdateDocProperty(string key,string newValue)
        {
            if (propsDocument == null) return false;

            if (string.IsNullOrEmpty(key) || newValue == null) return false;
                
            var doc = propsDocument.FirstOrDefault(c => c.Key == key);

            if (doc != null)
            {
                doc.Value = newValue;
                return true;
            }
            return false;
        }
    }
}
