/*
 * Keeps a compiled script's screen-tag subscriptions in step with the tags the script returns, and
 * converts script results into typed values. UpdateRegisteredScreenTags calls the compiled
 * retrieval method through reflection, first fitting the arguments to its parameter count, then
 * re-subscribes only the tags that changed. The compiled object's ScreenTagChanged event is wired
 * to ScreenTagsChangedHandler, which reruns that update with the arguments remembered by
 * Execute<T>. The two expression properties scan the source code for '@' and '#' after stripping
 * quoted text.
 */
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Reflection;
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using System.Text.RegularExpressions;
using System.Linq;

namespace Kernel.Logic
{
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        public static LogicalUnit CurrentExecutingUnit
        {
            get { return I1HmrD0UlR; }
        }

        /// <summary>
        /// Asks the script for its current tag array and subscribes _ev to it, comparing against
        /// the array stored by the previous call.
        /// </summary>
        public virtual void UpdateRegisteredScreenTags(object[] lst, bool forceSendProperties)
        {
            // Returns before invoking the script at all when no screen tags are registered.
            if (_screenTags == null || _screenTags.Count == 0)
                return;

            try
            {
                if (Methods == null)
                    return;

                if(!Methods.ContainsKey(RetrieveScreenTagsName) || Methods[RetrieveScreenTagsName] == null)
                    return;

                ParameterInfo[] pi = Methods[RetrieveScreenTagsName].GetParameters();

                // Rebuilds the arguments only when their count differs from the parameter count.
                // With lst null and two parameters, both become defaults. With three arguments and
                // two parameters, the third is dropped. With equal counts, lst passes unchanged,
                // null entries included.
                if (pi != null && (lst == null ? pi.Length != 0 : lst.Length != pi.Length))
                {
                    object[] temp = new object[pi.Length];

                    for (int z = 0; z < pi.Length; z++)
                    {
                        if (lst == null || z >= lst.Length || lst[z] == null)
                            temp[z] = GetDefaultValue(pi.ElementAt(z).ParameterType);
                        else
                            temp[z] = lst[z];
                    }

                    lst = temp;
                }

                ITagProperty[] values = ((ITagProperty[])Methods[RetrieveScreenTagsName].Invoke(CompiledObject, lst));

                if (values.Length == 0)
                    return;

                bool isChanged = false;
                List<int> liSubscription = new List<int>();

                // The script has already run by this point, but the stored subscriptions are left
                // untouched while not subscribed.
                if (!_isSubscribed)
                    return;

                // Tags are compared by reference and by position. With old [A,B,C] and new
                // [A,X,C], only index 1 is recorded. A length change records no index and marks
                // the whole set changed.
                if (_subscribedScreenTags != null)
                {
                    if (_subscribedScreenTags.Length == values.Length)
                    {
                        for (int z = 0; z < values.Length; z++)
                        {
                            if (!ReferenceEquals(_subscribedScreenTags[z], values[z]))
                            {
                                liSubscription.Add(z);
                                isChanged = true;
                            }
                        }
                    }
                    else
                    {
                        isChanged = true;
                    }
                }

                if (isChanged)
                {
                    // With recorded indexes, only the old tags there (B in the example) get the
                    // false-flag Subscribe call. After a length change the list is empty, so every
                    // old tag does.
                    if (liSubscription.Count > 0)
                    {
                        foreach (int idx in liSubscription)
                        {
                            if (_subscribedScreenTags[idx] != null)
                                _subscribedScreenTags[idx].Subscribe(_ev, false, false);
                        }
                    }
                    else
                    {
                        foreach (ITagProperty tag in _subscribedScreenTags)
                        {
                            if (tag != null)
                                tag.Subscribe(_ev, false, false);
                        }
                    }
                }

                // On the first call the stored array is null, so the new tags are stored and
                // subscribed even though isChanged is false.
                if (isChanged || _subscribedScreenTags == null)
                {
                    _subscribedScreenTags = values;

                    for (int z = 0; z < _subscribedScreenTags.Length; z++)
                    {
                        ITagProperty tag = _subscribedScreenTags[z];
                        // The IsSubscribed check skips tags at unchanged positions, which stay
                        // subscribed from before.
                        if (tag != null && !tag.IsSubscribed(_ev))
                            tag.Subscribe(_ev, true, forceSendProperties);
                    }
                }

                // Sources starting with '@' also refresh registered events. They prefer the last
                // execution arguments over lst, which may have been padded above.
                if (SourceCode.StartsWith('@'.ToString()))
                    UpdateRegisteredEvents(m_lastExecutionParams != null ? m_lastExecutionParams : lst, false);
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown inside the invoked script, is logged as a
                // warning and not rethrown.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, StringTable.LogicalUnit_ErrorScreenTagScubscription, ex);
            }
        }

