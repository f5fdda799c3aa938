using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace ConfigSuite.Notifications
{
    /// <summary>
    /// Class that represents an email setting used by sender and receiver in the notification send system.
    /// </summary>
    [DataContract(Name = "EmailSetting", Namespace = "ConfigSuite.Notifications")]
    public class EmailSetting : INotifyPropertyChanged
    {
        /// <summary>
        /// Default Port used for Smtp (587).
        /// </summary>
        public const int DefaultSmtpClientPort = 587;

        /// <summary>
        /// Alias of email setting.
        /// </summary>
        [DataMember(Name = "Alias")]
        private string _alias;

        /// <summary>
        /// Email to send mail.
        /// </summary>
        [DataMember(Name = "Email")]
        private string _email;

        /// <summary>
        /// UserName of email to Smtp connection.
        /// </summary>
        [DataMember(Name = "UserName")]
        private string _username;

        /// <summary>
        /// Password to Smtp connection.
        /// </summary>
        [DataMember(Name = "Password")]
        private string _password;

        /// <summary>
        /// Display to send mail.
        /// </summary>
        [DataMember(Name = "DisplayName")]
        private string _displayName;

        /// <summary>
        /// Smtp client host.
        /// </summary>
        [DataMember(Name = "SmtpClientHost")]
        private string _smtpClientHost;

        /// <summary>
        /// Smtp client port. Default value is 587.
        /// </summary>
        [DataMember(Name = "SmtpClientPort")]
        private int _smtpClientPort;

        /// <summary>
        /// Alias of email setting.
        /// </summary>
        public string Alias
        {
            get { return _alias; }
            set
            {
                _alias = value;
                OnPropertyChanged("Alias");
            }
        }

        /// <summary>
        /// Email to send mail.
        /// </summary>
        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                OnPropertyChanged("Email");
            }
        }

        /// <summary>
        /// UserName of email to Smtp connection.
        /// </summary>
        public string UserName
        {
            get { return _username; }
            set
            {
                _username = value;
                OnPropertyChanged("UserName");
            }
        }

        /// <summary>
        /// Password to Smtp connection.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }
        }

        /// <summary>
        /// Display to send mail.
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                OnPropertyChanged("DisplayName");
            }
        }

        /// <summary>
        /// Smtp client host.
        /// </summary>
        public string SmtpClientHost
        {
            get { return _smtpClientHost; }
            set
            {
                _smtpClientHost = value;
                OnPropertyChanged("SmtpClientHost");
            }
        }

        /// <summary>
        /// Smtp client port. Default value is 587.
        /// </summary>
        public int SmtpClientPort
        {
            get { return _smtpClientPort; }
            set
            {
                _smtpClientPort = value;
                OnPropertyChanged("SmtpClientPort");
            }
        }

        /// <summary>
        /// Initiate instance.
        /// </summary>
        public EmailSetting()
        {
            // Goes through the property setter, so a handler attached later never sees this; a
            // data contract deserializer skips constructors, so a deserialized instance keeps
            // whatever port the data holds, or 0 if the member is absent.
            SmtpClientPort = DefaultSmtpClientPort;
        }

        /// <summary>
        /// Called after deserialization to make sure the user name is not null.
        /// </summary>
        /// <param name="c">Instance of StreamingContext with streaming provider informations.</param>
        [OnDeserialized()]
        private void InitValues(StreamingContext c)
        {
            // Only the user name is normalized to an empty string; every other field can still be
            // null after deserialization.
            if (_username == null) _username = "";
        }

        /// <summary>
        /// Indicates that is a sender setting.
        /// </summary>
        private bool _is_sender = false;

        /// <summary>
        /// Not a data member, so it is never serialized and a deserialized instance always starts
        /// as a receiver (false).
        /// </summary>
        public bool IsSender
        {
            get { return _is_sender; }
            set
            {
                _is_sender = value;
                OnPropertyChanged("IsSender");
            }
        }

        /// <summary>
        /// Event to show property value change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Call event to property change.
        /// </summary>
        /// <param name="Property">Name of property that changed.</param>
        private void OnPropertyChanged(string Property)
        {
            // Reads the event once for the null check and again to invoke it, so a handler removed
            // on another thread in between can still fault here.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(Property));
        }

        /// <summary>
        /// Instance objet with this class properties for clone items.
        /// </summary>
        /// <returns>Return Cloned instance EmailSetting.</returns>
        public object Clone()
        {
            // IsSender is not copied, so a clone of a sender setting comes back with IsSender
            // false. The copy goes through the setters, which raise change events only on the new,
            // handler-less instance.
            return new EmailSetting()
            {
                Alias = this.Alias,
                Email = this.Email,
                UserName = this.UserName,
                Password = this.Password,
                DisplayName = this.DisplayName,
                SmtpClientHost = this.SmtpClientHost,
                SmtpClientPort = this.SmtpClientPort
            };
        }
    }
}
