/*
 * Exposes alarm, tag-query, tag-classification, manager and dynamic-vector operations as gRPC
 * handlers on one part of TagsService. Alarm enable and disable calls pass request fields straight
 * to SVAlarms and return empty replies. The list and count queries turn the optional alarm-type
 * list and start timestamp into .NET values, then hand them to TagManager; each count is the
 * length of the matching full list. ClearDynamicVector sets clearInProgress, tells clients the
 * action has started and runs ClearDynamicVectorWorker on a new thread stored in clearThread, so
 * the reply returns before the clear finishes.
 */
using ConfigSuite.Internationalization;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using GrpcService.Managers;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ZentaDex.Libs;
using ServiceCommonTypes.Tags;

namespace GrpcService.Services
{
	public partial class TagsService : Tags.TagsBase
	{
		// Clear Dynamic Vector
		private bool clearInProgress = false;

		/// <summary>
		/// Holds the thread started by the latest ClearDynamicVector call. Each call overwrites it,
		/// so only the newest clear thread stays reachable through this field.
		/// </summary>
		private Thread clearThread;

		// Alarms commands

		// LoLo with limit
		public override Task<EnableLoLoReply> EnableLoLo(EnableLoLoRequest request, ServerCallContext context)
		{
			// The plain Enable handlers pass only the tag and limit, while each Ex variant also
			// forwards the request's message and priority. Any exception thrown by SVAlarms leaves
			// the handler unhandled and reaches the client as a gRPC error status.
			SVAlarms.EnableLoLo(request.Tag, request.Limit);
			return Task.FromResult(new EnableLoLoReply());
		}

		public override Task<EnableLoLoExReply> EnableLoLoEx(EnableLoLoExRequest request, ServerCallContext context)
		{
			SVAlarms.EnableLoLo(request.Tag, request.Limit, request.Message, request.Priority);
			return Task.FromResult(new EnableLoLoExReply());
		}

		public override Task<DisableLoLoReply> DisableLoLo(DisableLoLoRequest request, ServerCallContext context)
		{
			SVAlarms.DisableLoLo(request.Tag);
			return Task.FromResult(new DisableLoLoReply());
		}


		// Lo with limit
		public override Task<EnableLoReply> EnableLo(EnableLoRequest request, ServerCallContext context)
		{
			SVAlarms.EnableLo(request.Tag, request.Limit);
			return Task.FromResult(new EnableLoReply());
		}

		public override Task<EnableLoExReply> EnableLoEx(EnableLoExRequest request, ServerCallContext context)
		{
			SVAlarms.EnableLo(request.Tag, request.Limit, request.Message, request.Priority);
			return Task.FromResult(new EnableLoExReply());
		}

		public override Task<DisableLoReply> DisableLo(DisableLoRequest request, ServerCallContext context)
		{
			SVAlarms.DisableLo(request.Tag);
			return Task.FromResult(new DisableLoReply());
		}


		// HiHi with limit
		public override Task<EnableHiHiReply> EnableHiHi(EnableHiHiRequest request, ServerCallContext context)
		{
			SVAlarms.EnableHiHi(request.Tag, request.Limit);
			return Task.FromResult(new EnableHiHiReply());
		}

		public override Task<EnableHiHiExReply> EnableHiHiEx(EnableHiHiExRequest request, ServerCallContext context)
		{
			SVAlarms.EnableHiHi(request.Tag, request.Limit, request.Message, request.Priority);
			return Task.FromResult(new EnableHiHiExReply());
		}

		public override Task<DisableHiHiReply> DisableHiHi(DisableHiHiRequest request, ServerCallContext context)
		{
			SVAlarms.DisableHiHi(request.Tag);
			return Task.FromResult(new DisableHiHiReply());
		}


		// Hi with limit
		public override Task<EnableHiReply> EnableHi(EnableHiRequest request, ServerCallContext context)
		{
			SVAlarms.EnableHi(request.Tag, request.Limit);
			return Task.FromResult(new EnableHiReply());
		}

