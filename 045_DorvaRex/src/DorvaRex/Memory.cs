/*
 * Collects driver items into read and write sets, tracks the register span each set covers, and
 * plans and decodes block reads over them. AddRead and AddWrite check an item's address, put it in
 * the working list or the error list, and widen the read span or extend the write span. For
 * reading, Sort orders items by start address. Repeated ReadNext calls then yield one block at a
 * time through GetReadBufferStart and GetReadBufferLength, merging nearby items and splitting long
 * ones by GetPacketSize. SetItemsValue slices a buffer that begins at readBufferStart into each
 * item's registers and converts them.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace DorvaRex
{
    public class Memory
    {
        private int registerPacketSize; //number of register in a single packet
        /// <summary>
        /// Packet limit for items whose Io is neither holding nor input register, fixed at fifteen
        /// times registerPacketSize (1710 with the default 114).
        /// </summary>
        private int extendedPacketSize;


        /// <summary>
        /// Read span over all read items as start and one-past-end register numbers; start begins
        /// at 0xFFFF so the first AddRead always lowers it.
        /// </summary>
        private ushort readBufferStart, readBufferEnd;
        private List<DriverItem> readItems;    // list of read items
        private List<DriverItem> errorReadItems;    // list of read items with errors
        private List<DriverItem> writeItems;   // list of write items
        private List<DriverItem> errorWriteItems;   // list of write items with wrong address
        /// <summary>
        /// Zero-based start of the write span, set from the first write item only.
        /// </summary>
        private ushort writeBufferStart;
        /// <summary>
        /// One past the last register of the newest write item; each AddWrite moves it to that
        /// item's end.
        /// </summary>
        private ushort writeBufferEnd;


        // read index running variables
        private int readStart, nextReadStart, readLength, readIndex;
        /// <summary>
        /// Set while ReadNext is partway through a block longer than one packet; nextReadStart and
        /// remainingLength then hold where the rest starts and how long it is.
        /// </summary>
        private bool packetSplit;
        private int remainingLength;

        public Memory()
        {
            registerPacketSize = 114;
            extendedPacketSize = registerPacketSize * 15;
            readBufferStart = 0xFFFF;

            readItems = new List<DriverItem>();
            errorReadItems = new List<DriverItem>();
            writeItems = new List<DriverItem>();
            errorWriteItems = new List<DriverItem>();
        }

        /// <summary>
        /// BlockSize sets the register packet size, and the extended size is fifteen times it.
        /// </summary>
        public Memory(int BlockSize)
        {
            registerPacketSize = BlockSize;
            extendedPacketSize = BlockSize * 15;
            readBufferStart = 0xFFFF;

            readItems = new List<DriverItem>();
            errorReadItems = new List<DriverItem>();
            writeItems = new List<DriverItem>();
            errorWriteItems = new List<DriverItem>();
        }

        /* return: 0: Ok
                  -1: Wrong address
        */
        public int AddRead(DriverItem item)
        {
            string type = item.Type;
            int Length = item.Length;

            ushort buffer = (ushort)GetItemStartAddress(item);

            if (buffer < 1)
            {
                if (!errorReadItems.Contains(item))
                {
                    item.Status = 3;
                    errorReadItems.Add(item);
                }
                return -1;
            }

            if (readBufferStart > buffer)
                readBufferStart = buffer;
            readBufferEnd = GetFinalIndex(type, buffer, Length);

            readItems.Add(item);

            return 0;
        }

        /* return: 0: Ok
                   6: Wrong Address Write
        */
        public int AddWrite(DriverItem item,
           ref int numberOfEmptyItems)
        {
            ushort address;

            if (ushort.TryParse(
                       item.Address,
                       out address)
               && address >= 1)
            {
                address--;

                if (writeItems.Count == 0)
                {
                    writeBufferStart = address;
                    writeBufferEnd = GetEndAddress(writeBufferStart, item.Length, item.Type);
                }
                else if (address == writeBufferEnd)
                {
                    writeBufferEnd = GetEndAddress(writeBufferEnd, item.Length, item.Type);
                }
                else
                {
                    for (int i = writeBufferEnd;
                        i < address;
                        i++)
                        numberOfEmptyItems++;

                    writeBufferEnd = GetEndAddress(address, item.Length, item.Type);
                }

                writeItems.Add(item);

                return 0;
            }

            item.Status = 6;
            errorWriteItems.Add(item);

            return 6;
        }

        public ushort GetStartWriteAddress()
        {
            return writeBufferStart;
        }

        /// <summary>
        /// Float and dword values take two registers each and other types one, so 4 floats from 20
        /// end at 28.
        /// </summary>
        private ushort GetEndAddress(ushort start, int length, string type)
        {
            int factor;

            if (type.ToLower().Contains("float"))
                factor = 2;
            else if (type.ToLower().Contains("dword"))
                factor = 2;
            else
                factor = 1;
            return (ushort)(start + length * factor);

        }

        /// <summary>
        /// Returns the larger of readBufferEnd and this item's end, so the span end does not shrink
        /// as items are added in any order.
        /// </summary>
        public ushort GetFinalIndex(string type,
           int address,
           int length)
        {
            ushort buffer;

            if (type.ToLower().Contains("float"))
                buffer = (ushort)(address + (length * 2));
            else if (type.ToLower().Contains("dword"))
                buffer = (ushort)(address + (length * 2));
            else
                buffer = (ushort)(address + length);

            if (buffer > readBufferEnd)
                return buffer;

            return readBufferEnd;
        }

        /// <summary>
        /// Only readItems is emptied; the spans, the write and error lists and the ReadNext cursor
        /// keep their values.
        /// </summary>
        public void Clear()
        {
            readItems.Clear();
        }

        /// <summary>
        /// Reports the Io of the first read item, or of the first write item when there are no
        /// reads, and an empty string when both lists are empty.
        /// </summary>
        public string GetMemoryType()
        {
            if (readItems.Count > 0)
                return readItems[0].Io;
            else if (writeItems.Count > 0)
                return writeItems[0].Io;
            return "";
        }

        public ushort GetBufferStart()
        {
            return readBufferStart;
        }

        // return:
        //   true: 125 max values
        //   false: 125 < values
        public bool CheckNumberReadAddresses()
        {
            ushort numberAddresses;
            numberAddresses = (ushort)(readBufferEnd - readBufferStart);
            if (numberAddresses > 0)
                return (numberAddresses <= 125);
            return false;
        }

        // return:
        //   true: 121 max values
        //   false: 121 < values
        public bool CheckNumberWriteAddresses()
        {
            ushort numberAddresses;
            numberAddresses = (ushort)(writeBufferEnd - writeBufferStart);
            if (numberAddresses > 0)
                return (numberAddresses <= 121);
            return false;
        }

        /// <summary>
        /// Falls back to 1 when the read span is empty or inverted, so the length returned is at
        /// least 1.
        /// </summary>
        public ushort GetBufferLength()
        {
            int retrn = 1;
            int t;
            if ((t = (readBufferEnd - readBufferStart)) > 0)
                retrn = t;

            return (ushort)retrn;
        }

        public bool HasItemsConfigured()
        {
            if (readItems.Count > 0)
                return true;
            else if (writeItems.Count > 0)
                return true;

            return false;
        }

        public int ItemsReadCount()
        {
            return readItems.Count();
        }

        /// <summary>
        /// Takes the register number before any '.' bit suffix, so "40.3" gives 40. On a parse
        /// failure it also moves the item to errorReadItems with status 4 and returns 0, which
        /// AddRead treats as a bad address.
        /// </summary>
        public int GetItemStartAddress(DriverItem item)
        {
            string s = item.Address;

            if (s.Contains('.'))
                s = s.Split('.')[0];

            if (!ushort.TryParse(
                s, out var i))
            {
                item.Status = 4;
                errorReadItems.Add(item);
                readItems.Remove(item);
                return 0;
            }

            return i;
        }

        // return:
        //   -1: not bit
        //   0..15: bit position
        public int GetBit(int index)
        {
            DriverItem item = readItems[index];
            int retn = 0;

            var type = item.Type.ToLower();
            var address = item.Address.ToLower();

            if (!type.Equals("bit"))
            {
                return -1;
            }
            if (address.Contains("."))
            {
                int.TryParse(
                    address.Split('.')[1],
                    out retn);
                return retn;
            }
            if (item.Io.ToLower() == "inputregister")
            {
                return 0;
            }
            if (item.Io.ToLower() == "holdingregister")
            {
                return 0;
            }

            return -1;
        }

        public List<DriverItem> GetItemsRead()
        {
            return readItems;
        }

        public List<DriverItem> GetItemsWrite()
        {
            return writeItems;
        }

        public List<DriverItem> GetErrorReadItems()
        {
            return errorReadItems;
        }

        public List<DriverItem> GetErrorWriteItems()
        {
            return errorWriteItems;
        }

        /// <summary>
        /// Result is a register count: Length 3 of type float gives 6.
        /// </summary>
        public int GetItemLenght(DriverItem item)
        {
            string t = item.Type.ToLower();
            int length = item.Length;

            // Doubles for any type containing "float" or "dword".
            if (t.Contains("float"))
            {
                length = (length * 2);
            }
            else if (t.Contains("dword"))
            {
                length = (length * 2);
            }

            return length;
        }

        /// <summary>
        /// buffer must hold the whole read span starting at readBufferStart, since each item is
        /// copied from offset start minus readBufferStart; an item at 12 with span start 10 reads
        /// from buffer[2]. Values are decoded with the bit from GetBit and the given byteSwap, and
        /// status becomes 0. It returns 0 in every case.
        /// </summary>
        public int SetItemsValue(ushort[] buffer,
            string byteSwap
           )
        {
            DriverItem item;
            int bufferIndex, itemsLenght;
            ushort[] registers;

            for (int i = 0; i < readItems.Count; i++)
            {
                item = readItems[i];

                itemsLenght = GetItemLenght(item);
                bufferIndex = (GetItemStartAddress(item)
                    - GetBufferStart());

                registers = new ushort[itemsLenght];
                Array.Copy(buffer,
                    bufferIndex,
                    registers,
                    0,
                    itemsLenght);

                item.Values = Converters.ConvertArrayToListObject(
                    registers,
                    item.Length,
                    GetBit(i),
                    item.Type,
                    byteSwap
                );

                item.Status = 0;
            }
            return 0;
        }

        /// <summary>
        /// ReadNext ends a block at any item that starts below the block start, so sorting lets
        /// neighbouring items share packets.
        /// </summary>
        public void Sort()
        {
            readItems.Sort(CompareByStartAddress);
        }

        /// <summary>
        /// Before ReadNext has run, uses the start of the whole read span; subtracting 1 turns the
        /// one-based register number into a zero-based address.
        /// </summary>
        public int GetReadBufferStart()
        {
            if (readStart == 0)
                readStart = GetBufferStart();
            return (readStart - 1);
        }

        public int GetReadBufferLength()
        {
            return readLength;
        }

        /// <summary>
        /// Sets readStart and readLength to the next block and returns false once every item is
        /// consumed. With packet size 114, an item at 1 (10 words) followed by an item at 50 (2
        /// floats) merge into start 1, length 50 - 1 + 4 = 53.
        /// </summary>
        public bool ReadNext()
        {
            if (readIndex >= ItemsReadCount())
                return false;

            if (packetSplit)
            {
                readLength = remainingLength;

                readStart = nextReadStart;
            }
            else
            {
                readStart = GetItemStartAddress(readItems[readIndex]);

                readLength = GetItemLenght(readItems[readIndex]);
            }

            while (true)
            {
                // An over-long block is cut at the packet size: 300 registers at 100 yield 114 at
                // 100, then 114 at 214, then 72 at 328. readIndex stays on the same item until the
                // rest fits.
                if (readLength > GetPacketSize(readItems[readIndex]))
                {
                    nextReadStart = readStart
                        + GetPacketSize(readItems[readIndex]);
                    remainingLength = (readLength - GetPacketSize(readItems[readIndex]));
                    readLength = GetPacketSize(readItems[readIndex]);
                    packetSplit = true;
                    return true;
                }

                // The block fits, so the current item is done and the split state is cleared
                // before trying to merge the next item.
                nextReadStart = 0; //index in memory
                remainingLength = 0;

                packetSplit = false;

                readIndex++;

                // Merging stops at the end of the list, when the next item starts more than one
                // packet beyond readStart, or when it starts before readStart.
                if (readIndex >= ItemsReadCount())
                    return true;
                else if (GetItemStartAddress(readItems[readIndex]) - readStart
                        > GetPacketSize(readItems[readIndex])
                    )
                {
                    return true;
                }
                else if (GetItemStartAddress(readItems[readIndex])
                    < readStart)
                {
                    return true;
                }

                // The merged length runs from readStart to the end of the next item; if that
                // exceeds the packet, the next loop pass splits it.
                readLength = (GetItemStartAddress(readItems[readIndex])
                    - readStart
                    + GetItemLenght(readItems[readIndex]));
            }
        }

        /// <summary>
        /// Holding and input registers, matched case-insensitively, use registerPacketSize; any
        /// other Io uses the fifteen-times-larger extended size.
        /// </summary>
        public int GetPacketSize(DriverItem item)
        {
            if (item.Io.ToLower() == "holdingregister")
            {
                return registerPacketSize;
            }
            else if (item.Io.ToLower() == "inputregister")
            {
                return registerPacketSize;
            }

            return extendedPacketSize;
        }

        /// <summary>
        /// Orders items by start register, ignoring any bit suffix.
        /// </summary>
        private int CompareByStartAddress(DriverItem first,
            DriverItem second)
        {
            int x = GetItemStartAddress(first);

            return x.CompareTo(
                GetItemStartAddress(second)
            );
        }
    }
}
