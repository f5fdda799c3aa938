/*
 * Collects the tags to be read from one PLC, tracks the address window they span in 16-bit word
 * units, and turns a raw read buffer back into typed tag values. Add widens the window for each
 * tag. CheckCount then moves tags that stretch it past 350 words into a chain of extra helper
 * instances, each with its own window, reported by GetReadStart and GetCount. After a read,
 * SetItemValues cuts each tag's bytes out of the buffer, swaps the bytes within each word and
 * decodes them by the type string. Tags whose address or decoding fails leave the item list for
 * errorItems with a status code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvDrivers
{
    /// <summary>
    /// One instance holds a single contiguous read window. The instances that CheckCount creates
    /// and keeps in allItemsRange hold the overflow windows, and each has its own item list and
    /// bounds.
    /// </summary>
    public class MemoryAreaReadHelper
    {
        /// <summary>
        /// 최대 읽기 길이
        /// </summary>
        int MAX_READ_LENGTH = 350;

        /// <summary>
        /// 태그들에 대한 시작 번지 (태그들 중 최소 인덱스)
        /// </summary>
        ushort partStartIndex = 65535;
        /// <summary>
        /// 태그들에 대한 종료 번지
        /// </summary>
        ushort partFinalIndex = 0;
        /// <summary>
        /// 하나의 PLC로부터 읽어들여야 할 태그 아이템들
        /// </summary>
        List<DriverItem> allItems;

        /// <summary>
        /// 하나의 PLC로부터 읽어들여야 할 태그 아이템들을 MAX_READ_LENGTH만큼 주소 범위를 가지면서 모음
        /// </summary>
        List<MemoryAreaReadHelper> allItemsRange;
        /// <summary>
        /// allItemsRange의 인덱스
        /// </summary>
        int allItemsIndex = -1;

        /// <summary>
        /// 에러가 발생했던 태그 아이템들
        /// </summary>
        List<DriverItem> errorItems;

        /// <summary>
        /// 새로운 로그에 대한 이벤트를 전달하기 위한 call back
        /// </summary>
        public delegate void SendLogHandler(int level, string log);

        /// <summary>
        /// 새로운 로그에 대한 이벤트를 전달하기 위한 call back
        /// </summary>
        public event SendLogHandler? SendLogEvent;

        /// <summary>
        /// memeoey helper 클래스의 생성자
        /// </summary>
        public MemoryAreaReadHelper()
        {
            // allItemsIndex stays -1 until CheckCount splits the items, and GetOverItemsCount
            // returns it as it is.
            allItems = new List<DriverItem>();
            allItemsRange = new List<MemoryAreaReadHelper>();
            allItemsIndex = -1;
            errorItems = new List<DriverItem>();
        }
        /// <summary>
        /// PLC로부터 읽어들여야 하는 태그 항목을 추가
        /// </summary>
        /// <param name="item">PLC로부터 읽어들여야 하는 태그</param>
        public int Add(DriverItem item)
        {
            ushort start, newEnd;

            // The address is parsed a second time below because GetItemStartAddress gives 0 for an
            // unparsable address, and that result looks the same as a real address 0.
            start = GetItemStartAddress(item);
            if (!ushort.TryParse(item.Address.Split('.')[0], out _))
            {
                // Status 3 marks an address whose part before the first '.' is not a number from 0
                // to 65535. Such an item goes only to errorItems and does not change the window
                // bounds.
                item.Status = 3;
                errorItems.Add(item);
                return -1;
            }

            if (start < partStartIndex)
            {
                partStartIndex = start;
            }

            // The end is start plus Length times the 16-bit words per element: 4 for Double and
            // LWord, 2 for Float and DWord, and 1 for any other type. Example: a Float at 100 with
            // Length 3 ends at 106. The sum is cast to ushort, so it wraps past 65535.
            switch (item.Type)
            {
                case "Double":
                    newEnd = (ushort)(start + item.Length * 4);
                    break;
                case "Float":
                    newEnd = (ushort)(start + item.Length * 2);
                    break;
                default:
                    if (item.Type.Contains("LWord"))
                        newEnd = (ushort)(start + item.Length * 4);
                    else if (item.Type.Contains("DWord"))
                        newEnd = (ushort)(start + item.Length * 2);
                    else
                        newEnd = (ushort)(start + item.Length);
                    break;
            }

            // Only the largest end is kept, so partFinalIndex is one past the last word of every
            // item added so far.
            partFinalIndex = newEnd > partFinalIndex ? newEnd : partFinalIndex;
            allItems.Add(item);
            return 0;
        }


        /// <summary>
        /// 인스턴스에 들어 있는 태그리스트마 MAX_READ_LENGTH을 초과하는 항목들이 있는 지 체크해서 재배열
        /// </summary>
        public void CheckCount()
        {
            List<DriverItem> items;
            MemoryAreaReadHelper tempPlcCount;
            int i, lastIndex;
            string itemsAddress;

            // Splitting goes ahead only when the end reaches at least start + 350, so a span of
            // exactly 350 words is split as well.
            if (partStartIndex + MAX_READ_LENGTH > partFinalIndex) //tag들의 min-max 길이가 350이 넘어가지 않으면 종료
            {
                return;
            }

            // Each call appends one new helper and points allItemsIndex at it. The call that ends
            // the recursion returns at the check below and leaves its helper empty.
            allItemsIndex = allItemsRange.Count;
            allItemsRange.Add(new MemoryAreaReadHelper()); //새로운 읽어들이기 설정

            // The first call moves the overflow out of this instance. Later recursive calls take
            // the overflow off the previous helper in the chain.
            if (allItemsIndex == 0)
            {
                for (i = 0; i < allItems.Count(); i++)
                {
                    itemsAddress = allItems[i].Address.Split('.')[0];

                    // An item stays only if its end (its start plus its byte length halved into
                    // words) is within start + 350. Example: with the window starting at 100, a
                    // Float at 440 with Length 10 ends at 460, which is beyond 450, so it moves.
                    // Add on the new helper sets that helper's own bounds.
                    if (partStartIndex + MAX_READ_LENGTH < int.Parse(itemsAddress) + GetLengthToByteArray(allItems[i]) / 2) //구간을 벗어나는 항목은 새로운 읽어들이기로 이동
                    {
                        allItemsRange[allItemsIndex].Add(allItems[i]);
                        allItems.Remove(allItems[i]);
                        // Removing an item shifts the later items down by one, so the index steps
                        // back to visit the item now at i.
                        i--;
                    }
                }
                // The recursive call still sees this instance's old end, because AjustFinalIndex
                // runs only after it. So it passes the first check and goes on to the chain
                // branch.
                CheckCount();
                // After the recursion, the end is rebuilt from the items that stayed here. The
                // start is left as it was.
                AjustFinalIndex();
                return;
            }

            tempPlcCount = allItemsRange[allItemsIndex - 1];
            items = tempPlcCount.GetItems();
            // Unlike the first pass, these passes compare only an item's start address, not its
            // end, with the previous helper's start + 350.
            lastIndex = tempPlcCount.partStartIndex + MAX_READ_LENGTH;

            // When the previous helper fits in 350 words the chain is complete and this call ends.
            if (lastIndex > tempPlcCount.partFinalIndex) //마지막 구간이 350을 넘어가지 않으면 종료
            {
                return;
            }

            for (i = 0; i < items.Count(); i++)
            {
                itemsAddress = tempPlcCount.GetItems()[i].Address.Split('.')[0];

                if (lastIndex < int.Parse(itemsAddress))
                {
                    allItemsRange[allItemsIndex].Add(items[i]);
                    // GetItems hands out the previous helper's own list, which is also the list
                    // named items here. Removing from it therefore shrinks the list being looped
                    // over, and the index steps back.
                    allItemsRange[allItemsIndex - 1].GetItems().Remove(items[i]);
                    i--;
                }
            }
            // 시작점과 끝점의 길이를 체크하여 읽어들이도록 설정

            allItemsRange[allItemsIndex].AjustFinalIndex();
            // Both helpers get their ends rebuilt before the next call checks the newest one
            // against them.
            allItemsRange[allItemsIndex - 1].AjustFinalIndex();
            CheckCount();
        }

        /// <summary>
        /// 태그의 시작점과 끝점의 길이를 체크하여 읽어들이도록 설정
        /// </summary>
        public void AjustFinalIndex()
        {
            int i;
            DriverItem item;
            ushort start, newEnd;
            string type;

            // A window that already fits is left untouched. Otherwise the end is rebuilt from
            // scratch, because after items move out the old maximum may belong to an item that is
            // no longer here.
            if (partStartIndex + MAX_READ_LENGTH >= partFinalIndex)
            {
                return;
            }

            partFinalIndex = 0;

            // The word counts per type are the same as in Add, so a rebuilt end matches what Add
            // would give for the remaining items. An empty list leaves the end at 0.
            for (i = 0; i <= allItems.Count - 1; i++)
            {
                item = allItems[i];
                type = item.Type;

                if (type == "Double")
                {
                    start = GetItemStartAddress(item);
                    newEnd = (ushort)(start + item.Length * 4);
                    partFinalIndex = newEnd > partFinalIndex ? newEnd : partFinalIndex;
                    continue;
                }

                if (type == "Float")
                {
                    start = GetItemStartAddress(item);
                    newEnd = (ushort)(start + item.Length * 2);
                    partFinalIndex = newEnd > partFinalIndex ? newEnd : partFinalIndex;
                    continue;
                }

                if (type.Contains("DWord"))
                {
                    start = GetItemStartAddress(item);
                    newEnd = (ushort)(start + item.Length * 2);
                    partFinalIndex = newEnd > partFinalIndex ? newEnd : partFinalIndex;
                    continue;
                }

                if (type.Contains("LWord"))
                {
                    start = GetItemStartAddress(item);
                    newEnd = (ushort)(start + item.Length * 4);
                    partFinalIndex = newEnd > partFinalIndex ? newEnd : partFinalIndex;
                    continue;
                }
                start = GetItemStartAddress(item);
                newEnd = (ushort)(start + item.Length);
                partFinalIndex = newEnd > partFinalIndex ? newEnd : partFinalIndex;
            }
        }
        /// <summary>
        /// 읽어들이기로 되어 있는 항목들의 개수를 반환
        /// </summary>
        /// <returns>읽어들이기로 되어 있는 항목들의 개수</returns>
        public int ItemsCount()
        {
            return allItems.Count();
        }
        /// <summary>
        /// 읽기 요청 시
        /// </summary>
        /// <returns>읽어들이기로 되어 있는 항목들의 메모리 영역</returns>
        public string GetMemoryArea()
        {
            if (ItemsCount() > 0)
            {
                // The window's area is taken from its first item's register. An instance with no
                // items gives an empty string.
                return allItems[0].Register;
            }
            return "";
        }
        /// <summary>
        /// 읽기요청 시, 읽어들이기로 되어 있는 항목들의 타입을 반환
        /// </summary>
        /// <returns>읽어들이기로 되어 있는 항목들의 타입</returns>
        public string GetItemsType()
        {
            if (ItemsCount() > 0)
            {
                return allItems[0].Type;
            }
            return "";
        }



        /// <summary>
        /// 입력된 항목의 시작 번지를 반환
        /// </summary>
        /// <param name="item">대상 항목</param>
        /// <returns>대상 항목의 시작 번지</returns>
        public ushort GetItemStartAddress(DriverItem item)
        {
            string address = item.Address;
            ushort number;
            // For an address such as "120.3" only "120" is parsed, which gives 120. Any address
            // that is not a number from 0 to 65535 gives 0.
            if (address.Contains('.'))
            {
                string[] temp = address.Split('.');
                address = temp[0];
                ushort value;
                if (!ushort.TryParse(temp[0], out value)) return 0;
            }

            if (!ushort.TryParse(address, out number))
            {
                return 0;
            }

            return number;
        }

        /// <summary>
        /// 대상 태그 주소에서 비트 위치를 반환, ('.'이 포함되어 있지 않을 경우 0 반환), 비트 위치가 숫자가 아닐 경우 -1 반환
        /// </summary>
        /// <param name="address">주소(문자열)</param>
        /// <returns>비트 위치</returns>
        public int GetBitPosition(string address)
        {
            int position = 0;
            if (address.Contains('.'))
            {
                string[] tags = address.Split('.');
                // Examples: "120.3" gives 3, "120" gives 0, "120.x" gives -1, and an address with
                // more than one '.', such as "1.2.3", gives 0.
                if (tags.Length == 2)
                {
                    if (int.TryParse(tags[1], out position))
                    {
                        return position;
                    }
                    return -1;
                }
                return 0;
            }

            return 0;
        }
        

        /// <summary>
        /// 대상 메모리 주소 범위에서 시작 주소를 반환
        /// </summary>
        /// <returns>읽기 시작주소</returns>
        public ushort GetReadStart()
        {
            // This is the lowest start address added, or 65535 when no item was added.
            return partStartIndex;
        }

        /// <summary>
        /// 대상 메모리 주소 범위에서 데이터 갯수를 반환
        /// </summary>
        /// <returns>읽기 갯수</returns>
        public ushort GetCount()
        {
            // The count is the end minus the start, in words. Example: a window from 100 to 106
            // gives 6.
            return (ushort)(partFinalIndex - partStartIndex);
        }

        /// <summary>
        /// 대상 항목을 바이트 배열 단위로 변환 시 배열의 길이를 반환
        /// </summary>
        /// <param name="item">대상 항목</param>
        /// <returns>바이트 배열의 길이</returns>
        public int GetLengthToByteArray(DriverItem item)
        {
            // This is the byte size of the whole item: 8 per element for LWord and Double, 4 for
            // DWord and Float, 2 otherwise. CheckCount halves it to get words.
            string type = item.Type;
            if (type.Contains("LWord"))
            {
                return item.Length * 8;
            }

            if (type.Contains("DWord"))
            {
                return item.Length * 4;
            }

            if (type == "Float")
            {
                return item.Length * 4;
            }

            if (type == "Double")
            {
                return item.Length * 8;
            }
            return item.Length * 2;
        }

        /// <summary>
        /// 주어진 항목의 타입에 대한 바이트 길이를 반환
        /// </summary>
        /// <param name="item">주어진 태그 항목</param>
        /// <returns>주어진 태그 항목에 대한 바이트 길이</returns>
        public int GetTypeLength(DriverItem item)
        {
            string type = item.Type;

            // A register name containing "Status" takes priority over the type and gives one byte
            // per element. SetItemValues then places such items by byte rather than by word.
            if (item.Register.Contains("Status"))
            {
                return 1;
            }
            else if (type == "Float")
            {
                return 4;
            }
            else if (type.Contains("DWord"))
            {
                return 4;
            }
            else if (type == "Double")
            {
                return 8;
            }
            else if (type.Contains("LWord"))
            {
                return 8;
            }

            // Any other type counts as one 16-bit word, which is 2 bytes.
            return 2;
        }


        /// <summary>
        /// 주어진 타입에 대한 비트 길이를 반환
        /// </summary>
        /// <param name="type">태그 타입</param>
        /// <returns>비트 길이</returns>
        public int GetBitLength(string type)
        {
            // This is the bit width of one element, which SetItemBitValues uses to bound the bit
            // position. Unmatched types count as 16.
            if (type.Contains("DWord"))
            {
                return 32;
            }

            if (type.Contains("LWord"))
            {
                return 64;
            }

            if (type == "Double")
            {
                return 64;
            }

            if (type == "Float")
            {
                return 32;
            }

            return 16;
        }

        /// <summary>
        /// 읽어들이기 항목들의 태그 리스트를 반환
        /// </summary>
        /// <returns>읽어들이기 항목들의 태그 리스트</returns>
        public List<DriverItem> GetItems()
        {
            // The list itself is returned, not a copy, so removals made by a caller (as CheckCount
            // does) change this instance's items.
            return allItems;
        }
        /// <summary>
        /// 하나의 PLC로부터 읽어들여야 할 태그 아이템들을 MAX_READ_LENGTH만큼 주소 범위를 가지면서 모음에서 인덱스에 해당하는 아이템을 반환
        /// </summary>
        /// <param name="index">하나의 PLC로부터 읽어들여야 할 태그 아이템들을 MAX_READ_LENGTH만큼 주소 범위를 가지면서 모음의 인덱스</param>
        /// <returns>하나의 PLC로부터 읽어들여야 할 태그 아이템들을 MAX_READ_LENGTH만큼 주소 범위를 가지면서 모음에서 인덱스에 해당하는 태그들의 모음</returns>
        public MemoryAreaReadHelper GetOverItems(int index)
        {
            // Valid indexes run from 0 to GetOverItemsCount() - 1 for the split-off windows.
            return allItemsRange[index];
        }
        /// <summary>
        /// 하나의 PLC로부터 읽어들여야 할 태그 아이템들을 MAX_READ_LENGTH만큼 주소 범위를 가지면서 모음의 개수를 반환
        /// </summary>
        /// <returns>하나의 PLC로부터 읽어들여야 할 태그 아이템들을 MAX_READ_LENGTH만큼 주소 범위를 가지면서 모음의 개수</returns>
        public int GetOverItemsCount()
        {
            // The result is -1 when CheckCount never split. Otherwise it is the index of the last
            // helper CheckCount appended, which stays empty, and the entries before it hold the
            // split-off items.
            return allItemsIndex;
        }
        /// <summary>
        /// 에러가 발생한 태그 아이템들을 반환
        /// </summary>
        /// <returns>에러가 발생한 태그 아이템들</returns>
        public List<DriverItem> GetErrorItems()
        {
            // Items rejected by Add (status 3), SetItemBitValues (status 35) and SetItemValues
            // (status 11) collect here, and nothing in this class clears the list.
            return errorItems;
        }

        /// <summary>
        /// 하나의 태그에 대한 참조 값들을 가져옴(비트에 대해서만)
        /// </summary>
        /// <param name="buffer">읽어들인 값</param>
        /// <param name="item">태그</param>
        /// <returns>성공 여부</returns>
        public int SetItemBitValues(byte[] buffer, DriverItem item)
        {
            // SetItemValues passes the item's bytes with each pair already swapped, so bit n is
            // looked up in byte n / 8 of that copy.
            int addr = GetBitPosition(item.Address);
            int length = GetBitLength(item.Type);

            // Status 35 marks a bit position that is not a number. The item moves from allItems to
            // errorItems, so the caller's loop has to step its index back.
            if (addr == -1) //숫자가 아닌경우 에러
            {
                item.Status = 35;
                errorItems.Add(item);
                allItems.Remove(item);
                return -1;
            }

            // The position must be below the type's bit width: 0 to 15 for a word, or 0 to 31 for
            // a DWord or Float. Example: "120.16" on an Unsigned Word is rejected.
            if (length == -1 || length <= addr) //비트 위치가 타입의 길이를 벗어나는 경우 에러
            {
                item.Status = 35;
                errorItems.Add(item);
                allItems.Remove(item);
                return -1;
            }

            int i = 0;
            int start = 7;

            // The loop finds the byte index as position / 8, and what is left is the bit within
            // that byte. Example: position 11 gives byte 1, bit 3, so the mask is 0x08.
            while (addr > start)
            {
                i++;
                start += 8;
            }
            addr -= 8 * i;
            bool val = (buffer[i] & (1 << addr)) != 0;
            // Only one bool is stored, whatever the item's Length.
            item.Values = Helper.ConvertValueToListObject<bool>(val);
            item.Status = 0;
            return 0;

        }

        /// <summary>
        /// 태그들에 대한 값을 설정
        /// </summary>
        /// <param name="buffer">읽어들인 값</param>
        public int SetItemValues(byte[] buffer)
        {
            // ItemsCount is read again on each pass because failed items are removed from allItems
            // inside the loop.
            for (int i = 0; i < ItemsCount(); i++)
            {
                DriverItem driverClientItem = allItems[i];

                try
                {
                    string type = driverClientItem.Type;
                    string register = driverClientItem.Register;
                    // This is the item's start address, in the same units as GetReadStart.
                    ushort startBit = GetItemStartAddress(driverClientItem);
                    int size = GetTypeLength(driverClientItem);
                    int startByte;
                    int Length;
                    byte[] tempByte = null;
                    bool isBitPosition;
                    int tempCount, tempCount2;

                    // This is the byte offset into the buffer. Status registers use one byte per
                    // address and the others use two. Example: with the read starting at 100, a
                    // word item at 105 starts at byte 10, and a Status item at 105 starts at byte
                    // 5.
                    if (size == 1)
                    {
                        startByte = startBit - GetReadStart();
                    }
                    else
                    {
                        startByte = (startBit - GetReadStart()) * 2;
                    }

                    Length = driverClientItem.Length;
                    // A '.' in the address means a single bit of a word, except in Flag registers.
                    isBitPosition = driverClientItem.Address.Contains('.') && !register.Contains("Flag");

                    // Flag registers skip the copy and leave tempByte null. Their "bit" case reads
                    // from buffer directly.
                    if (!register.Contains("Flag"))
                    {
                        tempByte = new byte[size * Length];
                        // Array.Copy throws when the buffer is shorter than the offset plus the
                        // item's bytes, and the catch below turns that into status 11.
                        Array.Copy(buffer, startByte, tempByte, 0, size * Length);

                        if (size == 1)
                        {
                            // Status items go to the "status" case whatever type they declare, and
                            // their bytes are not swapped.
                            type = "status";
                        }
                        else
                        {
                            // Each pair of bytes is swapped in place. Wider values swap only
                            // within each word, so on a little-endian host the first word in the
                            // buffer becomes the low 16 bits of a DWord.
                            for (tempCount2 = 0; tempCount2 < tempByte.Length / 2; tempCount2++)
                            {
                                Array.Reverse(tempByte, tempCount2 * 2, 2);
                            }
                        }
                    }

                    if (isBitPosition)
                    {
                        if (SetItemBitValues(tempByte, driverClientItem) == -1)
                        {
                            // SetItemBitValues removes a failed item from allItems, so the index
                            // steps back to reach the item that moved into its place.
                            i--;
                        }
                        // Bit items skip the type switch, and SetItemBitValues sets their status.
                        continue;
                    }

                    switch (type)
                    {
                        case "status":
                            {
                                short[] addrValue = new short[Length];

                                for (tempCount = 0; tempCount < Length; tempCount++)
                                {
                                    // Each byte is widened to a short, which gives values from 0
                                    // to 255.
                                    addrValue[tempCount] = tempByte[tempCount];
                                }

                                driverClientItem.Values = Helper.ConvertArrayToListObject(addrValue);
                                break;
                            }
                        case "Signed Word":
                            {
                                short[] addrValue = new short[Length];

                                for (tempCount = 0; tempCount < Length; tempCount++)
                                {
                                    // tempCount * size steps through the copy one element at a
                                    // time, 2 bytes each here.
                                    addrValue[tempCount] = BitConverter.ToInt16(tempByte, tempCount * size);
                                }

                                driverClientItem.Values = Helper.ConvertArrayToListObject(addrValue);
                                break;
                            }
                        case "bit":
                            {
                                bool[] addrValue = new bool[Length];

                                for (tempCount = 0; tempCount < Length; tempCount++)
                                {
                                    // One byte per bit, at the offset from the read start. A byte
                                    // of 1 gives true and any other value false.
                                    addrValue[tempCount] = bool.Parse(buffer[startBit - GetReadStart() + tempCount] == 1 ? "TRUE" : "FALSE");
                                }

                                driverClientItem.Values = Helper.ConvertArrayToListObject(addrValue);
                                break;
                            }

                        case "Unsigned Word":
                            {
                                ushort[] addrValue = new ushort[Length];

                                for (tempCount = 0; tempCount < Length; tempCount++)
                                {
                                    addrValue[tempCount] = BitConverter.ToUInt16(tempByte, tempCount * size);
                                }


                                driverClientItem.Values = Helper.ConvertArrayToListObject(addrValue);
                                break;
                            }
                        case "Signed DWord":
                            {
                                int[] addrValue = new int[Length];

                                for (tempCount = 0; tempCount < Length; tempCount++)
                                {
                                    addrValue[tempCount] = BitConverter.ToInt32(tempByte, tempCount * size);
                                }

                                driverClientItem.Values = Helper.ConvertArrayToListObject(addrValue);
                                break;
                            }
                        case "Unsigned DWord":
                            {
                                uint[] addrValue = new uint[Length];

                                for (tempCount = 0; tempCount < Length; tempCount++)
                                {
                                    addrValue[tempCount] = BitConverter.ToUInt32(tempByte, tempCount * size);

                                    // A value above Int32.MaxValue is logged at level 2 and
                                    // clamped to it. Example: 0xFFFFFFFF becomes 2147483647.
                                    if (addrValue[tempCount] > Int32.MaxValue)
                                    {
                                        SendLogEvent?.Invoke(2, "Read value is bigger than tag max value, so tag's value will be max of Int32");
                                        addrValue[tempCount] = Int32.MaxValue;
                                    }
                                }

                                driverClientItem.Values = Helper.ConvertArrayToListObject(addrValue);
                                break;
                            }

                        case "Signed LWord":
                            {
                                long[] addrValue = new long[Length];

                                for (tempCount = 0; tempCount < Length; tempCount++)
                                {
                                    addrValue[tempCount] = BitConverter.ToInt64(tempByte, tempCount * size);

                                    // Signed LWord values are clamped into the Int32 range from
                                    // both sides, and each clamp is logged at level 2.
                                    if (addrValue[tempCount] > Int32.MaxValue)
                                    {
                                        SendLogEvent?.Invoke(2, "Read value is bigger than tag max value, so tag's value will be max of Int32");
                                        addrValue[tempCount] = Int32.MaxValue;
                                    }
                                    else if (addrValue[tempCount] < Int32.MinValue)
                                    {
                                        SendLogEvent?.Invoke(2, "Read value is smaller than tag min value, so tag's value will be min of Int32");
                                        addrValue[tempCount] = Int32.MinValue;
                                    }
                                }
                                driverClientItem.Values = Helper.ConvertArrayToListObject(addrValue);
                                break;
                            }
                        case "Unsigned LWord":
                            {
                                ulong[] addrValue = new ulong[Length];

                                for (tempCount = 0; tempCount < Length; tempCount++)
                                {
                                    addrValue[tempCount] = BitConverter.ToUInt64(tempByte, tempCount * size);

                                    // Only the upper bound is checked here, because the value is
                                    // unsigned.
                                    if (addrValue[tempCount] > Int32.MaxValue)
                                    {
                                        SendLogEvent?.Invoke(2, "Read value is bigger than tag max value, so tag's value will be max of Int32");
                                        addrValue[tempCount] = Int32.MaxValue;
                                    }
                                }
                                driverClientItem.Values = Helper.ConvertArrayToListObject(addrValue);
                                break;
                            }
                        case "Float":
                            {
                                float[] addrValue = new float[Length];


                                for (tempCount = 0; tempCount < Length; tempCount++)
                                {

                                    // Floats take 4 bytes per element, matching GetTypeLength.
                                    addrValue[tempCount] = BitConverter.ToSingle(tempByte, tempCount * size);
                                }

                                driverClientItem.Values = Helper.ConvertArrayToListObject(addrValue);
                                break;
                            }
                        case "Double":
                            {
                                double[] addrValue = new double[Length];

                                for (tempCount = 0; tempCount < Length; tempCount++)
                                {
                                    addrValue[tempCount] = BitConverter.ToDouble(tempByte, tempCount * size);
                                }
                                driverClientItem.Values = Helper.ConvertArrayToListObject(addrValue);
                                break;
                            }
                        // An unmatched type leaves Values as they were, and the status below is
                        // still set to 0.
                        default:
                            break;
                    }
                    driverClientItem.Status = 0;

                    continue;
                }
                catch (Exception e)
                {
                    // Any failure, such as a buffer too short for the item, sets status 11 and
                    // moves the item to errorItems. Stepping i back keeps the next item from being
                    // skipped.
                    allItems[i].Status = 11;
                    errorItems.Add(allItems[i]);
                    allItems.Remove(allItems[i]);
                    i--;

                }
            }
            // The method returns 0 whatever happened, so failures show only through item statuses
            // and GetErrorItems.
            return 0;
        }
    }
}
