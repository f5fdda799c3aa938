/*
 * Holds one entry of an alarm enumeration, mapping a Value to the Message, Priority, State and
 * Type shown when that value occurs. Each setter stores a new value and raises PropertyChanged
 * only when it differs from the current one. Serialize and Deserialize round-trip the public
 * properties through Newtonsoft JSON. Clone builds an independent copy, and Dispose clears the
 * string fields once.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace Kernel.Alarm
{
    public class AlarmEnumerationConfig : INotifyPropertyChanged
    {
        // Valore associato
        private string _value;
        public string Value
        {
            get => _value;
            set
            {
                // Strings compare ordinally and case-sensitively here, so "A" replacing "a" counts
                // as a change and raises the event.
                if (_value != value)
                {
                    _value = value;
                    SetChanged("Value");
                }
            }
        }

        // Messaggio da visualizzare
        private string _message;
        public string Message
        {
            get => _message;
            set
            {
                if (_message != value)
                {
                    _message = value;
                    SetChanged("Message");
                }
            }
        }

        // PrioritÖ
        private int _priority;
        public int Priority
        {
            get => _priority;
            set
            {
                if (_priority != value)
                {
                    _priority = value;
                    SetChanged("Priority");
                }
            }
        }

        // Stato
        private string _enumState = AlarmEnumeratorStates.Active.ToString();
        /// <summary>
        /// The backing field starts as the text of AlarmEnumeratorStates.Active, so a new or
        /// JSON-deserialized instance without a State keeps that default.
        /// </summary>
        public string State
        {
            get => _enumState;
            set
            {
                if (_enumState != value)
                {
                    _enumState = value;
                    SetChanged("State");
                }
            }
        }

        // Tipo
        private string _enumType;
        public string Type
        {
            get => _enumType;
            set
            {
                if (_enumType != value)
                {
                    _enumType = value;
                    SetChanged("Type");
                }
            }
        }

        /// <summary>
        /// Verifica se il valore della label č vuoto
        /// </summary>
        /// <returns></returns>
        public bool IsEmptyValue()
        {
            // Returns true for both null and "", so an entry whose Value was never set counts as
            // empty.
            return string.IsNullOrEmpty(_value);
        }

        /// <summary>
        /// Serializza l'object corrente in json
        /// </summary>
        /// <returns>Restituisce definizione serializzata in json</returns>
        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// restituisce un'istanza dimensionando le propriet in base al formato json in input
        /// </summary>
        /// <param name="json">stringa json</param>
        /// <returns>Restituisce l'istanza AlarmEnumerationConfig di input</returns>
        public static AlarmEnumerationConfig Deserialize(string json)
        {
            // Null or empty input returns a default instance (State Active, other strings null,
            // Priority 0) instead of calling JsonConvert.
            if (string.IsNullOrEmpty(json))
            {
                return new AlarmEnumerationConfig();
            }
            return JsonConvert.DeserializeObject<AlarmEnumerationConfig>(json);
        }

        /// <summary>
        /// restituisce label informazione
        /// </summary>
        /// <returns></returns>
        public string GetLabelInfo()
        {
            // Doubled braces become literal braces, and null arguments format as empty text. For
            // example, Value "3", Message "Low", Priority 2, State Active and Type null give: if
            // value == 3  { "Message": "Low", "Priority": "2", "State": "Active", "Type": "" }.
            return string.Format("if value == {0}  {{ \"Message\": \"{1}\", \"Priority\": \"{2}\", \"State\": \"{3}\", \"Type\": \"{4}\" }}", _value, _message, _priority, _enumState, _enumType);
        }

        /// <summary>
        /// restituisce una copia di questo oggetto
        /// </summary>
        /// <returns></returns>
        public AlarmEnumerationConfig Clone()
        {
            // Copies go through the setters of a fresh object that has no subscribers yet, so no
            // events fire. Handlers and the disposed flag are not carried over.
            return new AlarmEnumerationConfig
            {
                Value = Value,
                Priority = Priority,
                Message = Message,
                State = State,
                Type = Type,
            };
        }

        // Notifica al cambiamento di una propriet
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string prop)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(prop));
            }
        }

        // Rilascio risorse
        private bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!disposed)
            {
                if (disposing)
                {
                    // After disposal the string properties read null, including State. Priority
                    // keeps its value.
                    _value = null;
                    _message = null;
                    _enumState = null;
                    _enumType = null;
                }
                disposed = true;
            }
        }
    }
}