		public override Task<EnableHiExReply> EnableHiEx(EnableHiExRequest request, ServerCallContext context)
		{
			SVAlarms.EnableHi(request.Tag, request.Limit, request.Message, request.Priority);
			return Task.FromResult(new EnableHiExReply());
		}

		public override Task<DisableHiReply> DisableHi(DisableHiRequest request, ServerCallContext context)
		{
			SVAlarms.DisableHi(request.Tag);
			return Task.FromResult(new DisableHiReply());
		}


		// Deviation
		public override Task<EnableDeviationReply> EnableDeviation(EnableDeviationRequest request, ServerCallContext context)
		{
			// A deviation alarm is configured by a variance and a time-to-level-up value rather
			// than by a fixed limit.
			SVAlarms.EnableDeviation(request.Tag, request.Variance, request.TimeToLevelUp);
			return Task.FromResult(new EnableDeviationReply());
		}

		public override Task<EnableDeviationExReply> EnableDeviationEx(EnableDeviationExRequest request, ServerCallContext context)
		{
			SVAlarms.EnableDeviation(request.Tag, request.Variance, request.TimeToLevelUp, request.Message, request.Priority);
			return Task.FromResult(new EnableDeviationExReply());
		}

		public override Task<DisableDeviationReply> DisableDeviation(DisableDeviationRequest request, ServerCallContext context)
		{
			SVAlarms.DisableDeviation(request.Tag);
			return Task.FromResult(new DisableDeviationReply());
		}


		// WatchDog
		public override Task<EnableWatchDogReply> EnableWatchDog(EnableWatchDogRequest request, ServerCallContext context)
		{
			SVAlarms.EnableWatchDog(request.Tag, request.Time);
			return Task.FromResult(new EnableWatchDogReply());
		}

		public override Task<EnableWatchDogExReply> EnableWatchDogEx(EnableWatchDogExRequest request, ServerCallContext context)
		{
			SVAlarms.EnableWatchDog(request.Tag, request.Time, request.Message, request.Priority);
			return Task.FromResult(new EnableWatchDogExReply());
		}

		public override Task<DisableWatchDogReply> DisableWatchDog(DisableWatchDogRequest request, ServerCallContext context)
		{
			SVAlarms.DisableWatchDog(request.Tag);
			return Task.FromResult(new DisableWatchDogReply());
		}


		// Freeze
		public override Task<EnableFreezeReply> EnableFreeze(EnableFreezeRequest request, ServerCallContext context)
		{
			// A freeze alarm takes a deadband and a time, both passed unchanged to SVAlarms.
			SVAlarms.EnableFreeze(request.Tag, request.Deadband, request.Time);
			return Task.FromResult(new EnableFreezeReply());
		}

		public override Task<EnableFreezeExReply> EnableFreezeEx(EnableFreezeExRequest request, ServerCallContext context)
		{
			SVAlarms.EnableFreeze(request.Tag, request.Deadband, request.Time, request.Message, request.Priority);
			return Task.FromResult(new EnableFreezeExReply());
		}

		public override Task<DisableFreezeReply> DisableFreeze(DisableFreezeRequest request, ServerCallContext context)
		{
			SVAlarms.DisableFreeze(request.Tag);
			return Task.FromResult(new DisableFreezeReply());
		}


		// BooleanTrue
		public override Task<EnableBooleanTrueReply> EnableBooleanTrue(EnableBooleanTrueRequest request, ServerCallContext context)
		{
			// The boolean alarms need no limit, only the tag, plus message and priority in the Ex
			// form.
			SVAlarms.EnableBooleanTrue(request.Tag);
			return Task.FromResult(new EnableBooleanTrueReply());
		}

		public override Task<EnableBooleanTrueExReply> EnableBooleanTrueEx(EnableBooleanTrueExRequest request, ServerCallContext context)
		{
			SVAlarms.EnableBooleanTrue(request.Tag, request.Message, request.Priority);
			return Task.FromResult(new EnableBooleanTrueExReply());
		}

