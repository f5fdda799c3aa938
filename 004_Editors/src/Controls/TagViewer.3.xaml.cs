/*
 * A WPF window for viewing and editing a tag. Edits go to a clone of the tag and are copied back
 * to the original only on save. Only public properties that carry ShowOnTagViewerAttribute with
 * Show set become grid rows, with Name first and AtomicName second. Each edit is written into the
 * clone, and the rows are re-read so that dependent values show. Saving looks up the real tag by
 * name, copies the changed rows into it, saves the tag manager if one was given, and notifies
 * subscribers through the static UpdateView event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

using Kernel;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.Tag;
using ConfigSuite;
using ConfigSuite.AttributeHelper;
using ConfigSuite.Configuration;
using WPFHelpers;
using WPFHelpers.Controls;
using Editors;
using WPFHelpers.Dialogs;


using TagProperty = Kernel.Tag.TagProperty;

namespace Editors.Controls
{
    public partial class TagViewer : System.Windows.Window
    {
        #region Statics
        /// <summary>
        /// Static, so it is shared by every TagViewer; RaiseUpdateView fires it when any viewer
        /// saves.
        /// </summary>
        public static event UpdateView UpdateViewEvent;
        /// <summary>
        /// Removes any subscription with the same target and method before adding, so registering a
        /// handler twice leaves it subscribed once.
        /// </summary>
        public static void RegisterUpdateView(UpdateView handler)
        {
            if (UpdateViewEvent == null || UpdateViewEvent.GetInvocationList().Length == 0)
                UpdateViewEvent += handler;
            else
            {
                UnregisterUpdateView(handler);
                UpdateViewEvent += handler;
            }
        }
        public static void UnregisterUpdateView(UpdateView handler)
        {
            if (UpdateViewEvent == null)
                return;
            // GetInvocationList returns a snapshot array, so removing delegates inside the loop
            // does not disturb the iteration; matching on Target and Method also catches handlers
            // wrapped in separate delegate instances.
            foreach (UpdateView d in UpdateViewEvent.GetInvocationList())
            {
                if (d.Target == handler.Target && d.Method == handler.Method)
                    UpdateViewEvent -= d;
            }
        }
        #endregion

        /// <summary>
        /// Captured at construction so Save4Test can still locate the real tag if its Name becomes
        /// null.
        /// </summary>
        private string OriginalTagName = "";
        /// <summary>
        /// Working copy bound to the grid; ShowTarget is the real tag that receives changes on
        /// save.
        /// </summary>
        private ITag MyTag;
        private ITag ShowTarget;
        private List<String> ShowOnTagViewerProperties = new List<String>();
        /// <summary>
        /// Rows shown in the grid and the DataContext of the window; RefreshAll and Save4Test walk
        /// this same list.
        /// </summary>
        private List<TagViewerItem> ItemSource = new List<TagViewerItem>();
        private TagManager m_oTagManager;
        private ObservableCollection<string> m_oValidServerTypes = new ObservableCollection<string>();

        /// <summary>
        /// Opens a new TagViewer meant to be a New Window
        /// </summary>
        /// <param name="oTag">Tag being edited/viewed</param>
        public TagViewer(ITag oTag)
        {
            InitializeComponent();
            try
            {
                ShowOnTagViewerProperties = new List<String>();
                // add custom properties not in kernel to allow selection from TagViewer if in config
                foreach (System.Reflection.PropertyInfo p in oTag.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
                {
                    // The final true also finds the attribute when it is inherited from a base
                    // declaration.
                    ShowOnTagViewerAttribute attr = AttibuteHelpers.GetCustomAttribute<ShowOnTagViewerAttribute>(oTag.GetType(), p, true);

                    // has attribute ShowOnTagViewerAttribute
                    if (attr != null)
                    {
                        // add to valid values so that we can check later on save
                        if (attr.Show)
                        {
                            ShowOnTagViewerProperties.Add(p.Name);
                        }
                    }
                }
                // ShowTarget and the name must be set before the clone, and InitializeTagViewer
                // depends on both MyTag and ShowOnTagViewerProperties being filled first.
                ShowTarget = oTag;
                OriginalTagName = ShowTarget.Name.ValueString;
                // Cloning keeps grid edits off the live tag until save. A tag that does not
                // implement ICloneable throws an InvalidCastException here, which the catch below
                // rethrows.
                MyTag = (ITag)((ICloneable)ShowTarget).Clone();

                InitializeTagViewer();
                this.DataContext = ItemSource;

                // Starts the server type list from every server CommURI knows; the
                // ValidServerTypes getter then narrows it for this tag.
                string [] oValidServerTypes = CommURI.Servers;
                for (int i = 0; i < oValidServerTypes.Length; i++)
                {
                    string oServerType = oValidServerTypes[i];
                    m_oValidServerTypes.Add(oServerType);
                }
            }
            catch (Exception)
            {
                // The rethrow keeps the original stack, and on failure the window image is never
                // set.
                throw;
            }
            WPFHelpers.ConfigurationHelper.SetWindowImage(this, "Suite");
        }

        public void OpenTagViewer(TagManager tm)
        {
            if (tm != null)
            {
                m_oTagManager = tm;

                // Asks the owning container whether the tag file for this manager is open in
                // another editor.
                IView oTagEditorViewUp = (this.Owner as IViewContainer).IsViewOpened(Paths.AppendTagsPath(tm.Name + ".tg"));
                if (oTagEditorViewUp != null)
                {
                    // If that editor holds unsaved changes, the user is told which tag file it is
                    // and the viewer is never shown.
                    if (oTagEditorViewUp.Document.IsDirty)
                    {
                        CustomMessageBox.Show(string.Format(ConfigSuite.Internationalization.StringTable.TagsGrid_TagsModifiedError, tm.Name));
                        return;
                    }
                }

                // Shows this window as a dialog through the helper's notification window.
                WPFHelpers.MockHelper.Mock.notification.genericWindow = this;
                WPFHelpers.MockHelper.Mock.notification.GenericShowDialog();
            }
        }

        public void InitializeTagViewer()
        {
            try
            {
                // Failures anywhere in the setup are swallowed and leave ItemSource with whatever
                // rows were added so far.
                ObjectReflector myTagReflector = new ObjectReflector(MyTag);
                List<string> oPropertyNames = myTagReflector.GetPropertyNames();
                // will keep the order so that Name is first

                oPropertyNames.RemoveAt(oPropertyNames.IndexOf("AtomicName"));
                // Each name is removed and then reinserted at the front, so inserting Name after
                // AtomicName gives Name first and AtomicName second. If either name is missing,
                // IndexOf returns -1, RemoveAt throws, and the outer catch leaves the grid empty.
                oPropertyNames.Insert(0, "AtomicName");

                oPropertyNames.RemoveAt(oPropertyNames.IndexOf("Name"));
                oPropertyNames.Insert(0, "Name");

                foreach (string oPropertyName in oPropertyNames)
                {
                    TagViewerItem oItem = new TagViewerItem(oPropertyName);
                    try
                    {
                        // If reading a value throws, the row keeps no value but is still added
                        // when its property is listed.
                        oItem.Value = myTagReflector.GetPropertyValue<object>(oPropertyName);
                        // The numeric-tag check applies only to InitialValue; MinEng, MaxEng,
                        // MinValue and MaxValue get the range validator for any tag type.
                        if ((MyTag is ITagNumeric && oPropertyName.Equals("InitialValue")) || oPropertyName.Equals("MinEng") || oPropertyName.Equals("MaxEng") || oPropertyName.Equals("MinValue") || oPropertyName.Equals("MaxValue"))
                        {
                            oItem.AcceptValueEvent += new AcceptValueHandler(EnsureValidMinMax);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Every property is read, but only attributed ones become rows.
                    if (!ShowOnTagViewerProperties.Contains(oPropertyName))
                    {
                        continue;
                    }
                    ItemSource.Add(oItem);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each read reshapes the shared list for the tag's current type. Kernel is offered only to
        /// numeric tags, and PiClient is removed when PI is not installed.
        /// </summary>
        public ObservableCollection<String> ValidServerTypes
        {
            get
            {
                // A temporary copy of the tag's server, group and item, used only to compare the
                // current server and disposed before returning.
                ICommURI oCommURI = new CommURI("");
                oCommURI.Server = MyTag.CommUri.Server;
                oCommURI.Group = MyTag.CommUri.Group;
                oCommURI.Item = MyTag.CommUri.Item;
                if (MyTag is ITagNumeric)
                {
                    // The list is checked for Kernel directly. Numeric tags need it, others must
                    // not have it.
                    if (!m_oValidServerTypes.Contains(ServerType.Kernel.ToString()))
                    {
                        m_oValidServerTypes.Add(ServerType.Kernel.ToString());
                    }
                }
                else
                {
                    if (m_oValidServerTypes.Contains(ServerType.Kernel.ToString()))
                    {
                        m_oValidServerTypes.RemoveAt(m_oValidServerTypes.IndexOf(ServerType.Kernel.ToString()));
                        // A non-numeric tag still pointing at the Kernel server has its Comm reset
                        // to an empty URI on the clone.
                        if (oCommURI.Server == ServerType.Kernel.ToString())
                        {
                            // if the tag was of type kernel and is no longer numeric, change the comm to empty
                            // or an error will rise
                            ICommURI oCommURITemp = new CommURI("");
                            MyTag.Comm.Value = oCommURITemp.Uri;
                            ((IDisposable)oCommURITemp).Dispose();
                            oCommURITemp = null;
                        }
                    }
                }

                // client isn't a choice if piclient is not installed, event tough kernel has a driver for it
                if (m_oValidServerTypes.Contains(ServerType.PiClient.ToString()) && !ConfigHelper.HasPIInstalled)
                {
                    m_oValidServerTypes.RemoveAt(m_oValidServerTypes.IndexOf(ServerType.PiClient.ToString()));
                }

                ((IDisposable)oCommURI).Dispose();
                oCommURI = null;

                return m_oValidServerTypes;
            }
            // Replacing the collection discards the servers copied in the constructor; the next
            // get still applies the Kernel and PiClient rules to the new list.
            set { m_oValidServerTypes = value; }
        }

        /// <summary>
        /// Retreives all groups by editor and adapter;
        /// </summary>
        public Dictionary<String, List<String>> Groups
        {
            get
            {
                // Rebuilt on every read, keyed by each supported editor's ComboName;
                // Dictionary.Add throws if two editors share a ComboName.
                Dictionary<String, List<String>> oAllGroups = new Dictionary<String, List<String>>();
                foreach (IEditor oAdapter in AbstractEditor.SupportedServers)
                {
                    oAllGroups.Add(oAdapter.ComboName, oAdapter.Groups.ToList());
                }
                return oAllGroups;
            }
            // Assignments are ignored, so the groups always come from the supported servers.
            set
            {
               // DO NOTHING
            }
        }

        public Visibility TagSettingsVisibility
        {
            get
            {
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Occurs when the items are updated
        /// </summary>
        private void RaiseUpdateView(IEnumerable items)
        {
            // Subscribers receive the real tag, not the clone, together with the items that
            // changed.
            if (UpdateViewEvent != null)
                UpdateViewEvent(ShowTarget, items);
        }

        /// <summary>
        /// Delegate del metodo del control para que sea controlado por el host
        /// </summary>
        private Boolean EnsureValidMinMax(TagViewerItem itemChanged, object newValue)
        {
            Boolean bValidValue = true;
            TagProperty oProperty = (TagProperty)itemChanged.Value;
            ITagNumeric oNumericTag = (ITagNumeric)MyTag;
            ScriptVar oNewValue = (ScriptVar)newValue;
            ScriptVar oMinimum;
            ScriptVar oMaximum;

            // The object casts force reference comparison, which works because the row value was
            // read from this same clone.
            if ((object)oProperty == (object)MyTag.InitialValue)
            {
                // initial value must stay between minimum and maximum
                oMaximum = (ScriptVar)oNumericTag.MaxValue.ValueReal;
                oMinimum = (ScriptVar)oNumericTag.MinValue.ValueReal;
            }
            else if ((object)oProperty == (object)oNumericTag.MaxValue)
            {
                oMaximum = oNumericTag.MAX_VALUE;
                oMinimum = (ScriptVar)oNumericTag.MinValue.ValueReal;
            }
            else
            {
                oMinimum = oNumericTag.MIN_VALUE;
                oMaximum = (ScriptVar)oNumericTag.MaxValue.ValueReal;
            }

            // Bounds are inclusive, so a value equal to the minimum or maximum is accepted.
            if (oNewValue > oMaximum || oNewValue < oMinimum)
            {
                bValidValue = false;
                itemChanged.ErrorMessage = string.Format(ConfigSuite.Internationalization.StringTable.ValidationRules_ValidInterval, itemChanged.Property, oMinimum, oMaximum);
            }

            return bValidValue;
        }
        #region Delegates Events
        private void TagViewewItem_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // Walks up from the edited element to its grid cell; edits outside a cell are ignored.
            DataGridCell oCell = WPFHelper.GetVisualParent<DataGridCell>(sender as Visual);
            if (oCell != null)
            {
                TagViewerItem oItem = oCell.DataContext as TagViewerItem;
                if (oItem.Value is TagProperty)
                {
                    // The binding has already written into the TagProperty, so its current script
                    // is what gets validated.
                    oItem.ValidateValue(((TagProperty)oItem.Value).ValueScript);
                }
                if (oItem.AcceptValue)
                {// refresh the value
                    // Only accepted values reach the clone, and HasChanged marks the row for
                    // copying on save.
                    ChangePropertyValue(oItem, MyTag);
                    oItem.HasChanged = true;
                }

                // Re-reading every row shows properties that the edit may have changed on the
                // clone.
                RefreshAll();

            }
        }
        #endregion
        private void RefreshAll()
        {
            try
            {
                ObjectReflector myTagReflector = new ObjectReflector(MyTag);
                myTagReflector.GetPropertyNames();
                foreach (TagViewerItem oItem in ItemSource)
                {
                    try
                    {
                        oItem.Value = myTagReflector.GetPropertyValue<object>(oItem.Property);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Setting the DataContext to null first forces WPF to rebind, because reassigning
                // the same list instance would not refresh the grid.
                this.DataContext = null;
                this.DataContext = ItemSource;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies a row's value into the property of the same name on the given tag. Property,
        /// alarm and CommURI values are written into the tag's existing objects field by field
        /// rather than replacing them. Any other type goes through the reflector's generic setter.
        /// </summary>
        public static void ChangePropertyValue(TagViewerItem oItem, ITag oTag)
        {
            ObjectReflector myTagReflector = new ObjectReflector(oTag);
            if (oItem.Value is TagProperty)
            {
                myTagReflector.GetPropertyValue<TagProperty>(oItem.Property).ValueScript = ((TagProperty)oItem.Value).ValueScript;
            }
            else
                if (oItem.Value is AbstractAlarm)
                {
                    // Message and priority are common to every alarm, and the branches below copy
                    // only the fields specific to each alarm subtype.
                    myTagReflector.GetPropertyValue<AbstractAlarm>(oItem.Property).Message.ValueString = ((AbstractAlarm)oItem.Value).Message.ValueString;
                    myTagReflector.GetPropertyValue<AbstractAlarm>(oItem.Property).Priority.ValueInt = ((AbstractAlarm)oItem.Value).Priority.ValueInt;
                    if (oItem.Value is LimitAlarm)
                    {
                        myTagReflector.GetPropertyValue<LimitAlarm>(oItem.Property).Limit.ValueScript = ((LimitAlarm)oItem.Value).Limit.ValueScript;
                    }
                    else
                        if (oItem.Value is FreezeAlarm)
                        {
                            myTagReflector.GetPropertyValue<FreezeAlarm>(oItem.Property).DeadBand.ValueScript = ((FreezeAlarm)oItem.Value).DeadBand.ValueScript;
                            myTagReflector.GetPropertyValue<FreezeAlarm>(oItem.Property).Time.ValueScript = ((FreezeAlarm)oItem.Value).Time.ValueScript;
                        }
                        else
                            if (oItem.Value is DeviationAlarm)
                            {
                                myTagReflector.GetPropertyValue<DeviationAlarm>(oItem.Property).Variance.ValueScript = ((DeviationAlarm)oItem.Value).Variance.ValueScript;
                                myTagReflector.GetPropertyValue<DeviationAlarm>(oItem.Property).TimeToLevelUp.ValueScript = ((DeviationAlarm)oItem.Value).TimeToLevelUp.ValueScript;
                            }
                            else
                                if (oItem.Value is WatchDogAlarm)
                                {
                                    myTagReflector.GetPropertyValue<WatchDogAlarm>(oItem.Property).Time.ValueScript = ((WatchDogAlarm)oItem.Value).Time.ValueScript;
                                }
                }
                else
                    if (oItem.Value is CommURI)
                    {
                        myTagReflector.GetPropertyValue<CommURI>(oItem.Property).Uri = ((CommURI)oItem.Value).Uri;
                    }
                    else
                    {
                        // The generic SetPropertyValue is closed over the runtime type of the
                        // value, because that type is not known at compile time.
                        System.Reflection.MethodInfo oMethodInfo = myTagReflector.GetType().GetMethod("SetPropertyValue").MakeGenericMethod(oItem.Value.GetType());

                        oMethodInfo.Invoke(myTagReflector, new object[] { oItem.Property, oItem.Value });
                    }
        }

        private void Save4Test_Click(object sender, RoutedEventArgs e)
        {
            // Any row whose value was rejected blocks the save, and only the first error message
            // is shown.
            IEnumerable<TagViewerItem> oInvalid = from errorItem in ItemSource.Cast<TagViewerItem>()
                                                  where !errorItem.AcceptValue
                                                  select errorItem;

            if (oInvalid.Count() > 0)
            {
                CustomMessageBox.Show(this, oInvalid.First().ErrorMessage);
                return;
            }

            // A deferred query, evaluated again when the changes are applied and when the event is
            // raised.
            IEnumerable<TagViewerItem> oChangedItems = from oItem in ItemSource.Cast<TagViewerItem>()
                                                       where oItem.HasChanged
                                                       select oItem;

            // If the tag lost its name, it is looked up again by the name it had when the viewer
            // opened, without '@'.
            if (ShowTarget.Name == null)
            {
                GeneralTagEnumerator oGeneralEnumerator = new GeneralTagEnumerator(OriginalTagName.Replace("@", ""), null);
                if (((TagEnumerator)oGeneralEnumerator).MoveNext())
                {
                    KeyValuePair<EnumTagStringErrors, string> oGeneralError = ((TagEnumerator)oGeneralEnumerator).Current.ErrorCode;
                    // found a tag with the original name
                    if (oGeneralError.Key == EnumTagStringErrors.FOUND)
                        ShowTarget = oGeneralEnumerator.FindTag(((TagEnumerator)oGeneralEnumerator).Current) as ITag;
                }
                ((TagEnumerator)oGeneralEnumerator).Dispose();
            }

            // Without a target, the window stays open.
            if (ShowTarget == null)
                return;

            String oName = ShowTarget.Name != null ? ShowTarget.Name.ValueString : OriginalTagName;
            // Stripping every '@' and adding one in front normalizes the name, so both "Tank1" and
            // "@Tank1" search for "@Tank1".
            TagEnumerator oTagEnumerator = new TagEnumerator("@" + oName.Replace("@", ""), null);
            if (oTagEnumerator.MoveNext())
            {
                KeyValuePair<EnumTagStringErrors, string> oCurrentError = oTagEnumerator.Current.ErrorCode;
                // found a tag with the same name
                if (oCurrentError.Key == EnumTagStringErrors.FOUND)
                {
                    ObjectReflector myReflector = new ObjectReflector(ShowTarget);

                    foreach (TagViewerItem oItem in oChangedItems)
                    {
                        ChangePropertyValue(oItem, ShowTarget);
                    }
                    if (m_oTagManager != null)
                        m_oTagManager.Save();
                    RaiseUpdateView(oChangedItems);
                }
            }
            oTagEnumerator.Dispose();

            // The window closes whether or not the tag was found, and the clone's edits are
            // dropped with it.
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without copying anything, so the edits made to the clone are discarded.
            this.Close();
        }
    }
}
