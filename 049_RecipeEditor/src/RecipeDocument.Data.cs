/*
 * Keeps the recipe's stored fields and wraps each editable one in a property that reports the
 * change around the assignment: SetChanging before it, unless an undo or redo is replaying, then
 * SetChanged after. The items reach the view through a collection built on first read, and Save
 * copies that collection back into RecipeItems before the base save runs. Fill-view handlers are
 * held in one delegate field and are matched by method when they are added or removed.
 */
using System.Runtime.Serialization;
using System.Windows.Controls;
using System.Windows.Documents;
using Editors;
using Kernel.Engine;
using Kernel.Logic;
using Kernel.Tag;
using RecipeEditor.Objects.Properties;

namespace RecipeEditor
{
    /// <summary>
    /// The recipe's stored settings and state, in the contract the Linux twin's RecipeDocument writes (096): the items,
    /// the file path and its save mode, the save and load triggers, the recipe type and the smart recipe configuration.
    /// </summary>
    public partial class RecipeDocument : AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Handlers get the document itself, so one handler can serve any document that raises it.
        /// </summary>
        public delegate void FillView(RecipeDocument doc);

        /// <summary>
        /// Filled once by the static constructor and read by CountTokensInLine to split a line into
        /// tokens.
        /// </summary>
        private static char[] TokenDelimiters;

        private static char[] SymbolChars;

        private static UpdateMTVDynamicHandler updateHandler;

        /// <summary>
        /// The DataMember names are the stored keys, so renaming a field keeps the saved format;
        /// isRelativePath, for example, is stored as "RelativePath".
        /// </summary>
        [DataMember(Name = "RecipeItems")]
        private List<RcpItem> recipeItems;

        [DataMember(Name = "RecipePath")]
        private string recipePath;

        [DataMember(Name = "SaveMode")]
        private RecipeSaveMode saveMode;

        [DataMember(Name = "TriggerSave")]
        private string triggerSave;

        [DataMember(Name = "TriggerLoad")]
        private string triggerLoad;

        [DataMember(Name = "RelativePath")]
        private bool isRelativePath;

        [DataMember(Name = "TypeIndex")]
        private int typeIndex;

        [DataMember(Name = "SmartConfig")]
        private SmartConfig smartConfig;

        /// <summary>
        /// Not a data member; it stays null until RecipeViewItems is first read.
        /// </summary>
        private WPFHelpers.Collections.RENRIVANObservableCollectionWpf<RcpItem> itemCollection;

        private EngineInfo engineInfo;

        /// <summary>
        /// Nullable, so SaveResult and LoadResult can report a third state besides true and false;
        /// Dispose sets saveSucceeded back to null.
        /// </summary>
        private bool? saveSucceeded;

        private bool? loadResult;

        /// <summary>
        /// Set by ColorAnchors for one call and cleared to null before that call returns.
        /// </summary>
        private List<Block> blocks;

        private RichTextBox editorBox;

        private FillView fillHandler;

        /// <summary>
        /// While this is true, the setters skip SetChanging but still call SetChanged.
        /// </summary>
        private bool inUndoRedo;

        /// <summary>
        /// Set after the first Dispose so that later calls return at once.
        /// </summary>
        private bool disposed;

        public List<RcpItem> RecipeItems
        {
            get { return recipeItems; }
            private set { recipeItems = value; }
        }

        public string RecipePath
        {
            get { return recipePath; }
            set
            {
                // Setting the same path again records nothing and raises no change notice.
                if (recipePath == value)
                    return;
                // While undo or redo replays a change, no new undo step is recorded.
                if (!InUndoRedo)
                    SetChanging("RecipePath");
                recipePath = value;
                SetChanged("RecipePath");
            }
        }

        public RecipeSaveMode SaveMode
        {
            get { return saveMode; }
            set
            {
                // This setter has no equality check, so assigning the current mode still calls
                // SetChanging and SetChanged.
                if (!InUndoRedo)
                    SetChanging("SaveMode");
                saveMode = value;
                SetChanged("SaveMode");
            }
        }

        public string TriggerSave
        {
            get { return triggerSave; }
            set
            {
                if (triggerSave == value)
                    return;
                if (!InUndoRedo)
                    SetChanging("TriggerSave");
                triggerSave = value;
                SetChanged("TriggerSave");
            }
        }

        public string TriggerLoad
        {
            get { return triggerLoad; }
            set
            {
                if (triggerLoad == value)
                    return;
                if (!InUndoRedo)
                    SetChanging("TriggerLoad");
                triggerLoad = value;
                SetChanged("TriggerLoad");
            }
        }

        /// <summary>
        /// Outside undo and redo, the stored path is converted to the new mode (its own undo step).
        /// </summary>
        public bool IsRelativePath
        {
            get { return isRelativePath; }
            set
            {
                if (isRelativePath == value)
                    return;
                // During undo or redo only the flag changes; RecipePath is not converted here.
                if (InUndoRedo)
                {
                    isRelativePath = value;
                    SetChanged("RelativePath");
                    return;
                }
                SetChanging("RelativePath");
                // The flag is set before the conversion so that ChangePathMode gets the new mode,
                // with Folder as the base directory.
                isRelativePath = value;
                // Goes through the RecipePath setter, so the converted path records its own change
                // inside the open RelativePath change.
                RecipePath = Kernel.Helpers.Paths.ChangePathMode(RecipePath, Folder, isRelativePath);
                SetChanged("RelativePath");
            }
        }

        public int TypeIndex
        {
            get { return typeIndex; }
            set
            {
                if (typeIndex == value)
                    return;
                if (!InUndoRedo)
                    SetChanging("TypeIndex");
                typeIndex = value;
                SetChanged("TypeIndex");
            }
        }

        public SmartConfig SmartConfig
        {
            get { return smartConfig; }
        }

        /// <summary>
        /// The rows the view edits, made from RecipeItems on first use; Save copies them back.
        /// </summary>
        public WPFHelpers.Collections.RENRIVANObservableCollectionWpf<RcpItem> RecipeViewItems
        {
            get
            {
                if (itemCollection == null)
                    itemCollection = new WPFHelpers.Collections.RENRIVANObservableCollectionWpf<RcpItem>(RecipeItems);
                return itemCollection;
            }
        }

        public override void Save()
        {
            // If the view was never built, RecipeItems is saved as it stands; otherwise it is
            // replaced with a new list of the view's rows.
            if (itemCollection != null)
                RecipeItems = new List<RcpItem>(itemCollection);
            base.Save();
        }

        public bool? LoadResult
        {
            get { return loadResult; }
        }

        public bool? SaveResult
        {
            get { return saveSucceeded; }
        }

        public bool InUndoRedo
        {
            get { return inUndoRedo; }
            set { inUndoRedo = value; }
        }

        public event FillView FillViewEvent
        {
            add { fillHandler += value; }
            remove { fillHandler -= value; }
        }

        /// <summary>
        /// A handler is kept once per method; nothing is attached while the application is being validated.
        /// </summary>
        public void RegisterFillViewEvent(FillView handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            // Removing first means that registering the same method twice leaves a single entry.
            UnregisterFillViewEvent(handler);
            FillViewEvent += handler;
        }

        public void UnregisterFillViewEvent(FillView handler)
        {
            // With no subscribers the field is null, and calling GetInvocationList on it would
            // throw.
            if (fillHandler == null)
                return;
            foreach (Delegate d in fillHandler.GetInvocationList())
            {
                // Only the method is compared, not the target, so handlers that bind the same
                // method on different objects are all removed together.
                if (d.Method == handler.Method)
                    FillViewEvent -= (FillView)d;
            }
        }
    }
}
