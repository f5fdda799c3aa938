/*
 * Exposes editable driver settings as change-notifying properties and derives display flags from
 * the driver type, the model index and whether the ASComm library is in the install path. It also
 * builds a key from the document's property values and collects the tags and dynamic vectors that
 * belong to this document. Setters wrap each change in SetChanging/SetChanged and also notify any
 * derived flags that read the changed field. Subscribe attaches the enable logic, each
 * per-property logic expression and the optional read and write trigger tags to an engine.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using DriverEditor.Objects.Properties;
using Editors;
using Editors.Collections;
using Editors.Symbology;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Services;
using Kernel.Tag;
using WPFHelpers;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument
    {
        public string SubscribeItems
        {
            get => subscribeItems;

            set
            {
                // Assigning an equal value raises no notifications; the same guard is used by
                // every setter below.
                if (subscribeItems != value)
                {
                    SetChanging("SubscribeItems");
                    subscribeItems = value;
                    SetChanged("SubscribeItems");
                }
            }
        }

        public bool ReadOnlyOnScreen
        {
            get => readOnlyFlag;

            set
            {
                if (readOnlyFlag != value)
                {
                    SetChanging("ReadOnlyOnScreen");
                    readOnlyFlag = value;
                    SetChanged("ReadOnlyOnScreen");
                }
            }
        }

        /// <summary>
        /// modelIndex 0 or 1 gives true, and any other value gives false.
        /// </summary>
        public bool IsABLegacy => modelIndex == 0 ? true : modelIndex == 1;
        /// <summary>
        /// With modelIndex 0 the result depends on ABType not being 1. Otherwise it is false only
        /// for modelIndex 1, so for example 2 gives true.
        /// </summary>
        public bool ShowABModel => modelIndex == 0 ? ABType != 1 : modelIndex != 1;

        public int ABLegacyDriverIndex
        {
            get => abLegacyDriverIndex;

            set
            {
                if (abLegacyDriverIndex != value)
                {
                    SetChanging("ABLegacyDriverIndex");
                    abLegacyDriverIndex = value;
                    SetChanged("ABLegacyDriverIndex");
                }
            }
        }

        public int SiemensType
        {
            // Without the ASComm library this always reports 1, whatever was stored. The setter
            // still compares against and writes the stored field.
            get => DriversMBVibibility != Visibility.Visible ? 1 : siemensType;

            set
            {
                if (siemensType != value)
                {
                    SetChanging("SiemensType");
                    siemensType = value;
                    SetChanged("SiemensType");
                    // IsNotABSiemensGE reads SiemensType, so its listeners are notified too.
                    SetChanged("IsNotABSiemensGE");
                }
            }
        }

        public int ABType
        {
            get =>
                DriversMBVibibility != Visibility.Visible
                    ? 1
                    : abType;

            set
            {
                if (abType != value)
                {
                    SetChanging("ABType");
                    abType = value;
                    SetChanged("ABType");
                    // ShowABModel and IsNotABSiemensGE both read ABType, so both are notified.
                    SetChanged("ShowABModel");
                    SetChanged("IsNotABSiemensGE");
                }
            }
        }

        public List<DriverDocumentProperty> PropsDocument
        {
            get => propsDocument;
            set => propsDocument = value;
        }

        public string GetPropsDocumentValue(int index)
        {
            // An index at or beyond Count yields null instead of throwing.
            return propsDocument.Count > index ? propsDocument[index].Value : null;
        }

        public void CreatePropDocumentLogic()
        {
            // Uses the index of the last entry, so it applies to the most recently appended
            // property.
            this.SetPropsDocumentLogic(this.propsDocument.Count - 1);
        }

        public string GetDriverKey()
        {
            // Example: DriverType "X" with an enabled connection property "1" and a plain property
            // "2" gives connectionKey "X#1" and driverKey "X#1#2", and "X#1" is returned.
            // Properties named "Help" are never part of either key.
            string connectionKey = DriverType;
            string driverKey = DriverType;
            foreach (DriverDocumentProperty prop in PropsDocument)
            {
                if (prop.Name == "Help") continue;
                if (prop.IsConnection && prop.ConnectionEnabled)
                    connectionKey = connectionKey + "#" + prop.Value;
                driverKey = driverKey + "#" + prop.Value;
            }

            // If no enabled connection property contributed, the full key of all values is
            // returned instead.
            return connectionKey == DriverType ? driverKey : connectionKey;
        }

        public bool IsPropDocumentLocigEnabled(int index)
        {
            // An index with no registered expression counts as enabled.
            ILogicalExpr expr = !propsDocumentLogics.ContainsKey(index) ? null : propsDocumentLogics[index];
            return expr == null || ((ILogicalUnit) expr).Execute<bool>();
        }

        public int Timeout
        {
            // A stored timeout of zero or less reads as 1000. The setter compares and stores the
            // raw value.
            get { return timeout > 0 ? timeout : 1000; }

            set
            {
                if (timeout != value)
                {
                    SetChanging("Timeout");
                    timeout = value;
                    SetChanged("Timeout");
                }
            }
        }

        /// <summary>
        /// The file system is checked on every read, so the result follows the install folder at
        /// that moment.
        /// </summary>
        public Visibility DriversMBVibibility =>
            File.Exists(Paths.AppendInstallPath("AutomatedSolutions.ASComm.dll"))
                ? Visibility.Visible
                : Visibility.Collapsed;

        public bool IsNotABSiemensGE
        {
            get
            {
                // Siemens depends only on SiemensType. Other types need to be non-GE with ABType
                // 1, and ABType reads as 1 whenever the library is missing.
                return Type == DriverTypes.Siemens ? SiemensType != 0 : Type != DriverTypes.GE && ABType == 1;
            }
        }

        public bool ShowPort
        {
            get { return Type != DriverTypes.Logix && Type != DriverTypes.GE && Type != DriverTypes.Siemens; }
        }

        public void ClearExpression()
        {
            // Does nothing when no compiler has been created.
            compiler?.Unload();
        }

        /// <summary>
        /// A document without enable logic is always enabled.
        /// </summary>
        public bool IsEnabled => enableLogic == null || ((ILogicalUnit) enableLogic).Execute<bool>();

        public void EnableChanged()
        {
            // Requires enableLogic to be set. It caches the current evaluation in enableFallback.
            this.enableFallback = ((ILogicalUnit) this.enableLogic).Execute<bool>();
        }

        public override IList<object> getLogicalObjects()
        {
            // Scans every tag manager and keeps ITag and DynamicVector entries whose CommUri
            // server matches the editor's server and whose group equals this document's full name.
            List<object> list = new List<object>();
            try
            {
                foreach (TagManager manager1 in TagManager.Managers.Values)
                {
                    IList<object> tags = manager1.Tags;
                    for (int index = 0; index < tags.Count; ++index)
                    {
                        if (tags[index] is ITypeString typeString)
                        {
                            switch (typeString)
                            {
                                case ITag _:
                                    var commUri = ((ITag) typeString).CommUri;
                                    if (commUri.Server == Editor.Server &&
                                        commUri.Group == FullNameDocument)
                                    {
                                        list.Add(typeString);
                                        break;
                                    }
                                    break;
                                case DynamicVector _:
                                    DynamicVector dynamicVector = (DynamicVector) typeString;
                                    if (dynamicVector.CommUri.Server == Editor.Server &&
                                        dynamicVector.CommUri.Group == FullNameDocument)
                                    {
                                        list.Add(typeString);
                                        break;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return list;
        }

        public override string getLogicalObjectDescription(object logicalObject)
        {
            switch (logicalObject)
            {
                case ITag _:
                    return ((ITag) logicalObject).Name.ValueString;
                default:
                    // Objects that are not tags are described by their ToString.
                    return logicalObject.ToString();
            }
        }

        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            // Every logical object gets the same driver editor icon.
            return Res.LoadBmpPackedImage("/Icons/DriverEditor.ico", "DriverEditor");
        }

        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            return Res.GetBmpPackedImageUri("/Icons/DriverEditor.ico", "DriverEditor");
        }

        public void Subscribe(IEngine eng, bool activate,
            Dictionary<string, Dictionary<string, ITagEvent>> _valueEvent)
        {
            ((ILogicalUnit) enableLogic)?.Subscribe(eng, new object[3]
            {
                this,
                null,
                false
            }, 2, activate);
            // Property logics are subscribed with true as the third argument element, while the
            // enable logic above uses false.
            foreach (KeyValuePair<int, ILogicalExpr> keyValuePair in this.propsDocumentLogics)
                ((ILogicalUnit) keyValuePair.Value).Subscribe(eng, new object[3]
                {
                    this,
                    null,
                    true
                }, 2, activate);
            // A trigger tag is subscribed only when its flag is on and its tag name is non-empty.
            if (this.IsTriggerWrite && !string.IsNullOrEmpty(this.TriggerWrite))
                this.SubscribeTag(eng, activate, _valueEvent, this.TriggerWrite, "Write", -1, -1, -1);
            // Without a read trigger the method stops here, after the write trigger has been
            // handled.
            if (!this.IsTriggerRead || string.IsNullOrEmpty(this.TriggerRead))
                return;
            this.SubscribeTag(eng, activate, _valueEvent, this.TriggerRead, "Read", -1, -1, -1);
        }
    }
}