        /// <summary>
        /// Finds the handler by name through reflection. If the event's delegate type cannot bind
        /// to it, CreateDelegate throws and the failure is swallowed, leaving the event unwired.
        /// </summary>
        private void SubscribeScreenTagChangedEvent()
        {
            if (CompiledObject != null)
            {
                EventInfo eventInfo = CompiledObject.GetType().GetEvent("ScreenTagChanged");

                if (eventInfo != null)
                {
                    Type type = eventInfo.EventHandlerType;
                    MethodInfo info = typeof(LogicalUnit).GetMethod("ScreenTagsChangedHandler");

                    try
                    {
                        Delegate @delegate = Delegate.CreateDelegate(type, this, info);
                        eventInfo.GetAddMethod().Invoke(CompiledObject, new object[] { @delegate });
                    }
                    catch { }
                }
            }
        }

        private void UnsubscribeScreenTagChangedEvent()
        {
            if (CompiledObject != null)
            {
                EventInfo eventInfo = CompiledObject.GetType().GetEvent("ScreenTagChanged");

                if (eventInfo != null)
                {
                    Type type = eventInfo.EventHandlerType;
                    MethodInfo info = typeof(LogicalUnit).GetMethod("ScreenTagsChangedHandler");

                    try
                    {
                        // A delegate newly made for the same target and method compares equal to
                        // the one added earlier, so the remove call detaches it.
                        Delegate @delegate = Delegate.CreateDelegate(type, this, info);
                        eventInfo.GetRemoveMethod().Invoke(CompiledObject, new object[] { @delegate });
                    }
                    catch { }
                }
            }
        }

        public bool HasTagExpression
        {
            get
            {
                string val = SourceCode;
                // Each match is one double-quoted segment, and InQuote holds the text between the
                // quotes.
                Regex rgx = new Regex("\"(?<InQuote>[^\"]*)\"");
                Match m = rgx.Match(val);
                int removed = 0;
                while (m.Success)
                {
                    // The loop stops at the first empty "" pair, so any quoted text after it stays
                    // in val.
                    if (string.IsNullOrEmpty(m.Groups["InQuote"].Value))
                        break;

                    // Group indexes refer to the original source, so the characters already
                    // removed are subtracted. For "ab" + "c", the first removal leaves "" + "c"
                    // with removed = 2, and the second match at index 8 is removed at 6.
                    val = val.Remove(m.Groups["InQuote"].Index - removed, m.Groups["InQuote"].Length);
                    removed += m.Groups["InQuote"].Length;
                    m = m.NextMatch();
                }

                // An '@' or '#' outside the stripped quotes counts as a tag expression.
                if (val.Contains('@'.ToString()))
                {
                    return true;
                }

                return val.Contains('#'.ToString());
            }
        }

        public bool HasScreenTagExpression
        {
            get
            {
                string val = SourceCode;
                Regex rgx = new Regex("\"(?<InQuote>[^\"]*)\"");
                Match m = rgx.Match(val);
                int removed = 0;
                while (m.Success)
                {
                    if (string.IsNullOrEmpty(m.Groups["InQuote"].Value))
                        break;

                    val = val.Remove(m.Groups["InQuote"].Index - removed, m.Groups["InQuote"].Length);
                    removed += m.Groups["InQuote"].Length;
                    m = m.NextMatch();
                }
                // Unlike HasTagExpression, only '#' counts here.
                return val.Contains('#'.ToString());
            }
        }

        /// <summary>
        /// The tag name is not used. Any change triggers a full refresh with forced property
        /// sending and the last remembered arguments.
        /// </summary>
        public virtual void ScreenTagsChangedHandler(string screenTagName)
        {

            try
            {
                if (!HasTagExpression)
                    return;

                UpdateRegisteredScreenTags(m_lastExecutionParams, true);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, "Error on screen Tag update handler", ex);
            }
        }

        public virtual T Execute<T>(object[] lst = null)
        {
            try
            {
                // Only non-empty arrays are remembered, so a call without arguments keeps earlier
                // ones for later handler-driven refreshes.
                if (lst != null && lst.Length > 0)
                {
                    m_lastExecutionParams = lst;
                }

                object result = Execute(lst);

                if (result is ScriptVar)
                {
                    if (typeof(T) == typeof(bool))
                    {
                        // For bool, the ScriptVar itself goes through Convert.ToBoolean instead of
                        // its ScriptVarValue.
                        return (T)Convert.ChangeType(Convert.ToBoolean(result), typeof(T));
                    }

                    return (T)Convert.ChangeType(((ScriptVar)result).ScriptVarValue, typeof(T));
                }
                else if (result is string)
                {
                    // Strings and DateTime values are wrapped as ScriptVar through its explicit
                    // conversions before the final ChangeType.
                    result = (ScriptVar)result.ToString();
                }

                else if (result is System.DateTime)
                {
                    result = (ScriptVar)(DateTime)result;
                }
                return (T)Convert.ChangeType(result, typeof(T));

            }
            catch (Exception ex)
            {
                // On failure default(T) is returned, so callers cannot tell it apart from a
                // genuine 0, false or null result.
                Logger.Log(LogLevel.MessageSeverity.Error, StringTable.ExecutionFailed, ex);
                return default(T);
            }
        }
    }
}
