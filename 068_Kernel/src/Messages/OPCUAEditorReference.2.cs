/*
 * Describes where an error sits in an OPC UA script so an editor can point to it. It holds message
 * text from GetReferenceInfo, an optional column and length, an optional tag name and a settable
 * flag. Each constructor fills a subset of these; fields it skips keep their defaults of -1, null
 * and true. The class itself carries no DataContract attribute, though several fields are marked
 * as data members.
 */
namespace Kernel.Messages
{
    /// <summary>
    /// 表示OPCUA脚本的错误的引用位置
    /// </summary>
    public class OPCUAEditorReference : EditorReference
    {
        #region 类成员

        #region 私有变量

        /// <summary>
        /// The message has no DataMember attribute and is only assigned in the constructors.
        /// </summary>
        private string m_sInfo = "";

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


        public OPCUAEditorReference( )
        { }
        public OPCUAEditorReference(string info)
        : base()
        {
            m_sInfo = info;
        }

        /// <summary>
        /// Column and length remain -1 with this overload; only the message and tag name are set.
        /// </summary>
        public OPCUAEditorReference(string info, string tagName)
        {
            this.m_sInfo = info;
            this.m_sTagName = tagName;
        }

        public OPCUAEditorReference(string info, int column, int length)
        {
            this.m_sInfo = info;
            this.m_iColumn = column;
            this.m_iLength = length;
        }

        /// <summary>
        /// Length is computed as tagName.Length + 1, so a tag "Pump" gives 4 + 1 = 5. A null
        /// tagName throws on the first line, before any field is set.
        /// </summary>
        public OPCUAEditorReference(string info, int column, int length, string tagName, bool flag)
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
        /// UA脚本的编辑器的上下文列索引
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
