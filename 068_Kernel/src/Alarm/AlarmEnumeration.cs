using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Alarm
{
    /// <summary>
    /// Holds one named alarm enumeration: a list of value-to-alarm entries plus a display flag.
    /// Serialize writes it out through Newtonsoft.Json, and Deserialize reads it back.
    /// </summary>
    public class AlarmEnumeration
    {
        // Nome complessivo dell’enumeratore
        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        // Elenco di definizioni
        private List<AlarmEnumerationConfig> _items = new List<AlarmEnumerationConfig>();
        /// <summary>
        /// The setter stores the list passed in without copying it, and it accepts null. Clone and
        /// Dispose both check for a null list.
        /// </summary>
        public List<AlarmEnumerationConfig> Items
        {
            get => _items;
            set => _items = value;
        }

        // Se true, i valori interi verranno mostrati in esadecimale
        private bool _intAsHex;
        public bool IntAsHex
        {
            get => _intAsHex;
            set
            {
                if (_intAsHex == value) return;
                _intAsHex = value;
            }
        }

        /// <summary>
        /// Serializza l'object corrente in json
        /// </summary>
        /// <returns>Restituisce definizione serializzata in json</returns>
        public string Serialize()
        {
            // The output includes Name, Items and IntAsHex, because they are public properties.
            // The private disposed flag is not written.
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// restituisce un'istanza dimensionando le propriet in base al formato json in input
        /// </summary>
        /// <param name="json">stringa json</param>
        /// <returns>Restituisce l'istanza AlarmEnumeration di input</returns>
        public static AlarmEnumeration Deserialize(string json)
        {
            // A null or empty string gives a new, empty instance instead of a deserialization
            // result.
            if (string.IsNullOrEmpty(json))
            {
                return new AlarmEnumeration();
            }
            return JsonConvert.DeserializeObject<AlarmEnumeration>(json);
        }

        /// <summary>
        /// restituisce una copia di questo oggetto
        /// </summary>
        /// <returns></returns>
        public AlarmEnumeration Clone()
        {
            // Each entry is cloned, so edits to the copy do not reach this instance's entries. A
            // null list becomes an empty one in the copy.
            return new AlarmEnumeration
            {
                Name = _name,
                IntAsHex = _intAsHex,
                _items = _items == null
                    ? new List<AlarmEnumerationConfig>()
                    : _items.Select(item => item.Clone()).ToList()
            };
        }

        // Rilascio risorse
        private bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing a second time does nothing. Each entry is disposed first, then the list is
        /// cleared, then the field is set to null. After this, Items returns null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    _name = null;
                    if (_items != null)
                    {
                        foreach (var item in _items)
                            item.Dispose();
                        _items.Clear();
                    }
                    _items = null;
                }
                disposed = true;
            }
        }
    }
}
