/*
 * Describes one column of a data grid as an editable, serializable property object. The DataMember
 * fields hold the column's name, tag, header, width, alignment and display flags. Each setter
 * ignores an equal value, calls SetChanging only outside undo/redo, then calls SetChanged, so the
 * base container sees every real edit. Facts the column cannot know by itself (the grid type, the
 * screen's tags, whether it sits in a graphics editor) come from callbacks the owner registers
 * through the three events, and Type, HideRow, TypeColumn and IsGraphicsEditor are recomputed from
 * them on every read. HistoryTagType caches a tag type looked up from the tag manager until Tag
 * changes.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Runtime.Serialization;

namespace Editors.PropertyObjects {
    /// <summary>
    /// The contract name and namespace fix the serialized shape apart from the CLR names, and only
    /// fields marked DataMember are written or read.
    /// </summary>
    [DataContract(Name = "DataGridColumn", Namespace = "Editors.PropertyObjects")]
    public class DataGridColumn : AbstractPropertyContainer, ICloneable, IComparable, IDisposable {
        #region Delegates

        /// <summary>
        /// Callback that Type invokes to learn the owning grid's type code; Type reads 0 while
        /// nothing is registered.
        /// </summary>
        public delegate int GetDatagridType();

        /// <summary>
        /// Callback behind GetScreenTagDictionary, returning the tag dictionary of the screen that
        /// holds the column.
        /// </summary>
        public delegate Dictionary<string, string> GetScreenTags();

        /// <summary>
        /// Callback behind IsGraphicsEditor, which reads false while nothing is registered.
        /// </summary>
        public delegate bool CheckIsGraphicsEditor();

        #endregion

        #region Fields

        [DataMember(Name = "Name")]
        private string _name;
        [DataMember(Name = "Tag")]
        private string _tag = string.Empty;
        [DataMember(Name = "Header")]
        private string _header;
        [DataMember(Name = "Width")]
        private int _width;
        [DataMember(Name = "IsDateTime")]
        private bool _isDateTime;
        [DataMember(Name = "HideColumn")]
        private bool _hideColumn;
        [DataMember(Name = "TypeColumn")]
        private int _typeColumn;
        [DataMember(Name = "CellAlign")]
        private int _cellAlign;
        [DataMember(Name = "HeaderAlign")]
        private int _headerAlign = 1;
        [DataMember(Name = "DateColumn")]
        private string _dateColumn;
        /// <summary>
        /// Not a DataMember, so it is never serialized; while null, OriginalHeader reads the
        /// current Header instead.
        /// </summary>
        private string _originalHeader;
        /// <summary>
        /// Cache for HistoryTagType: null means not looked up yet, and the Tag setter resets it to
        /// null.
        /// </summary>
        private string _tagType;
        /// <summary>
        /// Backing fields for the three events, replaced only through the compare-and-swap loops in
        /// their add and remove accessors.
        /// </summary>
        private GetDatagridType _getDatagridTypeEvent;
        private GetScreenTags _screenTagsEvent;
        private CheckIsGraphicsEditor _checkIsGraphicEditor;

        #endregion

        #region Constructors

        /// <summary>
        /// Assigns the fields directly, bypassing the setters, so building a column raises no
        /// SetChanging or SetChanged calls.
        /// </summary>
        public DataGridColumn(string name, string header, string tag, int width, bool isDateTime = false, bool hideColumn = false, int typeColumn = 0, string dateColumn = "", int headerAlign = 1, int cellAlign = 0) {
            _name = name;
            _tag = tag;
            _header = header;
            _width = width;
            _isDateTime = isDateTime;
            _hideColumn = hideColumn;
            _typeColumn = typeColumn;
            _dateColumn = dateColumn;
            _headerAlign = headerAlign;
            _cellAlign = cellAlign;
        }

        #endregion

        #region Public properties & indexers

        public string Name {
            get => _name;

            set {
                // Returning on an equal value keeps a no-op assignment from producing change
                // notifications; string equality here compares contents.
                if (_name == value) {
                    return;
                }

                // While InUndoRedo is true, SetChanging is skipped but SetChanged still runs, so
                // the new value is still announced.
                if (!InUndoRedo) {
                    SetChanging("Name");
                }
                _name = value;
                SetChanged("Name");
            }
        }

        public string Tag {
            get => _tag;

            set {
                if (_tag == value) {
                    return;
                }

                if (!InUndoRedo) {
                    SetChanging("Tag");
                }
                _tag = value;
                // Clearing the cache makes the next HistoryTagType read look up the type of the
                // new tag rather than the old one.
                _tagType = null;
                SetChanged("Tag");
            }
        }

        public string Header {
            get => _header;

            set {
                if (_header == value) {
                    return;
                }

                if (!InUndoRedo) {
                    SetChanging("Header");
                }
                _header = value;
                SetChanged("Header");
            }
        }

        public int Width {
            get => _width;

            set {
                if (_width == value) {
                    return;
                }

                if (!InUndoRedo) {
                    SetChanging("Width");
                }
                _width = value;
                SetChanged("Width");
            }
        }

        public bool IsDateTime {
            get => _isDateTime;

            set {
                // Like the other setters, this one skips an equal value and calls SetChanging
                // outside undo/redo.
                if (_isDateTime == value) {
                    return;
                }

                if (!InUndoRedo) {
                    SetChanging("IsDateTime");
                }
                _isDateTime = value;
                SetChanged("IsDateTime");
            }
        }

        #region HistoryTagType

        /// <summary>
        /// Gets the history tag type
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string HistoryTagType {
            get {
                // Date-time columns report no history tag type and leave the cache untouched.
                if (IsDateTime) {
                    return null;
                }

                // The lookup runs only while the cache is null and Tag is non-empty; if GetTagType
                // returns null, the lookup is repeated on the next read.
                if (_tagType == null && !string.IsNullOrEmpty(Tag)) {
                    _tagType = Kernel.Tag.TagManager.GetTagType(Tag, false);
                }

                return _tagType;
            }
        }

        #endregion HistoryTagType

        public bool HideColumn {
            get => _hideColumn;

            set {
                if (_hideColumn == value) {
                    return;
                }

                if (!InUndoRedo) {
                    SetChanging("HideColumn");
                }
                _hideColumn = value;
                SetChanged("HideColumn");
            }
        }

        /// <summary>
        /// Type 0 (also the value with no grid type handler) and type 4 give "4"; any other type
        /// gives "3", for example type 2 gives "3".
        /// </summary>
        public string HideRow {
            get {
                if (Type == 0) {
                    return "4";
                }

                if (Type != 4) {
                    return "3";
                }

                return "4";
            }
        }

        public int TypeColumn {
            get {
                // Outside runtime, only a grid of type 4 exposes the stored value; any other grid
                // type reads -1. Clone reads _typeColumn directly so the stored value survives.
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime ||
                    Type == 4) {
                    return _typeColumn;
                }
                return -1;

            }

            // The setter stores the value whatever the getter would currently expose, so a value
            // set under another grid type appears once Type becomes 4.
            set {
                if (_typeColumn == value) {
                    return;
                }

                if (!InUndoRedo) {
                    SetChanging("TypeColumn");
                }
                _typeColumn = value;
                SetChanged("TypeColumn");
            }
        }

        public string DateColumn {
            get => _dateColumn;

            set {
                if (_dateColumn == value) {
                    return;
                }

                if (!InUndoRedo) {
                    SetChanging("DateColumn");
                }
                _dateColumn = value;
                SetChanged("DateColumn");
            }
        }

        /// <summary>
        /// Get lo type from this column.
        /// </summary>
        public int Type {
            get {
                // Invoking a multicast delegate returns the last handler's result; the Register
                // methods keep a given method and target from being listed twice.
                if (_getDatagridTypeEvent != null) {
                    return _getDatagridTypeEvent();
                }

                return 0;
            }
        }

        /// <summary>
        /// Original header
        /// </summary>
        public string OriginalHeader {
            get {
                // A null backing field falls back to Header, so assigning null makes
                // OriginalHeader follow Header again.
                if (_originalHeader == null) {
                    return Header;
                }

                return _originalHeader;
            }

            // Unlike the other setters, this one raises no SetChanging or SetChanged calls and is
            // not serialized.
            set {
                if (_originalHeader == value) {
                    return;
                }

                _originalHeader = value;
            }
        }

        /// <summary>
        /// Cell alignment
        /// </summary>
        public int CellAlign {
            get => _cellAlign;

            set {
                if (_cellAlign == value) {
                    return;
                }

                if (!InUndoRedo) {
                    SetChanging("CellAlign");
                }
                _cellAlign = value;
                SetChanged("CellAlign");
            }
        }

        /// <summary>
        /// Header alignment
        /// </summary>
        public int HeaderAlign {
            get => _headerAlign;

            set {
                if (_headerAlign == value) {
                    return;
                }

                if (!InUndoRedo) {
                    SetChanging("HeaderAlign");
                }
                _headerAlign = value;
                SetChanged("HeaderAlign");
            }
        }

        /// <summary>
        /// Set if is one graphics editor.
        /// </summary>
        public bool IsGraphicsEditor {
            get {
                // With several handlers registered, the last one's answer decides.
                if (_checkIsGraphicEditor != null) {
                    return _checkIsGraphicEditor();
                }

                return false;
            }
        }

        #endregion

        #region Public events

        public event GetDatagridType GetDatagridTypeEvent {
            // Delegates are immutable, so Combine builds a new list; CompareExchange stores it
            // only if the field still holds the list read, otherwise it returns the newer list and
            // the loop retries with it, so concurrent adds are not lost.
            add {
                GetDatagridType gridTypeEvent;
                GetDatagridType tmp = _getDatagridTypeEvent;
                do {
                    gridTypeEvent = tmp;
                    GetDatagridType newGridTypeEvent = (GetDatagridType)Delegate.Combine(gridTypeEvent, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref _getDatagridTypeEvent, newGridTypeEvent,
                        gridTypeEvent);
                } while (tmp != gridTypeEvent);
            }
            // Same retry loop as add; Delegate.Remove drops the last occurrence of value's
            // invocation list and returns the list unchanged if it is absent.
            remove {
                GetDatagridType gridTypeEvent;
                GetDatagridType tmp = _getDatagridTypeEvent;
                do {
                    gridTypeEvent = tmp;
                    GetDatagridType newGridTypeEvent = (GetDatagridType)Delegate.Remove(gridTypeEvent, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref _getDatagridTypeEvent, newGridTypeEvent,
                        gridTypeEvent);
                } while (tmp != gridTypeEvent);
            }
        }

        /// <summary>
        /// Any entries with the same method and target are removed before adding, so registering
        /// the same handler twice leaves a single entry; with no handler registered yet the removal
        /// pass is skipped.
        /// </summary>
        public void RegisterGetDatagridTypeEvent(GetDatagridType handler) {
            if (_getDatagridTypeEvent == null) {
                GetDatagridTypeEvent += handler;
                return;
            }

            UnregisterGetDatagridTypeEvent(handler);
            GetDatagridTypeEvent += handler;
        }

        public void UnregisterGetDatagridTypeEvent(GetDatagridType handler) {
            if (_getDatagridTypeEvent == null) {
                return;
            }

            // GetInvocationList returns a separate array, so removing entries from the event
            // inside the loop does not disturb the iteration.
            Delegate[] delegateList = _getDatagridTypeEvent.GetInvocationList();
            for (int i = 0; i < delegateList.Length; i++) {
                Delegate d = delegateList[i];
                // Matching on Method and Target, rather than delegate identity, also catches a
                // separately created delegate for the same method on the same object.
                if (d.Method == handler.Method && d.Target == handler.Target) {
                    GetDatagridTypeEvent -= (GetDatagridType)d;
                }
            }
        }

        public event GetScreenTags GetScreenTagsEvent {
            add {
                GetScreenTags screenTagsEvent;
                GetScreenTags tmp = _screenTagsEvent;
                do {
                    screenTagsEvent = tmp;
                    GetScreenTags newScreenTagsEvent = (GetScreenTags)Delegate.Combine(screenTagsEvent, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref _screenTagsEvent, newScreenTagsEvent,
                        screenTagsEvent);
                } while (tmp != screenTagsEvent);
            }
            remove {
                GetScreenTags screenTagsEvent;
                GetScreenTags tmp = _screenTagsEvent;
                do {
                    screenTagsEvent = tmp;
                    GetScreenTags newScreenTagsEvent = (GetScreenTags)Delegate.Remove(screenTagsEvent, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref _screenTagsEvent, newScreenTagsEvent,
                        screenTagsEvent);
                } while (tmp != screenTagsEvent);
            }
        }

        /// <summary>
        /// Same de-duplicating registration as RegisterGetDatagridTypeEvent, applied to the screen
        /// tags callback.
        /// </summary>
        public void RegisterGetScreenTagsEvent(GetScreenTags handler) {
            if (_screenTagsEvent == null) {
                GetScreenTagsEvent += handler;
                return;
            }

            UnregisterGetScreenTagsEvent(handler);
            GetScreenTagsEvent += handler;
        }

        /// <summary>
        /// Removes every registered entry whose method and target match the handler; does nothing
        /// when no handler is registered.
        /// </summary>
        public void UnregisterGetScreenTagsEvent(GetScreenTags handler) {
            if (_screenTagsEvent == null) {
                return;
            }

            Delegate[] delegateList = _screenTagsEvent.GetInvocationList();
            for (int i = 0; i < delegateList.Length; i++) {
                Delegate d = delegateList[i];
                if (d.Method == handler.Method && d.Target == handler.Target) {
                    GetScreenTagsEvent -= (GetScreenTags)d;
                }
            }
        }

        public Dictionary<string, string> GetScreenTagDictionary() {
            // Returns null when no handler is registered; with several handlers, only the last
            // one's dictionary is returned.
            return _screenTagsEvent?.Invoke();
        }

        /// <summary>
        /// Same compare-and-swap add and remove loops as the other two events, over
        /// _checkIsGraphicEditor.
        /// </summary>
        public event CheckIsGraphicsEditor CheckIsGraphicsEditorEvent {
            add {
                CheckIsGraphicsEditor newIsGraphicsEditorEvent;
                CheckIsGraphicsEditor isGraphicsEditorEvent;
                CheckIsGraphicsEditor isGraphicsEditorEventReg = _checkIsGraphicEditor;
                do {
                    isGraphicsEditorEvent = isGraphicsEditorEventReg;
                    newIsGraphicsEditorEvent = (CheckIsGraphicsEditor)Delegate.Combine(isGraphicsEditorEvent, value);
                    isGraphicsEditorEventReg = System.Threading.Interlocked.CompareExchange(ref _checkIsGraphicEditor, newIsGraphicsEditorEvent, isGraphicsEditorEvent);
                } while (isGraphicsEditorEventReg != isGraphicsEditorEvent);
            }
            remove {
                CheckIsGraphicsEditor newIsGraphicsEditorEvent;
                CheckIsGraphicsEditor isGraphicsEditorEvent;
                CheckIsGraphicsEditor isGraphicsEditorEventReg = _checkIsGraphicEditor;
                do {
                    isGraphicsEditorEvent = isGraphicsEditorEventReg;
                    newIsGraphicsEditorEvent = (CheckIsGraphicsEditor)Delegate.Remove(isGraphicsEditorEvent, value);
                    isGraphicsEditorEventReg = System.Threading.Interlocked.CompareExchange(ref _checkIsGraphicEditor, newIsGraphicsEditorEvent, isGraphicsEditorEvent);
                } while (isGraphicsEditorEventReg != isGraphicsEditorEvent);
            }
        }
        /// <summary>
        /// Registers the graphics editor callback at most once per method and target, removing
        /// earlier matches first.
        /// </summary>
        public void RegisterCheckIsGraphicsEditor(CheckIsGraphicsEditor handler)
        {
            if (_checkIsGraphicEditor == null)
            {
                CheckIsGraphicsEditorEvent += handler;
                return;
            }

            UnregisterCheckIsGraphicsEditor(handler);
            CheckIsGraphicsEditorEvent += handler;
        }

        /// <summary>
        /// Removes each registered entry matching the handler's method and target; does nothing
        /// when none is registered.
        /// </summary>
        public void UnregisterCheckIsGraphicsEditor(CheckIsGraphicsEditor handler)
        {
            if (_checkIsGraphicEditor == null)
            {
                return;
            }

            Delegate[] delegateList = _checkIsGraphicEditor.GetInvocationList();
            for (int i = 0; i < delegateList.Length; i++)
            {
                Delegate d = delegateList[i];
                if (d.Method == handler.Method && d.Target == handler.Target)
                {
                    CheckIsGraphicsEditorEvent -= (CheckIsGraphicsEditor)d;
                }
            }
        }

        #endregion Public events

        #region Public methods

        /// <summary>
        /// Get clone from this template.
        /// </summary>
        /// <returns></returns>
        public object Clone() {
            // Clone copies the stored column type. The clone gets no handlers or OriginalHeader,
            // so its Type is 0 until a grid type handler is registered.
            return new DataGridColumn(Name, Header, Tag, Width, IsDateTime, HideColumn, _typeColumn, DateColumn, HeaderAlign, CellAlign);
        }

        /// <summary>
        /// Implemeted from IComparable
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj) {
            // Returns 0 only when all eight compared values match; TypeColumn, DateColumn and
            // OriginalHeader are not compared. A non-column argument or any difference returns 1,
            // so the result is never negative.
            if (obj is DataGridColumn dataGridColumn) {
                if (string.Equals(dataGridColumn.Name, Name)) {
                    if (string.Equals(dataGridColumn.Header, Header)) {
                        if (string.Equals(dataGridColumn.Tag, Tag)) {
                            if (dataGridColumn.Width == Width) {
                                if (dataGridColumn.IsDateTime == IsDateTime) {
                                    if (dataGridColumn.HideColumn == HideColumn) {
                                        if (dataGridColumn.CellAlign == CellAlign) {
                                            if (dataGridColumn.HeaderAlign == HeaderAlign) {
                                                return 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return 1;
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Disposes the resources uses by this template
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // A second Dispose call returns here without touching the fields or calling the base
            // again.
            if (_disposed) {
                return;
            }

            // Name and Header are cleared only on the disposing path; base.Dispose runs in both
            // cases before the flag is set.
            if (disposing) {
                _name = null;
                _header = null;
            }

            base.Dispose(disposing);

            _disposed = true;
        }

        #endregion Protected methods
    }
}
