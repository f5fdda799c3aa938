/*
 * Fetches tag properties from the tags server over gRPC, each call with a 60-second deadline.
 * Single-tag and small requests go through direct calls whose proto items are converted one by one
 * with CovertToChangedItemWithTypeServer. The buffered methods use a session instead: Initialize
 * returns an id, repeated Read calls return length-prefixed chunks that are appended to a
 * MemoryStream until an empty reply, protobuf-net deserializes the stream, and Finalize releases
 * the id. When no server is available, methods fall back to Differences or null.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.IO;
using System.Threading;
using Google.Protobuf;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using ProtoBuf;
using ServiceCommonTypes.Tags;
using static ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Clients
{
	public partial class TagsClientEngine : AbstractEngine
	{
		/// <summary>
		/// Uses the buffered session and returns null if any step fails, because the errors are
		/// logged and swallowed by the outer catch.
		/// </summary>
		public ChangedItemWithTypeServer[] GetPropertiesFromTagsBuffer(string[] tagNames)
		{
			ChangedItemWithTypeServer[] retValue = null;

			// With no server this returns Differences, not null, which matches
			// GetPropertiesFromTags.
			if (IsTagsServerNull) return Differences;

			long id = -1;

			try
			{
				// The returned id identifies the server-side buffer; a negative id skips reading
				// entirely and leaves the result null.
				id = tagsServer.InitializeGetPropertiesFromTags(
					new InitializeGetPropertiesFromTagsRequest { TagNames = { tagNames } },
					null, DateTime.UtcNow.AddMilliseconds(60000), CancellationToken.None).Id;

				// Runs at most once because of the unconditional break at the end.
				while (id >= 0)
				{
					MemoryStream mStream = null;

					try
					{
						mStream = new MemoryStream();

						byte[] chunk = null;

						// Polls until the server sends an empty chunk. A reply whose FileBytes is
						// null neither writes nor breaks, so the loop asks again.
						while (true)
						{
							ReadGetPropertiesFromTagsReply rStatus = tagsServer.ReadGetPropertiesFromTags(
									new ReadGetPropertiesFromTagsRequest { Id = id },
									null, DateTime.UtcNow.AddMilliseconds(60000), CancellationToken.None);


							if (rStatus.FileBytes != null)
							{
								if (rStatus.FileBytes.Length > 0)
								{
									chunk = rStatus.FileBytes.ToByteArray();
									int length = 0;
									if (chunk != null)
									{
										if (chunk.Length == 0)
											break;
										else
										{
											// The first four bytes form a big-endian payload
											// length; for example, 0x00 0x00 0x01 0x02 gives 256 +
											// 2 = 258.
											length = chunk[0] << 24;
											length = length | (chunk[1]) << 16;
											length = length | (chunk[2]) << 8;
											length = length | chunk[3];

											// Copies only the payload after the prefix, so bytes 4
											// to 261 for a length of 258; a length larger than the
											// chunk throws and is caught below.
											mStream.Write(chunk, 4, length);
										}
									}
									else
									{
										length = 0;
										break;
									}
								}
								else
									break;
							}

						}

						// The stream must be rewound, because writing left the position at the end
						// and deserialization would read nothing.
						mStream.Seek(0, SeekOrigin.Begin);

						retValue = Serializer.Deserialize<ChangedItemWithTypeServer[]>(mStream);
					}
					catch (Exception e) { Logger.Log(Error, e, "TagsClientEngine.GetPropertiesFromTagBuffer - Internal"); }
					finally
					{
						// Runs even when reading or deserializing fails, so the server-side
						// session for this id is always released.
						tagsServer.FinalizeGetPropertiesFromTags(
							new FinalizeGetPropertiesFromTagsRequest { Id = id }, null,
							DateTime.UtcNow.AddMilliseconds(60000), CancellationToken.None);

						if (mStream != null)
						{
							mStream.Close();
							mStream.Dispose();
							mStream = null;
						}
					}

					// Exits after one session so that a failed read is not retried.
					break;
				}
			}
			catch (Exception e) { Logger.Log(Error, e, "TagsClientEngine.GetPropertiesFromTagBuffer"); }

			return retValue;
		}


		/// <summary>
		/// Returns null when there is no server or when the call fails.
		/// </summary>
		public ChangedItemWithTypeServer GetPropertyFromTag(string tagName, byte property)
		{
			ChangedItemWithTypeServer retValue = null;

			try
			{
				if (!IsTagsServerNull)
					retValue = tagsServer.GetPropertyFromTag(new GetPropertyFromTagRequest { TagName = tagName, Property = property },
						null, DateTime.UtcNow.AddMilliseconds(60000), CancellationToken.None).Item.CovertToChangedItemWithTypeServer();
				else
					retValue = null;
			}
			catch (Exception e)
			{
				// On failure the exception is logged to a dump file and the servers are restarted
				// before null is returned.
				Logger.LogDumpFile(e, "GetPropertieFromTag");

				RestartServers();

				retValue = null;
			}

			return retValue;
		}

		/// <summary>
		/// Returns Differences both when IsTagsServerNull is true and when the call throws, so callers
		/// get the same result in both cases.
		/// </summary>
		public ChangedItemWithTypeServer[] GetPropertiesFromTags(string[] tagNames)
		{
			ChangedItemWithTypeServer[] retValue = null;

			try
			{
				if (!IsTagsServerNull)
				{
					// The proto items are converted into a new array of the same length, so an
					// empty reply gives an empty array.
					ChangedItemWithTypeServerProto[] ret2 = tagsServer.GetPropertiesFromTags(new GetPropertiesFromTagsRequest { TagNames = { tagNames } }, null, DateTime.UtcNow.AddMilliseconds(60000), CancellationToken.None).Items.ToArray();

					retValue = new ChangedItemWithTypeServer[ret2.Length];

					for (int i = 0; i < retValue.Length; i++)
					{
						retValue[i] = ret2[i].CovertToChangedItemWithTypeServer();
					}
				}
				else
					retValue = Differences;
			}
			catch (Exception e)
			{
				Logger.Log(Error, e, $"TagsClientEngine.GetPropertiesFromTag");

				retValue = Differences;
			}

			return retValue;
		}

		/// <summary>
		/// Fetches several properties of one tag, with the byte array copied into a ByteString;
		/// failures fall back to Differences.
		/// </summary>
		public ChangedItemWithTypeServer[] GetPropertiesFromTag(string tagName, byte[] properties)
		{
			ChangedItemWithTypeServer[] retValue = null;

			try
			{
				if (!IsTagsServerNull)
				{
					ChangedItemWithTypeServerProto[] ret2 = tagsServer.GetPropertiesFromTag(new GetPropertiesFromTagRequest { TagName = tagName, Properties = ByteString.CopyFrom(properties) }, null, DateTime.UtcNow.AddMilliseconds(60000), CancellationToken.None).Items.ToArray();

					retValue = new ChangedItemWithTypeServer[ret2.Length];

					for (int i = 0; i < retValue.Length; i++)
					{
						retValue[i] = ret2[i].CovertToChangedItemWithTypeServer();
					}
				}
				else
					retValue = Differences;
			}
			catch (Exception e)
			{
				Logger.Log(Error, e, $"TagsClientEngine.GetPropertiesFromTag");

				retValue = Differences;
			}

			return retValue;
		}

		/// <summary>
		/// Returns null when IsTagsServerNull is true. There is no outer try, so exceptions from
		/// InitializeGetPropertyFromTags reach the caller.
		/// </summary>
		public ChangedItemWithTypeServer[] GetPropertyFromTags(string[] tagNames, byte[] properties)
		{
			if (IsTagsServerNull) return null;

			ChangedItemWithTypeServer[] retValue = null;

			long id = -1;

			// The request carries both the tag names and the property bytes, but reading and
			// finalizing use the same calls as GetPropertiesFromTagsBuffer.
			id = tagsServer.InitializeGetPropertyFromTags(
				new InitializeGetPropertyFromTagsRequest { TagNames = { tagNames }, Properties = ByteString.CopyFrom(properties) },
				null, DateTime.UtcNow.AddMilliseconds(60000), CancellationToken.None).Id;

			// A read or deserialization error is only logged here, so the caller receives null
			// instead of an exception.
			while (id >= 0)
			{
				MemoryStream mStream = null;

				try
				{
					mStream = new MemoryStream();

					byte[] chunk = null;

					while (true)
					{
						ReadGetPropertiesFromTagsReply rStatus = tagsServer.ReadGetPropertiesFromTags(
								new ReadGetPropertiesFromTagsRequest { Id = id }, 
								null, DateTime.UtcNow.AddMilliseconds(60000), CancellationToken.None);

						if (rStatus.FileBytes != null)
						{
							if (rStatus.FileBytes.Length > 0)
							{
								chunk = rStatus.FileBytes.ToByteArray();
								int length = 0;

								if (chunk != null)
								{
									if (chunk.Length == 0)
										break;
									else
									{
										// The length prefix is decoded the same way as in
										// GetPropertiesFromTagsBuffer: big-endian, high byte
										// first.
										length = chunk[0] << 24;
										length = length | chunk[1] << 16;
										length = length | chunk[2] << 8;
										length = length | chunk[3];

										mStream.Write(chunk, 4, length);
									}
								}
								else
								{
									length = 0;
									break;
								}
							}
							else
								break;
						}
					}

					mStream.Seek(0, SeekOrigin.Begin);
					retValue = Serializer.Deserialize<ChangedItemWithTypeServer[]>(mStream);
				}
				catch (Exception e) { Logger.Log(Error, e, "TagsClientEngine.GetPropertiesFromTag - Internal"); }
				finally
				{
					// A Finalize failure is not caught here and propagates to the caller.
					tagsServer.FinalizeGetPropertiesFromTags(
						new FinalizeGetPropertiesFromTagsRequest { Id = id }, null,
						DateTime.UtcNow.AddMilliseconds(60000), CancellationToken.None);

					if (mStream != null)
					{
						mStream.Close();
						mStream.Dispose();
						mStream = null;
					}
				}
				// Leaves after the single session, whatever it returned.
				break;
			}

			return retValue;
		}
	}
}
