/*
 * Groups configured DriverItem entries into register ranges for a Modbus-style driver, keeping
 * separate read and write lists plus error lists for items whose address cannot be used. AddRead
 * widens a start/end register window as items are added, and after a read SetItemsValue slices the
 * returned buffer by each item's offset from that window's start. ReadNext walks the read list,
 * best after Sort, and groups neighbouring items into packets capped by GetPacketSize, splitting
 * any range that is too long. Its progress lives in the cursor fields and is read back through
 * GetReadBufferStart and GetReadBufferLength. AddWrite tracks one contiguous write span and counts
 * the gap registers the caller must fill, and Clear resets every list and cursor so the instance
 * can be reconfigured.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorvaRex
{
    public class Memory
    {

        /// <summary>
        /// Registers per packet for inputregister and holdingregister items; other Io kinds use
        /// PacketSize, which is fifteen times this value.
        /// </summary>
        private int ItemPacketSize;
        private int PacketSize;

        //Single Item

        private ushort BufferIndexStart;
        /// <summary>
        /// Lowest start and highest end register across accepted read items. BufferIndexStart
        /// begins at 0xFFFF so the first AddRead lowers it; BufferIndexEnd begins at 0 and only
        /// grows.
        /// </summary>
        private ushort BufferIndexEnd;
        private List<DriverItem> items;
        private List<DriverItem> errorItems;
        private List<DriverItem> writeitems;
        private List<DriverItem> writeerrorItems;

        //For Write

        private ushort StartWriteAddress;
        /// <summary>
        /// Zero-based write span: the first register of the first write item and the register just
        /// past the last item added.
        /// </summary>
        private ushort EndWriteAddress;

        //For Reading in Packets
        //Auxiliar Variables to Control Read Packets
        private int ReadLenght;
        /// <summary>
        /// Cursor state for ReadNext: currentItem indexes the read list, and while substractLenght
        /// is true the item at currentItem still has remainingLength registers to read starting at
        /// endPacketReadAddress.
        /// </summary>
        private int currentItem;
        private bool substractLenght;
        private int startPacketReadAddress;
        private int endPacketReadAddress;
        private int remainingLength;

        public Memory()
        {
            BufferIndexStart = 0xFFFF;

            items = new List<DriverItem>();
            errorItems = new List<DriverItem>();
            writeitems = new List<DriverItem>();
            writeerrorItems = new List<DriverItem>();

            // Default block size of 114 registers per packet.
            ItemPacketSize = 114;

            PacketSize = ItemPacketSize * 15;
        }
        public Memory(int BlockSize)
        {
            BufferIndexStart = 0xFFFF;

            items = new List<DriverItem>();
            errorItems = new List<DriverItem>();

            writeitems = new List<DriverItem>();
            writeerrorItems = new List<DriverItem>();

            // BlockSize becomes the register packet limit used by GetPacketSize.
            ItemPacketSize = BlockSize;

            PacketSize = BlockSize * 15;
        }

        public int AddRead(DriverItem item)
        {

            // A non-numeric address makes GetItemStartAddress put the item on the error list and
            // yield 0, so the index < 1 branch below catches it and the Contains check stops a
            // second entry.
            ushort index = (ushort) GetItemStartAddress(item);
            int size;
            size = item.Length;
            string type;
            type = item.Type;
            // GetFinalIndex already returns the larger of this item's end and the current
            // BufferIndexEnd.
            ushort itemIndexEnd = GetFinalIndex(type, index, size);
            if (index < 1)
            {
                if (errorItems.Contains(item))
                    return -1;
                // Status 3 is reached only when the register part parses as 0; items that failed
                // to parse already carry status 4 and returned above.
                item.Status = 3;
                errorItems.Add(item);
                return -1;
            }
            if (index < BufferIndexStart)
                BufferIndexStart = index;
            
            if (itemIndexEnd > BufferIndexEnd)
                BufferIndexEnd = itemIndexEnd;

            items.Add(item);

            return SvResult.OK;
        }

        public int AddWrite(DriverItem item, ref int numberOfEmptyItems)
        {
            ushort index = 0;
            // Write addresses take no '.bit' suffix: any text that is not a plain ushort fails
            // here with status 6.
            if (!ushort.TryParse(item.Address, out index))
            {
                item.Status = 6;
                writeerrorItems.Add(item);
                return 6;
            }
            if (index < 1)
            {
                item.Status = 6;
                writeerrorItems.Add(item);
                return 6;
            }
            // Converts the one-based item address to a zero-based register.
            ushort localIndex = (ushort)(index - 1);

            if (writeitems.Count == 0)
            {
                StartWriteAddress = localIndex;
                // The span end is the register after this item: 2 registers per element for float
                // or dword types, 1 otherwise.
                EndWriteAddress = NextWriteItemAddress(StartWriteAddress, item.Length, item.Type);
            }
            else if (EndWriteAddress == localIndex)
            {
                EndWriteAddress = NextWriteItemAddress(EndWriteAddress, item.Length, item.Type);
            }
            else
            {
                //Fill with empty data buffer to assure continuity on the writing process
                for (int aux = EndWriteAddress; aux < localIndex; aux++)
                {
                    // Adds one per register between the current span end and this item, e.g. end
                    // 10 and address 14 give localIndex 13 and three empty registers; an item
                    // before the end adds none and the span restarts at its position.
                    numberOfEmptyItems++;
                }
                EndWriteAddress = NextWriteItemAddress(localIndex, item.Length, item.Type);
            }

            writeitems.Add(item);

            return SvResult.OK;
        }

        public ushort GetStartWriteAddress()
        {
            return StartWriteAddress;
        }

        /// <summary>
        /// Returns the register after an item starting at index, e.g. a dword of length 3 at 20
        /// gives 26; the sum wraps on ushort overflow.
        /// </summary>
        private ushort NextWriteItemAddress(ushort index, int length, string type)
        {
            int multiplier;
            if (type.ToLower().Contains("float"))
            {
                multiplier = 2;
            }
            else if (type.ToLower().Contains("dword"))
            {
                multiplier = 2;
            }
            else
            {
                multiplier = 1;
            }

            return (ushort)(index + (length * multiplier));
        }

        /// <summary>
        /// Returns the register after the item but never less than the current BufferIndexEnd, e.g.
        /// a dword of length 3 at 100 gives 106, or 110 if BufferIndexEnd is already 110.
        /// </summary>
        public ushort GetFinalIndex(string type, int address, int length)
        {
            ushort finalAddress;
            if ( type.ToLower().Contains("dword"))
            {
                finalAddress = (ushort)(address + length * 2);
            }
            else if (type.ToLower().Contains("float"))
            {
                finalAddress = (ushort)(address + length * 2);
            }
            else
            {
                finalAddress = (ushort)(address + length);
            }

            if(finalAddress <= BufferIndexEnd)
            {
                return BufferIndexEnd;
            }

            return finalAddress;
        }

        /*Clears All the Previous Configured Items*/
        public void Clear()
        {
            items.Clear();
            errorItems.Clear();
            writeitems.Clear();
            writeerrorItems.Clear();
            // Restores the 0xFFFF start sentinel so the next AddRead can set the window again.
            BufferIndexStart = 0xFFFF;
            BufferIndexEnd = 0;
            StartWriteAddress = 0;
            EndWriteAddress = 0;
            ReadLenght = 0;
            currentItem = 0;
            substractLenght = false;
            startPacketReadAddress = 0;
            endPacketReadAddress = 0;
            remainingLength = 0;
        }

        /// <summary>
        /// Reports the Io of the first read item, else of the first write item, or an empty string
        /// when none are configured.
        /// </summary>
        public string GetMemoryType()
        {
            if (items.Count > 0)
            {
                return items[0].Io;
            }
            else if(writeitems.Count>0)
            {
                
                return writeitems[0].Io;
            }
            return "";
        }

        public ushort GetBufferStart()
        {
            return BufferIndexStart;
        }

        public bool CheckNumberReadAddresses()
        {
            // Because the subtraction is cast to ushort the value is never negative, so the <= 0
            // check is true only when both ends are equal.
            ushort bufferLength = (ushort)(BufferIndexEnd - BufferIndexStart);

            if (bufferLength <= 0)
            {
                return false;
            }
            return bufferLength <= 125; // Modbus defines this as the max address block length;
        }

        public bool CheckNumberWriteAddresses()
        {
            // Same ushort measure applied to the zero-based write span.
            ushort bufferLength = (ushort)(EndWriteAddress - StartWriteAddress);
            if (bufferLength <= 0)
            {
                return false;
            }
            return bufferLength <= 121; // Modbus defines this as the max address block length;
        }

        public ushort GetBufferLength()
        {
            // Unlike the checks above this stays an int, so an end at or below the start yields a
            // length of 1.
            var length = BufferIndexEnd - BufferIndexStart;

            return (ushort) (length <= 0 ? 1 : length);
        }

        public bool HasItemsConfigured()
        {
            //Check for single registers
            if (items.Count > 0)
                return true;
            
            return writeitems.Count > 0;
        }

        public int ItemsReadCount()
        {
            return items.Count();
        }

        /// <summary>
        /// Takes the part before any '.' as the register, so '40.3' yields 40. On a parse failure
        /// the item gets status 4, moves from the read list to the error list and 0 is returned.
        /// </summary>
        public int GetItemStartAddress(DriverItem item)
        {
            string itemAddress;
            itemAddress = item.Address;

            if (itemAddress.Contains('.'))
            {
                itemAddress = itemAddress.Split('.')[0];
            }
            ushort finalAddress;
            if (!ushort.TryParse(itemAddress, out finalAddress))
            {
                item.Status = 4;
                errorItems.Add(item);
                items.Remove(item);
                return 0;
            }
            return finalAddress;
        }

        /// <summary>
        /// For a 'bit' item at position index of the read list, returns the bit number after the
        /// '.', e.g. '40.3' gives 3 (0 if that part does not parse); a bit with no '.' on
        /// inputregister or holdingregister gives 0, and anything else gives -1.
        /// </summary>
        public int GetBit(int index)
        {
            if(items[index].Type.ToLower() == "bit")
            {
                string address = items[index].Address.ToLower();
                if (address.Contains("."))
                {
                    int finalBit;
                    int.TryParse(address.Split('.')[1], out finalBit);
                    return finalBit;
                } else if (items[index].Io.ToLower() == "inputregister" || items[index].Io.ToLower() == "holdingregister")
                {
                    return 0;
                }
            }
            
            return -1;
        }

        public List<DriverItem> GetItemsRead()
        {
            return items;
        }

        public List<DriverItem> GetItemsWrite()
        {
            return writeitems;
        }

        public List<DriverItem> GetErrorReadItems()
        {
            return errorItems;
        }

        public List<DriverItem> GetErrorWriteItems()
        {
            return writeerrorItems;
        }

        /// <summary>
        /// Register count of an item: doubled for type 'float' or any type containing 'dword', e.g.
        /// 4 floats span 8 registers.
        /// </summary>
        public int GetItemLenght(DriverItem item)
        {
            string res = item.Type.ToLower();
            int finalLength = item.Length;

            if (res.Equals("float") || res.Contains("dword"))
            {
                finalLength = finalLength * 2;
            }
            return finalLength;
        }

        /*Read register function is completed*/
        public int SetItemsValue(ushort[] buffer, string byteSwap)
        {
            int index;
            int bufferPosition;
            int size;
            ushort[] values;
            DriverItem item;

            for (index = 0; index < items.Count; index++)
            {
                item = items[index];
                // The buffer must start at register BufferIndexStart: an item at 104 with
                // BufferIndexStart 100 reads from offset 4, and a float of length 2 copies 4
                // registers.
                bufferPosition = GetItemStartAddress(item) - GetBufferStart();

                size = GetItemLenght(item);
                values = new ushort[size];

                Array.Copy(buffer, bufferPosition, values, 0, size);

                //Values is a reference to buffer so passing an item in to the list copies the reference making items values always
                //the same in reference to buffer values at any given time, to fix this be pass a new list.
                item.Values = Converters.ConvertArrayToListObject(values, item.Length, GetBit(index), item.Type, byteSwap);

                item.Status = SvStatus.STATUS_GOOD;
            }

            return SvStatus.STATUS_GOOD;
        }
        /*Sort Single items by their registers*/
        public void Sort()
        {
            items.Sort(delegate (DriverItem x, DriverItem y)
            {
                int mx, my;
                mx = GetItemStartAddress(x);
                my = GetItemStartAddress(y);

                return mx.CompareTo(my);
            });
        }

        /// <summary>
        /// Returns the zero-based start of the packet chosen by the last ReadNext call, falling
        /// back to BufferIndexStart while startPacketReadAddress is 0. One is subtracted as
        /// AddWrite does for write addresses.
        /// </summary>
        public int GetReadBufferStart()
        {
            if (startPacketReadAddress == 0)
            {
                startPacketReadAddress = GetBufferStart();
            }
            return startPacketReadAddress - 1;
        }

        /// <summary>
        /// Register count of the packet chosen by the last ReadNext call.
        /// </summary>
        public int GetReadBufferLength()
        {
            return ReadLenght;
        }

        /// <summary>
        /// Chooses the next packet and returns false once every read item has been covered. A call
        /// resumes a split item or starts at the item at currentItem, then keeps adding following
        /// items while each starts no more than one packet size past the packet start and not
        /// before it.
        /// </summary>
        public bool ReadNext()
        {
            if (currentItem >= ItemsReadCount())
                return false;

            //Continue the packet that exceeded the maximum packet size
            if (substractLenght)
            {
                // Resumes an oversized item where the previous slice ended, e.g. 300 registers
                // with a limit of 114 are read as 114, 114 and 72.
                ReadLenght = remainingLength;
                startPacketReadAddress = endPacketReadAddress;
            }
            else
            {
                //Start buffer read process
                startPacketReadAddress = GetItemStartAddress(items[currentItem]);
                ReadLenght = GetItemLenght(items[currentItem]);
            }

            while (true)
            {
                // Too long: emit one full slice and keep currentItem so the next call reads the
                // rest.
                if (ReadLenght > GetPacketSize(items[currentItem]))
                {
                    endPacketReadAddress = startPacketReadAddress + GetPacketSize(items[currentItem]);
                    remainingLength = ReadLenght - GetPacketSize(items[currentItem]);
                    ReadLenght = GetPacketSize(items[currentItem]);
                    substractLenght = true;
                    return true;
                }

                endPacketReadAddress = 0;
                remainingLength = 0;
                substractLenght = false;
                // The packet fits, so this item is done and the next one is tested for merging.
                currentItem++;

                if (currentItem >= ItemsReadCount())
                    return true;

                //Buffer Memory Consecutive Control
                if (GetItemStartAddress(items[currentItem]) - startPacketReadAddress > GetPacketSize(items[currentItem]))
                {
                    return true;
                }

                if (GetItemStartAddress(items[currentItem]) < startPacketReadAddress)
                {
                    return true;
                }

                // Extends the packet to the end of the next item, e.g. a packet at 10 and a
                // 2-register item at 50 give 42; if that passes the limit the next loop pass
                // splits it.
                ReadLenght = GetItemStartAddress(items[currentItem]) - startPacketReadAddress + GetItemLenght(items[currentItem]);
            }
        }

        /// <summary>
        /// Register-type Io values use ItemPacketSize; every other Io uses the fifteen-times-larger
        /// PacketSize.
        /// </summary>
        public int GetPacketSize(DriverItem item)
        {
            if (item.Io.ToLower() == "inputregister" || item.Io.ToLower() == "holdingregister")
            {
                return ItemPacketSize;
            }
            return PacketSize;
        }
    }
}
