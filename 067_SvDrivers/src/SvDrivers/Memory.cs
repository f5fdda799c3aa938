/*
 * Collects driver items for one memory area, tracks the address span they cover, and splits that
 * span into read packets that are then unpacked back into each item's values. Items enter through
 * Add, which checks the address, widens the span and stores valid items; items whose address fails
 * moves to the error list instead. Sort orders the items by start address; ReadNext relies on that
 * order. Each ReadNext call that returns true leaves a packet in the cursor fields read by
 * GetReadBufferStart and GetReadBufferLength. SetItemsValue then copies slices of a buffer that
 * begins at GetBufferStart into each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvDrivers
{
    public class Memory
    {
        /// <summary>
        /// Packet size limit for input and holding register items; other Io kinds use
        /// MaxPacketClient_.
        /// </summary>
        private int ReadBlockSize_;
        private int MaxPacketClient_;
        /// <summary>
        /// Lowest start address and exclusive end address of all added items; minAddress_ starts at
        /// 0xFFFF so the first valid item lowers it.
        /// </summary>
        private ushort minAddress_;
        private ushort maxAddress_;
        private List<DriverItem> itemList_;
        private List<DriverItem> errorList_;
        private List<Memory> overItems_;

        /// <summary>
        /// Packet cursor kept between ReadNext calls; Clear resets it, and readFull_ with
        /// restBufferLenght_ carries the unread tail of an item longer than one packet into the
        /// next call.
        /// </summary>
        private int readItemIndex_;
        private int readBufferStart_;
        private int readBufferEnd_;
        private int readBufferLenght_;
        private int addressOffset_;
        private bool readFull_;
        private int restBufferLenght_;

        /// <summary>
        /// MaxPacketClient_ is fifteen blocks, so a block size of 100 gives 1500.
        /// </summary>
        public Memory(int BlockSize, int offset)
        {
            ReadBlockSize_ = BlockSize;
            addressOffset_ = offset;
            MaxPacketClient_ = BlockSize * 15;
            minAddress_ = 0xFFFF;
            itemList_ = new List<DriverItem>();
            errorList_ = new List<DriverItem>();
            overItems_ = new List<Memory>();
        }
        public int Add(DriverItem item)
        {
            ushort numAddress;
            int itemLength;
            string itemType;
            
            //Pass the first item type to memory
            itemType = item.Type;

            //Convert address
            numAddress = (ushort)GetItemStartAddress(item);

            itemLength = item.Length;
            //Check address is valid
            if (numAddress < 1)
            {
                if (!errorList_.Contains(item))
                {
                    item.Status = 3;
                    errorList_.Add(item);
                }
                return -1;
            }

            if(numAddress < minAddress_)
            {
                minAddress_ = numAddress;
            }

            // maxAddress_ only grows, so items added in any order still give the widest end.
            maxAddress_ = updateMaxAddress(itemType, numAddress, itemLength);

            itemList_.Add(item);
            return 0;
        }

        /* Update the buffer end address */
        private ushort updateMaxAddress(string itemType, int numAddress, int itemLength)
        {
            ushort newMaxAddress;

            if (itemType.ToLower().Contains("dword") || itemType.ToLower().Contains("float"))
            {
               
                /* Double word and float items take two registers */
                newMaxAddress = (ushort)(numAddress + itemLength * 2);
            }
            else
            {
                newMaxAddress = (ushort)(numAddress + itemLength);
            }

            if(newMaxAddress > maxAddress_)
            {
                return newMaxAddress;
            }
            else
            {
                return maxAddress_;
            }
            
        }

        /// <summary>
        /// Only the items and read cursor are reset; errorList_ and overItems_ keep their contents.
        /// </summary>
        public void Clear()
        {
            itemList_.Clear();
            minAddress_ = 0xFFFF;
            maxAddress_ = 0;
            readItemIndex_ = 0;
            readBufferStart_ = 0;
            readBufferEnd_ = 0;
            readBufferLenght_ = 0;
            readFull_ = false;
            restBufferLenght_ = 0;
        }
        public string GetMemoryType()
        {
            if (ItemsCount() > 0)
            {
                return itemList_[0].Io;
            }
            else
            {
                // An empty list has no Io to report, so the empty string stands for no type.
                return "";
            }
        }
        public ushort GetBufferStart()
        {
            return minAddress_;
        }
        public ushort GetBufferLength()
        {
            // The ushorts are compared as ints, so with no items (0 - 0xFFFF) or a single-register
            // span the result is 1 rather than 0 or negative.
            if ((maxAddress_ - minAddress_) > 0)
            {
                return (ushort)(maxAddress_ - minAddress_);
            }
            else
            {
                return 1;
            }
            
        }
        public int ItemsCount()
        {
            return itemList_.Count();
        }

        /* Get the modbus item start address
         * Address format 
         *  - no point (save start format) ex 99 => 99
         *  - point (bit) ex. 99.4 => 99 + 4
         */
        public int GetItemStartAddress(DriverItem item)
        {
            ushort numAddress;
            string address;
            
            address = item.Address;
            
            // Only the part before the point is used, so "99.4" parses as 99 and, with an offset
            // of 1, returns 100; the bit number is read separately by GetBit.
            if (address.Contains('.'))
            {
                //It's a save bit address
                address = address.Split('.')[0];
            }

            if (ushort.TryParse(address, out numAddress))
            {
                return numAddress + addressOffset_;
            }
            else
            {
                /* Address format not valid */
                item.Status = 4;
                errorList_.Add(item);
                itemList_.Remove(item);
                return 0;
            }
        }
        /* Get the modbus item bit index
         * Address format (bit items)
         *  - no point (save start format) ex 99 => 0
         *  - point (bit) ex. 99.4 => 4
         * Returns -1 when the item is not a register bit
         */
        public int GetBit(int index) 
        {
            DriverItem item;
            string type;
            string address;
            int bitIndex;
            
            item = itemList_[index];
            type = item.Type.ToLower();
            address = item.Address.ToLower();
            
            // For "99.4" the bit is 4; a suffix that fails to parse leaves TryParse's 0.
            if (type.Equals("bit"))
            {
                if (address.Contains("."))
                {
                    int.TryParse(address.Split('.')[1], out bitIndex);
                    return bitIndex;
                }
                else if ((item.Io.ToLower() == "inputregister") || (item.Io.ToLower() == "holdingregister"))
                {
                    return 0;
                }
            }
            return -1;
        }
        public List<DriverItem> GetItems()
        {
            return itemList_;
        }
        public Memory GetOverItems(int index)
        {
            return overItems_[index];
        }
        public List<DriverItem> GetErrorItems()
        {
            return errorList_;
        }
        /// <summary>
        /// Items with a start address of 0 are skipped; each other item takes item.Length flags
        /// from its offset into the buffer, e.g. buffer start 10, item at 13 with length 2 copies
        /// buffer[3] and buffer[4].
        /// </summary>
        public int SetItemsValue(bool[] buffer)
        {
            int itemoffset;
            int itemlength;
            ushort itemstartaddress;
            bool[] bufferTmp;
            foreach (DriverItem item in itemList_)
            {
                
                itemstartaddress = (ushort)GetItemStartAddress(item);
                if (itemstartaddress != 0)
                {
                    itemoffset = itemstartaddress - GetBufferStart();
                    itemlength = item.Length;

                    bufferTmp = new bool[itemlength];
                    Array.Copy(buffer, itemoffset, bufferTmp, 0, itemlength);
                    item.Values = Converters.ConvertArrayToListObject(bufferTmp);
                    item.Status = 0;
                }
            }
            return 0;
        }

        public int GetItemLenght(DriverItem item)
        {
            string itemType;
            int itemLenght;

            itemType = item.Type.ToLower();
            itemLenght = item.Length;
             // Dword and float values take two registers each, so a length of 3 counts as 6
             // registers.
             if (itemType.Contains("dword") || itemType.Contains("float"))
            {
                itemLenght = itemLenght * 2;
            }

            return itemLenght;

        }
        /// <summary>
        /// Offsets are taken against GetBufferStart, so the buffer must begin at the lowest item
        /// address; a float at 20 with buffer start 18 copies two words from index 2, decoded with
        /// its bit index and byteSwap.
        /// </summary>
        public int SetItemsValue(ushort[] buffer, string byteSwap)
        {
            int index = 0;
            DriverItem item;
            int itemLenght;
            ushort[] bufferTmp;
            int offset;

            while(index < itemList_.Count){

                item = itemList_[index];

                offset = (ushort)GetItemStartAddress(item) - GetBufferStart();
                itemLenght = GetItemLenght(item);
                bufferTmp = new ushort[itemLenght];
                    
                Array.Copy(buffer, offset, bufferTmp, 0, itemLenght);
                item.Values = Converters.ConvertArrayToListObject(bufferTmp, item.Length,GetBit(index) , item.Type, byteSwap);

                //Reset item status
                item.Status = 0;
                
                index++;
            }
            
            return 0;
        }
        public void Sort()
        {
            // ReadNext can merge items only when they are in ascending address order.
            itemList_.Sort(comparePointAddress);
        }

        /* Get the index from where can start read the item list (packet by packet) */
        public int GetReadBufferStart()
        {
            if (readBufferStart_ == 0)
            {
                readBufferStart_ = GetBufferStart();
            }
            // Falls back to the span start before any packet is made; the value returned is one
            // below the packet's start address.
            return readBufferStart_ - 1;
        }

        /* Get the length burried from readBufferStart */
        public int GetReadBufferLength()
        {
            return readBufferLenght_;
        }
        
        /// <summary>
        /// Returns false once every item is consumed; otherwise returns true with a packet
        /// described by the cursor fields. With block size 10, items at 1 length 2 and at 5 length
        /// 3 give one packet at 1 of length max(2, 4 + 3) = 7.
        /// </summary>
        public bool ReadNext()
        {
            if(readItemIndex_ >= ItemsCount())
            {
                return false;
            }

            // An item larger than one packet is read in several calls, each starting where the
            // last one ended.
            if (readFull_)
            {
                /* Continue with the rest of the previous buffer */
                readBufferLenght_ = restBufferLenght_;
                readBufferStart_ = readBufferEnd_;
            }
            else
            {
                readBufferStart_ = GetItemStartAddress(itemList_[readItemIndex_]);
                readBufferLenght_ = GetItemLenght(itemList_[readItemIndex_]);
            }

            while (true)
            {
                // The packet is cut to the current item's packet size without advancing
                // readItemIndex_, so the next call resumes the same item from readBufferEnd_.
                if (readBufferLenght_ > GetPacketSize(itemList_[readItemIndex_]))
                {
                    /*Read only to not overcame the max length*/
                    readBufferEnd_ = readBufferStart_ + GetPacketSize(itemList_[readItemIndex_]);
                    restBufferLenght_ = readBufferLenght_ - GetPacketSize(itemList_[readItemIndex_]);
                    readBufferLenght_ = GetPacketSize(itemList_[readItemIndex_]);
                    readFull_ = true;
                    return true;
                }

                readBufferEnd_ = 0;
                restBufferLenght_ = 0;
                readFull_ = false;
                // The current item fits completely, so the cursor moves on; a later item that
                // cannot join stays as the start of the next call's packet.
                readItemIndex_++;

                if(readItemIndex_ >= ItemsCount())
                {
                    return true;
                }

                // A next item starting more than one packet size after the packet start begins a
                // new packet instead.
                if (GetItemStartAddress(itemList_[readItemIndex_]) - readBufferStart_ > GetPacketSize(itemList_[readItemIndex_]))
                {
                    /* Next item doesn't fit in this packet */
                    return true;
                }

                if (GetItemStartAddress(itemList_[readItemIndex_]) < readBufferStart_)
                {
                    return true;
                }

                /* Join the next item to the buffer */
                readBufferLenght_ = Math.Max(readBufferLenght_, GetItemStartAddress(itemList_[readItemIndex_]) - readBufferStart_
                                    + GetItemLenght(itemList_[readItemIndex_]));
            }
        }

        /* Return the item maximum packet size */
        public int GetPacketSize(DriverItem item)
        {
       
            // Io names are compared without case; any Io other than the two register kinds gets
            // the larger MaxPacketClient_ limit.
            if (item.Io.ToLower() == "inputregister")
            {
                return ReadBlockSize_;
            }
            else if (item.Io.ToLower() == "holdingregister")
            {
                return ReadBlockSize_;
            }
            else
            {
                return MaxPacketClient_;
            }
        }

        /// <summary>
        /// Compares items by their start address after the offset is added.
        /// </summary>
        private int comparePointAddress(DriverItem x, DriverItem y)
        {
            int address;

            address = GetItemStartAddress(x);

            return address.CompareTo(GetItemStartAddress(y));
        }
    }
}
