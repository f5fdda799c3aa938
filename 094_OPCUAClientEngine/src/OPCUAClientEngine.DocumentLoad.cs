/*
 * Loads an OPC UA document by running a connection sync for it and its engine as a thread-pool
 * task, and defines a filter that matches items by tag.
 */
using System;
using System.Threading.Tasks;
using Kernel.Engine;
using Kernel.Tag;
using OPCUAClientEditor;

namespace OPCUAClientEngine
{
	public partial class OPCUAClientEngine : AbstractEngine
	{
		private sealed class TagFilter
		{
			public ITag targetTag;
			public Func<OPCUAItem, bool> firstPredicate;
			public Func<OPCUAItem, bool> secondPredicate;

			/// <summary>
			/// Matches only when the item's Tag is the same instance as targetTag, not merely an
			/// equal one.
			/// </summary>
			internal bool MatchesTag(OPCUAItem item)
			{
				return ReferenceEquals(item.Tag, targetTag);
			}

			internal bool MatchesSameTag(OPCUAItem item)
			{
				return ReferenceEquals(item.Tag, targetTag);
			}
		}

		public async static Task DocumentLoadOPCUA(OPCUADocument docOpcUa, OPCUAClientEngine engine)
		{
			CallbackCache cache = new CallbackCache();
			cache.Document = docOpcUa;
			cache.Engine = engine;
			// Callers resume only after the sync finishes, and any exception it throws surfaces at
			// this await.
			await Task.Run(new Action(cache.SyncDocumentConnection));
		}
	}
}
