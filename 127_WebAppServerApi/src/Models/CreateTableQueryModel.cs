namespace WebAppServerApi.Models
{
    /// <summary>
    /// Request body for a table query; Key, Value, Ts and Quality name the columns to read, not the
    /// data itself.
    /// </summary>
    public class CreateTableQueryModel
    {

        /// <summary>
        /// 文档名
        /// </summary>
        public string DocName { get; set; }
        /// <summary>
        /// 查询名
        /// </summary>
        public string QueryName { get; set; }
        /// <summary>
        /// 查询表
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// 主键
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 时戳
        /// </summary>
        public string Ts { get; set; }
        /// <summary>
        /// 质量戳
        /// </summary>
        public string Quality { get; set; }
    }
}
