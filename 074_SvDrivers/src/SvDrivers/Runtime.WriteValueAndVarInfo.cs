/*
 * Converts PLC values into a binary buffer and registers ADS variable handles. WriteValue picks a
 * fixed-width write from the type name and passes time and date values to WriteTime and WriteDate.
 * GerVarInfo and GerVarInfoStructure search pendingRequests for the address. If it is missing,
 * they create a handle through adsClient, work out the byte size to read and append a RouteEntry.
 * Both return the entry's position in pendingRequests, whether it was found or newly added.
 */
using System;
using System.IO;
using System.Text;
using TwinCAT.Ads;
using SvDriverStructuresHelper;

namespace SvDrivers
{

    public partial class Runtime
    {
        /// <summary>
        /// Each case writes the value in the binary layout of the named type, little-endian as
        /// BinaryWriter writes it. A type name with no matching case writes nothing, so the buffer
        /// gets no bytes for that value.
        /// </summary>
        private void WriteValue(ref BinaryWriter writer, string type, object value, DriverItem item)
        {
            string text;
            string timeText;
            byte[] bytes;

            switch (type)
            {
                // BOOL is stored as one byte, so Convert.ToByte turns true into 1 and false into
                // 0.
                case "BOOL":
                case "BYTE":
                case "USINT":
                    writer.Write(Convert.ToByte(value));
                    break;

                case "SINT":
                    writer.Write(Convert.ToSByte(value));
                    break;

                case "INT":
                    writer.Write(Convert.ToInt16(value));
                    break;

                case "UINT":
                case "WORD":
                    writer.Write(Convert.ToUInt16(value));
                    break;

                case "DINT":
                    writer.Write(Convert.ToInt32(value));
                    break;

                case "UDINT":
                case "DWORD":
                    writer.Write(Convert.ToUInt32(value));
                    break;

                case "LINT":
                    writer.Write(Convert.ToInt64(value));
                    break;

                case "ULINT":
                case "LWORD":
                    writer.Write(Convert.ToUInt64(value));
                    break;

                case "REAL":
                    writer.Write(Convert.ToSingle(value));
                    break;

                case "LREAL":
                    writer.Write(Convert.ToDouble(value));
                    break;

                // The text is cut to 80 characters and then ended with a null, so it holds at most
                // 81 characters. The raw bytes are written with no length prefix, unlike
                // BinaryWriter.Write(string). Non-ASCII characters take more than one UTF-8 byte
                // each.
                case "STRING":
                    text = value.ToString();
                    if (text.Length > 80)
                    {
                        text = text.Substring(0, 80) + "\0";
                    }
                    else
                    {
                        text += "\0";
                    }
                    bytes = Encoding.UTF8.GetBytes(text);
                    writer.Write(bytes);
                    break;

                case "TIME":
                    WriteTime(writer, TimeSpan.Parse(value.ToString()));
                    break;

                case "DATE":
                case "DATE_TIME":
                case "DATE_AND_TIME":
                    WriteDate(writer, DateTime.Parse(value.ToString()));
                    break;

                case "TIME_OF_DAY":
                    // Keeps the second space-separated token, so "01/01/2000 12:30:00" gives
                    // "12:30:00".
                    timeText = value.ToString().Split(' ', StringSplitOptions.None)[1];
                    if (string.IsNullOrEmpty(timeText))
                    {
                        // An empty token, as from a trailing space, sets the item's status to 43
                        // and writes no bytes for this value.
                        SetItemStatus(item, 43, false);
                    }
                    else
                    {
                        WriteTime(writer, TimeSpan.Parse(timeText));
                    }
                    break;
            }
        }

        public int GerVarInfo(string address, int lenght, string type)
        {
            RouteEntry map;
            int size;

            size = 0;
            // A linear search by name reuses an existing handle rather than creating a second one
            // for the same address.
            while (size < pendingRequests.Count)
            {
                if (pendingRequests[size].Name == address)
                {
                    return size;
                }
                else
                {
                    size++;
                }
            }

            map = new RouteEntry();

            map.Name = address;
            map.Mask = adsClient.CreateVariableHandle(address);
            map.Address = 61445u;
            // Metric holds the byte count to read, which is the element size times the element
            // count. For example, if GetVarSize gives 4, lenght 10 gives 40.
            map.Metric = GetVarSize(type) * lenght;

            if (logHandler != null)
            {
                logHandler(MessagesTypes.Debug, "Driver TwinCat-ADS - Adding handler for add: " + address);
            }

            pendingRequests.Add(map);

            // When the search ends, size equals the old Count, which is the index of the entry
            // just added.
            return size;
        }

        public int GerVarInfoStructure(string address, int lenght, DriverStructure structure)
        {
            RouteEntry map;
            int size;
            int sizeStructure;
            int index;
            int i;

            index = 0;
            while (index < pendingRequests.Count)
            {
                if (pendingRequests[index].Name == address)
                {
                    return index;
                }
                else
                {
                    index++;
                }
            }

            map = new RouteEntry();

            map.Name = address;
            map.Mask = adsClient.CreateVariableHandle(address);
            map.Address = 61445u;

            size = 0;
            // The size comes from the item with the largest offset: that offset plus Length times
            // ArraySize. For example, items at offset 0 (4 bytes) and offset 4 (2 bytes × 3) give
            // 4 + 6 = 10. Starting at -1 lets an item at offset 0 count. An empty structure gives
            // 0.
            sizeStructure = -1;
            i = 0;
            while (i < structure.Items.Count)
            {
                if (structure.Items[i].Offset > sizeStructure)
                {
                    sizeStructure = structure.Items[i].Offset;
                    size = sizeStructure + (structure.Items[i].Length * structure.Items[i].ArraySize);
                }
                i++;
            }

            map.Metric = size * lenght;

            if (logHandler != null)
            {
                logHandler(MessagesTypes.Debug, "Driver TwinCat-ADS - Adding handler for structure add: " + address);
            }

            pendingRequests.Add(map);

            // index equals the old Count here, which is the position of the entry just added.
            return index;
        }
    }
}
