/*
 * Checks a candidate value for a property that acts as the MaxValue or MinValue bound of a numeric
 * tag, shows the property as its value string, and tears the property down. IsValid uses Equals
 * against the owning tag's bounds to choose the upper or lower check, then tests the value
 * according to its runtime type. Values of other types pass, and so do properties that are neither
 * bound. Disposal follows the standard pattern: the public overload calls Dispose(true) and
 * suppresses finalization. The virtual overload then releases event handlers, subscribers and the
 * tag link, guarded by _disposed.
 */
using System;
using Kernel.Engine;
using Newtonsoft.Json;


namespace Kernel.Tag
{
    public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
    {
        public delegate EngineInfo GetEngineName();


        /// <summary>
        /// Change value to valid only
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsValid(object value)
        {
            // Starts false, so any branch that does not explicitly accept the value rejects it.
            bool isValidvalue = false;
            try
            {
                // Upper limit: integer tags are checked against Int32.MaxValue. Other numeric tags
                // check int and double values against Single.MaxValue, and check a string, parsed
                // as double, against Single.MaxValue.
                if (Tag is TagNumeric && ((TagNumeric)Tag).MaxValue != null && ((TagNumeric)Tag).MaxValue.Equals(this))
                {
                    // For integer tags an int passes the Int32.MaxValue check. A string passes
                    // only if Int32.TryParse succeeds, so "2147483648" fails to parse and is
                    // rejected. A double passes when it is not above Int32.MaxValue.
                    if (Tag is TagInteger)
                    {
                        if (value is int)
                        {
                            if ((int)value <= Int32.MaxValue)
                            {
                                isValidvalue = true;
                            }
                        }
                        else if (value is string)
                        {
                            int ReturnValue;
                            if (Int32.TryParse(value.ToString(), out ReturnValue))
                            {
                                if (ReturnValue <= Int32.MaxValue)
                                {
                                    isValidvalue = true;
                                }
                            }
                        }
                        else if (value is double)
                        {
                            // The negated greater-than also accepts NaN, since every comparison
                            // with NaN is false.
                            if (!((double)value > Int32.MaxValue))
                            {
                                isValidvalue = true;
                            }
                        }
                        else
                        {
                            // Types other than int, string and double, such as long or float, are
                            // accepted with no range check.
                            isValidvalue = true;
                        }
                    }
                    else
                    {
                        if (value is int)
                        {
                            if ((int)value <= Single.MaxValue)
                            {
                                isValidvalue = true;
                            }
                        }
                        else if (value is string)
                        {
                            double ReturnValue;
                            // Strings are parsed as double, so "3.5e38" parses but exceeds
                            // Single.MaxValue (about 3.4e38) and is rejected; a string that does
                            // not parse is rejected too.
                            if (Double.TryParse(value.ToString(), out ReturnValue))
                            {
                                if (!(ReturnValue > Single.MaxValue))
                                {
                                    isValidvalue = true;
                                }
                            }
                        }
                        else if (value is double)
                        {
                            if (!((double)value > Single.MaxValue))
                            {
                                isValidvalue = true;
                            }
                        }
                        else
                        {
                            isValidvalue = true;
                        }
                    }
                }
                else if (Tag is TagNumeric && ((TagNumeric)Tag).MinValue != null && ((TagNumeric)Tag).MinValue.Equals(this))
                {
                    // Reached only when the property is not the MaxValue bound but equals
                    // MinValue; the checks mirror the upper ones, using Int32.MinValue and
                    // Single.MinValue.
                    if (Tag is TagInteger)
                    {
                        if (value is int)
                        {
                            if ((int)value >= Int32.MinValue)
                            {
                                isValidvalue = true;
                            }
                        }
                        else if (value is string)
                        {
                            int ReturnValue;
                            if (Int32.TryParse(value.ToString(), out ReturnValue))
                            {
                                if (ReturnValue >= Int32.MinValue)
                                {
                                    isValidvalue = true;
                                }
                            }
                        }
                        else if (value is double)
                        {
                            if (!((double)value < Int32.MinValue))
                            {
                                isValidvalue = true;
                            }
                        }
                        else
                        {
                            isValidvalue = true;
                        }
                    }
                    else
                    {
                        if (value is int)
                        {
                            if ((int)value >= Single.MinValue)
                            {
                                isValidvalue = true;
                            }
                        }
                        else if (value is string)
                        {
                            double ReturnValue;
                            if (Double.TryParse(value.ToString(), out ReturnValue))
                            {
                                if (!(ReturnValue < Single.MinValue))
                                {
                                    isValidvalue = true;
                                }
                            }
                        }
                        else if (value is double)
                        {
                            if (!((double)value < Single.MinValue))
                            {
                                isValidvalue = true;
                            }
                        }
                        else
                        {
                            isValidvalue = true;
                        }
                    }
                }
                else
                {
                    // A property that is neither bound, or one whose tag is not numeric, accepts
                    // any value.
                    isValidvalue = true;
                }
            }
            catch (Exception e)
            {
                // Any exception raised during the checks is reported as an invalid value and not
                // passed to the caller.
                isValidvalue = false;
            }
            return isValidvalue;
        }

        /// <summary>
        /// To Display String
        /// </summary>
        /// <returns>Tag Value In String</returns>
        public override string ToString()
        {
            return ValueString;
        }

        #region IDisposable

        #region << IDisposable >>

        public void Dispose()
        {
            // Passing true tells the virtual overload to release managed references as well as set
            // the disposed flag.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            // Repeated calls return here, so subscribers are disposed at most once.
            if (this._disposed)
                return;
            // Managed members are released only on the disposing path; with false, only the flag
            // is set.
            if (disposing)
            {
                // Nulling the event fields drops the handler references this property was holding.
                this.PropertyChanging = null;
                this.canChanging = null;
                if (this.subscribers != null)
                {
                    // Each subscriber is disposed before the list is cleared and released.
                    for (int i = 0; i < this.subscribers.Count; i++)
                        this.subscribers[i].Dispose();
                    this.subscribers.Clear();
                    this.subscribers = null;
                }
                this.tag = null;
            }
            this._disposed = true;
        }

        #endregion

        #endregion
    }
}