		public override Task<DisableBooleanTrueReply> DisableBooleanTrue(DisableBooleanTrueRequest request, ServerCallContext context)
		{
			SVAlarms.DisableBooleanTrue(request.Tag);
			return Task.FromResult(new DisableBooleanTrueReply());
		}


		// BooleanFalse
		public override Task<EnableBooleanFalseReply> EnableBooleanFalse(EnableBooleanFalseRequest request, ServerCallContext context)
		{
			SVAlarms.EnableBooleanFalse(request.Tag);
			return Task.FromResult(new EnableBooleanFalseReply());
		}

		public override Task<EnableBooleanFalseExReply> EnableBooleanFalseEx(EnableBooleanFalseExRequest request, ServerCallContext context)
		{
			SVAlarms.EnableBooleanFalse(request.Tag, request.Message, request.Priority);
			return Task.FromResult(new EnableBooleanFalseExReply());
		}

		public override Task<DisableBooleanFalseReply> DisableBooleanFalse(DisableBooleanFalseRequest request, ServerCallContext context)
		{
			SVAlarms.DisableBooleanFalse(request.Tag);
			return Task.FromResult(new DisableBooleanFalseReply());
		}

		public override Task<GetAllAlarmedTagsReply> GetAllAlarmedTags(GetAllAlarmedTagsRequest request, ServerCallContext context)
		{
			var result = new List<string>();

			// Any exception from the query is passed on to the client as an error.
			try
			{
				// ToList copies the protobuf repeated field into the List<string> that TagManager
				// takes.
				List<String> alarmTypes = (request.AlarmTypes != null ? request.AlarmTypes.ToList() : null);

				// An unset protobuf message field is null, so a missing start date becomes a null
				// DateTime. A set Timestamp becomes a UTC DateTime and is then shifted to the
				// server's local time zone, so 10:00 UTC reaches TagManager as 12:00 on a UTC+2
				// server.
				DateTime? startDate = (request.StartDate != null? request.StartDate.ToDateTime().ToLocalTime() : null);
				result = TagManager.GetAllAlarmedTags(startDate, alarmTypes, request.State);
			}
			catch (Exception)
			{
				// The bare throw rethrows with the original stack trace, so the catch block
				// changes nothing about the failure.
				throw;
			}

			return Task.FromResult(new GetAllAlarmedTagsReply
			{
				TagNames = { result }
			});
		}

		/// <summary>
		/// Builds its arguments the same way as GetAllAlarmedTags but queries acknowledged tags.
		/// </summary>
		public override Task<GetAllAcknowledgedTagsReply> GetAllAcknowledgedTags(GetAllAcknowledgedTagsRequest request, ServerCallContext context)
		{
			var result = new List<string>();

			try
			{
				List<String> alarmTypes = (request.AlarmTypes != null ? request.AlarmTypes.ToList() : null);

				DateTime? startDate = (request.StartDate != null ? request.StartDate.ToDateTime().ToLocalTime() : null);
				result = TagManager.GetAllAcknowledgedTags(startDate, alarmTypes, request.State);
			}
			catch (Exception)
			{
				throw;
			}

			return Task.FromResult(new GetAllAcknowledgedTagsReply
			{
				TagNames = { result }
			});
		}

		/// <summary>
		/// Builds its arguments the same way as GetAllAlarmedTags but queries normalized tags.
		/// </summary>
		public override Task<GetAllNormalizedTagsReply> GetAllNormalizedTags(GetAllNormalizedTagsRequest request, ServerCallContext context)
		{
			var result = new List<string>();

			try
			{
				List<String> alarmTypes = (request.AlarmTypes != null ? request.AlarmTypes.ToList() : null);

				DateTime? startDate = (request.StartDate != null ? request.StartDate.ToDateTime().ToLocalTime() : null);
				result = TagManager.GetAllNormalizedTags(startDate, alarmTypes, request.State);
			}
			catch (Exception)
			{
				throw;
			}

			return Task.FromResult(new GetAllNormalizedTagsReply
			{
				TagNames = { result }
			});
		}

