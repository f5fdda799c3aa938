/*
 * Generates C# source text for reading a tag: an empty builder first gets a folder lookup with
 * backslashes turned into forward slashes, then casts chosen by the tag's member and index count
 * wrap it, and a Get call is appended.
 */
using System.Text;
using Kernel.Tag;

namespace Kernel.Logic
{
	public partial class LogicalUnit : ILogicalUnit, System.IDisposable
	{
		protected virtual void GetTagCall(ITagItem tagStr, StringBuilder sb)
		{
			string type;
			if (sb.Length == 0)
			{
				string folder = tagStr.Parent.Replace('\\', '/');
				sb.Append($"TagManager.GetFolder(\"{folder}\")");
			}
			if (tagStr.Member != null)
				type = "((TagManager" ;
			else
				type = "((ITag" ;
			
			int i = tagStr.Indexes.Length;
			switch (i)
			{
				case 0: //If no indexes
						// Inserting at position zero wraps everything already in the builder,
						// giving for example "((ITag)(TagManager.GetFolder(\"a/b\")".
						sb.Insert(0, $"{type})(");
						break;
				case 1: //Vector1Dim
				case 2: //Vector2Dim
				case 3: //Vector3Dim
						sb.Insert(0,$"{type})((Vector{i}Dim)(");
						break;
			}
			sb.Append($".Get(\"{tagStr.MainTag}\",{tagStr.TagIndex},{tagStr.DictionaryVersion})))");
		}
	}
}
