/*
 * Reads and writes Omron PLC tags through libplctag over EtherNet/IP, one DriverItem at a time.
 * Connect only stores the configuration and creates an empty tag cache, and opens nothing on the
 * network. Read and Write create each item's Tag on first use through InitializeTag, which is
 * serialized on a lock object, and cache it keyed by the item. Every library call is started
 * asynchronously and then polled until its status leaves Pending. Each item's outcome is reported
 * through ReadFinishEvent or WriteFinishEvent with a numeric status, and SendLogEvent carries log
 * text. Disconnect aborts and disposes the cached tags and nulls the shared state, so Read and
 * Write return early until Connect runs again.
 */
using libplctag;
using libplctag.DataTypes;
using libplctag.NativeImport;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;

namespace SvDrivers
{
    /// <summary>
    /// Runtime Driver for Omron-njnx class.
    /// </summary>
    public partial class Runtime
    {
        #region ' Publics members '

        #region Delegates 

        #region " Events Delegates "
        /// <summary>
        /// Método delegate que será chamado para ocorrer o evento de terminação de leitura
        /// de item
        /// </summary>
        private ReadFinishHandler? evReadEvent;
        /// <summary>
        /// Método delegate que será chamado para ocorrer o evento de terminação de escrita
        /// de item
        /// </summary>
        private WriteFinishHandler? evWriteEvent;
        /// <summary>
        /// Método delegate que será chamado para ocorrer o evento de envio de log
        /// </summary>
        private SendLogHandler? evSendLogEvent;

        #endregion

        #region " Publics Events "
        /// <summary>
        /// Evento chamado quando um item de leitura específico finaliza
        /// </summary>
        public event ReadFinishHandler? ReadFinishEvent
        {
            // Lock-free subscribe: take a snapshot of the current delegate and build the combined
            // delegate from it. CompareExchange stores the result only if the field still holds
            // that snapshot, and otherwise the loop retries, so two threads subscribing at once
            // can't overwrite each other's handler.
            add
            {
                ReadFinishHandler oldEv;
                ReadFinishHandler comparedEv;
                do
                {
                    oldEv = evReadEvent;
                    // Delegate.Combine with a null snapshot simply returns value, so the first
                    // subscriber becomes the whole invocation list.
                    comparedEv = (ReadFinishHandler?)Delegate.Combine(oldEv, value);
                }
                while ((object?)Interlocked.CompareExchange(ref evReadEvent, comparedEv, oldEv) != oldEv);
            }
            // Same compare-and-swap retry as add. Delegate.Remove returns the snapshot unchanged
            // when value isn't in the list, so removing an unknown handler leaves the field as it
            // is, and removing the last one sets it to null.
            remove
            {
                ReadFinishHandler oldEv;
                ReadFinishHandler comparedEv;
                do
                {
                    oldEv = evReadEvent;
                    comparedEv = (ReadFinishHandler?)Delegate.Remove(oldEv, value);
                }
                while ((object?)Interlocked.CompareExchange(ref evReadEvent, comparedEv, oldEv) != oldEv);
            }
        }

        /// <summary>
        /// Evento chamado quando um item de escrita específico finaliza
        /// </summary>
        public event WriteFinishHandler? WriteFinishEvent
        {
            // Same lock-free combine-and-retry pattern as ReadFinishEvent, applied to the
            // write-finished delegate.
            add
            {
                WriteFinishHandler oldEv;
                WriteFinishHandler comparedEv;
                do
                {
                    oldEv = evWriteEvent;
                    comparedEv = (WriteFinishHandler?)Delegate.Combine(oldEv, value);
                }
                while ((object?)Interlocked.CompareExchange(ref evWriteEvent, comparedEv, oldEv) != oldEv);
            }
            // Lock-free unsubscribe for write notifications, retried until no other thread has
            // changed the field in between.
            remove
            {
                WriteFinishHandler oldEv;
                WriteFinishHandler comparedEv;
                do
                {
                    oldEv = evWriteEvent;
                    comparedEv = (WriteFinishHandler?)Delegate.Remove(oldEv, value);
                }
                while ((object?)Interlocked.CompareExchange(ref evWriteEvent, comparedEv, oldEv) != oldEv);
            }
        }

