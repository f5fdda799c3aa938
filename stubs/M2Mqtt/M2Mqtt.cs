// Stand-in for the M2Mqtt client library: only the members the MQTT drivers call (006, 106).
// It hands every call on to an MQTTnet client, so connect, publish and subscribe really go over MQTT.
// Unreachable rule: a broker host that is not a loopback address (127.0.0.0/8, ::1 or "localhost")
// or port 0 is not dialled; Connect throws MqttClientException(ConnectionFailed) at once.
using System;
using System.Buffers;
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Protocol;
using uPLibrary.Networking.M2Mqtt.Exceptions;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt
{
    /// <summary>
    /// Only None and TLSv1_2 are declared here, while M2Mqtt's enum also offers SSLv3, TLSv1_0 and
    /// TLSv1_1.
    /// </summary>
    public enum MqttSslProtocols
    {
        None,
        TLSv1_2
    }

    public class MqttClient
    {
        public delegate void MqttMsgPublishEventHandler(object sender, MqttMsgPublishEventArgs e);
        public delegate void MqttMsgPublishedEventHandler(object sender, MqttMsgPublishedEventArgs e);
        public delegate void MqttErrorEventHandler(MqttMsgBase msg, Exception e);

        public event MqttMsgPublishEventHandler MqttMsgPublishReceived;
        public event MqttMsgPublishedEventHandler MqttMsgPublished;
        public event MqttErrorEventHandler MqttError;

        private const int TimeoutMs = 5000;

        private readonly string brokerHost;
        private readonly int brokerPort;
        private readonly bool secure;
        private readonly X509Certificate caCert;
        private readonly X509Certificate clientCert;
        private readonly MqttSslProtocols sslProtocol;
        private readonly RemoteCertificateValidationCallback userCertificateValidationCallback;
        private readonly IMqttClient client;
        private int lastMessageId;

        public MqttClient(string brokerHostName, int brokerPort)
            : this(brokerHostName, brokerPort, false, null, null, MqttSslProtocols.None, null, null, false)
        {
        }

        public MqttClient(string brokerHostName, int brokerPort, bool secure, X509Certificate caCert,
            X509Certificate clientCert, MqttSslProtocols sslProtocol, bool isSecureSocket)
            : this(brokerHostName, brokerPort, secure, caCert, clientCert, sslProtocol, null, null, isSecureSocket)
        {
        }

        /// <summary>
        /// The certificate selection callback is accepted but ignored, as is isSecureSocket; M2Mqtt
        /// hands the selection callback to its TLS stream to pick the client certificate.
        /// </summary>
        public MqttClient(string brokerHostName, int brokerPort, bool secure, X509Certificate caCert,
            X509Certificate clientCert, MqttSslProtocols sslProtocol,
            RemoteCertificateValidationCallback userCertificateValidationCallback,
            LocalCertificateSelectionCallback userCertificateSelectionCallback, bool isSecureSocket)
        {
            this.brokerHost = brokerHostName;
            this.brokerPort = brokerPort;
            this.secure = secure;
            this.caCert = caCert;
            this.clientCert = clientCert;
            this.sslProtocol = sslProtocol;
            this.userCertificateValidationCallback = userCertificateValidationCallback;
            this.client = new MqttClientFactory().CreateMqttClient();
            this.client.ApplicationMessageReceivedAsync += OnApplicationMessageReceived;
        }

        public bool IsConnected => client.IsConnected;

        public void Connect(string clientId)
        {
            Connect(clientId, null, null, false, 0, false, null, null, true, 60);
        }

        public void Connect(string clientId, string username, string password)
        {
            Connect(clientId, username, password, false, 0, false, null, null, true, 60);
        }

        /// <summary>
        /// This overload returns nothing and reports a refused or failed connection only by
        /// throwing MqttClientException, where M2Mqtt's Connect returns the broker's CONNACK return
        /// code as a byte.
        /// </summary>
        public void Connect(string clientId, string username, string password, bool willRetain, byte willQosLevel,
            bool willFlag, string willTopic, string willMessage, bool cleanSession, ushort keepAlivePeriod)
        {
            if (!IsReachable(brokerHost, brokerPort))
            {
                throw new MqttClientException(MqttClientErrorCode.ConnectionFailed);
            }

            var builder = new MqttClientOptionsBuilder()
                .WithTcpServer(brokerHost, brokerPort)
                .WithClientId(clientId)
                .WithCleanSession(cleanSession)
                .WithKeepAlivePeriod(TimeSpan.FromSeconds(keepAlivePeriod))
                .WithTimeout(TimeSpan.FromMilliseconds(TimeoutMs));
            if (username != null)
            {
                builder = builder.WithCredentials(username, password);
            }
            if (willFlag)
            {
                builder = builder.WithWillTopic(willTopic)
                    .WithWillPayload(willMessage ?? string.Empty)
                    .WithWillQualityOfServiceLevel((MqttQualityOfServiceLevel)willQosLevel)
                    .WithWillRetain(willRetain);
            }
            if (secure)
            {
                builder = builder.WithTlsOptions(tls =>
                {
                    tls.UseTls(true);
                    tls.WithSslProtocols(ToSslProtocols(sslProtocol));
                    if (clientCert != null)
                    {
                        tls.WithClientCertificates(new[] { new X509Certificate2(clientCert) });
                    }
                    if (userCertificateValidationCallback != null)
                    {
                        tls.WithCertificateValidationHandler(a => userCertificateValidationCallback(this, a.Certificate, a.Chain, a.SslPolicyErrors));
                    }
                    else if (caCert != null)
                    {
                        var ca = new X509Certificate2(caCert);
                        tls.WithCertificateValidationHandler(a => a.Chain != null && a.Chain.ChainElements.Count > 0 &&
                            a.Chain.ChainElements[a.Chain.ChainElements.Count - 1].Certificate.Thumbprint == ca.Thumbprint);
                    }
                });
            }

            try
            {
                client.ConnectAsync(builder.Build()).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                throw new MqttClientException(MqttClientErrorCode.ConnectionFailed, e);
            }
        }

        public void Disconnect()
        {
            try
            {
                client.DisconnectAsync().GetAwaiter().GetResult();
            }
            finally
            {
                client.Dispose();
            }
        }

        public void Close()
        {
            client.Dispose();
        }

        public ushort Publish(string topic, byte[] message, byte qosLevel, bool retain)
        {
            ushort messageId = NextMessageId();
            var msgPublish = new MqttMsgPublish(topic);
            var appMessage = new MqttApplicationMessageBuilder()
                .WithTopic(topic)
                .WithPayload(message)
                .WithQualityOfServiceLevel((MqttQualityOfServiceLevel)qosLevel)
                .WithRetainFlag(retain)
                .Build();
            client.PublishAsync(appMessage).ContinueWith(t =>
            {
                if (t.IsCompletedSuccessfully && t.Result.IsSuccess)
                {
                    MqttMsgPublished?.Invoke(this, new MqttMsgPublishedEventArgs(messageId));
                }
                else
                {
                    MqttError?.Invoke(msgPublish, new MqttClientException(MqttClientErrorCode.PublishFailed, t.Exception?.GetBaseException()));
                }
            }, TaskScheduler.Default);
            return messageId;
        }

        /// <summary>
        /// One topic and one QoS level per call here, where M2Mqtt's Subscribe takes arrays of
        /// topics and QoS levels; no MqttMsgSubscribed event is raised, only MqttError on failure.
        /// </summary>
        public ushort Subscribe(string topic, byte qosLevel)
        {
            ushort messageId = NextMessageId();
            var msgSubscribe = new MqttMsgSubscribe(new[] { topic });
            var options = new MqttClientSubscribeOptionsBuilder()
                .WithTopicFilter(topic, (MqttQualityOfServiceLevel)qosLevel)
                .Build();
            client.SubscribeAsync(options).ContinueWith(t =>
            {
                if (!t.IsCompletedSuccessfully)
                {
                    MqttError?.Invoke(msgSubscribe, new MqttClientException(MqttClientErrorCode.SubscribeFailed, t.Exception?.GetBaseException()));
                }
            }, TaskScheduler.Default);
            return messageId;
        }

        /// <summary>
        /// No MqttMsgUnsubscribed event is raised on success here, unlike M2Mqtt.
        /// </summary>
        public ushort Unsubscribe(string[] topics)
        {
            ushort messageId = NextMessageId();
            var msgUnsubscribe = new MqttMsgUnsubscribe(topics);
            var builder = new MqttClientUnsubscribeOptionsBuilder();
            foreach (string topic in topics)
            {
                builder = builder.WithTopicFilter(topic);
            }
            client.UnsubscribeAsync(builder.Build()).ContinueWith(t =>
            {
                if (!t.IsCompletedSuccessfully)
                {
                    MqttError?.Invoke(msgUnsubscribe, new MqttClientException(MqttClientErrorCode.UnsubscribeFailed, t.Exception?.GetBaseException()));
                }
            }, TaskScheduler.Default);
            return messageId;
        }

        private Task OnApplicationMessageReceived(MqttApplicationMessageReceivedEventArgs e)
        {
            var m = e.ApplicationMessage;
            byte[] payload = m.Payload.ToArray();
            MqttMsgPublishReceived?.Invoke(this, new MqttMsgPublishEventArgs(m.Topic, payload));
            return Task.CompletedTask;
        }

        private ushort NextMessageId()
        {
            // Ids run 1..65535, as MQTT packet identifiers do.
            int id = Interlocked.Increment(ref lastMessageId);
            return (ushort)(((id - 1) % ushort.MaxValue) + 1);
        }

        private static SslProtocols ToSslProtocols(MqttSslProtocols p)
        {
            switch (p)
            {
                case MqttSslProtocols.TLSv1_2: return SslProtocols.Tls12;
                default: return SslProtocols.None;
            }
        }

        private static bool IsReachable(string host, int port)
        {
            if (port <= 0 || string.IsNullOrEmpty(host))
            {
                return false;
            }
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return IPAddress.TryParse(host, out IPAddress address) && IPAddress.IsLoopback(address);
        }
    }
}

