/*
 * Holds one email account's SMTP settings. It is persisted through data-contract attributes on its
 * private fields rather than on its properties. IsSender is the only property that is not
 * persisted and the only one that raises PropertyChanged. Clone copies the persisted settings but
 * leaves IsSender at false. After deserialization, a null user name becomes an empty string.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ConfigSuite.Notifications
{
    [DataContract(Name = "EmailSetting", Namespace = "ConfigSuite.Notifications")]
    public class EmailSetting : INotifyPropertyChanged
    {
        /// <summary>
        /// The constructor presets this port, so a new instance uses 587 until SmtpClientPort is
        /// set.
        /// </summary>
        public const int DefaultSmtpClientPort = 587;

        /// <summary>
        /// The stored element name comes from Name, so renaming the field keeps old data readable,
        /// but changing Name does not.
        /// </summary>
        [DataMember(Name = "Alias")]
        string _alias;

        public string Alias
        {
            get => _alias;
            set
            {
                _alias = value;
            }
        }

        [DataMember(Name = "Email")]
        string _email;

        public string Email
        {
            get => _email;
            set
            {
                _email = value;
            }
        }

        [DataMember(Name = "UserName")]
        string _username;

        public string UserName
        {
            get => _username;
            set
            {
                if (_username != value)
                {
                    _username = value;
                }
            }
        }

        [DataMember(Name = "Password")]
        string _password;

        public string Password
        {
            get => _password;
            set
            {
                _password = value;
            }
        }

        [DataMember(Name = "DisplayName")]
        string _displayName;

        public string DisplayName
        {
            get => _displayName;
            set
            {
                _displayName = value;
            }
        }

        [DataMember(Name = "SmtpClientHost")]
        string _smtpClientHost;

        public string SmtpClientHost
        {
            get => _smtpClientHost;
            set
            {
                if (_smtpClientHost != value)
                {
                    _smtpClientHost = value;
                }
            }
        }

        [DataMember(Name = "SmtpClientPort")]
        int _smtpClientPort;

        public int SmtpClientPort
        {
            get => _smtpClientPort;
            set
            {
                if (_smtpClientPort != value)
                {
                    _smtpClientPort = value;
                }
            }
        }

        /// <summary>
        /// This runs once the fields are filled, so a stored record without UserName reads back as
        /// "" rather than null. The other strings may still be null.
        /// </summary>
        [OnDeserialized]
        void OnDeserialize(StreamingContext c)
        {
            if (_username == null)
            {
                _username = "";
            }
        }

        /// <summary>
        /// This field has no DataMember, so whether the account is the sender is never persisted.
        /// </summary>
        bool _isSender;

        public bool IsSender
        {
            get => _isSender;
            set
            {
                _isSender = value;
                OnPropertyChanged("IsSender");
            }
        }

        /// <summary>
        /// Only the IsSender setter raises this event, so bindings to the other properties are not
        /// told of changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string c)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(c));
        }

        /// <summary>
        /// Returns a new instance with the seven persisted values copied. The copy starts with
        /// IsSender false and has no PropertyChanged subscribers.
        /// </summary>
        public object Clone()
        {
            return new EmailSetting
            {
                Alias = Alias,
                Email = Email,
                UserName = UserName,
                Password = Password,
                DisplayName = DisplayName,
                SmtpClientHost = SmtpClientHost,
                SmtpClientPort = SmtpClientPort
            };
        }

        /// <summary>
        /// Setting the field directly gives, for example, SmtpClientPort 587 on a fresh instance
        /// before anything is assigned.
        /// </summary>
        public EmailSetting()
        {
            _smtpClientPort = DefaultSmtpClientPort;
        }
    }
}
