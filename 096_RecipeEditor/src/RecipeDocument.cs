/*
 * Holds a recipe's tag items, path, save mode and trigger settings as a data-contract document,
 * and copies tag values to and from recipe data files. Saving collects the current values of the
 * listed tags into a Recipe and writes it as line-per-item RPF text or as XML; loading reads the
 * file back, clears and resolves the recipe's tags, and writes each matching value into its tag.
 * Both directions resolve the path the same way: a path starting with '@' is first looked up as a
 * tag whose string value becomes the real path, which is then combined with the document folder or
 * the project path according to IsRelativePath. Failures are logged and reported through
 * SaveResult and LoadResult rather than thrown. Property setters wrap each change in SetChanging
 * and SetChanged, except while InUndoRedo is true, when only SetChanged is raised.
 */
namespace RecipeEditor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Threading;
    using System.Xml.Serialization;
    using ConfigSuite.Configuration;
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using Editors;
    using Kernel.Collections;
    using Kernel.Engine;
    using Kernel.Helpers;
    using Kernel.Logic;
    using Kernel.Messages;
    using Kernel.Tag;
    using global::RecipeEditor.Objects.Properties;
    using global::RecipeEditor.Utils;

    /// <summary>
    /// Only fields marked DataMember are persisted, and they are stored under the given Name
    /// strings, so the C# field names can change freely but those strings must stay the same for
    /// saved documents to read back.
    /// </summary>
    [DataContract (Name = "RecipeDocument", Namespace = "RecipeEditor")]
    public class RecipeDocument :
        AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Both token arrays are read once, when the type is first used, and are shared by every
        /// instance.
        /// </summary>
        private static char[] SMART_RECIPE_SEP_TOKENS = ConfigHelper.GetSmartRecipeSepTokens();

        private static char[] SMART_RECIPE_TOKENS = ConfigHelper.SmartRecipeTokens;

        /// <summary>
        /// Backing field for FillViewEvent; the event's add and remove accessors update it without
        /// a lock.
        /// </summary>
        private FillView m_FillViewEvent;

        /// <summary>
        /// Null until the first SaveRecipe call; each save sets it to true at the start and any
        /// failing step sets it to false.
        /// </summary>
        private bool? m_SaveRecipeResult;

        /// <summary>
        /// Null until the first LoadRecipe call; each load sets it to true and any failing step,
        /// including a missing file or an unreadable format, sets it to false.
        /// </summary>
        private bool? m_LoadRecipeResult;

        /// <summary>
        /// Created on the first tag write in LoadRecipe and reused by later loads; Dispose releases
        /// it.
        /// </summary>
        private EngineInfo m_EngineInfo;

        /// <summary>
        /// The persisted item list; Save replaces it with a new list built from RecipeViewItems
        /// once that view collection exists, so edits made through the view are stored.
        /// </summary>
        [DataMember (Name = "RecipeItems")]
        private List<RcpItem> recipeItemList;

        [DataMember (Name = "RecipePath")]
        private string recipePath;

        [DataMember (Name = "SaveMode")]
        private RecipeSaveMode saveMode;

        [DataMember (Name = "TriggerSave")]
        private string triggerSave;

        [DataMember (Name = "TriggerLoad")]
        private string triggerLoad;

        /// <summary>
        /// Defaults to true in the constructor, so a new document resolves its recipe path against
        /// its own folder.
        /// </summary>
        [DataMember (Name = "RelativePath")]
        private bool isRelativePath;

        [DataMember (Name = "TypeIndex")]
        private int typeIndex;

        /// <summary>
        /// Restored to a fresh instance in OnDeserializedMethod when a stored document has no value
        /// for it.
        /// </summary>
        [DataMember (Name = "SmartConfig")]
        private SmartConfig smartConfig;

        /// <summary>
        /// Not persisted; RecipeViewItems builds it on first access from RecipeItems.
        /// </summary>
        private PHIObservableCollection<RcpItem> recipeItemsPoco;

        /// <summary>
        /// While true, the property setters skip SetChanging and raise only SetChanged.
        /// </summary>
        private bool inUndoRedo = false;

        /// <summary>
        /// Static, so one handler chain is shared by all documents; the UpdateMTVDynamicEvent
        /// accessors update it with compare-and-swap.
        /// </summary>
        private static UpdateMTVDynamicHandler UpdateMTVDynamicEventStatic;

        private bool disposed;

        /// <summary>
        /// Sets non-null defaults. A data-contract deserializer does not run constructors, which is
        /// why OnDeserializedMethod repeats the defaults for the trigger strings and smartConfig.
        /// </summary>
        public RecipeDocument()
        {
            this.recipeItemList = new List<RcpItem>();

            this.recipePath = string.Empty;

            this.triggerSave = string.Empty;

            this.triggerLoad = string.Empty;

            this.isRelativePath = true;

            this.smartConfig = new SmartConfig();
        }

        /// <summary>
        /// Handlers receive the document whose view needs filling.
        /// </summary>
        public delegate void FillView(RecipeDocument doc);

        /// <summary>
        /// Read-only list of Recipe Items
        /// </summary>
        public List<RcpItem> RecipeItems
        {
            private set
            {
                this.recipeItemList = value;
            }

            get
            {
                return this.recipeItemList;
            }
        }

        public string RecipePath
        {
            set
            {
                // Assigning an equal value returns without raising any change notification.
                if (this.recipePath == value)
                {
                    return;
                }

                // In the undo/redo branch the value is written and only SetChanged is raised.
                if (this.InUndoRedo)
                {
                    this.recipePath = value;

                    this.SetChanged("RecipePath");

                    return;
                }

                // SetChanging runs before the write, so the change is announced while the old
                // value is still in place.
                this.SetChanging("RecipePath");

                this.recipePath = value;

                this.SetChanged("RecipePath");
            }
            get
            {
                return this.recipePath;
            }
        }

        public RecipeSaveMode SaveMode
        {
            set
            {
                // SaveMode has no equality check, so assigning the current value still raises
                // SetChanging and SetChanged.
                if (this.InUndoRedo)
                {
                    saveMode = value;

                    base.SetChanged("SaveMode");

                    return;
                }

                base.SetChanging("SaveMode");

                saveMode = value;

                base.SetChanged("SaveMode");
            }
            get
            {
                return this.saveMode;
            }
        }

        public string TriggerSave
        {
            set
            {
                if (this.triggerSave == value)
                {
                    return;
                }

                if (InUndoRedo)
                {
                    this.triggerSave = value;

                    this.SetChanged("TriggerSave");

                    return;
                }

                this.SetChanging("TriggerSave");

                this.triggerSave = value;

                this.SetChanged("TriggerSave");
            }
            get
            {
                return this.triggerSave;
            }
        }

        public string TriggerLoad
        {
            set
            {
                if (this.triggerLoad == value)
                {
                    return;
                }

                if (InUndoRedo)
                {
                    this.triggerLoad = value;

                    this.SetChanged("TriggerLoad");

                    return;
                }

                this.SetChanging("TriggerLoad");

                this.triggerLoad = value;

                this.SetChanged("TriggerLoad");
            }
            get
            {
                return this.triggerLoad;
            }
        }

        public bool IsRelativePath
        {
            set
            {
                if (this.isRelativePath == value)
                {
                    return;
                }

                // In the undo/redo branch only the flag changes; RecipePath is left as it is.
                if (this.InUndoRedo)
                {
                    this.isRelativePath = value;

                    this.SetChanged("RelativePath");

                    return;
                }

                this.SetChanging("RelativePath");

                this.isRelativePath = value;

                // Rewrites the stored path to match the new mode through the RecipePath setter, so
                // that property raises its own notifications, nested between the RelativePath
                // SetChanging and SetChanged.
                this.RecipePath = Paths.ChangePathMode(this.RecipePath, this.Folder, this.isRelativePath);

                this.SetChanged("RelativePath");
            }
            get
            {
                return this.isRelativePath;
            }
        }

        public int TypeIndex
        {
            set
            {
                if (this.typeIndex == value)
                {
                    return;
                }

                if (InUndoRedo)
                {
                    this.typeIndex = value;

                    this.SetChanged("TypeIndex");

                    return;
                }

                this.SetChanging("TypeIndex");

                this.typeIndex = value;

                this.SetChanged("TypeIndex");
            }
            get
            {
                return this.typeIndex;
            }
        }

        public PHIObservableCollection<RcpItem> RecipeViewItems
        {
            get
            {
                // Built once from RecipeItems; when Save later replaces RecipeItems, this
                // collection is not rebuilt.
                if (null == this.recipeItemsPoco)
                {
                    this.recipeItemsPoco = new PHIObservableCollection<RcpItem>(this.RecipeItems);
                }

                return this.recipeItemsPoco;
            }
        }

        public override void Save()
        {
            // Copies the view's items back only when the view collection has been created;
            // otherwise RecipeItems is saved unchanged.
            if (null != this.recipeItemsPoco)
            {
                this.RecipeItems = new List<RcpItem>(this.RecipeViewItems);
            }

            base.Save();
        }

        /// <summary>
        /// Extension of the document file itself, distinct from the .rpf and .xml recipe data files
        /// this class writes and reads.
        /// </summary>
        protected override string Extension
        {
            get
            {
                return "rcp";
            }
        }

        public bool? LoadResult
        {
            get
            {
                return this.m_LoadRecipeResult;
            }
        }

        public bool? SaveResult
        {
            get
            {
                return this.m_SaveRecipeResult;
            }
        }

        public bool InUndoRedo
        {
            get
            {
                return this.inUndoRedo;
            }

            set
            {
                this.inUndoRedo = value;
            }
        }

        /// <summary>
        /// Both accessors retry until the field still holds the value read at the start of the
        /// attempt, so concurrent subscriptions are not lost.
        /// </summary>
        public event FillView FillViewEvent
        {
            add
            {
                FillView oldHandler;

                FillView newHandler;

                do
                {
                    oldHandler = m_FillViewEvent;

                    newHandler = (FillView)Delegate.Combine(oldHandler, value);
                }
                // For example, if another thread adds a handler after oldHandler was read,
                // CompareExchange returns that newer value, the comparison fails, and the loop
                // combines again from the current field.
                while (oldHandler != Interlocked.CompareExchange(
                                                         ref this.m_FillViewEvent,
                                                         newHandler,
                                                         oldHandler));
            }
            remove
            {
                FillView oldHandler;

                FillView newHandler;

                do
                {
                    oldHandler = this.m_FillViewEvent;

                    newHandler = (FillView)Delegate.Remove(
                                            oldHandler,
                                            value);
                }
                while (oldHandler != Interlocked.CompareExchange(
                                                         ref this.m_FillViewEvent,
                                                         newHandler,
                                                         oldHandler));
            }
        }

        /// <summary>
        /// Registers a lambda to be called whenever the recipe's view needs filling
        /// </summary>
        public void RegisterFillViewEvent(FillView handler)
        {
            // Registration is skipped while LogicalCompiler.ValidatingApplication is true.
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            // Removes every subscription whose method equals the handler's method before adding,
            // so registering the same method twice leaves one subscription.
            if (null != this.m_FillViewEvent)
            {
                this.UnregisterFillViewEvent(handler);
            }

            this.FillViewEvent += handler;
        }

        /// <summary>
        /// Unregisters the lambda supplied by the function RegisterFillViewEvent
        /// </summary>
        public void UnregisterFillViewEvent(FillView handler)
        {
            if (this.m_FillViewEvent == null)
            {
                return;
            }

            var delegateList = this.m_FillViewEvent.GetInvocationList();

            for (int i = 0; i < delegateList.Length; i++)
            {
                var @delegate = delegateList[i];

                // Matching is by Method alone, so subscriptions of the same method on different
                // target instances are all removed.
                if (@delegate.Method == handler.Method)
                {
                    this.FillViewEvent -= (FillView)@delegate;
                }
            }
        }

        /// <summary>
        /// Runs after data-contract deserialization and replaces missing values with the same
        /// defaults the constructor sets.
        /// </summary>
        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext context)
        {
            if (null == this.triggerSave)
            {
                this.triggerSave = string.Empty;
            }

            if (null == this.triggerLoad)
            {
                this.triggerLoad = string.Empty;
            }

            if (null == this.smartConfig)
            {
                this.smartConfig = new SmartConfig();
            }
        }

        /// <summary>
        /// Saves to the document's configured RecipePath.
        /// </summary>
        public void SaveRecipe()
        {
            SaveRecipe(this.RecipePath);
        }

        public void SaveRecipe(string sPath)
        {
            StringBuilder sb;

            Recipe recipe;

            GeneralTagEnumerator tagEnumerator;

            ITag triggerTag = null;

            // trigger has priority
            if (!string.IsNullOrEmpty(sPath)
                && '@' == sPath.ToString()[0])
            {
                // search for it first
                triggerTag = TagManager.GetITag(sPath);
            }

            // When the '@' lookup finds a tag, its string value replaces sPath; when no tag is
            // found, the '@' path continues unchanged.
            if (null != triggerTag)
            {
                sPath = triggerTag.Value.ValueString;
            }

            // The result starts as true and later steps only ever set it to false.
            this.m_SaveRecipeResult = true;

            if (string.IsNullOrEmpty(sPath))
            {
                this.m_SaveRecipeResult = false;

                return;
            }

            // Uri combination returns an absolute sPath unchanged and resolves a relative one
            // against the base. For example, base "C:\Proj\Recipes\" with "batch1" gives
            // "C:\Proj\Recipes\batch1"; without the trailing separator, Uri replaces the base's
            // last segment instead.
            if (this.IsRelativePath)
            {
                sPath = new Uri(new Uri(this.Folder), sPath).LocalPath;
            }
            else
            {
                sPath = new Uri(new Uri(Paths.ProjectPath), sPath).LocalPath;
            }

            // Builds one expression naming every listed tag, with items that have an empty TagName
            // skipped. For example, items "Temp", "", "Speed" give "@Temp+@Speed+".
            sb = new StringBuilder();

            foreach (var rcpItem in this.RecipeItems)
            {
                if (!string.IsNullOrEmpty(rcpItem.TagName))
                {
                    sb.Append(string.Format("{0}{1}+", '@', rcpItem.TagName));
                }
            }

            tagEnumerator = new GeneralTagEnumerator(sb.ToString(), null);

            recipe = new Recipe();

            // Each tag the enumerator yields is looked up and added to the recipe. A failure on
            // one tag is logged and sets the result to false, but the remaining tags are still
            // collected.
            while (tagEnumerator.MoveNext())
            {
                try
                {
                    var tag = tagEnumerator.FindTag(tagEnumerator.Current);

                    recipe.AddItems(tag);
                }
                catch (Exception x)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound, x);

                    this.m_SaveRecipeResult = false;
                }
            }

            // Disposed explicitly because it is not wrapped in a using block; an exception thrown
            // earlier in this method would skip this call.
            tagEnumerator.Dispose();

            tagEnumerator = null;

            sb = null;

            // Any SaveMode other than RPF or XML writes nothing and leaves SaveResult true.
            switch (this.SaveMode)
            {
                case RecipeSaveMode.RPF:
                    this.SaveRPF (sPath, recipe);

                    return;
                case RecipeSaveMode.XML:
                    this.SaveXML (sPath, recipe);

                    return;
            }
        }

        private void SaveRPF(string sPath, Recipe recipe)
        {
            FileStream fs = null;

            StreamWriter sw = null;

            string dirName, fileName, message;

            try
            {
                if (string.IsNullOrEmpty(sPath))
                {
                    this.m_SaveRecipeResult = false;

                    return;
                }

                // A path still starting with '@' here is read as a full tag path without the '@',
                // and that tag's value becomes the file path.
                if (sPath.StartsWith("@"))
                {
                    sPath = TagManager.GetFromFullPath(sPath.Substring(1), false).Value.Value.ToString();
                }

                // Only the file-name part is checked for a dot, so a dotted folder name is not
                // taken as an extension. For example, "C:/d.x/batch" gives "\batch" and becomes
                // "C:/d.x/batch.rpf", while "C:\data\batch.v2.xml" becomes "C:\data\batch.v2.rpf".
                fileName = sPath.Replace("/", "\\");

                if (fileName.Contains("\\"))
                {
                    fileName = fileName.Substring(fileName.LastIndexOf("\\"));
                }

                if (!fileName.Contains('.'))
                {
                    sPath = sPath + ".rpf";
                }
                else if (!fileName.EndsWith(".rpf", StringComparison.CurrentCultureIgnoreCase))
                {
                    sPath = sPath.Substring(0, sPath.LastIndexOf('.')) + ".rpf";
                }

                // An IOException while creating the directory is logged with the directory and
                // document names and ends the save; other exceptions reach the outer catch.
                dirName = System.IO.Path.GetDirectoryName(sPath);

                if (!Directory.Exists(dirName))
                {
                    try
                    {
                        Directory.CreateDirectory(dirName);
                    }
                    catch (IOException)
                    {
                        message = string.Format(StringTable.Recipe_Save_Error_Directory, dirName, this.Name);

                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, message);

                        this.m_SaveRecipeResult = false;

                        return;
                    }
                }

                // FileMode.Create overwrites an existing file of the same name.
                fs = new FileStream(sPath, FileMode.Create);

                sw = new StreamWriter(fs);

                // Writes one line per item through WriteToFile; LoadRPF reads each line back with
                // RecipeItem.ReadFromFile.
                foreach (RecipeItem item in recipe.Items)
                {
                    sw.WriteLine(item.WriteToFile());
                }

                message = string.Format(StringTable.SVRecipe_SuccessfulSave, sPath);

                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe, message);
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, string.Format(StringTable.RecipeDocument_ErrorProcessingDocument, this.Name), e);

                this.m_SaveRecipeResult = false;
            }
            finally
            {
                // The writer is closed before the stream so its buffered text is flushed into the
                // file first.
                if (null != sw)
                {
                    sw.Close();

                    sw.Dispose();

                    sw = null;
                }

                if (null != fs)
                {
                    fs.Close();

                    fs.Dispose();

                    fs = null;
                }
            }
        }

        /// <summary>
        /// Applies the same extension rule as SaveRPF with ".xml", but does not resolve '@' paths.
        /// </summary>
        private void SaveXML(string sPath, Recipe recipe)
        {
            FileStream fs = null;

            string fileName, message;

            try
            {
                if (string.IsNullOrEmpty(sPath))
                {
                    this.m_SaveRecipeResult = false;

                    return;
                }

                fileName = sPath.Replace("/", "\\");

                if (fileName.Contains("\\"))
                {
                    fileName = fileName.Substring(fileName.LastIndexOf("\\"));
                }

                if (!fileName.Contains('.'))
                {
                    sPath = sPath + ".xml";
                }
                else if (!fileName.EndsWith(".xml", StringComparison.CurrentCultureIgnoreCase))
                {
                    sPath = sPath.Substring(0, sPath.LastIndexOf('.')) + ".xml";
                }

                // Unlike SaveRPF, a directory-creation failure here has no inner handler; it goes
                // to the outer catch, which logs it and sets the result to false.
                if (Directory.Exists(System.IO.Path.GetDirectoryName(sPath)) == false)
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(sPath));
                }

                fs = new FileStream(sPath, FileMode.Create);

                // Serializes the whole Recipe with XmlSerializer; LoadXML deserializes with the
                // same type, so the two must stay in step.
                var ser = new XmlSerializer(typeof(Recipe));

                ser.Serialize(fs, recipe);

                message = string.Format(StringTable.SVRecipe_SuccessfulSave, sPath);

                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe, message);
            }
            catch (Exception x)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, string.Format(StringTable.RecipeDocument_ErrorProcessingDocument, this.Name), x);

                this.m_SaveRecipeResult = false;
            }
            finally
            {
                if (null != fs)
                {
                    fs.Close();

                    fs.Dispose();

                    fs = null;
                }
            }
        }

        /// <summary>
        /// Recursively flattens a tag, a vector or a tag manager into result, in enumeration order,
        /// keeping at most maxCount tags. The same list is passed down every recursive call and
        /// returned.
        /// </summary>
        private List<ITag> GetITagFromITypeString(
            ITypeString typeString,
            int maxCount,
            List<ITag> result)
        {
            bool isCreated = false;

            bool isUsed = false;

            var managerManager = typeString as TagManager;

            var vector = typeString as AbstractVector;

            var dynamicVector = typeString as DynamicVector;

            if (result == null)
            {
                result = new List<ITag>();
            }

            // A plain tag is added only while result holds fewer than maxCount entries. Vectors
            // and managers are still walked after the limit is reached, but their tags are not
            // added.
            if (typeString is ITag)
            {
                if (result.Count < maxCount)
                {
                    result.Add(typeString as ITag);
                }
            }
            else if (null != vector)
            {
                // A dynamic vector is grown up to maxCount elements before enumeration. For
                // example, a Size1 of 3 with maxCount 5 adds two elements; a Size1 of 5 or more
                // adds none.
                if (null != dynamicVector)
                {
                    // The mutex is named after the vector's atomic name, so every instance growing
                    // the same vector is serialized. When the mutex already exists, this waits for
                    // its owner to release it.
                    // The vector keeps its one mutex, as the driver engines use it, so no handle
                    // is made per call.
                    if (dynamicVector.mutex == null)
                    {
                        // isCreated reports whether this call created the named mutex; only in
                        // that case does the calling thread already own it.
                        dynamicVector.mutex = new Mutex(true, typeString.AtomicName, out isCreated);
                    }

                    // When the mutex object came from an earlier call or already existed,
                    // isCreated is false, so WaitOne is needed to take ownership before growing
                    // the vector.
                    if (!isCreated)
                    {
                        isCreated = dynamicVector.mutex.WaitOne();
                    }

                    try
                    {
                        for (int i = dynamicVector.Size1.ValueInt;
                             i < maxCount;
                             i++)
                        {
                            // An exception from Add ends the growth loop early and is swallowed;
                            // the elements already added remain.
                            dynamicVector.Add(false, true);

                            isUsed = true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // The mutex is released in finally, and listeners are notified through
                        // OnUpdateMTVDynamic only when at least one element was added.
                        dynamicVector.mutex.ReleaseMutex();

                        if (isUsed)
                        {
                            this.OnUpdateMTVDynamic(typeString.AtomicName);
                        }
                    }
                }

                // Anyways we can reset (rewind) to navigate this vector from the beginning
                vector.Reset();

                // Each element is passed back into this method, so nested vectors and managers are
                // flattened too.
                while (vector.MoveNext())
                {
                    var iteTypeStr = vector.Current;

                    this.GetITagFromITypeString(iteTypeStr, maxCount, result);
                }
            }
            else if (null != managerManager)
            {
                // A child that is not an ITypeString becomes null, matches none of the branches in
                // the recursive call, and adds nothing.
                for (int i = 0; i < managerManager.Tags.Count; i++)
                {
                    var child = managerManager.Tags[i] as ITypeString;

                    this.GetITagFromITypeString(child, maxCount, result);
                }
            }

            return result;
        }

        public void LoadRecipe()
        {
            this.LoadRecipe(this.RecipePath);
        }

        /// <summary>
        /// Resolves the path, reads the recipe in the format chosen by SaveMode, then writes each
        /// stored value into the tag that matches the document's items.
        /// </summary>
        public void LoadRecipe(string sPath)
        {
            List<ITag> recipeItemManagers;

            Recipe recipe;

            ITag triggerTag;

            try
            {
                // trigger has priority
                if (!string.IsNullOrEmpty(sPath)
                    && '@' == sPath.ToString()[0])
                {
                    // search for it first
                    triggerTag = TagManager.GetITag(sPath);

                    // When the lookup finds nothing, the '@' path continues unchanged into path
                    // resolution.
                    if (null != triggerTag)
                    {
                        sPath = triggerTag.Value.ValueString;
                    }
                }

                this.m_LoadRecipeResult = true;

                // Resolves the path against the folder or project path exactly as SaveRecipe does.
                if (this.IsRelativePath)
                {
                    sPath = new Uri(new Uri(this.Folder), sPath).LocalPath;
                }
                else
                {
                    sPath = new Uri(new Uri(Paths.ProjectPath), sPath).LocalPath;
                }

                recipe = null;

                // Any other SaveMode leaves recipe null, so the load is reported as failed.
                switch (this.SaveMode)
                {
                    case RecipeSaveMode.RPF:
                        recipe = this.LoadRPF (sPath);

                        break;
                    case RecipeSaveMode.XML:
                        recipe = this.LoadXML (sPath);

                        break;
                }

                if (null == recipe)
                {
                    this.m_LoadRecipeResult = false;

                    return;
                }

                // Dynamic vectors are cleared before values are written, so a load replaces their
                // earlier contents instead of adding to them. ResolveRecipeTags then looks up each
                // stored item's tag.
                this.ClearDynamicVectors();

                this.ResolveRecipeTags(recipe);

                recipeItemManagers = new List<ITag>();

                // Collects every tag that each item's TagName refers to.
                foreach (var rcpItem in this.RecipeItems)
                {
                    recipeItemManagers.AddRange(TagManager.GetAllITags(rcpItem.TagName, null));
                }

                foreach (var tag in recipeItemManagers)
                {
                    var filter = new TagNameFilter();

                    // Only the segment after the first '/' is compared. For example, "Mgr/Temp" is
                    // matched as "Temp", and "A/B/C" as "B".
                    filter.tagName = tag.Name.ValueString;

                    if (filter.tagName.Contains('/'))
                    {
                        filter.tagName = filter.tagName.Split('/')[1];
                    }

                    // If several stored items match, the first one in file order is used; a tag
                    // with no match is skipped.
                    var recipeItem = recipe.Items.FirstOrDefault(filter.MatchesTagName);

                    if (null == recipeItem)
                    {
                        continue;
                    }

                    try
                    {
                        if (null != tag && null != recipeItem.Value)
                        {
                            object value = recipeItem.Value;

                            // A DateTime tag whose stored value parses as a long is given a
                            // DateTime built from that tick count; for example, "0" gives
                            // DateTime.MinValue. Any other value is passed through unchanged.
                            if (EnumTagType.DateTime == tag.Type
                                && long.TryParse(recipeItem.Value.ToString(), out long ticks))
                            {
                                value = new DateTime(ticks);
                            }

                            // The engine info is created on first use, and its Info is set to the
                            // document name only at that point.
                            if (null == this.m_EngineInfo)
                            {
                                this.m_EngineInfo = new EngineInfo(RecipeUtil.RecipeEngine);

                                this.m_EngineInfo.Info = this.Name;
                            }

                            tag.SetValueWithEngineInfo(value, this.m_EngineInfo);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure on one tag is logged and marks the load as failed, while the
                        // remaining tags are still written.
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, string.Format(StringTable.RecipeDocument_ErrorProcessingDocument, this.Name), e);

                        this.m_LoadRecipeResult = false;
                    }
                }

                // Called once, after every value has been written.
                TagManager.SaveLateManagersList();
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, string.Format(StringTable.RecipeDocument_ErrorProcessingDocument, this.Name), e);

                this.m_LoadRecipeResult = false;
            }
        }

        /// <summary>
        /// Clears the dynamic vector behind each item that has a TagName; names that do not return
        /// a dynamic vector are skipped.
        /// </summary>
        private void ClearDynamicVectors()
        {
            foreach (RcpItem rcp in this.RecipeItems)
            {
                if (string.IsNullOrEmpty(rcp.TagName))
                {
                    continue;
                }

                DynamicVector dv = TagManager.GetDynamicVector(rcp.TagName);

                if (dv != null)
                {
                    dv.Clear();
                }
            }
        }

        private void ResolveRecipeTags(Recipe recipe)
        {
            ITag tag;

            TagEnumerator tagEnumerator = null;

            if (recipe == null)
            {
                return;
            }

            foreach (RecipeItem rcp in recipe.Items)
            {
                try
                {
                    tag = TagManager.GetRuntimeTagFromTagName(rcp.TagName) as ITag;

                    if (null == tag || TagManager.IsDummyTag(tag))
                    {
                        tagEnumerator = new TagEnumerator(string.Format("{0}{1}", '@', rcp.TagName), null);

                        if (tagEnumerator.MoveNext())
                        {
                            var tagEnumerator2 = new GeneralTagEnumerator(string.Format("{0}{1}", '@', rcp.TagName), null);

                            try
                            {
                                tag = tagEnumerator2.FindTag(tagEnumerator.Current, true, false) as ITag;
                            }
                            finally
                            {
                                tagEnumerator2.Dispose();
                            }
                        }

                        // The enumerator is nulled after disposal so the finally block does not
                        // dispose it a second time; the finally block handles the case where an
                        // exception skips these lines.
                        tagEnumerator.Dispose();

                        tagEnumerator = null;
                    }
                }
                catch
                {
                    // do nothing
                }
                finally
                {
                    if (null != tagEnumerator)
                    {
                        tagEnumerator.Dispose();

                        tagEnumerator = null;
                    }
                }
            }
        }

        private Recipe LoadRPF(string sPath)
        {
            Stream ns = null;

            StreamReader sr = null;

            Recipe rcp = null;

            string fileName;

            string message;

            try
            {
                if (string.IsNullOrEmpty(sPath))
                {
                    return null;
                }

                // An '@' path is replaced by the value of the tag at that full path, as in
                // SaveRPF.
                if (sPath.StartsWith("@"))
                {
                    sPath = TagManager.GetFromFullPath(sPath.Substring(1), false).Value.Value.ToString();
                }

                fileName = sPath.Replace("/", "\\");

                if (fileName.Contains("\\"))
                {
                    fileName = fileName.Substring(fileName.LastIndexOf("\\"));
                }

                // Applies the same ".rpf" extension rule as SaveRPF, so a save and a load of the
                // same path use the same file.
                if (!fileName.Contains('.'))
                {
                    sPath += ".rpf";
                }
                else if (!fileName.EndsWith(".rpf", StringComparison.CurrentCultureIgnoreCase))
                {
                    sPath = sPath.Substring(0, sPath.LastIndexOf('.')) + ".rpf";
                }

                // A missing file is logged and null is returned, which LoadRecipe reports as a
                // failed load.
                if (!Paths.Exists(sPath))
                {
                    message = string.Format(StringTable.RecipeLoad_FileNotFound, sPath);

                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, message);

                    return null;
                }

                ns = Paths.GetStream(sPath, FileMode.Open);

                sr = new StreamReader(ns);

                rcp = new Recipe();

                // Reads one item per line until the end of the stream; lines for which
                // ReadFromFile returns null are skipped.
                while (!sr.EndOfStream)
                {
                    var rcpItm = RecipeItem.ReadFromFile(sr.ReadLine());

                    if (rcpItm != null)
                    {
                        rcp.Items.Add(rcpItm);
                    }
                }
            }
            catch (Exception x)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, string.Format(StringTable.RecipeDocument_ErrorProcessingDocument, this.Name), x);

                // On any exception the partly filled recipe is discarded and null is returned.
                rcp = null;
            }
            finally
            {
                // The reader is closed before the underlying stream, mirroring the order in
                // SaveRPF.
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                    sr = null;
                }

                if (ns != null)
                {
                    ns.Close();
                    ns.Dispose();
                    ns = null;
                }
            }

            return rcp;
        }

        /// <summary>
        /// Uses the path as given; unlike LoadRPF, it applies no '@' lookup, no extension change
        /// and no existence check.
        /// </summary>
        private Recipe LoadXML(string sPath)
        {
            FileStream fs = null;

            Recipe recipe = null;

            try
            {
                if (string.IsNullOrEmpty(sPath))
                {
                    return null;
                }

                // FileShare.Read lets other readers open the file while it is being read.
                fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.Read);

                var ser = new XmlSerializer(typeof(Recipe));

                // The as cast yields null if the deserialized object is not a Recipe, and
                // LoadRecipe then reports failure.
                recipe = ser.Deserialize(fs) as Recipe;

                return recipe;
            }
            catch (Exception x)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, string.Format(StringTable.RecipeDocument_ErrorLoadingDocument, this.Name), x);
            }
            finally
            {
                if (null != fs)
                {
                    fs.Close();

                    fs.Dispose();

                    fs = null;
                }
            }

            // Reached only after an exception, when recipe is still null.
            return recipe;
        }

        /// <summary>
        /// Returns the Editor Reference (Document Name) for Logging
        /// </summary>
        /// <returns></returns>
        public override EditorReference GetEditorReference()
        {
            return new RecipeEditorReference(this.Name);
        }

        /// <summary>
        /// Adds the info text to the reference built from this document's name.
        /// </summary>
        public EditorReference GetEditorReference(string info)
        {
            return new RecipeEditorReference(this.Name, info);
        }
        /// <summary>
        /// Builds a reference with the caller's name instead of this document's name.
        /// </summary>
        public EditorReference GetEditorReference(string Name, string info)
        {
            return new RecipeEditorReference(Name, info);
        }

        public void OnUpdateMTVDynamic(string tagName)
        {
            // The handler chain is copied into a local first, so an unsubscribe on another thread
            // between the null check and the call cannot make the call fail.
            var current = UpdateMTVDynamicEventStatic;

            if (current != null)
            {
                current(tagName);
            }
        }

        /// <summary>
        /// Removes earlier subscriptions of the same method first, so a handler is registered only
        /// once.
        /// </summary>
        public static void RegisterOnUpdateMTVDynamic(UpdateMTVDynamicHandler handler)
        {
            UnregisterOnUpdateMTVDynamic(handler);

            UpdateMTVDynamicEvent += handler;
        }

        public static void UnregisterOnUpdateMTVDynamic(UpdateMTVDynamicHandler handler)
        {
            if (UpdateMTVDynamicEventStatic == null)
            {
                return;
            }

            var delegateList = UpdateMTVDynamicEventStatic.GetInvocationList();

            for (int i = 0; i < delegateList.Length; i++)
            {
                var @delegate = delegateList[i];

                // Matching is by Method, so every subscription of that method is removed, whatever
                // its target instance.
                if (@delegate.Method == handler.Method)
                {
                    UpdateMTVDynamicEvent -= (UpdateMTVDynamicHandler)@delegate;
                }
            }
        }

        /// <summary>
        /// Compares by method name alone, so any registered handler whose method has the same name
        /// counts as registered, whatever its declaring type or target.
        /// </summary>
        public bool IsOnUpdateMTVDynamicEventHandlerRegistered(UpdateMTVDynamicHandler prospectiveHandler)
        {
            if (UpdateMTVDynamicEventStatic == null)
            {
                return false;
            }

            var delegates = UpdateMTVDynamicEventStatic.GetInvocationList();

            for (var i = 0; i < delegates.Length; i++)
            {
                if (((UpdateMTVDynamicHandler)delegates[i]).Method.Name == prospectiveHandler.Method.Name)
                {
                    // found it
                    return true;
                }
            }

            return false;
        }

        public delegate void UpdateMTVDynamicHandler(string tagName);

        /// <summary>
        /// Static event whose accessors use the same compare-and-swap retry loop as FillViewEvent,
        /// here on the shared static field.
        /// </summary>
        public static event UpdateMTVDynamicHandler UpdateMTVDynamicEvent
        {
            add
            {
                UpdateMTVDynamicHandler oldHandler;

                UpdateMTVDynamicHandler newHandler;

                do
                {
                    oldHandler = UpdateMTVDynamicEventStatic;

                    newHandler = (UpdateMTVDynamicHandler)Delegate.Combine(oldHandler, value);
                }
                while (oldHandler != Interlocked.CompareExchange(
                                                  ref UpdateMTVDynamicEventStatic,
                                                  newHandler,
                                                  oldHandler));
            }

            remove
            {
                UpdateMTVDynamicHandler oldHandler;

                UpdateMTVDynamicHandler newHandler;

                do
                {
                    oldHandler = UpdateMTVDynamicEventStatic;

                    newHandler = (UpdateMTVDynamicHandler)Delegate.Remove(oldHandler, value);
                }
                while (oldHandler != Interlocked.CompareExchange(
                                                  ref UpdateMTVDynamicEventStatic,
                                                  newHandler,
                                                  oldHandler));
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // A second call returns at once because disposed is set after the first call
            // completes.
            if (disposed)
            {
                return;
            }

            int i;

            if (disposing)
            {
                if (null != this.recipeItemList)
                {
                    // Each item is disposed and its slot nulled before the list is cleared and
                    // dropped.
                    for (i = 0; i < this.recipeItemList.Count; i++)
                    {
                        this.recipeItemList[i].Dispose();

                        this.recipeItemList[i] = null;
                    }

                    this.recipeItemList.Clear();

                    this.recipeItemList = null;
                }

                // The view collection's items are disposed the same way.
                if (null != this.recipeItemsPoco)
                {
                    for (i = 0; i < this.recipeItemsPoco.Count; i++)
                    {
                        this.recipeItemsPoco[i].Dispose();

                        this.recipeItemsPoco[i] = null;
                    }

                    this.recipeItemsPoco.Clear();

                    this.recipeItemsPoco = null;
                }

                if (null != this.m_EngineInfo)
                {
                    this.m_EngineInfo.Dispose();

                    this.m_EngineInfo = null;
                }

                this.recipePath = null;

                this.triggerLoad = null;

                this.triggerSave = null;

                this.m_SaveRecipeResult = null;
            }

            // The base class is disposed whether or not disposing is true; disposed is set only
            // after that call returns.
            base.Dispose(disposing);
            this.disposed = true;
        }

        /// <summary>
        /// Holds the tag name to compare, so MatchesTagName can be passed as the predicate to
        /// FirstOrDefault.
        /// </summary>
        private sealed class TagNameFilter
        {
            public string tagName;

            internal bool MatchesTagName(RecipeItem rcp)
            {
                // Both names are upper-cased before comparison, so "temp" matches "TEMP".
                return rcp.TagName.ToUpper() == tagName.ToUpper();
            }
        }
    }
}
