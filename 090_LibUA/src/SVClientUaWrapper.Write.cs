// Write, GetTagValueText and NormalizeDecimalSeparator: the members this copy calls (094 WriteItemValue, GetValueParsed).
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA.Core;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace LibUA
{
	/// <summary>
	/// Class SVClientUaWrapper.
	/// </summary>
	public partial class SVClientUaWrapper
	{
		/// <summary>
		/// Sends the data to the UA server.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="tag">The <see cref="ITag"/>.</param>
		/// <param name="currentIndex">Index of the current.</param>
		/// <param name="docName">Name of the document.</param>
		public uint[] Write(string item, ITag tag, int currentIndex, string docName)
		{
			// Every early return below hands back this null: no client, no connection, a mode that
			// forbids writing, an invalid node or an unchanged scalar value. Callers cannot tell
			// these cases apart from the result alone.
			uint[] statusCode = null;
			try
			{
				if (!CheckClient())
				{
					return statusCode;
				}

				if (client == null)
				{
					return statusCode;
				}

				// With the session down, the tag gets quality 0 and a warning is logged. The
				// status tag is updated only when DocumentNames is set.
				if (!client.IsConnected)
				{
					if (DocumentNames != null)
					{
						UpdateStatusTagByDocFullName(2, 1, docName);
					}

					tag.Quality.Value = 0;
					// Server text is Target, followed by "/" and Path when Path is not empty. For
					// example, Target "T" with Path "p" gives "T/p", and with an empty Path it
					// gives "T".
					var server = string.Concat(client.Target, string.IsNullOrEmpty(client.Path) ? "" : string.Concat("/", client.Path));
					var message = string.Format(StringTable.OPCUAClient_Write_Error,
						"Server is not connected",
						server,
						tag.CommUri.Item);
					RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPCUA_Client, message);
					return statusCode;
				}

				// Only the None, Write and ReadWrite modes allow writing (as Read allows None, Read and
				// ReadWrite); otherwise this returns null without changing quality or logging.
				if (CurrentAction != Actions.None
					&& CurrentAction != Actions.Write
					&& CurrentAction != Actions.ReadWrite)
				{
					return statusCode;
				}

				var invalidNode = false;
				// The item is passed by ref, so NodeId.TryParse gets whatever text GetArrayIndex
				// leaves in it. A negative index sends the write down the whole-value path below.
				var arrayIndex = TagManager.GetArrayIndex(ref item);
				var nodeId = NodeId.TryParse(item);
				if (nodeId == null)
				{
					invalidNode = true;
				}
				else
				{
					BrowseResult[] browseResults = null;
					try
					{
						// Browse serves only as an existence check: an exception or a null result
						// marks the node invalid, and the results are not used otherwise.
						browseResults = Browse(nodeId, false, BrowseDirection.Both);
					}
					catch
					{
					}

					if (browseResults == null)
					{
						invalidNode = true;
					}
				}

				if (invalidNode)
				{
					// An invalid node costs a 100 ms wait, quality 0, status 12 for the document
					// and an error log line.
					Thread.Sleep(100);
					tag.Quality.Value = 0;
					UpdateStatusTagByDocFullName(12, 2, docName);
					var server = string.Concat(client.Target, string.IsNullOrEmpty(client.Path) ? "" : string.Concat("/", client.Path));
					var message = string.Format(StringTable.OPCUAClient_Write_Error,
						StringTable.OPCUaClient_InvalidNodeId,
						server,
						tag.CommUri.Item);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCUA_Client, message);
					return statusCode;
				}

				object value = null;
				// Scalar path: GetValueParsed builds the value to write and fills originalValue
				// through ref. When the two are equal, nothing is written and null is returned.
				if (arrayIndex < 0)
				{
					object originalValue = null;
					value = GetValueParsed(nodeId, tag, currentIndex, ref originalValue);
					if (originalValue != null)
					{
						if ((originalValue).Equals(value))
						{
							return statusCode;
						}
					}
				}
				else
				{
					// Array path: the node's current array is read, and the tag's text is
					// converted with the converter of element 0's type into element arrayIndex
					// only. The whole array is then written back. For example, existing {1,2,3},
					// index 1 and tag text "9" give {1,9,3}.
					var existing = Read(nodeId);
					if (existing != null && existing.Length != 0 && existing[0] != null)
					{
						var arrayValue = existing[0].Value as Array;
						if (arrayValue != null && arrayValue.Length > arrayIndex)
						{
							var valueToSet = TypeDescriptor.GetConverter(arrayValue.GetValue(0).GetType()).ConvertFromInvariantString(GetTagValueText(tag));
							arrayValue.SetValue(valueToSet, arrayIndex);
							value = arrayValue;
						}
					}
				}

				// The raw tag value is written when neither path produced one, for example when
				// the read failed or the index is not below the array length.
				if (value == null)
				{
					value = tag.Value.Value;
				}

				var result = client.Write(new[]
				{
					new WriteValue(nodeId, NodeAttribute.Value, null, new DataValue(value, null, null, null))
				}, out statusCode);

				// Success needs both a Good call result and a first per-item status of 0. Anything
				// else, including an empty status array, takes the error branch.
				if (result == StatusCode.Good
					&& statusCode != null
					&& statusCode.Length != 0
					&& statusCode[0] == 0)
				{
					UpdateStatusTagByDocFullName(0, 2, docName);
					var server = string.Concat(client.Target, string.IsNullOrEmpty(client.Path) ? "" : string.Concat("/", client.Path));
					var message = string.Format(StringTable.OPCUAClient_Write,
						server,
						tag.CommUri.Item,
						value);
					RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPCUA_Client, message);
				}
				else
				{
					Thread.Sleep(100);
					tag.Quality.Value = 0;
					UpdateStatusTagByDocFullName(11, 2, docName);
					var server = string.Concat(client.Target, string.IsNullOrEmpty(client.Path) ? "" : string.Concat("/", client.Path));
					string statusText;
					// The error text is the per-item code when the call succeeded but the item
					// failed, and otherwise the call's own result.
					if (result == StatusCode.Good
						&& statusCode != null
						&& statusCode.Length != 0
						&& statusCode[0] != 0)
					{
						statusText = statusCode[0].ToString();
					}
					else
					{
						statusText = result.ToString();
					}

					var message = string.Format(StringTable.OPCUAClient_Write_Error,
						statusText,
						server,
						tag.CommUri.Item);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCUA_Client, message);
				}

				return statusCode;
			}
			catch (Exception e)
			{
				// Any exception gives status 13, quality 0 and the exception message in the log.
				// If the exception came after client.Write, statusCode may already hold the
				// server's codes.
				UpdateStatusTagByDocFullName(13, 2, docName);
				tag.Quality.Value = 0;
				var server = string.Concat(client.Target, string.IsNullOrEmpty(client.Path) ? "" : string.Concat("/", client.Path));
				var message = string.Format(StringTable.OPCUAClient_Write_Error,
						e.Message,
						server,
						tag.CommUri.Item);
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCUA_Client, message);
				return statusCode;
			}
		}

		/// <summary>
		/// Valor from tag.
		/// </summary>
		/// <param name="tag">The <see cref="ITag"/>.</param>
		/// <returns>System.String.</returns>
		private string GetTagValueText(ITag tag)
		{
			var result = "";
			if (tag != null)
			{
				result = tag.Value.ValueString;
				// Only Float tags are normalized. For example, "3.5" becomes "3,5" under a culture
				// whose decimal separator is ",".
				if (tag.Type == EnumTagType.Float)
				{
					result = NormalizeDecimalSeparator(result);
				}
			}

			return result;
		}

		/// <summary>
		/// Checks the decimal separator.
		/// </summary>
		/// <param name="result">The result.</param>
		/// <returns>System.String.</returns>
		private string NormalizeDecimalSeparator(string result)
		{
			if (result == null)
			{
				return result;
			}

			// Every occurrence of the other separator is replaced. A culture with neither "," nor
			// "." as its separator leaves the text unchanged.
			if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator ==
				",")
			{
				if (result.Contains("."))
				{
					result = result.Replace(".", ",");
				}
			}
			else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator ==
					 ".")
			{
				if (result.Contains(","))
				{
					result = result.Replace(",", ".");
				}
			}
			return result;
		}

		/// <summary>
		/// The connection watchdog of ConnectAndActivateSession: the heartbeat timer calls CheckConnection; a lost
		/// connection marks the monitored tags not connected and puts the client on the reconnect list, a connection
		/// back restores them.
		/// </summary>
		private class ConnectionMonitor
		{
			public SVClientUaWrapper Owner;
			public string EndpointName;
			public bool ConnectionLost;

			public void CheckConnection(object sender, System.Timers.ElapsedEventArgs e)
			{
				// ConnectionLost makes each handler run act only on a change of state. The first
				// tick without a connection marks the tags lost and starts keep-alive with a new
				// token source, and the first connected tick after that restores qualities.
				// Further ticks in the same state do nothing.
				bool connected = Owner.client != null && Owner.client.IsConnected;
				if (!connected && !ConnectionLost)
				{
					ConnectionLost = true;
					Owner.MarkMonitoredTagsLost(EndpointName);
					Owner.StartKeepAlive(new CancellationTokenSource());
				}
				else if (connected && ConnectionLost)
				{
					ConnectionLost = false;
					Owner.UpdateTagQualities(EndpointName);
				}
			}
		}
	}
}
