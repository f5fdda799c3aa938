/*
 * Sets up a logical unit's identity and builds C# source text that reads a tag. The constructor
 * takes its Id from a new GUID or from the service name, and starts with empty tag lists.
 * GetTagCall wraps a StringBuilder in casts plus a Get call.
 */
using Kernel.MathStatisticsLibrary;
using Kernel.Script;
using Kernel.Tag;
using ServiceCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Kernel.Logic
{
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        public LogicalUnit(string serviceName, bool isGuid = true)
        {
            if (isGuid)
            {
                var someId = Guid.NewGuid();
                // Hyphens become underscores, e.g. "ab-cd" gives "ab_cd".
                Id = someId.ToString().Replace("-", "_").TrimStart('{').TrimEnd('}');
            }
            else
            {
                Id = serviceName;
            }

            _eventTags = new List<string>();
            _screenTags = new List<string>();
            _screenTagsPropCall = new List<string>();

            _functionName = serviceName;
            FunctionName = serviceName;
        }

        protected virtual void GetTagCall(ITagItem tagStr, StringBuilder sb)
        {
            // An empty builder is seeded with the parent folder lookup, with backslashes turned
            // into forward slashes.
            if (sb.Length == 0)
            {
                sb.Append(string.Format("TagManager.GetFolder(\"{0}\")", tagStr.Parent.Replace('\\', '/')));
            }

            // ITag is cast to when Member is null, TagManager otherwise.
            string prefix = tagStr.Member == null ? "((ITag" : "((TagManager";
            int idxCount = tagStr.Indexes.Length;
            // Index counts 1 to 3 add a Vector1Dim to Vector3Dim cast.
            switch (idxCount)
            {
                case 0:
                    sb.Insert(0, string.Format("{0})(", prefix));
                    break;
                case 1:
                    sb.Insert(0, string.Format("{0})((Vector1Dim)(", prefix));
                    break;
                case 2:
                    sb.Insert(0, string.Format("{0})((Vector2Dim)(", prefix));
                    break;
                case 3:
                    sb.Insert(0, string.Format("{0})((Vector3Dim)(", prefix));
                    break;
            }

            // With no indexes the result is ((ITag)(TagManager.GetFolder("a/b").Get("T",i,v))).
            sb.Append(string.Format(".Get(\"{0}\",{1},{2})))", tagStr.MainTag, tagStr.TagIndex, tagStr.DictionaryVersion));
        }
    }
}
