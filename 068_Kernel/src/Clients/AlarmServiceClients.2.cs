/*
 * Wraps a gRPC alarms service client so that each call catches its own failures, logs them and
 * returns a fallback value instead of throwing. The three bulk reads (alarm history, events and
 * alarm configuration) use a session: an Initialize call returns a server id, Read calls with that
 * id are repeated to collect length-prefixed chunks into a memory stream, and Finalize runs
 * whenever the id was non-negative, before protobuf-net deserializes the stream. Alarm history and
 * event reads are serialized through named mutexes built in the constructors. Many failure paths
 * clear the cached client so the next access builds a fresh channel, and CheckEventsStream pushes
 * server events to OnReceiveEventItemEvent subscribers.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.Tag;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;


namespace Kernel.Clients
{
	public class AlarmServiceClients
	{
		/// <summary>
		/// Cached client, set by the ip constructor or created on first use by Client, and cleared
		/// by Close and by many catch blocks.
		/// </summary>
		private Alarms.AlarmsClient alarmsClient;

		public Alarms.AlarmsClient Client
		{
			get
			{
				// Once cleared, the client is rebuilt from CreateGrpcChannel(false), not from the
				// address passed to the ip constructor.
				if (alarmsClient == null)
				{
					alarmsClient = new Alarms.AlarmsClient(GrpcCertificateHelper.CreateGrpcChannel(false));
				}

				return alarmsClient;
			}
		}

		/// <summary>
		/// Prefix for the alarm history mutex; the caller's id is appended per call, so reads with
		/// the same id are serialized while different ids run side by side.
		/// </summary>
		private readonly string AlarmHistMutexName;

		/// <summary>
		/// Name of the single mutex shared by every event read on this instance, whatever its
		/// arguments.
		/// </summary>
		private readonly string EventMutexName;

		/// <summary>
		/// Callers can get either an empty array (an exception escaped the helper) or null (the
		/// helper caught a failure itself, or the first chunk had no bytes).
		/// </summary>
		public AlarmHistItem[] getAlarmHistory(List<Tuple<string, AlarmFields>> itemsName, DateTime start, DateTime end, int id, AlarmHistFilter alarmHistFilter)
		{
			try
			{
				return getAlarmHistoryAux(itemsName, start, end, id, alarmHistFilter);
			}
			catch (Exception e)
			{
				// Thread abort and interrupt are rethrown by nothing here but are kept out of the
				// log, since they come from stopping the thread rather than from the service.
				if (!(e is ThreadAbortException) && !(e is ThreadInterruptedException))
					Logger.Log(MessageSeverity.Error, e, "AlarmEventClientHelper.getAlarmHistory");
				return new AlarmHistItem[0];
			}
		}

		private AlarmHistItem[] getAlarmHistoryAux(List<Tuple<string, AlarmFields>> itemsName, DateTime start, DateTime end, int id, AlarmHistFilter alarmHistFilter)
		{
			Mutex m = null;
			try
			{
				// With initiallyOwned true, a newly created mutex is owned at once; if the name
				// already existed, WaitOne blocks until its holder releases it, so either way this
				// thread owns it before the service is called.
				m = new Mutex(true, AlarmHistMutexName + id.ToString(), out bool mutexCreated);

				if (!mutexCreated)
				{
					m.WaitOne();
				}

				var protoFilters = ProtobufConverter.ConvertListToAlarmItemProto(alarmHistFilter);
				var protoItemLst = ProtobufConverter.ConvertListToAlarmItemProto(itemsName);

				// Local times are converted to UTC timestamps, and the call has a 60-second
				// deadline; a negative id skips the read phase entirely and the method returns
				// null.
				long serverId = Client.InitializeGetAlarmsItems(new InitializeGetAlarmsItemsRequest
					{
						AlarmItem = { protoItemLst },
						Start = start.ToUniversalTime().ToTimestamp(),
						End = end.ToUniversalTime().ToTimestamp(),
						Filter = protoFilters,
					},
					null,
					DateTime.UtcNow.AddMilliseconds(60000)).Id;

				if (serverId >= 0)
				{
					MemoryStream stream = null;

					try
					{
						stream = new MemoryStream();

						byte[] btBuffer = null;

						ReadGetAlarmsItemsReply reply = Client.ReadGetAlarmsItems(new ReadGetAlarmsItemsRequest { Id = serverId }, null, DateTime.UtcNow.AddMilliseconds(60000));

						// A null first chunk drops the stream, so nothing is deserialized and null
						// is returned.
						if (reply.FileBytes != null)
							btBuffer = reply.FileBytes.ToByteArray();
						else
							stream = null;

						while (btBuffer != null && btBuffer.Length > 0)
						{
							// Each chunk starts with a two-byte big-endian payload length; for
							// example bytes 0x01 0x2C give 256 + 44 = 300, so bytes 2 to 301 are
							// appended. A payload per chunk is therefore at most 65535 bytes, and
							// a chunk shorter than its stated length makes Write throw, which the
							// inner catch logs.
							int esize = btBuffer[0] << 8;
							esize |= btBuffer[1];

							stream.Write(btBuffer, 2, esize);

							// Reading stops at a null or zero-length chunk, which marks the end of
							// the session's data.
							reply = Client.ReadGetAlarmsItems(new ReadGetAlarmsItemsRequest { Id = serverId }, null, DateTime.UtcNow.AddMilliseconds(60000));
							if (reply.FileBytes != null)
								btBuffer = reply.FileBytes.ToByteArray();
							else
								btBuffer = null;
						}

						if (stream != null)
						{
							// The stream was left at its end by the writes, so it is rewound
							// before deserializing.
							stream.Seek(0, SeekOrigin.Begin);
							return Serializer.Deserialize<AlarmHistItem[]>(stream);
						}
					}
					catch (Exception ex)
					{
						// A failure while reading or deserializing is logged here and falls
						// through to return null, after the finally block has still finalized the
						// session.
						Logger.Log(MessageSeverity.Error, ex, "AlarmServiceClient.GetAlarmHistory - Internal");
					}
					finally
					{
						// Finalize runs whether reading succeeded or not, so the server session
						// opened by Initialize is closed; if this call throws, the outer catch
						// logs it.
						Client.FinalizeGetAlarmsItems(new FinalizeGetAlarmsItemsRequest { Id = serverId }, null, DateTime.UtcNow.AddMilliseconds(60000));

						if (stream != null)
						{
							stream.Flush();
							stream.Close();
							stream.Dispose();
							stream = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log(MessageSeverity.Error, e, "AlarmServiceClient.GetAlarmHistory");
			}
			finally
			{
				if (m != null)
				{
					// Release happens on every path that got past the constructor, because the
					// thread owns the mutex whether it created it or waited for it.
					m.ReleaseMutex();
					m.Dispose();
					m = null;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the oldest event time in local time, or the current local time if the call
		/// fails.
		/// </summary>
		public DateTime getOldestEvent()
		{
			DateTime evt = default;

			try
			{
				evt = Client.getOldestEvent(new getOldestEventRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).OldestEventDate.ToDateTime();
				evt = evt.ToLocalTime();
			}
			catch (Exception e)
			{
				Logger.Log(MessageSeverity.Error, e, "AlarmEventClientHelper.getOldestEvent");
				evt = DateTime.Now;
			}

			return evt;
		}

		public EventItem[] getEvents(DateTime start, DateTime end, AlarmHistFilter eventHistFilter)
		{
			try
			{
				return getEventsAux(start, end, eventHistFilter);
			}
			catch (Exception e)
			{
				// Unlike getAlarmHistory, a ThreadInterruptedException is logged here.
				if (!(e is ThreadAbortException))
					Logger.Log(MessageSeverity.Error, e, "AlarmEventClientHelper.getEvents");
			}

			return new EventItem[0];
		}


		private EventItem[] getEventsAux(DateTime start, DateTime end, AlarmHistFilter eventHistFilter)
		{
			Mutex m = null;
			try
			{
				// Same ownership rule as the alarm history lock: created means owned, otherwise
				// wait for the current holder.
				m = new Mutex(true, EventMutexName, out bool mutexCreated);

				if (!mutexCreated)
				{
					m.WaitOne();
				}

				AlarmHistFilterProto filters = ProtobufConverter.ConvertListToAlarmItemProto(eventHistFilter);

				// Same session protocol as alarm history, without a list of items; a negative id
				// leads to a null return.
				long serverId = Client.InitializeGetEvents(new InitializeGetEventsRequest
					{
						Start = start.ToUniversalTime().ToTimestamp(),
						End = end.ToUniversalTime().ToTimestamp(),
						Filter = filters,
					},
					null,
					DateTime.UtcNow.AddMilliseconds(60000)).Id;

				if (serverId >= 0)
				{
					MemoryStream stream = null;

					try
					{
						stream = new MemoryStream();

						byte[] btBuffer = null;

						ReadGetEventsReply reply = Client.ReadGetEvents(new ReadGetEventsRequest { Id = serverId }, null, DateTime.UtcNow.AddMilliseconds(60000));

						if (reply.FileBytes != null)
							btBuffer = reply.FileBytes.ToByteArray();
						else
							stream = null;

						while (btBuffer != null && btBuffer.Length > 0)
						{
							// Same two-byte big-endian length prefix as the alarm history chunks,
							// followed by that many payload bytes.
							int esize = btBuffer[0] << 8;
							esize |= btBuffer[1];

							stream.Write(btBuffer, 2, esize);

							reply = Client.ReadGetEvents(new ReadGetEventsRequest { Id = serverId }, null, DateTime.UtcNow.AddMilliseconds(60000));
							if (reply.FileBytes != null)
								btBuffer = reply.FileBytes.ToByteArray();
							else
								btBuffer = null;
						}

						if (stream != null)
						{
							stream.Seek(0, SeekOrigin.Begin);
							return Serializer.Deserialize<EventItem[]>(stream);
						}
					}
					catch (Exception ex)
					{
						Logger.Log(MessageSeverity.Error, ex, "AlarmServiceClient.GetEvents - Internal");
					}
					finally
					{
						// Closes the server session on every path once a non-negative id was
						// received.
						Client.FinalizeGetEvents(new FinalizeGetEventsRequest { Id = serverId }, null, DateTime.UtcNow.AddMilliseconds(60000));

						if (stream != null)
						{
							stream.Flush();
							stream.Close();
							stream.Dispose();
							stream = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log(MessageSeverity.Error, e, "AlarmServiceClient.GetEvents");
			}
			finally
			{
				if (m != null)
				{
					m.ReleaseMutex();
					m.Dispose();
					m = null;
				}
			}

			return null;
		}

		/// <summary>
		/// Failures are only logged; the caller gets no result, and the cached client is kept.
		/// </summary>
		public void setEvent(EventItem eventItem)
		{
			try
			{
				Client.setEvent(
					new setEventRequest
					{
						EventItem = ProtobufConverter.ConvetToEventItemProto(eventItem)
					},
					null, DateTime.UtcNow.AddMilliseconds(60000));
			}
			catch (Exception e)
			{
				Logger.Log(MessageSeverity.Error, e, "AlarmEventClientHelper.setEvent");
			}

		}

		/// <summary>
		/// Called without a deadline; on failure the cached client is dropped and null is returned.
		/// </summary>
		public List<string> GetEventProperties()
		{
			try
			{
				return Client.GetEventProperties(new GetEventPropertiesRequest()).HeadersEvent.ToList();
			}
			catch (Exception ex)
			{
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.GetEventProperties");
				return null;
			}
		}

		/// <summary>
		/// True only when the call completes without an exception; nothing in the reply is checked.
		/// </summary>
		public bool SetEventProperties(bool saveEventsToDisk, bool neverDeleteEventsHistory,
			int daysToKeepEvents, string databaseConnection)
		{
			bool ret = false;

			try
			{
				Client.SetEventProperties(new SetEventPropertiesRequest()
				{
					SaveEventsToDisk = saveEventsToDisk,
					NeverDeleteEventsHistory = neverDeleteEventsHistory,
					DaysToKeepEvents = daysToKeepEvents,
					DatabaseConnection = databaseConnection
				});

				ret = true;
			}
			catch (Exception ex)
			{
				ret = false;
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.SetEventProperties");
			}

			return ret;

		}

		public event OnReceiveEventItemHandler OnReceiveEventItemEvent;

		public delegate void OnReceiveEventItemHandler(EventItem eventItem);

		/// <summary>
		/// async void: exceptions, including the end or cancellation of the stream, are logged
		/// by the catch, and the caller cannot await completion. Each reply is raised to
		/// subscribers on the thread reading the stream.
		/// </summary>
		public async void CheckEventsStream(string alarmName)
		{
			// The client id joins the viewer id and the alarm name with a hyphen; the call is
			// disposed when the method ends, after the stream finishes or fails.
			using var call = Client.CheckEventsStream(new CheckEventsStreamRequest { ClientId = ViewerTagManager.Id + "-" + alarmName });

			try
			{
				await foreach (var reply in call.ResponseStream.ReadAllAsync())
				{
					// Replies that convert to null are skipped, and nothing is raised while there
					// are no subscribers.
					EventItem eventItem = ProtobufConverter.ConvetToEventItem(reply.Event);

					if (eventItem != null && OnReceiveEventItemEvent != null)
						OnReceiveEventItemEvent(eventItem);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.CheckEventsStream");
			}
		}


		/// <summary>
		/// The lookups below return null on failure and drop the cached client so the next call
		/// opens a new channel.
		/// </summary>
		public List<string> GetAlarmHistoryTagsList(string alarmName)
		{
			try
			{
				return Client.GetAlarmHistoryTagsListAlarm(new GetAlarmHistoryTagsListAlarmRequest { AlarmName = alarmName }).TagsAlarm.ToList();
			}
			catch (Exception ex)
			{
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.GetAlarmHistoryTagsList");
				return null;
			}
		}

		public List<string> GetAlarmHistoryHeader(string alarmName)
		{
			try
			{
				return Client.GetAlarmHistoryHeaderAlarm(new GetAlarmHistoryHeaderAlarmRequest { AlarmName = alarmName }).HeadersAlarm.ToList();
			}
			catch (Exception ex)
			{
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.GetAlarmHistoryHeader");
				return null;
			}
		}

		public List<string> GetAlarmHistoryTagProperties(string alarmName, string tagName)
		{
			try
			{
				return Client.GetAlarmHistoryTagProperties(new GetAlarmHistoryTagPropertiesRequest
				{ AlarmName = alarmName, TagName = tagName}).TagsAlarmProperties.ToList();
			}
			catch (Exception ex)
			{
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.GetAlarmHistoryTagProperties");
				return null;
			}
		}

		/// <summary>
		/// Failures are only logged, after dropping the cached client.
		/// </summary>
		public void SetAlarmHistoryHeader(string alarmName, string connectionItem)
		{
			try
			{
				Client.SetAlarmHistoryHeader(new SetAlarmHistoryHeaderRequest
				{ AlarmName = alarmName, ConnectionItem = connectionItem });
			}
			catch (Exception ex)
			{
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.SetAlarmHistoryHeader");
			}
		}

		/// <summary>
		/// Returns 0 on failure, which callers cannot tell apart from a server reply of 0.
		/// </summary>
		public int GetAlarmConfiguration(string tagName)
		{
			int ret = 0;

			try
			{
				ret = Client.GetAlarmConfiguration(new GetAlarmConfigurationRequest{ TagName = tagName }).Fields;
			}
			catch (Exception ex)
			{
				alarmsClient = null;
				ret = 0;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.GetAlarmConfiguration");
			}

			return ret;
		}

		/// <summary>
		/// Uses the same chunked session as the history and event reads but takes no mutex; returns
		/// null when the id is negative, the first chunk is null, or any step fails.
		/// </summary>
		public List<AlarmConfigItem> GetAlarmsConfiguration(List<string> tagsName)
		{
			List<AlarmConfigItem> ret = null;

			try
			{
				long serverId = Client.InitializeGetAlarmConfigurationItems(new InitializeGetAlarmConfigurationItemsRequest
				{
          			TagsName = { tagsName }
				},
				null,
				DateTime.UtcNow.AddMilliseconds(60000)).Id;

				if (serverId >= 0)
				{
					MemoryStream stream = null;

					try
					{
						stream = new MemoryStream();

						byte[] btBuffer = null;

						ReadGetAlarmConfigurationItemsReply reply = Client.ReadGetAlarmConfigurationItems(new ReadGetAlarmConfigurationItemsRequest { Id = serverId }, null, DateTime.UtcNow.AddMilliseconds(60000));

						if (reply.FileBytes != null)
							btBuffer = reply.FileBytes.ToByteArray();
						else
							stream = null;

						while (btBuffer != null && btBuffer.Length > 0)
						{
							// Chunk layout as in the other reads: a two-byte big-endian length,
							// then the payload.
							int esize = btBuffer[0] << 8;
							esize |= btBuffer[1];

							stream.Write(btBuffer, 2, esize);

							reply = Client.ReadGetAlarmConfigurationItems(new ReadGetAlarmConfigurationItemsRequest { Id = serverId }, null, DateTime.UtcNow.AddMilliseconds(60000));
							if (reply.FileBytes != null)
								btBuffer = reply.FileBytes.ToByteArray();
							else
								btBuffer = null;
						}

						if (stream != null)
						{
							stream.Seek(0, SeekOrigin.Begin);
							ret = Serializer.Deserialize<List<AlarmConfigItem>>(stream);
						}
					}
					catch (Exception ex)
					{
						Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.GetAlarmsConfiguration - Internal");
					}
					finally
					{
						// Finalize runs on every path after a non-negative id, closing the server
						// session.
						Client.FinalizeGetAlarmConfigurationItems(new FinalizeGetAlarmConfigurationItemsRequest { Id = serverId }, null, DateTime.UtcNow.AddMilliseconds(60000));

						if (stream != null)
						{
							stream.Close();
							stream.Dispose();
							stream = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Unlike the history and event reads, a failure outside the read phase also drops
				// the cached client.
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.GetAlarmsConfiguration");
			}

			return ret;
		}

		/// <summary>
		/// Returns the server's text, or an empty string when the call fails.
		/// </summary>
		public string GetCommentary(string tagName, string type)
		{
			string ret = null;

			try
			{
				ret = Client.GetCommentary(
					new GetCommentaryRequest
					{
						TagName = tagName,
						Type = type
					}).Commentary;
			}
			catch (Exception ex)
			{
				alarmsClient = null;
				ret = "";
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.EvleVelentary");
			}

			return ret;
		}

		/// <summary>
		/// Sends the tag name, type and text in one request; failures are only logged after
		/// dropping the cached client.
		/// </summary>
		public void EvleVelentary(string tagName, string type, string commentary)
		{
			try
			{
				Client.EvleVelentary(
					new EvleVelentaryRequest
					{
						TagName = tagName,
						Type = type,
						Commentary = commentary
					});
			}
			catch (Exception ex)
			{
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.EvleVelentary");
			}
		}

		/// <summary>
		/// Leaves the client unset so it is built lazily on first access to Client.
		/// </summary>
		public AlarmServiceClients()
		{
			AlarmHistMutexName = "AlarmsClientEngine_GetAlarms" + Program.ProcessGuid;
			EventMutexName = "AlarmsClientEngine_GetEvents" + Program.ProcessGuid;
		}

		public AlarmServiceClients(string ip)
		{
			AlarmHistMutexName = "AlarmsClientEngine_GetAlarms" + Program.ProcessGuid;
			EventMutexName = "AlarmsClientEngine_GetEvents" + Program.ProcessGuid;

			// Builds an https channel to the given address on the gRPC port from configuration.
			var httpHandler = GrpcCertificateHelper.CreateGrpcChannel($"https://{ip}:{Configuration.SmartViewPorts.GrpcServerPort}");
			alarmsClient = new Alarms.AlarmsClient(httpHandler);
		}

		public bool Create(string alarmName, string connectionItem)
		{
			bool ret = false;

			try
			{
				// A null connection item is sent as an empty string; the result is the server's
				// HasCreated flag, or false on any failure.
				ret = Client.CreateAlarm(new CreateAlarmRequest { AlarmName = alarmName, ConnectionItem = connectionItem ?? "" }, null, DateTime.UtcNow.AddMilliseconds(60000)).HasCreated;
			}
			catch (Exception ex)
			{
				ret = false;
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.Create");
			}

			return ret;
		}

		public bool Delete(string alarmName)
		{
			bool ret = false;

			try
			{
				// Returns the server's HasDeleted flag, or false when the call fails.
				ret = Client.DeleteAlarm(new DeleteAlarmRequest { AlarmName = alarmName }, null, DateTime.UtcNow.AddMilliseconds(60000)).HasDeleted;
			}
			catch (Exception ex)
			{
				ret = false;
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.Delete");
			}

			return ret;
		}

		public bool UpdateTags(string alarmName, Dictionary<string, List<int>> tags, bool neverDelete, int daysToKeep)
		{
			try
			{
				// The tag dictionary is converted to proto items before the request is built; a
				// conversion failure is caught below like a call failure.
				var protoTags = ProtobufConverter.ConvertDicToUpdateTagProto(tags);

				return Client.UpdateTagsAlarms(
					new UpdateTagsAlarmsRequest
					{
						AlarmName = alarmName,
						Tags = { protoTags },
						NeverDelete = neverDelete,
						DaysToKeep = daysToKeep
           			},
					null, DateTime.UtcNow.AddMilliseconds(60000)).HasUpdated;
			}
			catch (Exception ex)
			{
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.AppendTags");
				return false;
			}
		}

		public bool RemoveTags(string alarmName, List<string> tagNames)
		{
			try
			{
				// Returns the server's HasRemoved flag, or false when the call fails.
				return Client.RemoveTagsAlarms(
				new RemoveTagsAlarmsRequest
				{
					AlarmName = alarmName,
					TagNames = { tagNames }
				},
				null, DateTime.UtcNow.AddMilliseconds(60000)).HasRemoved;
			}
			catch (Exception ex)
			{
				alarmsClient = null;
				Logger.Log(MessageSeverity.Error, ex, "AlarmsServiceClient.RemoveTags");
				return false;
			}
		}

		/// <summary>
		/// Only drops the cached client; the next access to Client creates a new one.
		/// </summary>
		public void Close()
		{
			alarmsClient = null;
		}
	}
}