        /// <summary>
        /// evento chamado quando um log é enviado
        /// </summary>
        public event SendLogHandler? SendLogEvent
        {
            // Same compare-and-swap subscription pattern for log handlers. Every log call in this
            // class checks this field for null before invoking it.
            add
            {
                SendLogHandler oldEv;
                SendLogHandler comparedEv;
                do
                {
                    oldEv = evSendLogEvent;
                    comparedEv = (SendLogHandler?)Delegate.Combine(oldEv, value);
                }
                while ((object?)Interlocked.CompareExchange(ref evSendLogEvent, comparedEv, oldEv) != oldEv);
            }
            // Lock-free removal of a log handler, identical in shape to the other remove
            // accessors.
            remove
            {
                SendLogHandler oldEv;
                SendLogHandler comparedEv;
                do
                {
                    oldEv = evSendLogEvent;
                    comparedEv = (SendLogHandler?)Delegate.Remove(oldEv, value);
                }
                while ((object?)Interlocked.CompareExchange(ref evSendLogEvent, comparedEv, oldEv) != oldEv);
            }
        }

        #endregion

        #endregion

        #region " Class methods "

        /// <summary>
        /// Construtor da classe
        /// </summary>
        public Runtime()
        {
            // InitializeTag locks on this object. The constructor creates it so the first Connect
            // has one even before any Disconnect.
            lockObject = new object();
        }

        /// <summary>
        /// Faz a conexão do driver Omron-njnx com o servidor de destino
        /// </summary>
        /// <param name="config">Configurações de conexão</param>
        /// <returns>0 se a operação for bem sucedida</returns>
        public int Connect(Configuration config)
        {
            // Connect does no network I/O. Tags are opened lazily on the first Read or Write, so a
            // wrong IP only shows up later as per-item initialization failures.
            configuration = config;
            // Disconnect releases the lock object; a new connection needs it again for InitializeTag.
            lockObject ??= new object();
            // Both caches start empty on every Connect, and each item gets its Tag again when it
            // is next accessed.
            stringTags = new Dictionary<DriverItem, Tag<StringPlcMapper, string>>();
            tags = new Dictionary<DriverItem, Tag>();
            // Always returns 0, because nothing here can fail.
            return 0;
        }

        /// <summary>
        /// Indica status da conexão
        /// </summary>
        /// <returns>true, slave is connected</returns>
        public bool IsConnected()
        {
            // Reports only local state: true between Connect and Disconnect, whether or not the
            // PLC is reachable.
            return configuration != null &&
                   tags != null;
        }

        /// <summary>
        /// Execute the closing connection with Omron-njnx server
        /// </summary>
        /// <returns>0 se a operação for bem sucedida</returns>
        public int Disconnect()
        {
            // Stays 0 unless ClearResources throws.
            int returnValue = default;

            try
            {
                ClearResources();
            }
            catch (Exception ex)
            {
                // Status 2 tells the caller that cleanup threw part-way. The exception text is
                // logged at level 1 rather than rethrown.
                returnValue = 2;
                evSendLogEvent?.Invoke(1, $"Omron-njnx - Unexpected exception on disconnect: {ex.Message}");
            }

            return returnValue;
        }

        /// <summary>
        /// Metodo que limpa conexões e objetos
        /// </summary>
        private void ClearResources()
        {
            // Clearing configuration first makes Read and Write return early even if disposing the
            // tags below throws.
            configuration = null;
            if (stringTags != null)
            {
                foreach (KeyValuePair<DriverItem, Tag<StringPlcMapper, string>> item in stringTags)
                {
                    item.Value.Dispose();
                }
                stringTags.Clear();
                stringTags = null;
            }
            if (tags != null)
            {
                foreach (KeyValuePair<DriverItem, Tag> tag in tags)
                {
                    // Abort cancels any operation still pending on the tag before Dispose releases
                    // it.
                    tag.Value.Abort();
                    tag.Value.Dispose();
                }
                tags.Clear();
                tags = null;
            }
            // With tags already null, Read and Write return before they could reach InitializeTag
            // and its lock.
            if (lockObject != null)
            {
                lockObject = null;
            }
        }

