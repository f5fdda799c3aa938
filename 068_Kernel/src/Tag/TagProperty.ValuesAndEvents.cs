/*
 * Gives a tag property typed views of its stored value, thread-safe event subscription and type
 * setup, and notifies its subscriber list. Each typed getter converts the current value and
 * returns a fixed default (0, false, "" or DateTime.MinValue) when conversion throws, so callers
 * never see a conversion exception. Each typed setter passes the value to SetValue with both flags
 * true. The event accessors add and remove handlers without locks, while SetType,
 * ChangeTypeToString and Init lock on the instance.
 */
using Kernel.Engine;
using Kernel.Exceptions;
using Kernel.Helpers;
using System;

namespace Kernel.Tag
{
    public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
    {
        public int ValueInt
        {
            get
            {
                // Convert.ToInt32 rounds a fractional value to the nearest even integer, so 2.5
                // gives 2 and 3.5 gives 4; a null value gives 0, and unparsable text or
                // out-of-range numbers throw and fall back to 0.
                var result = 0;
                try
                {
                    result = Convert.ToInt32(Value);
                }
                catch
                {
                    result = 0;
                }

                return result;
            }
            set => SetValue((object)value, true, true);
        }

        /// <summary>
        /// Reads the raw valueObject field directly rather than going through Value as the other
        /// getters do.
        /// </summary>
        public double ValueReal
        {
            get
            {
                var result = 0d;
                try
                {
                    // A Boolean converts directly, so true gives 1 and false gives 0, without
                    // passing through text.
                    if (Type == EnumTagType.Boolean)
                    {
                        result = Convert.ToDouble(this.valueObject);
                    }
                    else
                    {
                        // A null valueObject throws here, and the catch turns it into 0.
                        var text = this.valueObject.ToString();
                        // Rewrites the decimal separator to match the current culture before
                        // parsing, so "3,5" under a culture using "." becomes "3.5" and parses as
                        // 3.5.
                        if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator ==
                            ".")
                        {
                            if (text.Contains(","))
                            {
                                text = text.Replace(",", ".");
                            }
                        }
                        else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator ==
                                 ",")
                        {
                            if (text.Contains("."))
                            {
                                text = text.Replace(".", ",");
                            }
                        }

                        result = Convert.ToDouble(text);
                    }
                }
                catch
                {
                    result = 0d;
                }

                return result;
            }
            set => SetValue((object)value, true, true);
        }

        public bool ValueBool
        {
            get
            {
                var result = false;
                try
                {
                    // A number converts to true when it is nonzero, but text must read "True" or
                    // "False" (in any letter case), so text such as "1" throws and yields false.
                    result = Convert.ToBoolean(Value);
                }
                catch
                {
                    result = false;
                }

                return result;
            }
            set => SetValue((object)value, true, true);
        }

        public string ValueString
        {
            get
            {
                var result = "";
                try
                {
                    var obj = Value;
                    // Maps a null value to an empty string instead of letting ToString throw.
                    if (obj == null)
                    {
                        obj = "";
                    }

                    result = obj.ToString();
                }
                catch
                {
                    result = "";
                }

                return result;
            }
            set => SetValue(value, true, true);
        }

        public DateTime ValueDateTime
        {
            get
            {
                var result = DateTime.MinValue;
                try
                {
                    // The converted value is then passed through
                    // TimeZoneHelper.GetDateFromTimeZone; a null value becomes DateTime.MinValue,
                    // and text that fails to parse throws and falls back to MinValue.
                    result = TimeZoneHelper.GetDateFromTimeZone(Convert.ToDateTime(Value));
                }
                catch
                {
                    result = DateTime.MinValue;
                }

                return result;
            }
            set => SetValue((object)value, true, true);
        }

        public byte Index
        {
            get => this.propIndex;
            set => this.propIndex = value;
        }

        public object Tag
        {
            get => this.tag;
            set => this.tag = value;
        }

        public event PropertyChangingHandler Changing
        {
            add
            {
                // Lock-free add: combine against a snapshot, then publish it only if the field
                // still holds that snapshot. If another thread changed the field in between,
                // CompareExchange returns the newer list and the loop retries with it, so no
                // concurrent add or remove is lost.
                PropertyChangingHandler previous;
                var current = this.PropertyChanging;
                do
                {
                    previous = current;
                    var combined = (PropertyChangingHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(
                        ref this.PropertyChanging, combined, previous);
                } while (current != previous);
            }
            remove
            {
                PropertyChangingHandler previous;
                var current = this.PropertyChanging;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last matching occurrence of the handler, and
                    // leaves the list unchanged if the handler was never added.
                    var combined = (PropertyChangingHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(
                        ref this.PropertyChanging, combined, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// Uses the same compare-and-swap retry pattern as Changing, on the canChanging field.
        /// </summary>
        public event CanChangingHandler CanChanging
        {
            add
            {
                CanChangingHandler previous;
                var current = this.canChanging;
                do
                {
                    previous = current;
                    var combined = (CanChangingHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(
                        ref this.canChanging, combined, previous);
                } while (current != previous);
            }
            remove
            {
                CanChangingHandler previous;
                var current = this.canChanging;
                do
                {
                    previous = current;
                    var combined = (CanChangingHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(
                        ref this.canChanging, combined, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// Uses the same compare-and-swap retry pattern, on the updateQualityInComm field.
        /// </summary>
        public event UpdateQualityInCommHandler UpdateQualityInComm
        {
            add
            {
                UpdateQualityInCommHandler previous;
                var current = this.updateQualityInComm;
                do
                {
                    previous = current;
                    var combined = (UpdateQualityInCommHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(
                        ref this.updateQualityInComm, combined, previous);
                } while (current != previous);
            }
            remove
            {
                UpdateQualityInCommHandler previous;
                var current = this.updateQualityInComm;
                do
                {
                    previous = current;
                    var combined = (UpdateQualityInCommHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(
                        ref this.updateQualityInComm, combined, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// Static, so the handler list in engineNameGetter is shared by every TagProperty instance
        /// rather than held per tag.
        /// </summary>
        public static event GetEngineName GetEngineNameEvent
        {
            add
            {
                GetEngineName previous;
                var current = engineNameGetter;
                do
                {
                    previous = current;
                    var combined = (GetEngineName)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(
                        ref engineNameGetter, combined, previous);
                } while (current != previous);
            }
            remove
            {
                GetEngineName previous;
                var current = engineNameGetter;
                do
                {
                    previous = current;
                    var combined = (GetEngineName)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(
                        ref engineNameGetter, combined, previous);
                } while (current != previous);
            }
        }

        public void SetType(EnumTagType type)
        {
            lock (this)
            {
                // Resets the stored value to the default for the new type, such as 0 for Integer
                // or "" for String, so the old value is discarded. A type without a case here
                // keeps the previous value but is still recorded as the new type.
                switch (type)
                {
                    case EnumTagType.Boolean:
                        this.valueObject = false;
                        break;
                    case EnumTagType.Integer:
                        this.valueObject = 0;
                        break;
                    case EnumTagType.Float:
                        this.valueObject = 0.0;
                        break;
                    case EnumTagType.String:
                        this.valueObject = "";
                        break;
                    case EnumTagType.DateTime:
                        this.valueObject = DateTime.MinValue;
                        break;
                    default:
                        break;
                }

                this.type = type;
            }
        }


        public void ChangeTypeToString()
        {
            lock (this)
            {
                // Unlike SetType, this keeps valueObject as it is and only relabels the type, so
                // an existing 42 stays stored as an int while the tag now reports String.
                this.type = EnumTagType.String;
            }
        }

        public void Init(EnumTagType type, byte propIndex)
        {
            lock (this)
            {
                // SetType takes the same instance lock again; Monitor locks are re-entrant on the
                // same thread, so this nesting cannot deadlock.
                SetType(type);
                this.propIndex = propIndex;
            }
        }

        public void SendEvents()
        {
            // With no subscriber list there is nothing to notify, and the method returns without
            // locking.
            if (this.subscribers != null)
                lock (this.subscribers)
                {
                    // Locking the list keeps other users of the same lock from changing it
                    // mid-loop, and the outer empty catch swallows any other error, so SendEvents
                    // itself never throws.
                    try
                    {
                        var i = 0;
                        // Count is read again on every pass, and null entries are skipped instead
                        // of ending the loop.
                        while (i < this.subscribers.Count)
                        {
                            if (this.subscribers[i] != null)
                            {
                                // From is set only for the duration of Set and cleared afterwards,
                                // so a handler can read the sender only during the call. A failing
                                // handler is logged and the later ones are still notified.
                                try
                                {
                                    this.subscribers[i].From = this.engineInfo;
                                    this.subscribers[i].Set();
                                }
                                catch (Exception ex)
                                {
                                    Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, "TagProperty.SendEvents: " + ex.Message);
                                }
                                finally
                                {
                                    this.subscribers[i].From = null;
                                }
                            }

                            i++;
                        }
                    }
                    catch
                    {
                    }
                }
        }
    }
}
