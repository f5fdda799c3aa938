/*
 * Writes driver item values to Allen Bradley PLC tags through libplctag and reacts to the
 * completion events of those tags. Write turns each item's values into its IEC type, places them
 * in the tag buffer and starts an asynchronous write. HandleTagEvent then marks every item bound
 * to that tag as Ok or failed. The two share AddressTimestamps: Write waits while an entry for the
 * item's address exists and then adds one, and the event handler removes the entry by tag name.
 * This holds back a second write to the same key until the first completes or a timeout runs out.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using libplctag;
using libplctag.NativeImport;
using SvCommon;
using SvCommunication;
using SvTypes;
using SvUtil;

namespace SvDrivers
{
    public partial class Runtime
	{
		/// <summary>
		/// Handles libplctag tag events: releases the tag's pending-write mark, then reports the
		/// event status to each item mapped to the tag's name.
		/// </summary>
		private void HandleTagEvent(object o, TagEventArgs args)
		{
			Tag tag = o as Tag;

			// Events raised by anything other than a Tag are ignored.
			if (tag == null)
			{
				return;
			}

			try
			{
				// Write holds this lock only outside Monitor.Wait, which releases it, so the
				// handler can enter while a writer is waiting and remove the key that writer polls
				// for.
				lock (AddressTimestamps)
				{
					AddressTimestamps.Remove(tag.Name);
				}

				if (itemsByTagName != null)
				{
					// One tag name can map to several items; each of them gets the same outcome.
					if (itemsByTagName.TryGetValue(tag.Name, out List<DriverItem> diList))
					{
						foreach (DriverItem di in diList)
						{
							switch (args.Status)
							{
								case Status.Ok:
									// On success the finish callback, if set, receives each item
									// after its status is set to Ok.
									di.Status = DriverStatus.Ok;

									if (writeFinishCallback != null)
									{
										writeFinishCallback.Invoke(di);
									}
									break;
								default:
									// Every status other than Ok fails the item, and the native
									// error text decoded from the status code is logged.
									CompleteItem(di, (int)DriverStatus.Fail, false);
									LogError("ValueChanged", "ItemFailed - Tag: " + di.Address + " - Error: " + plctag.plc_tag_decode_error((int)args.Status));
									break;
							}
						}
					}
				}
			}
			catch
            {

            }
		}

		/// <summary>
		/// Returns 0 unless an item has no usable value or throws, in which case it returns 5.
		/// Parse failures of single elements only log or mark the item Invalid and leave the return
		/// value unchanged. Nothing is written when the runtime is unconfigured, has no write tags,
		/// or RetryOnFailure is set.
		/// </summary>
		public int Write(Configuration config, List<DriverItem> items)
		{
			if (configuration == null || writeTags == null || RetryOnFailure) return 0;

			SendLog("Write", $"init - Tags: {items.Count} - ConnNr: {ConnectionNumber}");

			Stopwatch sw = new Stopwatch();
			sw.Start();

			int ret = 0;

			foreach (DriverItem driverItem in items)
			{
				try
				{
					driverItem.TagType = GetIecTypeName(driverItem.TagType);

					if (driverItem.ValuesWrited == null)
						driverItem.ValuesWrited = new Queue<object>();

					// A missing or non-numeric Quantity means one element; for example, "3" writes
					// elements 0 to 2.
					if (!Int32.TryParse(driverItem.Quantity, out int quantity))
						quantity = 1;

					List<string> values = new List<string>();
					// Null entries are skipped, so values can hold fewer entries than quantity.
					for (int i = 0; i < quantity; i++)
					{
						if (driverItem.Values != null && driverItem.Values.Count > i && driverItem.Values[i] != null)
							values.Add(driverItem.Values[i].ToString());
					}

					if (values.Count == 0)
					{
						CompleteItem(driverItem, (int)DriverStatus.Fail, false);
						LogError("Write", "ItemFailed - Tag: " + driverItem.Address + " - Error: Value cannot be null");
						ret = 5;
						continue;
					}

					// The tag is created on demand; if it still is not registered afterwards, the
					// item fails without a write.
					if (!writeTags.ContainsKey(driverItem))
						InitializeItem(driverItem, false);

					if (!writeTags.ContainsKey(driverItem))
					{
						CompleteItem(driverItem, (int)DriverStatus.Fail, false);
						continue;
					}

					lock (AddressTimestamps)
					{
						// The budget is Timeout plus 10, reduced by 10 per loop, while each loop
						// waits up to two 10 ms slices. With Timeout 1000 that is 101 loops, or
						// about 2 s if the loop is never woken early. When the budget runs out,
						// the stale mark is dropped and the write goes ahead anyway.
						int cycletime = 10;
						int timeout = configuration.Timeout + cycletime;
						while (AddressTimestamps.ContainsKey(driverItem.Address))
						{
							Monitor.Wait(AddressTimestamps, cycletime * 1);
							Monitor.Wait(AddressTimestamps, cycletime);
							timeout -= cycletime;

							if (timeout <= 0)
							{
								AddressTimestamps.Remove(driverItem.Address);
								break;
							}
						}

						// Marks the address as busy until HandleTagEvent removes the key matching
						// the tag's name.
						AddressTimestamps.Add(driverItem.Address, DateTime.Now);
					}

					// Numeric types write element i at byte offset i * ElementSize; for DINT with
					// ElementSize 4 and quantity 3, the offsets are 0, 4 and 8.
					if (driverItem.TagType != "BOOL")
					{
						// Set if any one element parses, so a partly valid list is still written
						// with the bad elements left unchanged.
						bool isWriteSuccess = false;

						int bufferIndex = 0;
						for (int i = 0; i < quantity; i++)
						{
							int sequence = i;

							string valueStr = values[i].ToString();

							switch (driverItem.TagType)
							{
								case "SINT":
									if (SByte.TryParse(valueStr, out sbyte resultSINT))
									{
										writeTags[driverItem].SetInt8(sequence * writeTags[driverItem].ElementSize!.Value, resultSINT);
										isWriteSuccess = true;
									}
									else
									{
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Error on write Allen Bradley: The value '{valueStr}' is invalid for type 'SINT'");
									}
									break;
								case "INT":
									if (Int16.TryParse(valueStr, out Int16 resultINT))
									{
										writeTags[driverItem].SetInt16(sequence * writeTags[driverItem].ElementSize!.Value, resultINT);
										isWriteSuccess = true;
									}
									else
									{
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Error on write Allen Bradley: The value '{valueStr}' is invalid for type 'INT'");
									}
									break;
								case "DINT":
									if (Int32.TryParse(valueStr, out Int32 resultDINT))
									{
										writeTags[driverItem].SetInt32(sequence * writeTags[driverItem].ElementSize!.Value, resultDINT);
										isWriteSuccess = true;
									}
									else
									{
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Error on write Allen Bradley: The value '{valueStr}' is invalid for type 'DINT'");
									}
									break;
								case "REAL":
									if (Single.TryParse(valueStr, out Single resultREAL))
									{
										writeTags[driverItem].SetFloat32(sequence * writeTags[driverItem].ElementSize!.Value, resultREAL);
										isWriteSuccess = true;
									}
									else
									{
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Error on write Allen Bradley: The value '{valueStr}' is invalid for type 'REAL'");
									}
									break;
								case "STRING":
									// On Micro800, strings are packed back to back as a length
									// byte followed by ASCII bytes, and bufferIndex advances by
									// length + 1 instead of using ElementSize offsets.
									if (ParseControllerType(configuration.Model) == AllenBradleyPLCModel.Micro800)
									{
										int length;
										// Truncates to fit the tag: with a tag size of 10 and
										// "HELLO WORLD" (11 chars), 9 bytes are written after the
										// length byte. A length above 255 makes Convert.ToByte
										// throw, which fails the item.
										if (writeTags[driverItem].GetSize() < valueStr.Length + 1)
											length = (writeTags[driverItem].GetSize() - 1);
										else
											length = valueStr.Length;

										byte[] stringBytes = Encoding.ASCII.GetBytes(valueStr);
										writeTags[driverItem].SetUInt8(bufferIndex, Convert.ToByte(length));
										for (int j = 0; j < length; j++)
										{
											writeTags[driverItem].SetUInt8(bufferIndex + j + 1, stringBytes[j]);
										}

										if (valueStr != null)
											bufferIndex += (length + 1);

										isWriteSuccess = true;
									}
									else
									{
										// Other models let libplctag encode the string at the
										// element offset.
										writeTags[driverItem].SetString(sequence * writeTags[driverItem].ElementSize!.Value, valueStr);
										isWriteSuccess = true;
									}
									break;
								case "LINT":
									if (Int64.TryParse(valueStr, out Int64 resultLINT))
									{
										writeTags[driverItem].SetInt64(sequence * writeTags[driverItem].ElementSize!.Value, resultLINT);
										isWriteSuccess = true;
									}
									else
									{
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Error on write Allen Bradley: The value '{valueStr}' is invalid for type 'LINT'");
									}
									break;
								case "USINT":
									if (Byte.TryParse(valueStr, out Byte resultUSINT))
									{
										writeTags[driverItem].SetUInt8(sequence * writeTags[driverItem].ElementSize!.Value, resultUSINT);
										isWriteSuccess = true;
									}
									else
									{
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Error on write Allen Bradley: The value '{valueStr}' is invalid for type 'USINT'");
									}
									break;
								case "UINT":
									if (UInt16.TryParse(valueStr, out UInt16 resultUINT))
									{
										writeTags[driverItem].SetUInt16(sequence * writeTags[driverItem].ElementSize!.Value, resultUINT);
										isWriteSuccess = true;
									}
									else
									{
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Error on write Allen Bradley: The value '{valueStr}' is invalid for type 'UINT'");
									}
									break;
								case "UDINT":
									if (UInt32.TryParse(valueStr, out UInt32 resultUDINT))
									{
										writeTags[driverItem].SetUInt32(sequence * writeTags[driverItem].ElementSize!.Value, resultUDINT);
										isWriteSuccess = true;
									}
									else
									{
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Error on write Allen Bradley: The value '{valueStr}' is invalid for type 'UDINT'");
									}
									break;
								case "ULINT":
									if (UInt64.TryParse(valueStr, out UInt64 resultULINT))
									{
										writeTags[driverItem].SetUInt64(sequence * writeTags[driverItem].ElementSize!.Value, resultULINT);
										isWriteSuccess = true;
									}
									else
									{
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Error on write Allen Bradley: The value '{valueStr}' is invalid for type 'ULINT'");
									}
									break;
								case "LREAL":
									if (Double.TryParse(valueStr, out Double resultLREAL))
									{
										writeTags[driverItem].SetFloat64(sequence * writeTags[driverItem].ElementSize!.Value, resultLREAL);
										isWriteSuccess = true;
									}
									else
									{
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Error on write Allen Bradley: The value '{valueStr}' is invalid for type 'LREAL'");
									}
									break;
								case "DWORD":
									// DWORD is parsed as a signed Int32, so text above
									// Int32.MaxValue is rejected as invalid.
									if (Int32.TryParse(valueStr, out Int32 resultWORD))
									{
										writeTags[driverItem].SetInt32(sequence * writeTags[driverItem].ElementSize!.Value, resultWORD);
										isWriteSuccess = true;
									}
									else
									{
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Error on write Allen Bradley: The value '{valueStr}' is invalid for type 'DWORD'");
									}
									break;
							}
						}

						if (isWriteSuccess)
						{
							// The write is started only when the tag has no automatic write
							// interval. Only the first value is queued in ValuesWrited, under the
							// item's lock, together with starting the write.
							if (writeTags[driverItem].AutoSyncWriteInterval == null)
							{
								lock (driverItem)
								{
									driverItem.ValuesWrited.Enqueue(values[0]);

									if (!RetryOnFailure && writeTags[driverItem] != null)
										writeTags[driverItem].WriteAsync();
								}
							}
						}
						else
						{
							// Invalid means no element parsed at all.
							CompleteItem(driverItem, (int)DriverStatus.Invalid, false);
						}
					}
					else
					{
						// A ControlLogix BOOL without an index is written as a whole SINT of 0 or
						// 1 at offset 0. bool.TryParse accepts only "true" or "false" in any case,
						// so "1" is written as 0.
						if (ParseControllerType(configuration.Model) == AllenBradleyPLCModel.ControlLogix && !driverItem.Address.TrimEnd().EndsWith("]"))
						{
							bool.TryParse(values[0].ToString(), out bool resultBOOL);
							sbyte writeValue = (sbyte)((resultBOOL == true) ? 1 : 0);
							writeTags[driverItem].SetInt8(0, writeValue);

							if (writeTags[driverItem].AutoSyncWriteInterval == null)
							{
								lock (driverItem)
								{
									driverItem.ValuesWrited.Enqueue(values[0]);

									if (!RetryOnFailure && writeTags[driverItem] != null)
										writeTags[driverItem].WriteAsync();
								}
							}
						}
						else
						{
							// Indexed or non-ControlLogix BOOLs are written bit by bit, or as one
							// SINT per element on Micro800.
							int i = 0;
							bool isBitSet = false;
							for (int j = 0; j < quantity; j++)
							{
								if (ParseControllerType(configuration.Model) != AllenBradleyPLCModel.Micro800)
								{
									// The start bit comes from ParseTimerMember and each element
									// moves it by one. Every bit gets values[0], not its own
									// value.
									int bitPosition = ParseTimerMember(driverItem.Address) + i;

									// A negative position means the address cannot be written. The
									// log names Timer for a leading T, Counter for C, and Control
									// for anything else.
									if (bitPosition >= 0)
									{
										bool.TryParse(values[0].ToString(), out bool resultBit);

										writeTags[driverItem].SetBit(bitPosition, resultBit);
										isBitSet = true;
									}
									else if (driverItem.Address != null)
									{
										string type = driverItem.Address.Trim().ToUpper().Substring(0, 1);
										type = type == "T" ? "Timer" : (type == "C" ? "Counter" : "Control");
										sendLogHandler?.Invoke((int)LogLevel.Fail, $"Driver Allen Bradley - Invalid address to write a {type}: '{driverItem.Address}'");
									}
								}
								else
								{
									// Micro800 stops at the last supplied value; an unparsable
									// value is written as 0.
									if (values.Count <= i)
										break;

									sbyte valueSByte;
									if (Boolean.TryParse(values[i].ToString(), out bool resultBool))
									{
										valueSByte = (sbyte)((resultBool == true) ? 1 : 0);
									}
									else
									{
										valueSByte = 0;
									}

									writeTags[driverItem].SetInt8(i * writeTags[driverItem].ElementSize!.Value, valueSByte);
									isBitSet = true;
								}

								i++;
							}

							// The write starts whenever any bit or element was set, and unlike the
							// numeric path it ignores AutoSyncWriteInterval.
							if (isBitSet)
							{
								lock (driverItem)
								{
									driverItem.ValuesWrited.Enqueue(values[0]);

									if (!RetryOnFailure && writeTags[driverItem] != null)
										writeTags[driverItem].WriteAsync();
								}
							}
							else
							{
								CompleteItem(driverItem, (int)DriverStatus.Fail, false);
							}
						}
					}
				}
				catch (Exception e)
				{
                    // Any exception, such as an index past the end of values or a failed tag call,
                    // fails only this item; the loop then goes on to the next item.
                    CompleteItem(driverItem, (int)DriverStatus.Fail, false);
                    LogError("Write", "ItemFailed - Tag: " + driverItem.Address + " - Error: " + e.Message);
                    ret = 5;
				}
			}

			sw.Stop();
			// Logs the item count and the elapsed time of the whole batch.
			SendLog("Write", $"finish - Tags: {items.Count} - Time(ms): {sw.ElapsedMilliseconds} - ConnNr: {ConnectionNumber}");
			sw = null;

			return ret;
		}
	}
}
