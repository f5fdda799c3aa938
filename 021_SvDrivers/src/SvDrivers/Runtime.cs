/*
 * Runtime exchanges raw bytes with a device over TCP, UDP or a serial port. Connect picks the
 * transport from the configuration's Type string, opens it, and stores it both in its typed field
 * and in the untyped device field. Read hands that device field to Comm.Send_Receive_Message for
 * each item. Read sorts the items by Order, sizes send and receive buffers from each item's Type,
 * then sends or receives according to Tx_Rx, converting strings to and from dash-separated hex,
 * and raises ReadFinishEvent per item. Write only raises WriteFinishEvent per item. Connect must
 * succeed before Read can talk to a device.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Net;
using comcscloadSV16;

#pragma warning disable CS8604
#pragma warning disable CS8600
#pragma warning disable CS8625
#pragma warning disable CS8602


namespace SvDrivers
{
	/// <summary>
	/// TX RX Driver Runtime
	/// </summary>
	public partial class Runtime
	{
		#region ATTRIBUTES

		private System.Net.Sockets.TcpClient _tcpClient = null ;
		private System.Net.Sockets.UdpClient _udpClient = null ;
		/// <summary>
		/// Set by Connect to whichever transport it opened; Read passes it to Comm as is, and
		/// CloseConnections does not reset it.
		/// </summary>
		object device = null ;
		/// <summary>
		/// Kept from Connect and set to null by CloseConnections; Read and Write take a
		/// configuration parameter but read neither it nor this field.
		/// </summary>
		Configuration _config ;
		System.IO.Ports.SerialPort _serialPort ;
		#endregion

		#region EVENTS

		/// <summary>
		/// Event to throw on each tag read
		/// </summary>
		public event ReadFinishHandler ReadFinishEvent ;

		/// <summary>
		/// Event to throw on each tag write
		/// </summary>
		public event WriteFinishHandler WriteFinishEvent ;
		/// <summary>
		/// Event to send Log to main driver method
		/// </summary>
		public event SendLogHandler SendLogEvent ;

		#endregion

		/// <summary>
		/// Method to connect to the device using the communications parameters
		/// </summary>
		/// <param name="config"> Driver configuration</param>
		/// <returns>0 is OK || 1 is an error</returns>
		public int Connect(Configuration config)
		{
			// Failures while creating a socket, parsing the IP or opening the port are logged here
			// and turned into return value 1; a null config also ends up here.
			try
			{
				_config = config ;

				if(SendLogEvent != null)
					SendLogEvent(SVPC_DRIVERS.DebugLevel.DEBUG_INFO,"Connecting TxRx Driver v1.1");

				// Type is compared exactly and case-sensitively; any other value, including null,
				// takes the final else and returns 1.
				if(_config.Type == "TCP/IP")
				{
					// An existing TCP client that still reports Connected is reused. IsConnected
					// also disposes and nulls a dropped client, so the next line recreates it.
					if(this.IsConnected() && this._tcpClient != null)
						return 0;

					// This constructor resolves the host and connects synchronously, so a host
					// name works here, while the UDP branch needs a literal address.
					this._tcpClient = new System.Net.Sockets.TcpClient(_config.Ip, _config.Port);

					// Timeout is in milliseconds, and zero or negative means 10000. For example,
					// Timeout = 0 gives 10000 and Timeout = 2500 gives 2500.
					this._tcpClient.ReceiveTimeout = this._config.Timeout <= 0? 10000 : this._config.Timeout;
					this._tcpClient.SendTimeout = this._config.Timeout <= 0? 10000 : this._config.Timeout;

					device = this._tcpClient;
				}
				else if (_config.Type == "UDP")
                {
					// The previous UDP client is closed before a new one replaces it; no receive
					// or send timeout is set on UDP.
					if(this._udpClient != null)
					{
						this._udpClient.Close();
						this._udpClient.Dispose();
					}
					this._udpClient = new UdpClient();

					// IPAddress.Parse accepts only a literal address; a host name throws
					// FormatException, which is caught and returns 1.
					IPEndPoint ep = new IPEndPoint(IPAddress.Parse(_config.Ip), _config.Port) ;
					// Connecting a UDP client only fixes the default remote endpoint; no packet is
					// exchanged, so success does not show that the device answers.
					this._udpClient.Connect(ep); 
					device = this._udpClient;
				}
				else if (_config.Type == "Serial")
                {
					if(this._serialPort != null)
					{
						this._serialPort.Close();
						this._serialPort.Dispose();
					}

					this._serialPort = new System.IO.Ports.SerialPort(_config.SerialPort);
					this._serialPort.BaudRate = _config.BaudRate;
					// Converters map the configuration's text values to the SerialPort enums and
					// the RTS flag.
					this._serialPort.Parity = Converters.ConvertStringToParity(_config.Parity);
					this._serialPort.DataBits = _config.DataBits;
					this._serialPort.StopBits = Converters.ConvertStringToStopBits(_config.StopBits);
					this._serialPort.RtsEnable = Converters.ConvertStringToRtsEnable(_config.RtsControl);

					this._serialPort.ReadTimeout = this._config.Timeout <= 0? 10000 : this._config.Timeout;
					this._serialPort.WriteTimeout = this._config.Timeout <= 0? 10000 : this._config.Timeout;

					// Open throws if the port is missing or already in use, which leads to return
					// value 1.
					this._serialPort.Open();

					device = this._serialPort;
				}
				else
				{
					if(SendLogEvent != null)
						SendLogEvent(SVPC_DRIVERS.DebugLevel.DEBUG_ERROR,"TxRx Driver - Could not connect");
					return 1;
				}

				return 0;
			}
			catch(Exception e)
            {
				if(SendLogEvent != null)
					SendLogEvent(SVPC_DRIVERS.DebugLevel.DEBUG_ERROR, "TxRx Driver - Unexpected exception on connect: " + e.Message);
			}
			return 1;
			
		}

		/// <summary>
		/// Method to check if the driver is connected to the device
		/// </summary>
		/// <returns>True-Connected, False-Disconnected</returns>
		public bool IsConnected()
		{
			// TCP is checked first. When a TCP client exists, the UDP and serial fields are never
			// consulted.
			if (this._tcpClient != null)
			{
				try
				{
					// Connected reflects the last socket operation, not a live probe of the peer.
					if(this._tcpClient.Connected)
						return true;
					else
                    {
						// A dropped client is released and nulled here, so Connect builds a fresh
						// one instead of reusing it.
						this._tcpClient.Close();
						this._tcpClient.Dispose();
						this._tcpClient = null;
						return false;
					}
				}
				catch (SocketException)
				{
					return false;
				}
				catch(ObjectDisposedException)
	            {
					return false;
				}
			}
			else if (this._udpClient != null && this._udpClient.Client != null)
			{
				// For a connected UDP socket this is true from Connect onward, whether or not the
				// device is reachable.
				return this._udpClient.Client.Connected;
			}

			if (this._serialPort != null)
				return this._serialPort.IsOpen;
			return false;
		}

		/// <summary>
		/// Method to disconnect from the driver
		/// </summary>
		/// <returns>0 OK || 4 Error</returns>
		public int Disconnect()
		{
			try
			{
				if(SendLogEvent != null)
					SendLogEvent(SVPC_DRIVERS.DebugLevel.DEBUG_INFO,"TxRx Driver - Disconnecting...");

				this.CloseConnections();
                
				return 0;
			}
			catch(Exception e)
            {
				if(SendLogEvent != null)
					SendLogEvent(SVPC_DRIVERS.DebugLevel.DEBUG_ERROR,"TxRx Driver - Unexpected exception on disconnect: " + e.Message);
				return 4;
			}
		}

		/// <summary>
		/// Closes and releases every open connection
		/// </summary>
		private void CloseConnections()
		{
			// Each transport is closed in turn. If one throws, the later ones stay open and
			// Disconnect returns 4.
			if (this._tcpClient != null)
			{
				this._tcpClient.Close();
				this._tcpClient.Dispose();
				this._tcpClient = null ;
			}
			if (this._udpClient != null)
			{
				this._udpClient.Close();
				this._udpClient.Dispose();
				this._udpClient = null ;
			}
			if (this._serialPort != null)
			{
				this._serialPort.Close();
				this._serialPort.Dispose();
				this._serialPort = null ;
			}

			//Clear
			_config = null;
		}

		/// <summary>
		/// Method to check the error cause
		/// </summary>
		/// <param name="error"></param>
		/// <returns>Error Cause</returns>
		public string GetErrorInfo(int error)
		{
			// Unknown codes return null instead of throwing.
			if(!Errors.TableOfErrors.ContainsKey(error))
				return null;
			return Errors.TableOfErrors[error];
		}

        #region READ AND WRITE METHODS

        /// <summary>
        /// Method to read the items from the device
        /// </summary>
        /// <param name="config"> Driver Configuration</param>
        /// <param name="items"> List of Driver Items</param>
        /// <returns></returns>
        public int Read(Configuration config, List<DriverItem> items)
		{	
			//Skip if no data
			if(items.Count == 0)
				return 0;

			byte[] rtuFrame ;	//store tx
			byte[] responseFrame ; // store rx

			// A 1-based counter used only in log lines.
			int i =1;
			try
			{
				this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Execution Init");

				// OrderBy is a stable sort, so items with equal Order keep their list order.
				var orderedItems = items.OrderBy(x => x.Order).ToList();
				this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Number of lines: " + orderedItems.Count);

				// String literals are interned, so every Runtime instance in the process locks the
				// same object, and their exchanges run one at a time.
				lock("TxRx")
                {
					foreach(DriverItem currentItem in orderedItems)
					{
						// A fresh list per item; only the two string Rx cases assign it to Values.
						List<Object> values = new List<object>();
						this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Execution: " + i + " - " + currentItem.Tx_Rx);
						i++;

						// Type strings are matched exactly. An unknown type does no exchange but
						// still raises ReadFinishEvent.
						switch (currentItem.Type)
						{
							case "Byte(8 bits)":

							// For the fixed-size types, Length is overwritten with the size. Rx
							// passes 0 bytes to send and Length to receive; Tx does the reverse.
							// The send buffer stays all zero, and no result is stored in Values.
							rtuFrame = new byte[1] ;
							responseFrame = new byte[1] ;

							currentItem.Length = 1;

							switch(currentItem.Tx_Rx)
							{
								case "Rx(Receive)":
									Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, 0, currentItem.Length, 0, 0) ;
									break;
								case "Tx(Send)":
									Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, currentItem.Length, 0, 0, 0) ;
									break;
							}

							break;

							case "Int16(16 bits)":

							rtuFrame = new byte[2] ;
							responseFrame = new byte[2] ;

							currentItem.Length = 2;

							switch(currentItem.Tx_Rx)
							{
								case "Rx(Receive)":
									Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, 0, currentItem.Length, 0, 0) ;
									break;
								case "Tx(Send)":
									Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, currentItem.Length, 0, 0, 0) ;
									break;
							}
							

							break;

							case "Int32(32 bits)":

							rtuFrame = new byte[4] ;
							responseFrame = new byte[4] ;

							currentItem.Length = 4;

							switch(currentItem.Tx_Rx)
							{
								case "Rx(Receive)":
									Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, 0, currentItem.Length, 0, 0) ;
									break;
								case "Tx(Send)":
									Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, currentItem.Length, 0, 0, 0) ;
									break;
							}
							

							break;

							case "Int64(64 bits)":

							rtuFrame = new byte[8] ;
							responseFrame = new byte[8] ;

							currentItem.Length = 8;

							switch(currentItem.Tx_Rx)
							{
								case "Rx(Receive)":
									Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, 0, currentItem.Length, 0, 0) ;
									break;
								case "Tx(Send)":
									Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, currentItem.Length, 0, 0, 0) ;
									break;
							}
							
							break;

							case "String(x Bytes)":

							// The configured Length sizes both buffers; a negative Length throws
							// here and is caught.
							rtuFrame = new byte[currentItem.Length] ;
							responseFrame = new byte[currentItem.Length];

							switch(currentItem.Tx_Rx)
							{
								case "Rx(Receive)":

									Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, 0, currentItem.Length, 0, 0) ;

									// BitConverter.ToString gives uppercase pairs joined by
									// dashes, e.g. {0x41, 0x0A} becomes "41-0A".
									string responseMessage = BitConverter.ToString(responseFrame);
									values.Add(responseMessage);
									currentItem.Values = values;
								
									this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Rx:" + responseMessage);

									break;

								case "Tx(Send)":

									// An empty Values list throws on index 0 and falls to the
									// catch. The value is expected as hex text such as "41-0A" or
									// "410A".
									if(currentItem.Values!=null && currentItem.Values[0] !=null){

										string asciiString = currentItem.Values[0].ToString();
										this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Tx tag value: " + asciiString);
										string hexString = currentItem.Values[0].ToString().Replace("-","");
										hexString = hexString.ToUpper();
										// Each two hex characters become one byte at index j/2, so
										// "410A" yields 0x41, 0x0A. An odd digit count or more
										// than Length bytes throws. A shorter value leaves the
										// trailing bytes zero, and Length bytes are still sent.
										for (int j = 0; j < hexString.Length; j += 2)
											rtuFrame[j / 2] = Convert.ToByte(hexString.ToString().Substring(j, 2), 16);


										Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, currentItem.Length, 0, 0, 0) ;


										this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Tx:" + hexString);

									}
									else 
                                    {
										this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Tx tag value: Null");
									}
									
									break;
							}
							break;
							
							case "String(ASCII)":
							
							rtuFrame = new byte[currentItem.Length] ;
							responseFrame = new byte[currentItem.Length] ;

							switch(currentItem.Tx_Rx)
							{
								case "Rx(Receive)":

									Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, 0, currentItem.Length, 0, 0) ;
									string responseMessage = BitConverter.ToString(responseFrame);
									this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Rx: " + responseMessage);
									// Hex2ASCII turns the dashed hex back into characters, e.g.
									// "48-69" becomes "Hi".
									responseMessage = Hex2ASCII(responseMessage); 
									values.Add(responseMessage);
									currentItem.Values = values;
								
									this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Rx Hex2ASCII:" + responseMessage);

								break;
								case "Tx(Send)":

								if(currentItem.Values!=null && currentItem.Values[0] !=null){

									int length;

									// Only a real string is clamped. Any other value uses the full
									// Length, so Substring throws if its ToString is shorter.
									string s = currentItem.Values[0] as string;
									if(s != null)
									{
										// With Length 4, "Hello" gives length 4 ("Hell"), while
										// "Hi" gives 2.
										length = s.Length > currentItem.Length ? currentItem.Length : s.Length;
										this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Tx tag value is a string");
									}
									else
                                    {
										length = currentItem.Length;
										this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Tx tag value is not a string");
									}
									string asciiString = currentItem.Values[0].ToString().Substring(0, length);
									this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Tx tag value: " + asciiString);
									// "Hell" becomes "48-65-6C-6C". A character above U+00FF
									// yields more than two digits and shifts the byte pairs.
									string hexString = ASCII2Hex(asciiString);
									this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Tx ASCII2Hex: " + hexString);
									hexString = hexString.Replace("-","");
									hexString = hexString.ToUpper();

									for (int j = 0; j < hexString.Length; j += 2)
										rtuFrame[j / 2] = Convert.ToByte(hexString.ToString().Substring(j, 2), 16);
									// Only length bytes are sent, which may be fewer than the
									// buffer's Length.
									Comm.Send_Receive_Message(this.device, rtuFrame, ref responseFrame, length, 0, 0, 0) ;

									this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Tx: " + hexString);

								}
								else 
                                {
									this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Tx tag value: Null"); 
								}
								
								break;
							}
							
							break;

							default:

							break;
						}
						
						// Raised after the exchange for every item, whatever its type or
						// direction.
						ReadFinishEvent?.Invoke(currentItem);

					}
				}

				this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_INFO, "TxRx Driver - Execution Finish");
				return 0;
			}
			catch(Exception e)
            {
				// This loop walks the original unsorted list, so items already reported before the
				// exception are raised a second time; the method then returns 2.
				foreach(DriverItem currentItem in items)
                {
					ReadFinishEvent?.Invoke(currentItem);
				}
				this.SendLogEvent?.Invoke(SVPC_DRIVERS.DebugLevel.DEBUG_ERROR, "TxRx Driver - Unexpected exception on executing: " + e.Message);
				return 2;
			}
		}

		/// <summary>
		/// Method to write into the device
		/// </summary>
		/// <param name="config">Driver Configuration</param>
		/// <param name="items">Items used to write</param>
		/// <returns>Success value</returns>
		public int Write(Configuration config, List<DriverItem> items)
		{
			//Skip if no data
			if(items.Count == 0)
				return 0;

			// No transport is used; every item is reported and 0 is returned.
			foreach(DriverItem currentItem in items)
            {
				WriteFinishEvent?.Invoke(currentItem);
			}
			return 0;
		}

		#endregion

		#region OTHER

		#endregion

		#region COMMUNICATION

		/// <summary>
		/// Writes each character's code as at least two uppercase hex digits joined by dashes, e.g.
		/// "Hi" gives "48-69" and empty input gives "". This is the same shape
		/// BitConverter.ToString produces.
		/// </summary>
		public string ASCII2Hex(string ascii)
        {
			char[] chars = ascii.ToCharArray();

			string hex = "";

			for(
				int i=0;
				i<chars.Length;
				i++
				)
            {
				int n = Convert.ToInt32(chars[i]);
				hex = hex + String.Format("{0:X2}",n);

				if(i < chars.Length - 1)
					hex = hex  + "-";
            }

			return hex;

        }

		/// <summary>
		/// Strips the dashes and turns each hex pair into a character code. An odd digit count
		/// throws ArgumentOutOfRangeException, and non-hex text throws FormatException.
		/// </summary>
		public string Hex2ASCII(string hex)
        {
			hex = hex.Replace("-","");
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < hex.Length; i += 2)
            {
				string hs = hex.Substring(i, 2);
				sb.Append(Convert.ToChar(Convert.ToUInt32(hs, 16)));
			}
			
			return sb.ToString();
        }

		#endregion
	}
}
