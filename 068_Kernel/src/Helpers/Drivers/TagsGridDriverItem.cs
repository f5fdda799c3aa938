/*
 * Holds one grid row that pairs a tag name with a '¨'-separated template string, and raises change
 * notifications around edits so that a grid or an undo mechanism can follow them. The Tag and Item
 * setters raise PropertyChanging only when not in undo/redo mode, but they always raise
 * PropertyChanged. TemplateItem edits a single column of the template, may force dependent columns
 * to a disabled value, and then stores the result through Item. Handler registration first drops
 * handlers with the same method and is skipped while LogicalCompiler.ValidatingApplication is
 * true.
 */
using ConfigSuite;
using Microsoft.CodeAnalysis;
using Microsoft.VisualBasic;
using Npgsql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using Kernel.Tag;


namespace Kernel.Helpers.Drivers
{
    public class TagsGridDriverItem : IDriverItem,
        INotifyPropertyChanged,
        INotifyPropertyChanging, ICloneable, IDisposable
    {
        /// <summary>
        /// oldTag keeps the tag value from before the first edit made outside undo/redo.
        /// </summary>
        private string tag,Template,oldTag;
        private bool inUndoRedo = false;
        /// <summary>
        /// Receives the template that the most recent Item change replaced.
        /// </summary>
        private string UpdateTag = "";
        private List<string> _TemplateItems;
        private List<TagsGridColumnDisabledValues> _DisabledValues;
        #region Manual Code

        public TagsGridDriverItem(string defalutValue = "")
        {
            UpdateTag = "";
            Template = defalutValue;
        }

        /// <summary>
        /// Sets the fields directly, so building the row this way raises no events.
        /// </summary>
        public TagsGridDriverItem(string commURI, string tagName)
        {
            CommURI commconvert = new CommURI(commURI);
            tag = tagName;
            Template = commconvert.Item;
            return;
        }
        public string Tag
        {
            set
            {
                // A leading '@' is stripped, so "@Pump1" and "Pump1" count as the same tag.
                if (value.StartsWith("@"))
                    value = value.Substring(1);

                if (tag == value)
                    return;

                if (!inUndoRedo)
                {
                    SetChanging(nameof(Tag));

                    // oldTag is captured only while it is empty, so renaming A to B and then B to
                    // C keeps A as OldTag.
                    if (string.IsNullOrEmpty(oldTag))
                        oldTag = tag;
                }

                tag = value;

                SetChanged(nameof(Tag));
            }
            get
            {
                // A null tag reads as "".
                if (tag != null)
                    return tag;
                return "";
            }
        }

        public string Item
        {
            set
            {
                if (Template == value)
                    return;

                if (!inUndoRedo)
                {
                    SetChanging(nameof(Item));
                }

                UpdateTag = Template;
                Template = value;

                SetChanged(nameof(Item));
                // TemplateItem is notified as well because its getter returns Item.
                SetChanged("TemplateItem");
            }
            get { return Template; }
        }
        public string TemplateItem
        {
            set
            {
                string[] spt;
                string val;
                int count;
                string itemcomm;
                if (!inUndoRedo)
                {
                    // The value has the form "value¨column", so "5¨2" asks for element 2 of the
                    // template to become "5". Input with other than two parts, or with a column
                    // that is not an integer, is ignored, and during undo/redo the setter does
                    // nothing at all.
                    spt = value.Split('¨');
                    if (spt.Length != 2)
                        return;

                    val = spt[0];
                    string cnt = spt[1];

                    if (int.TryParse(cnt, out count) == false)
                        return;

                    string itemtmp = "";
                    if (Item != null)
                        itemtmp = Item;
                    itemcomm = StringLine.SetElement(itemtmp, count, val, '¨');

                    // When the edit leaves the template unchanged, the setter returns here and
                    // raises no events.
                    if (itemcomm == Item)
                        return;

                    // A rule applies only when its ColumnOrigin matches the edited column text.
                    // Example: a rule with origin "2", ValuesEnabled "A;B", ColumnDisabled 4 and
                    // DisabledValue "0". Setting "C¨2" writes "0" into element 4, while "A¨2"
                    // leaves it alone.
                    if (DisabledValues != null)
                        foreach (TagsGridColumnDisabledValues tg in DisabledValues)
                        {
                            // This is a string comparison, so a column given as "02" does not
                            // match "2".
                            if (cnt != tg.ColumnOrigin)
                                continue;

                            bool enableValue = false;

                            string str;
                            if (Item != null) 
                            { str = Item; } else { str=""; }
                                // The check reads the template as stored before this edit, not
                                // itemcomm, and a column that already holds the disabled value is
                                // left unchanged.
                                if ( StringLine.GetElement(str, tg.ColumnDisabled, '¨') == tg.DisabledValue)
                                continue;

                            string[] values = tg.ValuesEnabled.Split(';');

                            enableValue = true;
                            for (int i = 0; i < values.Length; i++)
                            {
                                if (values[i] != val)
                                    continue;

                                enableValue = false;
                                break;
                            }

                            if (!enableValue)
                                continue;

                            itemcomm = StringLine.SetElement(itemcomm, tg.ColumnDisabled, tg.DisabledValue, '¨');

                        }
                }
                else
                    return;


                // Storing through Item raises the notifications and updates UpdateTag once for the
                // whole edit.
                Item = itemcomm;

            }
            get
            {
                return Item;
            }
        }
        public List<string> TemplateItems
        {
            set
            {
                _TemplateItems = value;
                SetChanged(nameof(TemplateItems));
            }

            get
            {
                // Created on first read, so the getter never returns null even after null is
                // assigned.
                if (_TemplateItems == null)
                    _TemplateItems = new List<string>();
                return _TemplateItems;
            }
        }

        public List<TagsGridColumnDisabledValues> DisabledValues
        {
            set => _DisabledValues = value;

            get => _DisabledValues;
        }
        public string OldTag { get => oldTag; set => oldTag = value; }
        public bool InUndoRedo { get => inUndoRedo; set => inUndoRedo = value; }
        public bool IsEmpty()
        {
            // Only the tag name decides emptiness; the template is not checked.
            if (tag == null || string.IsNullOrEmpty(tag))
                return true;

            return false;
        }
        public event PropertyChangingEventHandler PropertyChanging;
        protected void SetChanging(string prop)
        {
            if (PropertyChanging == null)
                return;

            PropertyChanging(this, new PropertyChangingEventArgs(prop));
        }
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            // Removing matching handlers before adding means that registering the same method
            // twice leaves one subscription.
            if (PropertyChanging != null)
                UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            PropertyChangingEventHandler d;
            Delegate[] dels;

            if (PropertyChanging == null)
                return;

            dels = PropertyChanging.GetInvocationList();

            for (int i = 0; i < dels.Length; i++)
            {
                d = (PropertyChangingEventHandler)dels[i];
                // Only Method is compared, not the target, so the same method subscribed from
                // other instances is removed as well.
                if (d.Method != handler.Method)
                    continue;

                PropertyChanging -= d;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void SetChanged(string prop)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (PropertyChanged != null)
                UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            PropertyChangedEventHandler d;
            Delegate[] dels;

            if (PropertyChanged == null)
                return;

            dels = PropertyChanged.GetInvocationList();

            for (int i = 0; i < dels.Length; i++)
            {
                d = (PropertyChangedEventHandler)dels[i];
                if (d.Method != handler.Method)
                    continue;

                PropertyChanged -= d;
            }
        }

        #endregion
        public object Clone()
        {
            // Only Tag and Item are copied; OldTag, DisabledValues, TemplateItems and handlers are
            // not. The new row has no handlers, so setting these raises nothing.
            TagsGridDriverItem tagClone = new TagsGridDriverItem();
            tagClone.Tag = Tag;
            tagClone.Item = Item;

            return tagClone;
        }
        private bool disposed = false;

        /// <summary>
        /// Liberaciòn de objetos
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Liberacion de objetos
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing. After disposal, Tag reads "" and Item reads null.
            if (disposed)
                return;

            if (disposing)
            {
                tag = null;
                Template = null; 
            }
            disposed = true;
        }

        public bool hasChangeConfig(ITag tag)
        {

            // The row's template is compared with the Item parsed from the tag's Comm string, and
            // true is returned when the two differ.
            if (new CommURI(tag.Comm.ValueString).Item.Equals(Item))
                return false;

            return true;
        }
    }

}
