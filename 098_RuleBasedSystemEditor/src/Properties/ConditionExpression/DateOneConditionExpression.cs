/*
 * Serializable condition expression that holds one date as a formatted string, plus a Type tag
 * that starts as "DateTime". It offers the same status, equality and cloning members as the other
 * condition expressions and treats the date purely as text.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using System;
using System.Runtime.Serialization;

namespace RuleBasedSystemEditor.Properties.ConditionExpression
{
    [DataContract(Name = "DateOneConditionExpression", Namespace = "RuleBasedSystemEditor.Properties.ConditionExpression")]
    public class DateOneConditionExpression : IConditionExpression
    {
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

        [DataMember(Name = "Value")]
        private string _value;
        public string Value
        {
            get { return _value; }
            set
            {
                if (_value == value)
                {
                    return;
                }

                _value = value;

            }
        }

        public DateOneConditionExpression()
        {
            Type = "DateTime";
            // The default is the current local time written in the project's date-time format, so
            // the stored text depends on that format setting at construction.
            Value = DateTime.Now.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator);
        }

        /// <summary>
        /// Returns 4 when Value is null or empty and 5 otherwise; the text is never parsed as a
        /// date.
        /// </summary>
        public int GetStatus()
        {
            if (string.IsNullOrEmpty(Value))
            {
                return 4;
            }

            return 5;
        }

        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Values are compared as strings, so the same instant written in two different formats
        /// counts as unequal.
        /// </summary>
        public bool Equals(IConditionExpression obj)
        {
            if ((object?)obj == null)
            {
                return false;
            }

            if(!(obj is DateOneConditionExpression dateOne))
            {
                return false;
            }

            if(!(Value == dateOne.Value))
            {
                return false;
            }

            if(!(Type == dateOne.Type))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The constructor runs first and stamps the current time, and the initializer then
        /// overwrites it with this instance's Value and Type.
        /// </summary>
        public IConditionExpression Clone()
        {
            return new DateOneConditionExpression()
            {
                Value = Value,
                Type = Type
            };
        }
    }
}
