/*
 * Serves the redundancy peer's calls on this runtime. It stores and returns the project settings
 * file, reports the server's platform, status and version, copies tag values and alarm details
 * between servers, mirrors dynamic tag changes, and receives and lists history files.
 * SendTagValues and GetAlarmValues together flatten every non-system tag into key/value strings,
 * and ProcessTagValues applies that same shape on the receiving side, then marks this server
 * Running and raises the standby handlers. SynchronizeTagValue and ProcessTagValues both strip any
 * path before the last '/' and swap the decimal separator of float values to the current culture
 * before handing them to the tag. UploadHistoryFile and GetHistoryFilesNames use a peer-supplied
 * name only after IsInsideFolder confirms the resulting path stays under the expected folder.
 */
namespace GrpcService.Services
{
	using System;
	using System.Linq;
	using Google.Protobuf;
	using GrpcProto.Protos;

	public partial class MasterListenerService : MasterListener.MasterListenerBase
	{
		/// <summary>
		/// Clears the shared master information while holding the lock of the object being cleared,
		/// so code that locks the same instance finishes before the reference is dropped; any
		/// exception is swallowed and the call simply returns.
		/// </summary>
		private void killMasterIfExists()
		{
			try
			{
				if (Kernel.Helpers.RedundancyHelper.MasterInfo != null)
				{
					// The reference is copied first because the lock must be taken and released on
					// the same instance even after the shared field is set to null.
					Kernel.ProjectInfo.MasterInfo ri = Kernel.Helpers.RedundancyHelper.MasterInfo;
					bool lockWasTaken = false;
					try
					{
						System.Threading.Monitor.Enter(ri, ref lockWasTaken);
						Kernel.Helpers.RedundancyHelper.MasterInfo = null;
					}
					finally
					{
						// Exit runs only when Enter really took the lock, since releasing a
						// monitor this thread does not own throws.
						if (lockWasTaken)
						{
							System.Threading.Monitor.Exit(ri);
						}
					}
				}
			}
			catch(Exception)
			{

			}
		}

