/*
 * Holds one OPC HDA client configuration (server, remote PC, trigger, action, enable expression
 * and the list of history items) in an OPCHDA_Contract, and lets the editor save, validate,
 * compile and search it. SaveAs takes the edited header and item rows from the editor, rejects tag
 * overlaps through VerifyCompetition, copies everything into the contract and then saves. Save
 * compiles the enable expression with BuildDll before writing the contract to Path.
 * getLogicalObjects and GetTagReferences both flatten every tag known to TagManager and keep those
 * whose communication URI names the OpcHDA server; GetTagReferences can also rename matched tags
 * and then saves the changed document and tag managers. The contract field and the compiler in
 * LCompiler are shared by these paths and are released by Dispose, after which the contract is
 * null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Markup;
using Kernel.Logic;
using OPCHDAClientEditor.OPCHDAKernel;
using System.Runtime.Serialization;
using OPCHDAClientEditor.Controls;
using System.Windows.Media.Imaging;
using Kernel.Tag;
using Kernel.Messages;
using System.Collections.ObjectModel;
using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Editors.Controls;
using System.Linq;
using System.ComponentModel;
using WPFHelpers;
using WPFHelpers.Dialogs;
using ConfigSuite.Internationalization;

namespace OPCHDAClientEditor
{
    [DataContract(Name = "OPCHDADocument", Namespace = "OPCHDAClientEditor")]
    public partial class OPCHDADocument : AbstractDocument, IReferencedObject, IHDADocumentHelper
    {
        #region Variables

        /// <summary>
        /// Backing delegate for FillViewEvent; SaveAndFillView raises it with false after a save
        /// caused by a rename.
        /// </summary>
        private FillView OPCHDAFillView;
        /// <summary>
        /// The document's whole serialized state; every getter and save path reads it directly, and
        /// Dispose sets it to null.
        /// </summary>
        public OPCHDA_Contract contract;
        /// <summary>
        /// Static, so one factory serves all documents; BuildDll asks it for a new compiler on each
        /// call.
        /// </summary>
        private static LogicalFactory m_factory = new LogicalFactory();
        /// <summary>
        /// Set by BuildDll, unloaded by ClearExpression and disposed by Dispose; null until the
        /// first BuildDll.
        /// </summary>
        private ILogicalCompiler LCompiler;
        
        //---#EVENTS
        private EventHandler SavedEvent;
        /// <summary>
        /// Makes Dispose run its body only once.
        /// </summary>
        private bool disposed;

        # region Events
        /// <summary>
        /// The accessors update the backing field with a compare-and-swap loop instead of a lock,
        /// so concurrent add and remove calls do not lose each other's handlers.
        /// </summary>
        public event FillView FillViewEvent
        {
            add
            {
                FillView bkpevent = OPCHDAFillView;
                FillView tmpevent = OPCHDAFillView;
                FillView newevent;
                do
                {
                    bkpevent = tmpevent;
                    newevent = (FillView)Delegate.Combine(bkpevent, value);
                    // CompareExchange stores newevent only if the field still holds bkpevent, and
                    // returns what it found there; a different value means another thread changed
                    // the field in between, so the loop recomputes from that value and tries
                    // again.
                    tmpevent = System.Threading.Interlocked.CompareExchange(ref OPCHDAFillView, newevent, bkpevent);
                } while (tmpevent != bkpevent);

            }
            // Same loop as add, with Delegate.Remove; removing a handler that is not attached
            // leaves the list unchanged.
            remove
            {
                FillView bkpevent = OPCHDAFillView;
                FillView tmpevent = OPCHDAFillView;
                FillView newevent;
                do
                {
                    bkpevent = tmpevent;
                    newevent = (FillView)Delegate.Remove(bkpevent, value);
                    tmpevent = System.Threading.Interlocked.CompareExchange(ref OPCHDAFillView, newevent, bkpevent);
                } while (tmpevent != bkpevent);
            }
        }

        #endregion

        /// <summary>
        /// Attaches handler so that at most one handler per method stays registered: any earlier
        /// handler with the same Method is removed first. Matching is by Method only, so a handler
        /// of the same method bound to another object is removed as well.
        /// </summary>
        public void RegisterFillViewEvent(FillView handler)
        {
            // While the application is being validated, no view handlers are attached.
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (OPCHDAFillView != null)
                UnregisterFillViewEvent(handler);

            FillViewEvent += handler;
        }

        /// <summary>
        /// Removes every attached handler whose Method equals that of handler; does nothing when no
        /// handler is attached.
        /// </summary>
        public void UnregisterFillViewEvent(FillView handler)
        {
            if (OPCHDAFillView == null)
                return;

            // GetInvocationList returns an array, so removing handlers from the event inside the
            // loop does not change what is iterated.
            foreach (FillView fillEvent in OPCHDAFillView.GetInvocationList())
                if (fillEvent.Method == handler.Method)
                    FillViewEvent -= fillEvent;
        }

        /// <summary>
        /// Nothing is subscribed when the document has no enable logic; otherwise the logic object
        /// subscribes itself to the engine for this document.
        /// </summary>
        public override void Subscribe(IEngine eng, bool activate)
        {
            if (contract.OPCHDASerialization.EnableLogic == null)
                return;

            contract.OPCHDASerialization.EnableLogic.Subscribe(eng, this, 2, activate);
        }
        
        /// <summary>
        /// Unloads whatever the last BuildDll compiled or loaded; does nothing before the first
        /// BuildDll.
        /// </summary>
        public void ClearExpression()
        {
            if (LCompiler != null)
                LCompiler.Unload();
        }

        /// <summary>
        /// Runs the enable logic on every read with a null argument, so EnableLogic must already be
        /// set here, unlike in Subscribe, which checks for null.
        /// </summary>
        public bool Expression
        {
            get
            {
                return contract.OPCHDASerialization.EnableLogic.Execute<bool>(null);
            }
        }

        /// <summary>
        /// Stores the evaluated result as text, which bool.ToString gives as "True" or "False";
        /// Validate skips tag parsing for these two values.
        /// </summary>
        public void EnableChanged()
        {
            contract.OPCHDASerialization.Enable = (contract.OPCHDASerialization.EnableLogic.Execute<bool>(null)).ToString();
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// A new document starts with an empty contract that SaveAs later fills.
        /// </summary>
        public OPCHDADocument()
        {
            contract = new OPCHDA_Contract();
        }
        
        #endregion
        
        #region Public Methods

        /// <summary>
        /// These three getters read straight from the contract, so they reflect the last SaveAs or
        /// load.
        /// </summary>
        public string GetHDADocAction()
        {
            return contract.OPCHDASerialization.Action;
        }

        public string GetServer()
        {
            return contract.OPCHDASerialization.Server;
        }

        public string GetRemotePC()
        {
            return contract.OPCHDASerialization.RemotePC;
        }

        /// <summary>
        /// Rebuilds the contract from the editor state and saves it. Each changedItems entry points
        /// either to an edited wrapper or, by Index, to a row of originalItems, and their order
        /// becomes the order of ItemsList. When tagsToUpdate is given, it collects which tags were
        /// added, replaced or deleted. Returns false when VerifyCompetition finds a clash or the
        /// save was cancelled.
        /// </summary>
        public bool SaveAs(OPCHDAProperties headerProperties, IList<object> originalItems, List<IndexOPCHDAItemWrapper> changedItems, List<object> removedItems, string cmd, ref Dictionary<OPCHDAItemProperties, TGAction> tagsToUpdate)
        {
            object refOpcHdaItem = null;
            var itemsList = new ObservableCollection<OPCHDAItemProperties>();
            for (int i = 0; i < changedItems.Count; i++)
            {
                // A wrapper on the entry wins over its index; the index is used only when it lies
                // inside originalItems.
                if (changedItems[i] != null)
                {
                    if (changedItems[i].Wrapper != null)
                        refOpcHdaItem = changedItems[i].Wrapper;
                    else if (changedItems[i].Index >= 0 && changedItems[i].Index < originalItems.Count)
                        refOpcHdaItem = originalItems[changedItems[i].Index];
                }
                
                // The resolved row is either the item properties themselves or a wrapper whose
                // allocator's selected object is the properties.
                itemsList.Add(refOpcHdaItem is OPCHDAItemProperties ? refOpcHdaItem as OPCHDAItemProperties : (refOpcHdaItem as OPCHDAItemWrapper).ItemAllocator.Selected as OPCHDAItemProperties);

                // Index -1 marks a row that is not in originalItems, recorded as New. An existing
                // row counts as Replaced when it carries an OldTag or, lacking one, has a Tag. A
                // row matching none of these gets no entry. Dictionary.Add throws if the same item
                // object is added twice.
                if (tagsToUpdate != null)
                {
                    var opcItem = itemsList.Last();
                    if (changedItems[i].Index == -1)
                        tagsToUpdate.Add(opcItem, TGAction.New);
                    else if (!string.IsNullOrEmpty(opcItem.OldTag))
                        tagsToUpdate.Add(opcItem, TGAction.Replaced);
                    else if (changedItems[i].Index > -1 && string.IsNullOrEmpty(opcItem.OldTag) && !string.IsNullOrEmpty(opcItem.Tag))
                        tagsToUpdate.Add(opcItem, TGAction.Replaced);
                }
            }

            // The check runs before the contract is touched, so a clash leaves the stored
            // configuration as it was.
            if (!VerifyCompetition(itemsList))
                return false;

            
            // Every removed item is cast to OPCHDAItemWrapper by the foreach, and its selected
            // properties are recorded as Deleted.
            if (tagsToUpdate != null)
                foreach (OPCHDAItemWrapper item in removedItems)
                    tagsToUpdate.Add(item.ItemAllocator.Selected as OPCHDAItemProperties, TGAction.Deleted);

            // Header values replace the stored ones field by field, EnableLogic included, so
            // BuildDll in Save compiles the edited expression.
            contract.OPCHDASerialization.Server = headerProperties.Server;
            contract.OPCHDASerialization.RemotePC = headerProperties.RemotePC;
            contract.OPCHDASerialization.Trigger = headerProperties.Trigger;
            contract.OPCHDASerialization.Action = headerProperties.Action;
            contract.OPCHDASerialization.Enable = headerProperties.Enable;
            contract.OPCHDASerialization.EnableLogic = headerProperties.EnableLogic;
            // The item list is rebuilt rather than merged, so items missing from changedItems are
            // dropped from the contract.
            contract.OPCHDASerialization.ItemsList.Clear();
            foreach (OPCHDAItemProperties itemP in itemsList)
                contract.OPCHDASerialization.ItemsList.Add(itemP);

            // Only the commands "Save" and "SaveAll" save to the current path; any other value
            // goes through the base SaveAs, which Save also falls back to when the document has no
            // file yet.
            if (cmd == "Save" || cmd == "SaveAll")
                Save();
            else
                SaveAs();

            // SaveCancel comes from the base class; when it is set the method reports failure
            // although the contract already holds the new values.
            if (this.SaveCancel)
                return false;
         
            return true;
        }

        /// <summary>
        /// Checks that no two items claim the same tag. An item with NumValues n occupies its own
        /// tag plus the next n-1 array elements. For "Tank.Level[2]" with NumValues 3, base index 2
        /// gives "Tank.Level[2]", "Tank.Level[3]" and "Tank.Level[4]"; for "Flow" with NumValues 3,
        /// base index -1 gives "Flow", "Flow[0]" and "Flow[1]". A second item claiming any of these
        /// shows a warning and returns false.
        /// </summary>
        public bool VerifyCompetition(ObservableCollection<OPCHDAItemProperties> itemsList)
        {
            Dictionary<string, string[]> itemValues = new Dictionary<string, string[]>();
            bool validated = true;
            string tag = "";
            List<string> allTagValues = new List<string>();

            foreach (OPCHDAItemProperties item in itemsList)
            {
                // Comparison is exact and case-sensitive through List.Contains.
                if (!allTagValues.Contains(item.Tag))
                    allTagValues.Add(item.Tag);
                else
                {
                    CustomMessageBox.Show(StringTable.HdaCompetitionsItemsOPCHDADoc, StringTable.Warning);
                    return false;
                }

                int baseIndex = -1;

                // An index counts only when the last '[' comes after the last '.', that is on the
                // final name segment; "Arr[1].Value" is treated as a plain tag.
                if (item.Tag.Contains("[") && item.Tag.LastIndexOf('[') > item.Tag.LastIndexOf('.'))
                {
                    // A comma inside the last brackets means a multi-dimensional index, which is
                    // rejected with its own message.
                    if (item.Tag.Substring(item.Tag.LastIndexOf('[') + 1, item.Tag.LastIndexOf(']') - item.Tag.LastIndexOf('[') - 1).Contains(','))
                    {
                        CustomMessageBox.Show(StringTable.HDADimensionError);
                        return false;
                    }

                    // Splitting on both brackets puts the last index just before the final piece:
                    // "Tank.Level[2]" splits into "Tank.Level", "2" and "", so position 1 holds
                    // "2". A non-numeric index returns false without a message.
                    int baseIndexLocation = item.Tag.Split(new char[] { '[', ']' }).Length - 2;

                    if (baseIndexLocation >= 0)
                        if (!int.TryParse(item.Tag.Split(new char[] { '[', ']' })[baseIndexLocation], out baseIndex))
                            return false;

                    // The base name is everything before the last '['; the generated element tags
                    // are built from it.
                    tag = item.Tag.Remove(item.Tag.LastIndexOf('['));
                }
                else
                    tag = item.Tag;

                // With NumValues of 1 or less the loop does not run and the item claims only its
                // own tag.
                for (int i = baseIndex + 1; i < baseIndex + item.NumValues; i++)
                {
                    var newbaseIndexedTag = tag + "[" + i + "]";
                    if (!allTagValues.Contains(newbaseIndexedTag))
                        allTagValues.Add(newbaseIndexedTag);
                    else
                    {
                        CustomMessageBox.Show(StringTable.HdaCompetitionsItemsOPCHDADoc, StringTable.Warning);
                        return false;
                    }
                }
            }
            // Reaching here means no clash was found; validated is not changed above.
            return validated;
        }

        /// <summary>
        /// Makes sure the target folder exists and fills in the engineering password from project
        /// settings if the contract has none. It then compiles the enable logic and writes the
        /// contract. A document without a file is handed to the base SaveAs instead.
        /// </summary>
        public override void Save()
        {
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(Path)))
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));

            // The password is taken only when the base has no EPHC or ValidateEPHC accepts it;
            // UpdateEPHC is called on the contract right after.
            if (string.IsNullOrEmpty(contract.OPCHDASerialization.EngineeringPassword))
                if (string.IsNullOrEmpty(base.EPHC) || ValidateEPHC())
                {
                    contract.OPCHDASerialization.EngineeringPassword = ConfigSuite.ProjectSettings.ProjectSettingsHandler.EngineeringAccessPassword;
                    contract.OPCHDASerialization.UpdateEPHC();
                }

            // This return skips BuildDll, the write below and the Saved event in this call.
            if (!HasFile)
            {
                SaveAs();
                return;
            }

            try
            {
                // The compile result is not checked, so the contract file is written even when the
                // enable logic fails to compile.
                BuildDll();
                contract.Save(Path);
                // IsDirty is cleared and Saved raised only after the write succeeded; an exception
                // skips both and is logged, not rethrown.
                IsDirty = false;

                if (SavedEvent != null)
                    SavedEvent(this, null);
            }
            catch (Exception ex)
            {
                Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(ex, this.FullNameDocument, GetEditorReference()));
            }
        }

        /// <summary>
        /// Same lock-free compare-and-swap pattern as FillViewEvent, applied to SavedEvent.
        /// </summary>
        public override event EventHandler Saved
        {
            add
            {
                EventHandler bkpevent = SavedEvent;
                EventHandler tmpevent = SavedEvent;
                EventHandler newevent;
                do
                {
                    bkpevent = tmpevent;
                    newevent = (EventHandler)Delegate.Combine(bkpevent, value);
                    tmpevent = System.Threading.Interlocked.CompareExchange(ref SavedEvent, newevent, bkpevent);
                } while (tmpevent != bkpevent);
            }
            remove
            {
                EventHandler bkpevent = SavedEvent;
                EventHandler tmpevent = SavedEvent;
                EventHandler newevent;
                do
                {
                    bkpevent = tmpevent;
                    newevent = (EventHandler)Delegate.Remove(bkpevent, value);
                    tmpevent = System.Threading.Interlocked.CompareExchange(ref SavedEvent, newevent, bkpevent);
                } while (tmpevent != bkpevent);
            }
        }

        #endregion

        #region Logical objects
        
        /// <summary>
        /// Lists one OPCHDAItemProperties per tag or dynamic vector whose URI points at the OpcHDA
        /// server and at this document. Tags are gathered from every TagManager, flattening plain
        /// vectors and nested managers; dynamic vectors are kept separately and matched as whole
        /// objects.
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            List<object> list = new List<object>();
            List<ITag> lstTags = new List<ITag>();
            List<DynamicVector> lstVectors = new List<DynamicVector>();
            
            foreach (TagManager mngr in TagManager.Managers.Values)
            {
                IList<object> allTags = mngr.Tags;

                for (int i = 0; i < allTags.Count; i++)
                {
                    object obj = allTags[i];
                    if (obj is ITag)
                    {
                        lstTags.Add(obj as ITag);
                    }
                    else if (obj is AbstractVector)
                    {
                        // Dynamic vectors are not enumerated; the vector itself is matched by its
                        // own URI in the second loop.
                        if (obj is DynamicVector)
                        {
                            lstVectors.Add(obj as DynamicVector);
                            continue;
                        }

                        (obj as AbstractVector).Reset();
                        // Reset and MoveNext move the vector's own enumeration state, so this walk
                        // restarts any enumeration of the same vector.
                        while ((obj as AbstractVector).MoveNext())
                        {
                            object entry = (obj as AbstractVector).Current;

                            if (entry is ITag)
                            {
                                lstTags.Add(entry as ITag);
                            }
                            else if (entry is TagManager)
                            {
                                foreach (ITag imgTag in (entry as TagManager).FlatTags)
                                {
                                    lstTags.Add(imgTag);
                                }
                            }
                        }
                    }
                    else if (obj is TagManager)
                    {
                        foreach (ITag imgTag in (obj as TagManager).FlatTags)
                        {
                            lstTags.Add(imgTag);
                        }
                    }
                }
            }
            for (int i = 0; i < lstTags.Count; i++)
            {
                ITag tag = lstTags[i];

                string filePath = tag.CommUri.Group;

                // The group holds a document path, and only its last segment is compared, so
                // "Hda\\Doc1" becomes "Doc1". A group with only single forward slashes, such as
                // "a/b", is not split, because the check looks for "//".
                if (filePath.Contains("\\") || filePath.Contains("//"))
                {
                    string[] filePathArray = filePath.Split(new char[] { '\\', '/' });
                    filePath = filePathArray[filePathArray.Length - 1];
                }

                // Both the server name "OpcHDA" and the document's FullNameDocument must match
                // exactly.
                if (tag.CommUri.Server == "OpcHDA" && filePath != null && filePath != "" && filePath == this.FullNameDocument)
                {
                    var item = new OPCHDAItemProperties(tag.CommUri.Uri, tag.AtomicName);
                    list.Add(item);
                }
            }
            // Same filter for dynamic vectors, using the vector's own URI and name.
            for (int i = 0; i < lstVectors.Count; i++)
            {
                DynamicVector tag = lstVectors[i];

                string filePath = tag.CommUri.Group;

                if (filePath.Contains("\\") || filePath.Contains("//"))
                {
                    string[] filePathArray = filePath.Split(new char[] { '\\', '/' });
                    filePath = filePathArray[filePathArray.Length - 1];
                }

                if (tag.CommUri.Server == "OpcHDA" && filePath != null && filePath != "" && filePath == this.FullNameDocument)
                {
                    var item = new OPCHDAItemProperties(tag.CommUri.Uri, tag.AtomicName);
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// AbstractOPCHDA objects are described by their item list's ToString, items as "Tag -
        /// Item", and anything else by ToString.
        /// </summary>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            if (logicalObject is AbstractOPCHDA)
            {
                return (logicalObject as AbstractOPCHDA).ItemsList.ToString();
            }
            if (logicalObject is OPCHDAItemProperties)
            {
                return string.Format("{0} - {1}", (logicalObject as OPCHDAItemProperties).Tag, (logicalObject as OPCHDAItemProperties).Item);
            }
            return logicalObject.ToString();
        }

        /// <summary>
        /// Every logical object gets the same icon, loaded from the packed resources of the named
        /// assembly.
        /// </summary>
        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            return Res.LoadBmpPackedImage("/Icons/Comm.ico", "OPCDAClientEditor");
        }

        public override System.Uri getLogicalObjectIconUri(object logicalObject)
        {
            return Res.GetBmpPackedImageUri("/Icons/Comm.ico", "OPCDAClientEditor");
        }

        #endregion

        #region TagReference members

        
        /// <summary>
        /// Finds tag references, and renames them when replace is set, in all OpcHDA tags and
        /// dynamic vectors and in this document's Enable and Trigger. Hits are appended to list
        /// through SearchTags; idString records the list size before each search, so growth means a
        /// hit. Changes are then saved through the current dispatcher, along with each tag manager
        /// whose tag URI was rewritten, and adjacent duplicate messages are dropped from the
        /// result.
        /// </summary>
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> list = new List<MessageData>();
            char specialCharacter = '@';
            bool isDirty = false;
            int idString = 0;
            List<ITag> lstTags = new List<ITag>();
            List<DynamicVector> lstVectors = new List<DynamicVector>();
            List<TagManager> lstMngr = new List<TagManager>();

            // The flattening mirrors getLogicalObjects but reads TagManager.TagsMap instead of
            // each manager's Tags.
            foreach (object obj in TagManager.TagsMap.Values)
            {
                if (obj is ITag)
                {
                    lstTags.Add(obj as ITag);
                }
                else if (obj is AbstractVector)
                {
                    if (obj is DynamicVector)
                    {
                        lstVectors.Add(obj as DynamicVector);
                        continue;
                    }

                    (obj as AbstractVector).Reset();
                    while ((obj as AbstractVector).MoveNext())
                    {
                        object entry = (obj as AbstractVector).Current;

                        if (entry is ITag)
                        {
                            lstTags.Add(entry as ITag);
                        }
                        else if (entry is TagManager)
                        {
                            foreach (ITag imgTag in (entry as TagManager).FlatTags)
                            {
                                lstTags.Add(imgTag);
                            }
                        }
                    }
                }
                else if (obj is TagManager)
                {
                    foreach (ITag imgTag in (obj as TagManager).FlatTags)
                    {
                        lstTags.Add(imgTag);
                    }
                }
            }

            // Keeps only the last segment of a path-like group, as in getLogicalObjects.
            string GetFileName(string group)
            {
                if (group.Contains("\\") || group.Contains("//"))
                {
                    string[] filePathArray = group.Split(new char[] { '\\', '/' });
                    group = filePathArray[filePathArray.Length - 1];
                }
                return group;
            }

            // Prefixes '@' unless the value already contains one anywhere, so a bare tag name is
            // searched like a tag reference.
            string WithSpecialCharacter(string value)
            {
                return value.Contains(specialCharacter) ? value : specialCharacter.ToString() + value;
            }

            // Searches the tag names an HDA URI can carry. InitialTag is searched only for URIs of
            // this document, while the start and end date tags are searched for every OpcHDA URI
            // when IndexStartDate or IndexEndDate is 1. On a hit with replace, the whole field
            // becomes newName, the rebuilt URI is written back through evleVel and the tag's
            // manager is queued for saving. The last reference found is labelled with InitialTag,
            // which is the new name after a rename.
            void SearchHdaUri(HdaURI hdaUri, bool isOwnDocument, string atomicName, Action<string> evleVel)
            {
                idString = list.Count;
                if (isOwnDocument)
                    SearchTags(searchEntry, WithSpecialCharacter(hdaUri.InitialTag), list, GetEditorReference("Tag"), isCaseSensitive, isMatchWholeWord);

                // Only the most recent hit is labelled, even if SearchTags added several.
                if (list.Count > idString)
                {
                    if (replace)
                    {
                        isDirty = true;
                        hdaUri.InitialTag = newName;
                        // The URI text is rebuilt through the CommURI view of hdaUri after the
                        // field change, and the callback stores it in the tag's Comm value or the
                        // vector's Comm.
                        evleVel(((CommURI)hdaUri).Uri);
                        lstMngr.Add(TagManager.GetManagerFromTagName(atomicName));
                    }
                    (list[list.Count - 1].m_Reference as OPCHDAEditorReference).Tag = hdaUri.InitialTag;
                }

                if (hdaUri.IndexStartDate == 1)
                {
                    idString = list.Count;
                    SearchTags(searchEntry, WithSpecialCharacter(hdaUri.StartDateTagName), list, GetEditorReference("Start Time"), isCaseSensitive, isMatchWholeWord);

                    if (list.Count > idString)
                    {
                        if (replace)
                        {
                            isDirty = true;
                            hdaUri.StartDateTagName = newName;
                            evleVel(((CommURI)hdaUri).Uri);
                            lstMngr.Add(TagManager.GetManagerFromTagName(atomicName));
                        }
                        (list[list.Count - 1].m_Reference as OPCHDAEditorReference).Tag = hdaUri.InitialTag;
                    }
                }

                if (hdaUri.IndexEndDate == 1)
                {
                    idString = list.Count;
                    SearchTags(searchEntry, WithSpecialCharacter(hdaUri.EndDateTagName), list, GetEditorReference("End Time"), isCaseSensitive, isMatchWholeWord);

                    if (list.Count > idString)
                    {
                        if (replace)
                        {
                            isDirty = true;
                            hdaUri.EndDateTagName = newName;
                            evleVel(((CommURI)hdaUri).Uri);
                            lstMngr.Add(TagManager.GetManagerFromTagName(atomicName));
                        }
                        (list[list.Count - 1].m_Reference as OPCHDAEditorReference).Tag = hdaUri.InitialTag;
                    }
                }
            }

            // Dynamic vectors are searched before plain tags; each gets a fresh HdaURI parsed from
            // its URI, so edits reach the vector only through the callback.
            foreach (DynamicVector vector in lstVectors)
            {
                string filePath = GetFileName(vector.CommUri.Group);

                if (vector.CommUri.Server == "OpcHDA" && filePath != null && filePath != "")
                    SearchHdaUri(new HdaURI(vector.CommUri.Uri), this.FullNameDocument == filePath, vector.AtomicName, uri => vector.Comm = uri);
            }

            foreach (ITag tag in lstTags)
            {
                string filePath = GetFileName(tag.CommUri.Group);

                if (tag.CommUri.Server == "OpcHDA" && filePath != null && filePath != "")
                    SearchHdaUri(new HdaURI(tag.CommUri.Uri), this.FullNameDocument == filePath, tag.AtomicName, uri => tag.Comm.Value = uri);
            }

            // Enable is searched only when it contains '@', so a constant such as "True" is
            // skipped.
            if (contract != null && contract.OPCHDASerialization != null)
            {
                if (contract.OPCHDASerialization.Enable.Contains(specialCharacter))
                {
                    idString = list.Count;
                    SearchTags(searchEntry, contract.OPCHDASerialization.Enable, list, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);

                    if (replace && list.Count > idString)
                    {
                        isDirty = true;
                        OPCHDAEditorReference editorRef = list[list.Count - 1].m_Reference as OPCHDAEditorReference;
                        // Column comes from the reference that SearchTags created, and Length is
                        // the full length of the tag found at that column.
                        // Column+1 skips the leading '@', and Length-1 is the name without it.
                        // Example: a whole-word hit on "@Tank1" has Length 6, so the five
                        // characters after the '@' are replaced by newName. Only the last match in
                        // Enable is rewritten.
                        int tagLength = editorRef.Length;
                        TagEnumerator enableEnum = new TagEnumerator(contract.OPCHDASerialization.Enable);
                        while (enableEnum.MoveNext())
                            if (enableEnum.Current != null && enableEnum.Current.Position == editorRef.Column)
                                tagLength = enableEnum.Current.TagFull.Length;
                        enableEnum.Dispose();
                        contract.OPCHDASerialization.Enable = contract.OPCHDASerialization.Enable.Remove(editorRef.Column + 1, tagLength - 1);
                        contract.OPCHDASerialization.Enable = contract.OPCHDASerialization.Enable.Insert(editorRef.Column + 1, newName);
                    }
                }

                // Trigger is always searched, with '@' added if missing; on replace the whole
                // trigger becomes newName, matching how Validate parses it as one tag.
                idString = list.Count;
                SearchTags(searchEntry, contract.OPCHDASerialization.Trigger.Contains(specialCharacter) ? contract.OPCHDASerialization.Trigger : specialCharacter.ToString() + contract.OPCHDASerialization.Trigger, list, GetEditorReference("Trigger"), isCaseSensitive, isMatchWholeWord);

                if (replace && list.Count > idString)
                {
                    isDirty = true;
                    contract.OPCHDASerialization.Trigger = newName;
                }
                    
            }

            // Dispatcher.CurrentDispatcher belongs to the calling thread and Invoke runs
            // synchronously, so the save and the FillView refresh finish before the managers are
            // saved.
            if (isDirty)
                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(new Action(SaveAndFillView));

            // A manager is queued once per renamed field, so the same manager may be saved several
            // times; each save holds a lock on the manager object.
            if (isDirty && lstMngr.Count > 0)
            {
                foreach (TagManager manager in lstMngr)
                {
                    System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(new Action(() =>
                    {
                        lock (manager)
                        {
                            manager.Save();
                        }
                    }));
                }
                lstMngr.Clear();
            }

            // Drops an entry whose message text equals the one just before it. For messages A, A,
            // B, A the result is A, B, A, because only neighbours are compared.
            if (list.Count > 1)
            {
                List<MessageData> cleanList = new List<MessageData>();
                cleanList.Add(list[0]);

                for (int i = 1; i < list.Count; i++)
                {
                    if (list[i].m_sMessage.ToString() != list[i - 1].m_sMessage.ToString())
                        cleanList.Add(list[i]);
                }
                list = cleanList;
            }

            return list;
        }

        /// <summary>
        /// Adds a reference to list for every tag in property that matches searchEntry. property is
        /// split into lines, and each line is walked with a TagEnumerator. Matching ignores a
        /// leading '@' on both sides and, unless isCaseSensitive is set, compares upper-cased text.
        /// ed must be an OPCHDAEditorReference, since its id and info are copied into each new
        /// reference; the trailing position parameters are not used here.
        /// </summary>
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            if (string.IsNullOrEmpty(property) && property.Contains('@'))
                return;

            foreach (var prop in property.Split('\n').ToList())
            {
                TagEnumerator enumerator = new TagEnumerator(prop);

                while (enumerator.MoveNext())
                {
                    string localProp = "";
                    string searchE = "";

                    if (isCaseSensitive)
                    {
                        localProp = enumerator.Current.TagFull;
                        searchE = searchEntry;
                    }
                    else
                    {
                        // Upper-casing both sides gives the case-insensitive comparison; the
                        // reference still records the tag's original text.
                        localProp = enumerator.Current.TagFull.ToUpper();
                        searchE = searchEntry.ToUpper();
                    }

                    if (localProp.StartsWith('@'.ToString()))
                        localProp = localProp.Substring(1);

                    if (searchE.StartsWith('@'.ToString()))
                        searchE = searchE.Substring(1);

                    // A whole-word match needs full equality, and the entry "*" matches every tag.
                    // Only this mode stores the tag's full length in the reference; the other
                    // modes store searchEntry.Length + 1.
                    if (isMatchWholeWord)
                    {
                        if (localProp.Equals(searchE) || searchEntry == "*")
                            list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCHDAEditorReference((ed as OPCHDAEditorReference).OPCHDAId, enumerator.Current.Position, enumerator.Current.TagFull.Length, (ed as OPCHDAEditorReference).m_sInfo, ed.GetReferenceInfo() != "Enable")));
                    }
                    else if (searchE.StartsWith('@'.ToString()))
                    {
                        searchE = searchE.Substring(1);
                        if (localProp.StartsWith(searchE) || searchEntry == "@*")
                            list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCHDAEditorReference((ed as OPCHDAEditorReference).OPCHDAId, enumerator.Current.Position, searchEntry.Length + 1, (ed as OPCHDAEditorReference).m_sInfo, ed.GetReferenceInfo() != "Enable")));
                    }
                    else if (searchE.StartsWith("*") && searchE.EndsWith("*"))
                    {
                        // "*Tank*" matches tags containing "Tank"; every '*' is removed, including
                        // any in the middle.
                        searchE = searchE.Replace("*", "");
                        if (localProp.Contains(searchE))
                            list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCHDAEditorReference((ed as OPCHDAEditorReference).OPCHDAId, enumerator.Current.Position, searchEntry.Length + 1, (ed as OPCHDAEditorReference).m_sInfo, ed.GetReferenceInfo() != "Enable")));
                    }
                    else if (searchE.StartsWith("*"))
                    {
                        // "*Level" matches tags ending in "Level".
                        searchE = searchE.Substring(1);
                        if (localProp.EndsWith(searchE))
                            list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCHDAEditorReference((ed as OPCHDAEditorReference).OPCHDAId, enumerator.Current.Position, searchEntry.Length + 1, (ed as OPCHDAEditorReference).m_sInfo, ed.GetReferenceInfo() != "Enable")));
                    }
                    else if (searchE.EndsWith("*"))
                    {
                        // "Tank*" matches tags starting with "Tank". With no '*' at either end,
                        // the last branch does a substring match, so "Tank" also finds "Tank1" and
                        // "MyTank".
                        searchE = searchE.Replace("*", "");
                        if (localProp.StartsWith(searchE))
                            list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCHDAEditorReference((ed as OPCHDAEditorReference).OPCHDAId, enumerator.Current.Position, searchEntry.Length + 1, (ed as OPCHDAEditorReference).m_sInfo, ed.GetReferenceInfo() != "Enable")));
                    }
                    else if (localProp.Contains(searchE) || searchEntry == "*")
                        list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCHDAEditorReference((ed as OPCHDAEditorReference).OPCHDAId, enumerator.Current.Position, searchEntry.Length + 1, (ed as OPCHDAEditorReference).m_sInfo, ed.GetReferenceInfo() != "Enable")));

                }
                // Each line's enumerator is disposed before the next line is read.
                enumerator.Dispose();
                enumerator = null;
            }
        }

        /// <summary>
        /// Each overload returns a new reference; info labels the field searched, such as "Tag",
        /// "Trigger" or "Enable".
        /// </summary>
        public override EditorReference GetEditorReference()
        {
            return new OPCHDAEditorReference();
        }

        public EditorReference GetEditorReference(string info)
        {
            return new OPCHDAEditorReference(info);
        }

        public EditorReference GetEditorReference(string info, Guid id)
        {
            return new OPCHDAEditorReference(info, id);
        }

        #endregion

        /// <summary>
        /// Adds to errors any tag-syntax error in Trigger and Enable, on top of the base checks.
        /// Errors are collected rather than stopping at the first one, and valid becomes false once
        /// any is found.
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            bool valid = base.Validate(ref errors, detailedValition);

            KeyValuePair<EnumTagStringErrors, string> enumErrors;
            TagEnumerator enumerator;

            // Trigger
            if (!string.IsNullOrEmpty(contract.OPCHDASerialization.Trigger))
            {
                // All '@' are removed and one is put in front, so the whole trigger is parsed as a
                // single tag: "Tank.Level" and "@Tank.Level" both become "@Tank.Level".
                enumerator = new TagEnumerator('@' + contract.OPCHDASerialization.Trigger.Replace('@'.ToString(), ""));
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current != null)
                    {
                        enumErrors = enumerator.Current.ErrorCode;
                        if (enumErrors.Key != EnumTagStringErrors.NoError)
                        {
                            errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, String.Format("{0} - {1}", enumErrors.Key, enumErrors.Value), this.Name, "Trigger"), this.FullNameDocument, GetEditorReference("Trigger")));
                            valid = false;
                        }
                    }
                }
                enumerator.Dispose();
            }

            // Enable
            if (!string.IsNullOrEmpty(contract.OPCHDASerialization.Enable) && !contract.OPCHDASerialization.Enable.ToUpper().Equals("TRUE") && !contract.OPCHDASerialization.Enable.ToUpper().Equals("FALSE"))
            {
                // An empty Enable and the constants "true" and "false", in any case, are not
                // parsed; any other text is parsed as written.
                enumerator = new TagEnumerator(contract.OPCHDASerialization.Enable);
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current != null)
                    {
                        enumErrors = enumerator.Current.ErrorCode;
                        if (enumErrors.Key != EnumTagStringErrors.NoError)
                        {
                            errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, String.Format("{0} - {1}", enumErrors.Key, enumErrors.Value), this.Name, "Enable"), this.FullNameDocument, GetEditorReference("Enable")));
                            valid = false;
                        }
                    }
                }
                enumerator.Dispose();
            }

            return valid;
          
        }

        #region Compile logic

        /// <summary>
        /// Compiles this document's enable expression into a dll with a compiler from the shared
        /// factory. At design time it always compiles. At runtime it loads the existing dll and
        /// compiles only when that file is missing from Folder. The result is whatever Compile or
        /// Load returns.
        /// </summary>
        public override bool BuildDll(bool isRuntime = false)
        {
            LCompiler = m_factory.CreateCompiler(true);
            LCompiler.GenerateDll = true;

            // The enable logic is regenerated under a group name built from FullName and the
            // editor's document directory before being added as the only unit.
            contract.OPCHDASerialization.UpdateEnableLogic(Kernel.Helpers.Paths.ReturnCompiledGroupName(FullName, base.Editor.DocDirectory));

            LCompiler.Units.Add(contract.OPCHDASerialization.EnableLogic);

            LCompiler.Name = Name;
            LCompiler.Path = Folder;
            if (!isRuntime)
                return LCompiler.Compile(false);

            // The expected file is Folder plus "SmartView.CustomLogic." + Name + ".dll"; for Name
            // "Hda1" that is "SmartView.CustomLogic.Hda1.dll".
            if (!File.Exists(System.IO.Path.Combine(Folder, "SmartView.CustomLogic." + Name) + ".dll"))
                return LCompiler.Compile(false);

            return LCompiler.Load();
        }
        #endregion

        /// <summary>
        /// Used after GetTagReferences renames; it saves and then asks the view to refill, passing
        /// false.
        /// </summary>
        private void SaveAndFillView()
        {
            Save();

            if (OPCHDAFillView != null)
                OPCHDAFillView(this, false);
        }
          
        #region Dispose

        /// <summary>
        /// Managed members are released only when disposing is true, the base is called once, and
        /// disposed keeps later calls from running the body again. Members that read contract fail
        /// after this, since it is set to null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (LCompiler != null)
                    {
                        ((IDisposable)LCompiler).Dispose();
                        LCompiler = null;
                    }
                    if (contract != null)
                        ((IDisposable)contract).Dispose();
                    contract = null;
                }
                base.Dispose(disposing);
                disposed = true;
            }
        }

        #endregion
    }
}
