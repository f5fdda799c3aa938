/*
 * Plain data shape with settable fields for single-tag and multi-tag requests. It has no
 * validation, so any nullable field may be absent, and PropertyIndex defaults to 0.
 */
using WebAppServerApi.Classes;

namespace WebAppServerApi.Models
{
    public class TagModel
    {
        public string? tagName { get; set; }      
        public string? member { get; set; }       
        public string? properties { get; set; }   
        public string? property { get; set; }
        public string? value { get; set; }
        public byte PropertyIndex { get; set; }
        public string[]? tagsName{ get; set; }
        public string[]? propertiesArray { get; set; }    
        public string[]? keys { get; set; }    
        public string? pageGuid { get; set; }
        public string? docName { get; set; }
        public string? screenPath { get; set; }
    }
}
