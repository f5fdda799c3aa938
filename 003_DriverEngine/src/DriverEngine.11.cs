/*
 * Calls into external driver instances through reflection, resolving FinalizeAutoRead and
 * IsConnected by name on each driver's runtime instance and caching the MethodInfo on its
 * DriverExternDll. Read checks engine state, readability and pending keys, then starts a
 * background thread running a ReadWorker loop. ReadThread runs at most one read per document at a
 * time and holds the driver object's lock while reading, logging failures with the document's
 * partial path.
 */
using ConfigSuite.ProjectSettings;
using DriverEditor;
using Editors;
using global::DriverEngine.src.ExceptionMessagess;
using global::DriverEngine.src.Utilities;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace DriverEngine
{
	public partial class DriverEngine : AbstractEngine
	{

		#region Methods

		#region Methods:Public

		private object FinalizeAutoRead(DriverDocument doc, DriverExternDll dll)
		{
			object res = null;
			if (dll == null) return res;

			// The lookup result is stored on the dll so later calls skip reflection; a method that
			// is not found is stored as null and looked up again next time.
			var refLoadProc = dll.FinalizeAutoRead;
			if (refLoadProc == null)
			{
				refLoadProc = dll.RuntimeInstance.GetType().GetMethod("FinalizeAutoRead");
				dll.FinalizeAutoRead = refLoadProc;
			}

			if (refLoadProc != null)
			{
				//Only read if driver has items
				if (dll.DriverItemsDic.TryGetValue(doc, out var items))
				{
					// The driver's FinalizeAutoRead takes the list as its second parameter; when
					// that type cannot be used as an IList, its own Add method carries the items,
					// so the instance passed still has the parameter type.
					Type tp = refLoadProc.GetParameters()[1].ParameterType;
					// The parameter type needs a public parameterless constructor, or
					// CreateInstance throws.
					object lst = Activator.CreateInstance(tp);
					MethodInfo add = lst is IList ? null : tp.GetMethod("Add");

					foreach (var item in items)
					{
						if (add != null)
							add.Invoke(lst, new object[] { item });
						else
							((IList)lst).Add(item);
					}

					// The driver receives its configuration entry for this document's name, then
					// the filled list; its return value is passed back unchanged.
					object[] param = new object[] { dll.ConfigurationInstance[doc.Name], lst };
					res = refLoadProc.Invoke(dll.RuntimeInstance, param);
				}
			}

			return res;
		}
		#endregion Methods:Public


		#region Methods:Protected
		/// <summary>
		/// Each missing prerequisite ends the check without error.
		/// </summary>
		private void EnsureConnected(object d)
		{
			DriverDocument doc = d as DriverDocument;
			if (doc == null) 
				return;

			if (ExternDlls == null)
				return;

			string driverKey = doc.GetDriverKey();

			if (!ExternDlls.ContainsKey(driverKey))
				return;

			DriverExternDll dll = ExternDlls[driverKey];
			if (dll.RuntimeInstance == null)
				return;
			if (dll.DriverItemsDic == null)
				return;

			var isConnected = dll.IsConnected;
			if (isConnected == null)
			{
				isConnected = dll.RuntimeInstance.GetType().GetMethod("IsConnected");
				if (isConnected != null)
					dll.IsConnected = isConnected;
			}

			//Call IsConnected only if method exists
			if (isConnected == null) return;

			object isConnRes = isConnected.Invoke(dll.RuntimeInstance, null);

			if (isConnRes == null)
				return;
			// Only a result whose text reads false in any letter case triggers a reconnect; true
			// or any other text leaves the driver as is.
			if (isConnRes.ToString().ToUpper() == "FALSE")
			{
				ConnectDriver(doc, false, false);
				return;
			}
		}

		private bool IsDocumentReadable(DriverDocument d)
		{
			if (IsStopping)
				return false;

			if (d == null)
				return false;

			// With no key list every document counts as readable; a driver key found in the list
			// makes it unreadable.
			if (ConnectedDriverKeys == null)
				return true;

			string key = d.GetDriverKey();
			List<string> lstDriverOptionsNotEnabledToRead = ConnectedDriverKeys;

			lock (lstDriverOptionsNotEnabledToRead)
			{
				if (ConnectedDriverKeys.Contains(key)) return false;
			}

			return true;
		}


		private void Read(DriverDocument doc, bool isRefreshTime, bool isSubscribe)
		{
			var arg = new ReadWorker
			{
				Engine = this,
				Document = doc,
			};

			if (!IsRunning)
				return;

			if (!isSubscribe)
			{
				if (!IsDocumentReadable(arg.Document))
					return;

				// Timer-driven reads are skipped while the same driver key is still pending;
				// subscription reads bypass both this and the readability check.
				if (isRefreshTime && PendingPaths != null && PendingPaths.Contains(arg.Document.GetDriverKey()))
					return;
			}

			Thread t = new Thread(new ThreadStart(arg.RunReadLoop)) { Name = EngineName };
			// SetApartmentState with STA throws on non-Windows platforms, so it is applied only on
			// Windows.
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				t.SetApartmentState(ApartmentState.STA);

			t.IsBackground = true;
			t.Start();
		}

		/// <summary>
		/// Full document read
		/// </summary>
		/// <param name="doc">Driver document to read</param>
		public void ReadThread(DriverDocument doc)
		{
			ITypeString docItemName = null;
			try
			{
				if (doc == null) 
					return;

				Object sharedLock = ToObject(doc);

				if (sharedLock == null)
					return;

				// TryEnter returns at once, so an overlapping read of the same document is logged
				// and dropped rather than queued.
				if (Monitor.TryEnter(sharedLock) == false)
				{
					RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.DRIVER_DOCUMENT, string.Format("{0} - Doc reading aborted. Last read attempt try is still running.", doc.Name));
					return;
				}

				try
				{
					string driverKey = doc.GetDriverKey();
					DriverExternDll driver = null;

					if (ExternDlls.ContainsKey(driverKey))
					{
						driver = ExternDlls[driverKey];
						// Locking the driver object keeps reads of different documents from
						// entering the same driver at the same time.
						lock (driver)
						{
							ReadDriver(doc);
						}
					}
				}
				finally { Monitor.Exit(sharedLock); }
			}
			catch (Exception ex)
			{
				var parcialDocPath = Paths.GetParcialPath(doc.FullName);
				if (!string.IsNullOrEmpty(parcialDocPath))
					parcialDocPath = parcialDocPath.Replace("\t", "/");

				if (docItemName == null)
				{
					RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.DRIVER_DOCUMENT, $"{doc.Type} - {parcialDocPath} - { ex.Message }", ex);
					return;
				}

				ITag tag = docItemName as ITag;
				string itemName = tag != null && tag.Name.ValueString.Contains("/")
					? tag.Name.ValueString.Split('/')[1]
					: docItemName.AtomicName;

				var msg = $"{doc.Type} - {parcialDocPath} - {itemName} - { ex.Message }";

				RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.DRIVER_DOCUMENT, msg, ex);
			}
		}

		#endregion Methods:Protected

		#endregion Methods
	}
}
