/*
 * Holds one WhatsApp contact's phone number and its Twilio account credentials, persisted through
 * data-contract attributes on the private fields. IsSender is kept only in memory and is the only
 * property that raises PropertyChanged. A new instance starts with every string empty.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ConfigSuite.Notifications
{
    /// <summary>
    /// The contract name is spelled "Whatsapp", unlike the class name. Stored data carries the
    /// contract name, so changing it would stop existing records from matching.
    /// </summary>
    [DataContract(Name = "WhatsappSetting", Namespace = "ConfigSuite.Notifications")]
    public class WhatsAppSetting : INotifyPropertyChanged
    {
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

        [DataMember(Name = "Phone")]
        string _phone;

        public string Phone
        {
            get => _phone;
            set
            {
                if (_phone != value)
                {
                    _phone = value;
                }
            }
        }

        [DataMember(Name = "TwilioAccountSID")]
        string _accountSID;

        public string TwilioAccountSID
        {
            get => _accountSID;
            set
            {
                if (_accountSID != value)
                {
                    _accountSID = value;
                }
            }
        }

        [DataMember(Name = "TwilioAuthToken")]
        string _authToken;

        public string TwilioAuthToken
        {
            get => _authToken;
            set
            {
                _authToken = value;
            }
        }

        /// <summary>
        /// This field has no DataMember, so the sender choice is lost when settings are saved and
        /// reloaded.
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
        /// Copies the four persisted strings only, so the copy has IsSender false and no event
        /// subscribers.
        /// </summary>
        public object Clone()
        {
            return new WhatsAppSetting
            {
                Alias = Alias,
                Phone = Phone,
                TwilioAccountSID = TwilioAccountSID,
                TwilioAuthToken = TwilioAuthToken
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string c)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(c));
        }

        /// <summary>
        /// The four strings start as "", so a fresh instance returns empty text rather than null
        /// from every string property.
        /// </summary>
        public WhatsAppSetting()
        {
            _alias = "";
            _phone = "";
            _accountSID = "";
            _authToken = "";
        }
    }
}
