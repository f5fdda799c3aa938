/*
 * Keeps an editable, data-contract-serializable list of SmartItem objects with a content string
 * and a modified date, and reports every change in that list through the base container's changing
 * and changed notifications. SetNotficationChanges hooks the collection's changing and changed
 * events and each current item's property events. Items added later are hooked from the
 * collection-changed handler. Item events are rewrapped as child events under the name
 * "SmartItems". The InUndoRedo flag is pushed down to the items and suppresses collection-changing
 * notifications; Clone copies each item through its own Clone, and Dispose unhooks, disposes and
 * drops the items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite;
using System.Xml.Serialization;
using WPFHelpers.Controls;
using WPFHelpers.Collections;
using System.Runtime.Serialization;
namespace RecipeEditor.Objects.Properties
{
    /// <summary>
    /// Only the three DataMember fields are part of the contract; event subscriptions are not
    /// serialized, so a deserialized instance gets its handlers only once SetNotficationChanges
    /// runs.
    /// </summary>
    [DataContract(Name = "SmartConfig", Namespace = "RecipeEditor.Objects.Properties")]
    public class SmartConfig : Editors.AbstractPropertyContainer, ICloneable, Kernel.Tag.IReferencedObject
    {
        #region fields
        /// <summary>
        /// SetItems hands new contents to SetCollection on this same instance instead of replacing
        /// the field, so the collection-level handlers it registers stay on the object that raises
        /// the events.
        /// </summary>
        [DataMember(Name = "SmartItems")]
        private RENRIVANObservableCollectionWpf<SmartItem> m_cSmartItems;
        /// <summary>
        /// Starts as an empty string; Dispose sets it to null.
        /// </summary>
        [DataMember(Name = "SmartContent")]
        private String m_strSmartContent = "";
        /// <summary>
        /// Starts at DateTime.MinValue until a value is assigned; Clone copies it unchanged.
        /// </summary>
        [DataMember(Name = "ModifiedDate")]
        private DateTime m_cModifiedDate = DateTime.MinValue;
        /// <summary>
        /// Set at the end of Dispose so the release work runs only once.
        /// </summary>
        private bool m_bDisposed = false;
        #endregion

        #region constructors
        /// <summary>
        /// With the default true the list starts with one SmartItem built with the argument true;
        /// Clone passes false so the copy holds only cloned items. No handlers are registered here;
        /// SetNotficationChanges does that.
        /// </summary>
        public SmartConfig(bool addNewItem = true)
            : base()
        {
            this.m_cSmartItems = new RENRIVANObservableCollectionWpf<SmartItem>();
            if (addNewItem)
                this.SmartItems.Add(new SmartItem(true));
        }
        #endregion

        #region properties
        [ConfigSuite.AttributeHelper.IsChildCategorized(false)]
        [ConfigSuite.AttributeHelper.AttributeCategory("Category_Configuration")]
        [ConfigSuite.AttributeHelper.OrderCategory((short)1)]
        [ConfigSuite.AttributeHelper.AttributeDisplayName("DisplayName_SmartConfig")]
        [ConfigSuite.AttributeHelper.AttributeDescription("Description_SmartConfig")]
        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [Microsoft.Windows.Controls.PropertyGrid.Attributes.ExpandableObject]
        public RENRIVANObservableCollectionWpf<SmartItem> SmartItems
        {
            get
            {
                return m_cSmartItems;
            }
            // Replaces the backing list without raising a notification or moving any event
            // subscriptions to the new list.
            set
            {
                m_cSmartItems = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public DateTime ModifiedDate
        {
            get
            {
                return this.m_cModifiedDate;
            }
            set
            {
                this.m_cModifiedDate = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string SmartContent
        {
            get
            {
                return this.m_strSmartContent;
            }
            set
            {
                this.m_strSmartContent = value;
            }
        }
        /// <summary>
        /// The setter copies the new value to every item currently in the list; the early return
        /// when the value is unchanged skips that walk.
        /// </summary>
        public override bool InUndoRedo
        {
            get
            {
                return this.m_bInUndoRedo;
            }
            set
            {
                if (this.m_bInUndoRedo == value) return;

                this.m_bInUndoRedo = value;

                foreach (SmartItem child in this.SmartItems)
                {
                    child.InUndoRedo = value;
                }
            }
        }
        #endregion

        #region NotifyPropertyChange
        /// <summary>
        /// Turns an item's PropertyChanged into a notification on this container, so a change
        /// inside any item marks the config itself as changed.
        /// </summary>
        private void SmartItems_PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes to these two property names are ignored, so they never mark the config as
            // changed.
            if (e.PropertyName == "IsExp" || e.PropertyName == "IsUnique")
                return;

            if (e is WPFHelpers.Controls.PHIPropertyChangedEventArgs)
            {
                WPFHelpers.Controls.PHIPropertyChangedEventArgs ep = e as WPFHelpers.Controls.PHIPropertyChangedEventArgs;
                // An event already forwarded from deeper down keeps its innermost name: with
                // PropertyName "A" and SubPropertyName "B" the child event carries "B", with an
                // empty SubPropertyName it carries "A", and the original ChildObject and change
                // type pass through.
                string subPropertyName = string.IsNullOrEmpty(ep.SubPropertyName) ? ep.PropertyName : ep.SubPropertyName;

                base.SetChildChanged(new WPFHelpers.Controls.PHIPropertyChangedEventArgs("SmartItems", subPropertyName, ep.ChildObject, ep.ChangedType));
                return;
            }
            // A plain event whose sender is not a SmartItem is reported only as a whole change of
            // "SmartItems", with no child object.
            if (!(sender is SmartItem))
            {
                base.SetChanged("SmartItems");
                return;
            }

            // A plain event from an item is wrapped with that item as the child object and the
            // change type "Changed".
            base.SetChildChanged(new WPFHelpers.Controls.PHIPropertyChangedEventArgs("SmartItems", e.PropertyName, sender, "Changed"));
        }
        /// <summary>
        /// Mirrors SmartItems_PropertyChanged for the changing phase, with the same rules for
        /// sub-property names and senders.
        /// </summary>
        private void SmartItems_PropertyChanging(object sender, global::System.ComponentModel.PropertyChangingEventArgs e)
        {
            if (e is WPFHelpers.Controls.PHIPropertyChangingEventArgs)
            {
                WPFHelpers.Controls.PHIPropertyChangingEventArgs ep = e as WPFHelpers.Controls.PHIPropertyChangingEventArgs;
                string subPropertyName = string.IsNullOrEmpty(ep.SubPropertyName) ? ep.PropertyName : ep.SubPropertyName;

                base.SetChildChanging(new WPFHelpers.Controls.PHIPropertyChangingEventArgs("SmartItems", subPropertyName, ep.ChildObject, ep.ChangingType));
                return;
            }
            if (!(sender is SmartItem))
            {
                base.SetChanging("SmartItems");
                return;
            }

            base.SetChildChanging(new WPFHelpers.Controls.PHIPropertyChangingEventArgs("SmartItems", e.PropertyName, sender, "Changed"));
        }
        /// <summary>
        /// Registers the collection-level handlers first, then for each item present now calls its
        /// own SetNotificationChanges, hooks its property events and gives it GetItemIndex so it
        /// can look up its position in this list.
        /// </summary>
        public void SetNotficationChanges()
        {
            this.SmartItems.RegisterOnPropertyChanging(new global::System.ComponentModel.PropertyChangingEventHandler(this.SmartItems_CollectionChanging));
            this.SmartItems.RegisterOnCollectionChanged(new global::System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.SmartItems_CollectionChanged));

            foreach (SmartItem item in this.SmartItems)
            {
                item.SetNotificationChanges();
                item.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(this.SmartItems_PropertyChanged));
                item.RegisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(this.SmartItems_PropertyChanging));
                item.RegisterGetItemIndex(GetItemIndex);
            }
        }
        /// <summary>
        /// Raises changing first (skipped during undo/redo), swaps the contents, rewires the
        /// handlers, and then always raises changed.
        /// </summary>
        public void SetItems(RENRIVANObservableCollectionWpf<SmartItem> collection)
        {
            if (!this.InUndoRedo)
                this.SetChanging("SmartItems");

            this.SmartItems.SetCollection(collection);
            this.SetNotficationChanges();

            this.SetChanged("SmartItems");
        }
        /// <summary>
        /// A null argument, and any action other than Remove or Add, such as Replace, Move or
        /// Reset, leads only to a whole-property change of "SmartItems".
        /// </summary>
        private void SmartItems_CollectionChanged(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e != null)
            {
                if (e.Action == global::System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    if (e.OldItems.Count > 0)
                    {
                        // Each removed item gets its own child event of type "Remove" before the
                        // whole-property change is raised.
                        foreach (SmartItem item in e.OldItems)
                        {
                            base.SetChildChanged(new WPFHelpers.Controls.PHIPropertyChangedEventArgs("SmartItems", "SmartItems", item, "Remove"));
                        }
                    }
                    this.SetChanged("SmartItems");
                }
                else
                {
                    // Only items arriving through an Add action are announced with a child event
                    // of type "Add" and hooked up here.
                    if (e.Action == global::System.Collections.Specialized.NotifyCollectionChangedAction.Add && e.NewItems.Count > 0)
                    {
                        foreach (SmartItem item in e.NewItems)
                        {
                            base.SetChildChanged(new WPFHelpers.Controls.PHIPropertyChangedEventArgs("SmartItems", "SmartItems", item, "Add"));
                            item.SetNotificationChanges();
                            item.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(this.SmartItems_PropertyChanged));
                            item.RegisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(this.SmartItems_PropertyChanging));
                            item.RegisterGetItemIndex(GetItemIndex);
                        }
                    }
                    this.SetChanged("SmartItems");
                }
            }
            else
                this.SetChanged("SmartItems");
        }
        /// <summary>
        /// The collection reports the name of the operation in PropertyName; while InUndoRedo is
        /// true no changing notification is raised.
        /// </summary>
        private void SmartItems_CollectionChanging(object sender, global::System.ComponentModel.PropertyChangingEventArgs e)
        {
            if (this.InUndoRedo)
                return;

            // Add-type operations carry no child object, because the item is not yet in the list.
            if (e.PropertyName == "Add" || e.PropertyName == "AddRange" || e.PropertyName == "AddRemoveRange")
            {
                this.SetChildChanging(new WPFHelpers.Controls.PHIPropertyChangingEventArgs("SmartItems", e.PropertyName, null, "Add"));
            }
            else if (e.PropertyName == "Remove" || e.PropertyName == "RemoveAt")
            {
                // When the arguments carry ItemIndex, that index is passed as the child object, so
                // the position is recorded while the item is still in the list; other arguments
                // fall back to a whole-property changing notification.
                if (e is Kernel.Collections.PHINotifyCollectionChangingEventArgs)
                {
                    Kernel.Collections.PHINotifyCollectionChangingEventArgs ex = e as Kernel.Collections.PHINotifyCollectionChangingEventArgs;
                    this.SetChildChanging(new WPFHelpers.Controls.PHIPropertyChangingEventArgs("SmartItems", e.PropertyName, ex.ItemIndex, "Remove"));
                }
                else
                    base.SetChanging("SmartItems");
            }
            else if (e.PropertyName == "RemoveRange")
            {
                // A range removal has no single index, so the child object is null.
                this.SetChildChanging(new WPFHelpers.Controls.PHIPropertyChangingEventArgs("SmartItems", e.PropertyName, null, "Remove"));
            }
            else
                base.SetChanging("SmartItems");
        }
        #endregion

        #region clone
        /// <summary>
        /// The copy has no default item and no handlers until SetNotficationChanges is called on
        /// it; the as cast adds null for any item whose Clone does not return a SmartItem.
        /// </summary>
        public object Clone()
        {
            SmartConfig clone = new SmartConfig(false);
            clone.SmartContent = this.SmartContent;
            clone.ModifiedDate = this.ModifiedDate;
            foreach (SmartItem item in this.SmartItems)
            {
                clone.SmartItems.Add(item.Clone() as SmartItem);
            }

            return clone;
        }
        #endregion

        #region IReferencedObject Members
        /// <summary>
        /// Builds the reference from the first item's Tag; with an empty list the reference gets an
        /// empty tag instead.
        /// </summary>
        public Kernel.Messages.EditorReference GetEditorReference()
        {
            SmartItem item = this.SmartItems.FirstOrDefault();
            if (item != null)
                return new Kernel.Messages.RecipeEditorReference(item.Tag, "SmartItem");

            return new Kernel.Messages.RecipeEditorReference("", "SmartItem");
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Managed cleanup runs only when disposing is true; base.Dispose still runs once in both
        /// cases, after which the flag is set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!m_bDisposed)
            {
                if (disposing)
                {
                    if (this.m_cSmartItems != null)
                    {
                        this.m_cSmartItems.UnregisterOnCollectionChanged(new global::System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.SmartItems_CollectionChanged));
                        this.m_cSmartItems.UnregisterOnPropertyChanging(new global::System.ComponentModel.PropertyChangingEventHandler(this.SmartItems_CollectionChanging));

                        foreach (SmartItem item in this.m_cSmartItems)
                        {
                            if (item != null)
                            {
                                item.UnregisterOnPropertyChanged(new global::System.ComponentModel.PropertyChangedEventHandler(this.SmartItems_PropertyChanged));
                                item.UnregisterOnPropertyChanging(new global::System.ComponentModel.PropertyChangingEventHandler(this.SmartItems_PropertyChanging));
                            }
                        }

                        // Each item is disposed and its slot set to null before the list is
                        // cleared and the field dropped, so after disposal SmartItems returns
                        // null.
                        for (int i = 0; i < this.m_cSmartItems.Count; i++)
                        {
                            this.m_cSmartItems[i].UnregisterOnPropertyChanged(new global::System.ComponentModel.PropertyChangedEventHandler(this.SmartItems_PropertyChanged));
                            this.m_cSmartItems[i].UnregisterOnPropertyChanging(new global::System.ComponentModel.PropertyChangingEventHandler(this.SmartItems_PropertyChanging));
                            this.m_cSmartItems[i].Dispose();
                            this.m_cSmartItems[i] = null;
                        }
                        this.m_cSmartItems.Clear();
                        this.m_cSmartItems = null;
                    }

                    this.m_strSmartContent = null;
                }

                base.Dispose(disposing);
                m_bDisposed = true;
            }
        }
        #endregion

        #region GetItemIndex
        /// <summary>
        /// Passed to each item through RegisterGetItemIndex; IndexOf returns the zero-based
        /// position, or -1 when the item is not in the list.
        /// </summary>
        public int GetItemIndex(SmartItem item)
        {
            return this.m_cSmartItems.IndexOf(item);
        }
        #endregion
    }
}
