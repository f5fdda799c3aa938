/*
 * Groups driver items that share one memory area, tracks the lowest start and highest end address
 * they cover, and copies read results back into them. Add parses each item's address plus the
 * offset, moves items with unparsable or zero addresses to the error list, and widens the buffer
 * range. Sort orders items by address, which ReadNext depends on. ReadNext then walks the sorted
 * items as a cursor, merging nearby items into reads no larger than a packet and splitting
 * oversized ones, while GetReadBufferStart and GetReadBufferLength expose the current read.
 * SetItemsValue copies each item's slice of a bool or register buffer into its Values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvDrivers
{
    public class Memory
    {
        private int blockSize;
        /// <summary>
        /// Element limit for one read of anything that is not an input or holding register.
        /// </summary>
        private int bitBlockSize;
        /// <summary>
        /// Lowest start address seen by Add; together with bufferEnd it bounds the range that
        /// SetItemsValue indexes into.
        /// </summary>
        private ushort bufferStart;
        private ushort bufferEnd;
        private List<DriverItem> items;
        private List<DriverItem> errorItems;
        private List<Memory> overItems;
        private int addressOffset;
        /// <summary>
        /// Cursor state for ReadNext: the current read window, the item index it has reached, and
        /// the leftover part of an item still to be read when a split is pending.
        /// </summary>
        private int readStart;
        private int nextReadStart;
        private int readLength;
        private int readIndex;
        private bool splitPending;
        private int remainingLength;

        public Memory(int BlockSize, int offset)
        {
            // Starts at the ushort maximum so the first address Add sees becomes the start, just
            // as bufferEnd starts at 0 and only grows.
            bufferStart = 65535;
            items = new List<DriverItem>();
            errorItems = new List<DriverItem>();
            overItems = new List<Memory>();
            blockSize = BlockSize;
            // With blockSize 8, bit reads may cover 120 elements per packet.
            bitBlockSize = BlockSize * 15;
            addressOffset = offset;
        }

        public int Add(DriverItem item)
        {
            string type = item.Type;
            ushort startAddres;
            int length;
            ushort destiny;
            // If parsing fails, GetItemStartAddress has already moved the item to errorItems with
            // status 4. The Contains check below then keeps it from being added twice and stops
            // its status from being overwritten with 3.
            startAddres = (ushort)GetItemStartAddress(item);
            length = item.Length;
            if (startAddres < 1)
            {
                if (!errorItems.Contains(item))
                {
                    item.Status = 3;
                    errorItems.Add(item);
                }
                return -1;
            }
            // End of the item in register units: a dword item at 100 with Length 3 ends at 106.
            destiny = getDestinataionIndex(type, startAddres, length);
            if (startAddres < bufferStart)
            {
                bufferStart = startAddres;
            }
            // getDestinataionIndex already returns the larger of the old and new end, so bufferEnd
            // never shrinks.
            bufferEnd = destiny;
            items.Add(item);
            return 0;
        }
        private ushort getDestinataionIndex(string type, int readStartIndex, int length)
        {
            ushort newDestinationIndex;
            if (type.ToLower().Contains("dword"))
            {
                newDestinationIndex = (ushort)(readStartIndex + (length * 2));
            }
            else if (type.ToLower().Contains("float"))
            {
                newDestinationIndex = (ushort)(readStartIndex + (length * 2));
            }
            else
            {
                newDestinationIndex = (ushort)(readStartIndex + length);
            }
            if (newDestinationIndex > bufferEnd)
            {
                return newDestinationIndex;
            }
            else
            {
                return bufferEnd;
            }
        }

        public void Clear()
        {
            // Only the item list is emptied; errorItems, the buffer bounds and the read cursor
            // keep their values.
            items.Clear();
        }

        public string GetMemoryType()
        {
            if (ItemsCount() > 0)
            {
                return items[0].Io;
            }
            else
            {
                return "";
            }
        }

        public ushort GetBufferStart()
        {
            return bufferStart;
        }

        public ushort GetBufferLength()
        {
            // Start 100 and end 106 give 6. With no items, end 0 minus start 65535 is negative, so
            // 1 is returned.
            int length = bufferEnd - bufferStart;
            ushort ret;
            if (length > 0)
            {
                ret = (ushort)length;
            }
            else
            {
                ret = 1;
            }
            return ret;
        }

        public int ItemsCount()
        {
            return items.Count();
        }

        public int GetItemStartAddress(DriverItem item)
        {
            string sAddress = item.Address;
            ushort Address;
            // Only the part before the dot is the word address, so "40.3" is parsed as 40.
            if (sAddress.Contains('.'))
            {
                sAddress = sAddress.Split('.')[0];
            }

            if (ushort.TryParse(sAddress, out Address) != true)
            {
                item.Status = 4;
                // Besides returning 0, this removes the item from items, so every caller may
                // change the list.
                errorItems.Add(item);
                items.Remove(item);
                return 0;
            }
            else
            {
                return Address + addressOffset;
            }
        }
        public int GetBit(int index)
        {
            string type = items[index].Type.ToLower();
            string sAddress = items[index].Address.ToLower();
            int Address;
            if (type.Equals("bit"))
            {
                if (sAddress.Contains("."))
                {
                    // A bit suffix that fails to parse leaves Address at 0.
                    int.TryParse(sAddress.Split('.')[1], out Address);
                    return Address;
                }
                else if (items[index].Io.ToLower() == "holdingregister")
                {
                    return 0;
                }
                else if (items[index].Io.ToLower() == "inputregister")
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }

        }
        public List<DriverItem> GetItems()
        {
            return items;
        }
        public Memory GetOverItems(int index)
        {
            return overItems[index];
        }

        public List<DriverItem> GetErrorItems()
        {
            return errorItems;
        }

        public int SetItemsValue(bool[] buffer)
        {
            foreach (DriverItem item in items)
            {
                ushort index = (ushort)GetItemStartAddress(item);
                if (index != 0)
                {
                    // Position inside the buffer: with bufferStart 100, an item at 103 is copied
                    // from index 3.
                    int sIndex = index - GetBufferStart();
                    int length = item.Length;
                    bool[] value = new bool[length];
                    Array.Copy(buffer, sIndex, value, 0, length);
                    item.Values = Converters.ConvertArrayToListObject(value);
                    item.Status = 0;
                }
            }
            return 0;
        }
        public int GetItemLenght(DriverItem item)
        {
            string type = item.Type.ToLower();
            int length = item.Length;
            if (type.Contains("dword"))
            {
                length = length * 2;
                return length;
            }
            // Any type containing "float" doubles the length, as dword does.
            if (type.Contains("float"))
            {
                length = length * 2;
                return length;
            }
            else
            {
                return length;
            }
        }
        public int SetItemsValue(ushort[] buffer, string byteSwap)
        {
            for (int c = 0; c < items.Count; c++)
            {
                DriverItem item = items[c];
                // GetBit(c) below reads items[c], so the loop index must match the item's
                // position.
                int sIndex = (ushort)GetItemStartAddress(item) - GetBufferStart();
                int length = GetItemLenght(item);

                ushort[] value = new ushort[length];
                Array.Copy(buffer, sIndex, value, 0, length);

                item.Values = Converters.ConvertArrayToListObject(value, (int)item.Length, GetBit(c), item.Type, byteSwap);
                item.Status = 0;
            }
            return 0;
        }
        public void Sort()
        {
            // ReadNext merges only items at or after the current read start, so items must be
            // sorted first.
            items.Sort(Comparer);
        }

        int Comparer(DriverItem o, DriverItem p)
        {
            int oStart = GetItemStartAddress(o);
            return oStart.CompareTo(GetItemStartAddress(p));
        }

        public int GetReadBufferStart()
        {
            // Falls back to the buffer start until ReadNext has set a read window.
            if (readStart == 0)
            {
                readStart = GetBufferStart();
            }
            // Reports one less than the internal start, so 101 becomes 100.
            return readStart - 1;
        }

        public int GetReadBufferLength()
        {
            return readLength;
        }
        public bool ReadNext()
        {
            if (readIndex >= ItemsCount())
            {
                return false;
            }
            // Resumes an item that the previous call split at the packet limit.
            if (splitPending)
            {
                readLength = remainingLength;
                readStart = nextReadStart;
            }
            else
            {
                readStart = GetItemStartAddress(items[readIndex]);
                readLength = GetItemLenght(items[readIndex]);
            }
            while (true)
            {
                // Oversized read: with packet size 10, an item of 25 at 100 yields reads (100,
                // 10), (110, 10) and finally (120, 5).
                if (readLength > GetPacketSize(items[readIndex]))
                {
                    nextReadStart = readStart + GetPacketSize(items[readIndex]);
                    remainingLength = readLength - GetPacketSize(items[readIndex]);
                    readLength = GetPacketSize(items[readIndex]);
                    splitPending = true;
                    return true;
                }
                nextReadStart = 0;
                remainingLength = 0;
                splitPending = false;
                readIndex++;
                if (readIndex >= ItemsCount())
                {
                    return true;
                }
                // A following item that starts more than one packet past readStart begins a new
                // read.
                if (GetItemStartAddress(items[readIndex]) - readStart > GetPacketSize(items[readIndex]))
                {
                    return true;
                }
                if (GetItemStartAddress(items[readIndex]) < readStart)
                {
                    return true;
                }
                // Extends the window to cover the merged item. With items at 100 (length 2) and
                // 105 (length 3), readLength becomes max(2, 5+3) = 8; the loop then checks this
                // length against the packet size again.
                readLength = Math.Max(readLength, GetItemStartAddress(items[readIndex]) - readStart + GetItemLenght(items[readIndex]));
            }
        }
        public int GetPacketSize(DriverItem item)
        {
            // Register areas use blockSize; coils and other kinds use the 15-times-larger bit
            // limit.
            if (item.Io.ToLower() == "inputregister")
            {
                return blockSize;
            }
            else if (item.Io.ToLower() == "holdingregister")
            {
                return blockSize;
            }
            return bitBlockSize;
        }
    }
}
