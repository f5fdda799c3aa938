#nullable disable 

using System;
using System.Collections.Generic;
using System.Linq;

namespace DorvaRex
{
    public class Memory
    {
        /// <summary>
        /// packets MaxSize
        /// </summary>
        private int maxRead;
        private int maxWrite;
        /// <summary>
        /// memory start address.
        /// </summary>
        private ushort startAddress;
        /// <summary>
        /// memory end address
        /// is longitude=(endAddress-startAddress)
        /// </summary>
        private ushort endAddress;
        /// <summary>
        /// collection of main items
        /// </summary>
        private List<DriverItem> items;
        /// <summary>
        /// Collection of error items
        /// </summary>
        private List<DriverItem> errorItems;
        /// <summary>
        /// collection of next memory blocks
        /// </summary>
        private List<Memory> overItems;
        /// <summary>
        /// MapingOffset
        /// </summary>
        private int offset;
        /// <summary>
        /// actual item address pointer(for reading items with mapping diferents)
        /// </summary>
        private int readStartBufferAddress;
        /// <summary>
        /// read buffer longitude
        /// </summary>
        private int readBufferLength;
        /// <summary>
        /// actual item index of readLoop
        /// </summary>
        private int readLoopIndex;
        /// <summary>
        /// remaining length of an item split over several packets
        /// </summary>
        private int readLastItemAddressLength;
        /// <summary>
        /// is reading the rest of an item split over several packets
        /// </summary>
        private bool readFirstLoop;
        /// <summary>
        /// sum start address and length of the prevede packet
        /// </summary>
        private int libreReader;