        /// <summary>
        /// Retorna o erro correspondente a um código retornado no processo de leitura ou escrita
        /// </summary>
        /// <param name="error">código do erro</param>
        /// <returns>Mensagem de erro correspondente ao código</returns>
        public string? GetErrorInfo(int error)
        {
            // Looks the code up in the shared message table. Codes passed to RaiseFinishEvent in
            // this class, such as 35 or 44, are expected to resolve here.
            if (Diagnostics.ErrorMessages.messages.ContainsKey(error))
            {
                if (Diagnostics.ErrorMessages.messages.TryGetValue(error, out string? retVal))
                    return retVal;
            }

            // Unknown codes yield null rather than a default message.
            return null;
        }

        /// <summary>
        /// Executa leitura das tags configuradas na lista itens à partir os dados de configuração
        /// </summary>
        /// <param name="config">Configuração do driver</param>
        /// <param name="items">Lista de tags a serem lidas</param>
        /// <returns>0 se a operação for bem sucedida</returns>
        public int Read(Configuration config, List<DriverItem> items)
        {
            // Nothing is read when not connected or when there is no list, and 0 is still
            // returned, so callers learn nothing per item in that case.
            if (configuration == null || tags == null || items == null)
                return 0;

            // Start and finish messages go out at log level 4 and error messages at level 1, each
            // tagged with the configured IP.
            evSendLogEvent?.Invoke(4, $"Starting read Omron-njnx items from document '{(configuration == null ? "" : configuration.Ip)}'");
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Each item gets its own try block, so one failing item reports its status and the
            // loop moves on to the next.
            foreach (DriverItem item in items)
            {
                try
                {
                    // Short-circuit: InitializeTag runs only for items not yet cached, and it
                    // checks the cache again under its lock.
                    if (!tags.ContainsKey(item) && !InitializeTag(item))
                    {
                        // InitializeTag has already raised a read finish event with status 3 when
                        // it fails, so the item is reported again here with status 35.
                        RaiseFinishEvent(item, 35, true);
                        continue;
                    }

                    Tag tag = tags[item];
                    // The item's type text is normalized by Helper into the names matched in the
                    // switch below.
                    string tagType = Helper.GetTagType(item.TagType);
                    string itemAddress = item.Name;
                    int quantity;

                    // A missing or non-numeric Quantity, for example "" or "abc", falls back to
                    // reading a single element.
                    if (!int.TryParse(item.Quantity, out quantity))
                        quantity = 1;

                    object? tagValue = null;

                    // ReadAsync only starts the transfer. The thread then sleeps in 30 ms steps
                    // until the status leaves Pending, so Read blocks for the whole round trip of
                    // each item.
                    tag.ReadAsync();
                    while (tag.GetStatus() == Status.Pending)
                        System.Threading.Thread.Sleep(30);
                    Status status = tag.GetStatus();

                    // A non-Ok status is logged with the library's decoded text, and the item
                    // finishes with TagReadFailed and no values.
                    if (status != Status.Ok)
                    {
                        evSendLogEvent?.Invoke(1, $"It wasn't possible to read item '{itemAddress.Trim()}'. Error: '{plctag.plc_tag_decode_error((int)status)}'");
                        RaiseFinishEvent(item, TagReadFailed, true);
                        continue;
                    }

                    // Element i lives at byte offset i * ElementSize. For example, with an element
                    // size of 4 and a quantity of 3, values are taken from offsets 0, 4 and 8 of
                    // the buffer.
                    int tagSize = (int)tag.ElementSize;
                    bool isBit = false;
                    List<object?> lst = new List<object?>();
                    for (int i = 0; i < quantity; i++)
                    {
                        // The type name picks which typed accessor decodes the bytes at each
                        // offset.
                        switch (tagType)
                        {
                            case "BOOL":
                                tagValue = tag.GetBit(i * tagSize);
                                break;
                            case "SINT":
                                tagValue = tag.GetInt8(i * tagSize);
                                break;
                            // Any type name not listed shares this branch with INT, so it is
                            // decoded as a 16-bit signed integer.
                            case "INT":
                            default:
                                tagValue = tag.GetInt16(i * tagSize);
                                break;
                            case "DINT":
                                tagValue = tag.GetInt32(i * tagSize);
                                break;
                            case "LINT":
                                tagValue = tag.GetInt64(i * tagSize);
                                break;
                            case "USINT":
                                tagValue = tag.GetUInt8(i * tagSize);
                                break;
                            case "UINT":
                                tagValue = tag.GetUInt16(i * tagSize);
                                break;
                            case "UDINT":
                                tagValue = tag.GetUInt32(i * tagSize);
                                break;
                            case "ULINT":
                                tagValue = tag.GetUInt64(i * tagSize);
                                break;
                            case "REAL":
                                tagValue = tag.GetFloat32(i * tagSize);
                                break;
                            case "LREAL":
                                tagValue = tag.GetFloat64(i * tagSize);
                                break;
                            // DWORD is decoded as a signed 32-bit value, so values with the top
                            // bit set come back negative.
                            case "DWORD":
                                tagValue = tag.GetInt32(i * tagSize);
                                break;
                            // Strings are decoded with the counted-string layout that
                            // InitializeTag sets up for STRING items.
                            case "STRING":
                                tagValue = tags[item].GetString(i * (int)tags[item].ElementSize);
                                break;
                        }

                        // lst ends up holding one boxed value per element, in element order.
                        lst.Add(tagValue);

                        if (isBit)
                            break;
                    }

                    if (isBit)
                    {
                        if (tagType.Contains("G") || tagType.Contains("L") || tagType.Contains("D"))
                        {
                            RaiseFinishEvent(item, 31, true);
                            continue;
                        }
                        int bitPos = Helper.GetBitPosition(itemAddress);
                        if (bitPos < 0)
                        {
                            evSendLogEvent?.Invoke(1, $"Driver Omron-njnx - Invalid Tag Name to read. '{itemAddress.Trim()}'");
                            RaiseFinishEvent(item, 37, true);
                            continue;
                        }
                        else if ((bitPos + quantity) >= (tagSize * 8))
                        {
                            evSendLogEvent?.Invoke(1, $"Driver Omron-njnx - Invalid bit position to read, considering quantity, tag '{itemAddress.Trim()}' has '{tagSize * 8}' number of bits(starting at '0') and last bit position informed is '{bitPos + quantity}' '.");
                            RaiseFinishEvent(item, 37, true);
                            continue;
                        }

                        byte[] valueBytes;
                        if (tagSize == 1)
                        {
                            byte valueByte = byte.Parse(lst[0].ToString());
                            valueBytes = new[] { valueByte };
                        }
                        else
                        {
                            valueBytes = BitConverter.GetBytes(ushort.Parse(lst[0].ToString()));
                        }

                        int bytePos = 0;

                        lst = new List<object?>();
                        for (int i = 0; i < quantity; i++)
                        {
                            if (bitPos > 7)
                            {
                                bytePos++;
                                bitPos -= 8;
                            }
                            tagValue = (valueBytes[bytePos] & (1 << bitPos)) != 0;
                            lst.Add(tagValue);

                            bitPos++;
                        }
                    }

                    // Success assigns the decoded list, sets status 0 (GoodNonSpecific) and
                    // notifies read subscribers with the item.
                    item.Values = lst;
                    item.Status = GoodNonSpecific;
                    evReadEvent?.Invoke(item);
                }
                catch (Exception ex)
                {
                    // Any exception, for example from a typed accessor reading past the buffer, is
                    // logged and finishes the item with status 5. The exception text itself is not
                    // logged.
                    evSendLogEvent?.Invoke(1, $"It wasn't possible to read item {item.Name} from document '{(configuration == null ? "" : configuration.Ip)}' because it wasn't initialized correctly");
                    RaiseFinishEvent(item, 5, true);
                }
            }

            // The elapsed time covers every item in the list, including the time spent polling.
            sw.Stop();
            evSendLogEvent?.Invoke(4, $"Finishing read Omron-njnx items from document '{(configuration == null ? "" : configuration.Ip)}' in {sw.ElapsedMilliseconds} ms");
            sw = null;

            return 0;
        }

