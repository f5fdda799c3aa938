/*
 * Serializable reference to a graphic object, recording its tag name, object name, line, function
 * name, item id and item index, plus an in-memory PropertyDescriptor. GetReferenceInfo builds a
 * readable label from the object name, adding the function name or else the property display name,
 * and an item number when the index is positive. Equality looks only at the object name.
 * ScriptGraphicEditorReference is registered as a known type, so it can be serialized wherever
 * this base type is declared.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
namespace Kernel.Messages
{
    [DataContract(Name = "GraphicEditorReference", Namespace = "Kernel.Messages")]
    [KnownType(typeof(ScriptGraphicEditorReference))]
    public class GraphicEditorReference : EditorReference
    {
        [DataMember(Name = "TagName")]
        private string sTagName;

        [DataMember(Name = "GraphicObjectName")]
        private string sGraphicObjectName;

        [DataMember(Name = "Line")]
        private Int32 iLine;

        [DataMember(Name = "FunctionName")]
        protected string m_sFunctionName;

        [DataMember(Name = "ItemID")]
        private Guid sItemID;

        [DataMember(Name = "ItemIndex")]
        private Int32 iItemIndex;

        /// <summary>
        /// Not a data member, so only the in-memory instance carries it; GetReferenceInfo checks it
        /// for null before reading it.
        /// </summary>
        private PropertyDescriptor oProperty = null;

        public GraphicEditorReference()
        {
            sTagName = "";
            // -1 marks no line and no item; GetReferenceInfo prints an item number only for
            // indexes above zero, so 0 is also treated as no item.
            iLine = -1;
            iItemIndex = -1;
        }

        public GraphicEditorReference(string sGraphicObjectName, string tagName = null)
        {
            sTagName = "";
            iLine = -1;
            iItemIndex = -1;
            this.sGraphicObjectName = sGraphicObjectName;
            // This replaces the empty string set above, so TagName is null when the tagName
            // argument is left out.
            this.sTagName = tagName;
        }

        public GraphicEditorReference(string sGraphicObjectName, Int32 iLine, string tagName = null)
        {
            sTagName = "";
            this.iLine = -1;
            iItemIndex = -1;
            this.sGraphicObjectName = sGraphicObjectName;
            this.iLine = iLine;
            this.sTagName = tagName;
        }

        public Int32 Line
        {
            get { return iLine; }
            set { iLine = value; }
        }

        public string TagName
        {
            get { return sTagName; }
        }

        public string GraphicObjectName
        {
            get { return sGraphicObjectName; }
            set { sGraphicObjectName = value; }
        }

        public string FunctionName
        {
            get { return m_sFunctionName; }
            set { m_sFunctionName = value; }
        }

        public PropertyDescriptor Property
        {
            get { return oProperty; }
            set { oProperty = value; }
        }

        public Guid ItemID
        {
            get { return sItemID; }
            set { sItemID = value; }
        }

        public Int32 ItemIndex
        {
            get { return iItemIndex; }
            set { iItemIndex = value; }
        }

        #region Object

        /// <summary>
        /// Only the graphic object names are compared, with culture-sensitive string comparison;
        /// tag, line, function and item fields do not affect the result.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (this.sGraphicObjectName.CompareTo(((GraphicEditorReference)obj).sGraphicObjectName) == 0)
            {
                return true;
            }


            return false;
        }

        #endregion

        public override string GetReferenceInfo()
        {
            string str = sGraphicObjectName;

            if (!string.IsNullOrEmpty(m_sFunctionName))
            {
                // Example: object "Panel1", function "OnClick", index 3 and a property whose
                // component is not MultiTagViewer gives "Panel1 - Item 3 - OnClick"; with index 0
                // or -1 it gives "Panel1 - OnClick".
                if (this.iItemIndex > 0)
                {
                    // Reached with a function name and a positive item index; Property may be
                    // null here, for example after deserialization.
                    if (oProperty != null && oProperty.ComponentType.Name == "MultiTagViewer")
                    {
                        // The column label comes from the localized string table and replaces the
                        // fixed word "Item" used for other components.
                        str += string.Format(" - {0} {1} - {2}", StringTable.MTV_Description_Column, this.iItemIndex, m_sFunctionName);
                    }
                    else
                    {
                        str += string.Format(" - Item {0} - {1}", this.iItemIndex, m_sFunctionName);
                    }
                }
                else
                {
                    str += string.Format(" - {0}", m_sFunctionName);
                }
            }
            else if (oProperty != null)
            {
                if (this.iItemIndex > 0)
                {
                    // Only the simple type name of the component is compared, not its namespace.
                    if (oProperty.ComponentType.Name == "MultiTagViewer")
                    {
                        str += string.Format(" - {0} {1} - {2}", StringTable.MTV_Description_Column, this.iItemIndex, oProperty.DisplayName);
                    }
                    else
                    {
                        // Prints the item index followed by the property display name.
                        str += string.Format(" - Item {0} - {1}", this.iItemIndex, oProperty.DisplayName);
                    }
                }
                else
                {
                    str += string.Format(" - {0}", oProperty.DisplayName);
                }

                // This runs after the display-name text is appended, so for "Alarm1" with a null
                // display name the result is "Alarm1 -  SelectedGridIndex", because string.Format
                // writes a null argument as empty text.
                if (oProperty.DisplayName == null && oProperty.ComponentType.Name == "GAlarm")
                {
                    str += " SelectedGridIndex";
                }
            }
            return str;

        }


        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
