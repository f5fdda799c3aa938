/*
 * Describes where an error sits in an OPC DA script so an editor can point to it. It holds a
 * message returned by GetReferenceInfo, an optional column and length, an optional tag name and a
 * settable flag. Each constructor fills a different subset of these and leaves the rest at their
 * field defaults. Only column, length, tag name and flag are data members of the contract.
 */
namespace Kernel.Messages
{
    /// <summary>
    /// 表示OPCDA脚本的错误的引用位置
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "OPCDAEditorReference", Namespace = "Kernel.Messages")]
    public class OPCDAEditorReference : EditorReference
    {
        #region 类成员

        #region 私有变量

        /// <summary>
        /// Not marked as a data member, so this text is outside the serialized contract; it is only
        /// assigned through the constructors.
        /// </summary>
        private string m_sInfo = "";

        /// <summary>
        /// Column and length stay -1 unless the three- or five-argument constructor sets them.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "Column")]
        private int m_iColumn = -1;

        [System.Runtime.Serialization.DataMember(Name = "Length")]
        private int m_iLength = -1;

        [System.Runtime.Serialization.DataMember(Name = "TagName")]
        private string m_sTagName = null;

        [System.Runtime.Serialization.DataMember(Name = "Flag")]
        bool m_bflag = true;

        #endregion
        #region 构造函数


        public OPCDAEditorReference( )
        { }
        public OPCDAEditorReference(string info)
        : base()
        {
            m_sInfo = info;
        }

        /// <summary>
        /// Column and length remain -1 with this overload; only the message and tag name are set.
        /// </summary>
        public OPCDAEditorReference(string info, string tagName)
        {
            this.m_sInfo = info;
            this.m_sTagName = tagName;
        }

        public OPCDAEditorReference(string info, int column, int length)
        {
            this.m_sInfo = info;
            this.m_iColumn = column;
            this.m_iLength = length;
        }

        /// <summary>
        /// Length is derived from the tag name rather than passed in: for tagName "Tank1" it
        /// becomes 5 + 1 = 6. A null tagName throws on the first statement, before any field is
        /// set.
        /// </summary>
        public OPCDAEditorReference(string info, int column, int length, string tagName, bool flag)
        {
            m_iLength = tagName.Length + 1;
            m_sTagName = tagName;
            m_sInfo = info;
            this.m_bflag = flag;
            this.m_iColumn = column;
        }
        #endregion


        #region 公有函数,属性

        public bool Flag
        {
            get { return m_bflag; }
            set { m_bflag = value; }
        }
        /// <summary>
        /// DA脚本的编辑器的上下文列索引
        /// </summary>
        public int Column
        {
            get { return m_iColumn; }
        }

        /// <summary>
        /// 脚本中的变量长度
        /// </summary>
        public int Length
        {
            get { return m_iLength; }
        }

        /// <summary>
        ///  变量名称
        /// </summary>
        public string TagName
        {
            get { return m_sTagName; }
        }

        /// <summary>
        /// 获取编辑器上下文中的错误位置信息
        /// </summary>
        /// <returns>返回编辑器上下文中的错误位置信息</returns>
        public override string GetReferenceInfo()
        {
            return m_sInfo;
        }
        #endregion

        #endregion

        #region 内部实现


        #region 属性变量


        #endregion

        #region 内部函数


        #endregion

        #endregion
    }
}
