/*
 * Reads and writes batches of PLC variables over TwinCAT ADS with one sum-read (0xF080) or
 * sum-write (0xF081) call per batch. Each item is first resolved through GerVarInfo or
 * GerVarInfoStructure into a RouteEntry in pendingRequests. That entry's Address, Mask and Metric
 * become the item's 12-byte request header. Replies begin with one 4-byte error code per variable,
 * and for reads the values follow in request order and are decoded with ReadIecValue or
 * ReadStructure. Outcomes reach callers through item Status, SetItemStatus, logHandler and the
 * onReadFinish or onWriteFinish callbacks.
 */
using SvDriverStructuresHelper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TwinCAT.Ads;
using System.IO.Ports;

namespace SvDrivers
{
	public partial class Runtime
	{
		/// <summary>
		/// Serialises one value with BinaryWriter, choosing the width from the IEC type name; a
		/// type name not listed writes nothing.
		/// </summary>
		private void ConvertValueToByte(string Type, int size, object arg, ref BinaryWriter buff)
		{
			switch (Type)
			{
				case "SINT":
					buff.Write(System.Convert.ToSByte(arg));
					break;

				case "INT":
					buff.Write(System.Convert.ToInt16(arg));
					break;

				case "DINT":
					buff.Write(System.Convert.ToInt32(arg));
					break;

				case "USINT":
				case "BYTE":
					buff.Write(System.Convert.ToByte(arg));
					break;

				case "UINT":
				case "WORD":
					buff.Write(System.Convert.ToUInt16(arg));
					break;

				case "UDINT":
				case "DWORD":
					buff.Write(System.Convert.ToUInt32(arg));
					break;

				case "LINT":
					buff.Write(System.Convert.ToInt64(arg));
					break;

				case "ULINT":
				case "LWORD":
					buff.Write(System.Convert.ToUInt64(arg));
					break;

				case "REAL":
					buff.Write(System.Convert.ToSingle(arg));
					break;

				case "LREAL":
					buff.Write(System.Convert.ToDouble(arg));
					break;

				// BOOL takes one byte, so true becomes 1 and false 0.
				case "BOOL":
					buff.Write(System.Convert.ToByte(arg));
					break;

				case "TIME":
					WriteTime(buff, TimeSpan.Parse(arg.ToString()));
					break;

				case "STRING":
					// STRING is fixed width: the text is padded with NULs to size characters, then
					// its last character is forced to NUL; with size 5, "ab" becomes "ab\0\0\0"
					// and "abcdefg" becomes "abcd\0".
					string aux = arg.ToString();
					while (aux.Length <= size - 1)
						aux = aux + "\0";

					if (aux.Length >= size)
						aux = aux.Substring(0, size - 1) + "\0";

					buff.Write(Encoding.UTF8.GetBytes(aux));
					break;

				case "DATE":
					WriteDate(buff, DateTime.Parse(arg.ToString()));
					break;

				case "TIME_OF_DAY":
					// Only the text after the last space is parsed as a time, so a full date-time
					// string keeps just its time of day; an empty tail writes no bytes.
					string auxTime = arg.ToString().Split(" ").LastOrDefault();
					if (!string.IsNullOrEmpty(auxTime))
						WriteTime(buff, TimeSpan.Parse(auxTime));
					break;


				case "DATE_TIME":
					WriteDate(buff, DateTime.Parse(arg.ToString()));
					break;
			}
		}