		public override Task<GetAlarmedTagsNumberReply> GetAlarmedTagsNumber(GetAlarmedTagsNumberRequest request, ServerCallContext context)
		{
			int result = 0;

			// The count comes from the full alarmed-tag list, so it costs as much as
			// GetAllAlarmedTags. A failure is reported to the client as an error.
			try
			{
				List<String> alarmTypes = (request.AlarmTypes != null ? request.AlarmTypes.ToList() : null);

				DateTime? startDate = (request.StartDate != null ? request.StartDate.ToDateTime().ToLocalTime() : null);
				result = TagManager.GetAllAlarmedTags(startDate, alarmTypes, request.State).Count;
			}
			catch (Exception)
			{
				throw;
			}

			return Task.FromResult(new GetAlarmedTagsNumberReply
			{
				Number = result
			});
		}

		/// <summary>
		/// Counts by building the full acknowledged list and taking its Count, the same way
		/// GetAlarmedTagsNumber does.
		/// </summary>
		public override Task<GetAcknowledgedTagsNumberReply> GetAcknowledgedTagsNumber(GetAcknowledgedTagsNumberRequest request, ServerCallContext context)
		{
			int result = 0;

			try
			{
				List<String> alarmTypes = (request.AlarmTypes != null ? request.AlarmTypes.ToList() : null);

				DateTime? startDate = (request.StartDate != null ? request.StartDate.ToDateTime().ToLocalTime() : null);
				result = TagManager.GetAllAcknowledgedTags(startDate, alarmTypes, request.State).Count;
			}
			catch (Exception)
			{
				throw;
			}

			return Task.FromResult(new GetAcknowledgedTagsNumberReply
			{
				Number = result
			});
		}

		/// <summary>
		/// Counts by building the full normalized list and taking its Count.
		/// </summary>
		public override Task<GetNormalizedTagsNumberReply> GetNormalizedTagsNumber(GetNormalizedTagsNumberRequest request, ServerCallContext context)
		{
			int result = 0;

			try
			{
				List<String> alarmTypes = (request.AlarmTypes != null ? request.AlarmTypes.ToList() : null);

				DateTime? startDate = (request.StartDate != null ? request.StartDate.ToDateTime().ToLocalTime() : null);
				result = TagManager.GetAllNormalizedTags(startDate, alarmTypes, request.State).Count;
			}
			catch (Exception)
			{
				throw;
			}

			return Task.FromResult(new GetNormalizedTagsNumberReply
			{
				Number = result
			});
		}

		public override Task<GetTagAlarmStatusReply> GetTagAlarmStatus(GetTagAlarmStatusRequest request, ServerCallContext context)
		{
			// Stays empty only if no value is assigned. When TagManager throws, the exception is
			// rethrown and this default is never sent.
			string result = "";

			try
			{
				// A failed lookup is reported to the client as an error.
				result = TagManager.GetTagAlarmStatus(request.TagName, request.AlarmType);
			}
			catch (Exception)
			{
				throw;
			}

			return Task.FromResult(new GetTagAlarmStatusReply
			{
				Status = result
			});
		}

		public override Task<GetTagAlarmsByStateReply> GetTagAlarmsByState(GetTagAlarmsByStateRequest request, ServerCallContext context)
		{
			var result = new List<string>();

			try
			{
				// A failed lookup is reported to the client as an error.
				result = TagManager.GetTagAlarmsByState(request.TagName, request.State);
			}
			catch (Exception)
			{
				throw;
			}

			return Task.FromResult(new GetTagAlarmsByStateReply
			{
				AlarmTypes = { result }
			});
		}

