/*
 * Rebuilds the driver grid from the project's tag data. Names already shown are remembered, the
 * item collection is emptied with its change handler detached, and a fresh pending list is filled
 * from plain tags, dynamic tags, user-defined members and assigned tag managers whose
 * communication group is this document and whose server is the driver type. Only OPC UA client
 * documents produce items, and each item gets the view's property-changing and property-changed
 * handlers. The pending list is then passed to FillDisplayedItems, or AddDriverItem is called when
 * nothing matched. Any earlier name that is no longer present is logged as removed.
 */
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Controls;
using Path = Kernel.Helpers.Paths;

namespace DriverEditor
{

    /// <summary>
    /// Logica di interazione per DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {

        // ************************************************************************************************
        /// <summary>
        /// Initializes the Grid
        /// </summary>
        // ************************************************************************************************
        public void InitializeGrid(string docName)
        {
            // Driver-device documents keep their grid as it is; nothing is rebuilt or logged.
            if (m_oDocument != null && m_oDocument.IsDriverDevice)
                return;

            try
            {
                // Holds the names of the rows shown before the rebuild, with '@' removed and
                // trimmed, so '@Motor1 ' becomes 'Motor1'. They are checked against the new rows
                // at the end to report tags that disappeared.
                var groups = new List<string>();
                foreach (IDriverItem item in Items)
                {
                    if (!string.IsNullOrEmpty(item.Tag))
                        groups.Add(item.Tag.Replace("@", "").Trim());
                }

                // The handler is detached before Clear and the refill so these changes do not
                // reach OnItemsCollectionChanged; it is attached again once the pending items are
                // built.
                Items.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnItemsCollectionChanged));
                Items.Clear();

                // pendingItems2 is reused across calls, so it is emptied rather than replaced when
                // it already exists.
                if (pendingItems2 == null)
                    pendingItems2 = new List<IDriverItem>();
                else
                    pendingItems2.Clear();

                // All four sources are read up front. Any of them may be null, and each null
                // source is skipped on its own.
                IList<ITag> tags = TagManager.RetrieveAllTagsBeforeSerializing();
                IList<DynamicVector> dyna = TagManager.RetrieveAllDynamicsTagsBeforeSerializing();
                IList<DynamicVector> dinamics = TagManager.RetrieveAllDynamicsMembersBeforeSerializing();
                IList<TagManager> tagManagers = TagManager.RetrieveAllTagManagersBeforeSerializing();

                if (tags != null)
                {
                    //Tags Variables
                    foreach (var tag in tags)
                    {
                        // Keeps only the text after the last '/', so 'Area/Line/Motor1' gives
                        // 'Motor1'. With no '/', LastIndexOf returns -1, the count is 0 and
                        // nothing is removed.
                        string name = tag.Name.ValueString.Remove(0, tag.Name.ValueString.LastIndexOf('/') + 1);

                        // The group is matched ignoring case, either as it is or with '/' turned
                        // into '\', so a group written with forward slashes still matches the
                        // document's full name.
                        if (Document.FullNameDocument.ToUpper() == tag.CommUri.Group.ToUpper() || Document.FullNameDocument.ToUpper() == tag.CommUri.Group.ToUpper().Replace("/", "\\"))
                        {
                            // Only entries whose server string equals the name of
                            // ServerType.Driver belong to this grid.
                            if (ServerType.Driver.ToString() == tag.CommUri.Server)
                            {
                                IDriverItem item = null;

                                // The item stays null for any other driver type, so such tags are
                                // skipped without notice.
                                if (m_oDocument.Type == DriverTypes.OPCUAClient)
                                {
                                    if (m_oDocument.NeedRecompileDll)
                                    {
                                        // The first two tab-separated fields are kept and the
                                        // third is rebuilt by UpdateOldCommunication. Fewer than
                                        // two fields throws, and the catch then ends the
                                        // whole rebuild.
                                        string[] tt = tag.Comm.ValueString.Split('\t');
                                        string s = m_oDocument.UpdateOldCommunication(tag);
                                        item = new TagsGridDriverItem(tt[0] + "\t" + tt[1] + "\t" + s, name);
                                    }
                                    else
                                    {
                                        // Without recompilation, the stored communication string
                                        // is used unchanged.
                                        item = new TagsGridDriverItem(tag.Comm.ValueString, name);
                                    }

                                    ((TagsGridDriverItem)item).DisabledValues = disabledColumnValues;
                                }

                                if (item != null)
                                {
                                    // Each new item gets both handlers before it is displayed, so
                                    // its edits are routed to m_oDriverItemOnPropertyChanging and
                                    // m_oProperty_OnPropertyChanged.
                                    pendingItems2.Add(item);
                                    item.RegisterOnPropertyChanged(new PropertyChangedEventHandler(m_oProperty_OnPropertyChanged));
                                    item.RegisterOnPropertyChanging(new PropertyChangingEventHandler(m_oDriverItemOnPropertyChanging));
                                }
                            }
                        }
                    }
                }

