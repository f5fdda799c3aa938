/*
 * Holds one serializable assertion entry: a text Value and a Type tag that defaults to "Text",
 * with value equality, copying and a disposal step that clears both fields. Only the two private
 * fields marked DataMember are serialized, under the names Value and Type.
 */
using System.Runtime.Serialization;

namespace RuleBasedSystemEditor.Properties.ConditionExpression
{
    [DataContract(Name = "AssertionConditional", Namespace = "RuleBasedSystemEditor.Properties.ConditionExpression")]
    public class AssertionConditional
    {
        [DataMember(Name = "Value")]
        private string _value;
        public string Value
        {
            get { return _value; }
            set 
            {
                // Reassigning the same string, by ordinal comparison, leaves the field untouched.
                if(_value == value)
                {
                    return;
                }

                _value = value;
            } 
        }

        [DataMember(Name = "Type")]
        private string _type;
        public string Type
        {
            get { return _type; }
            set 
            {
                if (_type == value)
                {
                    return;
                }

                _type = value;
            }
        }

        private bool _disposed;
        private bool _disposable;

        public AssertionConditional()
        {
            Type = "Text";
        }

        /// <summary>
        /// Two entries match only when both Value and Type are equal by ordinal string comparison;
        /// a null argument gives false.
        /// </summary>
        public bool Equals(AssertionConditional obj)
        {
            if (obj == null)
            {
                return false;
            }

            if(this.Value != obj.Value)
            {
                return false;
            }

            if(this.Type != obj.Type)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The object initializer runs after the constructor, so the "Text" default is replaced by
        /// this instance's Type, even when that Type is null.
        /// </summary>
        public AssertionConditional Clone()
        {
            return new AssertionConditional()
            {
                Value = this._value,
                Type = this._type,
            };
        }

        /// <summary>
        /// Once a call has finished, _disposed makes every later call return at once. The fields
        /// are cleared only when disposing is true.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (_disposable)
            {
                return;
            }

            if (disposing)
            {
                _value = null;
                _type = null;
            }

            _disposable = false;
            _disposed = true;
        }
    }
}