        /// <summary>
        /// Escreve valores em tags configuradas na lista itens
        /// </summary>
        /// <param name="config">Configuração do driver</param>
        /// <param name="items">Lista de tags a serem escritas</param>
        /// <returns>0 se a operação for bem sucedida</returns>
        public int Write(Configuration config, List<DriverItem> items)
        {
            // Returns 0 without touching the items when not connected.
            if (configuration == null || tags == null)
                return 0;

            evSendLogEvent?.Invoke(4, $"Starting write Omron-njnx items from document '{(configuration == null ? "" : configuration.Ip)}'");
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Items are written one after another, each with its own error handling.
            foreach (DriverItem item in items)
            {
                try
                {
                    // Tags are created lazily exactly as in Read. On failure a read finish event
                    // with status 3 comes from InitializeTag, followed by a write finish event
                    // with status 35.
                    if (!tags.ContainsKey(item) && !InitializeTag(item))
                    {
                        RaiseFinishEvent(item, 35, true);
                        continue;
                    }

                    Tag tag = tags[item];
                    string tagType = Helper.GetTagType(item.TagType);
                    string itemAddress = item.Name;
                    Status status;
                    int quantity;
                    // The element size fixes each value's byte offset in the tag buffer, at i *
                    // tagSize.
                    int tagSize = (int)tag.ElementSize;

                    // An unparseable Quantity means a single element is written.
                    if (!int.TryParse(item.Quantity, out quantity))
                        quantity = 1;

                    bool isBit = false;
                    if (!isBit)
                    {
                        // valid starts true, so STRING elements, which are never parsed, always
                        // count as valid.
                        bool valid = true;
                        for (int i = 0; i < quantity; i++)
                        {
                            // Values must hold at least quantity entries. A shorter list throws
                            // here, and the catch below reports status 40.
                            string strValue = item.Values[i].ToString();
                            switch (tagType.ToUpper())
                            {
                                // bool.TryParse accepts only "true" or "false", ignoring case, so
                                // "1" or "0" fails and ends the item with status 45.
                                case "BOOL":
                                    valid = bool.TryParse(strValue, out bool boolValue);
                                    if (valid)
                                        tag.SetBit(i * tagSize, boolValue);
                                    break;
                                case "SINT":
                                    valid = sbyte.TryParse(strValue, out sbyte sintValue);
                                    if (valid)
                                        tag.SetInt8(i * tagSize, sintValue);
                                    break;
                                // Types not listed, DWORD among them, are parsed and written as a
                                // 16-bit signed integer.
                                case "INT":
                                default:
                                    valid = short.TryParse(strValue, out short intValue);
                                    if (valid)
                                        tag.SetInt16(i * tagSize, intValue);
                                    break;
                                case "DINT":
                                    valid = int.TryParse(strValue, out int dintValue);
                                    if (valid)
                                        tag.SetInt32(i * tagSize, dintValue);
                                    break;
                                case "LINT":
                                    valid = long.TryParse(strValue, out long lintValue);
                                    if (valid)
                                        tag.SetInt64(i * tagSize, lintValue);
                                    break;
                                case "USINT":
                                    valid = byte.TryParse(strValue, out byte usintValue);
                                    if (valid)
                                        tag.SetUInt8(i * tagSize, usintValue);
                                    break;
                                case "UINT":
                                    valid = ushort.TryParse(strValue, out ushort uintValue);
                                    if (valid)
                                        tag.SetUInt16(i * tagSize, uintValue);
                                    break;
                                case "UDINT":
                                    valid = uint.TryParse(strValue, out uint udintValue);
                                    if (valid)
                                        tag.SetUInt32(i * tagSize, udintValue);
                                    break;
                                case "ULINT":
                                    valid = ulong.TryParse(strValue, out ulong ulintValue);
                                    if (valid)
                                        tag.SetUInt64(i * tagSize, ulintValue);
                                    break;
                                // float and double TryParse use the current culture, so the
                                // decimal separator expected in the text follows the machine's
                                // settings.
                                case "REAL":
                                    valid = float.TryParse(strValue, out float floatValue);
                                    if (valid)
                                        tag.SetFloat32(i * tagSize, floatValue);
                                    break;
                                case "LREAL":
                                    valid = double.TryParse(strValue, out double doubleValue);
                                    if (valid)
                                        tag.SetFloat64(i * tagSize, doubleValue);
                                    break;
                                // The string is written with the counted layout configured in
                                // InitializeTag, whose AllowFieldResize lets the field take the
                                // new length.
                                case "STRING":
                                    tags[item]?.SetString(i * (int)tags[item].ElementSize, strValue);
                                    break;
                            }
                            // The first value that fails to parse stops the loop. Elements already
                            // set stay in the local buffer but are never sent.
                            if (!valid)
                                break;
                        }
                        if (!valid)
                        {
                            // A parse failure means nothing is written to the PLC. For example,
                            // INT values "5" and "x" with quantity 2 stop at index 1 and end with
                            // status 45.
                            RaiseFinishEvent(item, 45, false);
                            continue;
                        }
                    }
                    else
                    {
                        if (tagType.Contains("G") || tagType.Contains("L") || tagType.Contains("D"))
                        {
                            RaiseFinishEvent(item, 41, false);
                            continue;
                        }
                        tag.ReadAsync();
                        while (tag.GetStatus() == Status.Pending)
                            System.Threading.Thread.Sleep(30);

                        status = tag.GetStatus();
                        if (status != Status.Ok)
                        {
                            evSendLogEvent?.Invoke(1, $"It was not possible to write a bit in tag '{itemAddress.Trim()}'. Error: '{plctag.plc_tag_decode_error((int)status)}'");
                            RaiseFinishEvent(item, 46, true);
                            continue;
                        }

                        int bitPos = Helper.GetBitPosition(itemAddress);
                        if (bitPos < 0)
                        {
                            evSendLogEvent?.Invoke(1, $"Driver Omron-njnx - Invalid bit position in Tag Name to write: '{itemAddress.Trim()}'");
                            RaiseFinishEvent(item, 46, false);
                            continue;
                        }
                        else if ((bitPos + quantity) >= (tagSize * 8))
                        {
                            evSendLogEvent?.Invoke(1, $"Driver Omron-njnx - Invalid bit position to write, considering quantity, tag '{itemAddress.Trim()}' has '{tagSize * 8}' number of bits(starting at '0') and last bit position informed is '{bitPos + quantity}' '.");

                            RaiseFinishEvent(item, 37, true);
                            continue;
                        }

                        byte[] tagBytes = tag.GetBuffer();
                        int bytePos = 0;

                        for (int i = 0; i < quantity; i++)
                        {
                            if (bitPos > 7)
                            {
                                bytePos++;
                                bitPos -= 8;
                            }

                            int bitSelector = 1 << bitPos;

                            int value = (item.Values[i].ToString().ToLower() == "true") ? 1 : 0;
                            tagBytes[bytePos] = (byte)((tagBytes[bytePos] & ~bitSelector) | (((value << bitPos) & bitSelector)));

                            bitPos++;
                        }

                        switch (tagType.ToUpper())
                        {
                            case "SINT":
                                tag.SetInt8(0, (sbyte)tagBytes[0]);
                                break;
                            case "INT":
                                short intValue = BitConverter.ToInt16(tagBytes, 0);
                                tag.SetInt16(0, intValue);
                                break;
                            case "USINT":
                                tag.SetUInt8(0, tagBytes[0]);
                                break;
                            case "UINT":
                                ushort uintValue = BitConverter.ToUInt16(tagBytes, 0);
                                tag.SetUInt16(0, uintValue);
                                break;
                        }
                    }

                    // WriteAsync sends the whole tag buffer, then the thread polls every 30 ms
                    // until the status leaves Pending.
                    tag.WriteAsync();
                    while (tag.GetStatus() == Status.Pending)
                        System.Threading.Thread.Sleep(30);

                    status = tag.GetStatus();
                    // A failed transfer is logged with the decoded library error and the item
                    // finishes as a write with status 44.
                    if (status != Status.Ok)
                    {
                        evSendLogEvent?.Invoke(1, $"It wasn't possible to write tag '{item.Name.Trim()}', Error: {plctag.plc_tag_decode_error((int)status)}");
                        RaiseFinishEvent(item, 44, false);
                        continue;
                    }
                    // On success the item's Values stay as supplied, and only the status is set to
                    // 0 before write subscribers are notified.
                    item.Status = GoodNonSpecific;
                    evWriteEvent?.Invoke(item);
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, and the item finishes as a write with
                    // status 40.
                    evSendLogEvent?.Invoke(1, ex.Message);
                    RaiseFinishEvent(item, 40, false);
                }
            }
            sw.Stop();
            evSendLogEvent?.Invoke(4, $"Finishing write Omron-njnx items from document '{(configuration == null ? "" : configuration.Ip)}' in {sw.ElapsedMilliseconds} ms");
            sw = null;

            return 0;
        }

