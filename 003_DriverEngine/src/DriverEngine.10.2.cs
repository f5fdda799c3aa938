using Kernel.Engine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.Dynamic;
using System.Runtime.InteropServices;

using ConfigSuite;
using Editors;
using DriverEditor;
using Kernel.Helpers;

using RuntimeLog = Kernel.Helpers.RuntimeLogger;
using RuntimeSource = Kernel.Messages.RuntimeSource;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DriverEngine
{
	/// <summary>
	/// This class holds all non generic methods related to driver engine.
	/// Such functions implements the way the external protocol will
	/// be handled by the engine once its configurated. both for reads an
	/// writes it's necessary to have a thread implementation, in order to
	/// prevent the application from being stuck to the driver event.
	/// Although the r/w operation is not specific, this class provides the corresponding
	/// methods related to setting up the types of communication availabla: subscribe,
	/// timeout or none of them. Moreover comprehends the methods that implements
	/// the dinamic control of the external dll that will be loaded by the driver doc.
	/// </summary>
	public partial class DriverEngine : AbstractEngine
	{
		/// <summary>
		/// Handle the finalization process of the read method.
		/// </summary>
		/// <param name="doc">Driver document reference.</param>
		/// <param name="dll">Driver DLL external module.</param>
		/// <returns>Finalize auto read method return.</returns>
		private object FinalizeAutoRead(DriverDocument doc, DriverExternDll dll)
		{
			object ret = null;
			if (dll != null)
			{
				// If the finalize auto read method is null, we need to set it.
				MethodInfo finalizeMethod = dll.FinalizeAutoRead;
				if (finalizeMethod == null)
				{
					// The lookup result is cached on the DLL, but a missing method stays null, so
					// the lookup repeats on every call.
					finalizeMethod = dll.RuntimeInstance.GetType().GetMethod("FinalizeAutoRead");
					dll.FinalizeAutoRead = finalizeMethod;
				}

				if (finalizeMethod != null && dll.DriverItemsDic.TryGetValue(doc, out List<object> readDriverTags))
				{
					// The second parameter's type is instantiated to carry the items, so
					// FinalizeAutoRead must take at least two parameters and that type needs a
					// parameterless constructor.
					Type listType = finalizeMethod.GetParameters()[1].ParameterType;

					object readTags = Activator.CreateInstance(listType);
					MethodInfo addMethod = null;

					if (!(readTags is IList))
					{
						// If that type is not a list, its own Add method is used to carry the
						// items, so the instance passed still has the parameter type.
						addMethod = listType.GetMethod("Add");
					}

					// Only tags are held in this list, so any item can be added here.
					foreach (var readTag in readDriverTags)
					{
						if (addMethod != null)
						{
							addMethod.Invoke(readTags, new object[] { readTag });
						}
						else
						{
							((IList)readTags).Add(readTag);
						}
					}

					// Calling the FinalizeAutoRead with the driver configuration node key.
					object[] array = { dll.ConfigurationInstance[doc.Name], readTags };

					ret = finalizeMethod.Invoke(dll.RuntimeInstance, array);
				}
			}

			// This is null when there is no DLL, no FinalizeAutoRead method, or no item list for
			// this document.
			return ret;
		}

		/// <summary>
		/// This method get the current document as parameter to use as the driver connector.
		/// </summary>
		/// <param name="doc"></param>
		private void RefreshConnection(object doc)
		{
			if (doc as DriverDocument != null)
			{
				var driver = doc as DriverDocument;
				// Only call if externDlls its loaded, otherwise there's no driver added.
				if (externDlls != null)
				{
					// Get the id of the driver to check if there's a DLL instanced.
					var driverDocId = driver.GetDriverKey();
					if (externDlls.ContainsKey(driverDocId))
					{
						// Get the driver DLL.
						var dll = externDlls[driverDocId];
						// Only calls if the dll was created.
						if (dll.RuntimeInstance != null)
						{
							// Only when the driver has items.
							if (dll.DriverItemsDic != null)
							{
								MethodInfo isConnectedMethod;
								if (dll.IsConnected == null)
								{
									isConnectedMethod = dll.RuntimeInstance.GetType().GetMethod("IsConnected");
									dll.IsConnected = isConnectedMethod;
								}
								else
								{
									isConnectedMethod = dll.IsConnected;
								}

								// If we get a method.
								if (isConnectedMethod != null)
								{
									var isConnectedMethodRet = isConnectedMethod.Invoke(dll.RuntimeInstance, null);

									if (isConnectedMethodRet != null)
									{
										// The result is compared as text in any case, so both a
										// bool false and the string "false" trigger a reconnect. A
										// null or any other value leaves the driver as it is.
										if (isConnectedMethodRet.ToString().ToUpper() == "FALSE")
										{
											// Try to reconnect the driver document.
											ConnectDriver(driver, false, false);
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Launch the read command disregarding the auto read attribute.
		/// </summary>
		/// <param name="doc"><see cref="DriverDocument"/> with the external dll reference.</param>
		private void Read(DriverDocument doc, bool isRefreshTime, bool isSubscribe)
		{
			if (!base.IsRunning)
			{
				return;
			}

			if (!isSubscribe)
			{
				// Subscribe reads skip both the busy check and the exclusion list. Exclusion
				// applies only to refresh-time reads.
				if (!TryBeginRead(doc))
				{
					return;
				}

				if (isRefreshTime && ExcludedDriverKeys != null && ExcludedDriverKeys.Contains(doc.GetDriverKey()))
				{
					return;
				}
			}

			Thread readThread = new Thread(() => ReadThread(doc));
			readThread.Name = EngineName;
			// Only if windows.
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				// Set STA to driver.
				readThread.SetApartmentState(ApartmentState.STA);
			}
			// A background thread does not keep the process alive at shutdown.
			readThread.IsBackground = true;
			readThread.Start();
		}

		private bool TryBeginRead(DriverDocument doc)
		{
			if (isStopping || doc == null)
				return false;

			// Without an active key set, every read is allowed.
			if (ActiveReadKeys == null)
				return true;

			string driverKey = doc.GetDriverKey();

			// Return false if the current document is being read.
			lock (ActiveReadKeys)
			{
				if (ActiveReadKeys.Contains(driverKey))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Reads the driver of the given document, skipping the attempt while a previous one is still running.
		/// </summary>
		/// <param name="doc">Driver document.</param>
		public void ReadThread(DriverDocument doc)
		{
			try
			{
				if (doc != null)
				{
					string driverDocId = doc.GetDriverKey();

					object threadSafetyLock = ToObjectKey(doc);

					// Check the lock object is not null.
					if (threadSafetyLock != null)
					{
						// Prevent concurrency situation with two driver exchange at same time.
						if (Monitor.TryEnter(threadSafetyLock))
						{
							try
							{
								if (externDlls.ContainsKey(driverDocId))
								{
									var driverExternDll = externDlls[driverDocId];
									// Prevent concurrency situation reading the same driver.
									lock (driverExternDll)
									{
										// Call driver reading method.
										ReadDriver(doc);
									}
								}
							}
							finally
							{
								// This runs in finally so a throwing read cannot keep the key
								// held, which would make every later read abort.
								Monitor.Exit(threadSafetyLock);
							}
						}
						else
						{
							RuntimeLog.Log(MessageSeverity.Debug, RuntimeSource.DriverEngine, string.Format("{0} - Doc reading aborted. Last read attempt try is still running.", doc.Name));
						}
					}
				}
			}
			catch (Exception ex)
			{
				string docPath = Paths.GetParcialPath(doc.FullName);
				if (!string.IsNullOrEmpty(docPath))
				{
					// Tabs in the partial path are shown as slashes in the log.
					docPath = docPath.Replace("\t", "/");
				}

				string message = doc.Type.ToString() + " - " + docPath + " - " + ex.Message;
				RuntimeLog.Log(MessageSeverity.Error, RuntimeSource.DriverEngine, message, ex);
			}
		}
	}
}
