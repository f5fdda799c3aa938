using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace ConfigSuite.Notifications
{
    /// <summary>
    /// Class that represents an whatsapp setting used by sender and receiver in the notification send system.
    /// </summary>
    [DataContract(Name = "WhatsappSetting", Namespace = "ConfigSuite.Notifications")]
    public class WhatsAppSetting : INotifyPropertyChanged
    {
        /// <summary>
        /// Alias of whatsapp setting.
        /// </summary>
        [DataMember(Name = "Alias")]
        private string _alias;

        /// <summary>
        /// Whatsapp to send message.
        /// </summary>
        [DataMember(Name = "Phone")]
        private string _phone;

        /// <summary>
        /// Twilio account SID provided in twilio account for your account.
        /// </summary>
        [DataMember(Name = "TwilioAccountSID")]
        private string _twilioAccountSID;

        /// <summary>
        /// Twilio authorization token provided in twilio account.
        /// </summary>
        [DataMember(Name = "TwilioAuthToken")]
        private string _twilioAuthToken;

        /// <summary>
        /// Alias of whatsapp setting.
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
        /// Phone to send message.
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                OnPropertyChanged("Phone");
            }
        }

        /// <summary>
        /// TwilioAccountSID to whatsapp connection.
        /// </summary>
        public string TwilioAccountSID
        {
            get { return _twilioAccountSID; }
            set
            {
                _twilioAccountSID = value;
                OnPropertyChanged("TwilioAccountSID");
            }
        }

        /// <summary>
        /// TwilioAuthToken to Whatsapp connection.
        /// </summary>
        public string TwilioAuthToken
        {
            get { return _twilioAuthToken; }
            set
            {
                _twilioAuthToken = value;
                OnPropertyChanged("TwilioAuthToken");
            }
        }

        /// <summary>
        /// Indicates that is a sender setting.
        /// </summary>
        private bool _is_sender = false;

        /// <summary>
        /// Not a data member, so this flag is lost on serialization and reads false after a round
        /// trip.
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
            // The event is read twice, so a handler detached between the check and the call can
            // still be invoked or hit null.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(Property));
        }

        /// <summary>
        /// Instance objet with this class properties for clone items.
        /// </summary>
        /// <returns>Return Cloned instance WhatsappSetting.</returns>
        public object Clone()
        {
            // IsSender is not copied, so cloning a sender yields a receiver. Strings are shared by
            // reference, which is harmless because strings are immutable.
            return new WhatsAppSetting()
            {
                Alias = this.Alias,
                Phone = this.Phone,
                TwilioAccountSID = this.TwilioAccountSID,
                TwilioAuthToken = this.TwilioAuthToken
            };
        }

        /// <summary>
        /// Initiate instance.
        /// </summary>
        public WhatsAppSetting() : base()
        {
            // Empty strings here hold only for instances built by this constructor;
            // deserialization bypasses it, so fields missing from the data stay null.
            this.Alias = "";
            this.Phone = "";
            this.TwilioAccountSID = "";
            this.TwilioAuthToken = "";
        }
    }
}
