/*
 * Wraps a script value as a boxed object paired with a separate runtime Type tag, and lets it move
 * to and from .NET primitives through implicit conversions and IConvertible. Incoming conversions
 * record the exact source type as the tag. Outgoing conversions go through System.Convert and,
 * when it throws, log an error through RuntimeLogger and return a zero, empty or minimum value
 * instead of rethrowing. The arithmetic and comparison operators branch on the tag using
 * IsNumeric, IsBoolean, IsDateTime and IsString, then call the outgoing conversions, so a mixed
 * int and double expression is computed as double.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Tag
{
    /// <summary>
    /// A value type, so every assignment or argument pass copies the tag together with the
    /// reference to the boxed value. default(ScriptVar) has a null tag and a null value. The
    /// conversions log and fall back in that case, but the Is checks and the operators expect a tag
    /// to be present.
    /// </summary>
    public struct ScriptVar : IComparable, IConvertible
    {
        /// <summary>
        /// Backing store for VarType. The tag is kept apart from the runtime type of
        /// ScriptVarValue, and nothing here checks that the two agree.
        /// </summary>
        private Type _varType;

        /// <summary>
        /// Internal, so only code in this assembly can retag a value after construction.
        /// </summary>
        internal Type VarType
        {
            get
            {
                return this._varType;
            }
            set
            {
                this._varType = value;
            }
        }

        /// <summary>
        /// The boxed payload. Conversions, ToString, CompareTo and ValueEqualsTo look at this
        /// object's actual runtime type, while the operators and GetTypeCode decide by VarType.
        /// </summary>
        public object ScriptVarValue { get; set; }

        /// <summary>
        /// Stores the value and the tag exactly as given. For example, a string paired with
        /// typeof(int) makes IsNumeric true, and the numeric conversions then try to parse that
        /// string.
        /// </summary>
        public ScriptVar(
          object value,
          Type type)
        {
            this.ScriptVarValue = value;
            this.VarType = type;
        }

        /// <summary>
        /// Returns 0 without logging when the text form is empty (a null value also prints as "")
        /// or equals the literal compared here. Otherwise Convert.ToInt32 converts the boxed value:
        /// strings such as "12" are parsed to 12, and doubles are rounded to the nearest even
        /// integer at halves, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static implicit operator int(ScriptVar var)
        {
            int num = 0;
            try
            {
                num = "?????" != var.ToString() ? (string.IsNullOrEmpty(var.ToString()) ? 0 : Convert.ToInt32(var.ScriptVarValue)) : 0;
            }
            catch (Exception ex)
            {
                // Failure path shared by the outgoing conversions. The source is named by the
                // tag's type name, or "var" when no tag is set. The target is named by a fixed
                // word. The formatted message and the exception are logged as an error under
                // RuntimeSource.System, and a zero result lets script evaluation carry on.
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "int", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Convert.ToInt16 throws OverflowException outside -32768 to 32767; for example 40000 is
        /// logged and comes back as 0.
        /// </summary>
        public static implicit operator short(ScriptVar var)
        {
            short num;
            try
            {
                num = Convert.ToInt16(var.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "short", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = (short)0;
            }
            return num;
        }

        /// <summary>
        /// Unlike the int conversion there is no early empty-text check, so an empty string makes
        /// Convert.ToInt64 throw a FormatException, which is logged and gives 0. A null value gives
        /// 0 from Convert without any log.
        /// </summary>
        public static implicit operator long(ScriptVar var)
        {
            long num;
            try
            {
                num = Convert.ToInt64(var.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "long", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = 0L;
            }
            return num;
        }

        /// <summary>
        /// A null value gives 0 without logging. A double beyond float range becomes infinity
        /// through the cast inside Convert.ToSingle rather than throwing.
        /// </summary>
        public static implicit operator float(ScriptVar var)
        {
            float num;
            try
            {
                num = Convert.ToSingle(var.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "float", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = 0.0f;
            }
            return num;
        }

        /// <summary>
        /// Every mixed-type arithmetic and comparison path goes through this conversion. A value
        /// that cannot convert therefore takes part as 0, with one logged error per use.
        /// </summary>
        public static implicit operator double(ScriptVar var)
        {
            double num;
            try
            {
                num = Convert.ToDouble(var.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "double", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = 0.0;
            }
            return num;
        }

        /// <summary>
        /// Negative inputs such as -1 make Convert.ToUInt32 throw OverflowException; they are
        /// logged and returned as 0.
        /// </summary>
        public static implicit operator uint(ScriptVar var)
        {
            uint num;
            try
            {
                num = Convert.ToUInt32(var.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "uint", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = 0U;
            }
            return num;
        }

        /// <summary>
        /// Range is 0 to 65535; for example 70000 or -1 throws inside Convert, is logged, and
        /// returns 0.
        /// </summary>
        public static implicit operator ushort(ScriptVar var)
        {
            ushort num;
            try
            {
                num = Convert.ToUInt16(var.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "ushort", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = (ushort)0;
            }
            return num;
        }

        /// <summary>
        /// Negative values overflow and are logged. Fractional values are rounded to even before
        /// the range check, as in the other integer conversions.
        /// </summary>
        public static implicit operator ulong(ScriptVar var)
        {
            ulong num;
            try
            {
                num = Convert.ToUInt64(var.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "ulong", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = 0UL;
            }
            return num;
        }

        /// <summary>
        /// Convert.ToDateTime parses strings with the current culture and throws
        /// InvalidCastException for numeric values. An int-tagged value therefore always lands in
        /// the catch and yields DateTime.MinValue. A null value gives MinValue without logging.
        /// </summary>
        public static implicit operator DateTime(ScriptVar var)
        {
            DateTime dateTime;
            try
            {
                dateTime = Convert.ToDateTime(var.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, nameof(DateTime), ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                dateTime = DateTime.MinValue;
            }
            return dateTime;
        }

        /// <summary>
        /// Performs the same conversion as the DateTime operator and wraps the result in _inner.
        /// The DateTime arithmetic below reads _inner.Ticks from here, so a value that cannot
        /// convert takes part as MinValue, which is zero ticks.
        /// </summary>
        public static implicit operator PhiDateTime(ScriptVar var)
        {
            PhiDateTime phiDateTime;
            try
            {
                PhiDateTime phiDateTime1 = new PhiDateTime()
                {
                    _inner = Convert.ToDateTime(var.ScriptVarValue)
                };
                phiDateTime = phiDateTime1;
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, nameof(DateTime), ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                PhiDateTime phiDateTime1 = new PhiDateTime()
                {
                    _inner = DateTime.MinValue
                };
                phiDateTime = phiDateTime1;
            }
            return phiDateTime;
        }

        /// <summary>
        /// Convert.ToString returns an empty string for null and formats numbers with the current
        /// culture, so 1.5 may come out with a comma as the decimal mark.
        /// </summary>
        public static implicit operator string(ScriptVar var)
        {
            string str;
            try
            {
                str = Convert.ToString(var.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "string", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                str = "";
            }
            return str;
        }

        /// <summary>
        /// Empty text or the compared literal gives false without logging. Otherwise
        /// Convert.ToBoolean accepts booleans, numbers (any nonzero value is true, so 2 gives true)
        /// and the words True or False in any case. Strings such as "1" or "yes" throw
        /// FormatException, are logged, and give false. ToBoolean(IFormatProvider) further down
        /// treats strings differently.
        /// </summary>
        public static implicit operator bool(ScriptVar var)
        {
            bool flag;
            try
            {
                if ("?????" != var.ToString())
                    flag = !string.IsNullOrEmpty(var.ToString()) && Convert.ToBoolean(var.ScriptVarValue);
                else
                    flag = false;
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "bool", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Convert.ToChar accepts a one-character string or an integer code in char range. Longer
        /// strings and floating values throw, are logged, and give '\0'.
        /// </summary>
        public static implicit operator char(ScriptVar var)
        {
            char ch;
            try
            {
                ch = Convert.ToChar(var.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)var.VarType != null)
                {
                    Type type = var.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "char", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                ch = char.MinValue;
            }
            return ch;
        }

        /// <summary>
        /// Each incoming conversion builds a fresh value tagged with the exact source type, so 5 is
        /// tagged int while 5L is tagged long. That tag later decides whether arithmetic stays in
        /// int or moves to double.
        /// </summary>
        public static implicit operator ScriptVar(int value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(int);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, "int", "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        public static implicit operator ScriptVar(short value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(short);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, "short", "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        /// <summary>
        /// The value stays tagged long, so long plus long takes the double path of the operators;
        /// for example 3L + 4L yields a double-tagged 7.0.
        /// </summary>
        public static implicit operator ScriptVar(long value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(long);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, "long", "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        /// <summary>
        /// Float operands count as numeric but are not int, so any float arithmetic returns a
        /// double-tagged result.
        /// </summary>
        public static implicit operator ScriptVar(float value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(float);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, "float", "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        /// <summary>
        /// Double-tagged values are what the non-int numeric branches of the operators return.
        /// </summary>
        public static implicit operator ScriptVar(double value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(double);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, "double", "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        /// <summary>
        /// Unsigned operands are numeric but not int, so their arithmetic is done in double; for
        /// example 4u - 5u gives -1.0 rather than wrapping around.
        /// </summary>
        public static implicit operator ScriptVar(uint value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(uint);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, "uint", "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        public static implicit operator ScriptVar(ushort value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(ushort);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, "ushort", "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        public static implicit operator ScriptVar(ulong value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(ulong);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, "ulong", "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        /// <summary>
        /// Tagged DateTime, which IsDateTime matches. The + and - operators combine it with
        /// numbers, which they treat as seconds.
        /// </summary>
        public static implicit operator ScriptVar(DateTime value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(DateTime);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, nameof(DateTime), "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        /// <summary>
        /// A null string is stored as is with a string tag. ToString then gives "", and IsString is
        /// still true, so + concatenates it as empty.
        /// </summary>
        public static implicit operator ScriptVar(string value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(string);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, "string", "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        /// <summary>
        /// Tagged bool. Most operators give boolean operands special handling ahead of their
        /// numeric branches.
        /// </summary>
        public static implicit operator ScriptVar(bool value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(bool);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, "bool", "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        /// <summary>
        /// Char is tagged but matched by none of IsNumeric, IsBoolean, IsDateTime or IsString.
        /// Arithmetic on it therefore ends in the invalid-operator log and a 0 result.
        /// </summary>
        public static implicit operator ScriptVar(char value)
        {
            ScriptVar scriptVar;
            try
            {
                scriptVar = new ScriptVar();
                scriptVar.VarType = typeof(char);
                scriptVar.ScriptVarValue = value;
            }
            catch (Exception ex)
            {
                MessageData info = new MessageData(string.Format(StringTable.ScriptVarException, "char", "ScriptVar", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                scriptVar = (ScriptVar)0;
            }
            return scriptVar;
        }

        /// <summary>
        /// Compares the inner values rather than the wrappers: another ScriptVar is unwrapped, and
        /// any other object is passed directly to the value's own CompareTo. A value that is null
        /// or not IComparable ranks above everything by returning 1. Any comparison that throws
        /// also returns 1, such as a boxed int against a boxed long, which Int32.CompareTo rejects
        /// with ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(this.ScriptVarValue is IComparable scriptVarValue))
                return 1;
            int num;
            try
            {
                num = !(obj is ScriptVar) ? scriptVarValue.CompareTo(obj) : scriptVarValue.CompareTo(((ScriptVar)obj).ScriptVarValue);
            }
            catch (Exception ex)
            {
                num = 1;
            }
            return num;
        }

        /// <summary>
        /// Null maps to "". The int and bool conversions, string concatenation in +, and the
        /// fallback text comparisons all rely on this.
        /// </summary>
        public override string ToString()
        {
            if (this.ScriptVarValue != null)
                return this.ScriptVarValue.ToString();
            return "";
        }

        /// <summary>
        /// Matches by the tag's type name against the eight names listed. Decimal, Byte, SByte and
        /// Char are not numeric here. A tag must be set, since its Name is read directly.
        /// </summary>
        public bool IsNumeric()
        {
            switch (this.VarType.Name.ToString())
            {
                case "Int16":
                case "Int32":
                case "Int64":
                case "UInt16":
                case "UInt32":
                case "UInt64":
                case "Single":
                case "Double":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks by tag name alone, so the boxed value is not inspected.
        /// </summary>
        public bool IsBoolean()
        {
            return this.VarType.Name.ToString() == "Boolean";
        }

        /// <summary>
        /// Only the DateTime tag matches. PhiDateTime values enter via the DateTime incoming
        /// conversion and are tagged DateTime too.
        /// </summary>
        public bool IsDateTime()
        {
            return this.VarType.Name.ToString() == "DateTime";
        }

        public bool IsString()
        {
            return this.VarType.Name.ToString() == "String";
        }

        /// <summary>
        /// An int stays int, so int 5 becomes int 6. Other numerics are converted to double, so a
        /// long 5 becomes a double-tagged 6.0. A boolean becomes true whatever it held. Anything
        /// else, such as a string, is returned unchanged.
        /// </summary>
        public static ScriptVar operator ++(ScriptVar var)
        {
            if (var.IsNumeric())
            {
                if (var.VarType == typeof(int))
                    return (ScriptVar)((int)var + 1);
                return (ScriptVar)((double)var + 1.0);
            }
            if (var.VarType.Name.ToString() == "Boolean")
                return (ScriptVar)true;
            return var;
        }

        /// <summary>
        /// Mirrors the increment: int minus 1 stays int, other numerics become double, any boolean
        /// becomes false, and other tags pass through unchanged.
        /// </summary>
        public static ScriptVar operator --(ScriptVar var)
        {
            if (var.IsNumeric())
            {
                if (var.VarType == typeof(int))
                    return (ScriptVar)((int)var - 1);
                return (ScriptVar)((double)var - 1.0);
            }
            if (!(var.VarType.Name.ToString() == "Boolean"))
                return var;
            return (ScriptVar)false;
        }

        /// <summary>
        /// Branch order decides the result. Strings are checked first, so "a" + true gives "aTrue"
        /// and 1 + "2" gives "12". Any remaining boolean operand then yields true regardless of the
        /// values, so false + false is true.
        /// </summary>
        public static ScriptVar operator +(ScriptVar var1, ScriptVar var2)
        {
            if (var1.IsString() || var2.IsString())
                return (ScriptVar)(var1.ToString() + var2.ToString());
            if (var1.IsBoolean() || var2.IsBoolean())
                return (ScriptVar)true;
            if (var1.IsDateTime() && var2.IsDateTime())
            {
                // Adds the raw tick counts of both dates. A sum that is not positive leaves the
                // default DateTime, which has zero ticks.
                DateTime dateTime1 = new DateTime();
                long ticks1 = ((PhiDateTime)var1)._inner.Ticks + ((PhiDateTime)var2)._inner.Ticks;
                if (ticks1 > 0L)
                    dateTime1 = new DateTime(ticks1);
                return (ScriptVar)dateTime1;
            }
            if (var1.IsDateTime() && var2.IsNumeric())
            {
                DateTime dateTime1 = new DateTime();
                // The number counts as seconds at 10,000,000 ticks each; for example 1.5 adds
                // 15,000,000 ticks, 1.5 seconds. If the resulting tick count would not be
                // positive, the default DateTime is returned instead.
                long ticks1 = (long)((double)var2 * 10000000.0);
                PhiDateTime phiDateTime = (PhiDateTime)var1;
                if (phiDateTime._inner.Ticks + ticks1 > 0L)
                    dateTime1 = phiDateTime._inner.AddTicks(ticks1);
                return (ScriptVar)dateTime1;
            }
            // The same as DateTime plus number with the operands swapped, so 60 + t equals t + 60.
            if (var1.IsNumeric() && var2.IsDateTime())
            {
                DateTime dateTime1 = new DateTime();
                long ticks1 = (long)((double)var1 * 10000000.0);
                PhiDateTime phiDateTime = (PhiDateTime)var2;
                if (phiDateTime._inner.Ticks + ticks1 > 0L)
                    dateTime1 = phiDateTime._inner.AddTicks(ticks1);
                return (ScriptVar)dateTime1;
            }
            // Only two int tags keep int arithmetic. Any other numeric pair is summed as double;
            // for example int 2 + float 0.5 gives a double-tagged 2.5.
            if (var1.IsNumeric() && var2.IsNumeric())
            {
                if (var1.VarType == typeof(int) && var2.VarType == typeof(int))
                    return (ScriptVar)((int)var1 + (int)var2);
                return (ScriptVar)((double)var1 + (double)var2);
            }
            // Reached for pairs such as char + int or DateTime + bool-free non-numeric tags. The
            // operator symbol and both tag names are logged, and an int 0 is returned.
            MessageData info = new MessageData(string.Format(StringTable.InvalidOperator, "+", var1.VarType.Name, var2.VarType.Name), "");
            RuntimeLogger.Log(MessageSeverity.Error, info);
            return (ScriptVar)0;
        }

        /// <summary>
        /// There is no string branch, so string operands reach the invalid-operator log. Any
        /// boolean operand gives false.
        /// </summary>
        public static ScriptVar operator -(ScriptVar var1, ScriptVar var2)
        {
            if (var1.IsBoolean() || var2.IsBoolean())
                return (ScriptVar)false;
            if (var1.IsDateTime() && var2.IsDateTime())
            {
                // The gap between the dates is stored as a DateTime whose ticks equal the
                // difference; two dates one day apart give MinValue plus one day. If the first
                // date is not later than the second, the result is the default DateTime.
                DateTime dateTime = new DateTime();
                long dateDiff = ((PhiDateTime)var1)._inner.Ticks - ((PhiDateTime)var2)._inner.Ticks;
                if (dateDiff > 0L)
                    dateTime = new DateTime(dateDiff);
                return (ScriptVar)dateTime;
            }
            // Subtracts the number as seconds; for example t - 90 moves back 900,000,000 ticks. A
            // result that would not be positive gives the default DateTime.
            if (var1.IsDateTime() && var2.IsNumeric())
            {
                DateTime dateTime1 = new DateTime();
                long ticks1 = (long)((double)var2 * 10000000.0);
                PhiDateTime phiDateTime1 = (PhiDateTime)var1;
                if (phiDateTime1._inner.Ticks - ticks1 > 0L)
                    dateTime1 = phiDateTime1._inner.AddTicks(-ticks1);
                return (ScriptVar)dateTime1;
            }
            // A number minus a date is computed the same way as the date minus that number; for
            // example 10 - t gives t moved back 10 seconds.
            if (var1.IsNumeric() && var2.IsDateTime())
            {
                DateTime dateTime1 = new DateTime();
                long ticks1 = (long)((double)var1 * 10000000.0);
                PhiDateTime phiDateTime1 = (PhiDateTime)var2;
                if (phiDateTime1._inner.Ticks - ticks1 > 0L)
                    dateTime1 = phiDateTime1._inner.AddTicks(-ticks1);
                return (ScriptVar)dateTime1;
            }
            // Int minus int stays int, and every other numeric pair uses double; for example int 5
            // - double 0.5 gives 4.5.
            if (var1.IsNumeric() && var2.IsNumeric())
            {
                if (var1.VarType == typeof(int) && var2.VarType == typeof(int))
                    return (ScriptVar)((int)var1 - (int)var2);
                return (ScriptVar)((double)var1 - (double)var2);
            }
            // After logging, a string left operand gives "" and everything else gives int 0; for
            // example "abc" - "a" yields "".
            MessageData info = new MessageData(string.Format(StringTable.InvalidOperator, "-", var1.VarType.Name, var2.VarType.Name), "");
            RuntimeLogger.Log(MessageSeverity.Error, info);
            if (var1.IsString())
                return (ScriptVar)"";
            return (ScriptVar)0;
        }

        /// <summary>
        /// Uses the truthiness from ToBoolean(IFormatProvider): a false or zero operand on either
        /// side gives int 0. When both are truthy, the non-boolean operand is returned unchanged,
        /// checking var1 first, so true * 5 gives 5 and "abc" * true gives "abc". Two true booleans
        /// give int 1.
        /// </summary>
        public static ScriptVar operator *(ScriptVar var1, ScriptVar var2)
        {
            if (var1.IsBoolean() || var2.IsBoolean())
            {
                if (!var1.ToBoolean((IFormatProvider)null) || !var2.ToBoolean((IFormatProvider)null))
                    return (ScriptVar)0;
                if (!var1.IsBoolean())
                    return var1;
                if (!var2.IsBoolean())
                    return var2;
                return (ScriptVar)1;
            }
            // The int and double split matches the other operators; for example int 3 * double 1.5
            // gives a double-tagged 4.5.
            if (var1.IsNumeric() && var2.IsNumeric())
            {
                if (var1.VarType == typeof(int) && var2.VarType == typeof(int))
                    return (ScriptVar)((int)var1 * (int)var2);
                return (ScriptVar)((double)var1 * (double)var2);
            }
            MessageData info = new MessageData(string.Format(StringTable.InvalidOperator, "*", var1.VarType.Name, var2.VarType.Name), "");
            RuntimeLogger.Log(MessageSeverity.Error, info);
            if (var1.IsString())
                return (ScriptVar)"";
            return (ScriptVar)0;
        }

        /// <summary>
        /// Division is defined only for two numeric operands, and strings or dates go straight to
        /// the invalid-operator log.
        /// </summary>
        public static ScriptVar operator /(ScriptVar var1, ScriptVar var2)
        {
            MessageData info;
            if (var1.IsNumeric() && var2.IsNumeric())
            {
                // The divisor is checked as a double, so int 0, float 0 and 0.0 are all caught.
                // The DivideByZero message is logged and int 0 is returned.
                if ((double)var2 == 0.0)
                {
                    info = new MessageData(StringTable.DivideByZero, "");
                    RuntimeLogger.Log(MessageSeverity.Error, info);
                    return (ScriptVar)0;
                }
                // Int divided by int truncates toward zero, so 7/2 gives 3 and -7/2 gives -3. Any
                // other numeric pair uses double, so 7/2.0 gives 3.5.
                if (var1.VarType == typeof(int) && var2.VarType == typeof(int))
                    return (ScriptVar)((int)var1 / (int)var2);
                return (ScriptVar)((double)var1 / (double)var2);
            }
            info = new MessageData(string.Format(StringTable.InvalidOperator, "/", var1.VarType.Name, var2.VarType.Name), "");
            RuntimeLogger.Log(MessageSeverity.Error, info);
            if (var1.IsString())
                return (ScriptVar)"";
            return (ScriptVar)0;
        }

        /// <summary>
        /// The comparison has three tiers. Equal tags compare the values through CompareTo. Two
        /// numeric tags compare as doubles, so int 5 &gt; double 4.5 is true. Everything else
        /// compares text with the culture-sensitive string.CompareTo, so int 10 &gt; string "9"
        /// compares "10" with "9" and is false.
        /// </summary>
        public static bool operator >(ScriptVar var1, ScriptVar var2)
        {
            if (var1.VarType == var2.VarType)
                return var1.CompareTo((object)var2) > 0;
            if (var1.IsNumeric() && var2.IsNumeric())
                return (double)var1 > (double)var2;
            return var1.ToString().CompareTo(var2.ToString()) > 0;
        }

        /// <summary>
        /// Follows the same tiers as the greater-than operator. With equal tags and a null value,
        /// CompareTo returns 1, so two null strings are &gt;= each other but not &lt;=.
        /// </summary>
        public static bool operator >=(ScriptVar var1, ScriptVar var2)
        {
            if (var1.VarType == var2.VarType)
                return var1.CompareTo((object)var2) >= 0;
            if (var1.IsNumeric() && var2.IsNumeric())
                return (double)var1 >= (double)var2;
            return var1.ToString().CompareTo(var2.ToString()) >= 0;
        }

        /// <summary>
        /// Booleans get no special tier here; true against int 1 falls to text and compares "True"
        /// with "1".
        /// </summary>
        public static bool operator <(ScriptVar var1, ScriptVar var2)
        {
            if (var1.VarType == var2.VarType)
                return var1.CompareTo((object)var2) < 0;
            if (var1.IsNumeric() && var2.IsNumeric())
                return (double)var1 < (double)var2;
            return var1.ToString().CompareTo(var2.ToString()) < 0;
        }

        /// <summary>
        /// Mirrors the greater-or-equal operator with the opposite sign test on each tier.
        /// </summary>
        public static bool operator <=(ScriptVar var1, ScriptVar var2)
        {
            if (var1.VarType == var2.VarType)
                return var1.CompareTo((object)var2) <= 0;
            if (var1.IsNumeric() && var2.IsNumeric())
                return (double)var1 <= (double)var2;
            return var1.ToString().CompareTo(var2.ToString()) <= 0;
        }

        /// <summary>
        /// Adds a boolean tier after the numeric one: int 0 == false is true because ToBoolean of
        /// int 0 is false, and string "no" == true is true because any string other than "0" or
        /// "false" is truthy. With equal tags, null values are never equal, since CompareTo gives
        /// 1.
        /// </summary>
        public static bool operator ==(ScriptVar var1, ScriptVar var2)
        {
            if (var1.VarType == var2.VarType)
                return var1.CompareTo((object)var2) == 0;
            if (var1.IsNumeric() && var2.IsNumeric())
                return (double)var1 == (double)var2;
            if (var1.IsBoolean() || var2.IsBoolean())
                return var1.ToBoolean((IFormatProvider)null) == var2.ToBoolean((IFormatProvider)null);
            return var1.ToString().CompareTo(var2.ToString()) == 0;
        }

        /// <summary>
        /// Returns the negation of the equality operator on each path, checked in the same tier
        /// order.
        /// </summary>
        public static bool operator !=(ScriptVar var1, ScriptVar var2)
        {
            if (var1.VarType == var2.VarType)
                return var1.CompareTo((object)var2) != 0;
            if (var1.IsNumeric() && var2.IsNumeric())
                return (double)var1 != (double)var2;
            if (!var1.IsBoolean() && !var2.IsBoolean())
                return var1.ToString().CompareTo(var2.ToString()) != 0;
            return var1.ToBoolean((IFormatProvider)null) != var2.ToBoolean((IFormatProvider)null);
        }

        /// <summary>
        /// Hashing and Equals use ValueType's field-based behaviour, which compares the tag and the
        /// boxed value. int 5 and double 5.0 are therefore == but not Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Derived from the tag, not the boxed value. A null tag or any type not listed, such as
        /// PhiDateTime, gives TypeCode.Empty.
        /// </summary>
        public TypeCode GetTypeCode()
        {
            if (this.VarType == typeof(object))
                return TypeCode.Object;
            if (this.VarType == typeof(string))
                return TypeCode.String;
            if (this.VarType == typeof(bool))
                return TypeCode.Boolean;
            if (this.VarType == typeof(char))
                return TypeCode.Char;
            if (this.VarType == typeof(sbyte))
                return TypeCode.SByte;
            if (this.VarType == typeof(byte))
                return TypeCode.Byte;
            if (this.VarType == typeof(short))
                return TypeCode.Int16;
            if (this.VarType == typeof(ushort))
                return TypeCode.UInt16;
            if (this.VarType == typeof(int))
                return TypeCode.Int32;
            if (this.VarType == typeof(uint))
                return TypeCode.UInt32;
            if (this.VarType == typeof(long))
                return TypeCode.Int64;
            if (this.VarType == typeof(ulong))
                return TypeCode.UInt64;
            if (this.VarType == typeof(float))
                return TypeCode.Single;
            if (this.VarType == typeof(double))
                return TypeCode.Double;
            if (this.VarType == typeof(Decimal))
                return TypeCode.Decimal;
            return this.VarType == typeof(DateTime) ? TypeCode.DateTime : TypeCode.Empty;
        }

        /// <summary>
        /// Compares script text against the stored value using the runtime type of the value. A
        /// null value gives TypeCode.Empty and takes the default text path.
        /// </summary>
        public bool ValueEqualsTo(string input)
        {
            object scriptVarValue = this.ScriptVarValue;
            TypeCode typeCode = Type.GetTypeCode(scriptVarValue?.GetType());
            switch (typeCode)
            {
                // Accepts "true" or "false" in any case, and also "0" or "1"; any other number,
                // such as "2", never matches.
                case TypeCode.Boolean:
                    bool result1;
                    if (!bool.TryParse(input, out result1))
                    {
                        int result2;
                        if (!int.TryParse(input, out result2) || (result2 != 0 && result2 != 1))
                            return false;
                        result1 = result2 == 1;
                    }
                    return result1 == (bool)scriptVarValue;
                // Numbers are parsed with the current culture and compared exactly, so "1.0" does
                // not match an int 1, since int parsing rejects it.
                case TypeCode.Int32:
                    int result3;
                    if (!int.TryParse(input, out result3))
                        return false;
                    return result3 == (int)scriptVarValue;
                case TypeCode.Int64:
                    long result4;
                    if (!long.TryParse(input, out result4))
                        return false;
                    return result4 == (long)scriptVarValue;
                // Float equality is exact after parsing, so input must round to the same float;
                // "0.1" matches a stored 0.1f.
                case TypeCode.Single:
                    float result5;
                    if (!float.TryParse(input, out result5))
                        return false;
                    return result5 == (float)scriptVarValue;
                case TypeCode.Double:
                    double result6;
                    if (!double.TryParse(input, out result6))
                        return false;
                    return result6 == (double)scriptVarValue;
                case TypeCode.DateTime:
                    DateTime result7;
                    if (!DateTime.TryParse(input, out result7))
                        return false;
                    return result7 == (DateTime)scriptVarValue;
                // Also covers type codes not listed, such as Int16, UInt32 and Char, whose values
                // are not strings; those match only null or empty input. A null or empty input
                // matches a null or empty string. Other strings compare ordinally ignoring case,
                // so "ABC" matches "abc".
                default:
                    string str = scriptVarValue as string;
                    if (string.IsNullOrEmpty(input) && string.IsNullOrEmpty(str))
                        return true;
                    return input != null && str != null && string.Equals(input, str, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Decides truthiness by tag and ignores the provider. Only bool, int, float, double,
        /// string and DateTime tags are handled, so long, short or char values are false. A string
        /// is false only for "0" or "false" in any case, which makes "" and "no" true. A DateTime
        /// is true whenever its text is non-empty.
        /// </summary>
        public bool ToBoolean(IFormatProvider provider)
        {
            bool flag = false;
            if (this.VarType == typeof(bool))
                flag = (bool)this.ScriptVarValue;
            else if (this.VarType == typeof(int))
                flag = (int)this.ScriptVarValue != 0;
            else if (this.VarType == typeof(float))
                flag = (float)this.ScriptVarValue != 0.0f;
            else if (this.VarType == typeof(double))
                flag = (double)this.ScriptVarValue != 0.0;
            else if (this.VarType == typeof(string))
                flag = !(this.ToString() == "0") && !(this.ToString().ToUpper() == "FALSE");
            else if (this.VarType == typeof(DateTime))
                flag = this.ToString() != "";
            return flag;
        }

        public byte ToByte(IFormatProvider provider)
        {
            return 0;
        }

        /// <summary>
        /// Behaves like the implicit char conversion: Convert.ToChar, with a logged '\0' on
        /// failure.
        /// </summary>
        public char ToChar(IFormatProvider provider)
        {
            char ch;
            try
            {
                ch = Convert.ToChar(this.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)this.VarType != null)
                {
                    Type type = this.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "char", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                ch = char.MinValue;
            }
            return ch;
        }

        /// <summary>
        /// The first MinValue assignment is replaced by the conversion result. On failure the catch
        /// sets MinValue again after logging.
        /// </summary>
        public DateTime ToDateTime(IFormatProvider provider)
        {
            DateTime dateTime;
            try
            {
                dateTime = DateTime.MinValue;
                dateTime = Convert.ToDateTime(this.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)this.VarType != null)
                {
                    Type type = this.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, nameof(DateTime), ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                dateTime = DateTime.MinValue;
            }
            return dateTime;
        }

        public Decimal ToDecimal(IFormatProvider provider)
        {
            return Decimal.Zero;
        }

        /// <summary>
        /// Matches the implicit double conversion; a null value gives 0 without a log.
        /// </summary>
        public double ToDouble(IFormatProvider provider)
        {
            double num;
            try
            {
                num = Convert.ToDouble(this.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)this.VarType != null)
                {
                    Type type = this.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "double", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = 0.0;
            }
            return num;
        }

        public short ToInt16(IFormatProvider provider)
        {
            return 0;
        }

        /// <summary>
        /// Unlike the implicit int conversion, there is no empty-text shortcut, so an empty string
        /// throws a FormatException inside Convert, is logged, and gives 0.
        /// </summary>
        public int ToInt32(IFormatProvider provider)
        {
            int num;
            try
            {
                num = Convert.ToInt32(this.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)this.VarType != null)
                {
                    Type type = this.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, nameof(Int32), ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Matches the implicit long conversion, naming the target Int64 in the log.
        /// </summary>
        public long ToInt64(IFormatProvider provider)
        {
            long num;
            try
            {
                num = Convert.ToInt64(this.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)this.VarType != null)
                {
                    Type type = this.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, nameof(Int64), ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = 0L;
            }
            return num;
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            return 0;
        }

        public float ToSingle(IFormatProvider provider)
        {
            return 0.0f;
        }

        /// <summary>
        /// Ignores the provider and calls the value's own ToString directly. For non-null values
        /// the text is the same as ToString().
        /// </summary>
        public string ToString(IFormatProvider provider)
        {
            return this.ScriptVarValue.ToString();
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            return null;
        }

        /// <summary>
        /// Matches the implicit ushort conversion; values outside 0 to 65535 are logged and
        /// returned as 0.
        /// </summary>
        public ushort ToUInt16(IFormatProvider provider)
        {
            ushort num;
            try
            {
                num = Convert.ToUInt16(this.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)this.VarType != null)
                {
                    Type type = this.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "Uint16", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = (ushort)0;
            }
            return num;
        }

        /// <summary>
        /// Matches the implicit uint conversion; negative input is logged and returned as 0.
        /// </summary>
        public uint ToUInt32(IFormatProvider provider)
        {
            uint num;
            try
            {
                num = Convert.ToUInt32(this.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)this.VarType != null)
                {
                    Type type = this.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "UInt32", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = 0U;
            }
            return num;
        }

        /// <summary>
        /// Matches the implicit ulong conversion; negative input is logged and returned as 0.
        /// </summary>
        public ulong ToUInt64(IFormatProvider provider)
        {
            ulong num;
            try
            {
                num = Convert.ToUInt64(this.ScriptVarValue);
            }
            catch (Exception ex)
            {
                string exceptionMessage = StringTable.ScriptVarException;
                string name;
                if ((object)this.VarType != null)
                {
                    Type type = this.VarType;
                    name = type.Name;
                }
                else
                    name = "var";
                MessageData info = new MessageData(string.Format(exceptionMessage, name, "UInt64", ex), RuntimeSource.System.ToString(), ex);
                RuntimeLogger.Log(MessageSeverity.Error, info);
                num = 0UL;
            }
            return num;
        }
    }
}
