/*
 * Holds one data-exchange connection's settings as a data contract. Serialized members carry
 * endpoint, identity, credential and quality-of-service values in a fixed order, while members
 * marked IgnoreDataMember are derived from them or hold per-session state. Only Protocol, IsDirty
 * and the three connection-state properties raise PropertyChanged through OnPropertyChanged; the
 * other setters store the value silently. Credential checks go through
 * DataExchangeCredentialProtector.IsProtected, and the status strings mask any stored password
 * with a fixed six-character mark. SetConnectionState updates the session state in one call, and
 * the constructor seeds defaults for a new entry.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ConfigSuite.ProjectSettings.Classes
{
	/// <summary>
	/// The explicit namespace and name fix the contract identity independently of the CLR type
	/// name, and the Order values fix member order in the output, so a new member should take a
	/// number above 29.
	/// </summary>
	[DataContract(Namespace = "ConfigSuite.ProjectSettings.Classes", Name = "DataExchangeConnection")]
	public class DataExchangeConnection : INotifyPropertyChanged
	{
		/// <summary>
		/// Unsaved-changes flag; it is not serialized and no setter in this class sets it, so
		/// whoever edits the connection has to set IsDirty explicitly.
		/// </summary>
		private bool isDirty;

		private string protocol;

		private string connectionStateKind;

		private string connectionStateLabel;

		private string connectionStateMessage;

		/// <summary>
		/// Backing delegate for PropertyChanged; the accessors swap it atomically and
		/// OnPropertyChanged reads it once per raise.
		/// </summary>
		private PropertyChangedEventHandler propertyChanged;

		private string name;

		private string host;

		private int port;

		private bool enabled;

		private bool useTls;

		private string clientId;

		private string groupId;

		private string nodeId;

		private string deviceId;

		private string userName;

		private string password;

		private int qoS;

		private int keepAliveSeconds;

		private bool cleanStart;

		private bool publishEnabled;

		private string protectedPassword;

		private int protectedPasswordVersion;

		private int dataQoS;

		private int commandQoS;

		private int ackQoS;

		private string mqttTlsServerValidationMode;

		private string mqttTlsCustomCaPath;

		private string mqttAuthenticationMode;

		private string mqttClientCertificateMode;

		private string mqttClientCertificatePath;

		private string mqttClientCertificateProtectedPassword;

		private int mqttClientCertificateProtectedPasswordVersion;

		public event PropertyChangedEventHandler PropertyChanged
		{
			// Lock-free subscribe: combine the handler into a snapshot and publish it only if the
			// field still holds that snapshot; if another thread changed it meanwhile,
			// CompareExchange returns the newer delegate and the loop retries with it.
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, (PropertyChangedEventHandler)System.Delegate.Combine(propertyChangedEventHandler2, value), propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			// Same retry loop using Delegate.Remove; removing a handler that is not subscribed
			// yields the same delegate, so the exchange matches and the loop ends on its first
			// pass.
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, (PropertyChangedEventHandler)System.Delegate.Remove(propertyChangedEventHandler2, value), propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		/// <summary>
		/// Like most setters here, this one compares and assigns without raising PropertyChanged,
		/// so bindings are not told about changes made in code.
		/// </summary>
		[DataMember(Order = 1)]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				if (name != value)
				{
					name = value;
				}
			}
		}

		[DataMember(Order = 2)]
		public string Host
		{
			get
			{
				return host;
			}
			set
			{
				if (host != value)
				{
					host = value;
				}
			}
		}

		[DataMember(Order = 3)]
		public int Port
		{
			get
			{
				return port;
			}
			set
			{
				if (port != value)
				{
					port = value;
				}
			}
		}

		[DataMember(Order = 4)]
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				if (enabled != value)
				{
					enabled = value;
				}
			}
		}

		[DataMember(Order = 5)]
		public bool UseTls
		{
			get
			{
				return useTls;
			}
			set
			{
				if (useTls != value)
				{
					useTls = value;
				}
			}
		}

		/// <summary>
		/// With EmitDefaultValue false, the member is left out of the output when it is false, and
		/// data without it reads back as false; unlike its neighbours it has no backing field or
		/// change check.
		/// </summary>
		[DataMember(Order = 6, EmitDefaultValue = false)]
		public bool IsDefault { get; set; }

		[DataMember(Order = 7)]
		public string Protocol
		{
			get
			{
				return protocol;
			}
			set
			{
				// The ordinal comparison runs before null is coerced: with protocol empty and
				// value null the two differ, so the field is reassigned to empty and
				// PropertyChanged still fires once.
				if (!string.Equals(protocol, value, System.StringComparison.Ordinal))
				{
					protocol = value ?? "";
					OnPropertyChanged("Protocol");
				}
			}
		}

		[DataMember(Order = 8)]
		public string ClientId
		{
			get
			{
				return clientId;
			}
			set
			{
				if (clientId != value)
				{
					clientId = value;
				}
			}
		}

		[DataMember(Order = 9)]
		public string GroupId
		{
			get
			{
				return groupId;
			}
			set
			{
				if (groupId != value)
				{
					groupId = value;
				}
			}
		}

		[DataMember(Order = 10)]
		public string NodeId
		{
			get
			{
				return nodeId;
			}
			set
			{
				if (nodeId != value)
				{
					nodeId = value;
				}
			}
		}

		[DataMember(Order = 11)]
		public string DeviceId
		{
			get
			{
				return deviceId;
			}
			set
			{
				if (deviceId != value)
				{
					deviceId = value;
				}
			}
		}

		[DataMember(Order = 12)]
		public string UserName
		{
			get
			{
				return userName;
			}
			set
			{
				if (userName != value)
				{
					userName = value;
				}
			}
		}

		/// <summary>
		/// The plain Password is a data member as well, so its value is written out as is next to
		/// ProtectedPassword; both can be set at once.
		/// </summary>
		[DataMember(Order = 13)]
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				if (password != value)
				{
					password = value;
				}
			}
		}

		[DataMember(Order = 14)]
		public int QoS
		{
			get
			{
				return qoS;
			}
			set
			{
				if (qoS != value)
				{
					qoS = value;
				}
			}
		}

		[DataMember(Order = 15)]
		public int KeepAliveSeconds
		{
			get
			{
				return keepAliveSeconds;
			}
			set
			{
				if (keepAliveSeconds != value)
				{
					keepAliveSeconds = value;
				}
			}
		}

		[DataMember(Order = 16)]
		public bool CleanStart
		{
			get
			{
				return cleanStart;
			}
			set
			{
				if (cleanStart != value)
				{
					cleanStart = value;
				}
			}
		}

		[DataMember(Order = 17)]
		public bool PublishEnabled
		{
			get
			{
				return publishEnabled;
			}
			set
			{
				if (publishEnabled != value)
				{
					publishEnabled = value;
				}
			}
		}

		[DataMember(Order = 18)]
		public string ProtectedPassword
		{
			get
			{
				return protectedPassword;
			}
			set
			{
				if (protectedPassword != value)
				{
					protectedPassword = value;
				}
			}
		}

		[DataMember(Order = 19)]
		public int ProtectedPasswordVersion
		{
			get
			{
				return protectedPasswordVersion;
			}
			set
			{
				if (protectedPasswordVersion != value)
				{
					protectedPasswordVersion = value;
				}
			}
		}

		/// <summary>
		/// Derived only from ProtectedPassword; what counts as protected is decided by
		/// DataExchangeCredentialProtector, not here.
		/// </summary>
		[IgnoreDataMember]
		public bool HasProtectedPassword => DataExchangeCredentialProtector.IsProtected(ProtectedPassword);

		[IgnoreDataMember]
		public bool HasAnyPassword
		{
			get
			{
				// A non-empty plain Password is enough on its own; only when it is null or empty
				// does the protected form decide the result.
				if (!String.IsNullOrEmpty(Password))
				{
					return true;
				}
				if (HasProtectedPassword)
				{
					return true;
				}
				return false;
			}
		}

		[IgnoreDataMember]
		public bool HasProtectedMqttClientCertificatePassword => DataExchangeCredentialProtector.IsProtected(MqttClientCertificateProtectedPassword);

		/// <summary>
		/// There is no plain certificate password member, so only the protected form is checked.
		/// </summary>
		[IgnoreDataMember]
		public bool HasAnyMqttClientCertificatePassword => HasProtectedMqttClientCertificatePassword;

		[IgnoreDataMember]
		public string PasswordStatus
		{
			get
			{
				// Returns empty when no password is present, otherwise a fixed six-asterisk string
				// whatever the stored length; the real value is never exposed here.
				if (!HasAnyPassword)
				{
					return "";
				}
				return "******";
			}
		}

		[IgnoreDataMember]
		public string MqttClientCertificatePasswordStatus
		{
			get
			{
				if (!HasAnyMqttClientCertificatePassword)
				{
					return "";
				}
				return "******";
			}
		}

		[DataMember(Order = 20)]
		public int DataQoS
		{
			get
			{
				return dataQoS;
			}
			set
			{
				if (dataQoS != value)
				{
					dataQoS = value;
				}
			}
		}

		[DataMember(Order = 21)]
		public int CommandQoS
		{
			get
			{
				return commandQoS;
			}
			set
			{
				if (commandQoS != value)
				{
					commandQoS = value;
				}
			}
		}

		[DataMember(Order = 22)]
		public int AckQoS
		{
			get
			{
				return ackQoS;
			}
			set
			{
				if (ackQoS != value)
				{
					ackQoS = value;
				}
			}
		}

		[DataMember(Order = 23)]
		public string MqttTlsServerValidationMode
		{
			get
			{
				return mqttTlsServerValidationMode;
			}
			set
			{
				if (mqttTlsServerValidationMode != value)
				{
					mqttTlsServerValidationMode = value;
				}
			}
		}

		[DataMember(Order = 24)]
		public string MqttTlsCustomCaPath
		{
			get
			{
				return mqttTlsCustomCaPath;
			}
			set
			{
				if (mqttTlsCustomCaPath != value)
				{
					mqttTlsCustomCaPath = value;
				}
			}
		}

		[DataMember(Order = 25)]
		public string MqttAuthenticationMode
		{
			get
			{
				return mqttAuthenticationMode;
			}
			set
			{
				if (mqttAuthenticationMode != value)
				{
					mqttAuthenticationMode = value;
				}
			}
		}

		[DataMember(Order = 26)]
		public string MqttClientCertificateMode
		{
			get
			{
				return mqttClientCertificateMode;
			}
			set
			{
				if (mqttClientCertificateMode != value)
				{
					mqttClientCertificateMode = value;
				}
			}
		}

		[DataMember(Order = 27)]
		public string MqttClientCertificatePath
		{
			get
			{
				return mqttClientCertificatePath;
			}
			set
			{
				if (mqttClientCertificatePath != value)
				{
					mqttClientCertificatePath = value;
				}
			}
		}

		[DataMember(Order = 28)]
		public string MqttClientCertificateProtectedPassword
		{
			get
			{
				return mqttClientCertificateProtectedPassword;
			}
			set
			{
				if (mqttClientCertificateProtectedPassword != value)
				{
					mqttClientCertificateProtectedPassword = value;
				}
			}
		}

		[DataMember(Order = 29)]
		public int MqttClientCertificateProtectedPasswordVersion
		{
			get
			{
				return mqttClientCertificateProtectedPasswordVersion;
			}
			set
			{
				if (mqttClientCertificateProtectedPasswordVersion != value)
				{
					mqttClientCertificateProtectedPasswordVersion = value;
				}
			}
		}

		/// <summary>
		/// Not serialized, so a freshly loaded connection reads false; PropertyChanged fires only
		/// when the value actually changes.
		/// </summary>
		[IgnoreDataMember]
		public bool IsDirty
		{
			get
			{
				return isDirty;
			}
			set
			{
				if (isDirty != value)
				{
					isDirty = value;
					OnPropertyChanged("IsDirty");
				}
			}
		}

		/// <summary>
		/// Session-only state, set through SetConnectionState and not serialized, so it is lost on
		/// reload.
		/// </summary>
		[IgnoreDataMember]
		public string ConnectionStateKind
		{
			get
			{
				return connectionStateKind;
			}
			set
			{
				if (!string.Equals(connectionStateKind, value, System.StringComparison.Ordinal))
				{
					connectionStateKind = value ?? "";
					OnPropertyChanged("ConnectionStateKind");
				}
			}
		}

		[IgnoreDataMember]
		public string ConnectionStateLabel
		{
			get
			{
				return connectionStateLabel;
			}
			set
			{
				if (!string.Equals(connectionStateLabel, value, System.StringComparison.Ordinal))
				{
					connectionStateLabel = value ?? "";
					OnPropertyChanged("ConnectionStateLabel");
				}
			}
		}

		[IgnoreDataMember]
		public string ConnectionStateMessage
		{
			get
			{
				return connectionStateMessage;
			}
			set
			{
				if (!string.Equals(connectionStateMessage, value, System.StringComparison.Ordinal))
				{
					connectionStateMessage = value ?? "";
					OnPropertyChanged("ConnectionStateMessage");
				}
			}
		}

		/// <summary>
		/// Each argument goes through its own setter, so listeners receive up to three separate
		/// PropertyChanged events in kind, label, message order and can observe a new kind while
		/// label and message are still old. Nulls become empty before the setters compare.
		/// </summary>
		public void SetConnectionState(string kind, string label, string message)
		{
			ConnectionStateKind = kind ?? "";
			ConnectionStateLabel = label ?? "";
			ConnectionStateMessage = message ?? "";
		}

		private void OnPropertyChanged(string propertyName)
		{
			// Copying to a local means a handler removed by another thread between the null check
			// and the call cannot leave a null delegate to invoke.
			PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
			if (propertyChangedEventHandler == null)
			{
				return;
			}
			propertyChangedEventHandler(this, new PropertyChangedEventArgs(propertyName));
		}

		public DataExchangeConnection()
		{
			protocol = "GrpcSmartView";
			connectionStateKind = "NotTested";
			connectionStateLabel = "Not Tested";
			connectionStateMessage = "Connection was not tested in this session.";
			name = "Default";
			host = "127.0.0.1";
			port = 50051;
			useTls = true;
			clientId = "";
			groupId = "SmartView";
			nodeId = "";
			deviceId = "";
			userName = "";
			password = "";
			qoS = 1;
			keepAliveSeconds = 30;
			protectedPassword = "";
			mqttTlsServerValidationMode = "";
			mqttTlsCustomCaPath = "";
			mqttAuthenticationMode = "";
			mqttClientCertificateMode = "";
			mqttClientCertificatePath = "";
			mqttClientCertificateProtectedPassword = "";
		}
	}
}
