/*
 * Two request models tied to a document name: one carries tags to append, the other tags to
 * remove.
 */
using System.Collections.Generic;
using WebAppServerApi.Models;

namespace WebAppServerApi.Models
{
    public class AppendTagsDatabaseModel
    {
        public string DocName { get; set; }
        /// <summary>
        /// Dictionary keys keep each appended tag unique, while the removal list may repeat names.
        /// </summary>
        public Dictionary<string,string> Tags { get; set; }
    }
    public class RemoveTagsFromDatabaseModel
    {
        public string DocName { get; set; }
        public List<string> Tags { get; set; }
    }
}
