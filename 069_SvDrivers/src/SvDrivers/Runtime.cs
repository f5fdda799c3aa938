/*
 * Drives a PLC through MCProtocol.FX5CPU, reading and writing lists of DriverItem and reporting
 * each item's outcome by setting its Status and Values and raising ReadFinishEvent or
 * WriteFinishEvent, with log lines going out through SendLogEvent. Connect validates the
 * configuration, keeps it and opens the client; Read and Write need a prior Connect that got past
 * validation, because they check the stored client and configuration and use them to reconnect
 * when the link has dropped. Every PLC call is serialized on one shared lock object, so reads and
 * writes from different threads never overlap on the client. Failures are reported as integer
 * status codes whose text GetErrorInfo looks up in Errors.TableOfErrors; Disconnect clears the
 * client and configuration, so later Read or Write calls give status 2 until Connect is called
 * again.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SvDrivers;

public partial class Runtime
{
	
	/// <summary>
	/// Shared monitor for every plc.Read and plc.Write call; it is created in the constructor, so
	/// it is never null when Monitor.Enter uses it.
	/// </summary>
	private object lockObject;
	/// <summary>
	/// driver aux
	/// </summary>
	private MCProtocol.FX5CPU plc;

	/// <summary>
	/// Stored by Connect after validation and used by Read and Write to reconnect; DestroyClient
	/// sets it back to null.
	/// </summary>
	private Configuration? configuration;

	/// <summary>
	/// Set true by a successful Disconnect and reset only when Disconnect throws; Connect leaves it
	/// as it is.
	/// </summary>
	private bool isDisconnected = false;

	/// <summary>
	/// evento quando termina a leitura de uma variavel da configuracao
	/// </summary>
	private ReadFinishHandler? readFinishHandler;

	/// <summary>
	/// evento quando termina a escrita de uma variavel da configuracao
	/// </summary>
	private WriteFinishHandler? writeFinishHandler;

	/// <summary>
	/// evento para enviar logs do driver
	/// </summary>
	private SendLogHandler? sendLogHandler;

	/// <summary>
	/// evento quando termina a leitura de uma variavel da configuracao
	/// </summary>
	public event ReadFinishHandler ReadFinishEvent
	{
		add
		{
			// Lock-free subscribe: combine onto the handler seen, then swap it in only if the
			// field still holds that handler; if another thread changed it in between,
			// CompareExchange returns the newer value and the loop retries with it.
			ReadFinishHandler previous=default(ReadFinishHandler);
			ReadFinishHandler current = readFinishHandler;
			while (true)
			{
				previous = current;
				ReadFinishHandler updated = (ReadFinishHandler)Delegate.Combine((Delegate)previous, (Delegate)value);
				current = Interlocked.CompareExchange(ref readFinishHandler, updated, previous);
				if (current == previous)
				{
					break;
				}
            }
		}
		remove
		{
			// Same compare-and-swap retry as add, using Delegate.Remove; removing a handler that
			// is not subscribed leaves the list unchanged.
			ReadFinishHandler previous=default(ReadFinishHandler);
			ReadFinishHandler current = readFinishHandler;
			while (true)
			{
				previous = current;
				ReadFinishHandler updated = (ReadFinishHandler)Delegate.Remove((Delegate)previous, (Delegate)value);
				current = Interlocked.CompareExchange(ref readFinishHandler, updated, previous);
				if (current == previous)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// evento quando termina a escrita de uma variavel da configuracao
	/// </summary>
	public event WriteFinishHandler WriteFinishEvent
	{
		add
		{
			// Same lock-free compare-and-swap loop as ReadFinishEvent, applied to the write
			// handler field.
			WriteFinishHandler previous=default(WriteFinishHandler);
			WriteFinishHandler current = writeFinishHandler;
			while (true)
			{
				previous = current;
				WriteFinishHandler updated = (WriteFinishHandler)Delegate.Combine((Delegate)previous, (Delegate)value);
				current = Interlocked.CompareExchange(ref writeFinishHandler, updated, previous);
				if (current == previous)
				{
					break;
				}
			}
		}
		remove
		{
			WriteFinishHandler previous=default(WriteFinishHandler);
			WriteFinishHandler current = writeFinishHandler;
			while (true)
			{
				previous = current;
				WriteFinishHandler updated = (WriteFinishHandler)Delegate.Remove((Delegate)previous, (Delegate)value);
				current = Interlocked.CompareExchange(ref writeFinishHandler, updated, previous);
				if (current == previous)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// evento para enviar logs do driver
	/// </summary>
	public event SendLogHandler SendLogEvent
	{
		add
		{
			// Same lock-free compare-and-swap loop as ReadFinishEvent, applied to the log handler
			// field.
			SendLogHandler previous=default(SendLogHandler);
			SendLogHandler current = sendLogHandler;
			while (true)
			{
				previous = current;
				SendLogHandler updated = (SendLogHandler)Delegate.Combine((Delegate)previous, (Delegate)value);
				current = Interlocked.CompareExchange(ref sendLogHandler, updated, previous);
				if (current == previous)
				{
					break;
				}
            }
		}
		remove
		{
			SendLogHandler previous=default(SendLogHandler);
			SendLogHandler current = sendLogHandler;
			while (true)
			{
				previous = current;
				SendLogHandler updated = (SendLogHandler)Delegate.Remove((Delegate)previous, (Delegate)value);
				current = Interlocked.CompareExchange(ref sendLogHandler, updated, previous);
				if (current == previous)
				{
					break;
				}
            }
        }
	}

	/// <summary>
	/// conenct to the equipment
	/// </summary>
	/// <param name="config">config to connect</param>
	public int Connect(Configuration config)
	{
		// Return codes: 0 connected, 1 invalid parameters, 2 Open() failed, 10 an exception was
		// thrown.
		int result = 0;
		try
		{
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, string.Format("CONNECT() - connect start"));
			}
			// The address check only counts dot-separated parts, so any text with exactly three
			// dots passes; ports outside 1..65535 are rejected. A null Ip throws in Split and ends
			// in the catch with result 10.
			if (config == null || config.Port <= 0 || config.Port > 65535 || config.Ip.Split('.', StringSplitOptions.None).Length != 4)
			{
				Runtime.SendLogHandler logHandler = this.sendLogHandler;
				if (logHandler != null)
				{
					logHandler(1, "CONNECT() - Params error");
				}
				result = 1;
			}
			else
			{
				this.configuration = config;
				Runtime.SendLogHandler logHandler2 = this.sendLogHandler;
				if (logHandler2 != null)
				{
					logHandler2.Invoke(4, string.Format("CONNECT() - connecting at {0}:{1}", config.Ip, config.Port));
				}
				// A new client is built on each call, using the configuration just stored.
				this.plc = new MCProtocol.FX5CPU(this.configuration.Ip, this.configuration.Port);
				Runtime.SendLogHandler logHandler3 = this.sendLogHandler;
				if (logHandler3 != null)
				{
					logHandler3.Invoke(4, string.Format("CONNECT() - master sucess"));
				}
				if (!this.plc.Open())
				{
					Runtime.SendLogHandler logHandler4 = this.sendLogHandler;
					if (logHandler4 != null)
					{
						logHandler4.Invoke(4, string.Format("CONNECT() - Error on connection(Open())"));
					}
					// On this path plc and configuration stay set, so a later Read or Write sees
					// IsConnected() false and calls Connect again with the stored configuration.
					result = 2;
				}
				else
				{
					Runtime.SendLogHandler logHandler5 = this.sendLogHandler;
					if (logHandler5 != null)
					{
						logHandler5.Invoke(4, string.Format("CONNECT() - Connected!", Array.Empty<object>()));
					}
				}
			}
		}
		catch (Exception ex)
		{
			Runtime.SendLogHandler logHandler6 = this.sendLogHandler;
			if (logHandler6 != null)
			{
				logHandler6.Invoke(1, "CONNECT() - exception on connect: " + ex.Message);
			}
			// se deu algum erro na conexão encerrar a conexão
			this.DestroyClient();
			result = 10;
		}
		return result;
	}

	/// <summary>
	/// check if the driver are connected
	/// </summary>
	public bool IsConnected()
	{
		// The link counts as up only when a client exists and reports both IsConnected and
		// IsAvailable.
		if (this.plc == null)
		{
			return false;
		}
		if (!this.plc.IsConnected)
		{
			return false;
		}
		return this.plc.IsAvailable;
	}

	/// <summary>
	/// disconnect the driver from the equipment
	/// </summary>
	public int Disconnect()
	{
		// Returns 0 after teardown or 11 if teardown threw.
		int result = 0;
		try
		{
			Runtime.SendLogHandler logHandler = this.sendLogHandler;
			if (logHandler != null)
			{
				logHandler.Invoke(4, string.Format("Disconnect() - Disconnecting", Array.Empty<object>()));
			}
			// Set before teardown because the ReadItem/WriteItem catch blocks log non-timeout
			// exceptions only while this flag is true.
			this.isDisconnected = true;
			// destroi o cliente
			this.DestroyClient();
			Runtime.SendLogHandler logHandler2 = this.sendLogHandler;
			if (logHandler2 != null)
			{
				logHandler2.Invoke(4, string.Format("Disconnect() - Disconnected", Array.Empty<object>()));
			}
			result = 0;
		}
		catch (Exception ex)
		{
			this.isDisconnected = false;
			Runtime.SendLogHandler logHandler3 = this.sendLogHandler;
			if (logHandler3 != null)
			{
				logHandler3.Invoke(1, "Disconnect() - Exception on disconnect" + ex.Message);
			}
			result = 11;
		}
		return result;
	}

	private void DestroyClient()
	{
		// The configuration is cleared even when there is no client, which is what Read and Write
		// test for status 2.
		if (this.plc != null)
		{
			this.plc.Close();
			this.plc = null;
		}
		this.configuration = null;
	}

	/// <summary>
	/// read list
	/// </summary>
	/// <param name="config">config to read</param>
	/// <param name="items">list to read</param>
	public int Read(Configuration config, List<DriverItem> items)
	{
		// Works on the client and configuration stored by Connect. Returns 0 for an empty list or
		// after every item was tried, since the per-item result is in each item's Status; returns
		// 2 or 10 after marking every item with that code and raising ReadFinishEvent for it.
		if (this.sendLogHandler != null)
		{
			this.sendLogHandler.Invoke(4, "READ() - start");
		}
		// caso veio uma lista nula, invalida ou vazia da o fora
		if (items == null || items.Count < 1)
		{
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, "READ() - Empty/null list");
			}
			return 0;
		}
		// caso o config ou o master sejam nulos da o erro de endereco
		if (this.plc == null || this.configuration == null)
		{
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, "READ() - null master/config");
			}
			items.ForEach(new Action<DriverItem>(this.SetReadErrorNullMaster));
			return 2;
		}
		// garantia que esta conectado, caso não inicia uma conexão
		if (!this.IsConnected())
		{
			// Reconnect with the stored configuration; if Connect throws internally it also clears
			// that configuration, so the next Read returns 2.
			if (this.Connect(this.configuration) != 0)
			{
				if (this.sendLogHandler != null)
				{
					this.sendLogHandler.Invoke(4, "READ() - error connection");
				}
				items.ForEach(new Action<DriverItem>(this.SetReadErrorConnection));
				return 10;
			}
		}
		// itera a lista e faz a leitura de casa item
		items.ForEach(new Action<DriverItem>(this.ReadListItem));
		if (this.sendLogHandler != null)
		{
			this.sendLogHandler.Invoke(4, "READ() - end");
		}
		return 0;
	}

	/// <summary>
	/// esse metodo faz a leitura de um item
	/// </summary>
	/// <param name="item">item para ser lido</param>
	private void ReadItem(DriverItem item)
	{
		// Builds the device name from IoName and the part of Address before the dot, e.g. IoName
		// "D" with Address "100.3" reads "D100" and later takes bit 3 of it.
		try
		{
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, string.Format("READITEM() - Start read {0}{1}", item.IoName, item.Address));
			}
			// quebra o endereço dela
			string[] addressParts = item.Address.Split('.', StringSplitOptions.None);
			// pega o io correto
			string deviceName = item.IoName;
			deviceName += addressParts[0];
			int length = item.Length;
			// pega o drive type por extenso
			MCProtocol.Protocol.VarType varType = VarTypeConversion.ValueConverter.GetVarType(item.Type);
			// An unknown type ends with status 3 before any PLC access.
			if (varType == MCProtocol.Protocol.VarType.Unknown)
			{
				if (this.sendLogHandler != null)
				{
					this.sendLogHandler.Invoke(4, "READITEM() - Type error");
				}
				this.SetItemError(item, 3, true);
				return;
			}
			// faz a leitura da variavel
			object? readValue = null;
			// Held only around the PLC call so a write from another thread cannot interleave on
			// the same client.
			object lockObj = this.lockObject;
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(lockObj, ref lockTaken);
				// read from memory
				readValue = this.plc.Read(deviceName, varType, (ushort)length);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(lockObj);
				}
			}
			// A null reply from the client gives status 3, the same code as an unknown type.
			if (readValue == null)
			{
				if (this.sendLogHandler != null)
				{
					this.sendLogHandler.Invoke(4, "READITEM() - Read was null");
				}
				this.SetItemError(item, 3, true);
				return;
			}
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, "values:" + readValue.ToString() + " length:" + length.ToString());
			}
			// caso a leitura tiver dado certo segue com a rotina
			if (addressParts.Length == 2 && varType != MCProtocol.Protocol.VarType.Bit)
			{
				// o endereco indica um bit da palavra lida
				int bitIndex = int.Parse(addressParts[1]);
				item.Values = VarTypeConversion.ValueConverter.GetBit(readValue, bitIndex);
			}
			else
			{
				item.Values = VarTypeConversion.ValueConverter.ToObjectList(readValue);
			}
			// A null first converted value is reported as status 7 rather than as a success.
			if (item.Values[0] == null)
			{
				if (this.sendLogHandler != null)
				{
					this.sendLogHandler.Invoke(4, "READITEM() - Read with error return null");
				}
				this.SetItemError(item, 7, true);
				return;
			}
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, string.Format("READITEM() - calling read finish", Array.Empty<object>()));
			}
			// Status is set to 0 before the handler runs so subscribers see the success code.
			item.Status = 0;
			Runtime.ReadFinishHandler readHandler = this.readFinishHandler;
			if (readHandler != null)
			{
				readHandler(item);
			}
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, string.Format("READITEM() - Sucess read {0}{1}", item.IoName, item.Address));
			}
		}
		catch (Exception ex)
		{
			// A timeout gives status 23. Other exceptions give status 13; they are logged only
			// while isDisconnected is set.
			if (ex is TimeoutException)
			{
				if (this.sendLogHandler != null)
				{
					this.sendLogHandler.Invoke(1, "READITEM() - MCProtocol - Timeout Exception exception on read:");
				}
				this.SetItemError(item, 23, true);
				return;
			}
			// Non-timeout exceptions include a bit index that int.Parse cannot read, which also
			// ends in status 13.
			if (this.isDisconnected)
			{
				if (this.sendLogHandler != null)
				{
					this.sendLogHandler.Invoke(1, "READITEM() - MCProtocol - Exception on read: " + ex.Message);
				}
			}
			this.SetItemError(item, 13, true);
		}
	}

	/// <summary>
	/// write list
	/// </summary>
	/// <param name="config">config to write</param>
	/// <param name="items">list to write</param>
	public int Write(Configuration config, List<DriverItem> items)
	{
		// Same return scheme as Read: 0 for an empty list or after trying every item, 2 for no
		// client or configuration, 10 when reconnecting fails, with every item marked and
		// WriteFinishEvent raised.
		if (this.sendLogHandler != null)
		{
			this.sendLogHandler.Invoke(4, "WRITE() - start");
		}
		if (items == null || items.Count < 1)
		{
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(1, "Empty/null write list");
			}
			return 0;
		}
		if (this.plc == null || this.configuration == null)
		{
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(1, "null master/config");
			}
			items.ForEach(new Action<DriverItem>(this.SetWriteErrorNullMaster));
			return 2;
		}
		// Connect is called only when the link is down; a failed reconnect marks every item with
		// status 10.
		if (!this.IsConnected() && this.Connect(this.configuration) != 0)
		{
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(1, "Error conn");
			}
			items.ForEach(new Action<DriverItem>(this.SetWriteErrorConnection));
			return 10;
		}
		items.ForEach(new Action<DriverItem>(this.WriteListItem));
		if (this.sendLogHandler != null)
		{
			this.sendLogHandler.Invoke(4, "WRITE() - end");
		}
		return 0;
	}

	/// <summary>
	/// write item
	/// </summary>
	/// <param name="item">item to write</param>
	private void WriteItem(DriverItem item)
	{
		// Three write paths: a single bit inside a word when Address has one dot, one string
		// spread over consecutive addresses, or a converted value for every other case.
		try
		{
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, string.Format("Start write {0}{1}", item.IoName, item.Address));
			}
			string[] addressParts = item.Address.Split('.', StringSplitOptions.None);
			string deviceName = item.IoName;
			deviceName += addressParts[0];
			int length = item.Length;
			MCProtocol.Protocol.VarType varType = VarTypeConversion.ValueConverter.GetVarType(item.Type);
			if (addressParts.Length == 2)
			{
				// o endereco indica um bit dentro da palavra
				int bitIndex = int.Parse(addressParts[1]);
				// The outer lock keeps the read, bit change and write-back together, so no other
				// thread's write to the same word lands between them; the inner Monitor.Enter
				// calls on the same object succeed because a monitor can be re-entered by the
				// thread that holds it.
				lock (this.lockObject)
				{
				object? currentValue = null;
				// trava os threads para ler o valor atual
				object lockObj = this.lockObject;
				bool lockTaken = false;
				try
				{
					System.Threading.Monitor.Enter(lockObj, ref lockTaken);
					currentValue = this.plc.Read(deviceName, varType, 1);
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(lockObj);
					}
				}
				if (currentValue == null)
				{
					if (this.sendLogHandler != null)
					{
						this.sendLogHandler.Invoke(4, "WRITEITEM() - Read was null");
					}
					this.SetItemError(item, 3, true);
					return;
				}
				// Only text equal to "true" in any letter case sets the bit: "True" gives 1, while
				// "1" or "yes" gives 0.
				int bitValue = item.Values[0].ToString().ToLower() == "true" ? 1 : 0;
				currentValue = VarTypeConversion.ValueConverter.SetBit(currentValue, bitIndex, bitValue);
				lockObj = this.lockObject;
				lockTaken = false;
				try
				{
					System.Threading.Monitor.Enter(lockObj, ref lockTaken);
					if (!this.plc.Write(deviceName, varType, 1, currentValue))
					{
						if (this.sendLogHandler != null)
						{
							this.sendLogHandler.Invoke(1, "WRITE() - return error");
						}
						this.SetItemError(item, 5, false);
						return;
					}
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(lockObj);
					}
				}
				}
			}
			else if (length > 1 && varType == MCProtocol.Protocol.VarType.String)
			{
				// cada endereco recebe no maximo dois caracteres
				for (int index = 0; index < length; index++)
				{
					if (item.Values[index] == null)
					{
						// A null entry is replaced in item.Values itself and written as an empty
						// string.
						item.Values[index] = "";
					}
					int address = int.Parse(item.Address.Split('.', StringSplitOptions.None)[0]) + index;
					deviceName = item.IoName;
					deviceName += address.ToString();
					string text = item.Values[index].ToString();
					if (text.Length > 2)
					{
						if (this.sendLogHandler != null)
						{
							this.sendLogHandler.Invoke(2, "you are sending more than 2 characters, only the first two will be write.");
						}
						text = text.Substring(0, 2);
					}
					object lockObj = this.lockObject;
					bool lockTaken = false;
					try
					{
						System.Threading.Monitor.Enter(lockObj, ref lockTaken);
						if (!this.plc.Write(deviceName, varType, 1, (object)text))
						{
							if (this.sendLogHandler != null)
							{
								this.sendLogHandler.Invoke(1, "WRITE() - return error");
							}
							// Addresses written earlier in the loop keep their new text; the item
							// is reported as status 5 even though part of it was written.
							this.SetItemError(item, 5, false);
							return;
						}
					}
					finally
					{
						if (lockTaken)
						{
							System.Threading.Monitor.Exit(lockObj);
						}
					}
				}
			}
			else
			{
				if (this.sendLogHandler != null)
				{
					this.sendLogHandler.Invoke(4, "start convert");
				}
				// On this path the device name is the one built from the first part of Address,
				// and the full item length goes to the client.
				object? valueToWrite = VarTypeConversion.ValueConverter.FromObjectList(item.Values, varType);
				if (this.sendLogHandler != null)
				{
					this.sendLogHandler.Invoke(4, "end convert");
				}
				// A conversion that yields null is reported as a write failure, status 5, without
				// touching the PLC.
				if (valueToWrite == null)
				{
					if (this.sendLogHandler != null)
					{
						this.sendLogHandler.Invoke(1, string.Format("convert error return null", Array.Empty<object>()));
					}
					this.SetItemError(item, 5, false);
					return;
				}
				if (this.sendLogHandler != null)
				{
					this.sendLogHandler.Invoke(4, string.Format("deviceName:{0} Type:{1} length:{2} toWrite:{3}", deviceName, varType.ToString(), length.ToString(), valueToWrite.ToString()));
				}
				object lockObj = this.lockObject;
				bool lockTaken = false;
				try
				{
					System.Threading.Monitor.Enter(lockObj, ref lockTaken);
					if (!this.plc.Write(deviceName, varType, (ushort)length, valueToWrite))
					{
						if (this.sendLogHandler != null)
						{
							this.sendLogHandler.Invoke(1, "WRITE() - return error");
						}
						this.SetItemError(item, 5, false);
						return;
					}
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(lockObj);
					}
				}
			}
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, string.Format("Write sucess {0}{1}", item.IoName, item.Address));
			}
			// Reached only when every write on the chosen path succeeded.
			item.Status = 0;
			Runtime.WriteFinishHandler writeHandler = this.writeFinishHandler;
			if (writeHandler != null)
			{
				writeHandler(item);
			}
		}
		catch (Exception ex)
		{
			// A timeout gives status 24. Other exceptions give status 14; they are logged only
			// while isDisconnected is set.
			if (ex is TimeoutException)
			{
				if (this.sendLogHandler != null)
				{
					this.sendLogHandler.Invoke(1, "MCProtocol - Timeout Exception exception on write:");
				}
				this.SetItemError(item, 24, false);
				return;
			}
			if (this.isDisconnected)
			{
				if (this.sendLogHandler != null)
				{
					this.sendLogHandler.Invoke(1, "MCProtocol - Exception on write: " + ex.Message);
				}
			}
			this.SetItemError(item, 14, false);
		}
	}

	/// <summary>
	/// get the erro info
	/// </summary>
	public string? GetErrorInfo(int error)
	{
		string result;
		// Unknown codes give null rather than an exception.
		if (Errors.TableOfErrors.ContainsKey(error) && Errors.TableOfErrors.TryGetValue(error, out result))
		{
			return result;
		}
		return null;
	}

	/// <summary>
	/// Common end for failures: a null item is ignored without raising any event; otherwise the
	/// chosen finish event is raised with the item carrying the status.
	/// </summary>
	private void SetItemError(DriverItem item, int status, bool isRead)
	{
		if (item == null)
		{
			return;
		}
		// Values are cleared on every failure, so for writes the values the caller asked to write
		// are no longer on the item.
		item.Values = null;
		item.Status = status;
		if (isRead)
		{
			Runtime.ReadFinishHandler readHandler = this.readFinishHandler;
			if (readHandler != null)
			{
				readHandler(item);
			}
			return;
		}
		Runtime.WriteFinishHandler writeHandler = this.writeFinishHandler;
		if (writeHandler != null)
		{
			writeHandler(item);
		}
	}

	public Runtime()
	{
        this.lockObject = new object();
	}

	/// <summary>
	/// List callbacks for Read: status 2 when there is no client or configuration, status 10 when
	/// reconnecting failed.
	/// </summary>
	private void SetReadErrorNullMaster(DriverItem item)
	{
		this.SetItemError(item, 2, true);
	}

	private void SetReadErrorConnection(DriverItem item)
	{
		this.SetItemError(item, 10, true);
	}

	/// <summary>
	/// A null entry in the read list is only logged; no event is raised for it.
	/// </summary>
	private void ReadListItem(DriverItem item)
	{
		if (item == null)
		{
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, "READ() - null item");
			}
			return;
		}
		if (this.sendLogHandler != null)
		{
			this.sendLogHandler.Invoke(4, string.Format("READ() => READITEM - ANTES - item:{0}{1}", item.IoName, item.Address));
		}
		this.ReadItem(item);
		if (this.sendLogHandler != null)
		{
			this.sendLogHandler.Invoke(4, string.Format("READ() => READITEM - DEPOIS - item:{0}{1}", item.IoName, item.Address));
		}
	}

	/// <summary>
	/// List callbacks for Write: status 2 when there is no client or configuration, status 10 when
	/// reconnecting failed.
	/// </summary>
	private void SetWriteErrorNullMaster(DriverItem item)
	{
		this.SetItemError(item, 2, false);
	}

	private void SetWriteErrorConnection(DriverItem item)
	{
		this.SetItemError(item, 10, false);
	}

	private void WriteListItem(DriverItem item)
	{
		if (item != null)
		{
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, "WRITE() => WRITEITEM() - item not null START");
			}
			this.WriteItem(item);
			if (this.sendLogHandler != null)
			{
				this.sendLogHandler.Invoke(4, "WRITE() => WRITEITEM() - item not null END");
			}
			return;
		}
		if (this.sendLogHandler != null)
		{
			this.sendLogHandler.Invoke(1, "item NULL");
		}
		// SetItemError returns at once for a null item, so status 15 is not stored anywhere and no
		// WriteFinishEvent is raised; the log line above is the only trace.
		this.SetItemError(item, 15, false);
	}
}
