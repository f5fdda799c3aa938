/*
 * Wraps a script value as a boxed payload plus a separate Type tag, and gives it loose,
 * script-style behaviour through implicit conversions, arithmetic and comparison operators and
 * IConvertible. Every implicit conversion out goes through System.Convert inside a try block; a
 * failure is logged through RuntimeLogger and replaced by zero, false, empty text or a minimum
 * value instead of being thrown. Every implicit conversion in stores the value and tags it with
 * the source's CLR type. The operators and ToBoolean pick their behaviour from the tag, via
 * IsNumeric, IsBoolean, IsString and IsDateTime. So the tag must be set, and must agree with the
 * payload's runtime type, before any operator runs.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

using Kernel.Helpers;
using Kernel.Messages;
using System;

namespace Kernel.Tag
{
	/// <summary>
	/// A default instance has a null payload and a null tag. ToString then yields empty text, but
	/// the Is* checks and every operator dereference the tag and need it set.
	/// </summary>
	public struct ScriptVar : IComparable, IConvertible
	{
		/// <summary>
		/// Boxed payload, possibly null. ValueEqualsTo dispatches on its runtime type, and
		/// ToBoolean unboxes it according to the tag.
		/// </summary>
		private object _value;
		/// <summary>
		/// Tag read by the operators, GetTypeCode and ToBoolean. Nothing forces it to match
		/// _value's runtime type; the implicit conversions into ScriptVar set both together.
		/// </summary>
		private Type _type;

		/// <summary>
		/// Internal so code in this assembly can retag a value; the Is* checks and the operators
		/// read the tag through this property.
		/// </summary>
		internal Type _Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Raw access to the payload. Setting it leaves the tag unchanged, so a caller changing the
		/// payload's type must retag it as well.
		/// </summary>
		public object ScriptVarValue { get { return _value; } set { _value = value; } }


		/// <summary>
		/// Stores both arguments as given without checking them against each other, so a value and
		/// tag that disagree are accepted here and only cause trouble later in casts.
		/// </summary>
		public ScriptVar(object value, Type type)
		{
			_value = value;

			_type = type;
		}

		/// <summary>
		/// Returns 0 for the UnknownValue sentinel text and for null or empty text (a null payload
		/// gives empty text) before trying Convert.ToInt32. Convert rounds halves to even, so
		/// double 2.5 becomes 2 and 3.5 becomes 4. Text such as "abc", or an out-of-range number,
		/// throws inside; it is logged with the tag name (or "var" when untagged) and yields 0.
		/// </summary>
		public static implicit operator int(ScriptVar var)
		{
			try
			{
				if (var.ToString() == StringTable.UnknownValue)
					return 0;

				if (!string.IsNullOrEmpty(var.ToString()))
					return Convert.ToInt32(var._value);
				else
					return 0;
			}
			catch (Exception ex)
			{
				// The message names the source tag, the target type and the exception, and is
				// logged as an error from the System source.
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "int", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				return 0;
			}
		}

		/// <summary>
		/// Unlike the int conversion there is no sentinel or empty-text check, so an empty string
		/// throws a FormatException and ends as a logged 0. Values outside -32768..32767 also end
		/// as 0.
		/// </summary>
		public static implicit operator short(ScriptVar var)
		{
			try
			{
				return Convert.ToInt16(var._value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "short", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				return 0;
			}
		}

		/// <summary>
		/// Same pattern for Int64. A null payload converts to 0 without logging, because Convert
		/// returns zero for null.
		/// </summary>
		public static implicit operator long(ScriptVar var)
		{
			try
			{
				return Convert.ToInt64(var._value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "long", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				return 0L;
			}
		}
		/// <summary>
		/// A double outside float range becomes infinity rather than failing. Text is parsed with
		/// the current culture.
		/// </summary>
		public static implicit operator float(ScriptVar var)
		{
			float res;
			try
			{
				res = Convert.ToSingle(var._value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "float", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				res = 0.0F;
			}
			return res;
		}
		
		/// <summary>
		/// The non-int arithmetic paths and the mixed-tag numeric comparisons all go through this
		/// conversion, so a failure there turns that operand into a logged 0.0.
		/// </summary>
		public static implicit operator double(ScriptVar var)
		{
			double value;
			try
			{
				value = Convert.ToDouble(var._value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "double", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value = 0.0;
			}
			return value;
		}
		
		/// <summary>
		/// Negative numbers throw an OverflowException here, so int -1 becomes a logged 0U rather
		/// than wrapping.
		/// </summary>
		public static implicit operator uint(ScriptVar var)
		{
			uint value;
			try
			{
				value = Convert.ToUInt32(var._value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "uint", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value = 0U;
			}
			return value;
		}
		
		/// <summary>
		/// Accepts 0..65535; anything else is logged and yields 0.
		/// </summary>
		public static implicit operator ushort(ScriptVar var)
		{
			ushort value;
			try
			{
				value = Convert.ToUInt16(var._value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "ushort", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value = 0;
			}
			return value;
		}
		
		/// <summary>
		/// Fractional doubles are rounded by Convert, so 1.5 becomes 2; negatives fail and become a
		/// logged 0.
		/// </summary>
		public static implicit operator ulong(ScriptVar var)
		{
			ulong value;
			try
			{
				value = Convert.ToUInt64(var._value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "ulong", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value = 0UL;
			}
			return value;
		}
		
		/// <summary>
		/// Strings are parsed with the current culture, and a null payload gives DateTime.MinValue
		/// from Convert itself. Numeric payloads throw InvalidCastException, which is logged and
		/// also ends as MinValue.
		/// </summary>
		public static implicit operator DateTime(ScriptVar var)
		{
			DateTime? value = null;
			try
			{
				value = Convert.ToDateTime(var._value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "DateTime", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value = DateTime.MinValue;
			}
			return (DateTime)value;
		}

		/// <summary>
		/// Same conversion as the DateTime operator, but written into the _inner field of a default
		/// PhiDateTime. The date branches of + and - read their ticks through this path.
		/// </summary>
		public static implicit operator PhiDateTime(ScriptVar var)
		{
			PhiDateTime value = default;
			try
			{
				value._inner = Convert.ToDateTime(var._value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "DateTime", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value._inner = DateTime.MinValue;
			}
			return value;
		}

		/// <summary>
		/// A null payload becomes empty text via Convert. Other values use their own ToString, so a
		/// bool gives "True" or "False".
		/// </summary>
		public static implicit operator string(ScriptVar var)
		{
			string value = null;
			try
			{
				value = Convert.ToString(var._value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "string", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value = String.Empty;
			}
			return value;
		}

		/// <summary>
		/// Sentinel text and empty text mean false. Otherwise Convert.ToBoolean accepts "true" or
		/// "false" in any case and treats nonzero numbers as true. Other text, such as "yes" or
		/// "1", throws, is logged and yields false. ToBoolean(IFormatProvider) below uses different
		/// rules; for example, a string "1" is true there.
		/// </summary>
		public static implicit operator bool(ScriptVar var)
		{
			bool value;
			try
			{
				if (var.ToString() != StringTable.UnknownValue && !string.IsNullOrEmpty(var.ToString()))
					value = Convert.ToBoolean(var._value);
				else
					value = false;
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "bool", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value = false;
			}
			return value;
		}

		/// <summary>
		/// Only a one-character string, or an integral value in char range, converts. Longer
		/// strings and doubles are logged and give the null character.
		/// </summary>
		public static implicit operator char(ScriptVar var)
		{
			char value;
			try
			{
				value = Convert.ToChar(var._value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, var._Type != null ? var._Type.Name : "var", "char", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value = Char.MinValue;
			}
			return value;
		}

		/// <summary>
		/// Tags the value typeof(int). Int is the only tag that the arithmetic operators keep as
		/// int; the catch path falls back to this same operator with 0.
		/// </summary>
		public static implicit operator ScriptVar(int value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(int);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "int", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				_var = (ScriptVar)0;
			}

			return _var;
		}

		/// <summary>
		/// IsNumeric accepts a short tag, but arithmetic on it produces double: short 2 + short 3
		/// gives double 5.
		/// </summary>
		public static implicit operator ScriptVar(short value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(short);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "short", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				_var = (ScriptVar)0;
			}

			return _var;
		}

		/// <summary>
		/// Arithmetic on long tags goes through double, so values beyond 2^53 lose precision. For
		/// example, long 9007199254740993 + int 0 gives double 9007199254740992.
		/// </summary>
		public static implicit operator ScriptVar(long value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(long);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "long", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				_var = (ScriptVar)0;
			}

			return _var;
		}

		/// <summary>
		/// The float tag has type name Single, which IsNumeric accepts.
		/// </summary>
		public static implicit operator ScriptVar(float value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(float);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "float", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				_var = (ScriptVar)0;
			}

			return _var;
		}

		public static implicit operator ScriptVar(double value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(double);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "double", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				_var = (ScriptVar)0;
			}

			return _var;
		}

		public static implicit operator ScriptVar(uint value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(uint);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "uint", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				_var = (ScriptVar)0;
			}

			return _var;
		}

		public static implicit operator ScriptVar(ushort value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(ushort);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "ushort", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				_var = (ScriptVar)0;
			}

			return _var;
		}

		/// <summary>
		/// The unsigned tags are numeric too, and their arithmetic goes through double, so uint 1 -
		/// uint 2 gives double -1 instead of wrapping.
		/// </summary>
		public static implicit operator ScriptVar(ulong value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(ulong);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "ulong", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				_var = (ScriptVar)0;
			}

			return _var;
		}

		/// <summary>
		/// A DateTime tag routes + and - into their tick arithmetic branches.
		/// </summary>
		public static implicit operator ScriptVar(DateTime value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(DateTime);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "DateTime", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				_var = (ScriptVar)0;
			}

			return _var;
		}

		/// <summary>
		/// A null string is stored as a null payload with a string tag. ToString then gives empty
		/// text, and ToBoolean's string branch treats that as true.
		/// </summary>
		public static implicit operator ScriptVar(string value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(string);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "string", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				_var = (ScriptVar)0;
			}

			return _var;
		}

		/// <summary>
		/// With a bool operand, + returns true, - returns false, and * acts as a gate.
		/// </summary>
		public static implicit operator ScriptVar(bool value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(bool);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "bool", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				_var = (ScriptVar)0;
			}

			return _var;
		}

		/// <summary>
		/// No operator treats a char tag as numeric, boolean, string or date, so char paired with a
		/// number or another char in arithmetic is logged and returns int 0.
		/// </summary>
		public static implicit operator ScriptVar(char value)
		{
			ScriptVar _var;

			try
			{
				_var = new ScriptVar();
				_var._value = value;
				_var._Type = typeof(char);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
				string.Format(StringTable.ScriptVarException, "char", "ScriptVar", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);
				_var = (ScriptVar)0;
			}

			return _var;
		}

		/// <summary>
		/// Returns 1 when the payload is null or not IComparable, so a null payload never compares
		/// equal, even to itself. A ScriptVar argument is unwrapped to its payload. The primitives'
		/// CompareTo(object) throws ArgumentException for a different boxed type, e.g. int 5
		/// against double 5.0, and that also becomes 1. The comparison operators call this only
		/// when both tags are equal.
		/// </summary>
		public int CompareTo(object obj)
		{
			int result;

			IComparable _comparable = _value as IComparable;

			if (_comparable == null)
				return 1;

			try
			{
				if (obj is ScriptVar)
					result = _comparable.CompareTo(((ScriptVar)obj)._value);
				else
					result = _comparable.CompareTo(obj);
			}
			catch (Exception)
			{
				result = 1;
			}

			return result;
		}

		/// <summary>
		/// A null payload gives empty text; the int and bool conversions and the string
		/// concatenation in + rely on this.
		/// </summary>
		public override string ToString()
		{
			if (_value != null)
				return _value.ToString();
			else
				return String.Empty;
		}

		#region NEW


		/// <summary>
		/// Decides by the tag's short name, so it needs a non-null tag. Exactly eight names match,
		/// so Byte, SByte and Decimal tags count as not numeric.
		/// </summary>
		public bool IsNumeric() => _Type.Name.ToString() switch
		{
			"Double" or "Int64" or "UInt16" or "UInt32" or "UInt64" or "Int16"
			   or "Int32" or "Single" => true,
			_ => false,
		};
		/// <summary>
		/// The same name-based test as IsNumeric, for the other categories the operators branch on.
		/// </summary>
		public bool IsBoolean() => _Type.Name.ToString() == "Boolean";
		public bool IsDateTime() => _Type.Name.ToString() == "DateTime";
		public bool IsString() => _Type.Name.ToString() == "String";



		/// <summary>
		/// Keeps int as int and widens every other numeric tag to double, so short 3 becomes double
		/// 4. Sets any bool to true regardless of its value, and returns strings, dates and other
		/// tags unchanged.
		/// </summary>
		public static ScriptVar operator ++(ScriptVar var) => var._Type switch
		{
			_ when var.IsNumeric() => var._Type switch
			{
				Type when var._Type == typeof(int) => (ScriptVar)((int)var + 1),
				_ => (ScriptVar)((double)var + 1),
			},
			_ when var._Type.Name.ToString() == "Boolean" => (ScriptVar)true,
			_ => var
		};
		/// <summary>
		/// Mirror of ++: int 0 becomes -1, float 1.5 becomes double 0.5, any bool becomes false,
		/// and other tags pass through.
		/// </summary>
		public static ScriptVar operator --(ScriptVar var) => var._Type switch
		{
			_ when var.IsNumeric() => var._Type switch
			{
				Type when var._Type == typeof(int) => (ScriptVar)((int)var - 1),
				_ => (ScriptVar)((double)var - 1),
			},
			_ when var._Type.Name.ToString() == "Boolean" => (ScriptVar)false,
			_ => var
		};


		/// <summary>
		/// Branch order sets precedence. A string on either side concatenates ("a" + true gives
		/// "aTrue"); then any bool makes the result true; then dates; then numbers. Two ints add as
		/// int; any other numeric pair adds as double, so int 2 + float 0.5 gives double 2.5.
		/// Anything left, such as char + int, is logged and gives int 0.
		/// </summary>
		public static ScriptVar operator +(ScriptVar var1, ScriptVar var2)
		{
			if (var1.IsString())
				return (ScriptVar)(var1.ToString() + var2.ToString());
			else if (var2.IsString())
				return (ScriptVar)(var1.ToString() + var2.ToString());
			else if (var1.IsBoolean())
				return (ScriptVar)true;
			else if (var2.IsBoolean())
				return (ScriptVar)true;

			else if (var1.IsDateTime() || var2.IsDateTime())
			{
				// Two dates add their raw tick counts; a non-positive sum yields
				// default(DateTime), which is DateTime.MinValue.
				if (var1.IsDateTime() && var2.IsDateTime())
				{
					PhiDateTime pd = (PhiDateTime)var1;
					long ticks = pd._inner.Ticks;
					pd = (PhiDateTime)var2;
					long v = ticks + pd._inner.Ticks;
					if (v > 0)
					{
						DateTime date = new DateTime(v);
						return (ScriptVar)date;
					}
					else
					{
						DateTime date = default;
						return (ScriptVar)date;
					}
				}
				else if (var1.IsNumeric() && var2.IsDateTime())
				{
					// The number is taken as seconds: one second is 10,000,000 ticks, and the cast
					// truncates, so 1.5 becomes 15,000,000 ticks. A result at or below tick 0
					// falls back to default(DateTime).
					long formaTicks = (long)((double)var1 * 10000000);
					PhiDateTime pd = (PhiDateTime)var2;
					if (pd._inner.Ticks + formaTicks > 0)
					{
						DateTime v = pd._inner.AddTicks(formaTicks);
						return (ScriptVar)v;
					}
					else
					{
						DateTime date = default;
						return (ScriptVar)date;
					}
				}
				else if (var1.IsDateTime() && var2.IsNumeric())
				{
					// Same seconds-to-ticks scaling with the operands swapped, so date + 60 and 60
					// + date both move the date one minute later.
					long time = (long)((double)var2 * 10000000);
					PhiDateTime pd = (PhiDateTime)var1;
					if (pd._inner.Ticks + time > 0)
					{
						DateTime date = pd._inner.AddTicks(time);
						return (ScriptVar)date;
					}
					else
					{
						DateTime date = default;
						return (ScriptVar)date;
					}
				}
				else
				{
					// Reached when one side is a date and the other is neither a date nor a
					// number, e.g. a char. The message carries both tag names and has an empty
					// source.
					MessageData msgdata = new MessageData(
						string.Format(StringTable.InvalidOperator, "+", var1._Type.Name, var2._Type.Name), "");

					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);
					return (ScriptVar)0;
				}
			}
			else if (var1.IsNumeric() && var2.IsNumeric())
				if (var1._Type == typeof(int) && var2._Type == typeof(int))
					return (ScriptVar)((int)var1 + (int)var2);
				else
					return (ScriptVar)((double)var1 + (double)var2);
			else
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.InvalidOperator, "+", var1._Type.Name, var2._Type.Name), "");

				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);
				return (ScriptVar)0;
			}
		}

		/// <summary>
		/// Numbers are checked first, so int 5 - int 7 gives int -2 and int 5 - double 0.5 gives
		/// double 4.5. Then any bool gives false, then dates. Unsupported pairs are logged and
		/// return empty text when the left side is a string, else int 0; for example, "abc" - 1
		/// gives "".
		/// </summary>
		public static ScriptVar operator -(ScriptVar var1, ScriptVar var2)
		{
			if (var1.IsNumeric() && var2.IsNumeric())
				if (var1._Type == typeof(int) && var2._Type == typeof(int))
					return (ScriptVar)((int)var1 - (int)var2);
				else
					return (ScriptVar)((double)var1 - (double)var2);
			else if (var1.IsBoolean() || var2.IsBoolean())
				return (ScriptVar)false;
			else if (var1.IsDateTime() || var2.IsDateTime())
			{
				// Two dates subtract their tick counts, and the gap is returned as a DateTime
				// whose ticks equal the span. A one-day gap gives tick count 864,000,000,000; zero
				// or negative gaps give default(DateTime).
				if (var1.IsDateTime() && var2.IsDateTime())
				{
					PhiDateTime pd = (PhiDateTime)var1;
					long ticks = pd._inner.Ticks;
					pd = (PhiDateTime)var2;
					long value = ticks - pd._inner.Ticks;
					if (value > 0)
					{
						DateTime date = new DateTime(value);
						return (ScriptVar)date;
					}
					else
					{
						DateTime date = default;
						return (ScriptVar)date;
					}
				}
				else if (var1.IsNumeric() && var2.IsDateTime())
				{

					// With the number on the left, the seconds are still subtracted from the date,
					// so 60 - date and date - 60 give the same result.
					long time = (long)((double)var1 * 10000000);
					PhiDateTime pd = (PhiDateTime)var2;
					if (pd._inner.Ticks - time > 0)
					{
						DateTime v = pd._inner.AddTicks(-time);
						return (ScriptVar)v;
					}
					else
					{
						DateTime date = default;
						return (ScriptVar)date;
					}
				}
				else if (var1.IsDateTime() && var2.IsNumeric())
				{
					long time = (long)((double)var2 * 10000000);

					PhiDateTime pd = (PhiDateTime)var1;
					if (pd._inner.Ticks - time > 0)
					{
						DateTime date = pd._inner.AddTicks(-time);
						return (ScriptVar)date;
					}
					else
					{
						DateTime date = default;
						return (ScriptVar)date;
					}
				}
				else
				{
					MessageData msgdata = new MessageData(
						string.Format(StringTable.InvalidOperator, "-", var1._Type.Name, var2._Type.Name), "");

					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

					return var1.IsString() ? (ScriptVar)"" : (ScriptVar)0;
				}
			}
			else
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.InvalidOperator, "-", var1._Type.Name, var2._Type.Name), "");

				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				return var1.IsString() ? (ScriptVar)"" : (ScriptVar)0;
			}
		}

		/// <summary>
		/// Any bool turns the operation into a gate. If either side is false through ToBoolean, the
		/// result is int 0; otherwise the non-bool operand is returned unchanged, and two true
		/// bools give int 1. So 5 * true gives 5, "abc" * true gives "abc", and 5 * false or 0 *
		/// true gives 0. Otherwise two ints multiply as int and other numeric pairs as double; the
		/// rest is logged and returns empty text or 0, as in subtraction.
		/// </summary>
		public static ScriptVar operator *(ScriptVar var1, ScriptVar var2)
		{
			if (var1.IsBoolean() || var2.IsBoolean())
			{
				if (!var1.ToBoolean(null) || !var2.ToBoolean(null))
					return (ScriptVar)0;
				else if (!var1.IsBoolean())
					return var1;
				else if (!var2.IsBoolean())
					return var2;
				else
					return (ScriptVar)1;
			}
			else if (var1.IsNumeric() && var2.IsNumeric())
				if (var1._Type == typeof(int) && var2._Type == typeof(int))
					return (ScriptVar)((int)var1 * (int)var2);
				else
					return (ScriptVar)((double)var1 * (double)var2);
			else
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.InvalidOperator, "*", var1._Type.Name, var2._Type.Name), "");

				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);
				return var1.IsString() ? (ScriptVar)"" : (ScriptVar)0;
			}
		}

		/// <summary>
		/// A numeric zero divisor (int 0 or 0.0 alike, via the double conversion) is caught first,
		/// logged as DivideByZero, and returns empty text rather than a number. Two ints divide as
		/// int and truncate toward zero: 7 / 2 gives 3 and -7 / 2 gives -3. Any other numeric pair
		/// divides as double, so 7 / 2.0 gives 3.5.
		/// </summary>
		public static ScriptVar operator /(ScriptVar var1, ScriptVar var2)
		{
			MessageData msgdata = null;
			if (var1.IsNumeric() && (var2.IsNumeric() && (double)var2 == 0))
			{
				msgdata = new MessageData(
					StringTable.DivideByZero, "");

				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);
				return (ScriptVar)"";
			}
			if (var1.IsNumeric() && var2.IsNumeric())
				if (var1._Type == typeof(int) && var2._Type == typeof(int))
					return (ScriptVar)((int)var1 / (int)var2);
				else
					return (ScriptVar)((double)var1 / (double)var2);
			else
			{
				msgdata = new MessageData(
					string.Format(StringTable.InvalidOperator, "/", var1._Type.Name, var2._Type.Name), "");

				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);
				return var1.IsString() ? (ScriptVar)"" : (ScriptVar)0;
			}
		}

		/// <summary>
		/// Equal tags defer to CompareTo, so a null or non-comparable left payload makes &gt; true.
		/// Numbers with different tags compare as doubles. Any other mixed pair compares text with
		/// the culture-sensitive string.CompareTo, so int 10 &gt; string "9" is false, because "10"
		/// sorts before "9".
		/// </summary>
		public static bool operator >(ScriptVar var1, ScriptVar var2)
		{
			if (var1._Type != var2._Type)
			{
				if (var1.IsNumeric() && var2.IsNumeric())
					return (double)var1 > (double)var2;
				else
					return var1.ToString().CompareTo(var2.ToString()) > 0;
			}
			else
				return var1.CompareTo(var2) > 0;
		}

		/// <summary>
		/// Same rules as &gt;, testing the equal-tag case first; with equal tags a null left
		/// payload makes &gt;= true.
		/// </summary>
		public static bool operator >=(ScriptVar var1, ScriptVar var2)
		{
			if (var1._Type == var2._Type)
				return var1.CompareTo(var2) >= 0;
			else if (var1.IsNumeric() && var2.IsNumeric())
				return (double)var1 >= (double)var2;
			else if (var1.IsNumeric() && !var2.IsNumeric())
				return var1.ToString().CompareTo(var2.ToString()) >= 0;
			else
				return var1.ToString().CompareTo(var2.ToString()) >= 0;
		}

		/// <summary>
		/// With equal tags and a null left payload, CompareTo returns 1, so &lt; is false. For
		/// mixed non-numeric tags, text order decides: bool false &lt; string "True" compares
		/// "False" with "True" and is true.
		/// </summary>
		public static bool operator <(ScriptVar var1, ScriptVar var2)
		{
			if (var1._Type == var2._Type)
				return var1.CompareTo(var2) < 0;
			else if (var1.IsNumeric() && var2.IsNumeric())
				return (double)var1 < (double)var2;
			else
				return var1.ToString().CompareTo(var2.ToString()) < 0;
		}

		public static bool operator <=(ScriptVar var1, ScriptVar var2)
		{
			if (var1._Type == var2._Type)
				return var1.CompareTo(var2) <= 0;
			else if (var1.IsNumeric() && var2.IsNumeric())
				return (double)var1 <= (double)var2;
			else if (var1.IsNumeric() && !var2.IsNumeric())
				return var1.ToString().CompareTo(var2.ToString()) <= 0;
			else
				return var1.ToString().CompareTo(var2.ToString()) <= 0;
		}

		/// <summary>
		/// Equal tags use CompareTo, so two values with the same tag are equal only when their
		/// payloads compare to 0, and two null payloads are unequal. Mixed numbers compare as
		/// doubles, so int 5 == double 5.0 is true. A bool on either side compares truthiness
		/// through ToBoolean, so int 1 == true and string "FALSE" == false are both true. Other
		/// mixed pairs compare their text.
		/// </summary>
		public static bool operator ==(ScriptVar var1, ScriptVar var2)
		{
			if (var1._Type == var2._Type)
				return var1.CompareTo(var2) == 0;
			else if (var1.IsNumeric() && var2.IsNumeric())
				return (double)var1 == (double)var2;
			else if (var1.IsBoolean() || var2.IsBoolean())
				return var1.ToBoolean(null) == var2.ToBoolean(null);
			else
				return var1.ToString().CompareTo(var2.ToString()) == 0;
		}

		/// <summary>
		/// Inverse of ==, so with equal tags two null payloads count as different. Mixed pairs
		/// involving a bool compare truthiness, so double 0.0 != false is false.
		/// </summary>
		public static bool operator !=(ScriptVar var1, ScriptVar var2)
		{
			if ((var1._Type == var2._Type))
				return var1.CompareTo(var2) != 0;
			else if (var1.IsNumeric() && var2.IsNumeric())
				return (double)var1 != (double)var2;
			else if (var1.IsNumeric() && var2.IsBoolean())
				return var1.ToBoolean(null) != var2.ToBoolean(null);
			else if (var1.IsBoolean() || var2.IsBoolean())
				return var1.ToBoolean(null) != var2.ToBoolean(null);
			else
				return var1.ToString().CompareTo(var2.ToString()) != 0;
		}
		#endregion

		/// <summary>
		/// Uses the ValueType defaults, so hashing and Equals follow the field values (payload and
		/// tag) rather than the script rules of ==; int 5 and double 5.0 are == but not Equals.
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
		/// Maps the tag, not the payload, to a TypeCode by exact type match. A null tag, or any
		/// unlisted type such as an enum type, gives TypeCode.Empty.
		/// </summary>
		public TypeCode GetTypeCode()
		{
			if (_type == typeof(sbyte))
				return TypeCode.SByte;

			if (_type == typeof(object))
				return TypeCode.Object;

			if (_type == typeof(byte))
				return TypeCode.Byte;

			if (_type == typeof(bool))
				return TypeCode.Boolean;

			if (_type == typeof(char))
				return TypeCode.Char;

			if (_type == typeof(DateTime))
				return TypeCode.DateTime;

			if (_type == typeof(decimal))
				return TypeCode.Decimal;

			if (_type == typeof(double))
				return TypeCode.Double;

			if (_type == typeof(float))
				return TypeCode.Single;

			if (_type == typeof(int))
				return TypeCode.Int32;

			if (_type == typeof(long))
				return TypeCode.Int64;

			if (_type == typeof(short))
				return TypeCode.Int16;

			if (_type == typeof(string))
				return TypeCode.String;

			if (_type == typeof(uint))
				return TypeCode.UInt32;

			if (_type == typeof(ulong))
				return TypeCode.UInt64;

			if (_type == typeof(ushort))
				return TypeCode.UInt16;

			else
				return TypeCode.Empty;
		}

		/// <summary>
		/// Compares the payload with user text, dispatching on the payload's runtime type rather
		/// than the tag. Parsing uses the current culture, so under a culture with a decimal comma
		/// "1.5" may fail to parse and then compares unequal.
		/// </summary>
		public bool ValueEqualsTo(string input)
		{
			object val = _value;

			TypeCode code = Type.GetTypeCode(val?.GetType());

			switch (code)
			{
				// Bool payloads accept "true" or "false" in any case, or the numbers 0 and 1; any
				// other number, such as "2", gives false.
				case TypeCode.Boolean:
					{
						if (bool.TryParse(input, out bool bval))
							return bval == (bool)val;
						else if (int.TryParse(input, out int num))
						{
							if (num == 0 || num == 1)
							{
								bval = num == 1;
								return bval == (bool)val;
							}
							return false;
						}
						else
							return false;
					}

				// Numeric payloads match only when the text parses to exactly the same value, so
				// "007" matches int 7, while "7.0" does not parse as an int and gives false.
				case TypeCode.Int32:
					{
						if (int.TryParse(input, out int num))
							return num == (int)val;
						else
							return false;
					}

				case TypeCode.Int64:
					{
						if (long.TryParse(input, out long num))
							return num == (long)val;
						else
							return false;
					}

				case TypeCode.Single:
					{
						if (float.TryParse(input, out float num))
							return num == (float)val;
						else
							return false;
					}

				case TypeCode.Double:
					{
						if (double.TryParse(input, out double val2))
							return val2 == (double)val;
						else
							return false;
					}

				// Equality is exact to the tick, so text without a time part matches only a
				// midnight value.
				case TypeCode.DateTime:
					{
						if (DateTime.TryParse(input, out DateTime val2))
							return val2 == (DateTime)val;
						else
							return false;
					}

				// String payloads, null payloads and every other type (short, char, uint and so
				// on) land here. Null or empty on both sides counts as equal, so a non-string
				// payload equals only null or empty text. Strings compare ordinally ignoring case,
				// so "ABC" matches "abc".
				default:
					{
						string value = val as string;
						if (string.IsNullOrEmpty(input) && string.IsNullOrEmpty(value))
							return true;

						if (input == null || value == null)
							return false;

						return string.Equals(input, value, StringComparison.OrdinalIgnoreCase);
					}
			}
		}

		/// <summary>
		/// Truthiness is decided by the tag. Bools are taken as is; float, double and int are false
		/// only at zero. A string is false only for "0" or "false" in any case, so an empty string
		/// is true here although the implicit bool conversion gives false. A date is true unless
		/// the payload is null. Other tags, including long, short and the unsigned types, always
		/// give false. The casts unbox _value, so the payload's runtime type must match the tag.
		/// </summary>
		public bool ToBoolean(IFormatProvider provider)
		{
			bool value;
			switch (Type.GetTypeCode(_type))
			{
				case TypeCode.Boolean:
					if ((bool)_value)
						value = true;
					else
						value = false;
					break;
				case TypeCode.String:
					if (ToString() == "0" || ToString().ToUpper() == "FALSE")
						value = false;
					else
						value = true;
					break;
				case TypeCode.Single:
					if ((float)_value == 0)
						value = false;
					else
						value = true;
					break;
				case TypeCode.Double:
					if ((double)_value == 0)
						value = false;
					else
						value = true;
					break;
				case TypeCode.Int32:
					if ((int)_value == 0)
						value = false;
					else
						value = true;
					break;
				case TypeCode.DateTime:
					if (ToString() == "")
						value = false;
					else
						value = true;
					break;
				default:
					value = false;
					break;
			}

			return value;
		}

		public byte ToByte(IFormatProvider provider)
		{
			return 0;
		}

		/// <summary>
		/// The IConvertible members that convert follow the implicit operators' pattern and ignore
		/// the provider; failures are logged and replaced by zero or a minimum value.
		/// </summary>
		public char ToChar(IFormatProvider provider)
		{
			char value;
			try
			{
				value = Convert.ToChar(_value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, _Type != null ? _Type.Name : "var", "char", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value = Char.MinValue;
			}

			return value;
		}

		public DateTime ToDateTime(IFormatProvider provider)
		{
			DateTime value;
			try
			{
				value = DateTime.MinValue;
				value = Convert.ToDateTime(_value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, _Type != null ? _Type.Name : "var", "DateTime", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value = DateTime.MinValue;
			}
			return value;
		}

		public decimal ToDecimal(IFormatProvider provider)
		{
			return Decimal.Zero;
		}

		public double ToDouble(IFormatProvider provider)
		{
			double value;
			try
			{
				value = Convert.ToDouble(_value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, _Type != null ? _Type.Name : "var", "double", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				value = 0.0;
			}

			return value;
		}

		public short ToInt16(IFormatProvider provider)
		{
			return 0;
		}

		/// <summary>
		/// Same as the implicit int conversion minus its sentinel and empty-text checks, so empty
		/// text is logged as a failure here and yields 0.
		/// </summary>
		public int ToInt32(IFormatProvider provider)
		{
			int iNTER;
			try
			{
				iNTER = Convert.ToInt32(_value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, _Type != null ? _Type.Name : "var", "Int32", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				iNTER = 0;
			}

			return iNTER;
		}

		public long ToInt64(IFormatProvider provider)
		{
			long lonGER;
			try
			{
				lonGER = Convert.ToInt64(_value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, _Type != null ? _Type.Name : "var", "Int64", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				lonGER = 0L;
			}

			return lonGER;
		}

		public sbyte ToSByte(IFormatProvider provider)
		{
			return 0;
		}

		public float ToSingle(IFormatProvider provider)
		{
			return 0.0F;
		}

		/// <summary>
		/// Ignores the provider and calls the payload's own ToString directly, so it needs a
		/// non-null payload, unlike ToString().
		/// </summary>
		public string ToString(IFormatProvider provider)
		{
			return _value.ToString();
		}

		public object ToType(Type conversionType, IFormatProvider provider)
		{
			return null;
		}

		public ushort ToUInt16(IFormatProvider provider)
		{
			ushort utInt;
			try
			{
				utInt = Convert.ToUInt16(_value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, _Type != null ? _Type.Name : "var", "Uint16", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				utInt = 0;
			}

			return utInt;
		}

		public uint ToUInt32(IFormatProvider provider)
		{
			uint utint;
			try
			{
				utint = Convert.ToUInt32(_value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, _Type != null ? _Type.Name : "var", "UInt32", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				utint = 0U;
			}

			return utint;
		}

		public ulong ToUInt64(IFormatProvider provider)
		{
			ulong utlong;
			try
			{
				utlong = Convert.ToUInt64(_value);
			}
			catch (Exception ex)
			{
				MessageData msgdata = new MessageData(
					string.Format(StringTable.ScriptVarException, _Type != null ? _Type.Name : "var", "UInt64", ex),
					RuntimeSource.System.ToString(), ex);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, msgdata);

				utlong = 0UL;
			}

			return utlong;
		}
	}
}
