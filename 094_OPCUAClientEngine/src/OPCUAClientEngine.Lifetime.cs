/*
 * Releases and rebuilds the OPC UA client engine's runtime state. The constructor allocates every
 * collection the engine uses. Dispose tears them down in a fixed order: it cancels pending work,
 * stops the shared reconnect timer, detaches and disconnects each client wrapper, unsubscribes
 * from servers, closes open documents, and then empties and nulls the remaining tag and key lists.
 * OnShutdown only runs ExecuteEngine.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Security.Principal;
using Kernel;
using Editors;
using Kernel.Engine;
using Kernel.Tag;
using Kernel.Helpers.Drivers;
using Kernel.Helpers;
using LibUA.Core;
using LibUA;


namespace OPCUAClientEngine
{
    /// <summary>
    /// Class OPCUAClientEngine with Engine Functions
    /// </summary>
    public partial class OPCUAClientEngine : AbstractEngine
    {
		/// <summary>
		/// Each collection is checked for null before release, so Dispose skips any collection it
		/// has already nulled.
		/// </summary>
		public void Dispose()
        {
            #region FC_2_Methods

            if (cancellationSource!= null)
            {
                // The source is cancelled before the field is dropped, so work holding its token
                // is signalled before the engine lets go of it.
                this.cancellationSource.Cancel();
                cancellationSource = null;
            }

            // Called on the wrapper type rather than on an instance, so this runs even when
            // clientWrappers is already null.
            SVClientUaWrapper.DisposeTryReconnectTimer();

            if (clientWrappers!= null)
            {
                var wrapperEnumerator = clientWrappers.Values.GetEnumerator();
                while (wrapperEnumerator.MoveNext())
                {
                    var wrapper = wrapperEnumerator.Current;
                    {
                        // The engine reference is cleared on each wrapper before its connection is
                        // closed.
                        wrapper.SetEngine(null);
                        wrapper.Disconnect();
                    }
                }

                clientWrappers.Clear();
                clientWrappers= null;
            }

            if (servers!= null)
            {
                // The lock guards the loop and the clear, so no other holder of the lock sees the
                // dictionary between the unsubscribe calls and its removal.
                lock (servers)
                {
                    foreach (var server in servers.Values)
                    {
                        // Passing false with this engine reverses the subscription made for it on
                        // each server.
                        server.Subscribe(this, false);
                    }
                       
                    servers.Clear();
                    servers= null;
                }
            }

            if (this.documents!= null)
            {
                // A local copy is taken so the lock stays on the same object after the field is
                // set to null inside it.
                var documents = this.documents;

                lock (documents)
                {
                    var documentEnumerator = documents.Values.GetEnumerator();
                    try
                    {
                        while (documentEnumerator.MoveNext())
                        {
                            documentEnumerator.Current.Close();
                        }
                    }
                    finally
                    {
                        // The enumerator is disposed in finally, so it is released even if a
                        // document's Close throws.
                        documentEnumerator.Dispose();
                    }

                    this.documents.Clear();
                    this.documents= null;
                }
            }

            if (pendingKeys!= null)
            {
                pendingKeys.Clear();
                pendingKeys= null;
            }

            if (tagEvents!= null)
            {
                tagEvents.Clear();
                tagEvents= null;
            }

            if (removedTags!= null)
            {
                removedTags.Clear();
                removedTags= null;
            }

            if (addedTags!= null)
            {
                addedTags.Clear();
                addedTags= null;
			}

            listenerRule = null;
			#endregion //FC_2_Methods
		}

        #region FC_3_MethodsAddons

		/// <summary>
		/// Every collection that Dispose clears is created here, so a new engine starts with empty,
		/// non-null state.
		/// </summary>
		public OPCUAClientEngine() : base()
		{
            #region FC_4_Init

            removedTags = new System.Collections.Generic.List<ITag>();
               
            addedTags = new System.Collections.Generic.List<ITag>();
              
            servers = new Dictionary<string, OPCUAServer>();
              
            documents = new Dictionary<string, OPCUAClientEditor.OPCUADocument>();
              
            clientWrappers = new Dictionary<string, LibUA.SVClientUaWrapper>();
              
            threads = new List<Thread>();
               
            EngineTags = new System.Collections.Generic.List<ITag>();
              
            pendingKeys = new List<string>();
               

            ///Modify Engine functions and variables to suit your implementation needs  
  
            driverStatuses = new Dictionary<string, Kernel.Helpers.Drivers.DriverStatus>();
              
            syncRoot = new object();
              
            itemsByDocument = new Dictionary<string, List<OPCUAItem>>();
                        
            // Items are grouped first by a string key and then by an integer id, each leaf holding
            // a list of items.
            ItemsByNodeAndId = new Dictionary<string, Dictionary<int, List<OPCUAItem>>>();
			#endregion //FC_4_Init
		}

		private void OnShutdown()
		
        {
            #region FC_5_InitAddons                        

            #endregion //FC_5_InitAddons

            ExecuteEngine();
        }
        #endregion //FC_3_MethodsAddons
    }
}