                if (dyna != null)
                {
                    foreach (DynamicVector dyn in dyna)
                    {
                        // Unlike plain tags, dynamic tags are matched only on the exact group
                        // text, ignoring case, with no slash conversion.
                        if (Document.FullNameDocument.ToUpper() == dyn.CommUri.Group.ToUpper())
                        {
                            if (ServerType.Driver.ToString() == dyn.CommUri.Server)
                            {
                                IDriverItem item = null;

                                // The row is built from the vector's Comm value and labelled with
                                // its AtomicName.
                                if (m_oDocument.Type == DriverTypes.OPCUAClient)
                                    item = new TagsGridDriverItem(dyn.Comm, ((AbstractTypeString)dyn).AtomicName);

                                if (item != null)
                                {
                                    pendingItems2.Add(item);
                                    item.RegisterOnPropertyChanged(new PropertyChangedEventHandler(m_oProperty_OnPropertyChanged));
                                    item.RegisterOnPropertyChanging(new PropertyChangingEventHandler(m_oDriverItemOnPropertyChanging));
                                }
                            }
                        }
                    }
                }

                //Userdefined Tags Variables
                if (dinamics != null)
                {
                    foreach (DynamicVector dv in dinamics)
                    {
                        if (Document.FullNameDocument.ToUpper() == dv.CommUri.Group.ToUpper())
                        {
                            if (ServerType.Driver.ToString() == dv.CommUri.Server)
                            {
                                // User-defined members are labelled with the full vector name from
                                // TagManager.GetVectorFullName rather than an atomic name.
                                string fullName = TagManager.GetVectorFullName((AbstractTypeString)dv);
                                IDriverItem item = null;

                                if (m_oDocument.Type == DriverTypes.OPCUAClient)
                                    item = new TagsGridDriverItem(dv.Comm, fullName);

                                if (item != null)
                                {
                                    pendingItems2.Add(item);
                                    item.RegisterOnPropertyChanged(new PropertyChangedEventHandler(m_oProperty_OnPropertyChanged));
                                    item.RegisterOnPropertyChanging(new PropertyChangingEventHandler(m_oDriverItemOnPropertyChanging));
                                }
                            }
                        }
                    }
                }

                // Assigned Tags
                if (tagManagers != null)
                {
                    foreach (TagManager tm in tagManagers)
                    {
                        if (Document.FullNameDocument.ToUpper() == tm.CommUri.Group.ToUpper())
                        {
                            if (ServerType.Driver.ToString() == tm.CommUri.Server)
                            {
                                IDriverItem item = null;

                                // Assigned tag managers use the partial path of their name as the
                                // row label.
                                if (m_oDocument.Type == DriverTypes.OPCUAClient)
                                    item = new TagsGridDriverItem(tm.Comm.ValueString, Path.GetParcialPath(tm.Name));

                                if (item != null)
                                {
                                    pendingItems2.Add(item);
                                    item.RegisterOnPropertyChanged(new PropertyChangedEventHandler(m_oProperty_OnPropertyChanged));
                                    item.RegisterOnPropertyChanging(new PropertyChangingEventHandler(m_oDriverItemOnPropertyChanging));
                                }
                            }
                        }
                    }
                }

                // Cached combo box entries are dropped so they can be rebuilt for the new set of
                // rows.
                if (comboBoxItems != null && comboBoxItems.Count > 0)
                    comboBoxItems.Clear();

                // This loop runs over Items as it stands after Clear, before the pending items are
                // displayed.
                foreach (IDriverItem item in Items)
                {
                    TrackItemSelection(item);
                }

                // The handler is reattached before the grid is filled, so any change made to Items
                // from here on is reported to OnItemsCollectionChanged.
                Items.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnItemsCollectionChanged));

                // When no source matched, AddDriverItem(true) is called in place of
                // FillDisplayedItems.
                if (pendingItems2.Count > 0)
                    FillDisplayedItems();
                else
                    AddDriverItem(true);

                // Each earlier name is compared, ignoring case and after the same '@' removal and
                // trim, against every row now in Items. For example, 'Motor1' matches a row tagged
                // '@MOTOR1'.
                foreach (string varName in groups)
                {
                    bool address_found = false;
                    foreach (IDriverItem driverItem in Items)
                    {
                        if (varName.ToUpper() == driverItem.Tag.Replace("@", "").Trim().ToUpper())
                        {
                            address_found = true;
                        }
                    }

                    //if the tag have been deleted manually by the user
                    if (!address_found)
                    {
                        // A missing name is logged at Information severity with '@' put back in
                        // front, together with the document name; the rebuild itself is not
                        // undone.
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Information, new MessageData(string.Format(ConfigSuite.Internationalization.StringTable.DriverView_TagHasBeenRemoved, "@" + varName, Document.Name), Document.Name));
                    }
                }
            }
            catch
            {
                // The handler may not have been attached again before the throw; it is detached
                // first so it is never attached twice.
                Items.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnItemsCollectionChanged));
                // The exception itself is swallowed here, so the caller never sees the failure.
                Items.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnItemsCollectionChanged));
            }
        }
    }
}
