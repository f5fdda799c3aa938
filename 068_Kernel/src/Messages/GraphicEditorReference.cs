/*
 * Identifies a spot in a graphic editor: a named graphic object plus an optional tag, line,
 * function, owner property, item ID and item index. GetReferenceInfo turns these into display
 * text. The constructors set Line and ItemIndex to -1, meaning not set. Equality and hashing look
 * only at the graphic object name, so two references to the same object match whatever their other
 * fields hold.
 */
using System;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;

namespace Kernel.Messages
{
	/// <summary>
	/// KnownType lets ScriptGraphicEditorReference instances travel where a GraphicEditorReference
	/// is declared in the data contract.
	/// </summary>
	[DataContract(Name = "GraphicEditorReference", Namespace = "Kernel.Messages")]
    [KnownType(typeof(ScriptGraphicEditorReference))]
	public class GraphicEditorReference : EditorReference
	{

		[DataMember(Name = "IsUserObject")]
		private bool m_bIsUserObject;
		public bool IsUserObject
		{
			get { return m_bIsUserObject; }
			set { m_bIsUserObject = value; }
		}


		// Standard constructor
		public GraphicEditorReference(bool isUserObject = false)
		{
			m_sTagName = "";
			m_iLine = -1;
            m_iItemIndex = -1;
            IsUserObject = isUserObject;
        }

		public GraphicEditorReference(string sGraphicObjectName, string tagName = null, bool isUserObject = false)
		{
			// The tag passed in replaces this empty string, so omitting the tag leaves TagName
			// null.
			m_sTagName = "";
            m_sGraphicObjectName = sGraphicObjectName;
			m_sTagName = tagName;
            m_iLine = -1;
            m_iItemIndex = -1;
            IsUserObject = isUserObject;
        }

        // Constructor which also provides the line number
        public GraphicEditorReference(string sGraphicObjectName, int iLine, string tagName = null, bool isUserObject = false)
        {
            m_sTagName = "";
            m_sTagName = tagName;
            m_iLine = iLine;
            m_sGraphicObjectName = sGraphicObjectName;
            IsUserObject = isUserObject;
            m_iItemIndex = -1;
        }

        [DataMember(Name = "Line")]
		private int m_iLine;
		public int Line 
        {
            get 
            { 
                return m_iLine;
            }
            set
            {
                m_iLine = value;
            }
        }

        // Associated tag
        [DataMember(Name = "TagName")]
		private string m_sTagName;
		public string TagName 
        {
            get 
            { 
                return m_sTagName;
            }
        }

		// Associated Graphic Object
		[DataMember(Name = "GraphicObjectName")]
		private string m_sGraphicObjectName;
		public string GraphicObjectName
		{
			get
			{
                return m_sGraphicObjectName;
            }
			set
            {
                m_sGraphicObjectName = value;
            }
		}

		// Associated function name
		[DataMember(Name = "FunctionName")]
		protected string m_sFunctionName;
		public string FunctionName 
        {
            get 
            { 
                return m_sFunctionName; 
            }
            set 
            { 
                m_sFunctionName = value; 
            }
        }

        // Associated owner property
        System.ComponentModel.PropertyDescriptor m_Property;
		/// <summary>
		/// The property descriptor has no DataMember, so it stays out of the data contract, yet
		/// GetReferenceInfo's text depends on whether it is set.
		/// </summary>
		public System.ComponentModel.PropertyDescriptor Property
		{
			get
			{
                return m_Property;
            }
			set
            {
                m_Property = value;
            }
		}

        // Associated ItemID
        [DataMember(Name = "ItemID")]
        Guid m_ItemID;
        public Guid ItemID 
        { 
            get 
            { 
                return m_ItemID; 
            }
            set 
            { 
                m_ItemID = value; 
            }
        }

        [DataMember(Name = "ItemIndex")]
        private int m_iItemIndex;
        public int ItemIndex
        {
            get
            {
                return m_iItemIndex;
            }
            set
            {
                m_iItemIndex = value;
            }
        }
        /// <summary>
        /// References are equal when their graphic object names compare equal under
        /// string.Compare's current-culture rules; two null names also count as equal.
        /// </summary>
        public override bool Equals(object obj)
		{
			if(!(obj is GraphicEditorReference))
				return false;
			if(string.Compare(GraphicObjectName, ((GraphicEditorReference)obj).GraphicObjectName) == 0)
				return true;
			return false;
		}

		public override string GetReferenceInfo()
		{
			string sInfo = m_sGraphicObjectName;



          	// An index above zero means a specific item; the -1 default and 0 both take the else
          	// branch. Example: name Button1, index 2 and property Text on a component that is not
          	// a MultiTagViewer gives "Button1 - Item 2 - Text".
          	if(m_iItemIndex > 0)
			{
				if(m_Property != null)
				{
					if(m_Property.ComponentType.Name == "MultiTagViewer")
						sInfo += string.Format(" - {0} {1} - {2}", StringTable.MTV_Description_Column, m_iItemIndex, m_Property.DisplayName);
					else
						sInfo += string.Format(" - Item {0} - {1}", m_iItemIndex, m_Property.DisplayName);
				}
				else
					sInfo += string.Format(" - Item {0} - {1}", m_iItemIndex, m_sFunctionName);

			}
			else
			{
				if(m_Property != null)
				{
					// A GAlarm component only appends SelectedGridIndex; a MultiTagViewer here
					// still prints m_iItemIndex, which is zero or negative in this branch.
					if(m_Property.ComponentType.Name == "GAlarm")
						sInfo += " SelectedGridIndex";
					else if(m_Property.ComponentType.Name == "MultiTagViewer")
						sInfo += string.Format(" - {0} {1} - {2}", StringTable.MTV_Description_Column, m_iItemIndex, m_Property.DisplayName);
					else
						sInfo += string.Format(" - {0}", m_Property.DisplayName);
				}
				else
				{
					// With no property and no function name, the object name alone is returned.
					if(!string.IsNullOrEmpty(m_sFunctionName))
						sInfo += string.Format(" - {0}", m_sFunctionName);
				}
			}
			return sInfo;
		}

		public override int GetHashCode()
		{
			// Hashes with the current-culture comparer to match Equals' string comparison, so
			// equal names give equal hashes; a null name hashes to 0.
			return m_sGraphicObjectName == null ? 0 : StringComparer.CurrentCulture.GetHashCode(m_sGraphicObjectName);
		}
    }
}
