using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Exceptions;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace SvDrivers
{
    /// <summary>
    /// Interface to operate in MQTT data network
    /// </summary>
    public partial class Runtime
    {
        private MqttClient client = null; // Client object based in M2Mqtt open source library
        private ReadFinishHandler readFinishHandler = null; // Reference to reading result event handler
        private WriteFinishHandler writeFinishHandler = null; // Reference to writing result event handler
        private SendLogHandler sendLogHandler = null; // Reference to write log event handler
        private Dictionary<string, List<DriverItem>> topics = null; // List of subscribed topics and driver items
        private Dictionary<string, string> values = null; // List of topics and borrowed values
        private Dictionary<ushort, DriverItem> msgIndex = null; // Relation of message indexes with driver items
        private readonly object topicsLock = new object(); // Guards topics and values across threads

        /// <summary>
        /// Event handler of "ReadFinish" events
        /// </summary>
        public event ReadFinishHandler ReadFinishEvent
        {
            add
            {
                ReadFinishHandler oldHandler;
                ReadFinishHandler newHandler;
                ReadFinishHandler currentHandler = readFinishHandler;
                do
                {
                    oldHandler = currentHandler;
                    newHandler = (ReadFinishHandler)Delegate.Combine(oldHandler, value);
                    // This is a lock-free update. If another thread changed the delegate between
                    // the read and the exchange, the loop retries with the newer value.
                    currentHandler = Interlocked.CompareExchange(ref readFinishHandler, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
            remove
            {
                ReadFinishHandler oldHandler;
                ReadFinishHandler newHandler;
                ReadFinishHandler currentHandler = readFinishHandler;
                do
                {
                    oldHandler = currentHandler;
                    // If the handler is not in the list, Remove returns the list unchanged and the
                    // exchange simply stores it again.
                    newHandler = (ReadFinishHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref readFinishHandler, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Event handler of "WriteFinish" events
        /// </summary>
        public event WriteFinishHandler WriteFinishEvent
        {
            add
            {
                WriteFinishHandler oldHandler;
                WriteFinishHandler newHandler;
                WriteFinishHandler currentHandler = writeFinishHandler;
                do
                {
                    oldHandler = currentHandler;
                    newHandler = (WriteFinishHandler)Delegate.Combine(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref writeFinishHandler, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
            remove
            {
                WriteFinishHandler oldHandler;
                WriteFinishHandler newHandler;
                WriteFinishHandler currentHandler = writeFinishHandler;
                do
                {
                    oldHandler = currentHandler;
                    newHandler = (WriteFinishHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref writeFinishHandler, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Event handler for writing log events
        /// </summary>
        public event SendLogHandler SendLogEvent
        {
            add
            {
                SendLogHandler oldHandler;
                SendLogHandler newHandler;
                SendLogHandler currentHandler = sendLogHandler;
                do
                {
                    oldHandler = currentHandler;
                    newHandler = (SendLogHandler)Delegate.Combine(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref sendLogHandler, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
            remove
            {
                SendLogHandler oldHandler;
                SendLogHandler newHandler;
                SendLogHandler currentHandler = sendLogHandler;
                do
                {
                    oldHandler = currentHandler;
                    newHandler = (SendLogHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref sendLogHandler, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Enables the connection with the Mqtt server or broker
        /// </summary>
        /// <param name="config">Configuration properties for driver</param>
        /// <returns>Zero if there are no errors</returns>
        public int Connect(Configuration config)
        {
            int error = 0; // For error handling

            // Check input paremeters
            if (config == null) return 11;
            // The port must be between 1 and 65535; both out-of-range cases return 13.
            if (string.IsNullOrEmpty(config.Ip)) return 12;
            if (config.Port < 1) return 13;
            if (config.Port > 65535) return 13;

            try
            {
                // Create connection variables and structures
                bool hasCredentials = !string.IsNullOrEmpty(config.User);
                bool hasClientCert = !string.IsNullOrEmpty(config.ClientCert);
                // Release any previous client before creating a new one
                Clean();
                // Each Connect starts with empty topic, value and pending-message tables. Items
                // must be read again to resubscribe.
                topics = new Dictionary<string, List<DriverItem>>();
                values = new Dictionary<string, string>();
                msgIndex = new Dictionary<ushort, DriverItem>();

                // Create the communication object and try the connection
                if (hasClientCert)
                {
                    bool isSecureSocket = true;
                    X509Certificate2 clientCert;

                    // An empty password loads the certificate file without a password.
                    if (string.IsNullOrEmpty(config.ClientCertPassword))
                        clientCert = new X509Certificate2(config.ClientCert);
                    else
                        clientCert = new X509Certificate2(config.ClientCert, config.ClientCertPassword);

                    // The TLS connection supplies only the client certificate, with a null CA
                    // certificate argument, and is fixed to TLS 1.2.
                    client = new MqttClient(
                        config.Ip, config.Port,
                        true,
                        null, clientCert,
                        MqttSslProtocols.TLSv1_2,
                        isSecureSocket);
                }
                else
                {
                    client = new MqttClient(config.Ip, config.Port);
                }
                // When no id is configured, a new GUID is appended so each connection gets a
                // unique id. An MQTT broker closes an existing session that uses the same client
                // id.
                string clientId = !string.IsNullOrEmpty(config.ClientId) ? config.ClientId : "QUAMELIN_Smart_View_" + Guid.NewGuid().ToString();
                // These are the three handlers that Clean detaches. They are attached before
                // Connect so nothing raised during the connect is missed.
                client.MqttError += OnMqttError;
                client.MqttMsgPublishReceived += OnMqttMsgPublishReceived;
                client.MqttMsgPublished += OnMqttMsgPublished;
                if (hasCredentials)
                {
                    if (config.WillEnabled)
                    {
                        // Clean session is always true and keep-alive is 60 seconds in both will
                        // variants.
                        client.Connect(
                            clientId, config.User, config.Password,
                            config.WillRetain, config.WillQosLevel, config.WillEnabled,
                            config.WillTopic, config.WillMessage,
                            true, 60);
                    }
                    else
                    {
                        client.Connect(clientId, config.User, config.Password);
                    }
                }
                else
                {
                    if (config.WillEnabled)
                    {
                        client.Connect(
                            clientId, null, null,
                            config.WillRetain, config.WillQosLevel, config.WillEnabled,
                            config.WillTopic, config.WillMessage,
                            true, 60);
                    }
                    else
                    {
                        client.Connect(clientId);
                    }
                }
                bool isConnected = client.IsConnected;

                // Determine if connection is success or not
                error = isConnected ? 0 : 1;
                if (!isConnected)
                {
                    sendLogHandler?.Invoke(1, "Mqtt - Connection not accepted by broker");
                    Clean();
                }
            }
            catch (Exception exc)
            {
                // Any connect failure returns 1 and releases whatever client was already created.
                error = 1;

                // Write the log
                var handler = sendLogHandler;
                // A missing inner exception concatenates as an empty string.
                handler?.Invoke(1, "Mqtt - Unexpected exception on connect: " + exc.Message + ", InnerException: " + exc.InnerException?.ToString());

                // Free the communication resources
                Clean();
            }
            return error;
        }

        /// <summary>
        /// Handle message errors on client object
        /// </summary>
        /// <param name="msg">Message that causes the error or fault</param>
        /// <param name="exc">Exception or data with error details</param>
        private void OnMqttError(MqttMsgBase msg, Exception exc)
        {
            // Do not continue if message is null
            if (msg is null) return;

            // Every exception in this handler is discarded, so none reaches the library's calling
            // thread.
            try
            {
                // This local list shadows the field; the subscribed-topic dictionary is reached
                // through this.topics.
                List<string> topics = new List<string>();

                // Append existing topic to fail a specific topic item
                if (msg is MqttMsgPublish msgPublish) topics.Add(msgPublish.Topic);

                // Append subscription topics to fail specific topic items
                if (msg is MqttMsgSubscribe msgSubscribe)
                {
                    if (msgSubscribe.Topics != null)
                        foreach (string strTopic in msgSubscribe.Topics) topics.Add(strTopic);
                }

                // Append unsubscription topics to fail specific topic items
                if (msg is MqttMsgUnsubscribe msgUnsubscribe)
                {
                    if (msgUnsubscribe.Topics != null)
                        foreach (string strTopic in msgUnsubscribe.Topics) topics.Add(strTopic);
                }

                // Get the message type as a friendly string to notify
                string msgType = this.GetMsgType(msg.Type);
                string strMsg = "";

                // Treatment of specific type exceptions
                string errorInfo = exc is MqttClientException excMqttClient ? excMqttClient.ErrorCode.ToString() : exc.Message;

                if (topics != null && topics.Count > 0)
                {
                    // Treatment of topics
                    foreach (var topic in topics)
                    {
                        strMsg = string.Format("Mqtt - Unexpected exception on {0} topic '{1}': {2}", msgType, topic, errorInfo);

                        // Notify to the log in the client side
                        var sendLogHandler = this.sendLogHandler;
                        sendLogHandler?.Invoke(1, strMsg);

                        // Get all items from same topic
                        if (!string.IsNullOrEmpty(topic) && this.topics.TryGetValue(topic, out var items))
                        {
                            // Iterating in each item
                            foreach (var item in items)
                            {
                                // Update item status
                                SetItemStatus(item, 4, false);
                            }
                        }
                    }
                }
                else
                {
                    // Messages without a topic, such as connect or ping, are logged once.
                    strMsg = string.Format("Mqtt - Unexpected exception on {0}: {1}", msgType, errorInfo);

                    // Notify to the log in the client side
                    var sendLogHandler = this.sendLogHandler;
                    sendLogHandler?.Invoke(1, strMsg);
                }
            }
            catch { }
        }

        /// <summary>
        /// Gets the message type
        /// </summary>
        /// <param name="type">Message type</param>
        /// <returns>Friendly string that describles the message type</returns>
        private string GetMsgType(byte type)
        {
            string msgType;
            // The cases follow the MQTT control packet type numbers; any other value is reported
            // as "mqtt".
            switch (type)
            {
                case 1:
                    msgType = "connect";
                    break;
                case 2:
                    msgType = "connack";
                    break;
                case 3:
                    msgType = "publish";
                    break;
                case 6:
                    msgType = "pubrel";
                    break;
                case 5:
                    msgType = "pubrec";
                    break;
                case 4:
                    msgType = "puback";
                    break;
                case 7:
                    msgType = "pubcomp";
                    break;
                case 8:
                    msgType = "subscribe";
                    break;
                case 9:
                    msgType = "suback";
                    break;
                case 10:
                    msgType = "unsubscribe";
                    break;
                case 11:
                    msgType = "unsuback";
                    break;
                case 12:
                    msgType = "pingreq";
                    break;
                case 13:
                    msgType = "pingresp";
                    break;
                case 14:
                    msgType = "disconnect";
                    break;
                default:
                    msgType = "mqtt";
                    break;
            }
            return msgType;
        }

        /// <summary>
        /// Handle publish message confirmation on client object
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event data</param>
        private void OnMqttMsgPublished(object sender, MqttMsgPublishedEventArgs e)
        {
            // The lock is taken on a copy of the field so that Exit releases the same object even
            // if Clean reassigns msgIndex meanwhile. Removing the id marks the delivery as
            // confirmed, so the pending CheckItemReturn finds nothing and reports no timeout.
            bool lockTaken = false;
            Dictionary<ushort, DriverItem> localMsgIndex = null;
            localMsgIndex = msgIndex;
            try
            {
                Monitor.Enter(localMsgIndex, ref lockTaken);
                // The field is checked again inside the lock because Clean may have set it to
                // null.
                if (msgIndex != null)
                {
                    if (msgIndex.ContainsKey(e.MessageId))
                    {
                        msgIndex.Remove(e.MessageId);
                    }
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(localMsgIndex);
            }
        }

        /// <summary>
        /// Tells if the server is connected or not
        /// </summary>
        /// <returns>True if connection is success</returns>
        public bool IsConnected()
        {
            if (client != null) return client.IsConnected;
            else return false;
        }

        /// <summary>
        /// Ends the communications with the Mqtt server or broker
        /// </summary>
        /// <returns>Zero if there are no errors</returns>
        public int Disconnect()
        {
            int error = 0; // For error handling

            try
            {
                Clean();
            }
            catch (Exception exc)
            {
                error = 2;

                // Write the log
                var handler = sendLogHandler;
                handler?.Invoke(1, "Mqtt - Unexpected exception on disconnect: " + exc.Message);
            }

            // Answer back in synchronous way
            return error;
        }

        /// <summary>
        /// Clean the all class variables of communication items and instances
        /// </summary>
        private void Clean()
        {
            // Events are detached first so no callback runs during teardown. Topics are then
            // unsubscribed before the disconnect. Pending ids are cleared under the lock so that
            // timeout checks report nothing.
            bool lockTaken = false;
            Dictionary<ushort, DriverItem> localMsgIndex = null;

            // Nothing to free if client is not instantiated
            if (client == null) return;

            // All events
            client.MqttError -= new MqttClient.MqttErrorEventHandler(OnMqttError);
            client.MqttMsgPublishReceived -= OnMqttMsgPublishReceived;
            client.MqttMsgPublished -= OnMqttMsgPublished;

            lock (topicsLock)
            {
                // Unsubscribing before to disconnect
                if (topics != null)
                {
                    foreach (string topic in topics.Keys)
                    {
                        // One unsubscribe request is sent per topic.
                        client.Unsubscribe(new string[] { topic });
                    }
                    topics.Clear();
                    topics = null;
                }

                // Clean dictionaries
                if (values != null)
                {
                    values.Clear();
                    values = null;
                }
            }
            localMsgIndex = msgIndex;
            try
            {
                Monitor.Enter(localMsgIndex, ref lockTaken);
                if (msgIndex != null)
                    msgIndex.Clear();
            }
            finally { if (lockTaken) Monitor.Exit(localMsgIndex); }
            msgIndex = null;

            // Disconnecting
            if (client.IsConnected)
                client.Disconnect();
            // With client null, Read and Write answer 14 and IsConnected returns false until the
            // next Connect.
            client = null;
        }

        /// <summary>
        /// Gets the information message about an error according its code
        /// </summary>
        /// <param name="error">Error code</param>
        /// <returns>Information message about the error</returns>
        public string GetErrorInfo(int error)
        {
            // An unknown code returns null.
            if (Errors.TableOfErrors.ContainsKey(error))
                return Errors.TableOfErrors[error];
            else
                return null;
        }

        /// <summary>
        /// Makes the reading procedure
        /// </summary>
        /// <param name="config">Configuration properties for driver</param>
        /// <param name="items">Items to read (will be notified in readFinish event)</param>
        /// <returns>Zero if there are no errors</returns>
        public int Read(Configuration config, List<DriverItem> items)
        {
            int error = 0; // For error handling

            try
            {
                // Determine if the client object is in null
                if (client == null)
                {
                    // With no client, every item is failed with 14 through the read event, and 14
                    // is returned.
                    if (items != null)
                        foreach (DriverItem item in items)
                            SetItemStatus(item, 14, true);
                    return 14;
                }

                // Do not read if items are null
                if (items != null)
                    foreach (DriverItem item in items)
                    {
                        // Check the item status
                        if (string.IsNullOrEmpty(item.Topic))
                        {
                            SetItemStatus(item, 21, true);
                            continue;
                        }
                        // Wildcards are rejected because incoming messages are matched to items by
                        // exact topic key. A wildcard subscription would deliver topics that have
                        // no entry and would be dropped.
                        if (item.Topic.IndexOf('#') != -1 || item.Topic.IndexOf('+') != -1)
                        {
                            SetItemStatus(item, 22, true);
                            continue;
                        }
                        // Topic length is limited to 1 through 65535 characters.
                        if (item.Topic.Length < 1 || item.Topic.Length > 65535)
                        {
                            SetItemStatus(item, 23, true);
                            continue;
                        }

                        // Prepare the topic to be updated locally from broker
                        Subscribe(item);
                    }
            }
            catch (Exception exc)
            {
                error = 3;

                // Write the log
                SendLogHandler handler = sendLogHandler;
                handler?.Invoke(1, "Mqtt - Unexpected exception on read: " + exc.Message);
            }
            return error;
        }

        /// <summary>
        /// Makes the writing procedure
        /// </summary>
        /// <param name="config">Configuration properties for driver</param>
        /// <param name="items">Items to write (will be notified in writeFinish event)</param>
        /// <returns>Zero if there are no errors</returns>
        public int Write(Configuration config, List<DriverItem> items)
        {
            int error = 0; // For error handling

            try
            {
                // Determine if the client object is in null
                if (client == null)
                {
                    // This is the same as Read, but notified through the write event.
                    if (items != null)
                        foreach (DriverItem item in items)
                            SetItemStatus(item, 14, false);
                    return 14;
                }

                // Do not write if items are null
                if (items != null)
                    foreach (DriverItem item in items)
                    {
                        // Check the item status
                        if (string.IsNullOrEmpty(item.Topic))
                        {
                            SetItemStatus(item, 21, false);
                            continue;
                        }
                        if (item.Topic.IndexOf('#') != -1 || item.Topic.IndexOf('+') != -1)
                        {
                            SetItemStatus(item, 22, false);
                            continue;
                        }
                        if (item.Topic.Length < 1 || item.Topic.Length > 65535)
                        {
                            SetItemStatus(item, 23, false);
                            continue;
                        }

                        // Send all the values
                        foreach (var value in item.Values)
                            if (value != null)
                            {
                                // Try to update locally only if a value was changed
                                if (!values.ContainsKey(item.Topic) || !values[item.Topic].Equals(value.ToString()))
                                {
                                    // Publish the value
                                    ushort messageId;
                                    bool lockTaken = false;
                                    Dictionary<ushort, DriverItem> localMsgIndex = null;
                                    localMsgIndex = this.msgIndex;
                                    try
                                    {
                                        // The lock is held across the publish so the confirmation
                                        // handler cannot run before the id is registered.
                                        Monitor.Enter(localMsgIndex, ref lockTaken);
                                        messageId = client.Publish(item.Topic, UTF8Encoding.UTF8.GetBytes(value.ToString()), item.QoS, item.Retain);

                                        // QoS > 0 means guaranteed delivery, so add the message to wait for returnment
                                        if (item.QoS > 0)
                                        {
                                            // Dictionary.Add throws if the same message id is
                                            // already pending. The outer catch then returns 4 and
                                            // the remaining items are skipped.
                                            this.msgIndex.Add(messageId, item);
                                        }
                                    }
                                    finally { if (lockTaken) Monitor.Exit(localMsgIndex); }

                                    // Timer to check if no data is received
                                    if (item.QoS > 0)
                                        CheckItemReturn(messageId);
                                }
                            }

                        // Finish
                        writeFinishHandler?.Invoke(item);
                    }
            }
            catch (Exception exc)
            {
                error = 4;

                // Write the log
                SendLogHandler handler = sendLogHandler;
                handler?.Invoke(1, "Mqtt - Unexpected exception on write: " + exc.Message);
            }
            return error;
        }

        /// <summary>
        /// Check an item returnment
        /// </summary>
        /// <param name="msgId">Message identifier to be checked</param>
        /// <returns>Task that await a delay to check the returnment</returns>
        private async Task CheckItemReturn(ushort msgId)
        {
            // After 5000 ms the write is treated as unconfirmed if its message id is still
            // pending. The item is then reported through the write event with status 31.
            await Task.Delay(5000).ContinueWith((o) =>
            {
                try
                {
                    // Check alive before to write out
                    DriverItem item;
                    bool lockTaken = false;
                    Dictionary<ushort, DriverItem> localMsgIndex = msgIndex;
                    try
                    {
                        Monitor.Enter(localMsgIndex, ref lockTaken);
                        if (msgIndex == null)
                        {
                            return;
                        }
                        else
                        {
                            if (!msgIndex.ContainsKey(msgId))
                            {
                                return;
                            }
                            else
                            {
                                item = msgIndex[msgId];
                            }
                        }
                    }
                    finally { if (lockTaken) Monitor.Exit(localMsgIndex); }

                    // The status is set outside the lock so the write handler never runs while
                    // msgIndex is locked.
                    SetItemStatus(item, 31, false);
                }
                catch
                {
                    // Message id not exists, it has gone
                }
            });
        }

        /// <summary>
        /// Request to subscribe to a topic
        /// </summary>
        /// <param name="item">Item to be updated by event when data is received</param>
        private void Subscribe(DriverItem item)
        {
            // Do not continue if client is not instantiated
            if (client == null) return;

            // Register the item under its topic
            RegisterItem(item);

            // The item is registered before subscribing so that a retained message the broker
            // sends right after the subscription finds its topic in the dictionary. Each Read
            // sends the subscribe request again for topics already registered.
            client.Subscribe(item.Topic, item.QoS);
        }

        /// <summary>
        /// Registers an item in the list of subscribed topics
        /// </summary>
        /// <param name="item">Item to be registered</param>
        private void RegisterItem(DriverItem item)
        {
            List<DriverItem> subscribedTopic = null;

            lock (topicsLock)
            {
                // If topics is null, setup one new
                if (topics == null)
                    topics = new Dictionary<string, List<DriverItem>>();

                // If the values is null, setup one new
                if (values == null)
                    values = new Dictionary<string, string>();

                // Get the existing list of the topic or setup one new
                if (topics.ContainsKey(item.Topic))
                    subscribedTopic = topics[item.Topic];
                else
                    subscribedTopic = new List<DriverItem>();

                // Do not register the item twice
                if (subscribedTopic.Contains(item))
                    return;

                // Register 
                subscribedTopic.Add(item);
                // Assigning by key stores the list for a new topic and is harmless for an existing
                // one.
                topics[item.Topic] = subscribedTopic;
            }
        }

        /// <summary>
        /// Handle subscribed topics publish on client object
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event data</param>
        private void OnMqttMsgPublishReceived(object sender, MqttMsgPublishEventArgs e)
        {
            List<DriverItem> receivedItems;

            // Get value as UTF8
            var value = System.Text.Encoding.UTF8.GetString(e.Message);

            lock (topicsLock)
            {
                // Do not continue if the variable reference is null
                if (topics == null) return;

                // Do not continue if the variable not exists
                if (!topics.ContainsKey(e.Topic)) return;

                // Save value for later use
                if (values.ContainsKey(e.Topic))
                    values[e.Topic] = value;
                else
                    values.Add(e.Topic, value);

                receivedItems = new List<DriverItem>(topics[e.Topic]);
            }

            // Get all items from same topic
            foreach (var item in receivedItems)
            {
                try
                {
                    // Convert value
                    item.Values = new List<object>();
                    item.Values.Add(value);
                    item.Status = 0;
                    this.readFinishHandler?.Invoke(item);
                }
                catch (Exception exc)
                {
                    // Write the log
                    var sendLogHandler = this.sendLogHandler;
                    sendLogHandler?.Invoke(1, "Mqtt - Unexpected exception on message publish received: " + exc.Message);

                    // Update item status
                    SetItemStatus(item, 5);
                }
            }
        }

        /// <summary>
        /// Sets the status and notify the read or write events if it exists
        /// </summary>
        /// <param name="item">Driver item to be notified</param>
        /// <param name="errorCode">Error code to be placed as status</param>
        /// <param name="isRead">Event handle to be notified</param>
        private void SetItemStatus(DriverItem item, int errorCode, bool isRead = true)
        {
            // Do not operate if item is null
            if (item == null) return;

            // Try to notify
            item.Status = errorCode;
            // Values are cleared so that a failed item never carries a stale value to the handler.
            item.Values = null;
            if (isRead)
            {
                var handler = readFinishHandler;
                handler?.Invoke(item);
            }
            else
            {
                var handler = writeFinishHandler;
                handler?.Invoke(item);
            }
        }

        /// <summary>
        /// To attach the publish events or detach them
        /// </summary>
        /// <param name="activate">true: attach, false: detach</param>
        public void Subscribe(bool activate)
        {
            // Nothing to do if client is not instantiated
            if (client == null) return;

            // Removing before adding keeps exactly one registration of each handler, since adding
            // twice would invoke it twice. Removing a handler that is not attached has no effect.
            // MqttError is never touched here.
            if (activate)
            {
                // Detach the events to avoid duplicated handlers
                client.MqttMsgPublishReceived -= OnMqttMsgPublishReceived;
                client.MqttMsgPublished -= OnMqttMsgPublished;

                // Connect the publish events even if there are no topics to subscribe
                client.MqttMsgPublishReceived += OnMqttMsgPublishReceived;
                client.MqttMsgPublished += OnMqttMsgPublished;
            }
            else
            {
                // Detach the publish events
                client.MqttMsgPublishReceived -= OnMqttMsgPublishReceived;
                client.MqttMsgPublished -= OnMqttMsgPublished;
            }
        }
    }
}
