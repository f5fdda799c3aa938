/*
 * Writes a new value into a tag property while holding a lock on the instance, and does nothing
 * while the permission handler reports read-only mode. A value whose runtime type matches the
 * stored value's type takes a fast path: checks that depend on whether the viewer is running, a
 * shortcut for equal values, then storage and the follow-up calls. Any other non-null value is
 * first converted to this.type, falling back to per-type fallback fields when conversion throws.
 * It is then validated, compared, range-checked against sibling properties 4, 9 and 10 of the same
 * tag name, and stored. After a store, both paths run the same calls in the same order: clear the
 * client id, send events, check persistence, save, log and forward to the redundant CPU.
 */
using ConfigSuite.ProjectSettings;
using ServiceCommonTypes.Tags;
using System;
using System.Globalization;
using System.Threading;

namespace Kernel.Tag
{
    public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
    {
        /// <summary>
        /// Usado para definir o valor da tag no contexto do Viewer. 
        /// Também dispara os eventos da tag.
        /// </summary>
        protected void SetValue(object value, bool eraseClientId = true, bool sendToRedundant = true)
        {
            // The read-only check comes before the lock, so a read-only caller never waits on
            // another thread that holds this instance.
            if (Kernel.Security.PermissionHandler.IsReadOnly())
                return;

            // Every read and write of valueObject below happens inside this lock, so the
            // compare-then-store steps cannot interleave with another SetValue on the same
            // instance.
            lock (this)
            {
                // Scratch variables shared by both range checks: the tag name and the properties
                // found at indexes 4, 9 and 10 under that name.
                string nm;
                ITagProperty st;
                ITagProperty lo;
                ITagProperty hi;

                #region [ Valor do mesmo tipo do valor atual ]
                // The fast path needs a stored value already, so the first assignment of any
                // value, or any change of runtime type, goes to the conversion path further down.
                if (this.valueObject != null && value != null && this.valueObject.GetType() == value.GetType())
                {
                    // Every exception on the fast path, from a failed unboxing cast to a throw
                    // inside SendEvents or SaveManager, is swallowed by the empty catch. The call
                    // then returns without telling the caller.
                    try
                    {
                        bool allowed = true;

                        // While the viewer runs, validation is the range check only.
                        // PropertyChanging and canChanging are consulted only in the else branch.
                        if (ViewerTagManager.IsRunning)
                        {
                            if (this.tag is TagKey)
                            {
                                // Writes to property 114 of a TagKey tag are dropped silently
                                // while the viewer runs. Nothing is stored and no status is set.
                                if (this.propIndex == 114)
                                    return;

                                #region [ Verifica se o valor definido está nos limites mínimos e máximos ]
                                // Only property 0 is range-checked on this path. If any of the
                                // three sibling properties is missing, the check is skipped and
                                // the value is stored.
                                if (this.propIndex == 0 && (this.type == EnumTagType.Integer || this.type == EnumTagType.Float))
                                {
                                    nm = ((TagKey)this.tag).Name;

                                    // Obtém a tag de estado
                                    st = ViewerTagManager.GetTagProperty(new TagKey(nm, (byte)4), false);
                                    if (st != null)
                                    {
                                        // Obtém a tag de limite mínimo
                                        lo = ViewerTagManager.GetTagProperty(new TagKey(nm, (byte)9), false);
                                        if (lo != null)
                                        {
                                            // Obtém a tag de limite máximo
                                            hi = ViewerTagManager.GetTagProperty(new TagKey(nm, (byte)10), false);
                                            if (hi != null)
                                            {
                                                if (this.type == EnumTagType.Integer)
                                                {
                                                    // Both casts unbox with the runtime type of the
                                                    // incoming value. If that type does not match
                                                    // this.type (for example, a boxed long on an Integer
                                                    // point), the cast throws, the catch below ends the
                                                    // call, and nothing is stored.
                                                    if ((int)value < lo.ValueInt)
                                                    {
                                                        // A value below the lower limit is rejected unless
                                                        // Index is 9. When Index is 9, the else-if is
                                                        // skipped too, so the value is stored without being
                                                        // compared with the upper limit.
                                                        if (Index != 9)
                                                        {
                                                            // The value is not stored; instead 65 is written to
                                                            // the index-4 property of the same name. For
                                                            // example, with lower limit 10 and upper limit 100,
                                                            // writing 5 stores 65 there.
                                                            st.Value = 65;
                                                            return;
                                                        }
                                                    }
                                                    else if ((int)value > hi.ValueInt)
                                                    {
                                                        // Same rule for the upper side: the limits are
                                                        // inclusive, so with upper limit 100, writing 100 is
                                                        // stored and 101 writes 66 to the index-4 property.
                                                        if (Index != 10)
                                                        {
                                                            st.Value = 66;
                                                            return;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The Float branch unboxes to double and compares
                                                    // with ValueReal. The rules match the Integer branch
                                                    // above, including the exemptions for Index 9 and
                                                    // 10.
                                                    if ((double)value < lo.ValueReal)
                                                    {
                                                        if (Index != 9)
                                                        {
                                                            st.Value = 65;
                                                            return;
                                                        }
                                                    }
                                                    else if ((double)value > hi.ValueReal)
                                                    {
                                                        if (Index != 10)
                                                        {
                                                            st.Value = 66;
                                                            return;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        else
                        {
                            // Outside the viewer, this.canChanging decides only whether this.PropertyChanging is
                            // consulted. When this.canChanging returns false, the validator is skipped
                            // and the value goes on to be stored.
                            if (this.canChanging != null)
                                allowed = this.canChanging();

                            // A false return from PropertyChanging vetoes the write. No events
                            // fire and needsSync is left unchanged.
                            if (allowed && this.PropertyChanging != null && !this.PropertyChanging(this, this.propIndex, value))
                                return;
                        }

                        // Writing a value equal to the stored one is treated as already in sync:
                        // needsSync is cleared, and no events, saves or redundant sends happen.
                        if (this.valueObject.Equals(value))
                        {
                            this.needsSync = false;
                            return;
                        }

                        // The value is stored before the notification calls below, so those calls
                        // see the new value.
                        this.valueObject = value;

                        // With eraseClientId left at its default of true, the stored origin id is
                        // cleared. Passing false keeps whatever fromViewerId held.
                        if (eraseClientId)
                            this.fromViewerId = null;

                        bool notify = true;
                        // ValueInt is read after the assignment. While the viewer runs, a write
                        // that makes property 121 read as 0 skips SendEvents, but persistence,
                        // saving, logging and the redundant send still happen.
                        if (ViewerTagManager.IsRunning && this.propIndex == 121 && ValueInt == 0)
                            notify = false;

                        if (notify)
                            SendEvents();

                        // These four calls run in this order after every stored change on this
                        // path, whether or not events were sent.
                        VerificaPersistenciaViewerTag();
                        SaveManager(ConfigSuite.RuntimeConfiguration.Program.IsRuntime);
                        LogTagChangedIfConfigured();

                        // With sendToRedundant false, the value is kept locally only. The default
                        // is true.
                        if (sendToRedundant)
                            SendToOtherCpu();
                    }
                    catch { }

                    // The fast path always ends here, so values of matching type never reach the
                    // conversion code below.
                    return;
                }
                #endregion

                // A null value is ignored on every path: it never clears a stored value and raises
                // no events.
                if (value == null)
                    return;

                // Stays null unless a conversion or fallback below assigns it. The null check
                // further down relies on that.
                object newValue = null;

                try
                {
                    #region [ Converte o valor de acordo com o tipo da tag ]
                    // Each case turns the incoming value into the boxed type that matches
                    // this.type. Everything goes through ToString first, so any object with a
                    // suitable text form is accepted.
                    switch (this.type)
                    {
                        case EnumTagType.Integer:
                            newValue = Helpers.ParserHelper.ConvertToInt(value.ToString());
                            break;
                        case EnumTagType.String:
                            newValue = value.ToString();
                            break;
                        case EnumTagType.Float:
                            string x = value.ToString();

                            // Either separator is rewritten to the current culture's decimal
                            // separator before parsing. For example, under a '.' culture "3,5"
                            // becomes "3.5" and parses as 3.5. Under a ',' culture "1.234" becomes
                            // "1,234" and parses as 1.234, not 1234.
                            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                            {
                                if (x.Contains(","))
                                    x = x.Replace(",", ".");
                            }
                            else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                            {
                                if (x.Contains("."))
                                    x = x.Replace(".", ",");
                            }

                            newValue = Convert.ToDouble(x);
                            break;
                        case EnumTagType.Boolean:
                            try
                            {
                                //Verifica se o valor é composto por zeros e uns e realiza a conversao
                                int num;
                                // Any integer text maps to a bool: "0" gives false and "7" or "-1"
                                // give true. Other text goes to Convert.ToBoolean.
                                if (Int32.TryParse(value.ToString(), out num))
                                {
                                    if (num != 0)
                                        newValue = Convert.ToBoolean("True");
                                    else
                                        newValue = Convert.ToBoolean("False");
                                }
                                else
                                {
                                    newValue = Convert.ToBoolean(value);
                                }
                            }
                            catch (Exception)
                            {
                                // For text such as "yes", Convert.ToBoolean throws again here.
                                // That exception leaves this catch and reaches the outer catch,
                                // which stores the Boolean fallback.
                                newValue = Convert.ToBoolean(value);
                            }
                            break;
                        case EnumTagType.DateTime:
                            DateTime dat = default(DateTime);
                            try
                            {
                                // This literal string maps to default(DateTime). Otherwise the
                                // project date and time formats are tried exactly, then variants
                                // where MM and dd are shortened to M and d, so single-digit months
                                // and days also match.
                                if (value.ToString() == "01/01/01 00:00:00")
                                    newValue = dat;
                                else if (DateTime.TryParseExact(value.ToString(), ProjectSettingsHandler.DateFormat + @" " + ProjectSettingsHandler.TimeFormat, Thread.CurrentThread.CurrentCulture, DateTimeStyles.None, out dat))
                                    newValue = dat;
                                else if (DateTime.TryParseExact(value.ToString(), ProjectSettingsHandler.DateFormat.Replace("MM", "M") + @" " + ProjectSettingsHandler.TimeFormat, Thread.CurrentThread.CurrentCulture, DateTimeStyles.None, out dat))
                                    newValue = dat;
                                else if (DateTime.TryParseExact(value.ToString(), ProjectSettingsHandler.DateFormat.Replace("dd", "d") + @" " + ProjectSettingsHandler.TimeFormat, Thread.CurrentThread.CurrentCulture, DateTimeStyles.None, out dat))
                                    newValue = dat;
                                else if (DateTime.TryParseExact(value.ToString(), ProjectSettingsHandler.DateFormat.Replace("MM", "M").Replace("dd", "d") + @" " + ProjectSettingsHandler.TimeFormat, Thread.CurrentThread.CurrentCulture, DateTimeStyles.None, out dat))
                                    newValue = dat;
                                else if (DateTime.TryParse(value.ToString(), out dat))
                                    newValue = dat;
                            }
                            catch
                            {
                                // If none of the attempts match and none throw, newValue stays
                                // null and the write is ignored.
                                newValue = Convert.ToDateTime(value);
                            }
                            break;
                    }
                    #endregion
                }
                catch (Exception ex1)
                {
                    // On a conversion failure, most types store their fallback field instead of
                    // rejecting the write. Integer is handled separately.
                    switch (Type)
                    {
                        case EnumTagType.Integer:
                            // An Integer overflow with a validator present lets PropertyChanging
                            // judge the value as a double. If it rejects, the call returns. If it
                            // accepts, newValue stays null and the call also returns at the null
                            // check.
                            if (ex1 is OverflowException && this.PropertyChanging != null)
                            {
                                try
                                {
                                    if (this.PropertyChanging(this, this.propIndex, Convert.ToDouble(value)) == false)
                                        return;
                                }
                                catch
                                {
                                    newValue = Convert.ToInt32(_fallbackInt);
                                }
                            }
                            else
                            {
                                newValue = Convert.ToInt32(_fallbackInt);
                            }
                            break;
                        case EnumTagType.String:
                            newValue = _fallbackString;
                            break;
                        case EnumTagType.Float:
                            newValue = Convert.ToDouble(_fallbackFloat);
                            break;
                        case EnumTagType.Boolean:
                            newValue = Convert.ToBoolean(_fallbackBool);
                            break;
                        case EnumTagType.DateTime:
                            newValue = _fallbackDateTime;
                            break;
                    }
                }

                // Also reached when a DateTime string matched none of the formats, or when
                // this.type has no case above. In those cases the stored value is left as it was.
                if (newValue == null)
                    return;

                // On this path PropertyChanging always runs when set, whether or not the viewer is
                // running, and canChanging is not consulted. It sees the converted value, not the
                // raw input.
                if (this.PropertyChanging != null && this.PropertyChanging(this, this.propIndex, newValue) == false)
                    return;

                // A stored null never matches, so the first converted value always goes on to the
                // range check and storage.
                if (this.valueObject != null && this.valueObject.Equals(newValue))
                {
                    this.needsSync = false;
                    return;
                }

                #region [ Verifica se o valor alcança os limites máximos e mínimos ]
                // The range check here is not gated by ViewerTagManager.IsRunning or by this.propIndex ==
                // 0, unlike the one on the fast path. Every Integer or Float point with a TagKey
                // owner and all three sibling points is checked.
                TagKey key = this.tag as TagKey;
                // The limit rules are the same as on the fast path: 65 below the lower limit, 66
                // above the upper limit, limits inclusive, with exemptions for Index 9 and 10.
                if (key != null && (this.type == EnumTagType.Integer || this.type == EnumTagType.Float))
                {
                    nm = key.Name;

                    // Obtém a tag de estado
                    st = ViewerTagManager.GetTagProperty(new TagKey(nm, (byte)4), false);
                    if (st != null)
                    {
                        // Obtém a tag de limite mínimo
                        lo = ViewerTagManager.GetTagProperty(new TagKey(nm, (byte)9), false);
                        if (lo != null)
                        {
                            // Obtém a tag de limite máximo
                            hi = ViewerTagManager.GetTagProperty(new TagKey(nm, (byte)10), false);
                            if (hi != null)
                            {
                                if (this.type == EnumTagType.Integer)
                                {
                                    // The unboxing casts expect an int or a double. Unlike on the
                                    // fast path, nothing catches a failing cast here, so it
                                    // reaches the caller.
                                    if ((int)newValue < lo.ValueInt)
                                    {
                                        if (Index != 9)
                                        {
                                            st.Value = 65;
                                            return;
                                        }
                                    }
                                    else if ((int)newValue > hi.ValueInt)
                                    {
                                        if (Index != 10)
                                        {
                                            st.Value = 66;
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    if ((double)newValue < lo.ValueReal)
                                    {
                                        if (Index != 9)
                                        {
                                            st.Value = 65;
                                            return;
                                        }
                                    }
                                    else if ((double)newValue > hi.ValueReal)
                                    {
                                        if (Index != 10)
                                        {
                                            st.Value = 66;
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // Stored only after conversion, validation, the equality check and the range check
                // have all passed.
                this.valueObject = newValue;

                if (eraseClientId)
                    this.fromViewerId = null;

                // On this path events are sent on every stored change; the property-121 exception
                // applies only to the fast path. These calls are outside any try block, so their
                // exceptions reach the caller after the lock is released.
                SendEvents();
                VerificaPersistenciaViewerTag();
                SaveManager(ConfigSuite.RuntimeConfiguration.Program.IsRuntime);
                LogTagChangedIfConfigured();

                // The redundant send happens only after the local store and the other follow-up
                // calls have finished.
                if (sendToRedundant)
                    SendToOtherCpu();
            }
        }
    }
}