		public override Task<AckReply> Ack(AckRequest request, ServerCallContext context)
		{
			// Acknowledge failures are passed on to the caller as an error; a successful ack
			// returns an empty reply.
			try
			{
				// Unlike the query handlers, this does not null-check AlarmTypes before calling
				// ToList.
				TagManager.Ack(request.TagName, request.AlarmTypes.ToList());
			}
			catch (Exception)
			{
				throw;
			}

			return Task.FromResult(new AckReply());
		}

		public override Task<GetRowStructTypeFromTagNameReply> GetRowStructTypeFromTagName(GetRowStructTypeFromTagNameRequest request, ServerCallContext context)
		{
			// -1 is returned when no rule below matches, for example a name that has no operator
			// and does not resolve to a runtime tag.
			int result = -1;

			string tagName = request.TagName;
			// Runtime tag names are looked up with a leading '@', so "Pump1" becomes "@Pump1"
			// while "@Pump1" is left as it is.
			if (!tagName.StartsWith('@'.ToString()))
			{
				tagName = '@' + tagName;
			}

			var operatorList = new List<string>
					{
						"+",
						"-",
						"*",
						"/"
					};

			// Any of the four operator characters marks the name as a calculation. Because '-'
			// counts, a name like "@Tank-1" also gets this value. A later branch can still
			// overwrite it when the name resolves to a real tag.
			if (operatorList.Any(tagName.Contains))
			{
				result = (int)MultiTagViewerRowStructType.calculation;
			}

			var tagItem = TagManager.GetRuntimeTagFromTagName(tagName);

			// A missing or dummy tag keeps the earlier result, either calculation or -1.
			if (tagItem != null && !TagManager.IsDummyTag(tagItem))
			{
				// The type checks run in order and the first match wins, so the ITag test is made
				// before any of the vector or manager tests.
				if (tagItem is ITag)
				{
					// A dotted name counts as a property only if the property lookup also finds
					// something. "@Tank.Hi" becomes analogicProperty when Hi resolves, and
					// analogic when it does not.
					if (tagName.Contains('.') && TagManager.GetRuntimeTagPropertyFromTagName(tagName, false) != null)
					{
						result = (int)MultiTagViewerRowStructType.analogicProperty;
					}
					else
					{
						result = (int)MultiTagViewerRowStructType.analogic;
					}
				}
				else if (tagItem is DynamicVector)
				{
					result = (int)MultiTagViewerRowStructType.dynamicVector;
				}
				else if (tagItem is Vector1Dim)
				{
					result = (int)MultiTagViewerRowStructType.vector1Dim;
				}
				else if (tagItem is Vector2Dim)
				{
					result = (int)MultiTagViewerRowStructType.vector2Dim;
				}
				else if (tagItem is Vector3Dim)
				{
					result = (int)MultiTagViewerRowStructType.vector3Dim;
				}
				else if (tagItem is TagManager)
				{ 
					result = (int)MultiTagViewerRowStructType.manager;
				}
			}

			return Task.FromResult(new GetRowStructTypeFromTagNameReply
			{
				RowStructType = result
			});
		}

		public override Task<IsValidTagReply> IsValidTag(IsValidTagRequest request, ServerCallContext context)
		{
			// The validation result comes back as a string that is passed to the client unchanged.
			// The flags set which kinds of names the check accepts: indexed tags, screen tags and
			// dynamic vectors.
			string error = TagManager.IsValidTag(request.TagName, request.Type, request.AdressesITag, request.AcceptTagIndex, request.AcceptsScreenTag,
				request.AcceptsDynamicVector);

			return Task.FromResult(new IsValidTagReply
			{
				Error = error
			});
		}

		public override Task<GetMTVColumnsFieldsReply> GetMTVColumnsFields(GetMTVColumnsFieldsRequest request, ServerCallContext context)
		{
			// The column paths are copied to an array for the helper, and its result is copied
			// into the reply's repeated field.
			List<string> mtvColumns = MultiTagViewerHelper.GetMTVColumnsFields(request.DataSource, request.ColumnsPaths.ToArray()).ToList();

			return Task.FromResult(new GetMTVColumnsFieldsReply
			{
				MtvColumns = { mtvColumns }
			});
		}

