/*
 * Wraps an M2Mqtt client as a driver that reads and writes items by MQTT topic. Connect validates
 * the configuration, builds a plain or TLS client, hooks its callbacks and connects. Read
 * subscribes each valid item's topic, and each incoming message is later pushed to every item
 * registered under that topic through ReadFinishEvent. Write publishes each value as UTF-8 text
 * and tracks QoS > 0 message ids until the broker confirms them or a 5-second timer reports them.
 * The subscription, last-value and message-id maps are rebuilt by Connect and discarded by
 * CleanUp; syncLock guards the first two, while messageNumbers is locked on itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
using uPLibrary.Networking.M2Mqtt.Exceptions;

namespace SvDrivers
{
  public partial class Runtime
  {
    /// <summary>
    /// Null before Connect and after CleanUp; Read and Write report status 14 for every item while
    /// it is null.
    /// </summary>
    private MqttClient client;
    /// <summary>
    /// Maps an exact topic string to the items that receive its messages; AddSubscriptionLocked
    /// never adds the same item object twice under one topic.
    /// </summary>
    private Dictionary<string, List<DriverItem>> subscriptions;
    /// <summary>
    /// Holds the latest decoded payload per topic, overwritten by every received message; guarded
    /// by syncLock.
    /// </summary>
    private Dictionary<string, string> lastPublished;
    /// <summary>
    /// Maps the id of each QoS &gt; 0 publish to its item; the entry is removed either by the
    /// broker's confirmation or by the 5-second timeout, whichever comes first.
    /// </summary>
    private Dictionary<ushort, DriverItem> messageNumbers;
    private readonly object syncLock = new object();

    /// <summary>
    /// Log calls in this class pass 1 for exceptions and 4 for progress messages.
    /// </summary>
    public event ReadFinishHandler ReadFinishEvent;
    public event WriteFinishHandler WriteFinishEvent;
    public event SendLogHandler SendLogEvent;

    //Connect
    public int Connect(Configuration config)
    {
      // Each event is copied to a local before the null check, so a handler removed on another
      // thread between the check and the call cannot cause a null invocation.
      SendLogHandler l = SendLogEvent;
      if (l != null)
        l(4, System.Reflection.Assembly.GetExecutingAssembly().Location);

      // Validation codes 11, 12 and 13 are returned before an existing connection is touched, so a
      // bad configuration leaves the current client running.
      if (config == null)
        return 11;

      if (string.IsNullOrWhiteSpace(config.Ip))
        return 12;

      // For example, port 0 or 70000 returns 13.
      if (config.Port < 1 || config.Port > 65535)
        return 13;

      try
      {
        // Reconnecting tears down the old client first, which drops every existing subscription,
        // so Read has to subscribe again.
        if (client != null)
        {
          CleanUp();
        }

        bool auth = !string.IsNullOrWhiteSpace(config.User);

        bool hasClientCert = !string.IsNullOrWhiteSpace(config.ClientCert);
        // A client certificate forces TLS even when UseTLS is "false"; a value that bool.TryParse
        // rejects, such as "yes", counts as false.
        bool initTls = hasClientCert || ParseBoolOrDefault(config.UseTLS, false);

        // Without a configured id, each Connect uses a fixed prefix plus a new GUID, so the broker
        // sees a different client id every time.
        string clientId = string.IsNullOrWhiteSpace(config.ClientId)
          ? "QUAMELIN_Smart_View_" + Guid.NewGuid().ToString()
          : config.ClientId;

        // The maps are reset before the client exists, so callbacks fired right after connecting
        // find empty, non-null state.
        subscriptions = new Dictionary<string, List<DriverItem>>();
        lastPublished = new Dictionary<string, string>();
        messageNumbers = new Dictionary<ushort, DriverItem>();

        // Build a client either with or without TLS and optional certificates
        if (initTls)
        {
          X509Certificate2 clientCert = null;

          if (hasClientCert)
          {
            // An empty password loads the certificate file without one.
            if (string.IsNullOrWhiteSpace(config.ClientCertPassword))
              clientCert = new X509Certificate2(config.ClientCert);
            else
              clientCert = new X509Certificate2(config.ClientCert, config.ClientCertPassword);

            SendLogHandler loadCertLogger = SendLogEvent;
            if (null != loadCertLogger)
              loadCertLogger(4,
                $"Mqtt - Client certificate loaded. Subject='{clientCert.Subject}', HasPrivateKey={clientCert.HasPrivateKey}");
          }

          SendLogHandler tlsLogger = SendLogEvent;
          if (null != tlsLogger)
            tlsLogger(4, "Mqtt - TLS enabled. ClientCert=" + (hasClientCert ? "Yes" : "No"));

          // Secure client limited to TLS 1.2, carrying the client certificate when one was loaded.
          client = new MqttClient(config.Ip, config.Port, true, null, clientCert, MqttSslProtocols.TLSv1_2, null, null, true);
        }
        else
        {
          SendLogHandler logger = SendLogEvent;
          if (null != logger)
            logger(4, "Mqtt - TLS disabled. Using plain TCP connection using IP and Port.");

          client = new MqttClient(config.Ip, config.Port);
        }

        // Hook events
        client.MqttMsgPublishReceived += MqttMsgPublishReceived;
        // All three handlers are attached before connecting, so errors and confirmations raised
        // during or right after the connect reach this class; CleanUp detaches them again.
        client.MqttMsgPublished += MqttMsgPublished;
        client.MqttError += MqttError;

        SendLogHandler log = SendLogEvent;
        if (log != null)
        {
          log(4,
            $"Mqtt - Connecting to '{config.Ip}:{config.Port}' with TLS={initTls}, Auth={auth}, ClientCert={hasClientCert}");
        }

        // Establish Connection
        if (auth)
        {
          // With a Will, the long Connect overload sends clean session true and a 60-second
          // keep-alive; without authentication the user name and password are passed as null.
          if (config.WillEnabled)
            client.Connect(clientId, config.User, config.Password,
                            config.WillRetain, config.WillQosLevel, config.WillEnabled, config.WillTopic, config.WillMessage,
                            true, 60);
          else
            client.Connect(clientId, config.User, config.Password);
        }
        else
      if (!config.WillEnabled)
          client.Connect(clientId);
        else
          client.Connect(clientId,
                          null, null,
                          config.WillRetain, config.WillQosLevel, config.WillEnabled, config.WillTopic, config.WillMessage,
                          true, 60);

        // If the library returns without an exception but is not connected, the client is torn
        // down while the method still returns 0, so IsConnected is what tells the two outcomes
        // apart.
        if (client != null && !client.IsConnected)
          Disconnect();

        return 0;
      }
      catch (Exception ex)
      {
        // The log includes the exception type and any inner exception, then the partly built state
        // is cleared and 1 is returned.
        SendLogHandler log = SendLogEvent;
        if (log != null)
          log(1, "Mqtt - Unexpected exception on connect: " + ex.GetType().FullName + ": " + ex.Message
                                 + ", InnerException: " + (ex.InnerException != null ? ex.InnerException.GetType().FullName + ": " + ex.InnerException.Message : "null"));

        CleanUp();

        return 1;
      }
    }

    /// <summary>
    /// For example, "TRUE" gives true, while "1" or "  " gives defaultValue.
    /// </summary>
    private bool ParseBoolOrDefault(string text, bool defaultValue)
    {
      // Treat null/empty as the provided default
      if (string.IsNullOrWhiteSpace(text))
        return defaultValue;

      // Bool.TryParse is case-insensitive ("TRUE", "true", "True" all valid)
      return bool.TryParse(text, out bool parsed) ? parsed : defaultValue;
    }

    /// <summary>
    /// Collects the topics carried by the failed message, logs one line per topic, and reports
    /// status 4 through WriteFinishEvent for every item subscribed to those topics. Only publish,
    /// subscribe and unsubscribe messages carry topics; any other type produces a single topic-less
    /// log line. A null message is ignored, and any exception inside is swallowed.
    /// </summary>
    private void MqttError(MqttMsgBase msg, Exception ex)
    {
      if (msg == null)
        return;

      try
      {
        string msgOp = null; // Type of request/receive message
        string msgStatus = null; // Status of the operation
        List <string> topics = new List<string>();

        MqttMsgPublish publishMsg = msg as MqttMsgPublish;
        if (publishMsg != null)
        {
          // Publish
          topics.Add(publishMsg.Topic);
        }
        else
        {
          MqttMsgSubscribe subscribeMsg = msg as MqttMsgSubscribe;
          if (subscribeMsg != null)
          {
            // Subscribe
            string[] t = subscribeMsg.Topics;
            if (t != null)
            {
              for (int i = 0; i < t.Length; i++)
              {
                topics.Add(t[i]);
              }
            }
          }
          else
          {
            MqttMsgUnsubscribe unsubscribeMsg = msg as MqttMsgUnsubscribe;
            if (unsubscribeMsg != null)
            {
              // Unsubscribe
              string[] t = unsubscribeMsg.Topics;
              if (t != null)
              {
                for (int i = 0; i < t.Length; i++)
                {
                  topics.Add(t[i]);
                }
              }
            }
          }
        }

        msgOp = TableOfMessageTypes(msg.Type);

        // Library exceptions are reported by the name of their error code; any other exception is
        // reported by its message.
        MqttClientException mqttEx = ex as MqttClientException;
        if (mqttEx != null)
        {
          MqttClientErrorCode err = mqttEx.ErrorCode;
          msgStatus = err.ToString();
        }
        else
        {
          msgStatus = ex.Message;
        }

        if (topics.Count > 0)
        {
          for (int i = 0; i < topics.Count; i++)
          {
            string t = topics[i];

            SendLogHandler log = SendLogEvent;
            if (log != null)
            {
              string message = string.Format("Mqtt - Unexpected exception on {0} topic '{1}': {2}", msgOp, t, msgStatus);
              log(1, message);
            }

            if (!string.IsNullOrEmpty(t))
            {
              List<DriverItem> tag;
              // Only items registered under the exact same topic string are flagged.
              if (subscriptions.TryGetValue(t, out tag))
              {
                foreach (DriverItem tg in tag)
                {
                  SetItemStatus(tg, 4, false);
                }
              }
            }
          }
        }
        else
        {
          SendLogHandler log = SendLogEvent;
          if (log != null)
          {
            string message = string.Format("Mqtt - Unexpected exception on {0}: {1}", msgOp, msgStatus);
            log(1, message);
          }
        }
      }
      catch
      {
        // Do nothing.
      }
    }

    /// <summary>
    /// The numbers are the MQTT control packet types; anything outside 1–14 is logged as "mqtt".
    /// </summary>
    private string TableOfMessageTypes(byte mqttOpCodeId)
    {
      switch (mqttOpCodeId)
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
        default: return "mqtt";
      }
    }

    /// <summary>
    /// Removing the confirmed id means the pending timeout in MonitorTimeoutRequests finds nothing
    /// and does not report the item.
    /// </summary>
    private void MqttMsgPublished(object sender, MqttMsgPublishedEventArgs e)
    {
      lock (messageNumbers)
      {
        if (messageNumbers != null)
        {
          messageNumbers.Remove(e.MessageId);
        }
      }
    }

    //IsConnected
    public bool IsConnected()
    {
      // Returns false both before the first Connect and after CleanUp.
      if (client != null)
      {
        return client.IsConnected;
      }

      return false;
    }

    //Disconnect
    public int Disconnect()
    {
      // Returns 0 on success and 2 if teardown threw.
      try
      {
        CleanUp();

        return 0;
      }
      catch (Exception ex)
      {
        SendLogHandler log = SendLogEvent;
        if (log != null)
          log(1, "Mqtt - Unexpected exception on disconnect: " + ex.Message);

        return 2;
      }
    }

    //Necessary to implement recon
    void CleanUp()
    {
      // Calling it again is harmless because it stops here once client is null. Handlers are
      // detached first, so no callback touches the maps while they are cleared.
      if (client == null)
        return;

      client.MqttError -= MqttError;
      client.MqttMsgPublishReceived -= MqttMsgPublishReceived;
      client.MqttMsgPublished -= MqttMsgPublished;

      lock (syncLock)
      {
      if (subscriptions != null)
      {
        if (client.IsConnected && subscriptions.Count > 0)
        {
          // All subscribed topics are dropped in one UNSUBSCRIBE, and only while the connection is
          // still up.
          client.Unsubscribe(subscriptions.Keys.ToArray());
        }
        subscriptions.Clear();
        subscriptions = null;
      }
      if (lastPublished != null)
      {
        lastPublished.Clear();
        lastPublished = null;
      }
      }

      lock (messageNumbers)
      {
        messageNumbers.Clear();
      }
      messageNumbers = null;

      // A connected client gets a proper DISCONNECT; otherwise only the connection is closed.
      if (client.IsConnected)
      {
        client.Disconnect();
      }
      else
      {
        client.Close();
      }

      client = null;
    }

    //Get Error
    public string GetErrorInfo(int error)
    {
      // Codes missing from Errors.TableOfErrors give null.
      if (Errors.TableOfErrors.ContainsKey(error))
        return Errors.TableOfErrors[error];
      else
        return null;
    }

    //Read
    public int Read(Configuration config, List<DriverItem> items)
    {
      try
      {
        // Without a client, every item is reported with status 14 through ReadFinishEvent and 14
        // is returned.
        if (client == null)
        {
          foreach (DriverItem di in items)
          {
            SetItemStatus(di, 14, true);
          }
          return 14;
        }

        if (items != null)
        {
          foreach (DriverItem di in items)
          {
            // Items are checked in order for an empty topic (21), a wildcard (22) and length (23),
            // and each failure is reported at once through ReadFinishEvent.
            if (string.IsNullOrEmpty(di.Topic))
            {
              SetItemStatus(di, 21, true);
            }
            else
            {
              // Wildcards are rejected because incoming messages are matched by exact topic
              // string; for example, "a/+/b" gets status 22.
              if ((di.Topic.IndexOf('#') != -1) || (di.Topic.IndexOf('+') != -1))
              {
                SetItemStatus(di, 22, true);
              }
              else
              if ((di.Topic.Length < 1) || (di.Topic.Length > 65535))
              {
                SetItemStatus(di, 23, true);
              }
              else
              if (!subscriptions.ContainsKey(di.Topic))
              {
                Subscribe(di);
              }
            }
          }
        }

        return 0;
      }
      catch (Exception ex)
      {
        SendLogHandler log = SendLogEvent;
        if (log != null)
          log(1, "Mqtt - Unexpected exception on read: " + ex.Message);

        return 3;
      }
    }

    //Subscribe Part
    void Subscribe(DriverItem tag)
    {
      // The item is registered locally before SUBSCRIBE is sent, so a retained message delivered
      // right after the broker's acknowledgement finds it.
      if (client != null)
      {
        AddSubscription(tag);
        client.Subscribe(tag.Topic, tag.QoS);
      }
    }

    void AddSubscription(DriverItem tag)
    {
      lock (syncLock)
      {
        AddSubscriptionLocked(tag);
      }
    }

    /// <summary>
    /// The caller must hold syncLock. Both maps are recreated if null, and an item object already
    /// listed under its topic is skipped.
    /// </summary>
    private void AddSubscriptionLocked(DriverItem tag)
    {
      if (subscriptions == null)
      {
        subscriptions = new Dictionary<string, List<DriverItem>>();
      }

      if (lastPublished == null)
      {
        lastPublished = new Dictionary<string, string>();
      }

      List<DriverItem> tags;

      if (subscriptions.ContainsKey(tag.Topic))
      {
        tags = subscriptions[tag.Topic];

        if (tags.Contains(tag))
          return;
      }
      else
      {
        tags = new List<DriverItem>();

        subscriptions.Add(tag.Topic, tags);
      }

      tags.Add(tag);
    }

    //Message Receiving
    private void MqttMsgPublishReceived(object sender, MqttMsgPublishEventArgs e)
    {
      List<DriverItem> topicTags;
      string value;
      lock (syncLock)
      {
        // Messages on unknown topics, or ones that arrive after CleanUp, are dropped.
        if (subscriptions == null || lastPublished == null || !subscriptions.TryGetValue(e.Topic, out topicTags))
          return;

        // The raw payload becomes a single UTF-8 string value for every item on the topic.
        value = Encoding.UTF8.GetString(e.Message);

        lastPublished[e.Topic] = value;

        // A snapshot is taken so handlers run outside the lock and concurrent AddSubscription
        // calls cannot break the enumeration.
        topicTags = new List<DriverItem>(topicTags);
      }

      foreach (DriverItem tag in topicTags)
      {
        try
        {
          // Each item gets a fresh one-element list and status 0; if a handler throws, the item is
          // reported again with status 5 and no values.
          tag.Values = new List<object>();

          tag.Values.Add(value);
          tag.Status = 0;
          ReadFinishHandler readFinishLogger = ReadFinishEvent;
          if (readFinishLogger != null)
            readFinishLogger(tag);
        }
        catch (Exception ex)
        {
          SendLogHandler log = SendLogEvent;
          if (log != null)
            log(1, "Mqtt - Unexpected exception on message publish received: " + ex.Message);

          SetItemStatus(tag, 5, true);
        }
      }
    }

    /// <summary>
    /// Sets the status, clears Values and raises ReadFinishEvent or WriteFinishEvent depending on
    /// isRead; a null item is ignored.
    /// </summary>
    private void SetItemStatus(DriverItem item, int status, bool isRead)
    {
      if (item == null)
        return;

      item.Status = status;
      item.Values = null;

      if (isRead)
      {
        ReadFinishHandler readFinishLogger = ReadFinishEvent;
        if (readFinishLogger != null)
          readFinishLogger(item);
      }
      else
      {
        WriteFinishHandler writeFinishLogger = WriteFinishEvent;
        if (writeFinishLogger != null)
          writeFinishLogger(item);
      }
    }

    //Write Messages
    public int Write(Configuration config, List<DriverItem> items)
    {
      try
      {
        // Without a client, every item is reported with status 14 through WriteFinishEvent and 14
        // is returned.
        if (client == null)
        {
          foreach (DriverItem di in items)
          {
            SetItemStatus(di, 14, false);
          }
          return 14;
        }

        if (items != null)
        {
          foreach (DriverItem di in items)
          {
            if (string.IsNullOrEmpty(di.Topic))
            {
              SetItemStatus(di, 21, false);
            }
            else
            {
              if ((di.Topic.IndexOf('#') != -1) || (di.Topic.IndexOf('+') != -1))
              {
                SetItemStatus(di, 22, false);
              }
              else
              if ((di.Topic.Length < 1) || (di.Topic.Length > 65535))
              {
                SetItemStatus(di, 23, false);
              }
              else
              {
                // Each non-null value is published as its ToString() text with the item's QoS and
                // Retain flag. A null Values list publishes nothing but still raises
                // WriteFinishEvent.
                foreach (object o in di.Values ?? Enumerable.Empty<object>())
                {
                  if (o != null)
                  {
                    ushort id = client.Publish(di.Topic, Encoding.UTF8.GetBytes(o.ToString()), di.QoS, di.Retain);
                    // QoS 0 gets no broker confirmation, so only higher levels are tracked; Write
                    // does not await the timer, so it returns without waiting 5 seconds.
                    if (di.QoS > 0)
                    {
                      lock (messageNumbers)
                      {
                        messageNumbers[id] = di;
                      }
                      MonitorTimeoutRequests(id);
                    }
                  }
                }

                // This fires after sending, not after confirmation; the same item can be reported
                // again later with status 31 if the timeout expires.
                WriteFinishHandler writeFinishLogger = WriteFinishEvent;
                if (null != writeFinishLogger)
                  writeFinishLogger(di);
              }
            }
          }
        }

        return 0;
      }
      catch (Exception ex)
      {
        SendLogHandler log = SendLogEvent;
        if (log != null)
          log(1, "Mqtt - Unexpected exception on write: " + ex.Message);

        return 4;
      }
    }

    /// <summary>
    /// After 5000 ms, an id still present means no confirmation arrived, so it is removed and the
    /// item is reported with status 31 through WriteFinishEvent. Exceptions are swallowed because
    /// no caller awaits this task.
    /// </summary>
    async Task MonitorTimeoutRequests(ushort msgId)
    {
      await Task.Delay(5000);

      try
      {
        if (messageNumbers != null)
        {
          lock (messageNumbers)
          {
            // The null check is repeated inside the lock because CleanUp can clear the map during
            // the delay.
            if (messageNumbers != null)
            {
              if (messageNumbers.ContainsKey(msgId))
              {
                DriverItem tag = messageNumbers[msgId];

                messageNumbers.Remove(msgId);

                SetItemStatus(tag, 31, false);
              }
            }
          }
        }
      }
      catch
      {
        // Do nothing.
      }
    }

    //Subscribe Method
    public void Subscribe(bool activate)
    {
      // Removing each handler before adding it keeps it from being attached twice when activate is
      // repeated; MqttError stays attached in both cases.
      if (client == null)
        return;

      if (activate)
      {
        client.MqttMsgPublished -= MqttMsgPublished;
        client.MqttMsgPublished += MqttMsgPublished;

        client.MqttMsgPublishReceived -= MqttMsgPublishReceived;
        client.MqttMsgPublishReceived += MqttMsgPublishReceived;
      }
      else
      {
        client.MqttMsgPublishReceived -= MqttMsgPublishReceived;
        client.MqttMsgPublished -= MqttMsgPublished;
      }
    }
  }
}
