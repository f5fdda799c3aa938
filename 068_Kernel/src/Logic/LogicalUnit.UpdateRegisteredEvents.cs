/*
 * Refreshes which tag properties the logical unit's handler _ev is subscribed to, by calling a
 * compiled retrieval method and comparing its result with the stored array. The argument list is
 * first fitted to that method's parameters, then the method is invoked on CompiledObject. When the
 * returned array differs from _subscribedProperties, every old entry gets Subscribe(_ev, false,
 * false), the new array replaces the stored one, and each entry not yet subscribed to _ev is
 * subscribed. Any exception along the way is logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

namespace Kernel.Logic
{
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        public virtual void UpdateRegisteredEvents(object[] lst, bool forceSendProperties)
        {
            int l, m, o, p;
            bool isChanged = false;
            ITagProperty[] temp ;
            List<int> modifiedProperties;
            object[] lstOld;
            System.Reflection.ParameterInfo[] parameters;
            ITagProperty tagProp;

            // With no event tags there is nothing to register, so the compiled method is not even
            // called.
            if (_eventTags == null || _eventTags.Count == 0) return;

            try
            {
                if (Methods != null)
                {
                    if (Methods.ContainsKey(RetrieveTagsName))
                    {
                        if (Methods[RetrieveTagsName] != null)
                        {
                            parameters = Methods[RetrieveTagsName].GetParameters();
                            if (parameters != null)
                            {
                                // The argument array is rebuilt only when its length differs from
                                // the parameter count, or when it is null while parameters exist.
                                // An array of the right length is passed unchanged, nulls
                                // included. Example: three values for a two-parameter method keep
                                // the first two, and a null list for two parameters becomes two
                                // defaults.
                                if ((lst == null && parameters.Length != 0) || (lst != null && lst.Length != parameters.Length))
                                {
                                    lstOld = lst;
                                    lst = new object[parameters.Length];
                                    for (m = 0; m < lst.Length; m++)
                                    {
                                        if (lstOld != null && m < lstOld.Length && lstOld[m] != null)
                                        {
                                            lst[m] = lstOld[m];
                                        }
                                        else
                                        {
                                            // A missing or null slot takes the default for that
                                            // parameter's type from GetDefaultValue.
                                            lst[m] = GetDefaultValue(parameters.ElementAt<System.Reflection.ParameterInfo>(m).ParameterType);
                                        }
                                    }
                                }
                            }

                            // An exception thrown by the compiled code ends up in the catch below.
                            temp = (ITagProperty[])Methods[RetrieveTagsName].Invoke(CompiledObject, lst);
                            // A null or empty result leaves the current subscriptions untouched.
                            if (temp != null && temp.Length > 0)
                            {
                                modifiedProperties = new List<int>();
                                // When the unit is not subscribed, the compiled method has still
                                // run, but its result is dropped and no subscription changes.
                                if (!_isSubscribed) return;

                                if (_subscribedProperties != null)
                                {
                                    // Entries are compared by reference, position by position, so
                                    // the same properties in a different order still count as a
                                    // change.
                                    if (_subscribedProperties.Length == temp.Length)
                                    {
                                        for (l = 0; l < temp.Length; l++)
                                        {
                                            if (_subscribedProperties[l] != temp[l])
                                            {
                                                isChanged = true;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isChanged = true;
                                    }

                                    if (isChanged)
                                    {
                                        if (modifiedProperties.Count > 0)
                                        {
                                            foreach (int index in modifiedProperties)
                                            {
                                                if (_subscribedProperties[index] != null)
                                                {
                                                    _subscribedProperties[index].Subscribe(_ev, false, false);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Each non-null old entry gets false for both flags
                                            // before the stored array is replaced, including
                                            // entries that also appear in the new result.
                                            for (o = 0; o < _subscribedProperties.Length; o++)
                                            {
                                                if (_subscribedProperties[o] != null)
                                                {
                                                    _subscribedProperties[o].Subscribe(_ev, false, false);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With no stored array yet, any non-empty result is treated as
                                    // a change.
                                    isChanged = true;
                                }

                                if (isChanged)
                                {
                                    _subscribedProperties = temp;
                                    for (p = 0; p < _subscribedProperties.Length; p++)
                                    {
                                        tagProp = _subscribedProperties[p];
                                        if (tagProp != null)
                                        {
                                            // Checking IsSubscribed first means a property already
                                            // attached to _ev is not subscribed again, and
                                            // forceSendProperties reaches only the entries that
                                            // are newly subscribed.
                                            if (!tagProp.IsSubscribed(_ev))
                                            {
                                                tagProp.Subscribe(_ev, true, forceSendProperties);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Invoke wraps exceptions from the compiled code in a TargetInvocationException,
                // so the inner message, when there is one, is added in braces to the localized
                // text.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                    RuntimeSource.System,
                    string.Format(StringTable.LogicalUnit_ErrorTagScubscription, (ex.InnerException != null) ? " { " + ex.InnerException.Message + " }" : string.Empty),
                    ex);
            }
        }
    }
}
