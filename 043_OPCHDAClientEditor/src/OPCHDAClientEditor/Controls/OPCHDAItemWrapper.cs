/*
 * Wraps one OPC HDA item's properties object, which its ItemAllocator holds as Selected, so that a
 * WPF list can bind to and edit it. Each setter ignores a null or unchanged value, raises
 * PropertyChanging (which pushes an undo memento onto the view), writes the properties object,
 * then raises PropertyChanged (which marks the view's document dirty). The start and end times are
 * each held as a text value, a date and an index choosing between them; the setters keep the three
 * in step and use View.InUndoRedo so that nested updates add no extra mementos. Renaming a tag is
 * checked against the other items in the view, and changing the item address rewrites the Comm
 * value of the matching tags. ItemObject clones the properties object on first read and caches the
 * copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OPCHDAClientEditor.OPCHDAKernel;
using Editors;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using Editors.Controls;
using ConfigSuite.ProjectSettings;
using WPFHelpers.Dialogs;
using System.Windows;
using WPFHelpers;
using WPFHelpers.Controls;
using Kernel.Helpers;

namespace OPCHDAClientEditor.Controls
{
    /// <summary>
    /// Edits go through this wrapper so that every change can be undone and marks the document
    /// dirty; the wrapped data is always read as OPCHDAItemProperties.
    /// </summary>
    public class OPCHDAItemWrapper : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by CloneHDAItem after a clone attempt on an ICloneable item; it receives the
        /// source object, not the copy.
        /// </summary>
        public event CloneHDAItemDelegate OnCloneHDAItem;
        /// <summary>
        /// True for wrappers built around a freshly created item, false for those wrapping existing
        /// data.
        /// </summary>
        private bool new_item = true;
        private OPCHDAView view;
        /// <summary>
        /// Shared by all wrappers; the constructors without data each ask it for a new item.
        /// </summary>
        private static OPCHDAFactory factory = new OPCHDAFactory();
        private IItemAllocator itemAllocator;
        /// <summary>
        /// Tag held just before the latest rename.
        /// </summary>
        private string OldTag;
        /// <summary>
        /// While true, every PropertyChanging pushes a memento onto the view's undo list.
        /// </summary>
        private bool raised_event = true;

        /// <summary>
        /// Raw text behind StartTimeValue; the getter reformats it on read.
        /// </summary>
        private string CompleteStartTime;
        private string CompleteEndTime;

        public string[] syncList = new string[2];
        
        #region InterfaceNotification

        // Interface
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Ejecuta el evento con sus parametros.
        /// </summary>
        /// <param name="propertyName">Parametros del evento.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Crear un nuevo evento con el parametro de entrada
                PropertyChangedEventArgs ev = new PropertyChangedEventArgs(propertyName);

                // Ejecutar el evento
                PropertyChanged(this, ev);
            }
        }

        /// <summary>
        /// Subscribed to this wrapper's own PropertyChanged and, for wrappers over existing data,
        /// to the allocator's as well, so any edit flags the document as unsaved.
        /// </summary>
        public void ProcessPropertyChanged(Object obj, PropertyChangedEventArgs e)
        {
            this.View.Document.IsDirty = true;
        }

        // Interface
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Ejecuta el evento con sus parametros.
        /// </summary>
        /// <param name="propertyName">Parametros del evento.</param>
        private void RaisePropertyChanging(string propertyName)
        {
            if (PropertyChanging != null)
            {
                // Crear un nuevo evento con el parametro de entrada
                PropertyChangingEventArgs ev = new PropertyChangingEventArgs(propertyName);

                // Ejecutar el evento
                PropertyChanging(this, ev);
            }
        }

        /// <summary>
        /// The memento has to be taken before the value is written, which is why every setter
        /// raises PropertyChanging ahead of its write.
        /// </summary>
        public void ProcessPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (raised_event)
            {
                this.View.PushOPCHDAListMemento(this, e.PropertyName);
            }
        }
        #endregion

        /// <summary>
        /// No view is set here, and index keeps its default of 0.
        /// </summary>
        public OPCHDAItemWrapper()
        {
            new_item = true;
            this.itemAllocator = new ItemAllocator<IOPCHDAItem>(factory.Create());

            PropertyChanged += new PropertyChangedEventHandler(ProcessPropertyChanged);
            PropertyChanging += new PropertyChangingEventHandler(ProcessPropertyChanging);
            StartList();
        }
        
        /// <summary>
        /// Index starts at -1 here, unlike the parameterless constructor.
        /// </summary>
        public OPCHDAItemWrapper(OPCHDAView view)
        {
            new_item = true;
            this.itemAllocator = new ItemAllocator<IOPCHDAItem>(factory.Create());

            PropertyChanged += new PropertyChangedEventHandler(ProcessPropertyChanged);
            PropertyChanging += new PropertyChangingEventHandler(ProcessPropertyChanging);

            this.view = view;

            StartList();
            index = -1;
        }

        /// <summary>
        /// The view is assigned before the time values are set up, because UpdateStartTimeValue and
        /// UpdateEndTimeValue can reach setters that read and write View.InUndoRedo. The handlers
        /// are attached only afterwards, so this setup pushes no memento and does not mark the
        /// document dirty.
        /// </summary>
        public OPCHDAItemWrapper(Object data, OPCHDAView view)
        {
            new_item = false;

            this.view = view;
            
            itemAllocator = new ItemAllocator<IOPCHDAItem>(data);

            // Initialize the start and end time values
            UpdateStartTimeValue((itemAllocator.Selected as OPCHDAItemProperties).StartTimeIndex);
            UpdateEndTimeValue((itemAllocator.Selected as OPCHDAItemProperties).EndTimeIndex);

            itemAllocator.PropertyChanged += new PropertyChangedEventHandler(ProcessPropertyChanged);

            PropertyChanged += new PropertyChangedEventHandler(ProcessPropertyChanged);
            PropertyChanging += new PropertyChangingEventHandler(ProcessPropertyChanging);

            StartList();
        }

        /// <summary>
        /// IsCloned is set after the chained constructor runs. Calling StartList a second time has
        /// no effect, since both entries already hold their values.
        /// </summary>
        public OPCHDAItemWrapper(OPCHDAView view, object item, bool bCloned)
            : this(item, view)
        {
            IsCloned = bCloned;
            StartList();
        }

        public IItemAllocator ItemAllocator
        {
            get
            {
                return itemAllocator;
            }
        }

        public bool IsNew
        {
            get
            {
                return new_item;
            }

            set
            {
                new_item = value;
            }
        }

        public OPCHDAView View
        {
            get
            {
                return this.view; 
            }
            set
            {
                this.view = value;
            }
        }
        
        /// <summary>
        /// Setting Tag ignores null and the current value, and strips a leading "@". A name already
        /// used by another item is rejected and the edited text box is reset.
        /// </summary>
        public string Tag
        {
            get
            {
                return (itemAllocator.Selected as OPCHDAItemProperties).Tag;
            }

            set
            {
                if (value == null) return;

                if (value == (itemAllocator.Selected as OPCHDAItemProperties).Tag) return;

                // For example, "@Pump1" becomes "Pump1" and is compared with the current tag
                // again.
                if (value.StartsWith("@"))
                {
                    value = value.Substring(1);

                    if (value == (itemAllocator.Selected as OPCHDAItemProperties).Tag) return;
                }

                // Reverts the text box in the list box item at this.Index to the current Tag, so
                // Index must match the item's position in View.OPCHDAList.
                if (IsTagInUse(value))
                {
                    WPFHelper.FindVisualChild<PhiTextBox>(WPFHelper.FindAllVisualChild<System.Windows.Controls.ListBoxItem>(View.OPCHDAList)[this.Index]).Valor = this.Tag;
                    return;
                }

                RaisePropertyChanging("Tag");
                // OldTag is copied into the properties only while that field is empty, so after
                // several renames it still holds the tag from before the first one.
                OldTag = ((OPCHDAItemProperties)this.ItemAllocator.Selected).Tag;
                if (string.IsNullOrEmpty(((OPCHDAItemProperties)this.ItemAllocator.Selected).OldTag))
                {
                    ((OPCHDAItemProperties)this.ItemAllocator.Selected).OldTag = OldTag;
                }
                ((OPCHDAItemProperties)this.ItemAllocator.Selected).Tag = value;
                RaisePropertyChanged("Tag");
            }
        }

        /// <summary>
        /// Reports a clash if the name or its bracket-free base matches any item's tag, ignoring
        /// case. It shows a message box for the first match and returns true.
        /// </summary>
        private bool IsTagInUse(string tag)
        {
            IEnumerator<WPFHelpers.DataVirtualization.DataWrapper<OPCHDAItemWrapper>> enumerator = null;
            string baseTag;
            baseTag = tag;
            // A bracket suffix is cut off, so "Pump[3]" is also checked as "Pump".
            if (baseTag.EndsWith("]"))
            {
                baseTag = baseTag.Substring(0, tag.LastIndexOf("["));
            }
            int count = 0;
            try
            {
                enumerator = View.Items.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var wrapper = enumerator.Current;

                    // Items with an empty tag never match.
                    if (string.IsNullOrEmpty(wrapper.Data.Tag))
                    {
                        continue;
                    }

                    if (tag.ToUpper() == wrapper.Data.Tag.ToUpper() || baseTag.ToUpper() == wrapper.Data.Tag.ToUpper())
                    {
                        count += 1;
                    }

                    // The count only grows, so the first match returns straight away.
                    if (count <= 0)
                    {
                        continue;
                    }

                    CustomMessageBox.Show(Application.Current.MainWindow, string.Format("The tag {0} is already in use", tag));
                    return true;
                }
            }
            finally
            {
                // The finally block disposes the enumerator on both the match and no-match paths.
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Setting Item also notifies ItemHda, which is derived from it. It then points every tag
        /// matching "@" + Tag at the new address.
        /// </summary>
        public string Item
        {
            get
            {
                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).Item;
            }
            set
            {
                if (value == null)
                {
                }
                else if (value == ((OPCHDAItemProperties)this.ItemAllocator.Selected).Item) { }
                else
                {
                    RaisePropertyChanging("Item");
                    ((OPCHDAItemProperties)this.ItemAllocator.Selected).Item = value;
                    RaisePropertyChanged("Item");
                    RaisePropertyChanged("ItemHda");

                    Kernel.Tag.TagEnumerator tagEnumerator = null;
                    try
                    {
                        // Walks the tags matched by "@" + Tag. The finally block disposes the
                        // enumerator even when the loop exits early.
                        tagEnumerator = new Kernel.Tag.GeneralTagEnumerator("@" + Tag, (Dictionary<string, string>)null);
                        while (tagEnumerator.MoveNext())
                        {
                            Kernel.Tag.TagManager tagManager = TagManager.GetManagerFromTagName(tagEnumerator.Current.MainTag);

                            // Reaching a tag with no manager ends the whole update, so later tags
                            // in the enumeration are left as they were.
                            if (tagManager == null)
                            {
                                return;
                            }

                            Kernel.Tag.ITag tag = tagManager.GetTag(Tag, false);
                            // The URI is built from the document name as Group, the OpcHDA server
                            // type as Server and the new Item. It is written into the tag's Comm
                            // value.
                            Kernel.Helpers.ICommURI commUri = new Kernel.Helpers.CommURI("");
                            commUri.Group = View.m_OPCHDADocument.Name;
                            commUri.Server = Kernel.Helpers.ServerType.OpcHDA.ToString();
                            commUri.Item = this.Item;
                            tag.Comm.Value = commUri.Uri;
                            ((IDisposable)commUri).Dispose();
                        }
                    }
                    finally
                    {
                        if (tagEnumerator != null)
                        {
                            tagEnumerator.Dispose();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads element 0 of Item with '-' as the separator. The setter replaces that element and
        /// assigns the result through Item, so undo, dirty marking and the tag update all still
        /// happen.
        /// </summary>
        public string ItemHda
        {
            get
            {
                return Kernel.Helpers.StringLine.GetElement(this.Item, 0, '-');
            }
            set
            {
                if (value == null) return;

                if (value != Kernel.Helpers.StringLine.GetElement(this.Item, 0, '-'))
                    this.Item = Kernel.Helpers.StringLine.SetElement(this.Item, 0, value, '-');
            }
        }

        /// <summary>
        /// Setting the start time as text also sets StartTimeValue and moves StartTimeIndex to 1.
        /// InUndoRedo is held true around those steps so that any StartTimeDate assignment they
        /// trigger pushes no second memento; the edit is recorded once under "StartTime".
        /// </summary>
        public string StartTime
        {
            get
            {
                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).StartTime;
            }
            set
            {
                if (value == null) return;

                if (value != ((OPCHDAItemProperties)this.ItemAllocator.Selected).StartTime)
                {
                    RaisePropertyChanging("StartTime");

                    ((OPCHDAItemProperties)this.ItemAllocator.Selected).StartTime = value;

                    this.View.InUndoRedo = true;
                    StartTimeValue = value;

                    if (StartTimeIndex != 1)
                        StartTimeIndex = 1;

                    this.View.InUndoRedo = false;
                    
                    RaisePropertyChanged("StartTime");
                }
            }
        }

        /// <summary>
        /// Mirrors StartTime for the end of the range, moving EndTimeIndex to 1.
        /// </summary>
        public string EndTime
        {
            get
            {
                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).EndTime;
            }
            set
            {
                if (value == null) return;
             
                if (value != ((OPCHDAItemProperties)this.ItemAllocator.Selected).EndTime)
                {
                    RaisePropertyChanging("EndTime");

                    ((OPCHDAItemProperties)this.ItemAllocator.Selected).EndTime = value;

                    this.View.InUndoRedo = true;
                    EndTimeValue = value;

                    if (EndTimeIndex != 1)
                        EndTimeIndex = 1;

                    this.View.InUndoRedo = false;
                    
                    RaisePropertyChanged("EndTime");
                }
            }
        }

        /// <summary>
        /// Values are compared through ToString, so dates that format to the same text count as
        /// unchanged. PropertyChanging is skipped while View.InUndoRedo is set, which is the case
        /// when this setter runs nested inside another time setter.
        /// </summary>
        public DateTime StartTimeDate
        {
            get
            {
                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).StartTimeDate;
            }
            set
            {
                if (value.ToString() != ((OPCHDAItemProperties)this.ItemAllocator.Selected).StartTimeDate.ToString())
                {
                    if (!this.View.InUndoRedo)
                    {
                        RaisePropertyChanging("StartTimeDate");
                    }
                        
                    ((OPCHDAItemProperties)this.ItemAllocator.Selected).StartTimeDate = value;
                    this.View.InUndoRedo = true;

                    StartTimeValue = value.ToString();
                    
                    // Choosing a date switches the start to index 0; InUndoRedo stays set so the
                    // nested index change adds no memento.
                    if (StartTimeIndex != 0)
                        StartTimeIndex = 0;

                    this.View.InUndoRedo = false;
                    RaisePropertyChanged("StartTimeDate");
                }
            }
        }

        /// <summary>
        /// Mirrors StartTimeDate for the end of the range, moving EndTimeIndex to 0.
        /// </summary>
        public DateTime EndTimeDate
        {
            get
            {
                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).EndTimeDate;
            }
            set
            {
                if (value.ToString() != ((OPCHDAItemProperties)this.ItemAllocator.Selected).EndTimeDate.ToString())
                {
                    if (!this.View.InUndoRedo)
                    {
                        RaisePropertyChanging("EndTimeDate");
                    }

                    ((OPCHDAItemProperties)this.ItemAllocator.Selected).EndTimeDate = value;
                    this.View.InUndoRedo = true;
                    EndTimeValue = value.ToString();

                    if (EndTimeIndex != 0)
                    {
                        EndTimeIndex = 0;
                    }
                    this.View.InUndoRedo = false;

                    RaisePropertyChanged("EndTimeDate");
                }
            }
        }

        /// <summary>
        /// A memento is pushed only when switching to index 2. The moves to 0 or 1 come from the
        /// date and text setters, which have already recorded the edit. The new index is copied
        /// into View.STIndex, and StartTimeValue is rebuilt to match it.
        /// </summary>
        public int StartTimeIndex
        {
            get
            {
                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).StartTimeIndex;
            }
            set
            {
                if (value == ((OPCHDAItemProperties)this.ItemAllocator.Selected).StartTimeIndex) return;

                if (value == 2)
                    RaisePropertyChanging("StartTimeIndex");

                ((OPCHDAItemProperties)this.ItemAllocator.Selected).StartTimeIndex = value;
                View.STIndex = ((OPCHDAItemProperties)this.ItemAllocator.Selected).StartTimeIndex;
                UpdateStartTimeValue(value);
                RaisePropertyChanged("StartTimeIndex");
            }
        }
        /// <summary>
        /// Mirrors StartTimeIndex, copying the value into View.ETIndex.
        /// </summary>
        public int EndTimeIndex
        {
            get
            {
                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).EndTimeIndex;
            }
            set
            {
                if (value == ((OPCHDAItemProperties)this.ItemAllocator.Selected).EndTimeIndex) return;

                if (value == 2)
                    RaisePropertyChanging("EndTimeIndex");

                ((OPCHDAItemProperties)this.ItemAllocator.Selected).EndTimeIndex = value;
                View.ETIndex = ((OPCHDAItemProperties)this.ItemAllocator.Selected).EndTimeIndex;
                UpdateEndTimeValue(value);

                RaisePropertyChanged("EndTimeIndex");
            }
        }

        /// <summary>
        /// Text starting with a digit is parsed with Convert.ToDateTime and re-emitted in the
        /// project's date-time format; any other text is returned as it is; an empty value gives
        /// "".
        /// </summary>
        public string StartTimeValue
        {
            get
            {
                if (!string.IsNullOrEmpty(CompleteStartTime))
                {
                    if ((char.IsNumber((CompleteStartTime)[0])))
                        return Convert.ToDateTime(CompleteStartTime).ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator);
                    else
                        return CompleteStartTime;
                }
                else
                    return "";
            }
            set
            {
                CompleteStartTime = value;
                RaisePropertyChanged("StartTimeValue");
            }
        }

        /// <summary>
        /// Same rules as StartTimeValue, applied to CompleteEndTime.
        /// </summary>
        public string EndTimeValue
        {
            get
            {
                if (!string.IsNullOrEmpty(CompleteEndTime))
                {
                    if ((char.IsNumber((CompleteEndTime)[0])))
                        return Convert.ToDateTime(CompleteEndTime).ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator);
                    else
                        return CompleteEndTime;
                }
                else
                    return "";
            }
            set
            {
                CompleteEndTime = value;
                RaisePropertyChanged("EndTimeValue");
            }
        }
        
        /// <summary>
        /// Rebuilds StartTimeValue for the given index: 0 shows the date, 1 the stored text, and
        /// any other value the localized "now" string.
        /// </summary>
        private void UpdateStartTimeValue(int timeIndex)
        {
            // Get start time in DateTime format
            DateTime startTime = StartTimeDate;

            // If date doesn't contain something
            if (startTime.ToString() == "1/1/0001 12:00:00 AM")
            {
                // Create datetime control
                DateTimeConfig dateTimeConfig = new DateTimeConfig();

                // Set start time in time dialog
                StartTimeDate = dateTimeConfig.DateTime;
            }

            // If the stored date was just filled in, the StartTimeDate setter will already have
            // moved StartTimeIndex to 0. The switch still uses the timeIndex argument, and its
            // assignment is the one left in StartTimeValue.
            switch (timeIndex)
            {
                case 0:
                    // Set start time in string format
                    startTime = StartTimeDate;
                    StartTimeValue = startTime.ToString();
                    break;
                case 1: // This is for own period
                    // Write the complete start time
                    StartTimeValue = StartTime;
                    break;
                default:
                    // Restore default value
                    StartTimeValue = ConfigSuite.Internationalization.StringTable.AlamDatesNow;
                    break;
            }
        }

        /// <summary>
        /// End-time counterpart of UpdateStartTimeValue, with the same index meanings.
        /// </summary>
        private void UpdateEndTimeValue(int timeIndex)
        {
            // Get end time in DateTime format
            DateTime endTime = EndTimeDate;    

            // If date doesn't contain something
            if (endTime.ToString() == "1/1/0001 12:00:00 AM")
            {
                // Create datetime control
                DateTimeConfig dateTimeConfig = new DateTimeConfig();

                // Set end time in time dialog
                EndTimeDate = dateTimeConfig.DateTime;
            }

            switch (timeIndex)
            {
                case 0:
                    // Set end time in string format
                    endTime = EndTimeDate;
                    EndTimeValue = endTime.ToString();
                    break;
                case 1: // This is for own period
                    // Write the complete end time
                    EndTimeValue = EndTime;
                    break;
                default:
                    // Restore default value
                    EndTimeValue = ConfigSuite.Internationalization.StringTable.AlamDatesNow;
                    break;
            }
        }


        #region ChildItemProperties
        /// <summary>
        /// A null type is replaced by "Raw" and written back into the properties when read. The
        /// read raises no event, so it does not mark the document dirty.
        /// </summary>
        public string ItemType
        {
            get
            {
                if (((OPCHDAItemProperties)this.ItemAllocator.Selected).ItemType == null)
                    ((OPCHDAItemProperties)this.ItemAllocator.Selected).ItemType = "Raw";

                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).ItemType;
            }
            set
            {
                if (value == null) return;

                if (value == ((OPCHDAItemProperties)this.ItemAllocator.Selected).ItemType) return;

                RaisePropertyChanging("ItemType");

                ((OPCHDAItemProperties)this.ItemAllocator.Selected).ItemType = value;
                RaisePropertyChanged("ItemType");
            }
        }
        public int NumValues
        {
            get
            {
                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).NumValues;
            }
            set
            {
                if (value == ((OPCHDAItemProperties)this.ItemAllocator.Selected).NumValues) return;

                RaisePropertyChanging("NumValues");

                ((OPCHDAItemProperties)this.ItemAllocator.Selected).NumValues = value;
                RaisePropertyChanged("NumValues");
            }
        }
        public int ResampleInterval
        {
            get
            {
                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).ResampleInterval;
            }
            set
            {
                if (value == ((OPCHDAItemProperties)this.ItemAllocator.Selected).ResampleInterval) return;

                RaisePropertyChanging("ResampleInterval");

                ((OPCHDAItemProperties)this.ItemAllocator.Selected).ResampleInterval = value;
                RaisePropertyChanged("ResampleInterval");
            }
        }
        /// <summary>
        /// A null Bounds reads as the string "False" and is stored back the same way.
        /// </summary>
        public string Bounds
        {
            get
            {
                if (((OPCHDAItemProperties)this.ItemAllocator.Selected).Bounds == null)
                    ((OPCHDAItemProperties)this.ItemAllocator.Selected).Bounds = "False";

                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).Bounds;
            }
            set
            {
                if (value == null) return;

                if (value == ((OPCHDAItemProperties)this.ItemAllocator.Selected).Bounds) return;

                RaisePropertyChanging("Bounds");

                ((OPCHDAItemProperties)this.ItemAllocator.Selected).Bounds = value;
                RaisePropertyChanged("Bounds");
            }
        }

        /// <summary>
        /// Fills the two choices that SyncIndex positions refer to: 0 for Synchronous and 1 for
        /// Asynchronous.
        /// </summary>
        public void StartList()
        {
            if (SyncList[0] != "Synchronous")
                SyncList[0] = "Synchronous";

            if (SyncList[1] != "Asynchronous")
                SyncList[1] = "Asynchronous";
        }

        public string[] SyncList
        {
            get
            {
                return syncList;
            }

            set
            {
                syncList = value;
            }
        }

        /// <summary>
        /// Read-only. It gives 0 only when Sync equals the Synchronous name, and 1 for any other
        /// string.
        /// </summary>
        public int SyncIndex
        {
            get
            {
                if (Sync == Kernel.Helpers.eSync.Synchronous.ToString())
                    return 0;
                else
                    return 1;
            }
        }

        /// <summary>
        /// A null Sync defaults to the Synchronous name, which is stored on read.
        /// </summary>
        public string Sync
        {
            get
            {
                if (((OPCHDAItemProperties)this.ItemAllocator.Selected).Sync == null)
                    ((OPCHDAItemProperties)this.ItemAllocator.Selected).Sync = Kernel.Helpers.eSync.Synchronous.ToString();

                return ((OPCHDAItemProperties)this.ItemAllocator.Selected).Sync;
            }
            set
            {
                if (value == null) return;

                if (value == ((OPCHDAItemProperties)this.ItemAllocator.Selected).Sync) return;

                RaisePropertyChanging("Sync");
                ((OPCHDAItemProperties)this.ItemAllocator.Selected).Sync = value;
                RaisePropertyChanged("Sync");
            }
        }

        /// <summary>
        /// Builds a new list of the EnumItemType names on each read, sorted alphabetically rather
        /// than by value.
        /// </summary>
        public List<string> ItemTypes
        {
            get
            {
                List<string> itemslist = new List<string>();
                foreach (int i in Enum.GetValues(typeof(EnumItemType)))
                {
                    itemslist.Add(Enum.GetName(typeof(EnumItemType), i));
                }
                itemslist.Sort();
                return itemslist;
            }
        }
        #endregion

        #region Index
        /// <summary>
        /// Position of this item in the view's list, used by the Tag setter to find its list box
        /// item.
        /// </summary>
        private int index;

        public int Index
        {
            get
            {
                return index;
            }
            set
            { 
                index = value; 
            }
        }

        private bool isCloned = false;
        public bool IsCloned
        {
            get { return isCloned; }
            private set
            {
                isCloned = value;
            }
        }

        private bool isCloning = false;
        public bool IsCloning
        {
            get { return isCloning; }
            private set
            {
                isCloning = value;
            }
        }

        /// <summary>
        /// The first read clones the wrapped item and caches the copy. If the item is not
        /// ICloneable, or Clone returns null, IsCloned stays false, each read tries again, and the
        /// result is null. Wrappers built with bCloned true never clone and also return null.
        /// </summary>
        private object itemObject = null;
        public object ItemObject
        {
            get
            {
                if (!IsCloned)
                {
                    CloneHDAItem(ItemAllocator.Selected);
                }
                return itemObject;
            }
        }

        /// <summary>
        /// IsCloning is true while Clone and the event run. The event fires even when Clone returns
        /// null.
        /// </summary>
        protected void CloneHDAItem(object item)
        {
            object itemCloned = item;
            if (item is ICloneable)
            {
                IsCloning = true;
                itemObject = ((ICloneable)item).Clone();
                if (itemObject != null)
                {
                    IsCloned = true;
                }
                if (OnCloneHDAItem != null)
                    OnCloneHDAItem(this, itemCloned);
            }
            IsCloning = false;

        }

        #endregion
    }
}