        /// <summary>
        /// constructor of Memory class, sets the packet sizes and the mapping offset
        /// </summary>
        /// <param name="BlockSize"></param>
        /// <param name="offset"></param>
        public Memory(int BlockSize, int offset)
        {
            this.maxRead = BlockSize;
            // Coil and discrete packets are allowed 15 times the register block size, because the
            // buffers that carry them are one bool per point.
            this.maxWrite = BlockSize*15;
            this.offset = offset;
            this.startAddress = 65535;
            this.items = new List<DriverItem>();
            this.errorItems = new List<DriverItem>();
            this.overItems = new List<Memory>();
        }
        /// <summary>
        /// add an item to of main items this list has all items reference and is used on item synchronitation method
        /// </summary>
        /// <param name="item">Item is item site in memory</param>
        public int Add(DriverItem item)
        {
            string type = item.Type;
            ushort intItemAddress = (ushort)GetItemStartAddress(item);
            int intItemLength = item.Length;
            // A parse failure gives a start address of 0. That also happens when the address plus
            // offset wraps to 0 in the ushort cast. Parse failures are already in errorItems with
            // status 4; other such items go to errorItems with status 3.
            if (intItemAddress < 1)
            {
                if (!this.errorItems.Contains(item))
                {
                    item.Status = 3;
                    this.errorItems.Add(item);
                }
                return -1;
            }
            // startAddress begins at 65535, so the first valid item always lowers it.
            if (intItemAddress < startAddress)
            {
                this.startAddress = intItemAddress;
            }
            this.endAddress = SetItemEndAddress(type, intItemAddress, intItemLength);
            items.Add(item);
            return 0;
        }
        /// <summary>
        /// get item final endAddress and is used to get memory length.
        /// </summary>
        /// <param name="type">is item type and corrects the endAddress. (witchs dble/dword/float/...)</param>
        /// <param name="address">item address is the item start address </param>
        /// <param name="lenght">item lenght of registers. (in case of string length, the lenght is string.lenght)</param>
        /// <returns></returns>
        private ushort SetItemEndAddress(string type, int address, int lenght)
        {
            ushort endAddress;
            if (type.ToLower().Contains("float"))
            {
                // Float and dword items take two registers per value. Example: address 10, offset
                // 0, length 3 gives end 16.
                endAddress = (ushort)(address + lenght * 2);
            }
            else if (type.ToLower().Contains("dword"))
            {
                endAddress = (ushort)(address + lenght * 2);
            }
            else
            {
                endAddress = (ushort)(address + lenght);
            }
            // The end only ever grows, so the block always covers the item that reaches furthest.
            if (endAddress > this.endAddress)
            {
                return endAddress;
            }
            else
            {
                return this.endAddress;
            }
        }
        /// <summary>
        /// clear removes all items from memory
        /// </summary>
        public void Clear()
        {
            // The main items are removed and the address range and read loop state are reset;
            // errorItems stay as they were.
            items.Clear();
            this.startAddress = 65535;
            this.endAddress = 0;
            this.readStartBufferAddress = 0;
            this.readBufferLength = 0;
            this.readLoopIndex = 0;
            this.readLastItemAddressLength = 0;
            this.readFirstLoop = false;
            this.libreReader = 0;
        }
        /// <summary>
        /// GetMemoryType is for check the memory type.
        /// </summary>
        /// <returns></returns>
        public string GetMemoryType()
        {
            if (this.ItemsCount() > 0)
            {
                return this.items[0].Io;
            }
            return "";
        }
        /// <summary>
        /// GetBufferStart is default item startAddress , this not add SoftAddressOffert
        /// </summary>
        /// <returns></returns>
        public ushort GetBufferStart()
        {
            return this.startAddress;
        }
        /// <summary>
        /// CGetBufferLength is memory longitude
        /// </summary>
        /// <returns>it is for user info</returns>
        public ushort GetBufferLength()
        {
            // If no valid item was added, endAddress stays 0 and startAddress stays 65535. The
            // difference is then negative and is reported as 1.
            int tmpBufferLength = (this.endAddress - this.startAddress);
            if (tmpBufferLength <= 0)
            {
                tmpBufferLength = 1;
            }
            return (ushort)tmpBufferLength;
        }
        /// <summary>
        /// ItemsCount 
        /// </summary>
        /// <returns>it is for user info</returns>
        public int ItemsCount()
        {
            return items.Count();
        }
        /// <summary>
        /// GetItemStartAddress is get de item start address
        /// </summary>
        /// <param name="item"> any SvItem</param>
        /// <returns>it is get item startAddress</returns>
        public int GetItemStartAddress(DriverItem item)
        {
            string text = item.Address;
            if (text.Contains('.'))
            {
                text = text.Split('.')[0];
            }
            // The item is removed from items when this happens. Calling this inside a foreach over
            // items, as SetItemsValue(bool[]) does, would then throw for a changed collection.
            if (!UInt16.TryParse(text, out ushort result))
            {
                item.Status = 4;
                this.errorItems.Add(item);
                this.items.Remove(item);
                return 0;
            }
            // The result can reach 65535 plus offset. Callers cast it to ushort, so larger values
            // wrap.
            return result + this.offset;
        }
        /// <summary>
        /// GetBit returns the bit number of a bit item, or -1 when the item is not a bit
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetBit(int index)
        {
            DriverItem item = this.items[index];
            string type = item.Type.ToLower();
            string address = item.Address.ToLower();

            if (!type.Equals("bit"))
                return -1;
            if (address.Contains("."))
            {
                // For an address such as "5.3", the part after the dot is the bit number. A part
                // that does not parse gives 0.
                int.TryParse(address.Split('.')[1], out int temp);
                return temp;
            }
            if (item.Io.ToLower() == "inputregister")
                return 0;
            if (item.Io.ToLower() == "holdingregister")
                return 0;

            return -1;
        }
        /// <summary>
        /// GetItems return a items collection(array list)
        /// </summary>
        /// <returns></returns>
        public List<DriverItem> GetItems()
        {
            return this.items;
        }
        /// <summary>
        /// GetOverMemory
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Memory GetOverItems(int index)
        {
            return this.overItems[index];
        }
        /// <summary>
        /// GetErrorItems
        /// </summary>
        /// <returns></returns>
        public List<DriverItem> GetErrorItems()
        {
            return this.errorItems;
        }
        /// <summary>
        /// SetItemsValue return values into items (Update to objects)
        /// </summary>
        /// <param name="buffer">actual packet and memory values</param>
        /// <returns>if is ok, return must be 0</returns>
        public int SetItemsValue(bool[] buffer)
        {
            foreach (DriverItem item in this.items)
            {
                ushort itemStart = (ushort)this.GetItemStartAddress(item);
                if (itemStart == 0)
                {
                    continue;
                }
                // The offset is relative to the lowest item address, so buffer[0] must hold the
                // point at GetBufferStart.
                int soff = itemStart - this.GetBufferStart();
                int soff_end = item.Length;
                bool[] tempStart = new bool[soff_end];
                Array.Copy(buffer, soff, tempStart, 0, soff_end);
                item.Values = Converters.ConvertArrayToListObject(tempStart);
                item.Status = 0;
            }
            return 0;
        }
        /// <summary>
        /// GetItemLenght return item lenght
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int GetItemLenght(DriverItem item)
        {
            int length = item.Length;
            String str = item.Type.ToLower();
            // As in SetItemEndAddress, any type containing "float" is doubled.
            if (str.Contains("float")) { length *= 2; }
            else if (str.Contains("dword")) { length *= 2; }
            return length;
        }
        /// <summary>
        /// SetItemsValue for word format values
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="byteSwap"></param>
        /// <returns></returns>
        public int SetItemsValue(ushort[] buffer, string byteSwap)
        {
            for (int i = 0; i < this.items.Count; i++)
            {
                DriverItem item = this.items[i];
                // The length is counted in registers: it is doubled for float and dword.
                // item.Length is passed separately as the number of values.
                int soff = (ushort)this.GetItemStartAddress(item) - this.GetBufferStart();
                int soff_end = this.GetItemLenght(item);
                ushort[] temp = new ushort[soff_end];
                Array.Copy(buffer, soff, temp, 0, soff_end);
                item.Values = Converters.ConvertArrayToListObject(temp, item.Length, this.GetBit(i), item.Type, byteSwap);
                item.Status = 0;
            }

            return 0;
        }
        /// <summary>
        /// Sort sorts the items collection by item start address
        /// </summary>
        public void Sort()
        {
            this.items.Sort(Comp);
        }
        /// <summary>
        /// GetReadBufferStart
        /// </summary>
        public int GetReadBufferStart()
        {

            // Zero is treated as "not set yet", so the first call falls back to the block start.
            // The returned value is one lower, turning the 1-based item address into a 0-based
            // request address.
            if (this.readStartBufferAddress == 0)
            {
                this.readStartBufferAddress = this.GetBufferStart();
            }
            return (this.readStartBufferAddress - 1);
        }
        /// <summary>
        /// GetReadBufferLength
        /// </summary>
        public int GetReadBufferLength()
        {
            return this.readBufferLength;
        }
        /// <summary>
        /// readNext prepares the next read packet
        /// </summary>
        /// <returns>true while there is a packet to read</returns>
        public bool ReadNext()
        {
            // Once every item has been consumed, the state stays as it is and each further call
            // returns false; only Clear resets readLoopIndex, so a second pass needs Clear or a new
            // Memory.
            if (this.readLoopIndex >= this.ItemsCount())
            {
                return false;
            }
            // readFirstLoop is true only while an item longer than one packet is still unread; the
            // next packet then starts where the previous one stopped.
            if (this.readFirstLoop)
            {
                // continue with the rest of an item split over packets
                this.readBufferLength = this.readLastItemAddressLength;
                this.readStartBufferAddress = this.libreReader;
            }
            else
            {
                this.readStartBufferAddress = GetItemStartAddress(this.items[this.readLoopIndex]);
                this.readBufferLength = GetItemLenght(this.items[this.readLoopIndex]);
            }
            while (true)
            {
                DriverItem item = this.items[this.readLoopIndex];
                // Example with maxRead 100 and a holding register item of length 250 starting at
                // 10: packets are 10..110 and 110..210, and the last one is 210 with length 50.
                if (this.readBufferLength > GetPacketSize(item))
                {
                    // packet is full, the rest is read on the next call
                    this.libreReader = this.readStartBufferAddress + GetPacketSize(item);
                    this.readLastItemAddressLength = this.readBufferLength - GetPacketSize(item);
                    this.readBufferLength = GetPacketSize(item);
                    this.readFirstLoop = true;
                    return true;
                }
                this.libreReader = 0;
                this.readLastItemAddressLength = 0;
                this.readFirstLoop = false;
                this.readLoopIndex++;
                if (this.readLoopIndex >= this.ItemsCount())
                {
                    return true;
                }
                // join the next item into the same packet when it fits
                DriverItem next = this.items[this.readLoopIndex];
                int nextStart = GetItemStartAddress(next);
                // Items are joined into one packet only while the next start stays within one
                // packet size of the current packet start. The joined length can still run past
                // the packet size, and the check at the top of the loop then splits it.
                if (nextStart - this.readStartBufferAddress > GetPacketSize(next))
                {
                    return true;
                }
                // This holds only when the items are in address order, so Sort is expected to run
                // before reading.
                if (nextStart < this.readStartBufferAddress)
                {
                    return true;
                }
                // The packet grows from its own start to the end of the next item, so any gap
                // between the items is read as well.
                this.readBufferLength = nextStart - this.readStartBufferAddress + GetItemLenght(next);
            }
        }
        /// <summary>
        /// GetItemPacketSize return item block packetSize
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int GetPacketSize(DriverItem item)
        {
            // Only register areas use the small read size; every other Io value gets maxWrite.
            if (item.Io.ToLower() == "holdingregister" || (item.Io.ToLower() == "inputregister"))
            {
                return maxRead;
            }
            return maxWrite;
        }
        /// <summary>
        /// comparador private Driver MEthod for items list 
        /// </summary>
        /// <param name="c">DriverItem with Item from items list</param>
        /// <param name="o">DriverItem with next Item from items list</param>
        /// <returns></returns>
        private int Comp(DriverItem c, DriverItem o)
        {
            // Items whose address does not parse compare as 0 and sort first. During Sort they are
            // also removed from items, which changes the list while it is being sorted.
            int aux = GetItemStartAddress(c);
            return aux.CompareTo(GetItemStartAddress(o));
        }
    }
}
