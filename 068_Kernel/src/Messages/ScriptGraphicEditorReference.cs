/*
 * Describes a location inside a script attached to a graphic object. It adds a column and a length
 * to what the GraphicEditorReference base holds, and both are serialized under the contract names
 * Column and Length. It also stores the function name in a field inherited from the base class.
 * Column and Length are fixed at construction and read-only afterwards.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    [DataContract(Name = "ScriptGraphicEditorReference", Namespace = "Kernel.Messages")]

    public class ScriptGraphicEditorReference : GraphicEditorReference
    {
        [DataMember(Name = "Column")]
        int m_iColumn;
        [DataMember(Name = "Length")]
        int m_iLength;

        /// <summary>
        /// Column and Length stay -1 whenever the constructor is not given them, as in this
        /// overload and the next.
        /// </summary>
        public ScriptGraphicEditorReference(
            string sGraphicObject,
            string sFunction,
            string tagName = null) :
            base(sGraphicObject, tagName)
        {
            m_iColumn = -1;
            m_iLength = -1;
            m_sFunctionName = sFunction;
        }

        public ScriptGraphicEditorReference(
            string sGraphicObject,
            int iLine,
            string sFunction,
            string tagName = null) :
            base(sGraphicObject, iLine, tagName)
        {
            m_iColumn = -1;
            m_iLength = -1;
            m_sFunctionName = sFunction;
        }

        public ScriptGraphicEditorReference(
            string graphicObjectName,
            Int32 line,
            string function,
            Int32 column,
            Int32 length, 
            string tagName = null):
            base(graphicObjectName, line, tagName)
        {
            m_iColumn = -1;
            m_iLength = -1;
            // The values are stored exactly as passed, with no range check.
            m_iColumn = column;
            m_sFunctionName = function;
            m_iLength = length;
        }

        public Int32 Column
        {
            get
            {
                return m_iColumn;
            }
        }
        public Int32 Length
        {
            get
            {
                return m_iLength;
            }
        }
    }
} 
