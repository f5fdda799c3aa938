namespace WebAppServerApi.Models
{
    /// <summary>
    /// Message sent to a group; Priority is a plain int with no range enforced here.
    /// </summary>
    public class SendModel
    {
        /// <summary>
        /// 消息组
        /// </summary>
        public string Group { get; set; }
        /// <summary>
        /// 消息优先级
        /// </summary>
        public int Priority { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string Message { get; set; }
    }
}
