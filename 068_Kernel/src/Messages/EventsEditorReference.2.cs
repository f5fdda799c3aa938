/*
 * Describes an event reference in a serializable form, with each field written under the
 * data-member name set on its attribute. An event id, a type and an action type name the event.
 * Line, column, length and item index locate it, and a value of -1 means unset. GetReferenceInfo
 * builds a display text whose form depends on whether a line is set. Equality looks only at the
 * event id.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages {
    [DataContract(Name = "EventsEditorReference", Namespace = "Kernel.Messages")]
    public class EventsEditorReference : EditorReference {
        [DataMember(Name = "EventId")]
        public Guid m_oEventId;

        [DataMember(Name = "Type")]
        public string m_sType;

        [DataMember(Name = "ActionType")]
        public string m_sActionType;

        /// <summary>
        /// The line, column and length start at -1 and only the five-argument constructor sets
        /// them, so any other constructor leaves the reference without a position.
        /// </summary>
        [DataMember(Name = "Line")]
        private int _line = -1;

        [DataMember(Name = "Column")]
        private int _column = -1;

        [DataMember(Name = "Length")]
        private int _length = -1;

        [DataMember(Name = "ItemIndex")]
        private int _itemIndex = -1;

        [DataMember(Name = "LogicalUnitId")]
        private string _logicalUnitId;

        public EventsEditorReference() { }

        public EventsEditorReference(string type) {
            m_sType = type;
        }

        public EventsEditorReference(Guid oEventId, string type) {
            m_oEventId = oEventId;
            m_sType = type;
        }

        /// <summary>
        /// This is the only constructor that sets the logical unit id; every other constructor
        /// leaves it null.
        /// </summary>
        public EventsEditorReference(string type, string logicalUnitId) {
            _logicalUnitId = logicalUnitId;
            m_sType = type;
        }

        public EventsEditorReference(Guid oEventId, string type, int line, int column, int length) {
            m_oEventId = oEventId;
            m_sType = type;
            _line = line;
            _column = column;
            _length = length;

        }

        public Guid Id {
            get {
                return m_oEventId;
            }
            set {
                m_oEventId = value;
            }
        }

        /// <summary>
        /// The type has no setter, so it can only come from a constructor or from deserialization.
        /// </summary>
        public string Type {
            get {
                return m_sType;
            }
        }

        public string ActionType {
            get {
                return m_sActionType;
            }

            set {
                m_sActionType = value;
            }
        }

        public int Line {
            get {
                return _line;
            }
        }

        public int Column {
            get {
                return _column;
            }
        }

        public int Length {
            get {
                return _length;
            }
        }

        public int ItemIndex {
            get {
                return _itemIndex;
            }

            set {
                _itemIndex = value;
            }
        }

        public string LogicalUnitId {
            get {
                return _logicalUnitId;
            }
        }


        /// <summary>
        /// Two references are equal when their Guids match, whatever their type, action or
        /// position. Null gives false.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj != null) {
                if (this.m_oEventId.CompareTo(((EventsEditorReference)obj).m_oEventId) == 0) return true;
            }
            return false;
        }

        public override string GetReferenceInfo() {
            if (_line > -1) {
                if (!string.IsNullOrEmpty(m_sActionType)) {
                    return $"Item {_itemIndex} - Action: {m_sActionType} - {m_sType}";
                } else {
                    return $"Item {_itemIndex} - {m_sType}";
                }
            } else {
                if (!string.IsNullOrEmpty(m_sActionType)) {
                    return $"{m_sActionType} - {m_sType}";
                } else {
                    return m_sType;
                }
            }

        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
