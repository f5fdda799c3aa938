/*
 * Drives one serial, UDP or TCP connection and runs ordered lists of items that each send or
 * receive a set number of bytes through it. Connect builds the transport named by the
 * configuration's Type and stores it in the shared Client field. Read then passes that field to
 * Comm.Send_Receive_Message for every item, and Disconnect tears all transports down. Read reports
 * each item's outcome by setting its Status and raising ReadFinishEvent, while progress and errors
 * go out through SendLogEvent with a numeric severity. Hyphen-separated hex byte pairs are the
 * format used to move bytes between item values and buffers.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SvDrivers
{
    public class Runtime
    {
        /// <summary>
        /// Raised once per item handled by Read, after its Status is set: 0 on success, 5 on a
        /// timeout and 2 on any other exception.
        /// </summary>
        public event ReadFinishHandler ReadFinishEvent;

        /// <summary>
        /// Raised by Write once for each item, after its Status is set to 0.
        /// </summary>
        public event WriteFinishHandler WriteFinishEvent;

        /// <summary>
        /// In this class severity 4 marks progress messages and severity 1 marks failures.
        /// </summary>
        public event SendLogHandler SendLogEvent;

        private TcpClient tcpClient;
        private UdpClient UDPclient;
        /// <summary>
        /// Typed as object so the same field can carry a serial port, UDP client or TCP client into
        /// Comm.Send_Receive_Message; only Connect assigns it.
        /// </summary>
        private Object Client;
        /// <summary>
        /// Stored by Connect and set back to null by CloseConnections.
        /// </summary>
        private Configuration config;
        private SerialPort serialPort;

        public delegate void ReadFinishHandler(DriverItem item);
        public delegate void WriteFinishHandler(DriverItem item);
        public delegate void SendLogHandler(int severity, string message);

        /// <summary>
        /// Returns 0 on success. It returns 1 if Type is none of "Serial", "UDP" or "TCP/IP", or if
        /// any step throws, in which case the exception message is logged. Calling it again
        /// replaces an existing serial or UDP transport, but keeps a TCP client that is still
        /// connected.
        /// </summary>
        public int Connect(Configuration config)
        {
            int retval;
            try
            {
                this.config = config;

                // The handler is copied to a local before the null check, so an unsubscribe
                // between the check and the call cannot leave a null delegate being invoked.
                var sendLogEvent = SendLogEvent;
                if (sendLogEvent != null)
                    sendLogEvent(4, "Connecting TxRx Driver v1.2");

                retval = 0;

                if (this.config.Type == "Serial")
                {
                    // A port opened by an earlier Connect is closed and disposed before a new one
                    // is built with the current settings.
                    if (serialPort != null)
                    {
                        serialPort.Close();
                        serialPort.Dispose();
                    }

                    serialPort = new SerialPort(this.config.SerialPort);
                    serialPort.BaudRate = this.config.BaudRate;
                    serialPort.DataBits = this.config.DataBits;
                    serialPort.Parity = Converters.ConvertStringToParity(this.config.Parity);
                    serialPort.StopBits = Converters.ConvertStringToStopBits(this.config.StopBits);
                    serialPort.RtsEnable = Converters.ConvertStringToRtsEnable(this.config.RtsControl);
                    // A Timeout of zero or less falls back to 10000 ms. For example, Timeout -1
                    // gives 10000 and Timeout 500 gives 500.
                    serialPort.ReadTimeout = this.config.Timeout <= 0 ? 10000 : this.config.Timeout;
                    serialPort.WriteTimeout = this.config.Timeout <= 0 ? 10000 : this.config.Timeout;
                    // If Open throws, for example because the port name does not exist, the catch
                    // below logs the error and returns 1, and Client keeps its earlier value.
                    serialPort.Open();

                    Client = serialPort;
                }
                else
                {
                    if (this.config.Type == "UDP")
                    {
                        if (UDPclient != null)
                        {
                            UDPclient.Close();
                            UDPclient.Dispose();
                        }
                        UDPclient = new UdpClient();

                        // IPAddress.Parse accepts only a literal address, so a host name throws
                        // here and Connect returns 1.
                        var ip = new IPEndPoint(IPAddress.Parse(this.config.Ip), this.config.Port);

                        // For UDP this only sets the default remote endpoint; no datagram is sent.
                        UDPclient.Connect(ip);

                        Client = UDPclient;
                    }
                    else
                    {
                        if(this.config.Type == "TCP/IP")
                        {
                            // IsConnected checks tcpClient first and disposes a dropped one, so a
                            // live connection is reused and a dead one is replaced. The null test
                            // covers the case where IsConnected returned true for a UDP or serial
                            // transport while no TCP client exists.
                            if (!IsConnected() || tcpClient == null)
                            {
                                // This TcpClient constructor resolves the host and connects
                                // synchronously, so a refused or unreachable endpoint throws here.
                                tcpClient = new TcpClient(this.config.Ip, this.config.Port);
                                tcpClient.ReceiveTimeout = this.config.Timeout <= 0 ? 10000 : this.config.Timeout;
                                tcpClient.SendTimeout = this.config.Timeout <= 0 ? 10000 : this.config.Timeout;

                                Client = tcpClient;
                            }
                        }
                        else
                        {
                            sendLogEvent = SendLogEvent;
                            if (sendLogEvent != null)
                                sendLogEvent(1, "TxRx Driver - Could not connect");

                            retval = 1;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                var sendLogEvent = SendLogEvent;
                if (sendLogEvent != null)
                    sendLogEvent(1, "TxRx Driver - Unexpected exception on connect: " + e.Message);

                retval = 1;
            }
            return retval;
        }

        /// <summary>
        /// Reports the state of the first non-null transport, checked in the order TCP, UDP,
        /// serial, and returns false when none exist. It has a side effect: a TCP client whose
        /// Connected flag is false is closed, disposed and nulled, so the next Connect builds a new
        /// one.
        /// </summary>
        public bool IsConnected()
        {
            bool retval;

            if (tcpClient != null)
            {
                try
                {
                    if (tcpClient.Connected)
                    {
                        retval = true;
                    }
                    else
                    {
                        tcpClient.Close();
                        tcpClient.Dispose();
                        tcpClient = null;

                        retval = false;
                    }
                }
                catch (System.Net.Sockets.SocketException)
                {
                    retval = false;
                }
                catch (ObjectDisposedException)
                {
                    retval = false;
                }

                return retval;
            }

            // UdpClient.Client is the underlying Socket, and its Connected flag becomes true once
            // UdpClient.Connect has set a remote endpoint.
            if (UDPclient != null && UDPclient.Client != null)
                return UDPclient.Client.Connected;

            if (serialPort != null)
                return serialPort.IsOpen;


            return false;
        }

        /// <summary>
        /// Disconnect
        /// </summary>
        public int Disconnect()
        {
            int retval;

            try
            {
                var sendLogEvent = SendLogEvent;
                if (sendLogEvent != null)
                    sendLogEvent(4, "TxRx Driver - Disconnecting...");

                CloseConnections();

                retval = 0;
            }
            catch (Exception e)
            {
                var sendLogEvent = SendLogEvent;
                if (sendLogEvent != null)
                    sendLogEvent(1, "TxRx Driver - Unexpected exception on disconnect: " + e.Message);

                retval = 4;
            }

            return retval;
        }

        /// <summary>
        /// Closes every transport that exists, not only the one named by the configuration, and
        /// nulls each field so that IsConnected afterwards returns false.
        /// </summary>
        private void CloseConnections()
        {
            if (tcpClient != null)
            {
                tcpClient.Close();
                tcpClient.Dispose();
                tcpClient = null;
            }

            if (UDPclient != null)
            {
                UDPclient.Close();
                UDPclient.Dispose();
                UDPclient = null;
            }

            if (serialPort != null)
            {
                serialPort.Close();
                serialPort.Dispose();
                serialPort = null;
            }

            if (config != null)
                config = null;
        }

        /// <summary>
        /// Looks up a code in Errors.TableOfErrors; a code that is not in the table gives null
        /// rather than an exception.
        /// </summary>
        public string GetErrorInfo(int error)
        {
            if (Errors.TableOfErrors.ContainsKey(error))
            {
                return Errors.TableOfErrors[error];
            }

            return null;
        }

        /// <summary>
        /// Returns 0 even when individual items fail, because exceptions inside the item loop are
        /// caught per item. Only an exception outside the loop gives 5 or 2. An empty list returns
        /// 0 at once, without raising any event.
        /// </summary>
        public int Read(Configuration config, List<DriverItem> items)
        {
            if (items.Count == 0)
            {
                return 0;
            }

            int execution = 1;
            int retval;

            try
            {
                SendLogEvent?.Invoke(4, "TxRx Driver - Execution Init");

                // OrderBy is a stable sort, so items that share an Order value keep their list
                // order.
                List<DriverItem> orderedItems = items.OrderBy(x => x.Order).ToList();

                SendLogEvent?.Invoke(4, "TxRx Driver - Number of lines: " + orderedItems.Count.ToString());

                // String literals are interned, so every Runtime instance in the process shares
                // this lock object, and concurrent Read calls run their item loops one at a time.
                lock ("TxRx")
                {
                    foreach (DriverItem item in orderedItems)
                    {
                        try
                        {
                            // A fresh list per item; on a receive it replaces item.Values with the
                            // single received value.
                            List<object> values = new List<object>();

                            SendLogEvent?.Invoke(4, "TxRx Driver - Execution: " + execution.ToString() + " - " + item.Tx_Rx);
                            execution++;

                            byte[] sendBuffer;
                            byte[] receiveBuffer;

                            // A Type that matches no case exchanges nothing, and the item still
                            // ends with Status 0.
                            switch (item.Type)
                            {
                                case "Byte(8 bits)":
                                    ExchangeFixedSize(item, 1);
                                    break;
                                case "Int16(16 bits)":
                                    ExchangeFixedSize(item, 2);
                                    break;
                                case "Int32(32 bits)":
                                    ExchangeFixedSize(item, 4);
                                    break;
                                case "Int64(64 bits)":
                                    ExchangeFixedSize(item, 8);
                                    break;
                                case "String(x Bytes)":
                                    // Both buffers hold item.Length bytes, so a Tx value that
                                    // encodes to fewer bytes leaves the remaining bytes zero.
                                    sendBuffer = new byte[item.Length];
                                    receiveBuffer = new byte[item.Length];

                                    if (item.Tx_Rx == "Rx(Receive)")
                                    {
                                        // Receive calls pass 0 and then item.Length in these two
                                        // arguments, while send calls pass item.Length and then 0.
                                        Comm.Send_Receive_Message(Client, sendBuffer, ref receiveBuffer, 0, item.Length, 0, 0);
                                        // BitConverter.ToString gives uppercase hyphen-separated
                                        // pairs; for example, bytes 0x0A and 0xFF become "0A-FF",
                                        // which is the same format the Tx branch parses.
                                        string received = BitConverter.ToString(receiveBuffer);
                                        values.Add(received);
                                        item.Values = values;
                                        SendLogEvent?.Invoke(4, "TxRx Driver - Rx:" + received);
                                    }
                                    else if (item.Tx_Rx == "Tx(Send)")
                                    {
                                        // If Values is an empty list, the index throws and the
                                        // item gets Status 2. A null value only logs, sends
                                        // nothing, and the item still gets Status 0.
                                        if (item.Values != null && item.Values[0] != null)
                                        {
                                            string tagValue = item.Values[0].ToString();
                                            SendLogEvent?.Invoke(4, "TxRx Driver - Tx tag value: " + tagValue);

                                            // For example, "0a-ff" becomes "0AFF", and the loop
                                            // writes 0x0A to sendBuffer[0] and 0xFF to
                                            // sendBuffer[1]. An odd digit count makes Substring
                                            // throw, and more pairs than item.Length overrun
                                            // sendBuffer; either case gives Status 2.
                                            string hex = item.Values[0].ToString().Replace("-", "");
                                            hex = hex.ToUpper();
                                            for (int i = 0; i < hex.Length; i += 2)
                                            {
                                                sendBuffer[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
                                            }

                                            Comm.Send_Receive_Message(Client, sendBuffer, ref receiveBuffer, item.Length, 0, 0, 0);
                                            SendLogEvent?.Invoke(4, "TxRx Driver - Tx:" + hex);
                                        }
                                        else
                                        {
                                            SendLogEvent?.Invoke(4, "TxRx Driver - Tx tag value: Null");
                                        }
                                    }
                                    break;
                                case "String(ASCII)":
                                    sendBuffer = new byte[item.Length];
                                    receiveBuffer = new byte[item.Length];

                                    if (item.Tx_Rx == "Rx(Receive)")
                                    {
                                        Comm.Send_Receive_Message(Client, sendBuffer, ref receiveBuffer, 0, item.Length, 0, 0);
                                        // The raw bytes are logged as hex before Hex2ASCII turns
                                        // each byte into the char with that code.
                                        string received = BitConverter.ToString(receiveBuffer);
                                        SendLogEvent?.Invoke(4, "TxRx Driver - Rx: " + received);
                                        received = Hex2ASCII(received);
                                        values.Add(received);
                                        item.Values = values;
                                        SendLogEvent?.Invoke(4, "TxRx Driver - Rx Hex2ASCII:" + received);
                                    }
                                    else if (item.Tx_Rx == "Tx(Send)")
                                    {
                                        if (item.Values != null && item.Values[0] != null)
                                        {
                                            int length;
                                            // The as cast yields null for a value that is not a
                                            // string, and such a value then uses the full
                                            // item.Length.
                                            string text = item.Values[0] as string;
                                            if (text != null)
                                            {
                                                // A string is cut to at most item.Length chars. For
                                                // example, with Length 8, "HELLO" gives length 5,
                                                // and 5 rather than 8 is passed to
                                                // Comm.Send_Receive_Message.
                                                length = text.Length > item.Length ? item.Length : text.Length;
                                                SendLogEvent?.Invoke(4, "TxRx Driver - Tx tag value is a string");
                                            }
                                            else
                                            {
                                                // Substring below then needs the value's ToString to
                                                // have at least item.Length chars; a shorter text
                                                // throws and the item gets Status 2.
                                                length = item.Length;
                                                SendLogEvent?.Invoke(4, "TxRx Driver - Tx tag value is not a string");
                                            }

                                            string tagValue = item.Values[0].ToString().Substring(0, length);
                                            SendLogEvent?.Invoke(4, "TxRx Driver - Tx tag value: " + tagValue);

                                            // Each char becomes at least two hex digits. A char
                                            // above 0xFF yields four digits and so two bytes,
                                            // which can write past the end of sendBuffer.
                                            string hex = ASCII2Hex(tagValue);
                                            SendLogEvent?.Invoke(4, "TxRx Driver - Tx ASCII2Hex: " + hex);
                                            hex = hex.Replace("-", "");
                                            hex = hex.ToUpper();
                                            for (int i = 0; i < hex.Length; i += 2)
                                            {
                                                sendBuffer[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
                                            }

                                            Comm.Send_Receive_Message(Client, sendBuffer, ref receiveBuffer, length, 0, 0, 0);
                                            SendLogEvent?.Invoke(4, "TxRx Driver - Tx: " + hex);
                                        }
                                        else
                                        {
                                            SendLogEvent?.Invoke(4, "TxRx Driver - Tx tag value: Null");
                                        }
                                    }
                                    break;
                            }

                            // Reached after every case, including a Tx whose value was null.
                            item.Status = 0;
                            ReadFinishEvent?.Invoke(item);
                        }
                        catch (TimeoutException)
                        {
                            // A timeout marks only this item, and the loop goes on to the next
                            // one.
                            item.Status = 5;
                            ReadFinishEvent?.Invoke(item);
                            // execution was already incremented before the step ran, so one is
                            // subtracted to log the number logged at its start.
                            SendLogEvent?.Invoke(1, "TxRx Driver - Timeout at execution: " + (execution - 1).ToString() + " - " + item.Tx_Rx);
                        }
                        catch (Exception e)
                        {
                            item.Status = 2;
                            ReadFinishEvent?.Invoke(item);
                            SendLogEvent?.Invoke(1, "TxRx Driver - Unexpected exception on executing " + (execution - 1).ToString() + " - " + item.Tx_Rx + ": " + e.Message);
                        }
                    }
                }

                SendLogEvent?.Invoke(4, "TxRx Driver - Execution Finish");
                retval = 0;
            }
            catch (TimeoutException)
            {
                // These outer handlers run only for exceptions raised outside the per-item try,
                // such as while ordering the list. They mark every item of the caller's list, in
                // its original order.
                foreach (DriverItem item in items)
                {
                    item.Status = 5;
                    ReadFinishEvent?.Invoke(item);
                }

                SendLogEvent?.Invoke(1, "TxRx Driver - Timeout");
                retval = 5;
            }
            catch (Exception e)
            {
                foreach (DriverItem item in items)
                {
                    item.Status = 2;
                    ReadFinishEvent?.Invoke(item);
                }

                SendLogEvent?.Invoke(1, "TxRx Driver - Unexpected exception on executing: " + e.Message);
                retval = 2;
            }

            return retval;
        }

        /// <summary>
        /// Overwrites item.Length with the byte size of the type, for example 4 for Int32. Both
        /// buffers are local: a send transmits the zero-filled buffer without reading item.Values,
        /// and a receive does not store the bytes on the item.
        /// </summary>
        private void ExchangeFixedSize(DriverItem item, int size)
        {
            byte[] sendBuffer = new byte[size];
            byte[] receiveBuffer = new byte[size];
            item.Length = size;

            if (item.Tx_Rx == "Rx(Receive)")
                Comm.Send_Receive_Message(Client, sendBuffer, ref receiveBuffer, 0, item.Length, 0, 0);
            else if (item.Tx_Rx == "Tx(Send)")
                Comm.Send_Receive_Message(Client, sendBuffer, ref receiveBuffer, item.Length, 0, 0, 0);
        }

        /// <summary>
        /// Performs no I/O: each item gets Status 0 and raises WriteFinishEvent, and the method
        /// returns 0.
        /// </summary>
        public int Write(Configuration config, List<DriverItem> items)
        {
            if (items.Count == 0)
            {
                return 0;
            }

            foreach (DriverItem item in items)
            {
                item.Status = 0;
                WriteFinishEvent?.Invoke(item);
            }

            return 0;
        }

        /// <summary>
        /// Encodes each char's code as two or more uppercase hex digits, with a hyphen only between
        /// pairs. For example, "AB" gives "41-42", and an empty string gives "".
        /// </summary>
        public string ASCII2Hex(string ascii)
        {
            char[] chars = ascii.ToCharArray();
            string hex = "";
            int index = 0;

            foreach (char c in chars)
            {
                int value = Convert.ToInt32(c);
                hex += string.Format("{0:X2}", value);
                if (index < chars.Length - 1)
                    hex += "-";
                index++;
            }

            return hex;
        }

        /// <summary>
        /// Strips hyphens and turns each two-digit pair into the char with that code; for example,
        /// "48-49" gives "HI". An odd number of digits makes Substring throw.
        /// </summary>
        public string Hex2ASCII(string hex)
        {
            StringBuilder builder = new StringBuilder();
            string digits = hex.Replace("-", "");

            for (int i = 0; i < digits.Length; i += 2)
            {
                string pair = digits.Substring(i, 2);
                builder.Append(Convert.ToChar(Convert.ToUInt32(pair, 16)));
            }

            return builder.ToString();
        }
    }
}