		/// <summary>
		/// Returns 0 once the batch has been sent, even if some items failed on their own, and 2
		/// when every item failed lookup or an unexpected exception occurred.
		/// </summary>
		public int Read(Configuration config, List<DriverItem> items)
		{
			int count = items.Count;

			if (count == 0)
				return 0;

			int i;

			try
			{
				//Array of objects to store the variable data
				RouteEntry[] handlesIn = new RouteEntry[count];
				//set the size of the returned data and of the request buffer
				int size = (count * 4);
				int BufferSize = count * 12;//3 UINT values per variable
				logHandler?.Invoke(MessagesTypes.Debug, "Driver TwinCAT-ADS - Read Init - Number = of tags: " + items.Count.ToString() + " - ConnNr: " + connectionToken.GetHashCode());

				//gets the handle by variable
				for (i = 0; i < count; i++)
				{
					DriverItem item = items[i];

					string type = item.Type;
					try
					{
						DriverStructure Structure = _structuresHelper.GetStructure(type);

						if (Structure != null)
						{
							// The returned number is a position in pendingRequests, where the
							// resolved route entry is kept.
							int index = GerVarInfoStructure(item.Address, item.Length, Structure);
							handlesIn[i] = pendingRequests[index];
							size += handlesIn[i].Metric;
						}
						else
						{
							int index = GerVarInfo(item.Address, item.Length, type);
							handlesIn[i] = pendingRequests[index];
							size += handlesIn[i].Metric;
						}
					}
					catch (Exception ex)
					{
						logHandler?.Invoke(MessagesTypes.Error, "Driver TwinCAT-ADS - Unexpected exception on read: " + item.Address + " - Error: " + ex.Message);
						SetItemStatus(item, 31, true);

						// A failed lookup drops the item: it is removed, i steps back so the item
						// sliding into this slot is resolved next, and both sizes lose that item's
						// header and error-code share.
						count = count - 1;
						if (count == 0)
							return 2;

						items.Remove(item);
						i--;
						size -= 4;
						BufferSize -= 12;
					}
				}

				//fill the handles required to read the variables
				MemoryStream ms2 = new MemoryStream(BufferSize);
				using (ms2)
				{
					BinaryWriter bw = new BinaryWriter(ms2);
					for (i = 0; i < count; i++)
					{
						// Each 12-byte header holds index group, index offset and length, taken
						// from the entry's Address, Mask and Metric.
						bw.Write(handlesIn[i].Address);
						bw.Write(handlesIn[i].Mask);
						bw.Write(handlesIn[i].Metric);
					}

					byte[] handlesInBytes = ms2.ToArray();

					//Sum read command using the variable handles
					byte[] Ret = new byte[size];
					// The count goes in the index offset of the sum command, telling the device
					// how many sub-requests the header buffer holds.
					adsClient.ReadWrite(0xF080, (uint)count, Ret.AsMemory(), handlesInBytes);

					//Iterate the data and fill the receipt with the values
					BinaryReader br = new BinaryReader(new MemoryStream(Ret));
					for (i = 0; i < count; i++)
					{
						DriverItem item = items[i];

						// All error codes come first in request order, so they are consumed before
						// any value is read.
						int ret = br.ReadInt32();
						if (ret != 0)
						{
							logHandler?.Invoke(MessagesTypes.Error, $"Driver TwinCAT-ADS - Variable: {item.Address} - Error: {ret}");
							SetItemStatus(item, 32, true);
							items.Remove(item);

							// Error code 1809 also closes the connection.
							if (ret == 1809){
								Disconnect();
							}
						}
					}

					// Values follow the error codes in request order, and each item consumes
					// Length values of its type, so one item's wrong length shifts every later
					// item's data.
					foreach (DriverItem item in items)
					{
						try
						{
							List<object> Values = new List<object>();
							for (i = 0; i < item.Length; i++)
							{
								string type = item.Type;
								DriverStructure Structure = _structuresHelper.GetStructure(type);
								if (Structure != null)
								{
									ReadStructure(type, item, Values, ref br);
								}
								else
								{
									Values.Add(ReadIecValue(ref br, type));
								}
							}

							// Status 0 marks a good read before onReadFinish hands the item on.
							item.Status = 0;
							item.Values = Values;

							onReadFinish?.Invoke(item);
						}
						catch
						{
							// A decoding failure marks only this item with status 32; the other
							// items are still reported.
							SetItemStatus(item, 32, true);
						}
					}


					logHandler?.Invoke(MessagesTypes.Debug, "Driver TwinCAT-ADS - Read Finish - Number = of tags: " + items.Count.ToString() + " - ConnNr: " + connectionToken.GetHashCode());
					return 0;
				}
			}
			catch (Exception ex)
			{
				logHandler?.Invoke(MessagesTypes.Error, "Driver TwinCAT-ADS - Unexpected exception on read - Error: " + ex.Message);
				// An unexpected failure marks every remaining item with status 2 and discards all
				// cached route entries.
				SetItemsStatus(items, 2, true);
				pendingRequests.Clear();

				return 2;
			}
		}

