/*
 * Pushes tag values from driver documents out to externally loaded driver libraries and starts
 * write work on background threads. Write(doc) looks up the document's extern driver by its driver
 * key and passes all of its driver items to WriteDriver, while the three-argument Write passes a
 * single item. WriteDriver records each item's last-save time in LastSavedByOwner and runs a
 * DriverWorker on a new thread. WriteToExtern adjusts each item's tag values by the offsets in
 * AddValues and the factors in DivValues, stores them in the item's Values property, and invokes
 * the library method by reflection. CollectCommTags gathers the tags and tag managers tied to an
 * item, keeping only those with client subscriptions when the document is read-only on screen.
 */
namespace DriverEngine
{
    public partial class DriverEngine : Kernel.Engine.AbstractEngine
    {
        /// <summary>
        /// Calls method on the library's runtime instance with two arguments: the configuration
        /// stored under the document name, and a list of driver items. The list type comes from the
        /// method's second parameter, so it must have a parameterless constructor and implement
        /// IList.
        /// </summary>
        void WriteToExtern(DriverEditor.DriverDocument document, DriverExternDll externDll, System.Reflection.MethodInfo method)
        {
            if ((object)document == null || externDll == null || method == null)
            {
                return;
            }
            try
            {
                object driverItems = System.Activator.CreateInstance(method.GetParameters()[1].ParameterType);
                // The Values property is looked up on the first item and cached on externDll, so
                // later items, across calls, are expected to share that item type.
                System.Reflection.PropertyInfo valuesProperty = externDll.ValuesProperty;
                foreach (object driverItem in externDll.DriverItemsDic[document])
                {
                    if (valuesProperty == null)
                    {
                        valuesProperty = driverItem.GetType().GetProperty("Values");
                        externDll.ValuesProperty = valuesProperty;
                    }
                    if (valuesProperty == null)
                    {
                        // An item without a Values property is skipped entirely and never reaches
                        // the library.
                        continue;
                    }
                    System.Collections.Generic.List<object> values = new System.Collections.Generic.List<object>();
                    if (tagsByItem.ContainsKey(driverItem))
                    {
                        foreach (Kernel.Tag.ITag tag in tagsByItem[driverItem])
                        {
                            object value = tag.Value.Value;
                            double offset;
                            double number;
                            // The offset is subtracted first, then the factor is applied. Example:
                            // value 25, offset 5 and factor -4 give 25-5=20, then 20/4=5; with
                            // factor 0.5 the result is 20*0.5=10.
                            if (AddValues.TryGetValue(tag, out offset) && double.TryParse(value.ToString(), out number))
                            {
                                value = number - offset;
                            }
                            double factor;
                            // A zero factor is ignored. A positive factor multiplies, and a
                            // negative one divides by its magnitude.
                            if (DivValues.TryGetValue(tag, out factor) && double.TryParse(value.ToString(), out number) && factor != 0)
                            {
                                if (factor > 0)
                                {
                                    value = number * factor;
                                }
                                else
                                {
                                    value = number / System.Math.Abs(factor);
                                }
                                double rounded;
                                // Analog tags are rounded to a whole number only when a factor was
                                // applied; an offset alone keeps fractions, e.g. 10.7-0.2 stays
                                // 10.5.
                                if (tag.Type == Kernel.Tag.EnumTagType.Analog && double.TryParse(value.ToString(), out rounded))
                                {
                                    value = System.Math.Round(rounded, 0);
                                }
                            }
                            values.Add(value);
                            if (IsSupportedGroup(tag.CommUri.Group))
                            {
                                string tagName = tag.AtomicName;
                                // For a name like "Area/Pump1/Speed", the logged name is the
                                // second segment, "Pump1".
                                if (tag.Name.ValueString.Contains("/"))
                                {
                                    tagName = tag.Name.ValueString.Split('/')[1];
                                }
                                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.ExperionCommDriver, string.Format(ConfigSuite.Internationalization.StringTable.DriverExternDll_ReadWrite, ((Editors.AbstractDocument)document).Name, tagName, tag.Value.Value));
                            }
                        }
                        valuesProperty.SetValue(driverItem, values, null);
                    }
                    ((System.Collections.IList)driverItems).Add(driverItem);
                }
                // Nothing is sent when no item had a Values property.
                if (((System.Collections.IList)driverItems).Count <= 0)
                {
                    return;
                }
                // Without a configuration instance registered under the document name, the call is
                // dropped silently.
                if (!externDll.ConfigurationInstance.ContainsKey(((Editors.AbstractDocument)document).Name))
                {
                    return;
                }
                object[] arguments = new object[] {
                externDll.ConfigurationInstance[((Editors.AbstractDocument)document).Name], driverItems};
                method.Invoke(externDll.RuntimeInstance, arguments);
            }
            catch (System.Exception ex)
            {
                // Any failure, including one thrown inside the library method, is only logged, so
                // callers never see an exception.
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.ExperionCommDriver, ex.ToString());
            }
        }
        /// <summary>
        /// The result mixes plain tags and whole tag managers, both as ITagComm. Either source may
        /// be missing: a null map, a null item or an item absent from a map just adds nothing.
        /// </summary>
        private System.Collections.Generic.List<Kernel.Tag.ITagComm> CollectCommTags(object item, DriverEditor.DriverDocument document)
        {
            System.Collections.Generic.List<Kernel.Tag.ITagComm> tags = new System.Collections.Generic.List<Kernel.Tag.ITagComm>();
            System.Collections.Generic.List<Kernel.Tag.ITag> itemTags;
            if (tagsByItem != null && item != null && tagsByItem.TryGetValue(item, out itemTags))
            {
                // When the document is read-only on screen, only tags that some client subscribed
                // to are returned; otherwise every tag of the item is returned.
                if (document.ReadOnlyOnScreen)
                {
                    foreach (Kernel.Tag.ITag tag in itemTags)
                    {
                        if (tag.Value.HasEventsSubscribedByClients())
                        {
                            tags.Add(tag);
                        }
                    }
                }
                else
                {
                    tags.AddRange(itemTags);
                }
            }
            if (ItemTagManagers != null && item != null)
            {
                System.Collections.Generic.List<Kernel.Tag.TagManager> managers;
                if (ItemTagManagers.TryGetValue(item, out managers))
                {
                    if (document.ReadOnlyOnScreen)
                    {
                        // In read-only mode at most one manager is added: the first whose flat
                        // tags include one with client subscriptions. Setting found stops the
                        // outer loop after that manager.
                        bool found = false;
                        foreach (Kernel.Tag.TagManager manager in managers)
                        {
                            if (found)
                            {
                                break;
                            }
                            foreach (Kernel.Tag.ITag flatTag in manager.FlatTags)
                            {
                                if (flatTag != null)
                                {
                                    Kernel.Tag.ITag current = flatTag;
                                    if (current.Value.HasEventsSubscribedByClients())
                                    {
                                        tags.Add(manager);
                                        found = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // All managers are added here, without checking subscriptions.
                        tags.AddRange(managers);
                    }
                }
            }
            return tags;
        }
        public void Write(DriverEditor.DriverDocument doc)
        {
            if ((object)doc == null)
            {
                return;
            }
            // Each guard returns without logging, so a write on a stopped engine or for an unknown
            // driver key does nothing.
            if (!base.IsRunning)
            {
                return;
            }
            DriverExternDll externDll;
            string key = doc.GetDriverKey();
            if (!ExternDlls.ContainsKey(key))
            {
                return;
            }
            externDll = ExternDlls[key];
            if (externDll.RuntimeInstance == null)
            {
                return;
            }
            if (externDll.DriverItemsDic == null)
            {
                return;
            }
            if (!externDll.DriverItemsDic.ContainsKey(doc))
            {
                return;
            }
            // Passes every item registered for the document, with no single tag name.
            WriteDriver(doc, externDll.DriverItemsDic[doc], null);
        }
        public void Write(DriverEditor.DriverDocument doc, object driverItem, string singleTagName)
        {
            // The item is wrapped in a one-element list. Unlike Write(doc), this overload runs
            // none of the engine-state or extern-library checks; only the readability check in
            // WriteDriver applies.
            System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>() { driverItem };
            WriteDriver(doc, items, singleTagName);
        }
        public void WriteDriver(DriverEditor.DriverDocument doc, System.Collections.Generic.List<object> items, string singleTagName)
        {
            DriverWorker worker;
            worker = new DriverWorker();
            worker.Engine = this;
            worker.Document = doc;
            worker.Values = items;
            worker.Mode = singleTagName;
            // The worker is built before this check, but for an unreadable document nothing is
            // stamped and no thread starts.
            if (!IsDocumentReadable(worker.Document))
            {
                return;
            }
            // The lock serializes timestamp updates from concurrent calls. Removing and re-adding
            // replaces an existing entry with the current local time, so each item keeps one entry
            // holding its latest write request.
            lock (LastSavedByOwner)
            {
                foreach (object item in worker.Values)
                {
                    if (!LastSavedByOwner.ContainsKey(item))
                    {
                        LastSavedByOwner.Add(item, System.DateTime.Now);
                    }
                    else
                    {
                        LastSavedByOwner.Remove(item);
                        LastSavedByOwner.Add(item, System.DateTime.Now);
                    }
                }
            }
            // Every call starts its own thread and calls are not queued, so several workers for
            // the same document can run at once.
            System.Threading.Thread thread = new System.Threading.Thread(worker.RunWriteLoop);
            thread.Name = EngineName;
            // The STA apartment state is set only on Windows, because SetApartmentState is not
            // supported on other platforms.
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
            }
            // A background thread does not keep the process alive, so an unfinished write is
            // abandoned on shutdown.
            thread.IsBackground = true;
            thread.Start();
            return;
        }
    }
}