		#region [Project Settings]

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<SendProjectSettingsReply> SendProjectSettings(SendProjectSettingsRequest request, Grpc.Core.ServerCallContext context)
		{
			byte[] bytes = request.File.ToByteArray();
			// FileMode.Create truncates an existing file, so the received bytes replace the old
			// settings entirely rather than being merged.
			using (var stream = new System.IO.FileStream(ConfigSuite.ProjectSettings.ProjectSettingsHandler.ProjectSettingsPath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
			{
				stream.Write(bytes, 0, bytes.Length);
			}
			// Settings are reloaded only after the using block has closed the stream, so
			// initialization reads the complete new file.
			ConfigSuite.ProjectSettings.ProjectSettingsHandler.initProjectSettings(ConfigSuite.ProjectSettings.ProjectSettingsHandler.ProjectSettingsPath);
			return System.Threading.Tasks.Task.FromResult(new SendProjectSettingsReply());
		}

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<GetProjectSettingsReply> GetProjectSettings(GetProjectSettingsRequest request, Grpc.Core.ServerCallContext context)
		{
			// When no settings file exists the reply carries an empty byte string instead of
			// failing.
			byte[] bytes = new byte[0];
			if (System.IO.File.Exists(ConfigSuite.ProjectSettings.ProjectSettingsHandler.ProjectSettingsPath))
			{
				bytes = System.IO.File.ReadAllBytes(ConfigSuite.ProjectSettings.ProjectSettingsHandler.ProjectSettingsPath);
			}
			return System.Threading.Tasks.Task.FromResult(new GetProjectSettingsReply { File = Google.Protobuf.ByteString.CopyFrom(bytes) });
		}

		#endregion [Project Settings]

		#region [Server]

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<IsRedundancyServerLinuxReply> IsRedundancyServerLinux(IsRedundancyServerLinuxRequest request, Grpc.Core.ServerCallContext context)
		{
			bool result = Kernel.Helpers.CrossPlataformHelper.IsRuntimeLinux(false);
			return System.Threading.Tasks.Task.FromResult(new IsRedundancyServerLinuxReply { Ret = result });
		}

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<ServerStatusReply> ServerStatus(ServerStatusRequest request, Grpc.Core.ServerCallContext context)
		{
			// The status enum travels as its integer value, so the peer must map it back with the
			// same enum order.
			return System.Threading.Tasks.Task.FromResult(new ServerStatusReply { ServerStatus = (int)Kernel.Helpers.RedundancyHelper.ServerStatus });
		}

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<GetServerVersionReply> GetServerVersion(GetServerVersionRequest request, Grpc.Core.ServerCallContext context)
		{
			return System.Threading.Tasks.Task.FromResult(new GetServerVersionReply { Version = ConfigSuite.Configuration.Version.PhiSuiteVersion });
		}

		#endregion [Server]

		#region [Tags]

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<SynchronizeTagValueReply> SynchronizeTagValue(SynchronizeTagValueRequest request, Grpc.Core.ServerCallContext context)
		{
			string tagName = request.TagName;
			byte propIndex = 0;
			// The index goes through its string form into a byte; a value outside 0 to 255 fails
			// to parse and TryParse leaves 0, so for example an index of 300 addresses property 0.
			byte.TryParse(request.PropIndex.ToString(), out propIndex);
			string newValue = request.NewValue;
			// The incoming timestamp is converted from protobuf form to local time before it is
			// stored on the tag.
			DateTime timestamp = request.Timestamp.ToDateTime().ToLocalTime();

			// Only the part after the last '/' is used as the lookup name, so "Area/Pump1" looks
			// up "Pump1".
			if (tagName.Contains('/'))
			{
				tagName = tagName.Substring(tagName.LastIndexOf('/') + 1);
			}

			var tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(tagName) as Kernel.Tag.ITag;
			if (tag != null)
			{
				Kernel.Tag.ITagProperty prop = tag.GetProperty(propIndex);
				if (prop != null)
				{
					// Float values may arrive with the peer's decimal separator: with a current
					// separator of "." the value "12,5" becomes "12.5", and with "," the value
					// "12.5" becomes "12,5". Other property types pass through unchanged.
					if (prop.Type == Kernel.Tag.EnumTagType.Float)
					{
						if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
						{
							if (newValue.Contains(",") == true)
							{
								newValue = newValue.Replace(",", ".");
							}
						}
						else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
						{
							if (newValue.Contains(".") == true)
							{
								newValue = newValue.Replace(".", ",");
							}
						}
					}
					prop.SetValueFromRedundantServer(newValue);
				}

				// The tag's timestamp is updated only when the synchronized property is the one
				// named VALUE, compared case-insensitively.
				if (tag.GetPropertyName(propIndex).ToUpper() == "VALUE")
				{
					tag.Timestamp.Value = timestamp;
				}
			}

			return System.Threading.Tasks.Task.FromResult(new SynchronizeTagValueReply { });
		}

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<SendTagValuesReply> SendTagValues(SendTagValuesRequest request, Grpc.Core.ServerCallContext context)
		{
			System.Collections.Generic.Dictionary<string, ListKvpStringString> tagValuesDict = new System.Collections.Generic.Dictionary<string, ListKvpStringString>();
			var tagsList = Kernel.Tag.TagManager.RetrieveAllTags(true);
			foreach (Kernel.Tag.ITag tag in tagsList)
			{
				try
				{
					string tagName = (string)tag.Name.Value;
					if (tagName.Contains('/'))
					{
						tagName = tagName.Substring(tagName.LastIndexOf('/') + 1);
					}
					Kernel.Tag.TagManager manager = Kernel.Tag.TagManager.GetManagerFromTagName(tagName);
					// Tags owned by the manager named SystemTags are left out of the snapshot.
					if ((manager != null) && (manager.Name.ToUpper() == "SystemTags".ToUpper()))
					{
						continue;
					}

					ListKvpStringString stringTagsValues = new ListKvpStringString();
					Kernel.Helpers.ObjectReflector tagReflector = new Kernel.Helpers.ObjectReflector(tag);
					System.Collections.Generic.List<string> properties = tagReflector.GetPropertyNames();

					// Alarm details come first in each tag's list: numeric tags contribute up to
					// seven alarm groups and boolean tags two, each as keys such as "HI.STATE"
					// built by GetAlarmValues.
					if (tag is Kernel.Tag.ITagNumeric numericTag)
					{
						var lolo = GetAlarmValues(numericTag, "LOLO");
						if (lolo != null)
							stringTagsValues.List.AddRange(lolo);

						var lo = GetAlarmValues(numericTag, "LO");
						if (lo != null)
							stringTagsValues.List.AddRange(lo);

						var hi = GetAlarmValues(numericTag, "HI");
						if (hi != null)
							stringTagsValues.List.AddRange(hi);

						var hihi = GetAlarmValues(numericTag, "HIHI");
						if (hihi != null)
							stringTagsValues.List.AddRange(hihi);

						var deviation = GetAlarmValues(numericTag, "DEVIATION");
						if (deviation != null)
							stringTagsValues.List.AddRange(deviation);

						var freeze = GetAlarmValues(numericTag, "FREEZE");
						if (freeze != null)
							stringTagsValues.List.AddRange(freeze);

						var watchdog = GetAlarmValues(numericTag, "WATCHDOG");
						if (watchdog != null)
							stringTagsValues.List.AddRange(watchdog);
					}
					else if (tag is Kernel.Tag.ITagBool boolTag)
					{
						var boolTrue = GetAlarmValues(boolTag, "TRUE");
						if (boolTrue != null)
							stringTagsValues.List.AddRange(boolTrue);

						var boolFalse = GetAlarmValues(boolTag, "FALSE");
						if (boolFalse != null)
							stringTagsValues.List.AddRange(boolFalse);
					}

					// Every reflected property name that the tag can index is then added with its
					// value as a string; names for which GetPropertyIndex returns a negative
					// number are skipped.
					foreach (string propertyName in properties)
					{
						int propIndex = tag.GetPropertyIndex(propertyName);
						if (propIndex >= 0)
						{
							Kernel.Tag.ITagProperty prop = tag.GetProperty(propIndex);
							if (prop != null)
							{
								object value = prop.Value;
								KvpStringString sVal = new KvpStringString();
								sVal.Key = propertyName;
								sVal.Value = Convert.ToString(value);
								stringTagsValues.List.Add(sVal);
							}
						}
					}
					// The result is keyed by the full tag name, not the stripped one. If Add
					// throws on a repeated name, or anything else fails for this tag, the catch
					// drops just that tag and the loop continues.
					tagValuesDict.Add((string)tag.Name.Value, stringTagsValues);
				}
				catch
				{

				}
			}

			return System.Threading.Tasks.Task.FromResult(new SendTagValuesReply { TagValues = { tagValuesDict } });
		}

		/// <summary>
		/// Builds up to four entries for one alarm of a tag, keyed by the upper-cased alarm type
		/// plus ".STATE", ".STARTTIME", ".RETURNTIME" or ".ACKTIME", and leaves out each part that
		/// is null. An empty or unknown type, or a tag that is neither numeric nor boolean, gives
		/// an empty list rather than null.
		/// </summary>
		private System.Collections.Generic.List<KvpStringString> GetAlarmValues(Kernel.Tag.ITag tag, string alarmType)
		{
			System.Collections.Generic.List<KvpStringString> vals = new System.Collections.Generic.List<KvpStringString>();
			if (!string.IsNullOrEmpty(alarmType))
			{
				Kernel.Tag.ITagProperty alarmState = null;
				Kernel.Tag.ITagProperty startTime = null;
				Kernel.Tag.ITagProperty returnTime = null;
				Kernel.Tag.ITagProperty ackTime = null;
				if (tag is Kernel.Tag.ITagNumeric numTag)
				{
					// Numeric alarm types are matched after upper-casing, so "hihi" works as well
					// as "HIHI".
					switch (alarmType.ToUpper())
					{
						case "LOLO":
							alarmState = numTag.LimitAlarmLoLo.AlarmState;
							startTime = numTag.LimitAlarmLoLo.StartTime;
							returnTime = numTag.LimitAlarmLoLo.ReturnTime;
							ackTime = numTag.LimitAlarmLoLo.AckTime;
							break;
						case "LO":
							alarmState = numTag.LimitAlarmLo.AlarmState;
							startTime = numTag.LimitAlarmLo.StartTime;
							returnTime = numTag.LimitAlarmLo.ReturnTime;
							ackTime = numTag.LimitAlarmLo.AckTime;
							break;
						case "HI":
							alarmState = numTag.LimitAlarmHi.AlarmState;
							startTime = numTag.LimitAlarmHi.StartTime;
							returnTime = numTag.LimitAlarmHi.ReturnTime;
							ackTime = numTag.LimitAlarmHi.AckTime;
							break;
						case "HIHI":
							alarmState = numTag.LimitAlarmHiHi.AlarmState;
							startTime = numTag.LimitAlarmHiHi.StartTime;
							returnTime = numTag.LimitAlarmHiHi.ReturnTime;
							ackTime = numTag.LimitAlarmHiHi.AckTime;
							break;
						case "DEVIATION":
							alarmState = numTag.DeviationAlarm.AlarmState;
							startTime = numTag.DeviationAlarm.StartTime;
							returnTime = numTag.DeviationAlarm.ReturnTime;
							ackTime = numTag.DeviationAlarm.AckTime;
							break;
						case "FREEZE":
							alarmState = numTag.FreezeAlarm.AlarmState;
							startTime = numTag.FreezeAlarm.StartTime;
							returnTime = numTag.FreezeAlarm.ReturnTime;
							ackTime = numTag.FreezeAlarm.AckTime;
							break;
						case "WATCHDOG":
							alarmState = numTag.WatchDogAlarm.AlarmState;
							startTime = numTag.WatchDogAlarm.StartTime;
							returnTime = numTag.WatchDogAlarm.ReturnTime;
							ackTime = numTag.WatchDogAlarm.AckTime;
							break;
					}
				}
				else if (tag is Kernel.Tag.ITagBool boolTag)
				{
					// Boolean types are matched exactly, so only "TRUE" and "FALSE" in capitals
					// select an alarm.
					switch (alarmType)
					{
						case "TRUE":
							alarmState = boolTag.BooleanAlarm.AlarmState;
							startTime = boolTag.BooleanAlarm.StartTime;
							returnTime = boolTag.BooleanAlarm.ReturnTime;
							ackTime = boolTag.BooleanAlarm.AckTime;
							break;
						case "FALSE":
							alarmState = boolTag.BooleanAlarmFalse.AlarmState;
							startTime = boolTag.BooleanAlarmFalse.StartTime;
							returnTime = boolTag.BooleanAlarmFalse.ReturnTime;
							ackTime = boolTag.BooleanAlarmFalse.AckTime;
							break;
					}
				}

				//AlarmState
				if (alarmState != null)
				{
					vals.Add(new KvpStringString { Key = alarmType.ToUpper() + ".STATE", Value = Convert.ToString(alarmState) });
				}
				//StartTime
				if (startTime != null)
				{
					vals.Add(new KvpStringString { Key = alarmType.ToUpper() + ".STARTTIME", Value = Convert.ToString(startTime) });
				}
				//ReturnTime
				if (returnTime != null)
				{
					vals.Add(new KvpStringString { Key = alarmType.ToUpper() + ".RETURNTIME", Value = Convert.ToString(returnTime) });
				}
				//AckTime
				if (ackTime != null)
				{
					vals.Add(new KvpStringString { Key = alarmType.ToUpper() + ".ACKTIME", Value = Convert.ToString(ackTime) });
				}
			}
			return vals;
		}

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<ProcessTagValuesReply> ProcessTagValues(ProcessTagValuesRequest request, Grpc.Core.ServerCallContext context)
		{
			// The request is first copied into nested dictionaries; a property key repeated within
			// one tag's list makes Add throw and fails the whole call before any value is applied.
			System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> tagValuesDict = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();

			foreach (var tagNameValues in request.TagValues)
			{
				System.Collections.Generic.Dictionary<string, string> propValueDict = new System.Collections.Generic.Dictionary<string, string>();
				foreach (var tagValue in tagNameValues.Value.List)
				{
					propValueDict.Add(tagValue.Key, tagValue.Value);
				}
				tagValuesDict.Add(tagNameValues.Key, propValueDict);
			}


			foreach (var tagValuesDict2 in tagValuesDict)
			{
				// When the name has no '/', LastIndexOf returns -1 and Substring(0) keeps the
				// whole name.
				var tagName = tagValuesDict2.Key.Substring(tagValuesDict2.Key.LastIndexOf('/') + 1);
				Kernel.Tag.ITag tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(tagName) as Kernel.Tag.ITag;
				if (tag != null)
				{
					foreach (var dictKvp in tagValuesDict2.Value)
					{
						Kernel.Tag.ITagProperty prop = tag.GetProperty(tag.GetPropertyIndex(dictKvp.Key));
						// A property this tag lacks (the state of an alarm it does not enable) is skipped.
						if (prop == null)
							continue;
						var val = dictKvp.Value;
						// This is the same separator swap as in SynchronizeTagValue, so a value
						// written on a server with another culture parses here.
						if (prop.Type == Kernel.Tag.EnumTagType.Float)
						{
							if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
							{
								if (val.Contains(",") == true)
								{
									val = val.Replace(",", ".");
								}
							}
							else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
							{
								if (val.Contains(".") == true)
								{
									val = val.Replace(".", ",");
								}
							}
						}
						prop.SetValueFromRedundantServer(val);
					}
				}
			}

			// The status becomes Running before the standby handlers run, so handlers that read
			// ServerStatus see the new value.
			Kernel.Helpers.RedundancyHelper.ServerStatus = Kernel.Helpers.RedundancyHelper.StatusOfServer.Running;
			RaiseStandBy();
			return System.Threading.Tasks.Task.FromResult(new ProcessTagValuesReply { });
		}

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<AddDynamicTagToRedundantReply> AddDynamicTagToRedundant(AddDynamicTagToRedundantRequest request, Grpc.Core.ServerCallContext context)
		{
			// The protobuf property map is converted to a string-to-object dictionary before the
			// tag is added to the named vector.
			var properties = HelpersGrpc.ConvertProtobuf.ConvertToDicStringObject(request.Properties);
			Kernel.Tag.TagManager.AddTagToDynamicVector(request.VectorName, properties, false, false, true, true, false);
			return System.Threading.Tasks.Task.FromResult(new AddDynamicTagToRedundantReply { });
		}

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundant(ClearDynamicTagToRedundantRequest request, Grpc.Core.ServerCallContext context)
		{
			Kernel.Tag.TagManager.ClearDynamicVector(request.VectorName, false, false, true);
			return System.Threading.Tasks.Task.FromResult(new ClearDynamicTagToRedundantReply { });
		}


		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundant(RemoveDynamicTagToRedundantRequest request, Grpc.Core.ServerCallContext context)
		{
			Kernel.Tag.TagManager.RemoveTagFromDynamicVector(request.VectorName, request.Index, false, true, true, false);
			return System.Threading.Tasks.Task.FromResult(new RemoveDynamicTagToRedundantReply { });
		}

		#endregion [Tags]

		#region [History]

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<UploadHistoryFileReply> UploadHistoryFile(UploadHistoryFileRequest request, Grpc.Core.ServerCallContext context)
		{
			// Starts as true and is cleared on a rejected name or on any exception, so the reply
			// reports false instead of the call failing.
			bool hasUploaded = true;
			try
			{
				string projectPath = Kernel.Helpers.Paths.ProjectPath;

				if (!(System.IO.Directory.Exists(projectPath)))
				{
					System.IO.Directory.CreateDirectory(projectPath);
				}

				string historyPath = System.IO.Path.Combine(projectPath, Kernel.Helpers.Paths.HistoryPath);
				if (!(System.IO.Directory.Exists(historyPath)))
				{
					System.IO.Directory.CreateDirectory(historyPath);
				}

				string fileName = "";
				// Only names whose extension is .HF, in any letter case, are accepted, and the
				// stored name gets "_redundancy" appended: "sub/a.hf" is written to
				// "<history>/sub/a.hf_redundancy".
				if (System.IO.Path.GetExtension(request.FileName).ToUpper().Equals("." + "HF".ToUpper()) && IsInsideFolder(historyPath, System.IO.Path.Combine(historyPath, request.FileName + "_redundancy")))
				{
					fileName = System.IO.Path.Combine(historyPath, request.FileName + "_redundancy");

					// A name that contains subfolders needs its own directory created under the
					// history folder.
					if (!(System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(fileName))))
					{
						System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileName));
					}

					byte[] bytes = request.FileContent.ToByteArray();
					// Append mode adds each upload to the end of an existing file, so several
					// requests for the same name build one file in the order they arrive.
					var filestream = new System.IO.FileStream(fileName, System.IO.FileMode.Append);
					try
					{
						filestream.Write(bytes, 0, bytes.Length);
					}
					finally
					{
						filestream.Close();
						filestream.Dispose();
					}
					filestream = null;
				}
				else
				{
					hasUploaded = false;
				}
			}
			catch (Exception)
			{
				hasUploaded = false;
			}

