/*
 * Carries the data for creating a database: channel and document names, a connection item, and
 * integer action, retry-interval and timeout values.
 */
using System;

namespace WebAppServerApi.Models
{
    public class CreateDatabaseModel
    {
        /// <summary>
        /// 频道名称
        /// </summary>
        public string ChannelName { get; set; }
        /// <summary>
        /// 文档名
        /// </summary>
        public string DocName { get; set; }
        public string ConnectionItem { get; set; }
        public int Action { get; set; }
        public int RetryInterval { get; set; }
        public int Timeout { get; set; }
    }
}
