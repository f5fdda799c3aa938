/*
 * Compiles and runs a scripted expression that reads tags (text with '@') and screen tags (text
 * with '#'), and keeps one engine event subscribed to the tag properties that the compiled code
 * returns. Parse wraps the source in a return statement. ParsedCode appends two generated methods
 * that build the event-tag and screen-tag property arrays, and UpdateRegisteredEvents and
 * UpdateRegisteredScreenTags call them to resubscribe whenever the arrays change. Execute
 * refreshes those subscriptions on every call after the first, then evaluates the expression,
 * either by reading one static tag directly or by calling the compiled method. It raises
 * PropertyChanged when the result differs from the last reported one. Subscribe must activate,
 * which creates the event, before any subscriptions are kept; Write pushes a value back into the
 * first subscribed tag.
 */
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Kernel.Engine;
using Kernel.Exceptions;
using Kernel.Tag;
using System.ComponentModel;
using System.Globalization;
using Kernel.Helpers;
using Kernel.Messages;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;
using ConfigSuite.ProjectSettings;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Logic
{
    /// <summary>
    /// Of the fields declared in this class, only _isStringConstant is a data member. Data-contract
    /// deserialization runs no constructors or field initializers, so the other fields here come
    /// back at their default values.
    /// </summary>
    [DataContract(
        Name = "GLogicalExpr",
        Namespace = "Kernel.Logic"
    )]
    
    public class GLogicalExpr : GLogicalUnit, ILogicalExpr, INotifyPropertyChanged
    {
        /// <summary>
        /// Called by UpdateRegisteredScreenTags with the screen-tag properties it has just
        /// unsubscribed and those it has just subscribed; either list may be empty.
        /// </summary>
        public delegate void UpdateScreenTag(List<ITagProperty> oldScreenTagProperties, List<ITagProperty> newScreenTagProperties);

        /// <summary>
        /// Set once by the static constructor from an environment variable; it is the first of the
        /// three conditions in CanUseFastSimpleStaticTagExpression.
        /// </summary>
        private static readonly bool s_fastSimpleStaticTagExpressionEnabled;

        /// <summary>
        /// When true, Execute returns SourceCode itself and ParsedCode yields no code outside
        /// runtime; the SourceCode setter decides it at design time.
        /// </summary>
        [DataMember(Name = "IsStringConstant")]
        protected bool _isStringConstant;
        protected bool _isNumericConstant;
        /// <summary>
        /// Holds the last comparable, non-null result that Execute reported through
        /// PropertyChanged; results that are not reported do not replace it.
        /// </summary>
        private object _lastResult;
        /// <summary>
        /// Write does nothing and returns false unless this is set.
        /// </summary>
        protected bool _assignValueToFirstTag;
        /// <summary>
        /// Backing delegate for UpdateScreenTagEvent; it is replaced only through the
        /// compare-exchange loops below, so concurrent add and remove calls do not lose each
        /// other's handlers.
        /// </summary>
        private UpdateScreenTag _updateScreenTagHandler;
        private bool m_bAcceptStringConstants;
        private bool m_bAcceptNumericConstants;
        /// <summary>
        /// When set and the language runtime is enabled, the SourceCode setter never treats the
        /// text as a string constant.
        /// </summary>
        private bool m_bHasLanguage;
        /// <summary>
        /// Backing delegate for PropertyChanged. Execute invokes it with a null event-args object
        /// whenever it reports a result change.
        /// </summary>
        private PropertyChangedEventHandler _propertyChangedHandler;
        /// <summary>
        /// True until the first Execute that gets past the constant and compiled-object checks;
        /// that first call skips the subscription refresh.
        /// </summary>
        private bool _firstExecution;


        #region ILogicalExpression

        #region Events

        /// <summary>
        /// Explicit interface event that forwards add and remove to the ParseLineEvent this class
        /// inherits, so both names share one handler list.
        /// </summary>
        event ParseLineHandler ILogicalUnit.ParseLineEvent
        {
            add
            {
                ParseLineEvent += value;
            }
            remove
            {
                ParseLineEvent -= value;
            }
        }

        public event UpdateScreenTag UpdateScreenTagEvent
        {
            // Lock-free add: combine onto a snapshot, then store the result only if the field
            // still holds that snapshot. CompareExchange returns the value it found; if another
            // thread changed the field meanwhile, the loop retries using that newer value.
            add
            {
                UpdateScreenTag prevHandler;
                UpdateScreenTag currHandler = _updateScreenTagHandler;
                do
                {
                    prevHandler = currHandler;
                    UpdateScreenTag newHandler = (UpdateScreenTag)Delegate.Combine(prevHandler, value);
                    // CompareExchange writes newHandler only when the field still equals
                    // prevHandler, and it always returns the field's prior value, which the loop
                    // condition checks.
                    currHandler = System.Threading.Interlocked.CompareExchange(ref _updateScreenTagHandler, newHandler, prevHandler);
                }
                while (currHandler != prevHandler);
            }

            // Same retry loop as add, with Delegate.Remove. Removing a delegate that is not in the
            // list leaves the field unchanged.
            remove
            {
                UpdateScreenTag prevHandler;
                UpdateScreenTag currHandler = _updateScreenTagHandler;
                do
                {
                    prevHandler = currHandler;
                    UpdateScreenTag newHandler = (UpdateScreenTag)Delegate.Remove(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref _updateScreenTagHandler, newHandler, prevHandler);
                }
                while (currHandler != prevHandler);
            }
        }

        /// <summary>
        /// Removes earlier registrations of the same handler method before adding, so calling this
        /// twice with one delegate leaves a single copy in the list.
        /// </summary>
        public void RegisterUpdateScreenTagEvent(UpdateScreenTag handler)
        {
            if (_updateScreenTagHandler != null)
                UnregisterUpdateScreenTagEvent(handler);

            UpdateScreenTagEvent += handler;
        }

        /// <summary>
        /// For each entry in the snapshot whose Method equals handler.Method, removes handler once.
        /// If the same delegate was added three times, three entries match and all three copies are
        /// removed.
        /// </summary>
        public void UnregisterUpdateScreenTagEvent(UpdateScreenTag handler)
        {
            if (_updateScreenTagHandler == null)
                return;

            // The invocation list is a snapshot taken before any removal, so the loop's own
            // removals do not change what it iterates over.
            Delegate[] invocationList = _updateScreenTagHandler.GetInvocationList();

            for (int i = 0; i < invocationList.Length; i++)
                if (invocationList[i].Method == handler.Method)
                    UpdateScreenTagEvent -= handler;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Same compare-exchange add pattern as UpdateScreenTagEvent, applied to the
            // PropertyChanged handler field.
            add
            {
                PropertyChangedEventHandler prevHandler;
                PropertyChangedEventHandler currHandler = _propertyChangedHandler;
                do
                {
                    prevHandler = currHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChangedHandler, newHandler, prevHandler);
                }
                while (currHandler != prevHandler);
            }

            // Same compare-exchange remove pattern; retries until no other thread changed the
            // field between the read and the swap.
            remove
            {
                PropertyChangedEventHandler prevHandler;
                PropertyChangedEventHandler currHandler = _propertyChangedHandler;
                do
                {
                    prevHandler = currHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(prevHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChangedHandler, newHandler, prevHandler);
                }
                while (currHandler != prevHandler);
            }
        }

        /// <summary>
        /// Mirrors RegisterUpdateScreenTagEvent: earlier copies of the handler's method are removed
        /// first, so repeated registration does not multiply notifications.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (_propertyChangedHandler != null)
                UnregisterOnPropertyChanged(handler);

            PropertyChanged += handler;
        }

        /// <summary>
        /// Removes handler once for every entry in the snapshot whose Method matches
        /// handler.Method.
        /// </summary>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (_propertyChangedHandler == null)
                return;

            Delegate[] invocationList = _propertyChangedHandler.GetInvocationList();

            for (int i = 0; i < invocationList.Length; i++)
                if (invocationList[i].Method == handler.Method)
                    PropertyChanged -= handler;
        }

        #endregion

        #region Constructor
        
        /// <summary>
        /// Starts as a string constant until the SourceCode setter decides otherwise. The three tag
        /// lists are created here so that Parse and ParsedCode find them ready.
        /// </summary>
        public GLogicalExpr(string parentObjectName)
            :base(parentObjectName)
        {
            _isStringConstant = true;
            _isNumericConstant = true;
            m_bAcceptStringConstants = true;
            m_bAcceptNumericConstants = true;
            _firstExecution = true;

            _eventTags = new List<string>();
            _screenTagsPropCall = new List<string>();
            _screenTags = new List<string>();
        }

        /// <summary>
        /// Same initial state as the other constructor, with the service name and GUID flag passed
        /// on to the base.
        /// </summary>
        public GLogicalExpr(string parentObjectName, string serviceName, bool isGuid = true)
            : base(parentObjectName, serviceName, isGuid)
        {
            _isStringConstant = true;
            _isNumericConstant = true;
            m_bAcceptStringConstants = true;
            m_bAcceptNumericConstants = true;
            _firstExecution = true;

            _screenTagsPropCall = new List<string>();
            _screenTags = new List<string>();
            _eventTags = new List<string>();
        }

        #endregion

        /// <summary>
        /// Gets the current event-tag properties, either from the static fast lookup or from the
        /// generated RetrieveTags method. It compares them by reference with _subscribedProperties
        /// and, only if they differ, unsubscribes the old set and subscribes the new one. The lst
        /// argument is not read here.
        /// </summary>
        public override void UpdateRegisteredEvents(object[] lst, bool forceSendProperties)
        {
            // No '@' tags were collected at parse time, so there is nothing to subscribe.
            if (_eventTags == null
                || _eventTags.Count == 0)
                return;

            try
            {
                // When CanSkipStableEventTagRefresh reports true for this forceSendProperties
                // value, the whole refresh is skipped and the current subscriptions stay as they
                // are.
                if (CanSkipStableEventTagRefresh(forceSendProperties))
                    return;

                int u;
                bool bDifferences = false;

                ITagProperty[] auxteRT;
                // The fast path resolves tag names straight through the viewer tag manager without
                // running compiled code. If it cannot resolve every tag, the generated method is
                // invoked by reflection instead.
                if (!TryGetStaticEventTagProperties(out auxteRT, out _))
                {
                    if (!TryGetCompiledMethod(RetrieveTagsName, out System.Reflection.MethodInfo retrieveTagsMethod))
                        return;

                    try
                    {
                        // A failure inside the generated method is logged as a warning and treated
                        // as an empty result, which the next check turns into "keep current
                        // subscriptions".
                        auxteRT = (ITagProperty[])retrieveTagsMethod.Invoke(CompiledObject, null);
                    }
                    catch (Exception ex)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning,
                                          RuntimeSource.System,
                                          ex.Message);
                        auxteRT = new ITagProperty[0];
                    }
                }

                // An empty array never replaces existing subscriptions.
                if (auxteRT.Length == 0)
                    return;

                // Until Subscribe has activated this expression, the resolved array is discarded
                // rather than stored.
                if (!_isSubscribed)
                    return;

                if (_subscribedProperties != null)
                {
                    // The comparison is element-wise by reference. [A,B] against [A,C] differs at
                    // index 1; [A,B] against [A,B,C] differs by length.
                    if (_subscribedProperties.Length == auxteRT.Length)
                    {
                        for (u = 0; u < auxteRT.Length; u++)
                        {
                            if (_subscribedProperties[u] != auxteRT[u])
                                bDifferences = true;
                        }
                    }
                    else
                    {
                        bDifferences = true;
                    }

                    if (!bDifferences)
                        return;

                    // Eliminate subscription
                    for (u = 0; u < _subscribedProperties.Length; u++)
                    {
                        ITagProperty itrt = _subscribedProperties[u];

                        if (itrt != null)
                            itrt.Subscribe(_ev, false, false);
                    }
                }

                // Stored before subscribing so the next call compares against this set; null slots
                // are kept so indices stay aligned with the generated props array.
                _subscribedProperties = auxteRT;

                for (u = 0; u < _subscribedProperties.Length; u++)
                {
                    ITagProperty itrt = _subscribedProperties[u];

                    // The IsSubscribed check avoids a second subscription of the same event;
                    // forceSendProperties is passed only when subscribing.
                    if (itrt != null && !itrt.IsSubscribed(_ev))
                        itrt.Subscribe(_ev, true, forceSendProperties);
                }
            }
            catch (Exception ex)
            {
                // Reflection wraps failures from the invoked method in an outer exception, so the
                // inner message, when present, is added to the logged text.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error,
                                  RuntimeSource.System,
                                  String.Format(StringTable.LogicalUnit_ErrorTagScubscription, (ex.InnerException != null ? " { " + ex.InnerException.Message + " }" : string.Empty)),
                                  ex);
            }
        }

        /// <summary>
        /// Works like UpdateRegisteredEvents for screen tags, with two differences. When the old
        /// and new arrays have equal length, only the slots that changed are unsubscribed. The
        /// dropped and added properties are also reported to the UpdateScreenTag handler.
        /// </summary>
        public override void UpdateRegisteredScreenTags(object[] lst, bool forceSendProperties)
        {
            if (_screenTags == null)
                return;

            if (_screenTags.Count == 0)
                return;

            try
            {
                // There is no fast path here; the generated method is looked up in the Methods
                // dictionary under RetrieveScreenTagsName and invoked on the compiled object.
                if (Methods != null && Methods.ContainsKey(RetrieveScreenTagsName) && Methods[RetrieveScreenTagsName] != null)
                {
                    var newScreenTagsPropertiesArray = (ITagProperty[])Methods[RetrieveScreenTagsName].Invoke(CompiledObject, null);

                    // An empty result changes nothing, and the UpdateScreenTag handler is not
                    // called.
                    if (newScreenTagsPropertiesArray.Length == 0)
                    {
                        return;
                    }

                    bool bDifferences = false;
                    List<int> subscriptionsToRemove = new List<int>();

                    // Before activation, the freshly built array is discarded, as in
                    // UpdateRegisteredEvents.
                    if (!_isSubscribed)
                        return;

                    ITagProperty itrt;
                    int p;

                    // With nothing subscribed yet, bDifferences stays false, but the null check
                    // further down still subscribes the whole new array.
                    if (_subscribedScreenTags != null)
                    {
                        if (_subscribedScreenTags.Length == newScreenTagsPropertiesArray.Length)
                        {
                            for (p = 0; p < newScreenTagsPropertiesArray.Length; p++)
                            {
                                // Each changed index is recorded. Old [A,B,C] against new [A,X,C]
                                // records index 1 only.
                                if (_subscribedScreenTags[p] != newScreenTagsPropertiesArray[p])
                                {
                                    subscriptionsToRemove.Add(p);
                                    bDifferences = true;
                                }
                            }
                        }
                        else
                        {
                            bDifferences = true;
                        }
                    }

                    List<ITagProperty> oldScreenTagsProperties = new List<ITagProperty>();

                    if (bDifferences)
                    {
                        // Partial removal happens only when the lengths are equal. Tracing old
                        // [A,B,C] and new [A,X,C]: B is unsubscribed, so the old list is [B]. In
                        // the subscribe loop, A and C are still subscribed and are skipped, X is
                        // subscribed, and the new list is [X].
                        if (subscriptionsToRemove.Count > 0)
                        {
                            foreach (var i in subscriptionsToRemove)
                                if (_subscribedScreenTags[i] != null)
                                {
                                    _subscribedScreenTags[i].Subscribe(_ev, false, false);
                                    oldScreenTagsProperties.Add(_subscribedScreenTags[i]);
                                }
                        }
                        else
                        {
                            // Different lengths: every old non-null property is unsubscribed and
                            // reported as old.
                            for (p = 0; p < _subscribedScreenTags.Length; p++)
                            {
                                itrt = _subscribedScreenTags[p];

                                if (itrt != null)
                                {
                                    itrt.Subscribe(_ev, false, false);
                                    oldScreenTagsProperties.Add(itrt);
                                }
                            }
                        }
                    }

                    List<ITagProperty> newScreenTagsProperties = new List<ITagProperty>();

                    // The null case covers the first subscription after activation, or after
                    // deactivation has cleared the array.
                    if (bDifferences || _subscribedScreenTags == null)
                    {
                        _subscribedScreenTags = newScreenTagsPropertiesArray;

                        int index;
                        ITagProperty tag;
                        for (index = 0; index < _subscribedScreenTags.Length; index++)
                        {
                            tag = _subscribedScreenTags[index];

                            if (tag != null && !tag.IsSubscribed(_ev))
                            {
                                tag.Subscribe(_ev, true, forceSendProperties);
                                newScreenTagsProperties.Add(tag);
                            }
                        }
                    }

                    // Once this point is reached, the handler is called even when nothing changed;
                    // in that case both lists are empty.
                    if (_updateScreenTagHandler != null)
                        _updateScreenTagHandler(oldScreenTagsProperties, newScreenTagsProperties);

                    // For sources beginning with '@', event-tag subscriptions are refreshed as
                    // well, using the last stored execution parameters when there are any.
                    if (SourceCode.StartsWith("@"))
                        UpdateRegisteredEvents(m_lastExecutionParams ?? lst, false);
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error,
                                  RuntimeSource.System,
                                  StringTable.LogicalUnit_ErrorScreenTagScubscription,
                                  ex);
            }
        }

        // Screen tags
        private void hookOnScreenTagsEvent()
        {
            // Attaches ScreenTagsChangedHandler to a ScreenTagChanged event on the compiled
            // object, found by reflection. It does nothing when there is no compiled object or no
            // such event.
            if (CompiledObject == null)
                return;

            System.Reflection.EventInfo eventInfo = CompiledObject.GetType().GetEvent("ScreenTagChanged");
            
            if (eventInfo == null)
                return;

            Type eventHandlerType = eventInfo.EventHandlerType;
            // GetMethod finds the public ScreenTagsChangedHandler by name. If CreateDelegate
            // rejects it for the event's handler type, or if the add accessor throws, the failure
            // is swallowed and no hook is made.
            System.Reflection.MethodInfo miHandler = typeof(GLogicalExpr).GetMethod("ScreenTagsChangedHandler");

            try
            {
                Delegate d = Delegate.CreateDelegate(eventHandlerType, this, miHandler);
                eventInfo.GetAddMethod().Invoke(CompiledObject, new object[] { d });
            }
            catch
            {
            }
        }

        private void unhookOnScreenTagsEvent()
        {
            // Builds a fresh delegate for the same target and method. Delegates with the same
            // target and method compare equal, so the remove accessor can match the one added by
            // hookOnScreenTagsEvent.
            if (CompiledObject == null)
                return;

            System.Reflection.EventInfo eventInfo = CompiledObject.GetType().GetEvent("ScreenTagChanged");

            if (eventInfo == null)
                return;

            Type eventHandlerType = eventInfo.EventHandlerType;
            System.Reflection.MethodInfo miHandler = typeof(GLogicalExpr).GetMethod("ScreenTagsChangedHandler");

            try
            {
                Delegate d = Delegate.CreateDelegate(eventHandlerType, this, miHandler);
                eventInfo.GetRemoveMethod().Invoke(CompiledObject, new object[] { d });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called when the compiled code raises ScreenTagChanged with a tag name. It acts only for
        /// expressions where HasTagExpression is true. Unless the name is proven unreferenced, it
        /// refreshes screen-tag subscriptions and re-executes with the stored parameters.
        /// </summary>
        public override void ScreenTagsChangedHandler(string screenTagName)
        {
            try
            {
                bool skipExecution = false;

                if (HasTagExpression)
                {
                    // Execution is skipped only when the helper returns true and also sets skip. A
                    // false return means "unsure" and leads to execution, and so does a match.
                    if (TrySkipScreenTagHandlerByKnownDependencies(screenTagName, out skipExecution, out _)
                        && skipExecution)
                        return;

                    UpdateRegisteredScreenTags(m_lastExecutionParams, false);
                    // Execute(null) reuses m_lastExecutionParams. This is never a first execution,
                    // so Execute also refreshes both subscription sets again before evaluating.
                    Execute(null);
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error,
                                  RuntimeSource.System,
                                  "Error on screen Tag update handler",
                                  ex);
            }
        }

        private bool TrySkipScreenTagHandlerByKnownDependencies(string screenTagName, out bool skip, out string reason)
        {
            // Returns true only when the outcome is certain. Example: _screenTags ["#Speed.Value",
            // "#Mode"] and a change of "Level" normalize to Speed and Mode, nothing matches, so
            // skip is true. A change of "speed" matches case-insensitively, so the method returns
            // true with skip false.
            skip = false;
            reason = null;

            if (string.IsNullOrWhiteSpace(screenTagName))
            {
                reason = "MissingScreenTagName";
                return false;
            }

            if (_screenTags == null || _screenTags.Count == 0)
            {
                reason = "NoKnownDependencies";
                return false;
            }

            // Any source text that could pick screen tags at runtime makes the known dependency
            // list insufficient, so skipping is ruled out.
            if (HasPotentialDynamicScreenTagDependency(SourceCode))
            {
                reason = "PotentialDynamicDependency";
                return false;
            }

            bool foundSimpleDependency = false;

            foreach (string dependency in _screenTags)
            {
                // The first dependency that cannot be reduced to a plain name ends the search with
                // "unsure", even if a later dependency would match.
                if (!TryNormalizeSimpleScreenTagDependency(dependency, out string dependencyName))
                {
                    reason = "UnclearDependency";
                    return false;
                }

                foundSimpleDependency = true;

                if (string.Equals(dependencyName, screenTagName, StringComparison.OrdinalIgnoreCase))
                {
                    reason = "MatchedDependency";
                    return true;
                }
            }

            if (!foundSimpleDependency)
            {
                reason = "NoKnownDependencies";
                return false;
            }

            skip = true;
            reason = "NotReferenced";
            return true;
        }

        /// <summary>
        /// Reduces a recorded dependency to a bare screen-tag name. " #Tank1.Level " becomes
        /// "Tank1". Text containing brackets, parentheses or ConvertRbsFact is rejected, so
        /// "#Tank[1]" fails.
        /// </summary>
        private static bool TryNormalizeSimpleScreenTagDependency(string dependency, out string dependencyName)
        {
            dependencyName = null;

            if (string.IsNullOrWhiteSpace(dependency))
                return false;

            dependencyName = dependency.Trim();

            if (dependencyName.StartsWith("#", StringComparison.Ordinal))
                dependencyName = dependencyName.Substring(1);

            if (dependencyName.IndexOf("ConvertRbsFact", StringComparison.OrdinalIgnoreCase) >= 0)
                return false;

            if (dependencyName.Contains("(") || dependencyName.Contains("["))
                return false;

            if (dependencyName.IndexOf(')') >= 0 || dependencyName.IndexOf(']') >= 0)
                return false;

            // The name is cut only at a dot after the first character. ".x" keeps its dot and then
            // fails the identifier check.
            int separatorIndex = dependencyName.IndexOf('.');
            if (separatorIndex > 0)
                dependencyName = dependencyName.Substring(0, separatorIndex);

            return IsSimpleScreenTagName(dependencyName);
        }

        /// <summary>
        /// Accepts identifier-like names: the first character is a letter or underscore, the rest
        /// are letters, digits or underscores. "_a1" passes and "1abc" fails; char.IsLetter also
        /// accepts non-Latin letters.
        /// </summary>
        private static bool IsSimpleScreenTagName(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                bool isValid = i == 0
                    ? char.IsLetter(c) || c == '_'
                    : char.IsLetterOrDigit(c) || c == '_';

                if (!isValid)
                    return false;
            }

            return true;
        }

        private static bool HasPotentialDynamicScreenTagDependency(string source)
        {
            // These are case-insensitive substring tests, so any identifier merely containing
            // "ScreenTags" also counts as a possible dynamic dependency.
            if (string.IsNullOrWhiteSpace(source))
                return false;

            if (source.IndexOf("GetScreenTag", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            if (source.IndexOf("GetTagFromScreenTag", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            return source.IndexOf("ScreenTags", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        #endregion

        public override void AddTag(string tagExpr)
        {
            // Passes straight through to the base implementation; this class adds no behavior when
            // a tag is added.
            base.AddTag(tagExpr);
        }

        protected override void AddScreenTag(string valueCall, string propCall)
        {
            base.AddScreenTag(valueCall, propCall);
        }

        /// <summary>
        /// Removes line comments and empties the three tag lists, so entries from an earlier parse
        /// do not remain; ParsedCode reads those lists after Parse returns. The source is then
        /// wrapped either as a direct return statement or as a call to LanguageRuntime.GetValue on
        /// the quoted text.
        /// </summary>
        protected override string Parse(string code)
        {
            bool hasLineComments = false;
            string updatedCode = LogicalUnit.ProcessLineComments(code, ref hasLineComments);

            if (_eventTags == null)
                _eventTags = new List<string>();
            else
                _eventTags.Clear();

            if (_screenTags == null)
                _screenTags = new List<string>();
            else
                _screenTags.Clear();

            if (_screenTagsPropCall == null)
                _screenTagsPropCall = new List<string>();
            else
                _screenTagsPropCall.Clear();

            // Empty code yields an empty string without calling base.Parse.
            if (string.IsNullOrEmpty(updatedCode))
                return "";

            // Tag expressions, screen-tag expressions, and any code when the language runtime is
            // off are compiled as written. For example "@Tank1 + 1" becomes "return @Tank1 + 1;".
            if (!LanguageHelper.IsLanguageEnabled
                || updatedCode.Contains("@")
                || updatedCode.Contains("#"))
            {
                return base.Parse("return " + updatedCode + ";");
            }

            // These are substring tests, so any text containing "val" or "index" is compiled
            // directly for GLogicalExprItem.
            if (this is GLogicalExprItem
                && (updatedCode.Contains("val") || updatedCode.Contains("index")))
            {
                return base.Parse("return " + updatedCode + ";");
            }

            // Backslashes are escaped before quotes. If quotes were escaped first, the backslashes
            // they add would be doubled here. C:\x becomes C:\\x, and "hi" becomes \"hi\" inside
            // the generated string literal.
            if (updatedCode.Contains("\\"))
                updatedCode = updatedCode.Replace("\\", "\\\\");

            if (updatedCode.Contains("\""))
                updatedCode = updatedCode.Replace("\"", "\\\"");

            return base.Parse("return  LanguageRuntime.GetValue(\"" + updatedCode + "\");");
        }

        public override string SourceCode
        {
            get { return base.SourceCode; }
            set
            {
                // At runtime the value is stored unchanged and _isStringConstant keeps its current
                // value. At design time the setter decides whether the text is a plain string
                // constant. The stored value is the output of ProcessLineComments plus the
                // cleaning and normalizing round trips below, not the raw input.
                string newValue = value;
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    base.SourceCode = newValue;
                    return;
                }

                if (string.IsNullOrEmpty(value))
                {
                    _isStringConstant = true;
                    base.SourceCode = newValue;
                    return;
                }

                List<TextToEscape> textsVar = new List<TextToEscape>();
                List<TextToEscape> extendedASCIIValues = new List<TextToEscape>();

                bool b = false;
                newValue = LogicalUnit.ProcessLineComments(value, ref b);

                // Extended ASCII characters and then quoted text are taken out before the checks.
                // The two Normalize calls further down restore them in reverse order.
                bool hasExtendedASCIIChars = newValue.IndexOfAny(LogicalHelper.ExtendedASCIIChars) >= 0;
                if (hasExtendedASCIIChars)
                    newValue = LogicalHelper.CleanExtendASCIIChars(newValue, ref extendedASCIIValues);

                bool hasQuotes = newValue.Contains("\"");
                if (hasQuotes)
                    newValue = LogicalHelper.CleanQuotes(newValue, ref textsVar);

                bool isScreenTagExprCall = OnIsScreenTagExprCall(newValue);
                // The text is a constant only when it has no '@', checkParameters returns false,
                // and it is not a screen-tag call. "Hello" is constant; "@Tank1" is not.
                _isStringConstant = !newValue.Contains('@') && !checkParameters(newValue) && !isScreenTagExprCall;

                // In language mode the text is always evaluated, because Parse may route it
                // through LanguageRuntime.
                if (HasLanguage
                    && Kernel.Helpers.LanguageHelper.IsLanguageEnabled)
                {
                    _isStringConstant = false;
                }


                if (hasQuotes)
                    newValue = LogicalHelper.NormalizeQuotes(newValue, textsVar);

                if (hasExtendedASCIIChars)
                    newValue = LogicalHelper.NormalizeExtendASCIIChars(newValue, extendedASCIIValues);

                // The temporary lists only carry the removed pieces between the clean and
                // normalize calls.
                extendedASCIIValues.Clear();
                textsVar.Clear();

                base.SourceCode = newValue;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool AcceptStringConstants
        {
            get
            {
                return m_bAcceptStringConstants;
            }
            set
            {
                m_bAcceptStringConstants = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool AcceptNumericConstants
        {
            get
            {
                return m_bAcceptNumericConstants;
            }
            set
            {
                m_bAcceptNumericConstants = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HasLanguage
        {
            get
            {
                return m_bHasLanguage;
            }
            set
            {
                m_bHasLanguage = value;
            }
        }

        /// <summary>
        /// Returns false here, so parameters never stop an expression from being a constant unless
        /// a subclass overrides this.
        /// </summary>
        protected virtual bool checkParameters(string code)
        {
            return false;
        }

        public override string ParsedCode
        {
            get
            {
                // Produces the full compilable source. Outside runtime, constants and empty code
                // yield an empty string. Otherwise the parameter lists are reset and the code is
                // parsed, tag references are replaced with array indexing, and two generated
                // methods are appended.
                string code;

                if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime
                    && (string.IsNullOrEmpty(_code) || _isStringConstant))
                {
                    return "";
                }

                // Fresh lists are assigned so that SetExprParams starts from a clean parameter set
                // on each generation.
                m_lParametersNames = new List<string>();
                m_lParametersTypes = new List<string>();
                m_lParametersLines = new List<int>();

                // The expression returns object, and SetExprParams puts Dynamic_Tag_Var_For_Script
                // first in the parameter list.
                SetReturnType("object");
                SetExprParams();

                code = Parse(_code);
                code = GetFunctionFromCode(code, false);
                // ParseTags uses _eventTags as it stands after Parse, so this order of steps is
                // required.
                code = ParseTags(code);
                code = ParseScreenTags(code);

                var sb = new StringBuilder(code);

                // Generate code to fill event tags array
                int i;
                // With sorted _eventTags ["X","Y"], this writes props[0] = X; props[1] = Y;. Index
                // t here is the same t that ParseTags used for Dynamic_Tag_Var_For_Script[t], and
                // getExecutionParameters passes this very array back as that parameter.
                int iTags = _eventTags.Count;

                sb.AppendLine("");
                sb.AppendLine("public ITagProperty[] " + RetrieveTagsName + "()");
                sb.AppendLine("{");
                sb.AppendLine($"\tITagProperty[] props = new ITagProperty[{iTags}];");
                
                for (i = 0; i < iTags; i++)
                {
                    sb.AppendLine(string.Format("\tprops[{0}] = {1};", i, _eventTags[i]));
                }

                sb.AppendLine("return props;");
                sb.AppendLine("}");

                // Generate code to fill screen tags array
                sb.AppendLine("");
                // The screen-tag method is built from _screenTagsPropCall, not from _screenTags;
                // an empty list yields a zero-length array.
                sb.AppendLine("public ITagProperty[] " + RetrieveScreenTagsName + "()\n{");

                var screenTagsPropCallCount = _screenTagsPropCall.Count;
                sb.AppendLine($"\tITagProperty[] props = new ITagProperty[{screenTagsPropCallCount}];");

                for (i = 0; i < screenTagsPropCallCount; i++)
                {
                    sb.AppendLine(string.Format("\tprops[{0}] = {1};", i, _screenTagsPropCall[i]));
                }

                sb.AppendLine("\treturn props;");
                sb.AppendLine("}");
                sb.AppendLine("");

                return sb.ToString();
            }
        }

        protected string ParseScreenTags(string code)
        {
            // Returns the code unchanged; screen-tag references are not rewritten here.
            return code;
        }

        protected string ParseTags(string code)
        {
            // Sorting fixes the order used both for the index substitution below and for the props
            // array built in ParsedCode, so each index refers to the same tag in both places.
            _eventTags.Sort(new EventTagComparer());

            var tCount = _eventTags.Count;

            for (var t = 0; t < tCount; t++)
            {
                // This is a plain text replace: every occurrence of the tag text becomes
                // Dynamic_Tag_Var_For_Script[t].
                code = code.Replace(_eventTags[t], $"Dynamic_Tag_Var_For_Script[{t}]");
            }

            return code;
        }

        protected override void SetExprParams()
        {
            // Makes sure Dynamic_Tag_Var_For_Script exists with type ITagProperty[]. If absent it
            // is inserted at position 0; if present, only its type is overwritten.
            if (m_lParametersNames == null)
                m_lParametersNames = new List<string>();

            if (m_lParametersTypes == null)
                m_lParametersTypes = new List<string>();

            if (!m_lParametersNames.Contains("Dynamic_Tag_Var_For_Script"))
            {
                m_lParametersNames.Insert(0, "Dynamic_Tag_Var_For_Script");
                m_lParametersTypes.Insert(0, "ITagProperty[]");
            }
            else
            {
                m_lParametersTypes[m_lParametersNames.IndexOf("Dynamic_Tag_Var_For_Script")] = "ITagProperty[]";
            }

            SetParams();
        }

        public override object Execute(object[] lst)
        {
            // Constants, and expressions that have no compiled object, return the source text
            // itself without evaluation or notification.
            if (_isStringConstant)
                return SourceCode;

            if (CompiledObject == null)
                return SourceCode;

            // A null or empty argument keeps the previously stored parameters, which lets
            // ScreenTagsChangedHandler call Execute(null).
            if (lst != null && lst.Length != 0)
                m_lastExecutionParams = lst;

            // The first evaluated call skips the refresh; later calls resubscribe before
            // evaluating, so changed tag references take effect at once.
            if (!_firstExecution)
            {
                UpdateRegisteredEvents(m_lastExecutionParams ?? lst, false);
                UpdateRegisteredScreenTags(m_lastExecutionParams ?? lst, false);
            }
            else
            {
                _firstExecution = false;
            }

            object res;
            // The fast path returns the single tag's ValueScript without invoking compiled code;
            // otherwise the compiled method receives the arrays built by getExecutionParameters.
            if (!TryGetSimpleStaticTagValue(out res))
                res = base.Execute(getExecutionParameters(m_lastExecutionParams ?? lst));

            // A null result returns an empty string. It notifies only if some earlier result was
            // stored, and because _lastResult is not cleared, each later null notifies again.
            if (res == null)
            {
                if (_lastResult == null)
                    return "";

                if (_propertyChangedHandler != null)
                    _propertyChangedHandler.Invoke(this, null);

                return "";
            }

            // Results that are not IComparable are returned without being stored and without
            // notification.
            IComparable a = res as IComparable;
            if (a == null)
                return res;

            bool bInvalid = false;
            try
            {
                // A result equal to InvalidResult always notifies. For framework types such as int
                // or string, comparing with a null _lastResult gives a nonzero value, so the first
                // result is reported.
                if (res.ToString() == InvalidResult)
                    bInvalid = true;
                else if (a.CompareTo(_lastResult) != 0)
                    bInvalid = true;
            }
            catch (Exception)
            {
                // CompareTo throws when the types differ. The old value's text is then converted
                // to the new type: new 5 (int) against old "5" converts to 5 and does not notify.
                // If the conversion fails, or _lastResult is null, the change is reported.
                TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(a.GetType());
                try
                {
                    if (a.CompareTo(converter.ConvertFromString(_lastResult.ToString())) != 0)
                        bInvalid = true;
                }
                catch (Exception)
                {
                    bInvalid = true;
                }
            }

            // Indexed sources and sources containing "[@" always notify, whatever the comparison
            // gave.
            if (SourceCode.Contains("[index]")
                || SourceCode.Trim().Contains("[@"))
                bInvalid = true;

            if (bInvalid)
            {
                // Only reported results are stored, so _lastResult is always the last value sent
                // through PropertyChanged.
                _lastResult = res;

                if (_propertyChangedHandler != null)
                    _propertyChangedHandler.Invoke(this, null);
            }

            return res;
        }

        private bool TryGetStaticEventTagProperties(out ITagProperty[] properties, out int staticEventTags)
        {
            // Resolves every event tag to a property without running compiled code. Each entry
            // must be a GetTagProperty call whose name is built only from literals; one failure
            // aborts the whole lookup and the caller falls back to the compiled method.
            properties = null;
            staticEventTags = 0;

            if (!CanUseFastSimpleStaticTagExpression())
                return false;

            if (_eventTags == null || _eventTags.Count == 0)
                return false;

            var result = new ITagProperty[_eventTags.Count];
            int resolvedTags = 0;

            for (int i = 0; i < _eventTags.Count; i++)
            {
                // The single '|' evaluates both operands; the lookup fails when the name cannot be
                // read or when it depends on a runtime value.
                if (!TryGetCompiledTagKey(_eventTags[i], out var tagName, out var dynamicIndex) | dynamicIndex)
                    return false;

                try
                {
                    TagKey key = new TagKey(tagName);
                    result[i] = Kernel.Tag.ViewerTagManager.GetTagProperty(key, true);

                    // A tag the viewer tag manager does not return also aborts the lookup.
                    if (result[i] == null)
                        return false;

                    resolvedTags++;
                }
                catch
                {
                    return false;
                }
            }

            // On success staticEventTags always equals the number of event tags.
            staticEventTags = resolvedTags;
            properties = result;
            return true;
        }

        private bool TryGetSimpleStaticTagValue(out object value)
        {
            // Reads a tag directly only when all of these hold: the fast path is enabled, exactly
            // one property is subscribed and its Index is 0, exactly one event tag has a static
            // key with PropertyIndex 0, and the source is nothing more than "@" followed by that
            // tag's name.
            value = null;

            if (!CanUseFastSimpleStaticTagExpression())
                return false;

            if (_subscribedProperties == null
                || _subscribedProperties.Length != 1
                || _subscribedProperties[0] == null
                || _subscribedProperties[0].Index != 0)
            {
                return false;
            }

            if (!TryGetSingleStaticEventTagKey(out TagKey staticTagKey))
                return false;

            if (staticTagKey.PropertyIndex != _subscribedProperties[0].Index
                || !IsSimpleStaticDirectTagSource(SourceCode, staticTagKey))
            {
                return false;
            }

            // The tag's ValueScript becomes the expression result as it is.
            value = _subscribedProperties[0].ValueScript;
            return true;
        }

        private bool TryGetSingleStaticEventTagKey(out TagKey tagKey)
        {
            // Succeeds only for exactly one event tag whose name is fully literal and accepted by
            // the TagKey constructor.
            tagKey = null;

            if (_eventTags == null || _eventTags.Count != 1)
                return false;

            if (!TryGetCompiledTagKey(_eventTags[0], out string tagName, out bool dynamicIndex) || dynamicIndex)
                return false;

            try
            {
                tagKey = new TagKey(tagName);
            }
            catch
            {
                tagKey = null;
                return false;
            }

            return true;
        }

        private static bool IsSimpleStaticDirectTagSource(string sourceCode, TagKey tagKey)
        {
            // Trims the text and strips trailing semicolons, then requires a single '@' followed
            // by a name with no spaces, '#' or quotes. "  @Tank1 ;; " reduces to "Tank1"; "@@X"
            // and "@A + 1" are rejected. The name is compared, after TagKey.FormatTagName, with
            // the key's name.
            if (string.IsNullOrWhiteSpace(sourceCode) || tagKey == null)
                return false;

            string normalized = sourceCode.Trim();

            while (normalized.EndsWith(";", StringComparison.Ordinal))
                normalized = normalized.Substring(0, normalized.Length - 1).TrimEnd();

            if (!normalized.StartsWith("@", StringComparison.Ordinal)
                || normalized.StartsWith("@@", StringComparison.Ordinal))
            {
                return false;
            }

            if (normalized.Contains("#") || normalized.Contains("\"") || normalized.Contains("'"))
                return false;

            string value = normalized.Substring("@".Length).Trim();

            if (value.Length == 0)
                return false;

            if (value.Contains(" "))
                return false;

            return string.Equals(TagKey.FormatTagName(value), tagKey.Name, StringComparison.OrdinalIgnoreCase);
        }

        private static bool CanUseFastSimpleStaticTagExpression()
        {
            // All three conditions must hold: enabled by the environment, running as the viewer,
            // and the viewer tag manager running.
            return s_fastSimpleStaticTagExpressionEnabled
                && ConfigSuite.RuntimeConfiguration.Program.IsViewer
                && Kernel.Tag.ViewerTagManager.IsRunning;
        }

        private static bool ReadFastSimpleStaticTagExpressionEnabled()
        {
            // The fast path is on by default. An unset variable leaves it on; only "off", "0" or
            // "false" in any letter case turn it off.
            var value = Environment.GetEnvironmentVariable("QUAMELIN_VIEWER_OPEN_FAST_SIMPLE_TAG_EXPR");
            return !string.Equals(value, "off", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(value, "0", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(value, "false", StringComparison.OrdinalIgnoreCase);
        }

        private static bool TryGetCompiledTagKey(string eventTag, out string compiledTagKey, out bool dynamicIndex)
        {
            compiledTagKey = null;
            dynamicIndex = false;

            if (string.IsNullOrWhiteSpace(eventTag))
                return false;

            // Only the first GetTagProperty call in the text is examined, and its first argument
            // is read.
            var getTagPropertyIndex = eventTag.IndexOf("ViewerTagManager.GetTagProperty(", StringComparison.Ordinal);
            if (getTagPropertyIndex < 0)
                return false;

            int pos = getTagPropertyIndex + "ViewerTagManager.GetTagProperty(".Length;
            return TryReadCompiledStringArgument(eventTag, pos, out compiledTagKey, out dynamicIndex);
        }

        /// <summary>
        /// Concatenates string and integer literals joined by '+', up to a ',' or ')'.
        /// GetTagProperty("Tank" + 1 + ".Level", ...) yields "Tank1.Level". An identifier, or any
        /// other character after a literal, sets dynamicIndex and fails.
        /// </summary>
        private static bool TryReadCompiledStringArgument(string text, int position, out string value, out bool dynamicIndex)
        {
            value = null;
            dynamicIndex = false;

            if (string.IsNullOrEmpty(text))
                return false;

            if (position < 0 || position >= text.Length)
                return false;

            var builder = new StringBuilder();
            int index = position;

            while (index < text.Length)
            {
                SkipWhiteSpace(text, ref index);
                if (index >= text.Length)
                    return false;

                if (text[index] == '"')
                {
                    if (!TryReadStringLiteral(text, ref index, builder))
                        return false;
                }
                else if (IsNumberStart(text[index]))
                {
                    ReadNumberLiteral(text, ref index, builder);
                }
                else
                {
                    dynamicIndex = true;
                    return false;
                }

                SkipWhiteSpace(text, ref index);
                if (index >= text.Length)
                    return false;

                char suffix = text[index];
                if (suffix == '+')
                {
                    index++;
                    continue;
                }

                if (suffix == ',' || suffix == ')')
                {
                    value = builder.ToString();
                    // A name that is empty or only whitespace counts as unreadable, but
                    // dynamicIndex stays false.
                    return !string.IsNullOrWhiteSpace(value);
                }

                dynamicIndex = true;
                return false;
            }

            return false;
        }

        private static bool TryReadStringLiteral(string text, ref int index, StringBuilder builder)
        {
            // Reads up to the closing quote. A backslash makes the next character literal, so \"
            // gives " and \n gives the letter n. A string with no closing quote fails.
            index++; // opening quote

            while (index < text.Length)
            {
                char c = text[index++];
                if (c == '\\')
                {
                    if (index >= text.Length)
                        return false;

                    builder.Append(text[index++]);
                    continue;
                }

                if (c == '"')
                    return true;

                builder.Append(c);
            }

            return false;
        }

        private static void ReadNumberLiteral(string text, ref int index, StringBuilder builder)
        {
            // Reads an optional minus and then digits only. In "1.5" the '.' that follows is
            // treated as a non-literal suffix, so the caller reports a dynamic index.
            if (index < text.Length && text[index] == '-')
                builder.Append(text[index++]);

            while (index < text.Length && char.IsDigit(text[index]))
                builder.Append(text[index++]);
        }

        private static void SkipWhiteSpace(string text, ref int index)
        {
            // Advances index past whitespace; it stops at the end of the text without throwing.
            while (index < text.Length && char.IsWhiteSpace(text[index]))
                index++;
        }

        private static bool IsNumberStart(char value)
        {
            // A minus sign or a digit starts a number literal.
            return value == '-' || char.IsDigit(value);
        }

        protected virtual object[] getExecutionParameters(object[] lst)
        {
            // Builds the compiled method's arguments from the subscribed arrays; lst itself is
            // ignored. Both markers give [tags, screenTags], one marker gives a single slot, and
            // neither gives [null]. These are substring tests, so '@' or '#' inside a string
            // literal also counts.
            object[] parameters;

            bool bHasTagExpr = SourceCode.Contains("@");
            bool bHasScreenTagExpr = SourceCode.Contains("#");

            if (bHasTagExpr && bHasScreenTagExpr)
            {
                parameters = new object[2];

                if (_subscribedProperties != null)
                    parameters[0] = _subscribedProperties;

                if (_subscribedScreenTags != null)
                    parameters[1] = _subscribedScreenTags;
            }
            else
            {
                parameters = new object[1];

                if (_subscribedProperties != null && bHasTagExpr)
                    parameters[0] = _subscribedProperties;

                // When only '#' is present, the screen-tag array takes slot 0.
                if (_subscribedScreenTags != null && bHasScreenTagExpr)
                    parameters[0] = _subscribedScreenTags;
            }

            return parameters;
        }

        public override void Subscribe(IEngine eng, object obj, int id, bool activate)
        {
            // The engine is stored even when the state does not change. Activating creates the
            // event if none exists, hooks screen-tag changes on the Graphics engine, and
            // subscribes. Deactivating unsubscribes everything, clears both arrays and disposes
            // the event, so the next activation starts fresh.
            _engine = eng;

            if (activate == _isSubscribed)
            {
                return;
            }

            if (!_isSubscribed)
            {
                if (_ev == null)
                {
                    // The event is created only on the way to an active state and only if none
                    // exists yet.
                    _ev = _engine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                    _ev.Info = obj; // We put here the user info object
                    _ev.Id = id;
                }
            }

            _isSubscribed = activate;

            if (_isSubscribed)
            {
                if (eng.EngineName.Equals("Graphics"))
                {
                    hookOnScreenTagsEvent();
                }
            }
            else
            {
                if (eng.EngineName.Equals("Graphics"))
                {
                    unhookOnScreenTagsEvent();
                }
            }

            if (activate)
            {
                if (HasTagExpression)
                {
                    // A one-slot placeholder is passed when nothing has been executed yet; the
                    // update methods do not read its contents.
                    UpdateRegisteredEvents(m_lastExecutionParams ?? new object[1], false);
                    UpdateRegisteredScreenTags(m_lastExecutionParams ?? new object[1], false);
                }

                return;
            }

            int u;
            ITagProperty itrt;

            if (_subscribedProperties != null)
            {
                for (u = 0; u < _subscribedProperties.Length; u++)
                {
                    itrt = _subscribedProperties[u];

                    if (itrt != null)
                        itrt.Subscribe(_ev, false, false);
                }

                // Clearing the array makes the next UpdateRegisteredEvents treat the tags as a
                // first subscription.
                _subscribedProperties = null;
            }

            if (_subscribedScreenTags != null)
            {
                for (u = 0; u < _subscribedScreenTags.Length; u++)
                {
                    itrt = _subscribedScreenTags[u];

                    if (itrt != null)
                        itrt.Subscribe(_ev, false, false);
                }

                _subscribedScreenTags = null;
            }

            // The event is disposed only after every property has been unsubscribed from it.
            if (_ev != null)
            {
                _ev.Dispose();
                _ev = null;
            }
        }

        /// <summary>
        /// Returns Tag properties
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        public ITagProperty[] GetTagProperties(object[] lst)
        {
            // Calls both generated methods afresh rather than returning the subscribed arrays, and
            // returns event tags first, then screen tags. Both results are added only after both
            // calls succeed, so an exception in either call yields an empty array.
            var propList = new List<ITagProperty>();
            try
            {
                ITagProperty[] itp = null;
                if (Methods != null && Methods.ContainsKey(RetrieveTagsName) && Methods[RetrieveTagsName] != null)
                {
                    itp = (ITagProperty[])Methods[RetrieveTagsName].Invoke(CompiledObject, null);
                }

                ITagProperty[] itps = null;
                if (Methods != null && Methods.ContainsKey(RetrieveScreenTagsName) && Methods[RetrieveScreenTagsName] != null)
                {
                    itps = (ITagProperty[])Methods[RetrieveScreenTagsName].Invoke(CompiledObject, null);
                }


                if (itp != null)
                    propList.AddRange(itp);

                if (itps != null)
                    propList.AddRange(itps);

            }
            catch (Exception)
            { }

            return propList.ToArray();
        }

#region MasterController

        public object LastResult
        {
            // Only updated when Execute reports a change, so it can lag behind results that
            // compared equal.
            get { return _lastResult; }
        }

        public bool LastResultBool
        {
            get
            {
                // Throws until a non-null result has been stored. Convert.ChangeType turns an int
                // 1 into true, but a string "1" throws a FormatException; "True" converts.
                if (_lastResult == null)
                {
                    throw new ExprNotExecutedExpection();
                }
                else if (_lastResult is ScriptVar)
                {
                    return Convert.ToBoolean(_lastResult);
                }
                else
                {
                    return (bool)Convert.ChangeType(_lastResult, typeof(bool));
                }
            }
        }

        public bool IsStringConstant
        {
            get { return _isStringConstant; }
            // Setting this overrides the decision made by the SourceCode setter; Execute and
            // ParsedCode read it directly.
            set { _isStringConstant = value; }
        }

        public bool AssignValueToFirstTag
        {
            get { return _assignValueToFirstTag; }
            set { _assignValueToFirstTag = value; }
        }

        public bool Write(object newValue)
        {
            // Returns false unless AssignValueToFirstTag is set. Otherwise it writes to the first
            // screen tag when no event tags are subscribed. When both kinds are subscribed, the
            // source's first character picks the target. Otherwise the first event tag gets a
            // value converted for its tag type.
            if (!_assignValueToFirstTag)
                return false;

            if (_subscribedProperties == null
                || _subscribedProperties.Length == 0)
            {
                if (_subscribedScreenTags == null
                    || _subscribedScreenTags.Length == 0)
                    return false;

                // True is returned even when slot 0 is null and nothing is written.
                if (_subscribedScreenTags[0] != null)
                    _subscribedScreenTags[0].Value = newValue;

                return true;
            }

            if (_subscribedScreenTags != null
                && _subscribedScreenTags.Length != 0)
            {
                // With both kinds subscribed, a source beginning with '@' writes the event tag as
                // text, one beginning with '#' writes the screen tag, and any other start returns
                // false.
                if (SourceCode.StartsWith("@"))
                {
                    if (_subscribedProperties[0] != null)
                        _subscribedProperties[0].ValueScript = newValue.ToString();

                    return true;
                }

                if (SourceCode.StartsWith("#"))
                {
                    if (_subscribedScreenTags[0] != null)
                        _subscribedScreenTags[0].Value = newValue;

                    return true;
                }

                return false;
            }

            // Integer tags receive the raw text only if it parses as an int, double or bool. "3.7"
            // passes the double test and is written as "3.7"; unparsable text is ignored, but true
            // is still returned.
            if (_subscribedProperties[0].Type == EnumTagType.Integer)
            {
                int vi;
                double vd;
                bool bVb;
                if (int.TryParse(newValue.ToString(), out vi)
                    || double.TryParse(newValue.ToString(), out vd)
                    || bool.TryParse(newValue.ToString(), out bVb))
                {
                    _subscribedProperties[0].ValueScript = newValue.ToString();
                }

                return true;
            }
            else if (_subscribedProperties[0].Type == EnumTagType.Float)
            {
                // The separator that is not the culture's decimal separator is removed as a
                // grouping mark. With '.', "1,234.5" becomes 1234.5 and "2,5" becomes 25. With
                // ',', "1.234,5" becomes "1234,5".
                string newValoChar = newValue.ToString();
                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    newValoChar = newValoChar.Replace(",", "");
                }
                else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                {
                    newValoChar = newValoChar.Replace(".", "");
                }

                double vf;
                if (double.TryParse(newValoChar, out vf))
                {
                    _subscribedProperties[0].ValueScript = vf;
                    return true;
                }

                bool bVb;
                // When the number parse fails, a bool text is written as "1" or "0"; other text is
                // ignored.
                if (bool.TryParse(newValue.ToString(), out bVb))
                {
                    // Boolean Value
                    _subscribedProperties[0].ValueScript = bVb ? "1" : "0";
                }

                return true;
            }
            else if (_subscribedProperties[0].Type == EnumTagType.Boolean)
            {
                // Boolean tags take bool text unchanged. Any nonzero integer or double becomes
                // true and zero becomes false; other text leaves the tag unchanged.
                bool p;
                if (bool.TryParse(newValue.ToString(), out p))
                {
                    _subscribedProperties[0].ValueScript = newValue.ToString();
                    return true;
                }

                int vi;
                if (int.TryParse(newValue.ToString(), out vi))
                {
                    if (vi == 0)
                        _subscribedProperties[0].ValueScript = false;
                    else
                        _subscribedProperties[0].ValueScript = true;
                    return true;
                }

                double vd;
                if (double.TryParse(newValue.ToString(), out vd))
                {
                    if (vd == 0d)
                        _subscribedProperties[0].ValueScript = false;
                    else
                        _subscribedProperties[0].ValueScript = true;
                }

                return true;
            }
            else if (_subscribedProperties[0].Type == EnumTagType.DateTime)
            {
                // DateTime values are written directly; text is parsed with the current culture,
                // and unparsable text is ignored while still returning true.
                if (newValue is DateTime)
                {
                    _subscribedProperties[0].ValueDateTime = (DateTime)newValue;
                    return true;
                }

                DateTime dt;
                if (!DateTime.TryParse(newValue.ToString(), out dt))
                    return true;

                _subscribedProperties[0].ValueDateTime = dt;
                return true;
            }

            // Any other tag type receives the value's ToString text.
            _subscribedProperties[0].ValueScript = newValue.ToString();
            return true;
        }

        public bool FirstExecution
        {
            // Stays true while Execute returns early for constants or a missing compiled object;
            // it turns false on the first evaluated call.
            get { return _firstExecution; }
        }

#endregion

        static GLogicalExpr()
        {
            // Read once, when the type is initialized, so changing the environment variable later
            // in the process has no effect.
            s_fastSimpleStaticTagExpressionEnabled = ReadFastSimpleStaticTagExpressionEnabled();
        }
    }
}