			// The flag is set only on success, to mark that an uploaded history file is waiting to
			// be processed.
			if (hasUploaded)
				Kernel.Helpers.RedundancyHelper.HasHFFileToProcess = true;


			return System.Threading.Tasks.Task.FromResult(new UploadHistoryFileReply { HasUploaded = hasUploaded });
		}

		// A path made from a name the peer sends is used only when it stays inside the given folder.
		private static bool IsInsideFolder(string folder, string path)
		{
			// A trailing separator is forced onto the folder so that a sibling such as "History2"
			// does not pass as a prefix of "History". GetFullPath resolves ".." first, so
			// "History/../x" falls outside. The comparison is ordinal and therefore
			// case-sensitive.
			string root = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
			return System.IO.Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
		}

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<GetHistoryFilesNamesReply> GetHistoryFilesNames(GetHistoryFilesNamesRequest request, Grpc.Core.ServerCallContext context)
		{
			System.Collections.Generic.Dictionary<string, long> histories = new System.Collections.Generic.Dictionary<string, long>();

			string rootPath = System.IO.Path.Combine(Kernel.Helpers.RedundancyHelper.RedundancyProjectsPath, request.ProjectName);

			// The project folder must exist and resolve inside the redundancy projects folder; a
			// project name such as ".." yields an empty list.
			if (System.IO.Directory.Exists(rootPath) && IsInsideFolder(Kernel.Helpers.RedundancyHelper.RedundancyProjectsPath, rootPath))
			{
				rootPath = System.IO.Path.Combine(rootPath, "History");

				if (System.IO.Directory.Exists(rootPath))
				{
					System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(rootPath);
					// Both .HF and .zip files are collected from every subfolder, and each is
					// reported by its full path with its size in bytes.
					System.Collections.Generic.List<System.IO.FileInfo> lstFiles = info.GetFiles("*.HF", System.IO.SearchOption.AllDirectories).ToList();
					lstFiles.AddRange(info.GetFiles("*.zip", System.IO.SearchOption.AllDirectories));
					foreach (System.IO.FileInfo info2 in lstFiles)
					{
						histories.Add(info2.FullName, info2.Length);
					}
				}
			}

			return System.Threading.Tasks.Task.FromResult(new GetHistoryFilesNamesReply { HistoryFilesNames = { histories } });
		}

		/// <inheritdoc/>
		public override System.Threading.Tasks.Task<GetProprietaryFilesInfoReply> GetProprietaryFilesInfo(GetProprietaryFilesInfoRequest request, Grpc.Core.ServerCallContext context)
		{
			// GetPrioritaryInfo fills the three lists, called once each for alarms, events and
			// history.
			return System.Threading.Tasks.Task.FromResult(new GetProprietaryFilesInfoReply { AlarmsItems = { GetPrioritaryInfo(Kernel.Helpers.PrioritaryTypesEnum.Alarm) }, EventsItems = { GetPrioritaryInfo(Kernel.Helpers.PrioritaryTypesEnum.Event) }, HistoryItems = { GetPrioritaryInfo(Kernel.Helpers.PrioritaryTypesEnum.History) } });
		}

		#endregion [History]

	}
}
