/*
 * Keeps the compiled object's reported screen tags subscribed to this unit's event source (_ev)
 * and tells whether the source code contains a tag expression. UpdateRegisteredScreenTags calls
 * the compiled object's screen-tag method through reflection, first reshaping the arguments to fit
 * its signature. It then compares the returned tag array with the one kept in
 * _subscribedScreenTags from the previous call and re-subscribes accordingly.
 * AddScreenTagChangedHandler and RemoveScreenTagChangedHandler attach and detach
 * ScreenTagsChangedHandler on the compiled object's ScreenTagChanged event, if it has one.
 * HasTagExpression looks for '@' or '#' in the source after the text inside quotes has been
 * removed.
 */
using System;
using System.Reflection;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Logic
{
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {

        /// <summary>
        /// Updates the list of all registered screen TAGs from the values of runtime or binding used for the parameters, only if the source supports the ScreenTags.
        /// Missing or null parameters are replaced by the default value of their type.
        /// </summary>
        public virtual void UpdateRegisteredScreenTags(object[] lst, bool forceSendProperties)
        {
            // With no registered screen tags there is nothing to refresh, so the method returns
            // before doing any reflection.
            if (_screenTags == null || _screenTags.Count == 0)
                return;

            try
            {
                if (Methods == null)
                    return;

                if (!Methods.ContainsKey(RetrieveScreenTagsName))
                    return;

                if (Methods[RetrieveScreenTagsName] == null)
                    return;

                ParameterInfo[] parameters = Methods[RetrieveScreenTagsName].GetParameters();

                if (parameters != null)
                {
                    // Arguments are rebuilt only when their count differs from the method's
                    // parameter count. For example, a method with three parameters given one
                    // argument is rebuilt, while a parameterless method given null is invoked with
                    // null unchanged.
                    bool mustAdaptParameters = lst == null ? parameters.Length != 0 : lst.Length != parameters.Length;
                    if (mustAdaptParameters)
                    {
                        object[] newParameters = new object[parameters.Length];
                        for (int i = 0; i < parameters.Length; i++)
                        {
                            // Example: lst = {5, null} for parameters (int, string, bool) gives
                            // {5, GetDefaultValue(string), GetDefaultValue(bool)}, so nulls and
                            // missing trailing slots are both filled from the parameter type.
                            if (lst != null && i < lst.Length && lst[i] != null)
                                newParameters[i] = lst[i];
                            else
                                newParameters[i] = GetDefaultValue(parameters.ElementAt(i).ParameterType);
                        }
                        lst = newParameters;
                    }
                }

                // If the method returns something other than an ITagProperty array, the cast
                // throws and the catch block below logs the error.
                ITagProperty[] properties = (ITagProperty[])Methods[RetrieveScreenTagsName].Invoke(CompiledObject, lst);

                if (properties == null || properties.Length == 0)
                    return;

                bool hasChanges = false;
                List<int> indexListOfChangedScreenTags = new List<int>();

                // When the unit is not subscribed, the returned properties are not stored, so the
                // next call still compares against the older array.
                if (!_isSubscribed)
                    return;

                if (properties == null)
                    return;

                //lets check for same properties as previous call
                if (_subscribedScreenTags != null)
                {
                    // Entries are compared by reference, position by position, so an equal but
                    // distinct tag object still counts as changed.
                    if (_subscribedScreenTags.Length == properties.Length)
                    {
                        //same length: lets check values one by one
                        for (int i = 0; i < properties.Length; i++)
                        {
                            if ((object)_subscribedScreenTags[i] != (object)properties[i])
                            {
                                indexListOfChangedScreenTags.Add(i);
                                hasChanges = true;
                            }
                        }
                    }
                    else
                    {
                        // A length change marks a change but leaves the index list empty, so the
                        // branch below processes every previous entry instead of selected
                        // positions.
                        hasChanges = true;
                    }
                }

                if (hasChanges)
                {
                    if (indexListOfChangedScreenTags.Count > 0)
                    {
                        foreach (int i in indexListOfChangedScreenTags)
                        {
                            if (_subscribedScreenTags[i] == null)
                                continue;
                            // The previous entry at each changed position is passed to Subscribe
                            // with both flags false before the new array replaces it.
                            _subscribedScreenTags[i].Subscribe(_ev, false, false);

                        }
                    }
                    else
                    {
                        foreach (ITagProperty prop in _subscribedScreenTags)
                        {
                            if (prop != null)
                                prop.Subscribe(_ev, false, false);
                        }
                    }
                }

                // On the first call after subscribing, _subscribedScreenTags is null, so the array
                // is stored without any comparison.
                if (hasChanges || _subscribedScreenTags == null)
                {
                    _subscribedScreenTags = properties;

                    foreach (ITagProperty prop in _subscribedScreenTags)
                    {
                        // Entries already subscribed to _ev are skipped, so an unchanged tag is
                        // not subscribed a second time.
                        if (prop != null && !prop.IsSubscribed(_ev))
                            prop.Subscribe(_ev, true, forceSendProperties);
                    }
                }

                string source = SourceCode;
                // When the source starts with '@', registered events are refreshed too, using the
                // last execution parameters if there are any and otherwise the arguments adapted
                // above.
                if (source.StartsWith('@'.ToString()))
                {
                    this.UpdateRegisteredEvents(m_lastExecutionParams != null ? m_lastExecutionParams : lst, false);
                }
            }
            catch (Exception ex)
            {
                // Failures from the reflected call, the cast or subscription are logged as errors
                // rather than thrown to the caller.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.LogicalUnit_ErrorScreenTagScubscription, ex);
            }
        }



        #region Screen TAGS changed event

        /// <summary>
        /// add handler to source ScreenTagChanged event (if implemented)
        /// </summary>
        private void AddScreenTagChangedHandler()
        {
            if (CompiledObject != null)
            {
                // Compiled objects without a public ScreenTagChanged event are left alone without
                // any error.
                EventInfo recalculateScreenTagsEvent = CompiledObject.GetType().GetEvent("ScreenTagChanged");
                if (recalculateScreenTagsEvent != null)
                {

                    Type eventType = recalculateScreenTagsEvent.EventHandlerType;
                    // GetMethod with only a name searches public methods, so the handler is found
                    // only if it is public.
                    MethodInfo handlerMethod = typeof(LogicalUnit).GetMethod(nameof(ScreenTagsChangedHandler));

                    // manually create an instance of this event type
                    // which references our handler
                    try
                    {
                        // CreateDelegate throws when the handler's signature does not fit the
                        // event's delegate type; the empty catch then leaves the event without a
                        // handler.
                        Delegate del = Delegate.CreateDelegate(eventType, this, handlerMethod);
                        recalculateScreenTagsEvent.GetAddMethod().Invoke(this.CompiledObject, new object[] { del });
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion
        #region Screen TAGS changed event
        /// <summary>
        /// Removes handler to source ScreenTagChanged event (if implemented)
        /// </summary>
        private void RemoveScreenTagChangedHandler()
        {
            if (CompiledObject != null)
            {
                EventInfo recalculateScreenTagsEvent = CompiledObject.GetType().GetEvent("ScreenTagChanged");
                if (recalculateScreenTagsEvent != null)
                {

                    Type eventType = recalculateScreenTagsEvent.EventHandlerType;
                    MethodInfo handlerMethod = typeof(LogicalUnit).GetMethod(nameof(ScreenTagsChangedHandler));

                    // manually create an instance of this event type
                    // which references our handler
                    try
                    {
                        // A new delegate with the same target and method compares equal to the one
                        // added earlier, which lets the remove accessor detach it.
                        Delegate del = Delegate.CreateDelegate(eventType, this, handlerMethod);
                        recalculateScreenTagsEvent.GetRemoveMethod().Invoke(this.CompiledObject, new object[] { del });
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Tells whether the source code contains '@' or '#' outside double-quoted text.
        /// </summary>
        public bool HasTagExpression
        {
            get
            {
                string source = SourceCode;
                // Remove all text in between quotes

                Regex regexRemoveTextInQuotes = new Regex("\"(?<InQuote>[^\"]*)\"");
                // All matches are found on the original string, so each later match index has to
                // be shifted left by the total already removed.
                Match mQuotes = regexRemoveTextInQuotes.Match(source); // get Match object
                int removed = 0;

                while (mQuotes.Success)   // while there are instances of the regex 
                {
                    // An empty pair of quotes has nothing to remove, so the scan moves on to the
                    // next match.
                    if (string.IsNullOrEmpty(mQuotes.Groups["InQuote"].Value))
                    {
                        mQuotes = mQuotes.NextMatch();
                        continue;
                    }

                    // Only the matched quoted span is removed; text outside quotes stays.
                    Group inQuote = mQuotes.Groups["InQuote"];
                    // Example: in a "xy" "z", the first inner text is at 3 with length 2, so
                    // removed becomes 2; the second is found at 8 and is removed at 8 - 2 = 6. The
                    // quote marks themselves stay in the string.
                    source = source.Remove(inQuote.Index - removed, inQuote.Length); // remove the quoted text
                    removed += inQuote.Length;

                    mQuotes = mQuotes.NextMatch();            // get the next Match 

                }

                // Only markers left outside quotes count, so a source of "#" becomes a pair of
                // empty quotes and the property returns false.
                if (source.Contains('@'))
                {
                    return true;
                }

                return source.Contains('#');

            }
        }
    }
}