namespace uPLibrary.Networking.M2Mqtt.Messages
{
    public abstract class MqttMsgBase
    {
        // MQTT control packet type: 3 publish, 8 subscribe, 10 unsubscribe.
        public byte Type { get; protected set; }
    }

    public class MqttMsgPublish : MqttMsgBase
    {
        public MqttMsgPublish(string topic)
        {
            Type = 3;
            Topic = topic;
        }

        public string Topic { get; }
    }

    public class MqttMsgSubscribe : MqttMsgBase
    {
        public MqttMsgSubscribe(string[] topics)
        {
            Type = 8;
            Topics = topics;
        }

        public string[] Topics { get; }
    }

    public class MqttMsgUnsubscribe : MqttMsgBase
    {
        public MqttMsgUnsubscribe(string[] topics)
        {
            Type = 10;
            Topics = topics;
        }

        public string[] Topics { get; }
    }

    /// <summary>
    /// Carries only topic and payload; M2Mqtt's event args also give the QoS level, the retain flag
    /// and the duplicate flag.
    /// </summary>
    public class MqttMsgPublishEventArgs : EventArgs
    {
        public MqttMsgPublishEventArgs(string topic, byte[] message)
        {
            Topic = topic;
            Message = message;
        }

        public string Topic { get; }
        public byte[] Message { get; }
    }

    public class MqttMsgPublishedEventArgs : EventArgs
    {
        public MqttMsgPublishedEventArgs(ushort messageId)
        {
            MessageId = messageId;
        }

        public ushort MessageId { get; }
    }
}

namespace uPLibrary.Networking.M2Mqtt.Exceptions
{
    public enum MqttClientErrorCode
    {
        ConnectionFailed,
        PublishFailed,
        SubscribeFailed,
        UnsubscribeFailed
    }

    public class MqttClientException : Exception
    {
        public MqttClientException(MqttClientErrorCode errorCode, Exception inner = null)
            : base("MQTT client error: " + errorCode, inner)
        {
            ErrorCode = errorCode;
        }

        public MqttClientErrorCode ErrorCode { get; }
    }
}
