/*
 * Writes driver item values into Allen Bradley PLC tags through libplctag and starts the writes
 * without waiting for them to finish. Each item is matched to a tag in writeTags, and ProcessItem
 * is called first if no tag exists yet. Writes to the same address are then serialized through the
 * lastErrorTimes map, which is guarded by Monitor. The item's values are parsed by TagType and
 * encoded into the tag buffer, and WriteAsync is started after the first value is queued on
 * ValuesWrited. Items that cannot be written are reported through NotifyItemFinished with a status
 * code, and the method returns 0, or 5 if any item threw.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using libplctag;

namespace SvDrivers
{
    /// <summary>
    /// Driver Runtime
    /// </summary>
    public partial class Runtime
    {
        /// <summary>
        /// Reads the connection settings from the configuration field, not from the config
        /// argument. A failure on one item does not stop the loop over the remaining items.
        /// </summary>
        public int Write(Configuration config, List<DriverItem> items)
        {
            // Nothing is written while there is no configuration, the tag map has not been built,
            // or useLock is set, and the result is then reported as 0.
            if (configuration == null || writeTags == null || useLock)
            {
                return 0;
            }

            sendLog?.Invoke(4, $"Start writing Allen Bradley items from document '{configuration.Ip}'");
            Stopwatch sw = new Stopwatch();
            sw.Start();

            int result = 0;
            foreach (var item in items)
            {
                try
                {
                    // The type is normalized in place on the item, so the switch below and any
                    // later caller see the same spelling.
                    item.TagType = NormalizeDataType(item.TagType);

                    // The queue is created on first use so that every write below can enqueue
                    // without a null check.
                    if (item.ValuesWrited == null)
                    {
                        item.ValuesWrited = new Queue<object>();
                    }

                    int qtd;
                    // A missing or non-numeric Quantity is treated as a single element.
                    if (!int.TryParse(item.Quantity, out qtd))
                    {
                        qtd = 1;
                    }

                    // Copies the first qtd values as strings, and both the type switch and the
                    // queued value read from this list. If an exception is thrown here, it is
                    // handled by the catch below and sets the result to 5.
                    List<string> values = new List<string>();
                    for (int i = 0; i < qtd; i++)
                    {
                        values.Add(item.Values[i].ToString());
                    }

                    // Gives the item one chance to get a tag created before the write is
                    // abandoned.
                    if (!writeTags.ContainsKey(item))
                    {
                        ProcessItem(item, false);
                    }

                    // If the tag still does not exist, the item finishes with status 4 and nothing
                    // is sent.
                    if (!writeTags.ContainsKey(item))
                    {
                        NotifyItemFinished(item, 4, false);
                        continue;
                    }
                    // The wait releases the lock, so the write-completed handler can clear the entry.
                    // Each pass waits twice but takes only timeWait off the budget:
                    // with Timeout 1000 the budget is 1010, allowing up to 101 passes.
                    lock (lastErrorTimes)
                    {
                        int timeWait = 10;
                        int timeoutInternal = configuration.Timeout + timeWait;
                        while (lastErrorTimes.ContainsKey(item.Address))
                        {
                            Monitor.Wait(lastErrorTimes, 10);
                            Monitor.Wait(lastErrorTimes, timeWait);
                            timeoutInternal = timeoutInternal - timeWait;
                            if (timeoutInternal <= 0)
                            {
                                lastErrorTimes.Remove(item.Address);
                                break;
                            }
                        }
                        // Marks the address as having a write in flight, so the next write to the
                        // same address waits in the loop above until the entry is cleared or the
                        // budget runs out.
                        lastErrorTimes.Add(item.Address, DateTime.Now);
                    }

                    bool changed;
                    // Non-BOOL types are written element by element. BOOL types are handled in the
                    // else branch, either as a single byte or as individual bits.
                    if (item.TagType != "BOOL")
                    {
                        changed = false;
                        int pos = 0;

                        // Each element goes to byte offset idx × ElementSize. For example, a DINT
                        // array with ElementSize 4 puts element 2 at byte 8.
                        for (int i = 0; i < qtd; i++)
                        {
                            int idx = i;
                            var val = values[i].ToString();
                            switch (item.TagType)
                            {
                                case "SINT":
                                    if (sbyte.TryParse(val, out sbyte bDataSINT))
                                    {
                                        writeTags[item].SetInt8(idx * (int)writeTags[item].ElementSize, bDataSINT);
                                        changed = true;
                                    }
                                    else
                                    {
                                        sendLog?.Invoke(MessageType.ERROR, $"Error on write Allen Bradley: The value '{val}' is invalid for type 'SINT'");
                                    }
                                    continue;
                                // Because default shares the INT branch, any type that matches no
                                // other case is written as a 16-bit integer.
                                case "INT":
                                default:
                                    if (short.TryParse(val, out short bDataINT))
                                    {
                                        writeTags[item].SetInt16(idx * (int)writeTags[item].ElementSize, bDataINT);
                                        changed = true;
                                    }
                                    else
                                    {
                                        sendLog?.Invoke(MessageType.ERROR, $"Error on write Allen Bradley: The value '{val}' is invalid for type 'INT'");
                                    }
                                    continue;
                                case "DINT":
                                    if (int.TryParse(val, out int bDataDINT))
                                    {
                                        writeTags[item].SetInt32(idx * (int)writeTags[item].ElementSize, bDataDINT);
                                        changed = true;
                                    }
                                    else
                                    {
                                        sendLog?.Invoke(MessageType.ERROR, $"Error on write Allen Bradley: The value '{val}' is invalid for type 'DINT'");
                                    }
                                    continue;
                                case "REAL":
                                    if (float.TryParse(val, out float bDataREAL))
                                    {
                                        writeTags[item].SetFloat32(idx * (int)writeTags[item].ElementSize, bDataREAL);
                                        changed = true;
                                    }
                                    else
                                    {
                                        sendLog?.Invoke(MessageType.ERROR, $"Error on write Allen Bradley: The value '{val}' is invalid for type 'REAL'");
                                    }
                                    continue;
                                case "STRING":

                                    // Only model code 1 writes the length-prefixed byte layout in
                                    // the else branch. Every other model code writes strings
                                    // through the library's SetString at the element offset.
                                    if (GetPlcModelCode(configuration.Model) != 1)
                                    {
                                        writeTags[item].SetString(idx * (int)writeTags[item].ElementSize, val);
                                    }
                                    else
                                    {
                                        int stringLength;
                                        // The length is clamped so that the length byte and the
                                        // characters fit in the whole tag. For example, with
                                        // GetSize 10 and the 10-character value "ABCDEFGHIJ", 10 <
                                        // 11 gives stringLength 9, so nine characters are copied.
                                        if (writeTags[item].GetSize() < val.Length + 1)
                                        {
                                            stringLength = writeTags[item].GetSize() - 1;
                                        }
                                        else
                                        {
                                            stringLength = val.Length;
                                        }
                                        var stringValue = Encoding.ASCII.GetBytes(val);

                                        // A single byte holds the character count, and the ASCII
                                        // bytes follow it. Unlike the other types, this layout is
                                        // packed by pos and does not use the element offset.
                                        writeTags[item].SetUInt8(pos, Convert.ToByte(stringLength));
                                        for (int charIndex = 0; charIndex < stringLength; charIndex++)
                                        {
                                            writeTags[item].SetUInt8(pos + charIndex + 1, stringValue[charIndex]);
                                        }

                                        if (val != null)
                                        {
                                            // The next string starts right after this one. For
                                            // example, a 3-character value moves pos from 0 to 4.
                                            pos = pos + stringLength + 1;
                                        }
                                    }

                                    // A string element always counts as a change, because the
                                    // string branches have no parse step that can fail.
                                    changed = true;
                                    continue;
                                case "LINT":
                                    if (long.TryParse(val, out long bDataLINT))
                                    {
                                        writeTags[item].SetInt64(idx * (int)writeTags[item].ElementSize, bDataLINT);
                                        changed = true;
                                    }
                                    else
                                    {
                                        sendLog?.Invoke(MessageType.ERROR, $"Error on write Allen Bradley: The value '{val}' is invalid for type 'LINT'");
                                    }
                                    break;
                                case "USINT":
                                    if (byte.TryParse(val, out byte bDataUSINT))
                                    {
                                        writeTags[item].SetUInt8(idx * (int)writeTags[item].ElementSize, bDataUSINT);
                                        changed = true;
                                    }
                                    else
                                    {
                                        sendLog?.Invoke(MessageType.ERROR, $"Error on write Allen Bradley: The value '{val}' is invalid for type 'USINT'");
                                    }
                                    continue;
                                case "UINT":
                                    if (ushort.TryParse(val, out ushort bDataUINT))
                                    {
                                        writeTags[item].SetUInt16(idx * (int)writeTags[item].ElementSize, bDataUINT);
                                        changed = true;
                                    }
                                    else
                                    {
                                        sendLog?.Invoke(MessageType.ERROR, $"Error on write Allen Bradley: The value '{val}' is invalid for type 'UINT'");
                                    }
                                    continue;
                                case "UDINT":
                                    if (uint.TryParse(val, out uint bDataUDINT))
                                    {
                                        writeTags[item].SetUInt32(idx * (int)writeTags[item].ElementSize, bDataUDINT);
                                        changed = true;
                                    }
                                    else
                                    {
                                        sendLog?.Invoke(MessageType.ERROR, $"Error on write Allen Bradley: The value '{val}' is invalid for type 'UDINT'");
                                    }
                                    continue;
                                case "ULINT":
                                    if (ulong.TryParse(val, out ulong bDataULINT))
                                    {
                                        writeTags[item].SetUInt64(idx * (int)writeTags[item].ElementSize, bDataULINT);
                                        changed = true;
                                    }
                                    else
                                    {
                                        sendLog?.Invoke(MessageType.ERROR, $"Error on write Allen Bradley: The value '{val}' is invalid for type 'ULINT'");
                                    }
                                    continue;
                                case "LREAL":
                                    if (double.TryParse(val, out double bDataLREAL))
                                    {
                                        writeTags[item].SetFloat64(idx * (int)writeTags[item].ElementSize, bDataLREAL);
                                        changed = true;
                                    }
                                    else
                                    {
                                        sendLog?.Invoke(MessageType.ERROR, $"Error on write Allen Bradley: The value '{val}' is invalid for type 'LREAL'");
                                    }
                                    continue;
                                case "DWORD":
                                    if (int.TryParse(val, out int bDataWORD))
                                    {
                                        writeTags[item].SetInt32(idx * (int)writeTags[item].ElementSize, bDataWORD);
                                        changed = true;
                                    }
                                    else
                                    {
                                        sendLog?.Invoke(MessageType.ERROR, $"Error on write Allen Bradley: The value '{val}' is invalid for type 'DWORD'");
                                    }
                                    break;
                            }
                        }

                        // At least one element must have been parsed before anything is sent.
                        if (changed)
                        {
                            // Tags with an AutoSyncWriteInterval are left for the library to flush
                            // on its own schedule. Only tags without one get an explicit
                            // WriteAsync here.
                            if (writeTags[item].AutoSyncWriteInterval == null)
                            {
                                // Locking the item keeps the enqueue and the start of the write
                                // together, relative to other code that locks the same item.
                                lock (item)
                                {
                                    // Only the first value is queued, even for multi-element
                                    // writes.
                                    item.ValuesWrited.Enqueue(values[0]);
                                    writeTags[item].WriteAsync();
                                }
                            }
                        }
                        else
                        {
                            // Status 6 is reported when no element could be parsed for the tag
                            // type.
                            NotifyItemFinished(item, 6, false);
                        }
                    }
                    else
                    {
                        // For model code 0, an address that does not end in an index bracket is
                        // written as one whole byte holding 0 or 1.
                        if (GetPlcModelCode(configuration.Model) == 0 && !item.Address.TrimEnd().EndsWith("]"))
                        {
                            // An unparseable boolean leaves bDataSINTBool false, so 0 is written.
                            bool.TryParse(values[0].ToString(), out bool bDataSINTBool);
                            var bit = bDataSINTBool ? (sbyte)1 : (sbyte)0;

                            writeTags[item].SetInt8(0, bit);
                            if (writeTags[item].AutoSyncWriteInterval == null)
                            {
                                lock (item)
                                {
                                    item.ValuesWrited.Enqueue(values[0]);
                                    writeTags[item].WriteAsync();
                                }
                            }
                            // Skips the bit loop below, and the lastErrorTimes entry is left for
                            // the write-completed handler.
                            continue;
                        }

                        // Address is boolean. Need to read in bits
                        int pos = 0;
                        // Each pass handles one bit or element, and pos counts the passes from 0.
                        changed = false;
                        for (int i = 0; i < qtd; i++)
                        {
                            if (GetPlcModelCode(configuration.Model) != 1)
                            {
                                // The bit index is the position taken from the address plus the
                                // pass number. A negative index is treated as an invalid address.
                                int pos_tag = ParseTimerAddress(item.Address) + pos;
                                if (pos_tag >= 0)
                                {
                                    bool.TryParse(values[0].ToString(), out bool bDataBOOL);
                                    writeTags[item].SetBit(pos_tag, bDataBOOL);
                                    changed = true;
                                }
                                else if (item.Address != null)
                                {
                                    // The first letter of the address picks the word used in the
                                    // log: T gives Timer, C gives Counter, and any other letter
                                    // gives Control.
                                    string tag = item.Address.Trim().ToUpper().Substring(0, 1);
                                    tag = tag == "T" ? "Timer" : (tag == "C" ? "Counter" : "Control");
                                    sendLog?.Invoke(MessageType.ERROR, $"Driver Allen Bradley - Invalid address to write a {tag}: '{item.Address}'");
                                }
                            }
                            else
                            {
                                // For model code 1, each element is written from the value at the
                                // same position.
                                if (values.Count > pos)
                                {
                                    sbyte bit;
                                    // A value that does not parse as a boolean is written as 0
                                    // rather than being skipped.
                                    if (bool.TryParse(values[pos].ToString(), out bool bDataBOOL))
                                    {
                                        bit = bDataBOOL ? (sbyte)1 : (sbyte)0;
                                    }
                                    else
                                    {
                                        bit = 0;
                                    }

                                    // Each boolean goes into its own element slot as a byte, at
                                    // pos × ElementSize.
                                    writeTags[item].SetInt8(pos * (int)writeTags[item].ElementSize, bit);
                                    changed = true;
                                }
                            }
                            pos++;
                        }
                        // Unlike the non-BOOL path, the bit path sends the write whether or not
                        // the tag has an AutoSyncWriteInterval.
                        if (changed)
                        {
                            lock (item)
                            {
                                item.ValuesWrited.Enqueue(values[0]);
                                writeTags[item].WriteAsync();
                            }
                        }
                        else
                        {
                            // If no bit was set, for example because every address gave a negative
                            // bit index, the item finishes with status 4.
                            NotifyItemFinished(item, 4, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The item is reported as finished before the error is logged, and the loop
                    // then moves on to the next item.
                    NotifyItemFinished(item, 4, false);
                    sendLog?.Invoke(MessageType.ERROR, $"Error: '{ex.Message}'. It wasn't possible to write item {"'" + item.Address + "'"} from document '{configuration.Ip}'");
                    // Once set, the result stays 5 for the rest of the call, even if later items
                    // succeed.
                    result = 5;
                }
            }
            sw.Stop();
            // Logs how long the whole batch took to encode and queue, and the writes may still be
            // running in the background when this is logged.
            sendLog?.Invoke(4, $"Finish writing Allen Bradley items from document '{configuration.Ip}' in {sw.ElapsedMilliseconds} ms");
            sw = null;
            // The result is 0 when every item either finished or was reported without throwing.
            return result;
        }
    }
}
