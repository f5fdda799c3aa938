/*
 * Keeps the tag properties that listen on the unit's event (_ev) in step with what a reflected
 * method, looked up in Methods under RetrieveTagsName, returns when invoked on CompiledObject.
 * Arguments are first fitted to that method's parameter list, then the returned array is compared
 * with _subscribedProperties. If the arrays differ, the old properties are unsubscribed before the
 * new array is stored and subscribed. Any exception, including one thrown inside the invoked
 * method, is logged and not rethrown, so _subscribedProperties may be left partly updated.
 */
#pragma warning disable 1591

namespace Kernel.Logic
{
    using ConfigSuite.ProjectSettings.LogLevel;
    using Helpers;
    using Kernel.Tag;
    using System;
    using System.Linq;
    using System.Reflection;

    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        /// <summary>
        /// lst is matched to the reflected method's parameters by position, and forceSendProperties
        /// is passed only to newly made subscriptions.
        /// </summary>
        public virtual void UpdateRegisteredEvents(object[] lst, bool forceSendProperties)
        {
            // With no registered event tags, the reflected method is never invoked.
            if (_eventTags == null || _eventTags.Count == 0)
                return;

            try
            {
                if (Methods == null)
                    return;

                if (!Methods.ContainsKey(RetrieveTagsName))
                    return;

                if (Methods[RetrieveTagsName] == null)
                    return;

                // Get the parameters list of RetrieveTags()
                ParameterInfo[] methodParameters = Methods[RetrieveTagsName].GetParameters();

                //verify parameters
                //Method execution
                ITagProperty[] properties;
                // When the counts match, lst is passed as is, so null entries reach the method
                // unchanged instead of being defaulted.
                if (lst != null && lst.Length == methodParameters.Length)
                {
                    // Parameters are set: call RetrieveTags() to recover all used TagProperties
                    properties = (ITagProperty[])Methods[RetrieveTagsName].Invoke(CompiledObject, lst);
                }
                else
                {
                    //If user not use Invoker parameter is null
                    if (lst == null)
                    {
                        // No arguments were given, so every parameter gets the GetDefaultValue of
                        // its type.
                        object[] tmp = new object[methodParameters.Length];

                        int j = 0;
                        while (j < methodParameters.Length)
                        {
                            //Extract default
                            tmp[j] = GetDefaultValue(methodParameters.ElementAt(j).ParameterType);
                            j++;
                        }

                        lst = tmp;
                        properties = (ITagProperty[])Methods[RetrieveTagsName].Invoke(CompiledObject, lst);
                    }
                    else
                    {
                        object[] tmp = new object[methodParameters.Length];

                        // Take the given parameters by order:
                        // missing or null ones are replaced by the default value of the parameter type.
                        int j = 0;
                        while (j < methodParameters.Length)
                        {
                            // Example: for parameters (int, string, bool) and lst = {5, null}, tmp
                            // becomes {5, default for string, default for bool}. Any extra entries
                            // beyond the parameter count are dropped.
                            if (j < lst.Length && lst[j] != null) tmp[j] = lst[j];
                            else tmp[j] = GetDefaultValue(methodParameters.ElementAt(j).ParameterType);
                            j++;
                        }

                        lst = tmp;
                        properties = (ITagProperty[])Methods[RetrieveTagsName].Invoke(CompiledObject, lst);
                    }
                }

                // Nothing to subscribe if no property has been retrieved
                if (properties.Length == 0)
                    return;

                bool changed = false;

                // The method has already run at this point, so the invocation happens even when
                // the unit is not subscribed.
                if (!_isSubscribed)
                    return;

                // If _subscribedProperties has just been set, check whether the retrieved properties differ
                if (_subscribedProperties != null && _subscribedProperties.Length == properties.Length)
                {
                    int i = 0;
                    while (i < _subscribedProperties.Length)
                    {
                        // Interface-typed operands compare by reference, and order matters, so the
                        // same properties in a different order count as a change.
                        if (_subscribedProperties[i] != properties[i])
                        {
                            changed = true;
                        }

                        i++;
                    }
                }
                else if (_subscribedProperties != null)
                {
                    // A length difference is always a change.
                    changed = true;
                }

                // A null _subscribedProperties leaves changed false and falls through to store and
                // subscribe the new array.
                if (changed)
                {
                    // Unsubscribe all previously subscribed properties
                    int k = 0;
                    while (k < _subscribedProperties.Length)
                    {
                        if (_subscribedProperties[k] != null)
                            _subscribedProperties[k].Subscribe(_ev, false, false);
                        k++;
                    }
                }
                else if (_subscribedProperties != null)
                {
                    // Identical arrays need no work, which keeps repeated calls from
                    // resubscribing.
                    return;
                }

                _subscribedProperties = properties;

                // Properties not yet subscribed to the event are subscribed calling Subscribe(IEvent ev)
                int indexArray = 0;
                while (indexArray < _subscribedProperties.Length)
                {
                    // The IsSubscribed check avoids subscribing a property twice when it also
                    // appeared in the previous array.
                    if (_subscribedProperties[indexArray] != null && !_subscribedProperties[indexArray].IsSubscribed(_ev))
                        _subscribedProperties[indexArray].Subscribe(_ev, true, forceSendProperties);
                    ++indexArray;
                }

            }
            catch (Exception e)
            {
                // Invoke wraps exceptions from the called method, so the inner message is added
                // when present.
                RuntimeLogger.Log(MessageSeverity.error, Kernel.Messages.RuntimeSource.logic, string.Format(ConfigSuite.Internationalization.StringTable.LogicalUnit_ErrorTagScubscription, e.InnerException == null ? string.Empty : " { " + e.InnerException.Message + " }"), e);
            }

        }
    }
}
#pragma warning restore 1591
