/*
 * Describes an error location tied to an OPC HDA item identified by a Guid, for use by an editor.
 * It carries message text, column, length, line, tag and a settable flag. Constructors set the id
 * and message, and optionally column, length and flag; Line and Tag are only changed through their
 * property setters. Equality is decided by the Guid alone, so two references at different
 * positions compare equal when they share an id.
 */
using System;

namespace Kernel.Messages
{
    /// <summary>
    /// 表示OPCHDA参考位置的类
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "OPCHDAEditorReference", Namespace = "Kernel.Messages")]
    public class OPCHDAEditorReference : EditorReference
    {

        #region 类成员

        #region 构造函数
        public OPCHDAEditorReference(string info, Guid oOPCHDAId)
        {
            m_sInfo = info;
            this.m_oOPCHDAId = oOPCHDAId;
        }

        /// <summary>
        /// Length is stored exactly as passed. Line and Tag keep their defaults of -1 and an empty
        /// string.
        /// </summary>
        public OPCHDAEditorReference(Guid oOPCHDAId, int column, int length, string info, bool flag)
        {
            m_iColumn = column;
            m_iLength = length;
            m_sInfo = info;
            m_bflag = flag;
            m_oOPCHDAId = oOPCHDAId;
        }
        public OPCHDAEditorReference()
        {
        }
        /// <summary>
        /// The id stays Guid.Empty here and in the parameterless constructor, so all such
        /// references compare equal to each other.
        /// </summary>
        public OPCHDAEditorReference(string info)
        {
            m_sInfo = info;
        }
        #endregion
        #region 公有函数,属性

        public Guid OPCHDAId
        {
            get
            {
                return this.m_oOPCHDAId;
            }
        }

        public bool Flag
        {
            get { return m_bflag; }
            set
            {
                m_bflag = value;
            }
        }
        /// <summary>
        /// 错误引用在编辑器上下文中的列索引
        /// </summary>
        public int Column
        {
            get { return m_iColumn; }
        }

        /// <summary>
        ///  错误引用要长虚词的上下文中的长度
        /// </summary>
        public int Length
        {
            get { return m_iLength; }
        }

        public string Tag
        {
            get
            {
                return this.m_sTag;
            }
            set
            {
                this.m_sTag = value;
            }
        }

        public int Line
        {
            get
            {
                return this.m_iLine;
            }
            set
            {
                this.m_iLine = value;
            }
        }
        #endregion

        /// <summary>
        /// A null or non-OPCHDAEditorReference argument fails the type pattern and yields false.
        /// Otherwise, Guid.CompareTo returning 0 means the ids match, and column, line, tag,
        /// message and flag play no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is OPCHDAEditorReference other && ( this.m_oOPCHDAId.CompareTo(other.m_oOPCHDAId) == 0 );
        }
        /// <summary>
        /// The hash code comes from EditorReference, not from the Guid that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string GetReferenceInfo()
        {
            return this.m_sInfo;
        }

        #endregion

        #region 对象变量
        /// <summary>
        /// Public and without a DataMember attribute, so the message is outside the data contract
        /// and can also be written directly by callers.
        /// </summary>
        public string m_sInfo = "";

        [System.Runtime.Serialization.DataMember(Name = "OPCHDAId")]
        private Guid m_oOPCHDAId;

        [System.Runtime.Serialization.DataMember(Name = "Column")]
        private int m_iColumn = -1;

        [System.Runtime.Serialization.DataMember(Name = "Length")]
        private int m_iLength = -1;

        [System.Runtime.Serialization.DataMember(Name = "Line")]
        private int m_iLine = -1;

        [System.Runtime.Serialization.DataMember(Name = "Flag")]
        private bool m_bflag = true;

        [System.Runtime.Serialization.DataMember(Name = "Tag")]
        private string m_sTag = "";
        #endregion
    }
}
