/*
 * Forwards tag and status requests to the tags gRPC server, each with a 60-second deadline, and
 * turns failures into fallback results: an empty array, false or 0. Most failures are logged.
 * GetUDTs holds a named mutex while it runs an init, chunked read and finalize sequence, then
 * deserializes the reassembled bytes with protobuf-net. SetEvent decides whether a tag change is
 * sent to the server at once or passed to the base engine's handling. IsConnected and
 * GetRedundantStatus open a fresh channel per call and skip the server while isRestarting is set.
 */
using System;
using System.IO;
using System.Threading;
using ConfigSuite.ProjectSettings;
using Google.Protobuf;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;

namespace Kernel.Clients
{
	public partial class TagsClientEngine : AbstractEngine
	{
		public string[] GetUDTs()
		{
			// With no server, the empty array is returned before any mutex is created.
			if (IsTagsServerNull)
				return emptyStrings;
			Mutex m = null;
			try
			{
				// The mutex is requested as initially owned. If another holder has it, acquired is
				// false and WaitOne blocks, so callers sharing the getUDTS name run the sequence
				// one at a time.
				m = new Mutex(true, getUDTS, out bool acquired);
				if (!acquired)
				{
					m.WaitOne();
				}
				// This return comes before the inner try, so FinalizeGetUDTs is not called on this
				// path. The outer finally still releases the mutex.
				if (!tagsServer.InitGetUDTs(new InitGetUDTsRequest(), null, DateTime.UtcNow.AddMilliseconds(60000.0)).HasInitialized)
				{
					return emptyStrings;
				}
				try
				{
					using MemoryStream memoryStream = new MemoryStream();
					ReadAllUDTsReply readAllUDTsReply = tagsServer.ReadAllUDTs(new ReadAllUDTsRequest(), null, DateTime.UtcNow.AddMilliseconds(60000.0));
					byte[] ar = readAllUDTsReply.FileBytes != null ? readAllUDTsReply.FileBytes.ToByteArray() : null;
					// Each chunk starts with a two-byte big-endian length, followed by that many
					// payload bytes. For example, a chunk beginning 0x01, 0x02 gives num = 0x0102
					// = 258, so 258 bytes from offset 2 are appended. Reading stops at the first
					// reply with no bytes or an empty array.
					while (ar != null && ar.Length != 0)
					{
						int num = ar[0] << 8;
						num |= ar[1];
						memoryStream.Write(ar, 2, num);
						readAllUDTsReply = tagsServer.ReadAllUDTs(new ReadAllUDTsRequest(), null, DateTime.UtcNow.AddMilliseconds(60000.0));
						ar = readAllUDTsReply.FileBytes != null ? readAllUDTsReply.FileBytes.ToByteArray() : null;
					}
					// The writes leave the stream position at the end, so it is rewound before
					// deserializing.
					memoryStream.Seek(0L, SeekOrigin.Begin);
					return ProtoBuf.Serializer.Deserialize<string[]>(memoryStream);
				}
				catch (Exception ex)
				{
					Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetUDTs - Internal");
				}
				finally
				{
					// Runs after a successful read and after a caught failure alike, so the
					// server-side read is closed either way.
					tagsServer.FinalizeGetUDTs(new FinalizeGetUDTsRequest(), null, DateTime.UtcNow.AddMilliseconds(60000.0));
				}
			}
			catch (Exception e)
			{
				Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.GetUDTs");
			}
			finally
			{
				// m stays null if the Mutex constructor threw, so release is attempted only once
				// the mutex exists.
				if (m != null)
				{
					m.ReleaseMutex();
					m.Dispose();
					m = null;
				}
			}
			// Reached only after one of the catch blocks has logged an error.
			return emptyStrings;
		}

		public bool IsManagerValid(string managerName)
		{
			bool result;
			try
			{
				if (IsTagsServerNull)
				{
					result = false;
				}
				else
				{
					// Any exception from this call is logged and gives false.
					result = tagsServer.IsManagerValid(new IsManagerValidRequest
					{
						ManagerName = managerName
					}, null, DateTime.UtcNow.AddMilliseconds(60000.0)).IsValid;
				}
			}
			catch (Exception e)
			{
				Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.IsMAnagerValid");
				result = false;
			}
			return result;
		}

		public override string EngineName => "AppClient";

