/*
 * Rebuilds the engine's driver state from the loaded documents. It resets caches and the path
 * index, and collects Driver-server tags, dynamic vectors and tag managers into TagTypes. Then,
 * for each non-legacy document, it builds the DLL, subscribes tag events, indexes the document by
 * full name, opens or reuses its channel, registers a status tag, connects it and schedules its
 * refresh. Documents whose tags changed then have their stored attributes subscribed again.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DriverEditor;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System.Collections.Generic;
using System.Linq;

namespace DriverEngine
{
	public partial class DriverEngine : AbstractEngine
	{
        // #################### Updaters ######################
        #region Updaters

        private void LoadDocuments()
		{
			// A stopping engine skips the reload entirely.
			if (IsStopping)
				return;

			IsRunning = ProjectSettingsHandler.SetTagsOnReadAsync;

			InitializeCaches();

			// The subscription map is created once and kept across reloads; each driver's
			// Subscribe call writes into it.
			if (TagEventSubscriptions == null)
				TagEventSubscriptions = new Dictionary<string, Dictionary<string, ITagEvent>>();

			lock (documentsByPath)
			{
				// The index stays empty until the second lock below refills it.
				documentsByPath.Clear();
			}

            var documents = new DriverEditor.DriverEditor().LoadAllDocuments();

            IList<ITag> allTags = TagManager.RetrieveAllTags(true);
            IList<DynamicVector> vectors = TagManager.RetrieveAllDynamicsTags();
            IList<TagManager> allTagManagers = TagManager.RetrieveAllTagManagersBeforeSerializing();

            lock (TagTypes)
            {
                foreach (ITag tag in allTags)
                {
                    if (tag.CommUri.Server == nameof(ServerType.Driver))
                        TagTypes.Add(tag);
                }
                foreach (DynamicVector vector in vectors)
                {
                    if (vector.CommUri.Server == nameof(ServerType.Driver))
                        TagTypes.Add(vector);
                }

                foreach (TagManager manager in allTagManagers)
                {
                    if (manager.CommUri.Server == nameof(ServerType.Driver))
                        TagTypes.Add(manager);
                }

            }

			lock (documentsByPath)
			{
				var dic = new Dictionary<string, DriverDocument>();

				//Para os documentos que foram carregados, ...
				foreach (DriverDocument driver in documents)
				{
					// Legacy driver types are only logged as warnings; they are never built,
					// indexed or connected.
					if (driver.Type == DriverTypes.LegacyC
						|| driver.Type == DriverTypes.LegacyB
						|| driver.Type == DriverTypes.LegacyA
						|| driver.Type == DriverTypes.LegacyD)
					{
						var msg = string.Format(StringTable.Driver_OldVersion, driver.FullNameDocument);
						RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Engine, msg);
						continue;
					}

					// get path to the driver
					string projectPath = Paths.GetParcialPath(driver.FullName);

					if (!string.IsNullOrEmpty(projectPath))
						projectPath = projectPath.Replace("\t", "/");

					//Constroi a dll do driver
					driver.BuildDll(true);

					//Registra os tags associado ao document
					driver.Subscribe(this, true, TagEventSubscriptions);

					// Removing the key first lets a duplicate full name replace the earlier
					// document instead of making Add throw.
					if (documentsByPath.ContainsKey(driver.FullName))
						documentsByPath.Remove(driver.FullName);

					documentsByPath.Add(driver.FullName, driver);

					driver.EnableChanged();

					string status = null;
					string channelName = driver.GetChannelName(false);

					// Channels opened during this pass are cached by channel name. With two
					// drivers on one channel, the first registers channel.Status and the second
					// registers an empty status. A null channel leaves status null and caches
					// nothing, so a later driver on that channel tries to open it again.
					if (dic.TryGetValue(channelName, out DriverDocument channel))
					{
						status = "";
					}
					else
					{
						channel = OpenChannelDocument(driver);
						if (channel != null)
						{
							dic.Add(channelName, channel);
							status = channel.Status;
						}
					}

					RegisterStatusTag(status, driver);

					ConnectDocumentDriver(driver, false);

					ScheduleRefreshTimer(driver);

					if (!driver.IsTagChanged || !tagsByDocument.TryGetValue(driver, out List<ITypeString> attributes))
						continue;

					foreach (ITypeString attribute in attributes)
					{
						// Tag managers already listed for this driver in tagManagersByDocument are
						// not subscribed again.
						if (attribute is TagManager
							&& tagManagersByDocument != null
							&& tagManagersByDocument.TryGetValue(driver, out List<TagManager> managers)
							&& managers.Contains<ITypeString>(attribute))
							continue;

						SubscribeDriverTags(driver, attribute, projectPath, true, -1);
					}
				}
			}

			IsBusy = true;
		}

		#endregion

	}
} 