        /// <summary>
        /// Método que provê a criação (inicialização) das tags que serão acessadas
        /// </summary>
        /// <param name="item">item que será inicializado</param>
        private bool InitializeTag(DriverItem item)
        {
            // Creates, initializes and caches one item's Tag. It returns true when the tag is
            // cached or already was, and false after raising its own finish event.
            bool lockTaken = default;
            string gateway = default!, tagName = default!;
            PlcType plcType = default;
            // A local copy keeps the same object for both Enter and Exit even if Disconnect nulls
            // the field meanwhile.
            object lockObj = lockObject!;
            Tag? tag = default;
            bool isSuccess = false;
            try
            {
                // Passing lockTaken by ref lets the finally block release the monitor only if it
                // was really acquired.
                Monitor.Enter(lockObj, ref lockTaken);
                try
                {
                    // Second check under the lock: another thread may have created this item's tag
                    // between the caller's unlocked check and here.
                    if (tags!.ContainsKey(item))
                    {
                        return true;
                    }

                    tagName = item.Name;
                    gateway = configuration!.Ip;
                    plcType = PlcType.Omron;

                    // The tag is addressed by item name on the configured IP, over EtherNet/IP
                    // with the Omron PLC type. Its element size comes from the item's type and its
                    // timeout from the configuration in milliseconds.
                    tag = new Tag()
                    {
                        Gateway = gateway,
                        Path = $"18,{gateway}",
                        PlcType = plcType,
                        Name = tagName,
                        ElementSize = Helper.GetTagSize(Helper.GetTagType(item.TagType)),
                        Protocol = libplctag.Protocol.ab_eip,
                        Timeout = TimeSpan.FromMilliseconds(configuration.Timeout),
                        AllowPacking = true
                    };

                    // STRING items use a variable-length, count-prefixed layout: a 2-byte length
                    // word, no zero terminator and no padding.
                    if (Helper.GetTagType(item.TagType) == "STRING")
                    {
                        tag.StringIsFixedLength = false;
                        tag.StringIsZeroTerminated = false;
                        tag.StringIsCounted = true;
                        tag.StringCountWordBytes = 2;
                        tag.StringPadBytes = 0;
                        tag.AllowFieldResize = true;
                    }

                    // Initialize is followed by polling every 70 ms until the library leaves
                    // Pending, so the caller blocks for the connection attempt.
                    tag.Initialize();

                    while (tag.GetStatus() == libplctag.Status.Pending)
                    {
                        Thread.Sleep(70);
                    }

                    // A tag that ends in any non-Ok status is not cached, so the same item is
                    // initialized again on the next Read or Write.
                    if (tag.GetStatus() != libplctag.Status.Ok)
                    {
                        evSendLogEvent?.Invoke(1, $"It wasn't possible to read or write item '{item.Name}' from document '{(configuration == null ? "" : configuration.Ip)}' because it wasn't initialized correctly");
                        RaiseFinishEvent(item, 3, true);
                        isSuccess = false;
                    }
                    else
                    {
                        // Only tags that initialized Ok enter the cache that Read and Write index
                        // into.
                        tags.Add(item, tag);

                        isSuccess = true;
                    }
                }
                catch
                {
                    // An exception while building or initializing the tag is reported like a
                    // failed initialization, with status 3.
                    evSendLogEvent?.Invoke(1, $"It wasn't possible to read or write item '{item.Name}' from document '{(configuration == null ? "" : configuration.Ip)}' because it wasn't initialized correctly");
                    RaiseFinishEvent(item, 3, true);
                    isSuccess = false;
                }
            }
            finally
            {
                // The monitor is released on every path, including the early return for an already
                // cached item.
                if (lockTaken)
                {
                    Monitor.Exit(lockObj);
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Método que dispara o evento raised de finalização de item
        /// </summary>
        /// <param name="item">item finalizado</param>
        /// <param name="status">status atribuído ao item</param>
        /// <param name="isRead">true para evento de leitura, false para evento de escrita</param>
        private void RaiseFinishEvent(DriverItem? item, int status, bool isRead)
        {
            // A null item has nothing to report, so no event is raised.
            if (item == null)
            {
                return;
            }

            // Failure events always carry no values, so subscribers must not keep stale data from
            // a previous cycle.
            item.Status = status;
            item.Values = null;

            if (isRead)
            {
                // The handler is copied to a local so that a concurrent unsubscribe between the
                // null check and the call can't leave a null delegate to invoke.
                ReadFinishHandler? onReadFinish = evReadEvent;
                if (onReadFinish == null)
                {
                    return;
                }
                onReadFinish(item);
            }
            else
            {
                // Write failures go through the write delegate, read through the same local-copy
                // pattern.
                WriteFinishHandler? onWriteFinish = evWriteEvent;
                if (onWriteFinish == null)
                {
                    return;
                }
                onWriteFinish(item);
            }
        }

        #endregion

        #endregion

        #region ' Privates members '

        #region " Class fields "

        /// <summary>
        /// Configuração de conexão do driver
        /// </summary>
        private Configuration? configuration;

        /// <summary>
        /// Varíavel usada para controle de tags que serão lidas
        /// </summary>
        private Dictionary<DriverItem, Tag>? tags;

        /// <summary>
        /// Varíavel usada para controle de tags do tipo string que serão acessadas
        /// </summary>
        private Dictionary<DriverItem, Tag<StringPlcMapper, string>>? stringTags;

        /// <summary>
        /// Objeto trava para obrigar métodos a serem executados de forma serializada
        /// </summary>
        private object? lockObject;

        #endregion

        #region " Class constants "

        /// <summary>
        /// Valor do status indica sucesso na operação
        /// </summary>
        private const int GoodNonSpecific = 0;

        /// <summary>
        /// Indica falha conhecida na operação de leitura
        /// </summary>
        private const int TagReadFailed = 34;

        #endregion
        #endregion
    }
}
