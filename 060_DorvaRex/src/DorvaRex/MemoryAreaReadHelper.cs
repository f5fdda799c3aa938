using DorvaRex.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DorvaRex
{
    public partial class MemoryAreaReadHelper
    {
        // Whether the optimization is done between items that are very distanced or not.
        // The bigger this value, the further the items can be from each other.
        private int maxGap;

        // Start addresses of the items of this instance.
        // Initialized to the biggest possible value.
        private ushort readStart;

        // End addresses of the items of this instance.
        // Intentionally initialized to the smallest possible value.
        private ushort minReadEnd;

        // Items of this instance.
        private List<DriverItem> items;

        // List of MemoryAreaReadHelpers created in case that the items of this instance need to be
        // splitted into multiple reads because of certain restrictions.
        private List<MemoryAreaReadHelper> areaHelpersList;

        // Index used in areaHelpersList.
        private int indexList;

        // Keeps track of all the items that failed to be added to this MemoryAreaReadHelper instance
        // or whose values could not be read.
        private List<DriverItem> errorItems;

        public event SendLogHandler SendLogEvent;

        public MemoryAreaReadHelper()
        {
            maxGap = 350;
            // 65535 lets the first Add lower readStart to its own start, and minReadEnd starts at
            // 0 so the first end raises it. indexList -1 means no extra helper exists yet.
            readStart = 65535;
            items = new List<DriverItem>();
            areaHelpersList = new List<MemoryAreaReadHelper>();
            indexList = -1;
            errorItems = new List<DriverItem>();
        }


        // The bit behavior is different when compared to TCP driver:
        // Each string address item readed in a FINS request corresponds only to one bit of memory, so it
        // cant be applied the optimization of all bits address share the same address in different positions.
        // In TCP protocol, each string address item corresponds to one 16-bit short memory value that can have
        // multiple bit values inside it, so each bit address item shares the same memory position, but in different
        // bit position. In FINS protocol, each string address item is binded to one unique bit, so the optimization in
        // TCP with the bit optimization (having items with the same address, but in different bit positions) isnt exctly
        // valid for FINS.
        // Differences with TCP adaptation above:
        // - However the DataAddress property layout might be the same as TCP (like BIT1933.15), the interal bit offset
        //  value in the DataAddress is omitted in processiss, because 1 bit = 1 memory value.
        public int Add(DriverItem item)
        {
            ushort parsedStart = GetItemStartAddress(item);
            if (!ushort.TryParse(item.Address.Split('.')[0], out parsedStart))
            {
                errorItems.Add(item);

                item.Status = (int)ParseError.ReadError;

                return -1;
            }

            ushort auxItemMemoryEnd;

            string itemType = item.Type;
            if (itemType.Contains("DWord")  ||
                itemType == "Float"           )
            {
                // Ends are in address units: a Float of Length 3 at 100 ends at 106, and a Double
                // of Length 2 at 100 ends at 108. The ushort cast wraps an end past 65535 around
                // to a small value.
                auxItemMemoryEnd = (ushort)(parsedStart + item.Length * 2);
            }
            else if (itemType.Contains("LWord") || itemType == "Double")
            {
                auxItemMemoryEnd = (ushort)(parsedStart + item.Length * 4);
            }
            else if (itemType == "String")
            {
                // A string takes one address per two characters, rounded up: Length 5 gives 5/2 +
                // 5%2 = 3, so a start of 100 ends at 103.
                auxItemMemoryEnd = (ushort)(parsedStart + (item.Length / 2 + item.Length % 2));
            }
            else
            {
                auxItemMemoryEnd = (ushort)(parsedStart + item.Length);
            }

            // readStart and minReadEnd only ever widen here; items are never split off by Add,
            // only by CheckCount.
            minReadEnd = auxItemMemoryEnd > minReadEnd ? auxItemMemoryEnd : minReadEnd;

            readStart = parsedStart < readStart ? parsedStart : readStart;

            items.Add(item);

            return 0;
        }

        // Check the current count of memory bytes that are going to be obtained in a read request,
        // in order to check possible restrictions like max bytes per request.
        public void CheckCount()
        {
            // The span fits when its end is below readStart + maxGap, e.g. readStart 100 with an
            // end below 450. Then nothing is split.
            if (readStart + maxGap > minReadEnd)
            {
                return;
            }

            indexList = areaHelpersList.Count;
            areaHelpersList.Add(new MemoryAreaReadHelper());

            if (indexList == 0)
            {
                // Items too far from the start of this instance are moved to the new helper.
                for (int i = 0; i < items.Count(); i++)
                {
                    string address = items[i].Address.Split('.')[0];

                    // Only the start address is compared, and strictly: with readStart 100 and
                    // maxGap 350, an item at 450 stays and one at 451 moves. An item that starts
                    // inside the span but ends past it stays. int.Parse throws on a non-numeric
                    // address, unlike GetItemStartAddress.
                    if (readStart + maxGap < int.Parse(address))
                    {
                        areaHelpersList[indexList].Add(items[i]);
                        items.Remove(items[i]);
                        // Remove shifts later items down one place, so i steps back to visit the
                        // item that moved into this index.
                        i--;
                    }
                }
            }
            else
            {
                // Items too far from the start of the previous helper are moved to the new helper.
                MemoryAreaReadHelper previousGroup = areaHelpersList[indexList - 1];
                List<DriverItem> previousItems = previousGroup.GetItems();
                int previousFinalIndex = previousGroup.readStart + maxGap;

                if (previousFinalIndex > previousGroup.minReadEnd)
                {
                    return;
                }

                for (int j = 0; j < previousItems.Count(); j++)
                {
                    string address = previousGroup.GetItems()[j].Address.Split('.')[0];

                    if (previousFinalIndex < int.Parse(address))
                    {
                        areaHelpersList[indexList].Add(previousItems[j]);
                        // previousItems is the same list GetItems returns, so this removal shrinks
                        // it too and j steps back.
                        areaHelpersList[indexList - 1].GetItems().Remove(previousItems[j]);
                        j--;
                    }
                }

                // Only the end of the previous helper is recomputed; its readStart stays the lowest
                // start it holds.
                areaHelpersList[indexList - 1].AjustFinalIndex();
            }

            // Each pass appends one more helper and moves into it the items past the span of the
            // helper before it.
            CheckCount();
            AjustFinalIndex();
        }

        // After checking the validity of groups, actualize the values to the group items,
        // specifically the final memory index of the entire GroupItems instance.
        public void AjustFinalIndex()
        {
            int index;

            // An end exactly at readStart + maxGap counts as fitting here, and then the end is not
            // recomputed.
            if (readStart + maxGap >= minReadEnd)
            {
                return;
            }

            // The end is rebuilt from the items now held, so items moved out no longer widen it.
            minReadEnd = 0;

            for (index = 0; index < items.Count; index++)
            {
                DriverItem item = items[index];

                ushort auxEnd;
                string itemType = item.Type;
                ushort itemStart = GetItemStartAddress(item);
                if (itemType.Contains("DWord") ||
                    itemType == "Float")
                {
                    auxEnd = (ushort)(itemStart + item.Length * 2);
                }
                else if (itemType.Contains("LWord") || itemType == "Double")
                {
                    auxEnd = (ushort)(itemStart + item.Length * 4);
                }
                else if (itemType == "String")
                {
                    auxEnd = (ushort)(itemStart + (item.Length / 2 + item.Length % 2));
                }
                else
                {
                    auxEnd = (ushort)(itemStart + item.Length);
                }

                minReadEnd = auxEnd > minReadEnd ? auxEnd : minReadEnd;
            }
        }

        public int ItemsCount()
        {
            return items.Count();
        }

        public string GetMemoryArea()
        {
            // In FINS, each MemoryAreaReadHelpers is linked to a exclusive memory area for 
            // their contained groupItems (since FINS allow only one memory area per request),
            // so, if area type is needed, items in the list can be checked (cause they all share
            // the same type)
            if (ItemsCount() > 0)
            {
                // Returns an empty string when the helper holds no items, as GetItemsType does.
                return items[0].Register;
            }

            return "";
        }

        public string GetItemsType()
        {
            if (ItemsCount() > 0)
            {
                return items[0].Type;
            }

            return "";
        }


        // Get the start memory where an item will be placed and
        // read from.
        public ushort GetItemStartAddress(DriverItem item)
        {
            string plcAddress = item.Address;

            ushort parsedStart;

            // Bit type addresses have the memory start memory address with a separator char
            if (plcAddress.Contains('.'))
            {
                string[] parsedAddress = plcAddress.Split('.');

                plcAddress = parsedAddress[0];
            }

            // Address might not be a valid ushort value.
            if (!ushort.TryParse(plcAddress, out parsedStart))
            {
                // An unparsable address, a negative one or one above 65535 gives 0, which cannot
                // be told apart from a real address 0.
                return 0;
            }

            return parsedStart;
        }


        public int GetBitPosition(string address)
        {
            string plcAddress = address;

            int value = 0;
            if (plcAddress.Contains('.'))
            {
                string[] parts = plcAddress.Split('.');
                // An address with more than one separator yields 0, while a non-numeric bit part
                // yields -1, which SetItemBitValues rejects. "1933.15" gives 15.
                if (parts.Length != 2)
                {
                    return 0;
                }
                if (int.TryParse(parts[1], out value))
                {
                    return value;
                }
                return -1;
            }
            else
            {
                return value;
            }
        }

        public ushort GetReadStart()
        {
            return readStart;
        }

        // Quantity of whole memory bytes requested in the read from this helper.
        public ushort GetCount()
        {
            // Counted in the address units of Add: readStart 100 and minReadEnd 106 give 6. With
            // no items, 0 - 65535 wraps to 1.
            return (ushort)(minReadEnd - readStart);
        }

        public int GetLengthToByteArray(DriverItem item)
        {
            string type = item.Type;
            // DWord and Float have 4 bytes, and each memory area item have 2 bytes
            if (type.Contains("DWord") || type == "Float")
                return item.Length * 4;
            else if (type.Contains("LWord") || type == "Double")
                return item.Length * 8;
            else if (type == "String")
                return item.Length;
            // Bit, Word and Signed Word have 1 byte, and each memory area item have 2 bytes
            else
                return item.Length * 2;
        }

        public int GetTypeLength(DriverItem item)
        {
            string type = item.Type;
            // Is status return 1 byte.
            if (item.Register.Contains("Status"))
                return 1;
            if (type.Contains("DWord") || type == "Float")
                return 4;
            else if (type.Contains("LWord") || type == "Double")
                return 8;
            else if (type == "String")
                return 1;
            else
                return 2;
        }

        public int GetBitLength(string type)
        {
            if (type.Contains("DWord") || type == "Float")
                return 32;
            else if (type.Contains("LWord") || type == "Double")
                return 64;
            else if (type == "String") // Undefined size for read
                return 16;
            else
                return 16;
        }

        public List<DriverItem> GetItems()
        {
            return items;
        }

        public MemoryAreaReadHelper GetOverItems(int index)
        {
            return areaHelpersList[index];
        }

        public int GetOverItemsCount()
        {
            // This is the index of the last extra helper, one less than their number, or -1 when
            // none was made.
            return indexList;
        }

        // --------------------- FINS ---------------------


        public List<DriverItem> GetErrorItems()
        {
            return errorItems;
        }

        public int SetItemValues(byte[] buffer)
        {
            for (int i = 0; i < ItemsCount(); i++)
            {
                DriverItem item = items[i];

                try
                {
                    string type = item.Type;
                    string register = item.Register;
                    ushort itemStart = GetItemStartAddress(item);
                    int typeLength = GetTypeLength(item);

                    // Items of one byte are indexed per byte, the rest per 2-byte memory word.
                    int iArea;
                    if (typeLength == 1)
                    {
                        // Byte offset of the item in buffer: with readStart 100, a word item at
                        // 103 starts at byte 6 and a one-byte item at 103 starts at byte 3.
                        iArea = itemStart - GetReadStart();
                    }
                    else
                    {
                        iArea = (itemStart - GetReadStart()) * 2;
                    }

                    if (item.Type == "String")
                    {
                        // String has a type length of 1, yet it is placed by word like the 2-byte
                        // items.
                        iArea = (itemStart - GetReadStart()) * 2;
                    }

                    int length = item.Length;
                    bool isBitItem = item.Address.Contains('.') && !register.Contains("Flag");

                    byte[] itemBytes = null;
                    // Flag-register items get no bytes copied, so itemBytes stays null for them.
                    if (!register.Contains("Flag"))
                    {
                        int byteCount = typeLength * length;
                        itemBytes = new byte[byteCount];
                        Array.Copy(buffer, iArea, itemBytes, 0, byteCount);

                        if (typeLength == 1)
                        {
                            // Both Status-register items and strings reach here. The String check
                            // below must come after this to restore the string type.
                            type = "status";
                        }
                        else
                        {
                            // Swap the bytes of each memory word.
                            for (int j = 0; j < itemBytes.Length / 2; j++)
                            {
                                // Each 16-bit word is byte-swapped but the words keep their order,
                                // so on a little-endian host the word at the lower address becomes
                                // the least significant part of a DWord or LWord value.
                                Array.Reverse(itemBytes, j * 2, 2);
                            }
                        }

                        if (item.Type == "String")
                        {
                            type = item.Type;
                        }
                    }

                    if (isBitItem)
                    {
                        // SetItemBitValues already handle errors and status;
                        if (SetItemBitValues(itemBytes, item) == -1)
                        {
                            // SetItemBitValues already removed the failed item from items, so
                            // stepping back keeps the next item from being skipped. The continue
                            // also skips the OK status set below.
                            i--;
                        }
                        continue;
                    }

                    if (type == "bit")
                    {
                        bool[] arrTemp = new bool[length];

                        for (int j = 0; j < length; j++)
                        {
                            // In FINS, bit values per bytes are: 0x00 and 0x01.
                            arrTemp[j] = bool.Parse(buffer[itemStart - GetReadStart() + j] == 1 ? "TRUE" : "FALSE");
                        }
                        item.Values  = Helper.ConvertArrayToListObject(arrTemp);
                    }
                    else if (type == "Float")
                    {
                        float[] arrTemp = new float[length];

                        for (int j = 0; j < length; j++)
                        {
                            arrTemp[j] = BitConverter.ToSingle(itemBytes, j * typeLength);
                        }
                        item.Values  = Helper.ConvertArrayToListObject(arrTemp);
                    }
                    else if (type == "Double")
                    {
                        double[] arrTemp = new double[length];

                        for (int j = 0; j < length; j++)
                        {
                            arrTemp[j] = BitConverter.ToDouble(itemBytes, j * typeLength);
                        }
                        item.Values  = Helper.ConvertArrayToListObject(arrTemp);
                    }
                    else if (type == "String")
                    {
                        // Last non-zero byte of the read string.
                        int lastChar = -1;
                        for (int k = length - 1; k >= 0; k--)
                        {
                            if (itemBytes[k] != 0)
                            {
                                lastChar = k;
                                break;
                            }
                        }

                        byte[] arrTemp = new byte[length];

                        int ptrASCIIArr = 0;
                        while (ptrASCIIArr < length)
                        {
                            // Zero bytes inside the string are replaced by spaces.
                            if (ptrASCIIArr > lastChar || itemBytes[ptrASCIIArr] != 0)
                            {
                                arrTemp[ptrASCIIArr] = itemBytes[ptrASCIIArr];
                            }
                            else
                            {
                                arrTemp[ptrASCIIArr] = 32;
                            }

                            ptrASCIIArr++;
                        }
                        string plcValue = System.Text.Encoding.UTF8.GetString(arrTemp, 0, length);
                        item.Values  = Helper.ConvertArrayToListObject(new[] { plcValue });
                    }
                    else if (type == "status")
                    {
                        short[] arrTemp = new short[length];

                        int j = 0;
                        while (j < length)
                        {
                            // Each byte widens to a short from 0 to 255.
                            arrTemp[j] = itemBytes[j];
                            j++;
                        }

                        item.Values  = Helper.ConvertArrayToListObject(arrTemp);
                    }
                    else if (type == "Signed Word")
                    {
                        short[] arrTemp = new short[length];

                        for (int j = 0; j < length; j++)
                        {
                            arrTemp[j] = BitConverter.ToInt16(itemBytes, j * typeLength);
                        }
                        item.Values  = Helper.ConvertArrayToListObject(arrTemp);
                    }
                    else if (type == "Signed DWord")
                    {
                        int[] arrTemp = new int[length];

                        for (int j = 0; j < length; j++)
                        {
                            arrTemp[j] = BitConverter.ToInt32(itemBytes, j * typeLength);
                        }
                        item.Values  = Helper.ConvertArrayToListObject(arrTemp);
                    }
                    else if (type == "Signed LWord")
                    {
                        long[] arrTemp = new long[length];

                        for (int j = 0; j < length; j++)
                        {
                            long value = BitConverter.ToInt64(itemBytes, j * typeLength);
                            // Values are clamped to the Int32 range even though they are kept in a
                            // long array.
                            if (value > int.MaxValue)
                            {
                                SendLogEvent?.Invoke(2, "Read value is bigger than tag max value, so tag's value will be max of Int32");
                                value = int.MaxValue;
                            }
                            else if (value < int.MinValue)
                            {
                                SendLogEvent?.Invoke(2, "Read value is smaller than tag min value, so tag's value will be min of Int32");
                                value = int.MinValue;
                            }
                            arrTemp[j] = value;
                        }
                        item.Values  = Helper.ConvertArrayToListObject(arrTemp);
                    }
                    else if (type == "Unsigned Word")
                    {
                        ushort[] arrTemp = new ushort[length];

                        for (int j = 0; j < length; j++)
                        {
                            arrTemp[j] = BitConverter.ToUInt16(itemBytes, j * typeLength);
                        }
                        item.Values  = Helper.ConvertArrayToListObject(arrTemp);
                    }
                    else if (type == "Unsigned DWord")
                    {
                        uint[] arrTemp = new uint[length];

                        for (int j = 0; j < length; j++)
                        {
                            uint value = BitConverter.ToUInt32(itemBytes, j * typeLength);
                            // Unsigned values above int.MaxValue are capped to it, as for Unsigned
                            // LWord below.
                            if (value > int.MaxValue)
                            {
                                SendLogEvent?.Invoke(2, "Read value is bigger than tag max value, so tag's value will be max of Int32");
                                value = int.MaxValue;
                            }
                            arrTemp[j] = value;
                        }
                        item.Values  = Helper.ConvertArrayToListObject(arrTemp);
                    }
                    else if (type == "Unsigned LWord")
                    {
                        ulong[] arrTemp = new ulong[length];

                        for (int j = 0; j < length; j++)
                        {
                            ulong value = BitConverter.ToUInt64(itemBytes, j * typeLength);
                            if (value > int.MaxValue)
                            {
                                SendLogEvent?.Invoke(2, "Read value is bigger than tag max value, so tag's value will be max of Int32");
                                value = int.MaxValue;
                            }
                            arrTemp[j] = value;
                        }
                        item.Values  = Helper.ConvertArrayToListObject(arrTemp);
                    }

                    item.Status = (int)ReadStatus.OK;
                }
                catch (Exception)
                {
                    item.Status = (int)ReadStatus.InvalidValues;
                    errorItems.Add(item);
                    items.Remove(item);
                    // The item was removed from items, so i steps back to keep the next item at
                    // this index. Any exception lands here, such as a buffer too short for
                    // Array.Copy.
                    i--;
                }
            }

            // Always returns 0; failures are reported through item.Status and errorItems.
            return 0;
        }

        public int SetItemBitValues(byte[] buffer, DriverItem item)
        {
            // FINS memory values can or not have bit separator inside it.
            // Position example: 0000.00 -> SPLIT!
            // Return example: [0000, 00]

            // Position of the bit value item within all the bit values of the
            // current memory read request.
            int bitIndex = GetBitPosition(item.Address);

            // Bit width of the item's type; the bit position must be below it.
            int maxBitPos = (GetBitLength(item.Type));

            // The bit position must be below the type width: "1933.15" fits a Word, but "1933.16"
            // does not. The item is removed from items here, so the caller must step back its
            // index.
            if (bitIndex == -1 || maxBitPos == -1 || maxBitPos <= bitIndex)
            {
                item.Status = (int)ReadStatus.ReadErrorOut;
                errorItems.Add(item);
                items.Remove(item);
                return -1;
            }

            int bufferPtr = 0;
            int maxBufferBit = 7; // Highest bit position held by the current buffer byte.
            // This equals bitIndex / 8 and bitIndex % 8: position 10 ends with bufferPtr 1 and
            // bitIndex 2.
            while (bitIndex > maxBufferBit)
            {
                bufferPtr++;
                maxBufferBit += 8;
            }

            bitIndex -= 8 * bufferPtr;

            // itemBytes had each word swapped, so bits 0-7 come from the word's low-order byte. An
            // index past the buffer throws, and the catch in SetItemValues then moves the item to
            // errorItems.
            bool bitValue = (buffer[bufferPtr] & (1 << (bitIndex))) != 0;
            item.Values = Helper.ConvertValueToListObject(bitValue);

            // FINS protocol has status per item.
            item.Status = (int)ReadStatus.OK;

            return 0;
        }
    }
}
