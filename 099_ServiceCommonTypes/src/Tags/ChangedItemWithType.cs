/*
 * A string-only change record of Key, Value and an int Type that compares by value: Equals and
 * GetHashCode both use all three members, so equal items hash alike. Clone returns an equal but
 * separate instance.
 */
using System;
using System.Runtime.Serialization;

namespace ServiceCommonTypes.Tags
{
    [DataContract (Name = "ChangedItemWithType", Namespace = "ServiceCommonTypes.Tags")]
    public class ChangedItemWithType : IDisposable, ICloneable
    {
        [DataMember (Name = "Key")]
        public string Key;

        [DataMember (Name = "Value")]
        public string Value;

        [DataMember (Name = "Type")]
        public int Type;
        private bool _disposed;
        public void Dispose()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }
        public void Dispose (bool disposing)
        {
            if (_disposed)
                return;
            if (disposing)
            {
                // Value is cleared only on the disposing path, while Key is cleared on both paths.
                Value = null;
            }

            _disposed = true;
            Key = null;
        }
        public object Clone()
        {
            // Copying the string references is enough because strings are immutable, and the clone
            // starts out undisposed.
            return new ChangedItemWithType()
            {
                Value = this.Value,
                Key = this.Key,
                Type = this.Type
            };
        }

        public override bool Equals (object obj)
        {
            bool result;
            // A null Key or Value is compared as a value, so two nulls match. A null or
            // non-matching argument gives false.
            try {
                var c = obj as ChangedItemWithType;
                result = c == null ? false : string.Equals(Key, c.Key) && Type.Equals(c.Type) && string.Equals(Value, c.Value);
            } catch {
                result = false;
            }
            return result;
        }
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = Key == null ? 0 : Key.GetHashCode();
                // Example with Key null, Type 2 and Value null: the hash goes from 0 to 0*31+2 =
                // 2, then to 2*31+0 = 62. The unchecked block makes larger products wrap around
                // instead of throwing.
                hash = hash * 31 + Type;
                hash = hash * 31 + (Value == null ? 0 : Value.GetHashCode());
                return hash;
            }
        }
    }
}