		/// <summary>
		/// Returns 0 after a batch write, including when every item failed lookup, and 3 on an
		/// unexpected exception; calls sharing connectionToken are serialised by the lock.
		/// </summary>
		public int Write(Configuration config, List<DriverItem> items)
		{
			int count = items.Count;

			if (count == 0)
				return 0;

			int i;

			try
			{
				lock (connectionToken)
				{
					//Array of objects to store the variable data
					RouteEntry[] handlesIn = new RouteEntry[count];

					//set the size of MemoryStream and BinaryWriter for returning
					int size = (count * 4);
					int BufferSize = count * 12;//3 UINT values per variable
					logHandler?.Invoke(MessagesTypes.Debug, "Driver TwinCAT-ADS - Write Init: " + connectionToken.GetHashCode());

					//gets the handle by variable
					for (i = 0; i < count; i++)
					{
						DriverItem item = items[i];

						string Type = item.Type;
						try
						{
							DriverStructure Structure = _structuresHelper.GetStructure(Type);

							if (Structure != null)
							{
								int index = GerVarInfoStructure(item.Address, item.Length, Structure);
								handlesIn[i] = pendingRequests[index];
								BufferSize += handlesIn[i].Metric;
							}
							else
							{
								int index = GerVarInfo(item.Address, item.Length, Type);
								handlesIn[i] = pendingRequests[index];

								// A STRING sends only its text plus one terminating byte instead
								// of the declared width; "abc" adds 4 bytes.
								if (Type == "STRING")
								{
									string tempData = item.Values[0].ToString();
									BufferSize += tempData.Length + 1;
								}
								else
									BufferSize += handlesIn[i].Metric;
							}
						}
						catch (Exception ex)
						{
							logHandler?.Invoke(MessagesTypes.Error, "Driver TwinCAT-ADS - Unexpected exception on write: " + item.Address + " - Error: " + ex.Message);
							// A lookup failure marks the whole batch with status 31, then drops
							// only this item, as in Read.
							SetItemsStatus(items, 31, true);

							count = count - 1;
							if (count == 0)
								return 0;

							items.Remove(item);
							i--;
							size -= 4;
							BufferSize -= 12;
						}
					}

					MemoryStream ms2 = new MemoryStream(BufferSize);
					using (ms2)
					{
						BinaryWriter bw = new BinaryWriter(ms2);
						//fill the handles required to write the variables
						for (i = 0; i < count; i++)
						{
							bw.Write(handlesIn[i].Address);
							bw.Write(handlesIn[i].Mask);

							// The length in the header has to match the bytes WriteValue later
							// emits for this item.
							if (items[i].Type == "STRING")
							{
								string tempData = items[i].Values[0].ToString();
								bw.Write(tempData.Length + 1);
							}
							else
								bw.Write(handlesIn[i].Metric);
						}

						//fill the values to write into variables
						foreach (DriverItem item in items)
						{
							for (i = 0; i < item.Length; i++)
							{
								string type = item.Type;
								DriverStructure Structure = _structuresHelper.GetStructure(type);
								if (Structure != null)
								{
									if (item.Values.Count > 0)
									{
										// Each structure element is expected as a List<object> of
										// member values; anything else, or an empty Values list,
										// writes nothing for that element.
										List<object> values = item.Values[i] as List<object>;
										if (values != null)
										{
											ProcessStructuteWrite(type, values, ref bw);
										}
									}
								}
								else
									WriteValue(ref bw, type, item.Values[i], item);
							}
						}

						//buffer for the returned error codes
						byte[] ret = new byte[size];
						byte[] handlesInBytes = ms2.ToArray();

						//Sum write command using the variable handles
						adsClient.ReadWrite(0xF081, (uint)count, ret.AsMemory(), handlesInBytes);

						//Iterate the returned error codes
						BinaryReader br = new BinaryReader(new MemoryStream(ret));
						for (i = 0; i < count; i++)
						{
							DriverItem item = items[i];

							int error = br.ReadInt32();
							if (error != 0)
							{
								logHandler?.Invoke(MessagesTypes.Error, $"Driver TwinCAT-ADS - Variable: {item.Address} - Error: {error}");
								// A rejected write gets status 42, while accepted ones get status
								// 0 and onWriteFinish.
								SetItemStatus(item, 42, false);
							}
							else
							{
								item.Status = 0;
								onWriteFinish?.Invoke(item);
							}
						}

						logHandler?.Invoke(MessagesTypes.Debug, "Driver TwinCAT-ADS - Write Finish: " + connectionToken.GetHashCode());

						return 0;
					}
				}
			}
			catch (Exception ex)
			{
				logHandler?.Invoke(MessagesTypes.Error, "Driver TwinCAT-ADS - Unexpected exception on write - Error: " + ex.Message);
				SetItemsStatus(items, 3, false);
				return 3;
			}
		}
	}
}
