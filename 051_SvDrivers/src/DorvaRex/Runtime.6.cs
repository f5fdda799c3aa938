/*
 * Manages the libplctag Tag objects behind driver items: reads are started asynchronously, and
 * their results arrive through completion events that map a tag name back to every item sharing
 * it. A read is skipped for an address whose last-read time is still within the configured
 * timeout. A completed write removes the entry under the tag's name from those read times.
 * CloseTags raises the disabled flag, unsubscribes and disposes each tag, then drops the lookup
 * tables; the event handlers swallow exceptions, so failures show up only as item statuses and log
 * messages.
 */
using libplctag;
using libplctag.NativeImport;
using System;
using System.Collections.Generic;

namespace DorvaRex
{
	public partial class Runtime
	{
		private void CloseTags()
		{
			// Set before teardown so RequestTagReads, which rechecks the flag per item, stops
			// before the collections below are cleared and nulled.
			isDisabled = true;
			try
			{
				if (itemTags != null)
				{
					lock (itemTags)
					{
						foreach (KeyValuePair<DriverItem, Tag> v in itemTags)
						{
							// Unsubscribe before Dispose so this runtime receives no further read
							// completions from the tag.
							v.Value.ReadCompleted -= OnReadCompleted;
							v.Value.Dispose();
						}

						itemTags.Clear();
					}

					itemTags = null;
				}

				if (defaultTags != null)
				{
					lock (defaultTags)
					{
						foreach (KeyValuePair<DriverItem, Tag> writeTag in defaultTags)
						{
							writeTag.Value.WriteCompleted -= OnWriteCompleted;
							writeTag.Value.Dispose();
						}

						defaultTags.Clear();
					}

					defaultTags = null;
				}

				if (itemsByTagName != null)
				{
					itemsByTagName.Clear();
					itemsByTagName = null;
				}

				if (lastReadTimes != null)
				{
					lastReadTimes.Clear();
					lastReadTimes = null;
				}
			}
			catch
			{
			}
		}

		public string GetErrorInfo(int error)
		{
			// Any code not in the table yields null.
			if (Errors.TableOfErrors.ContainsKey(error))
			{
				return Errors.TableOfErrors[error];
			}

			return null;
		}

		public int Read(Configuration config, List<DriverItem> items)
		{
			// Returns 0, the same as success, when unconfigured, closed or given no items; only an
			// exception from RequestTagReads returns 10.
			if (this.config == null || itemTags == null || items == null || isDisabled)
			{
				return 0;
			}

			logHandler?.Invoke(4, $"Start reading Allen Bradley items from document '{this.config.Ip}'");
			logHandler?.Invoke(4, "Start reading Allen Bradley connNr: " + connectJitter);
			logHandler?.Invoke(4, "Start reading Allen Bradley tagCount: " + itemTags.Count);
			try
			{
				RequestTagReads(items);
			}
			catch (Exception ex)
			{
				logHandler?.Invoke(4, $"Exception ReadStart ex: {ex.Message}");
				return 10;
			}

			logHandler?.Invoke(4, "Finish reading Allen Bradley connNr: " + connectJitter);
			return 0;
		}

		private void RequestTagReads(List<DriverItem> o)
		{
			if (isDisabled)
			{
				return;
			}

			foreach (DriverItem item in o)
			{
				if (isDisabled)
				{
					return;
				}

				// Throttle example: with Timeout 1000 and a last read at 12:00:00.000, a request
				// at 12:00:00.600 is skipped; at 12:00:01.200 the entry is removed and the read
				// goes ahead.
				lock (lastReadTimes)
				{
					if (lastReadTimes.TryGetValue(item.Address, out var value))
					{
						if (value.AddMilliseconds(config.Timeout) > DateTime.Now)
						{
							continue;
						}

						lastReadTimes.Remove(item.Address);
					}
				}

				try
				{
					item.TagType = GetPlcTypeName(item.TagType);
					if (!int.TryParse(item.Quantity, out var result))
					{
						result = 1;
					}

					if (itemTags != null && !itemTags.ContainsKey(item))
					{
						// Creates the tag on demand; if it is still not registered afterwards, the
						// item gets status 3 and is skipped.
						EnsureTagInitialized(item, true);
						if (!itemTags.ContainsKey(item))
						{
							UpdateItemStatus(item, 3, true);
							continue;
						}
					}

					lock (item)
					{
						// ReadAsync only starts the read; values are delivered later through
						// OnReadCompleted.
						itemTags[item].ReadAsync();
					}
				}
				catch (Exception ex)
				{
					UpdateItemStatus(item, 3, true);
					logHandler?.Invoke(1, $"Requesting tags - Exception on: {item.Address} Ex:{ex.Message}");
				}
			}
		}

		private void OnReadCompleted(object o, TagEventArgs t)
		{
			if (!(o is Tag tag))
			{
				return;
			}

			try
			{
				if (itemsByTagName == null)
				{
					return;
				}

				// Several items can share one tag name, so each one is updated from the same tag.
				if (!itemsByTagName.TryGetValue(tag.Name, out var value))
				{
					return;
				}

				foreach (DriverItem item in value)
				{
					if (t.Status == Status.Ok)
					{
						ReadItemValues(tag, item);
					}
					else
					{
						UpdateItemStatus(item, 3, true);
					}
				}
			}
			catch
			{
			}
		}

		private void OnWriteCompleted(object o, TagEventArgs t)
		{
			if (!(o is Tag tag))
			{
				return;
			}

			try
			{
				lock (lastReadTimes)
				{
					// Removed before any other check, so the next read of this name is not
					// throttled.
					lastReadTimes.Remove(tag.Name);
				}

				if (itemsByTagName == null)
				{
					return;
				}

				if (!itemsByTagName.TryGetValue(tag.Name, out var value))
				{
					return;
				}

				foreach (DriverItem item in value)
				{
					if (t.Status == Status.Ok)
					{
						// Success clears the status and notifies writeFinishHandler per item;
						// failure sets status 4 and logs the decoded libplctag error.
						item.Status = 0;
						writeFinishHandler?.Invoke(item);
					}
					else
					{
						UpdateItemStatus(item, 4, false);
						logHandler?.Invoke(1, $"Error: '{plctag.plc_tag_decode_error((int)t.Status)}'. It wasn't possible to write item {"'" + item.Address + "'"} from document '{config.Ip}'");
					}
				}
			}
			catch
			{
			}
		}
	}
}
