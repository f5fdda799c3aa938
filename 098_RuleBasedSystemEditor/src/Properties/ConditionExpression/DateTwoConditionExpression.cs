/*
 * Holds a two-sided date condition as six strings (an operator, type and value before the compared
 * property, and the same three after it) and persists them through data-contract serialization.
 * GetStatus checks which parts are filled, Equals and Clone compare or copy all six fields, and
 * GetBlockLabel joins the two values and operators around a given property name. No member here
 * parses the values as dates; they stay text.
 */
using System;
using System.Runtime.Serialization;

namespace RuleBasedSystemEditor.Properties.ConditionExpression
{
    /// <summary>
    /// The explicit contract name and namespace fix the serialized identity, so stored data stays
    /// readable as long as these strings are kept.
    /// </summary>
    [DataContract(Name = "DateTwoConditionExpression", Namespace = "RuleBasedSystemEditor.Properties.ConditionExpression")]
    public class DateTwoConditionExpression : Kernel.Helpers.IConditionExpression, Kernel.Helpers.IConditionBetween
    {
        #region Fields (6) 

        [DataMember(Name = "OperatorBefore")]
        private string _operatorBefore;

        [DataMember(Name = "TypeBefore")]
        private string _typeBefore;

        [DataMember(Name = "ValueBefore")]
        private string _valueBefore;

        [DataMember(Name = "OperatorAfter")]
        private string _operatorAfter;

        [DataMember(Name = "TypeAfter")]
        private string _typeAfter;

        [DataMember(Name = "ValueAfter")]
        private string _valueAfter;

        #endregion Fields 

        #region Properties (6) 

        public string OperatorBefore
        {
            get { return _operatorBefore; }
            set { _operatorBefore = value; }
        }

        public string TypeBefore
        {
            get
            {
                return _typeBefore;
            }
            set
            {
                _typeBefore = value;
            }
        }

        public string ValueBefore
        {
            get
            {
                return _valueBefore;
            }
            set
            {
                _valueBefore = value;
            }
        }

        public string OperatorAfter
        {
            get
            {
                return _operatorAfter;
            }
            set
            {
                    _operatorAfter = value;
            }
        }

        public string TypeAfter
        {
            get
            {
                return _typeAfter;
            }
            set
            {
                if (_typeAfter != value)
                {
                    _typeAfter = value;
                }
            }
        }

        public string ValueAfter
        {
            get
            {
                return _valueAfter;
            }
            set
            {
                _valueAfter = value;
            }
        }

        #endregion Properties 

        #region Constructors (1) 

        /// <summary>
        /// Both types start as DateTime; DataContractSerializer does not run this constructor when
        /// loading, so loaded instances get their types only from the stored data.
        /// </summary>
        public DateTwoConditionExpression()
        {
            TypeBefore = "DateTime";
            TypeAfter = "DateTime";
        }

        #endregion Constructors 

        #region Methods (5) 

        // Public Methods (5) 

        public int GetStatus()
        {
            // Operators are only tested against null, so an empty operator still passes, while
            // values must be non-empty; the types are not checked. Only a fully set instance
            // returns 5; the same instance with an empty ValueAfter returns 4.
            if (OperatorBefore != null && !string.IsNullOrEmpty(ValueBefore) && OperatorAfter != null)
            {
                if (!string.IsNullOrEmpty(ValueAfter)) return 5;
                return 4;
            }

            return 4;
        }

        public bool Validate()
        {
            return true;
        }

        public bool Equals(Kernel.Helpers.IConditionExpression obj)
        {
            DateTwoConditionExpression expression;

            // Null or another expression type is never equal; after that, all six strings must
            // match under ordinal string equality, with null matching only null.
            if (obj is null) return false;

            expression = obj as DateTwoConditionExpression;

            if (expression == null) return false;

            if (OperatorBefore == expression.OperatorBefore)
            {
                if (TypeBefore == expression.TypeBefore)
                {
                    if (ValueBefore == expression.ValueBefore)
                    {
                        if (OperatorAfter == expression.OperatorAfter)
                        {
                            if (TypeAfter == expression.TypeAfter)
                            {
                                return (ValueAfter == expression.ValueAfter);
                            }
                        }
                    }
                }
            }   

            return false;
        }


        public Kernel.Helpers.IConditionExpression Clone()
        {
            // The initializer runs after the constructor, so the copy takes its types from this
            // instance, even when they are null.
            return new DateTwoConditionExpression
            {
                OperatorBefore = this.OperatorBefore,
                TypeBefore = this.TypeBefore,
                ValueBefore = this.ValueBefore,

                OperatorAfter = this.OperatorAfter,
                TypeAfter = this.TypeAfter,
                ValueAfter = this.ValueAfter,
            };
        }

        public string GetBlockLabel(string property)
        {
            // Empty only when both values, both operators and the property are all null or empty;
            // the types never appear. Nulls format as empty text, so ValueBefore "1",
            // OperatorBefore "<", property "X" and the rest null give "1 < X" followed by two
            // spaces.
            if (string.IsNullOrEmpty(OperatorBefore) && string.IsNullOrEmpty(ValueBefore) && string.IsNullOrEmpty(OperatorAfter) && string.IsNullOrEmpty(property) && string.IsNullOrEmpty(ValueAfter)) return "";
            return string.Format("{0} {1} {2} {3} {4}", ValueBefore, OperatorBefore, property, OperatorAfter, ValueAfter);
        }
        #endregion Methods 
    }
}
