/*
 * Wraps a single M2Mqtt client so that driver items can be read from and written to MQTT topics.
 * Connect builds the client, over plain TCP or over TLS with a client certificate, and hooks its
 * error, receive and publish-acknowledged events. Read does not fetch values itself: it subscribes
 * each valid topic, and every later message on that topic stores its payload and fires
 * ReadFinishEvent for each item registered there. Write publishes only values that differ from the
 * last payload received on the topic, and watches QoS above 0 publishes for a missing
 * acknowledgement. Three dictionaries hold this shared state, and DisconnectMqtt clears and nulls
 * them.
 */
using SvDrivers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace SvDrivers
{
    /// <summary>
    /// Keeps at most one MqttClient at a time; Read and Write report status 14 when there is no
    /// client, so Connect must succeed before either is called.
    /// </summary>
    public class Runtime
    {
        // Event handlers
        public delegate void SendLogHandler(int severity, string message);
        /// <summary>
        /// Raised per item when a subscribed value arrives or a read fails; the item carries the
        /// result in Status and Values.
        /// </summary>
        public delegate void ReadFinishHandler(DriverItem item);
        /// <summary>
        /// Raised per item after its values are published, after a validation or publish failure,
        /// and after a missing acknowledgement.
        /// </summary>
        public delegate void WriteFinishHandler(DriverItem item);

        // Internal events
        public event ReadFinishHandler ReadFinishEvent;
        public event WriteFinishHandler WriteFinishEvent;
        public event SendLogHandler SendLogEvent;

        // MQTT Lnx vars
        private uPLibrary.Networking.M2Mqtt.MqttClient MqttClient;

        // Regular vars
        private Dictionary<string, List<DriverItem>> mSubscribedTopics;
        /// <summary>
        /// Last payload received per topic, decoded as a UTF-8 string; Write compares against it to
        /// skip publishing a value the broker already holds.
        /// </summary>
        private Dictionary<string, string> mReceivedValues;
        /// <summary>
        /// Message ids of QoS above 0 publishes that have not been acknowledged yet, mapped to
        /// their item; the dictionary is also its own lock object.
        /// </summary>
        private Dictionary<ushort, DriverItem> mPublishedMessages;
        /// <summary>
        /// Guards mSubscribedTopics and mReceivedValues, which the client's receive thread and the
        /// callers of Read, Write and Disconnect all touch.
        /// </summary>
        private readonly object mTopicsLock = new object();

        /// <summary>
        /// Returns 0 on success, 11 for a null configuration, 12 for an empty address, 13 for a
        /// port outside 1..65535 and 1 when the broker refuses the connection or an exception is
        /// thrown during setup or connect.
        /// </summary>
        public int Connect(Configuration config)
        {
            if (config == null)
            {
                return 11;    
            }

            if (String.IsNullOrEmpty(config.Ip))
            {
                return 12;
            }

            // The port must lie in 1..65535: 0 and 70000 both return 13.
            if (config.Port < 1)
            {
                return 13;
            }

            if (config.Port > 65535)
            {
                return 13;
            }

            try
            {
                // Generate a random client ID if not
                // specified.
                string clientId;

                // Credentials are sent only when User is non-empty; Password is passed as it
                // stands in that case.
                bool pwdCredentials = 
                    !String.IsNullOrEmpty(config.User);

                if (String.IsNullOrEmpty(config.ClientId))
                {
                    // A fixed prefix plus a new GUID, so every Connect without a ClientId presents
                    // a different identity to the broker.
                    clientId = "QUAMELIN_Smart_View_" + Guid.NewGuid().ToString();
                }
                else
                {
                    clientId = config.ClientId;
                }

                bool useClientCert = 
                    !String.IsNullOrEmpty(config.ClientCert);

                // Drops any previous client first, and the dictionaries are then recreated, so a
                // second Connect forgets all earlier subscriptions and pending publishes.
                DisconnectMqtt();

                mSubscribedTopics = new Dictionary<string, 
                    List<DriverItem>>();

                mReceivedValues = new Dictionary<string, string>();

                mPublishedMessages = new Dictionary<ushort, DriverItem>();

                // TLS path: secure is true, no CA certificate is given (null), TLS 1.2 is used and
                // the client certificate is sent; useClientCert is always true inside this branch.
                if (useClientCert)
                {
                    System.Security.Cryptography.X509Certificates
                        .X509Certificate2 cert;
                    
                    // X509Certificate2 loads ClientCert as a certificate file, and uses the
                    // password only when one is configured.
                    if (String.IsNullOrEmpty(config.ClientCertPassword))
                    {
                        cert = new System.Security.Cryptography.X509Certificates
                            .X509Certificate2(config.ClientCert);
                    }
                    else
                    {
                        cert = new System.Security.Cryptography.X509Certificates
                            .X509Certificate2(config.ClientCert, 
                            config.ClientCertPassword);
                    }

                    MqttClient = new uPLibrary.Networking.M2Mqtt.MqttClient(
                        config.Ip, 
                        config.Port,
                        true,
                        null,
                        cert,
                        uPLibrary.Networking.M2Mqtt.MqttSslProtocols.TLSv1_2,
                        useClientCert);
                }
                else
                {
                    MqttClient = new uPLibrary.Networking.M2Mqtt.MqttClient(
                        config.Ip, 
                        config.Port);
                }

                if (MqttClient == null)
                {
                    return 1;
                }

                // Register to message received event
                MqttClient.MqttError += MqttError;
                MqttClient.MqttMsgPublishReceived += 
                    MqttMsgPublishReceived;
                MqttClient.MqttMsgPublished += MqttMsgPublished;

                // Four connect variants cover credentials on or off and a last-will message on or
                // off; the will variants request a clean session and a 60-second keep-alive.
                if (!pwdCredentials)
                {
                    if (config.WillEnabled)
                    {
                        MqttClient.Connect(
                            clientId,
                            null,
                            null,
                            config.WillRetain,
                            (byte)config.WillQosLevel,
                            config.WillEnabled,
                            config.WillTopic,
                            config.WillMessage,
                            true,
                            (ushort)60);
                    }
                    else
                    {
                        MqttClient.Connect(clientId);
                    }
                }
                else
                {
                    if (config.WillEnabled)
                    {
                        MqttClient.Connect(
                            clientId,
                            config.User,
                            config.Password,
                            config.WillRetain,
                            (byte)config.WillQosLevel,
                            config.WillEnabled,
                            config.WillTopic,
                            config.WillMessage,
                            true,
                            (ushort)60);
                    }
                    else
                    {
                        MqttClient.Connect(clientId, 
                            config.User, config.Password);
                    }
                }

                // Release the client if the connection was not established
                if (MqttClient != null && !MqttClient.IsConnected)
                {
                    // M2Mqtt can return from Connect without throwing while the broker refused the
                    // session, so IsConnected is checked and the half-built client is torn down.
                    Disconnect();
                    return 1;
                }
            }
            catch (Exception e)
            {
                SendLogEvent?.Invoke(1,
                        $"Mqtt - Unexpected exception on connect: " +
                        $"{e.Message}, " +
                        $"InnerException: " +
                        $"{e.InnerException}");

                // Unhooks the handlers and drops the client so that a failed Connect leaves the
                // same state as no Connect at all.
                DisconnectMqtt();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Collects the topics named by the failed message and logs one line per topic. Every item
        /// subscribed on such a topic gets status 4 through SetReadStatus with readFinish false, so
        /// the item is reported through WriteFinishEvent. The whole body is wrapped in a catch-all,
        /// so nothing thrown here propagates from this handler.
        /// </summary>
        private void MqttError(
            uPLibrary.Networking.M2Mqtt.Messages.MqttMsgBase msg,
            Exception e)
        {
            if (msg == null)
            {
                return;
            }

            string errorDetails;

            // Try for MQTT Connection errors
            try
            {
                // A publish names one topic and a subscribe or unsubscribe names its whole list;
                // any other message type leaves the list empty and takes the general log line.
                var topics = new List<string>();

                var publishMsg = msg as uPLibrary.Networking.M2Mqtt.Messages
                    .MqttMsgPublish;

                if (publishMsg != null)
                {
                    topics.Add(publishMsg.Topic);
                }
                else
                {
                    var subscribeMsg = msg as uPLibrary.Networking.M2Mqtt
                        .Messages.MqttMsgSubscribe;

                    if (subscribeMsg != null)
                    {
                        if (subscribeMsg.Topics != null)
                        {
                            foreach (string topic in subscribeMsg.Topics)
                            {
                                topics.Add(topic);
                            }
                        }
                    }
                    else
                    {
                        var unsubscribeMsg = msg as uPLibrary.Networking.M2Mqtt
                            .Messages.MqttMsgUnsubscribe;

                        if (unsubscribeMsg != null && 
                            unsubscribeMsg.Topics != null)
                        {
                            foreach (string topic in unsubscribeMsg.Topics)
                            {
                                topics.Add(topic);
                            }
                        }
                    }
                }

                string messageType = MqttMessageTypeIntToString(msg.Type);

                var ex = e as uPLibrary.Networking.M2Mqtt.Exceptions
                    .MqttClientException;

                // For MqttClientException the log shows the enum name of its error code; for any
                // other exception it shows the message.
                if (ex != null)
                {
                    errorDetails = ex.ErrorCode.ToString();
                }
                else
                {
                    errorDetails = e.Message;
                }

                if (topics != null && topics.Count > 0)
                {
                    foreach (string topic in topics)
                    {
                        SendLogEvent?.Invoke(1, string.Format(
                            "Mqtt - Unexpected exception on {0} topic '{1}': {2}",
                            messageType, topic, errorDetails));

                        // An empty topic is still logged but cannot be looked up in the
                        // dictionary.
                        if (String.IsNullOrEmpty(topic))
                        {
                            continue;
                        }

                        // Update the status of the items of the topic
                        List<DriverItem> items = null;

                        lock (mTopicsLock)
                        {
                            if (mSubscribedTopics != null &&
                                mSubscribedTopics.TryGetValue(topic, 
                                    out List<DriverItem> topicItems))
                            {
                                // Copies the list under the lock so the status callbacks run
                                // without holding mTopicsLock.
                                items = new List<DriverItem>(topicItems);
                            }
                        }

                        foreach (var item in items ?? Enumerable.Empty<DriverItem>())
                        {
                            SetReadStatus(item, 4, false);
                        }
                    }
                }
                else
                {
                    SendLogEvent?.Invoke(1, string.Format(
                        "Mqtt - Unexpected exception on {0}: {1}",
                        messageType, errorDetails));
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Maps the MQTT control packet type (1 connect through 14 disconnect) to a lowercase name
        /// for log text; any other value becomes "mqtt".
        /// </summary>
        private string MqttMessageTypeIntToString(byte value)
        {
            switch (value)
            {
                case 1: return "connect";
                case 2: return "connack";
                case 3: return "publish";
                case 4: return "puback";
                case 5: return "pubrec";
                case 6: return "pubrel";
                case 7: return "pubcomp";
                case 8: return "subscribe";
                case 9: return "suback";
                case 10: return "unsubscribe";
                case 11: return "unsuback";
                case 12: return "pingreq";
                case 13: return "pingresp";
                case 14: return "disconnect";
                default:
                    return "mqtt";
            }
        }

        /// <summary>
        /// Acknowledgement handler: removing the id tells WaitForMsgPublished that the publish
        /// completed.
        /// </summary>
        private void MqttMsgPublished(object sender, 
            uPLibrary.Networking.M2Mqtt.Messages.MqttMsgPublishedEventArgs e)
        {
            // Locks through a local copy because the field is null after a disconnect, and lock
            // on null throws.
            var tempPublishedMessages = mPublishedMessages;

            if (tempPublishedMessages == null)
            {
                return;
            }

            lock (tempPublishedMessages)
            {
                // Re-checks the field inside the lock, because DisconnectMqtt may have set it to
                // null after the local copy was taken.
                if (mPublishedMessages != null)
                {
                    if (mPublishedMessages.ContainsKey(e.MessageId))
                    {
                        mPublishedMessages.Remove(e.MessageId);
                    }
                }
            }
        }

        /// <summary>
        /// False when no client exists, as after Disconnect or a failed Connect.
        /// </summary>
        public bool IsConnected()
        {
            if (MqttClient != null)
            {
                return MqttClient.IsConnected;
            }

            return false;
        }

        /// <summary>
        /// Returns 0 on success and 2 when teardown throws; the exception is logged, not rethrown.
        /// </summary>
        public int Disconnect()
        {
            try
            {
                DisconnectMqtt();
            }
            catch (Exception e)
            {
                SendLogEvent?.Invoke(1, 
                    $"Mqtt - Unexpected exception on disconnect: {e.Message}");       
                return 2;
            }

            return 0;   
        }

        /// <summary>
        /// Order matters: handlers are detached first so no callback runs during teardown,
        /// subscriptions are released on the broker, the dictionaries are cleared under their
        /// locks, and the client is disconnected or closed. Setting MqttClient to null is what
        /// Read, Write and IsConnected test.
        /// </summary>
        private void DisconnectMqtt()
        {
            if (MqttClient == null)
            {
                return;
            }

            // Unregister event handlers    
            MqttClient.MqttError -= MqttError;            
            MqttClient.MqttMsgPublishReceived -= 
                MqttMsgPublishReceived;
            MqttClient.MqttMsgPublished -= MqttMsgPublished;                

            lock (mTopicsLock)
            {
                // Release subscribed topics
                if (mSubscribedTopics != null)
                {
                    foreach (var topic in mSubscribedTopics.Keys)
                    {
                        MqttClient.Unsubscribe(
                            mSubscribedTopics.Keys.ToArray());
                    }

                    mSubscribedTopics.Clear();
                    mSubscribedTopics = null;
                }

                if (mReceivedValues != null)
                {
                    mReceivedValues.Clear();
                }

                mReceivedValues = null;
            }

            // Locks the same object that Write and MqttMsgPublished lock, so a publish in progress
            // finishes before the map is cleared.
            var tempPublishedMessages = mPublishedMessages;

            if (tempPublishedMessages != null)
            {
                lock (tempPublishedMessages)
                {
                    if (mPublishedMessages != null)
                    {
                        mPublishedMessages.Clear();     
                    }
                }
            }

            mPublishedMessages = null;

            // Disconnect the client
            if (MqttClient.IsConnected)
            {
                MqttClient.Disconnect();                
            }
            else
            {
                // Close and dispose stream
                MqttClient.Close();
            }

            MqttClient = null;
        }

        /// <summary>
        /// Returns the text for an error code from Errors.TableOfErrors, or null for a code it does
        /// not contain.
        /// </summary>
        public string GetErrorInfo(int error)
        {
            if (!Errors.TableOfErrors.ContainsKey(error))
            {
                return null;
            }

            return Errors.TableOfErrors[error];
        }

        /// <summary>
        /// Validates each item and subscribes its topic; values arrive later through
        /// MqttMsgPublishReceived and ReadFinishEvent. Invalid items get status 21 (empty topic),
        /// 22 (wildcard) or 23 (length) with ReadFinishEvent. Returns 14 without a client, 3 when
        /// an exception is caught, otherwise 0.
        /// </summary>
        public int Read(Configuration config, List<DriverItem> items)
        {
            try
            {
                if ((MqttClient == null))
                {
                    foreach (var item in items ?? Enumerable.Empty<DriverItem>())
                    {
                        SetReadStatus(item, 
                            14, 
                            true);
                    }
                    
                    return 14;
                }

                if (items != null)
                {
                    foreach (var item in items)
                    {
                        // Topics with a wildcard are rejected because received messages are
                        // matched by exact topic: "plant/+/temp" gets status 22.
                        if (String.IsNullOrEmpty(item.Topic))
                        {
                            SetReadStatus(item,
                                21,
                                true);
                        }
                        else if (item.Topic.IndexOf('#') != -1 || 
                            item.Topic.IndexOf('+') != -1)
                        {
                            SetReadStatus(item,
                                22,
                                true);
                        }
                        else if (item.Topic.Length < 1 || 
                            item.Topic.Length > 65535)
                        {
                            SetReadStatus(item, 
                                23, 
                                true);
                        }
                        else
                        {
                            // Reading the same item again sends the subscribe to the broker again,
                            // but AddSortedTopic keeps the item only once.
                            SubscribeItem(item);
                        }
                    }   
                }
            }
            catch (Exception e)
            {
                SendLogEvent?.Invoke(1,
                    $"Mqtt - Unexpected exception on read: {e.Message}");       
                return 3;
            }

            return 0;   
        }

        /// <summary>
        /// Publishes each item's values and raises WriteFinishEvent per item. Validation mirrors
        /// Read (21, 22, 23), but failures go through WriteFinishEvent. Returns 14 without a
        /// client, 4 when an exception is caught, otherwise 0.
        /// </summary>
        public int Write(Configuration config, List<DriverItem> items)
        {
            try
            {
                if ((MqttClient == null))
                {
                    foreach (var item in items ?? Enumerable.Empty<DriverItem>())
                    {
                        SetReadStatus(item, 
                            14,
                            false);
                    }
                    
                    return 14;
                }

                if (items != null)
                {
                    foreach (var item in items)
                    {
                        if (String.IsNullOrEmpty(item.Topic))
                        {
                            SetReadStatus(item,
                                21,
                                false);
                        }
                        else if (item.Topic.IndexOf('#') != -1 || 
                            item.Topic.IndexOf('+') != -1)
                        {
                            SetReadStatus(item,
                                22,
                                false);
                        }
                        else if (item.Topic.Length < 1 || 
                            item.Topic.Length > 65535)
                        {
                            SetReadStatus(item, 
                                23, 
                                false);
                        }
                        else
                        {
                            // Each non-null value is published separately as the UTF-8 bytes of
                            // its ToString text.
                            foreach (object value in item.Values ?? Enumerable.Empty<object>())
                            {
                                if (value != null)
                                {
                                    bool changed;

                                    lock (mTopicsLock)
                                    {
                                        // Compared as text against the last received payload: with
                                        // "12" cached, an int 12 gives "12" and is skipped, while
                                        // 13 is published. The cache only changes when a message
                                        // arrives, not on publish.
                                        changed = !mReceivedValues
                                            .ContainsKey(item.Topic) ||
                                                !mReceivedValues[item.Topic]
                                                .Equals(value.ToString());
                                    }

                                    if (changed)
                                    {
                                        ushort msgId;

                                        // Holding this lock across Publish and Add means an
                                        // acknowledgement that arrives at once waits in
                                        // MqttMsgPublished until the id is recorded.
                                        lock (mPublishedMessages)
                                        {
                                            msgId = 
                                                MqttClient.Publish(item.Topic,
                                                    Encoding.UTF8.GetBytes(value
                                                    .ToString()),
                                                    (byte)item.QoS,
                                                    item.Retain);

                                            // QoS 0 publishes get no acknowledgement, so only
                                            // higher levels are tracked. Add throws on a
                                            // duplicate id if a tracked entry with the same
                                            // 16-bit id is still pending.
                                            if (item.QoS > 0)
                                            {
                                                mPublishedMessages
                                                    .Add(msgId, item);    
                                            }
                                        }

                                        if (item.QoS > 0)
                                        {
                                            // Not awaited: Write goes on at once, and the
                                            // acknowledgement check runs on its own about 5
                                            // seconds later.
                                            WaitForMsgPublished(msgId);
                                        }
                                    }
                                }            
                            }

                            // Raised once all values have been tried, whether or not the broker
                            // acknowledged them; Status is not changed on this path.
                            WriteFinishEvent?.Invoke(item);
                        }   
                    }
                }
            }
            catch (Exception e)
            {
                SendLogEvent?.Invoke(1,
                    $"Mqtt - Unexpected exception on write: {e.Message}");       
                return 4;
            }

            return 0;
        }

        /// <summary>
        /// After 5000 ms, an id still present means no acknowledgement arrived: the item gets
        /// status 31, its Values are cleared and WriteFinishEvent fires. Exceptions are swallowed
        /// because nothing awaits this task.
        /// </summary>
        private async Task WaitForMsgPublished(ushort msgId)
        {
            const int TIMEOUT = 5000;

            await Task.Delay(TIMEOUT);

            try
            {
                if (mPublishedMessages != null)
                {
                    lock (mPublishedMessages)
                    {
                        // If contains the message id the publish is not 
                        // done
                        if (mPublishedMessages.ContainsKey(msgId))
                        {
                            var item = mPublishedMessages[msgId];

                            // Update the status for the item
                            SetReadStatus(item, 
                                31, 
                                false);   
                        }   
                    }
                }             
            }
            catch
            { }
        }

        /// <summary>
        /// Shared failure path for reads and writes: records the status, clears Values, and
        /// readFinish picks ReadFinishEvent (true) or WriteFinishEvent (false). A null item is
        /// ignored.
        /// </summary>
        private void SetReadStatus(DriverItem item, int status, 
            bool readFinish)
        {
            if (item == null)
            {
                return;
            }

            item.Status = status;
            item.Values = null;

            if (readFinish)
            {
                ReadFinishEvent?.Invoke(item);
            }
            else
            {
                WriteFinishEvent?.Invoke(item);
            }
        }

        /// <summary>
        /// Subscribes on the broker before recording the item, so an exception from Subscribe
        /// leaves the item unrecorded.
        /// </summary>
        private void SubscribeItem(DriverItem item)
        {
            if (MqttClient == null)
            {
                return;
            }

            MqttClient.Subscribe(item.Topic, 
                (byte)item.QoS);
            lock (mTopicsLock)
            {
                AddSortedTopic(item);
            }
        }

        /// <summary>
        /// Called with mTopicsLock held. Recreates the dictionaries when null, then appends the
        /// item to its topic's list, unless List.Contains already finds it there.
        /// </summary>
        private void AddSortedTopic(DriverItem item)
        {
            if (mSubscribedTopics == null)
            {
                mSubscribedTopics = new 
                    Dictionary<string, List<DriverItem>>();
            }

            if (mReceivedValues == null)
            {
                mReceivedValues = new Dictionary<string, string>();
            }

            if (mSubscribedTopics.ContainsKey(item.Topic))
            {
                List<DriverItem> items = mSubscribedTopics[item.Topic];

                if (!items.Contains(item))
                {
                    items.Add(item);
                    mSubscribedTopics[item.Topic] = items;
                }

                return;
            }

            // Insert an element into this list
            // for the first time
            var subscribedItems = new List<DriverItem>();
            subscribedItems.Add(item);
            mSubscribedTopics.Add(item.Topic, subscribedItems);
        }

        /// <summary>
        /// true re-attaches the receive and acknowledgement handlers; removing them first keeps
        /// each attached once. false detaches them, so incoming values and acknowledgements are
        /// ignored until reactivated. MqttError stays attached in both cases.
        /// </summary>
        public void Subscribe(bool activate)
        {
            if (MqttClient == null)
            {
                return;
            }

            if (activate)
            {
                MqttClient.MqttMsgPublishReceived -= 
                    MqttMsgPublishReceived;
                MqttClient.MqttMsgPublished -= MqttMsgPublished;
                MqttClient.MqttMsgPublishReceived += 
                    MqttMsgPublishReceived;
                MqttClient.MqttMsgPublished += MqttMsgPublished;
            }
            else
            {
                MqttClient.MqttMsgPublishReceived -= 
                    MqttMsgPublishReceived;
                MqttClient.MqttMsgPublished -= MqttMsgPublished;
            }    
        }

        private void MqttMsgPublishReceived(object sender, 
            uPLibrary.Networking.M2Mqtt.Messages.MqttMsgPublishEventArgs e)
        {
            List<DriverItem> topicItems;

            // The payload is taken as UTF-8 text; binary payloads are turned into that text as
            // they stand.
            string value = Encoding.UTF8.GetString(e.Message);

            lock (mTopicsLock)
            {
                if (mSubscribedTopics == null)
                {
                    return;
                }

                // Topics with no registered item are dropped without caching their payload.
                if (!mSubscribedTopics.ContainsKey(e.Topic))
                {
                    return;
                }

                if (mReceivedValues.ContainsKey(e.Topic))
                {
                    mReceivedValues[e.Topic] = value;
                }
                else
                {
                    mReceivedValues.Add(e.Topic, value);
                }

                // The item list is copied and the lock released before callbacks, so a handler may
                // call Read or Write without deadlocking.
                topicItems = new List<DriverItem>(mSubscribedTopics[e.Topic]);
            }

            foreach (var item in topicItems)
            {
                try
                {
                    // Each item receives a new single-element Values list holding the string
                    // payload, with status 0 meaning a good value.
                    item.Values = new List<object>();
                    item.Values.Add(value);
                    item.Status = 0;

                    if (ReadFinishEvent != null)
                    {
                        ReadFinishEvent(item);
                    }
                }
                catch (Exception ex)
                {
                    SendLogEvent?.Invoke(1,
                        $"Mqtt - Unexpected exception " +
                        $"on message publish received: {ex.Message}");    
                    // An exception from one item's handler is logged and that item gets status 5,
                    // and the loop carries on with the remaining items.
                    SetReadStatus(item, 5, true);
                }
            }
        }

        /// <summary>
        /// Every field stays null until Connect runs.
        /// </summary>
        public Runtime()
        {
        }
    }
}
