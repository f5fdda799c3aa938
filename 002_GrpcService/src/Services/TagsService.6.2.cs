/*
 * Resolves a tag expression into the names of the concrete tags it addresses. Tags used as indexes
 * are first replaced by their current values, then the expression is parsed again, and a name
 * array is sized and filled from the resulting vector, tag manager or single tag. The file also
 * reads the engine stream in length-prefixed chunks through a buffer kept on the service, and
 * passes simulation start/stop requests to TagManager.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Grpc.Core;
using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using GrpcProto.Protos;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
		/// <summary>
		/// Get the names of the tags addressed by a tag expression
		/// </summary>
		/// <returns>String array containing tag names</returns>
		private string[] ResolveTagNames(string tagNames, string serieNumber)
        {
			string tNames = tagNames;
			object o = null;
			int size = 0;
			TagManager parent = null;
			VectorTagEnumerator vec = new VectorTagEnumerator(tNames, null);
			vec.AllowTagInIndex = true;
			if (vec.MoveNext())
			{
				if (vec.Current.Indexes.Length != 0)
					SubstituteTagValues(ref tNames, vec.Current.Indexes);
				if (vec.Current.Member != null && vec.Current.Member.Indexes.Length != 0)
					SubstituteTagValues(ref tNames, vec.Current.Member.Indexes);
				// The rewritten string holds plain values in place of index tags, so the earlier
				// enumerator no longer matches it.
				vec = new VectorTagEnumerator(tNames, null);
				vec.AllowTagInIndex = true;
				if (vec.MoveNext())
				{
					GeneralTagEnumerator tEnum = new GeneralTagEnumerator(tNames, null);
					if (tEnum.MoveNext())
					{
						KeyValuePair<EnumTagStringErrors, string> error = tEnum.Current.ErrorCode;
						// The tag is looked up only when the parse reported no error, so a
						// malformed expression leaves o null and is logged below.
						if (error.Key == EnumTagStringErrors.NoError)
							o = tEnum.FindTag(vec.Current);
					}
					tEnum.Dispose();
				}
			}
			if (o != null)
				parent = ((ITypeString)o).GetParent();
			// A tag without a parent manager is treated like a missing tag: the problem is logged
			// and null is returned instead of an array.
			if (o == null || parent == null)
			{
				string s = String.Format(StringTable.Graphics_Chart_InvalidTagInSerie, tagNames, serieNumber);
				RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Minor, RuntimeSource.PC, s);
				return null;
			}
			if (o is DynamicVector)
			{
				RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Minor, RuntimeSource.PC, StringTable.Chart_DynamicVector);
				return null;
			}
			//Calculate the number of values expected from the expression
			if (o is Vector1Dim)
			{
				// The array length is the number of values expected; for example, a 3 by 4
				// Vector2Dim gives 12 names.
				size = (o as Vector1Dim).Size1.ValueInt;
			}
			else if (o is Vector2Dim)
			{
				size = (o as Vector2Dim).Size1.ValueInt * (o as Vector2Dim).Size2.ValueInt;
			}
			else if (o is Vector3Dim)
			{
				size = (o as Vector3Dim).Size1.ValueInt * (o as Vector3Dim).Size2.ValueInt * (o as Vector3Dim).Size3.ValueInt;
			}
			else if (o is TagManager)
			{
				size = ((TagManager)o).FlatTags.Count;
			}
			else
				size = 1;
			string[] results = new string[size];
			int index = 0;
			if (o is TagManager)
			{
				// Get the enumerator of all flat tags in the tagmanager
				IList<ITag> tags = ((TagManager)o).FlatTags;
				foreach (ITag oTag in tags)
					results[index++] = oTag.Name.ValueString;
			}
			else if (o is AbstractVector)
			{
				((AbstractVector)o).Reset();
				// Reset is called first so that enumeration starts at the first element even if
				// the vector was enumerated before.
				while (((AbstractVector)o).MoveNext())
				{
					ITag tag = (ITag)((AbstractVector)o).Current;
					results[index++] = tag.Name.ValueString;
				}
			}
			else if (o is ITag)
			{
				results[0] = ((ITag)o).Name.ValueString;
			}
			return results;
		}

		/// <summary>
		/// This function replaces tags used as index by their current value. Recursive.
		/// </summary>
		/// <param name="tagString">The tag string.</param>
		/// <param name="indexes">The indexes of the tag string.</param>
		private void SubstituteTagValues(ref string tagString, string[] indexes)
        {
            for (int n = 0; n < indexes.Length; n++)
            {
				string indexString = indexes[n];
				string tagName = indexString;
                // Only indexes that contain "@" name a tag; literal indexes stay in the string as
                // written.
                if (!tagName.Contains("@"))
                    continue;
                VectorTagEnumerator vEnum = new VectorTagEnumerator(indexString, null);
                vEnum.AllowTagInIndex = true;
                if (!vEnum.MoveNext())
                    continue;
                GeneralTagEnumerator gEnum = new GeneralTagEnumerator(indexString, null);
                object o = gEnum.FindTag(vEnum.Current);
                TagManager currentTManager = o != null ? ((ITypeString)o).GetParent() : null;
                // Nested index tags inside this index are resolved first by recursion, so an index
                // such as "@a[@b]" is reduced before its own tag is looked up.
                if (vEnum.Current.IsValid && currentTManager != null)
                {
                    if (vEnum.Current.Indexes.Length != 0)
                        SubstituteTagValues(ref tagName, vEnum.Current.Indexes);
                    if (vEnum.Current.Member != null && vEnum.Current.Member.Indexes.Length != 0)
                        SubstituteTagValues(ref tagName, vEnum.Current.Member.Indexes);
                    // The lookup in the manager uses the name without its leading "@".
                    if (tagName.StartsWith("@"))
                        tagName = tagName.Substring(1);
                    ITag t = currentTManager.GetTag(tagName, false);
                    if (t == null)
                    {
                        gEnum.Dispose();
                        continue;
                    }
                    // Only the first occurrence of the index text is replaced. For example, if the
                    // index "@n" names a tag holding 3, then "V[@n]" becomes "V[3]".
                    int j = tagString.IndexOf(indexString);
                    if (j >= 0)
                    {
                        tagString = tagString.Remove(j, indexString.Length);
                        tagString = tagString.Insert(j, t.Value.Value.ToString());
                    }
                }
                gEnum.Dispose();
            }
        }

		private byte[] ReadNextChunk()
        {
			if (EngineStream == null)
				return null;
			if (EngineBytes == null)
				EngineBytes = new byte[1024 * 16];
			// Reading starts at offset 2 so the first two bytes can carry the count. The count is
			// at most 16382, so it fits in 16 bits.
			int num = EngineStream.Read(EngineBytes, 2, EngineBytes.Length - 2);
			if (num > 0)
			{
				// The count is stored big-endian: 300 is written as 0x01 then 0x2C.
				EngineBytes[0] = (byte)((num & 0xFF00) >> 8);
				EngineBytes[1] = (byte)(num & 0xFF);
				// The same buffer is returned on every call, so the caller must consume it before
				// reading again. Null means there is no stream or no more data.
				return EngineBytes;
			}
			return null;
		}

		public override Task<StartStopTagSimulationReply> StartStopTagSimulation(StartStopTagSimulationRequest request, ServerCallContext context)
        {
			// The reply carries no fields; the call only changes the simulation state of the named
			// tag.
			TagManager.StartStopTagSimulation(request.TagName, request.StartSimulation);

			return Task.FromResult(new StartStopTagSimulationReply
			{

			});
		}
	}
}
