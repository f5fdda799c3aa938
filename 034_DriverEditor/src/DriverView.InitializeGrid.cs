/*
 * Rebuilds the driver grid of a DriverView from the tags that TagManager holds for the current
 * document. It first records which tags the grid shows now and detaches the collection handler. It
 * then turns matching static tags, dynamic tags and dynamic members into TagsGridDriverItem
 * entries in driverItemList. Finally it reattaches the handler, fills the grid, and logs a warning
 * for each earlier tag that no longer appears.
 */
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        #region Public Methods
        public void InitializeGrid(string docName)
        {
            try
            {
                // Earlier tag names are saved without "@" and surrounding spaces, so the check at
                // the end compares bare names.
                List<string> tagsToRemove = new List<string>();

                // We look at the existing tags and keep them in the grid
                foreach (IDriverItem tag in Items)
                {
                    if (!string.IsNullOrEmpty(tag.Tag))
                    {
                        tagsToRemove.Add(tag.Tag.Replace("@", "").Trim());
                    }
                }

                // The handler is detached before Clear so that emptying and rebuilding the grid
                // does not reach OnDriverItemsChanged; it is attached again before the new entries
                // are pushed.
                Items.UnregisterOnCollectionChanged(OnDriverItemsChanged);
                Items.Clear();

                // driverItemList is reused when it exists, so entries from an earlier call are
                // dropped here rather than added to.
                if (driverItemList == null)
                {
                    driverItemList = new List<IDriverItem>();
                }
                else
                {
                    driverItemList.Clear();
                }

                IList<ITag> lstTags = TagManager.RetrieveAllTagsBeforeSerializing();
                IList<DynamicVector> lstTagDynamic = TagManager.RetrieveAllDynamicsTagsBeforeSerializing();
                IList<DynamicVector> lstVarDynamic = TagManager.RetrieveAllDynamicsMembersBeforeSerializing();

                if (lstTags != null)
                {
                    foreach (ITag tag in lstTags)
                    {
                        // Keeps only the text after the last '/', e.g. "Line1/Motor/Speed" becomes
                        // "Speed"; with no '/', LastIndexOf gives -1, so Remove(0, 0) leaves the
                        // whole name.
                        string tagToDisplay = tag.Name.ValueString.Remove(0, tag.Name.ValueString.LastIndexOf('/') + 1);
                        string group = tag.CommUri.Group.ToUpper();

                        // The group matches the document name without regard to case, either as
                        // written or with '/' turned into '\', e.g. group "Drivers/D1" matches a
                        // document named "DRIVERS\D1".
                        if (Document.FullNameDocument.ToUpper() != group && Document.FullNameDocument.ToUpper() != group.Replace("/", "\\"))
                        {
                            continue;
                        }

                        ServerType serv = ServerType.None;

                        // Only entries whose server text equals the name of ServerType.None are
                        // taken.
                        if ($"{serv}" == tag.CommUri.Server)
                        {
                            IDriverItem newTag = null;

                            // Only documents of type Other produce entries; for any other type
                            // newTag stays null and the tag is skipped.
                            if (m_oDocument.Type == DriverTypes.Other)
                            {
                                if (m_oDocument.NeedRecompileDll)
                                {
                                    // Keeps the first two tab-separated fields of Comm and
                                    // replaces the rest with the text from UpdateOldCommunication;
                                    // a Comm with fewer than two fields makes the indexing throw,
                                    // which ends in the catch below.
                                    string[] commArr = tag.Comm.ValueString.Split('\t');
                                    string commOut = m_oDocument.UpdateOldCommunication(tag);
                                    newTag = new TagsGridDriverItem($"{commArr[0]}\t{commArr[1]}\t{commOut}", tagToDisplay);
                                }
                                else
                                {
                                    newTag = new TagsGridDriverItem(tag.Comm.ValueString, tagToDisplay);
                                }

                                ((TagsGridDriverItem)newTag).DisabledValues = disabledColumnValues;
                            }

                            if (newTag != null)
                            {
                                // Each new entry is collected and wired to the item change
                                // handlers before it reaches the grid.
                                driverItemList.Add(newTag);

                                newTag.RegisterOnPropertyChanged(OnItemPropertyChanged);
                                newTag.RegisterOnPropertyChanging(OnItemPropertyChanging);
                            }
                        }
                    }
                }

                if (lstTagDynamic != null)
                {
                    foreach (DynamicVector vector in lstTagDynamic)
                    {
                        // Unlike static tags, dynamic vectors are matched only on the exact group
                        // text, ignoring case, with no '/' to '\' conversion.
                        if (Document.FullNameDocument.ToUpper() != vector.CommUri.Group.ToUpper())
                        {
                            continue;
                        }

                        ServerType serv = ServerType.None;

                        if ($"{serv}" == vector.CommUri.Server)
                        {
                            IDriverItem newTag = null;

                            if (m_oDocument.Type == DriverTypes.Other)
                            {
                                // Dynamic tags are shown under their AtomicName.
                                newTag = new TagsGridDriverItem(vector.Comm, vector.AtomicName);
                            }

                            if (newTag != null)
                            {
                                driverItemList.Add(newTag);

                                newTag.RegisterOnPropertyChanged(OnItemPropertyChanged);
                                newTag.RegisterOnPropertyChanging(OnItemPropertyChanging);
                            }
                        }
                    }
                }

                if (lstVarDynamic != null)
                {
                    foreach (DynamicVector vector in lstVarDynamic)
                    {
                        if (Document.FullNameDocument.ToUpper() != vector.CommUri.Group.ToUpper())
                        {
                            continue;
                        }

                        ServerType serv = ServerType.None;

                        if ($"{serv}" == vector.CommUri.Server)
                        {
                            // Dynamic members are shown under the full name that TagManager builds
                            // for the vector, not under the atomic name.
                            string vectorName = TagManager.GetVectorFullName(vector);
                            IDriverItem newTag = null;

                            if (m_oDocument.Type == DriverTypes.Other)
                            {
                                newTag = new TagsGridDriverItem(vector.Comm, vectorName);
                            }

                            if (newTag != null)
                            {
                                driverItemList.Add(newTag);

                                newTag.RegisterOnPropertyChanged(OnItemPropertyChanged);
                                newTag.RegisterOnPropertyChanging(OnItemPropertyChanging);
                            }
                        }
                    }
                }

                // ItemOptions is cleared only when it exists and holds entries, so a null
                // ItemOptions is left untouched.
                if (ItemOptions != null && ItemOptions.Count > 0)
                {
                    ItemOptions.Clear();
                }

                foreach (IDriverItem item in Items)
                {
                    SyncItemOptions(item);
                }

                // The handler goes back on Items before FlushPendingItems or AddNewItem runs, so
                // collection changes they make reach OnDriverItemsChanged.
                Items.RegisterOnCollectionChanged(OnDriverItemsChanged);

                if (driverItemList.Count > 0)
                {
                    FlushPendingItems();
                }
                else
                {
                    // When no tag matched the document, AddNewItem(true) is called instead of
                    // flushing.
                    AddNewItem(true);
                }

                foreach (string tagToRemove in tagsToRemove)
                {
                    bool tagFound = false;

                    foreach (IDriverItem item in Items)
                    {
                        // Grid tags are stripped of "@" and compared in upper case, so "@speed "
                        // matches a saved "Speed".
                        if (!string.IsNullOrEmpty(item.Tag) && tagToRemove.ToUpper() == item.Tag.Replace("@", "").Trim().ToUpper())
                        {
                            tagFound = true;
                            break;
                        }
                    }

                    if (!tagFound)
                    {
                        // The warning puts "@" back in front of the bare name and names the
                        // document.
                        Logger.Log(MessageSeverity.Warning, new MessageData(
                               string.Format(StringTable.DriverView_TagHasBeenRemoved, "@" + tagToRemove, Document.Name), Document.Name));
                    }
                }
            }
            catch (Exception ex)
            {
                // Detaching before attaching gives one subscription whichever step threw, whether
                // or not the handler had been removed at the start.
                Items.UnregisterOnCollectionChanged(OnDriverItemsChanged);
                Items.RegisterOnCollectionChanged(OnDriverItemsChanged);
                // Document is read with ?. here, so a null document still lets the message be
                // logged.
                Logger.Log(MessageSeverity.Warning, new MessageData(ex.Message, Document?.Name));
            }
        }
        #endregion
    }
}
