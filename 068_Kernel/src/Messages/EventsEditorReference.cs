/*
 * Identifies an item within an events editor by an event Guid, with an optional type, action type,
 * text position, item index and logical unit id, all serialized through the data contract.
 * Equality and hashing rest only on the Guid, while GetReferenceInfo builds display text from the
 * type, action and item index. The position fields and ItemIndex start at -1, and GetReferenceInfo
 * treats a Line above -1 as present.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    [DataContract(Name = "EventsEditorReference", Namespace = "Kernel.Messages")]
    public class EventsEditorReference : EditorReference
    {
        [DataMember(Name = "EventId")]
        public Guid m_oEventId;
        
        [DataMember(Name = "Type")]
        public string m_sType;

        [DataMember(Name = "ActionType")]
        public string m_sActionType;
        
        [DataMember(Name = "Line")]
        private int line;
        
        [DataMember(Name = "Column")]
        private int column;
        
        [DataMember(Name = "Length")]
        private int length;
        
        [DataMember(Name = "ItemIndex")]
        private int itemIndex;
        
        [DataMember(Name = "LogicalUnitId")]
        private string logicalUnitId;

        /// <summary>
        /// Without a Guid argument, m_oEventId stays Guid.Empty, so all such instances compare
        /// equal to one another.
        /// </summary>
        public EventsEditorReference()
        {
            line = -1;
            column = -1;
            length = -1;
            itemIndex = -1;
        }

        public EventsEditorReference(string type)
        {
            line = -1;
            column = -1;
            length = -1;
            itemIndex = -1;
            m_sType = type;
        }

        public EventsEditorReference(Guid oEventId, string type)
        {
            line = -1;
            column = -1;
            length = -1;
            itemIndex = -1;
            m_oEventId = oEventId;
            m_sType = type;
        }

        /// <summary>
        /// The only constructor that sets LogicalUnitId; the others leave it null.
        /// </summary>
        public EventsEditorReference(string type, string logicalUnitId)
        {
            line = -1;
            column = -1;
            length = -1;
            itemIndex = -1;
            m_sType = type;
            this.logicalUnitId = logicalUnitId;
        }

        /// <summary>
        /// The text position is taken as given; ItemIndex remains -1 until it is set through the
        /// property.
        /// </summary>
        public EventsEditorReference(Guid oEventId, string type, int line, int column, int length)
        {
            this.line = -1;
            this.column = -1;
            this.length = -1;
            itemIndex = -1;
            m_oEventId = oEventId;
            m_sType = type;
            this.line = line;
            this.column = column;
            this.length = length;
        }

        public Guid Id
        {
            get
            {
                return m_oEventId;
            }
            set
            {
                m_oEventId = value;
            }
        }

        public string Type => m_sType;

        public string ActionType
        {
            get
            {
                return m_sActionType;
            }
            set
            {
                m_sActionType = value;
            }
        }

        public int Line => line;

        public int Column => column;

        public int Length => length;

        public int ItemIndex
        {
            get
            {
                return itemIndex;
            }
            set
            {
                itemIndex = value;
            }
        }

        public string LogicalUnitId => logicalUnitId;


        /// <summary>
        /// Two references are equal when their event Guids match, regardless of type, action or
        /// position; this agrees with GetHashCode and with CompareTo in the base.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is EventsEditorReference)
            {
                if (m_oEventId.CompareTo(((EventsEditorReference)obj).m_oEventId) != 0)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// When Line is above -1, the item index leads: ItemIndex 2, action "Set" and type "Start"
        /// give "Item 2 - Action: Set - Start". Without a line, the same values give "Set - Start".
        /// A null or empty action leaves just the type, or "Item 2 - Start".
        /// </summary>
        public override string GetReferenceInfo()
        {
            if (line > -1)
            {
                if (!string.IsNullOrEmpty(m_sActionType))
                {
                    return string.Format("Item {0} - Action: {1} - {2}", itemIndex, m_sActionType, m_sType);
                }
                return string.Format("Item {0} - {1}", itemIndex, m_sType);
            }
            if (!string.IsNullOrEmpty(m_sActionType))
            {
                return string.Format("{0} - {1}", m_sActionType, m_sType);
            }
            return m_sType;
        }

        public override int GetHashCode()
        {
            return m_oEventId.GetHashCode();
        }
    }
}
