/*
 * Holds a tag name, an integer type code and a value of any runtime type, all set by the
 * constructor and writable afterward.
 */
using Graphics;
using GrpcService;
using GrpcService.Services;
using Newtonsoft.Json;
using System;
using System.Runtime;


namespace WebAppServerApi.Classes
{
    public class ViewerTagItem
    {
        public string TagName {get;set;}
        public int Type { get; set; }
        public object Value { get; set; }
        public ViewerTagItem(string tagName, int type, object value)         {
            TagName = tagName;
            Type = type;
            Value = value; }
    }
}
