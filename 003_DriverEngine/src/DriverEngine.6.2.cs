/*
 * Loads the external driver assembly that matches a document's driver type, builds one driver item
 * object per tag of the document, and records which tags each item works on. InitializeDriversDlls
 * resolves the DLL path, reads the document's tags through the documentTypeStrings cache and calls
 * BindDriverItem for each tag. The first time a driver key is seen, it also creates a
 * configuration object and a runtime object and wires three runtime events to handlers on this
 * engine through reflection. BindDriverItem splits each tag's communication string into fields and
 * assigns them to item properties, following the property order read from JSON. A register count
 * above one can grow a vector and collect several tags. State shared across calls lives in
 * externDlls, documentTypeStrings, tagsByItem, tagOffsets, tagScales and tagEventSubscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Kernel.Tag;
using Kernel.Misc;
using DriverEditor;
using Kernel.Helpers.Drivers;
using Kernel.Helpers;
using ConfigSuite.UI.FormsDX;
using DriverEditor.Objects.Properties;
using Configurations;

namespace DriverEngine
{
    public partial class DriverEngine
    {
        /// <summary>
        /// Initialize driver external dll
        /// </summary>
        /// <param name="doc">driver document</param>
        public void InitializeDriversDlls(DriverDocument doc)
        {
            // A null document returns before any cache is touched.
            if (doc == null)
                return;

            // Documents that share this key share one DriverExternDll. A new one is only stored in
            // externDlls at the end of the first-time branch below.
            string dllKey = doc.GetDriverKey();

            DriverExternDll driverDll;

            if (externDlls == null)
                externDlls = new Dictionary<string, DriverExternDll>();

            if (externDlls.ContainsKey(dllKey))
                driverDll = externDlls[dllKey];
            else
                driverDll = new DriverExternDll();

            List<ITypeString> tags;

            // Tags are pulled from the document only once. Later calls reuse the cached list.
            if (!documentTypeStrings.ContainsKey(doc))
            {
                tags = doc.GetTagsFromDoc(typeStrings);

                documentTypeStrings.Add(doc, tags);
            }
            else
                tags = documentTypeStrings[doc];


            Assembly assembly;

            string driverType = doc.DriverType.Trim();

            // Three file names are tried in order. For driver type "Mod-Bus" these are
            // SvDriverMod-Bus.dll, then SvDriverModBus.dll, then SvDriverMB.dll, which joins the
            // first letter of each of the first two dash parts.
            string path = System.IO.Path.Combine(Paths.InstallPath, "SvDriver" + driverType + ".dll");
            
            if (!File.Exists(path))
                path = System.IO.Path.Combine(Paths.InstallPath, "SvDriver" + driverType.Replace("-", "") + ".dll");

            if (!File.Exists(path) && driverType.Contains("-"))
            {
                if (driverType.Split('-')[0].Length > 0 && driverType.Split('-')[1].Length > 0)
                {
                    path = System.IO.Path.Combine(Paths.InstallPath, "SvDriver"
                        + driverType.Split('-')[0][0].ToString() + driverType.Split('-')[1][0].ToString() + ".dll");
                }
            }

            // If no candidate file exists, the method returns: no items are bound and no
            // configuration is created.
            if (!File.Exists(path))
                return;

            assembly = Assembly.LoadFile(path);

            if (assembly == null)
                return;

            // orders holds the DriverItem property names by position: entry i names the property
            // that receives the i-th '¨'-separated field of every tag's communication string.
            List<string> orders = JsonHelper.GetOrderOfItemsProperties(doc.FullName);

            // Items are bound before the configuration step. This fills driverDll.DriverItemsDic
            // and tagsByItem.
            foreach (ITypeString tag in tags)
                BindDriverItem(doc, tag, driverDll, assembly, orders);

            object dllConf;

            // The runtime and the event hooks are created only for the first document with this
            // key. Later documents with a new Name only add their own configuration, in the else
            // branch.
            if (!externDlls.ContainsKey(dllKey)) // esegui solo la prima volta
            {
                dllConf = assembly.CreateInstance("SvDrivers.Configuration");
                if (dllConf == null)
                    return;

                // Each document property whose name matches a property of the Configuration type
                // is converted from its string value with that property type's TypeDescriptor
                // converter. Names with no match are skipped.
                foreach (DriverDocumentProperty prop in doc.PropsDocument)
                {
                    PropertyInfo info = dllConf.GetType().GetProperty(prop.Name);
                    if (info != null)
                    {
                        object value = TypeDescriptor.GetConverter(info.PropertyType).ConvertFromString(prop.Value);

                        info.SetValue(dllConf, value);
                    }
                }

                // Configurations are keyed by document name, so one runtime instance can serve the
                // configurations of several documents.
                driverDll.ConfigurationInstance = new Dictionary<string, object>();
                driverDll.ConfigurationInstance.Add(doc.Name, dllConf);

                object obj = assembly.CreateInstance("SvDrivers.Runtime");
                driverDll.RuntimeInstance = obj;

                // Each event is looked up by name and skipped if it is absent. The handler is a
                // public method of this engine, found by name, and CreateDelegate needs its
                // signature to fit the event's handler type.
                EventInfo ei = obj.GetType().GetEvent("ReadFinishEvent");
                if (ei != null)
                {
                    Type tDel = ei.EventHandlerType;
                    MethodInfo meth = this.GetType().GetMethod("Driver_ReadFinishEvent");
                    Delegate del = Delegate.CreateDelegate(tDel, this, meth);
                    ei.AddEventHandler(obj, del);
                }

                ei = obj.GetType().GetEvent("WriteFinishEvent");
                if (ei != null)
                {
                    Type tDel = ei.EventHandlerType;
                    MethodInfo meth = this.GetType().GetMethod("Driver_WriteFinishEvent");
                    Delegate del = Delegate.CreateDelegate(tDel, this, meth);
                    ei.AddEventHandler(obj, del);
                }

                ei = obj.GetType().GetEvent("SendLogEvent");
                if (ei != null)
                {
                    Type tDel = ei.EventHandlerType;
                    MethodInfo meth = this.GetType().GetMethod("Driver_SendLogEvent");
                    Delegate del = Delegate.CreateDelegate(tDel, this, meth);
                    ei.AddEventHandler(obj, del);
                }

                // Adding the key here marks this driver as initialized, which sends later calls to
                // the else branch.
                if (!externDlls.ContainsKey(dllKey))
                    externDlls.Add(dllKey, driverDll);
            }
            else if (!driverDll.ConfigurationInstance.ContainsKey(doc.Name))
            {
                // This does the same property conversion as the first-time branch, for another
                // document on an already loaded driver.
                dllConf = assembly.CreateInstance("SvDrivers.Configuration");
                if (dllConf == null)
                    return;

                foreach (DriverDocumentProperty prop in doc.PropsDocument)
                {
                    PropertyInfo info = dllConf.GetType().GetProperty(prop.Name);
                    if (info != null)
                    {
                        object value = TypeDescriptor.GetConverter(info.PropertyType).ConvertFromString(prop.Value);

                        info.SetValue(dllConf, value);
                    }
                }

                driverDll.ConfigurationInstance.Add(doc.Name, dllConf);
            }
        }

        /// <summary>
        /// transform tag ITypeString to driver item object
        /// </summary>
        /// <param name="doc">driver document</param>
        /// <param name="typeString">tag</param>
        /// <param name="driverDll">driver external dll</param>
        /// <param name="assembly">driver assembly</param>
        /// <param name="orders">order of the item properties</param>
        private void BindDriverItem(DriverDocument doc, ITypeString typeString, DriverExternDll driverDll, Assembly assembly, List<string> orders)
        {
            // When the document needs recompiling, it may supply an updated communication string.
            // If that string is empty, the CommUri item of an ITag or DynamicVector is used
            // instead, and any other tag type gets no driver item.
            string communication = null;
            if (doc.NeedRecompileDll)
                communication = doc.UpdateOldCommunication(typeString);

            if (string.IsNullOrEmpty(communication))
            {
                if (typeString is ITag)
                    communication = (typeString as ITag).CommUri.Item;
                else if (typeString is DynamicVector)
                    communication = (typeString as DynamicVector).CommUri.Item;
                else
                    return;
            }

            // Each call creates a new DriverItem instance for this tag.
            object dllItem = assembly.CreateInstance("SvDrivers.DriverItem");

            // A leading separator is stripped so that the first real field lines up with
            // orders[0]: "¨3¨40001" becomes the fields "3" and "40001".
            if (communication.StartsWith("¨"))
                communication = communication.Substring(1);

            string[] items = communication.Split('¨');

            int indexItem = 0;
            // set value of other properties
            int indexOfIndex = JsonHelper.GetMultiIndex(doc.FullName);
            // numReg defaults to one register. When indexOfIndex is not -1, the field at that
            // position sets it.
            int numReg = 1;

            foreach (string value in items)
            {
                string property = null;
                // Fields past the end of the ordered property names are handed to StoreTagValue
                // instead of being set on the item.
                if (orders.Count > indexItem)
                    property = orders[indexItem];
                else
                    StoreTagValue(value, typeString, orders, indexItem);


                if (!string.IsNullOrEmpty(property))
                {
                    // A property name the item type lacks is skipped, but its position still
                    // counts.
                    PropertyInfo info = dllItem.GetType().GetProperty(property);
                    if (info != null)
                    {
                        object obj = TypeDescriptor.GetConverter(info.PropertyType).ConvertFromString(value);
                        info.SetValue(dllItem, obj);
                    }

                    // With indexOfIndex 2 and the fields "1¨100¨4", numReg becomes 4. A
                    // non-numeric field leaves it at 1. This only happens when a property name
                    // exists for that position.
                    if (indexOfIndex != -1 && indexOfIndex == indexItem)
                    {
                        if (!Int32.TryParse(value, out numReg))
                            numReg = 1;
                    }
                }

                indexItem++;
            }

            List<object> objs;

            // Items are grouped per document inside the DLL entry, and the dictionary is created
            // the first time it is needed.
            if (driverDll.DriverItemsDic == null)
            {
                driverDll.DriverItemsDic = new Dictionary<DriverDocument, List<object>>();
                objs = new List<object>();
                driverDll.DriverItemsDic.Add(doc, objs);
            }
            else if (driverDll.DriverItemsDic.ContainsKey(doc))
                objs = driverDll.DriverItemsDic[doc];
            else
            {
                objs = new List<object>();
                driverDll.DriverItemsDic.Add(doc, objs);
            }

            objs.Add(dllItem);

           
            // intTags collects the tags this item works on and is stored in tagsByItem at the end.
            List<ITag> intTags = new List<ITag>(); // tags interrogate
                
            // For a single register, the item uses the tag itself or, for a DynamicVector, its
            // first element.
            if (numReg == 1)
            {
                if (typeString is ITag)
                    intTags.Add(typeString as ITag);
                else if (typeString is DynamicVector)
                {
                    DynamicVector vector = typeString as DynamicVector;

                    // The vector is grown under its named mutex. A mutex that was just created is
                    // already owned because initiallyOwned is true; otherwise WaitOne acquires it
                    // before the size is checked again.
                    if (vector.Size1.ValueInt < 1)
                    {
                        bool createdNew = false;
                        if (vector.mutex == null)
                            vector.mutex = new Mutex(true, vector.AtomicName, out createdNew);
                        if (!createdNew)
                            createdNew = vector.mutex.WaitOne();

                        try
                        {
                            // Checked again under the mutex, so concurrent binders grow it only once.
                            if (vector.Size1.ValueInt < 1)
                                vector.Add(false, true);
                        }
                        finally
                        {
                            vector.mutex.ReleaseMutex();
                        }
                    }

                    ITag tag;

                    tag = vector[0] as ITag;
                    if (tag != null)
                    {
                        intTags.Add(tag);

                        // The engine subscribes to the tag's changes only when the document's
                        // IsTagChanged flag is set.
                        if (doc.IsTagChanged)
                            doc.SubscribeTag(tag, null, this, true, tagEventSubscriptions, tag.Name.ValueString, "TagChanged");
                    }

                }
            }
            else
            {
                // For several registers, offset and scale stay 0 unless the base tag has entries
                // in tagOffsets or tagScales.
                double offset = 0;
                double scale = 0;

                ITag tagBase = typeString as ITag;

                if (tagBase != null)
                {
                    tagOffsets.TryGetValue(tagBase, out offset);
                    tagScales.TryGetValue(tagBase, out scale);
                }

                int numIndex = -1;
                int idReg = -1;
                int numDataIndex = -1;

                // GetTagName fills numIndex, idReg and numDataIndex by ref. Any leading '@' is
                // removed so exactly one is added for the enumerator.
                string strToFind = TagManager.GetTagName(typeString, ref numIndex, ref idReg, ref numDataIndex);

                if (strToFind.StartsWith("@"))
                    strToFind = strToFind.Substring(1);


                GeneralTagEnumerator gte = new GeneralTagEnumerator("@" + strToFind);

                if (gte.MoveNext())
                { // search tag

                    if (gte.Current.ErrorCode.Key == EnumTagStringErrors.OK)
                    { // ok
                        ITypeString find = gte.FindTag(gte.Current);

                        if (find is DynamicVector)
                        {
                            DynamicVector vector = find as DynamicVector;

                            // The DynamicVector is grown so that indices up to numIndex + numReg -
                            // 1 exist. With numIndex 5, numReg 4 and size 6, elements are added
                            // until the size is 9. This branch adds nothing to intTags.
                            if (vector.Size1.ValueInt < numIndex + numReg)
                            {
                                bool createdNew = false;
                                if (vector.mutex == null)
                                    vector.mutex = new Mutex(true, vector.AtomicName, out createdNew);
                                if (!createdNew)
                                    createdNew = vector.mutex.WaitOne();

                                try
                                {
                                    for (int j = vector.Size1.ValueInt; j < numIndex + numReg; j++)
                                        vector.Add(false, true);
                                }
                                finally
                                {
                                    vector.mutex.ReleaseMutex();
                                }
                            }
                        }
                        else if (find is AbstractVector)
                        {

                            AbstractVector vector = find as AbstractVector;

                            List<AbstractTypeString> tags = vector.GetTags();

                            // For an AbstractVector, the first numReg elements are taken, starting
                            // at index 0 and capped by the element count.
                            int end = Math.Min(tags.Count, numReg);

                            for (int idTag = 0; idTag < end; idTag++)
                            {

                                ITag tag = tags[idTag] as ITag;
                                if (tag != null)
                                {
                                    intTags.Add(tag);

                                    // Both offset and scale are copied to each element only when
                                    // offset is non-zero and the element has no entry yet.
                                    if (offset != 0 && !tagOffsets.ContainsKey(tag))
                                        tagOffsets.Add(tag, offset);

                                    if (offset != 0 && !tagScales.ContainsKey(tag))
                                        tagScales.Add(tag, scale);

                                    if (doc.IsTagChanged)
                                        doc.SubscribeTag(tag, null, this, true, tagEventSubscriptions, tag.Name.ValueString, "TagChanged");
                                }
                            }
                        }

                    }
                }
            }

            // If the item resolved no tags, it falls back to the tag it was built from, when that
            // is an ITag.
            if (intTags.Count == 0 && typeString is ITag) // no interrogate tags found
                intTags.Add(typeString as ITag);

            if (!tagsByItem.ContainsKey(dllItem))
                tagsByItem.Add(dllItem, intTags);
        }
    }
}