		public override Task<GetMTVRowConfigurationReply> GetMTVRowConfiguration(GetMTVRowConfigurationRequest request, ServerCallContext context)
		{
			// Rows are generated from the data source and column paths, starting at LastIndex. The
			// resulting config is converted to its protobuf form because the reply cannot carry
			// the runtime type.
			MultiTagViewerConfig config = MultiTagViewerHelper.GenerateMTVRows(request.DataSource, request.ColumnsPaths.ToArray(), request.LastIndex);
			MultiTagViewerConfigProto configProto = ConvertProtobuf.ConvertMultiTagViewerConfigToProto(config);

			return Task.FromResult(new GetMTVRowConfigurationReply
			{
				Config = configProto
			});
		}

		public override Task<IsManagerValidReply> IsManagerValid(IsManagerValidRequest request, ServerCallContext context)
		{
			// The name is upper-cased before the lookup, so a request for "pump" finds a key
			// stored as "PUMP" but would miss a mixed-case key.
			return Task.FromResult(new IsManagerValidReply
			{
				IsValid = TagManager.Managers.ContainsKey(request.ManagerName.ToUpper())
			});
		}

		public override Task<RemoveManagerReply> RemoveManager(RemoveManagerRequest request, ServerCallContext context)
		{	
			// Removal is done by TagManager, and the reply carries no result. Any exception
			// propagates to the client as an error.
			TagManager.RemoveManager(request.Name, request.Udt, true);

			return Task.FromResult(new RemoveManagerReply());
		}

		public override Task<CanConnectReply> CanConnect(CanConnectRequest request, ServerCallContext context)
		{
			// The connection is allowed by default. It is refused only when the redundancy status
			// is Local.
			var result = true;  

			// If client is redundant, check if local server is active, and if it is, reject connection
			if (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Local)
			{
				result = false;
			}
			
			return Task.FromResult(new CanConnectReply
			{
				CanConnectToServer = result
			});
		}

		public override Task<DynamicLengthReply> DynamicLength(DynamicLengthRequest request, ServerCallContext context)
		{
			// Whatever count SVTags reports is returned as is; no check is made here that the name
			// is a dynamic vector.
			int numElements = SVTags.DynamicLength(request.TagName);

			return Task.FromResult(new DynamicLengthReply
			{
				Length = numElements
			});
		}

		public override Task<ClearDynamicVectorReply> ClearDynamicVector(ClearDynamicVectorRequest request, ServerCallContext context)
		{
			// The dynamic-vector dictionary is checked with the upper-cased name, so "vec1"
			// matches a key stored as "VEC1".
			var tagManager = TagManager.m_dDynVectors;

			if (tagManager.ContainsKey(request.VectorName.ToUpper()))
			{
				// The flag is set before clients are notified and before the worker starts, so it
				// already reads true while the start notice is being sent.
				clearInProgress = true;

				// Clients get the start notice before any element is removed. The original, not
				// upper-cased, vector name is the one sent.
				SendActionInfoToClients(new string[] { request.VectorName }, ActionType.start);

				clearThread = new Thread(ClearDynamicVectorWorker);
				// ParameterizedThreadStart accepts a single object, so the three values are packed
				// into an array. ClearDynamicVectorWorker must unpack them in the same order:
				// name, IsRemovingTun, CanPauseUnpause.
				clearThread.Start(new object[] { request.VectorName, request.IsRemovingTun, request.CanPauseUnpause });
			}
			else
			{
				// An unknown vector name is only logged. The client still gets an empty,
				// successful reply and no start notice is sent.
				string error = string.Format(StringTable.TagsService_TagIsNotDynamicVector, request.VectorName);
				RuntimeLogger.Log(LogLevel.MessageSeverity.RUNTIME_ERROR, RuntimeSource.TAG_MANAGER, error);
			}

			return Task.FromResult(new ClearDynamicVectorReply());
		}
	}
}