		public override bool SetEvent(IEvent ev)
		{
			if (Kernel.Security.PermissionHandler.ServerUpdateLocker == null)
			{
				Kernel.Security.PermissionHandler.ServerUpdateLocker = new object();
			}
			ITagEvent tagEvent = ev as ITagEvent;
			// Events raised by this engine itself are reported as handled without a server
			// call, queued ones too: the sender is cleared once Set returns, so ProcessEvents
			// could not drop them and a server change would go back to the server.
			if (ev != null && ev.From != null && ev.From.Engine == this)
			{
				return true;
			}
			// Events that are not tag events, or are asynchronous, go to the base engine's
			// handling. So do events that arrive while engines are paused and this engine's name
			// is in the paused list.
			if (tagEvent == null || tagEvent.TagEventType == TagEventType.Asynchronous)
			{
				return base.SetEvent(ev);
			}
			if (AbstractEngine.s_ePause != EnginePauseState.Running && AbstractEngine.s_pausedEngines.Contains(EngineName))
			{
				return base.SetEvent(ev);
			}
			bool result;
			try
			{
				if (IsTagsServerNull)
				{
					return false;
				}
				ev.Clear();
				// Exactly one ChangedItem is sent, stamped with the viewer manager's id.
				ServiceCommonTypes.Tags.ChangedItem[] array = new ServiceCommonTypes.Tags.ChangedItem[1];
				array[0] = new ServiceCommonTypes.Tags.ChangedItem();
				array[0].ViewerId = ViewerTagManager.Id;
				ITagProperty tagProperty = null;
				string key = "";
				if (ev.Info is ITagProperty tagProperty2)
				{
					tagProperty = tagProperty2;
					// For an ITag the key is the second '/' segment of the name in upper case, so
					// "A/b" gives "B". A name with no '/' is used whole.
					string[] segments = tagProperty.Tag is ITag ? ((ITag)tagProperty.Tag).Name.ValueString.Split('/') : null;
					key = segments != null ? (segments.Length > 1 ? segments[1] : segments[0]).ToUpper() : (tagProperty.Tag is DynamicVector ? TagManager.GetVectorFullName((DynamicVector)tagProperty.Tag).ToUpper() : "");
					array[0].PropertyIndex = tagProperty.Index;
				}
				else if (ev.Info is ServiceCommonTypes.Tags.TagKey tagKey)
				{
					key = tagKey.Name;
					// Viewer tags are reported as handled without being sent to the server.
					if (ViewerTagManager.IsViewerTag(key))
					{
						return true;
					}
					// The upper-cased key text is used to look up the property locally so that its
					// current value can be sent.
					tagProperty = ViewerTagManager.GetTagProperty(tagKey.ToString().ToUpper(), false);
					array[0].PropertyIndex = tagKey.PropertyIndex;
				}
				array[0].Key = key;
				if (tagProperty != null)
				{
					// DateTime values are formatted with the historics format and the invariant
					// culture, so the text does not depend on the local culture.
					if (tagProperty.Type == EnumTagType.DateTime)
					{
						ServiceCommonTypes.Tags.ChangedItem changedItem = array[0];
						DateTime valueDateTime = tagProperty.ValueDateTime;
						changedItem.Value = valueDateTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture);
					}
					else
					{
						array[0].Value = tagProperty.Value;
					}
				}
				// Checked again just before sending. If the server is gone by now, the change
				// counts as handled and true is returned, unlike the false returned at the first
				// check.
				if (IsTagsServerNull)
				{
					return true;
				}
				ChangedItemProto[] array2 = new ChangedItemProto[array.Length];
				int num = 0;
				while (num < array.Length)
				{
					array2[num] = ProtobufConverter.CovertToChangedItemProto(array[num]);
					num++;
				}
				tagsServer.SetTags(new SetTagsRequest
				{
					Items = { array2 }
				}, null, DateTime.UtcNow.AddMilliseconds(60000.0));
				result = true;
			}
			catch (Exception e)
			{
				// An ObjectDisposedException gives false without a log entry; every other
				// exception is logged.
				if (!(e is ObjectDisposedException))
				{
					Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.SetEvent(TagEventType.Synchronous)");
				}
				result = false;
			}
			return result;
		}

		public bool IsConnected(string id)
		{
			bool isConnected;
			try
			{
				// While restarting, the method reports connected without contacting the server.
				if (isRestarting)
				{
					isConnected = true;
					return isConnected;
				}
				// Each call builds a new channel rather than using tagsServer.
				isConnected = new GrpcProto.Protos.Tags.TagsClient(GrpcCertificateHelper.CreateGrpcChannel(false)).IsConnected(new IsConnectedRequest
				{
					Id = id
				}, null, DateTime.UtcNow.AddMilliseconds(60000.0)).IsConnected;
			}
			catch
			{
				isConnected = false;
			}
			return isConnected;
		}

		public int GetRedundantStatus()
		{
			int status;
			try
			{
				// While restarting, the method returns 0 without contacting the server.
				if (isRestarting)
				{
					status = 0;
					return status;
				}
				status = new GrpcProto.Protos.Tags.TagsClient(GrpcCertificateHelper.CreateGrpcChannel(false)).GetRedundantStatus(new GetRedundantStatusRequest(), null, DateTime.UtcNow.AddMilliseconds(60000.0)).Status;
			}
			catch
			{
				// A failed call gives 0, the same value returned when isRestarting is set.
				status = 0;
			}
			return status;
		}

		public bool CheckNumberOfViewers()
		{
			bool numberOfViewersOk;
			try
			{
				// Any exception from this call is logged and gives false.
				numberOfViewersOk = tagsServer.CheckNumberOfViewers(new CheckNumberOfViewersRequest(), null, DateTime.UtcNow.AddMilliseconds(60000.0)).NumberOfViewersOk;
			}
			catch (Exception e)
			{
				Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.CheckNumberOfViewers");
				numberOfViewersOk = false;
			}
			return numberOfViewersOk;
		}
	}
}
