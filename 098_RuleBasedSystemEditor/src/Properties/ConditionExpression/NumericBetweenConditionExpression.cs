/*
 * Holds a numeric between-condition as five strings (an operator and value before the compared
 * property, and an operator, type and value after it) and persists them through data-contract
 * serialization. GetStatus reports whether both sides are filled, Equals and Clone compare or copy
 * all five fields, and GetBlockLabel joins the values and operators around a property name. No
 * member here parses the values as numbers.
 */
using System;
using System.Runtime.Serialization;

namespace RuleBasedSystemEditor.Properties.ConditionExpression
{
    /// <summary>
    /// Serialized under the contract name NumericBetweenExpression rather than the class name, so
    /// stored data is tied to that string.
    /// </summary>
    [DataContract(Name = "NumericBetweenExpression", Namespace = "RuleBasedSystemEditor.Properties.ConditionExpression")]
    public class NumericBetweenConditionExpression : Kernel.Helpers.IConditionExpression, Kernel.Helpers.IConditionBetween
    {
        #region Fields (5) 

        /// <summary>
        /// There is no TypeBefore member; only the after side carries a type.
        /// </summary>
        [DataMember(Name = "OperatorBefore")]
        private string _operatorBefore;

        [DataMember(Name = "ValueBefore")]
        private string _valueBefore;

        [DataMember(Name = "OperatorAfter")]
        private string _operatorAfter;

        [DataMember(Name = "TypeAfter")]
        private string _typeAfter;

        [DataMember(Name = "ValueAfter")]
        private string _valueAfter;

        #endregion Fields 

        #region Properties (5) 

        public string OperatorBefore
        {
            get { return _operatorBefore; }
            set 
            {
                if (_operatorBefore != value)
                {
                    _operatorBefore = value;
                }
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
                if (_operatorAfter != value)
                {
                    _operatorAfter = value;
                }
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
                    _typeAfter = value;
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
                if (_valueAfter != value)
                {
                    _valueAfter = value;
                }
            }
        }

        #endregion Properties 

        #region Constructors (1) 

        public NumericBetweenConditionExpression()
        {
            // TypeAfter is the only default set. The other four fields start null, and
            // DataContractSerializer skips this constructor when loading.
            TypeAfter = "DateTime";
        }

        #endregion Constructors 

        #region Methods (5) 

        // Public Methods (5) 

        public int GetStatus()
        {
            // Returns 4 early if either operator is null or ValueBefore is null or empty; an empty
            // operator string still passes. A non-empty ValueAfter then yields 5, while a null
            // ValueAfter yields 4.
            if (OperatorBefore == null || string.IsNullOrEmpty(ValueBefore) || OperatorAfter == null) return 4;

            if (!string.IsNullOrEmpty(ValueAfter)) return 5;

            return 4;
        }

        

        public bool Validate()
        {
            return true;
        }

        public bool Equals(Kernel.Helpers.IConditionExpression obj)
        {
            NumericBetweenConditionExpression expression;

            // Null or another expression type is unequal. Then each string must match under
            // ordinal equality, OperatorBefore last, and the first mismatch returns false.
            if (obj is null) return false;

            expression = obj as NumericBetweenConditionExpression;

            if (expression == null) return false;


            if (this.ValueBefore != expression.ValueBefore)
            {
                return false;
            }

            if (this.OperatorAfter != expression.OperatorAfter)
            {
                return false;
            }

            if (this.TypeAfter != expression.TypeAfter)
            {
                return false;
            }

            if (this.ValueAfter != expression.ValueAfter)
            {
                return false;
            }

            if (this.OperatorBefore != expression.OperatorBefore)
            {
                return false;
            }

            return true;
        }


        public Kernel.Helpers.IConditionExpression Clone()
        {
            // The initializer overrides the constructor's TypeAfter default, so a null TypeAfter
            // stays null in the copy.
            return new NumericBetweenConditionExpression
            {
                OperatorBefore = this.OperatorBefore,
                ValueBefore = this.ValueBefore,
                OperatorAfter = this.OperatorAfter,
                TypeAfter = this.TypeAfter,
                ValueAfter = this.ValueAfter,
            };
        }

        public string GetBlockLabel(string property)
        {
            // Empty only when values, operators and property are all null or empty, and TypeAfter
            // is never shown. ValueBefore "0", OperatorBefore "<=", property "N", OperatorAfter
            // "<" and ValueAfter "5" give "0 <= N < 5".
            if (string.IsNullOrEmpty(OperatorBefore) && string.IsNullOrEmpty(ValueBefore) && string.IsNullOrEmpty(OperatorAfter) && string.IsNullOrEmpty(property) && string.IsNullOrEmpty(ValueAfter)) return "";
            return string.Format("{0} {1} {2} {3} {4}", ValueBefore, OperatorBefore, property, OperatorAfter, ValueAfter);
        }

        #endregion Methods 
    }
}
