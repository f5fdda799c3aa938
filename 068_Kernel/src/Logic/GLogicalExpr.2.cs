/*
 * Wraps an expression's source text as generated code, runs it through a compiled object, and
 * keeps the tag properties it reads subscribed to an engine event. The SourceCode setter decides
 * whether the text is a plain string constant. If it is not, ParsedCode builds the code: Parse,
 * then ParseTags, then two generated methods that return the tag and screen tag property arrays.
 * Subscribe creates the event, and UpdateRegisteredEvents and UpdateRegisteredScreenTags call
 * those methods to swap subscriptions. Execute passes the cached arrays as parameters and raises
 * PropertyChanged when the result changes. Write pushes a value into the first subscribed tag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Runtime.Serialization;

using Kernel.Exceptions;
using Kernel;
using Kernel.Tag;
using Kernel.Messages;
using Kernel.Helpers;
using System.ComponentModel;
using ConfigSuite.Internationalization;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Logic
{
    [DataContract(Name = "GLogicalExpr", Namespace = "Kernel.Logic")]
    public class GLogicalExpr : GLogicalUnit, ILogicalExpr
    {
        #region Parsing

        /// <summary>
        /// Raised by UpdateRegisteredScreenTags with the screen tag properties it unsubscribed and
        /// subscribed on that pass.
        /// </summary>
        public event UpdateScreenTag UpdateScreenTagEvent;
        /// <summary>
        /// Takes out any entry with the same method before adding, so repeated registration of one
        /// handler leaves a single entry.
        /// </summary>
        public void RegisterUpdateScreenTagEvent(UpdateScreenTag handler)
        {
            if (UpdateScreenTagEvent != null)
                UnregisterUpdateScreenTagEvent(handler);

            UpdateScreenTagEvent += handler;
        }
        public void UnregisterUpdateScreenTagEvent(UpdateScreenTag handler)
        {
            if (UpdateScreenTagEvent == null)
                return;

            // Each invocation entry whose method matches triggers one removal of handler itself.
            // With the same handler added twice, both entries match and both are removed.
            Delegate[] invocationList = UpdateScreenTagEvent.GetInvocationList();

            for (int n = 0; n < invocationList.Length; n++)
            {
                if (invocationList[n].Method == handler.Method)
                {
                    UpdateScreenTagEvent -= handler;
                }
            }
        }

        #endregion

        /// <summary>
        /// True means Execute hands back SourceCode as text without running compiled code. Only
        /// this flag is serialized; the other state is rebuilt at run time.
        /// </summary>
        [DataMember(Name = "IsStringConstant")]
        protected bool _isStringConstant = true;
        protected bool _isNumericConstant = true;

        /// <summary>
        /// Value of the last execution that counted as a change; Execute compares against it and
        /// LastResult exposes it.
        /// </summary>
        private object _lastResult;
        /// <summary>
        /// Write does nothing and returns false unless this is set.
        /// </summary>
        protected bool _assignValueToFirstTag = false;

        private bool m_bAcceptStringConstants = true;
        private bool m_bAcceptNumericConstants = true;
        private bool m_bHasLanguage;
        /// <summary>
        /// Cleared by the first Execute that reaches compiled code, which skips the subscription
        /// refresh done on later calls.
        /// </summary>
        private bool _firstExecution = true;

        public delegate void UpdateScreenTag(List<ITagProperty> oldScreenTagProperties, List<ITagProperty> newScreenTagProperties);

        /// <summary>
        /// The three tag lists are created here so Parse, ParsedCode and the update methods can
        /// read their counts before any parse.
        /// </summary>
        public GLogicalExpr(string parentObjectName)
            : base(parentObjectName)
        {
            _screenTags = new List<string>();
            _eventTags = new List<string>();
            _screenTagsPropCall = new List<string>();
        }

        public GLogicalExpr(string parentObjectName, string serviceName, bool isGuid = true)
            : base(parentObjectName, serviceName, isGuid)
        {
            _eventTags = new List<string>();
            _screenTagsPropCall = new List<string>();
            _screenTags = new List<string>();
        }

        /// <summary>
        /// The lst argument is not read here; forceSendProperties is passed only to properties
        /// newly subscribed. It returns early when no event tags were parsed or the generated
        /// retrieval method is missing.
        /// </summary>
        public override void UpdateRegisteredEvents(object[] lst, bool forceSendProperties)
        {
            bool screenTagUpdateNeeded = false;

            if (_eventTags == null || _eventTags.Count == 0)
                return;

            try
            {
                if (Methods == null || !Methods.ContainsKey(RetrieveTagsName) || Methods[RetrieveTagsName] == null)
                    return;

                ITagProperty[] newSubscribedProperties = null;

                try
                {
                    // The generated method returns the tag properties in the same order as the
                    // Dynamic_Tag_Var_For_Script indexes that ParseTags wrote. A failing call is
                    // logged and treated as an empty result.
                    newSubscribedProperties = (ITagProperty[])Methods[RetrieveTagsName].Invoke(CompiledObject, null);
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, ex.Message);
                    newSubscribedProperties = new ITagProperty[0];
                }

                if (newSubscribedProperties.Length == 0)
                    return;

                if (!_isSubscribed || newSubscribedProperties == null)
                    return;

                // Comparison is by reference per slot. Example: old [A,B] and new [A,C] differ at
                // index 1, so an update is needed. With identical arrays nothing is touched.
                if (_subscribedProperties != null)
                {
                    if (_subscribedProperties.Length != newSubscribedProperties.Length)
                    {
                        screenTagUpdateNeeded = true;
                    }
                    else
                    {
                        for (int i = 0; i < newSubscribedProperties.Length; i++)
                        {
                            if (_subscribedProperties[i] != newSubscribedProperties[i])
                                screenTagUpdateNeeded = true;
                        }
                    }
                }

                if (screenTagUpdateNeeded)
                {
                    // On a change every old property is unsubscribed, including ones that also
                    // appear in the new array.
                    foreach (ITagProperty prop in _subscribedProperties)
                    {
                        if (prop == null)
                            continue;

                        prop.Subscribe(_ev, false, false);
                    }
                }

                // A null cache, seen on the first pass or after Subscribe deactivates, adopts the
                // new array and subscribes all of it.
                if (screenTagUpdateNeeded || _subscribedProperties == null)
                {
                    _subscribedProperties = newSubscribedProperties;

                    foreach (ITagProperty prop in _subscribedProperties)
                    {
                        if (prop == null)
                            continue;

                        // The IsSubscribed check keeps a property from being subscribed twice to
                        // the same event.
                        if (!prop.IsSubscribed(_ev))
                            prop.Subscribe(_ev, true, forceSendProperties);
                    }
                }
            }
            catch (Exception ex)
            {
                // The inner exception message, when present, is added in braces to the logged
                // text.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System,
                    string.Format(StringTable.LogicalUnit_ErrorTagScubscription,
                        ex.InnerException != null ? string.Concat(" { ", ex.InnerException.Message, " }") : string.Empty),
                    ex);
            }
        }

        /// <summary>
        /// Works like UpdateRegisteredEvents but tracks which slots changed, reports old and new
        /// properties through UpdateScreenTagEvent, and passes lst on only to the follow-up event
        /// refresh.
        /// </summary>
        public override void UpdateRegisteredScreenTags(object[] lst, bool forceSendProperties)
        {
            //Non ci sono screenTags da aggiornare => ritorna.

            if (_screenTags == null || _screenTags.Count == 0)
                return;

            try
            {
                if (Methods == null || !Methods.ContainsKey(RetrieveScreenTagsName) || Methods[RetrieveScreenTagsName] == null)
                    return;

                ITagProperty[] newSubscribedScreenTags = (ITagProperty[])Methods[RetrieveScreenTagsName].Invoke(CompiledObject, null);

                if (newSubscribedScreenTags.Length == 0)
                    return;

                bool screenTagUpdateNeeded = false;

                List<int> activeScreenTags = new List<int>();

                if (!_isSubscribed || newSubscribedScreenTags == null)
                    return;

                if (_subscribedScreenTags != null)
                {
                    if (_subscribedScreenTags.Length != newSubscribedScreenTags.Length)
                    {
                        screenTagUpdateNeeded = true;
                    }
                    else
                    {
                        // Example: old [A,B,C] and new [A,X,C] give activeScreenTags = [1]. Only B
                        // is unsubscribed and reported as old. Then X is subscribed and reported
                        // as new, while A and C are skipped because they are still subscribed.
                        for (int i = 0; i < newSubscribedScreenTags.Length; i++)
                        {
                            if (_subscribedScreenTags[i] != newSubscribedScreenTags[i])
                            {
                                activeScreenTags.Add(i);
                                screenTagUpdateNeeded = true;
                            }
                        }
                    }
                }

                List<ITagProperty> oldScreenTagProperties = new List<ITagProperty>();

                if (screenTagUpdateNeeded)
                {
                    if (activeScreenTags.Count > 0)
                    {
                        foreach (int index in activeScreenTags)
                        {
                            if (_subscribedScreenTags[index] == null)
                                continue;

                            _subscribedScreenTags[index].Subscribe(_ev, false, false);
                            oldScreenTagProperties.Add(_subscribedScreenTags[index]);
                        }
                    }
                    else
                    {
                        // When the lengths differ, no indexes are recorded, so every old screen
                        // tag is unsubscribed.
                        foreach (ITagProperty prop in _subscribedScreenTags)
                        {
                            if (prop == null)
                                continue;

                            prop.Subscribe(_ev, false, false);
                            oldScreenTagProperties.Add(prop);
                        }
                    }
                }

                List<ITagProperty> newScreenTagProperties = new List<ITagProperty>();

                if (screenTagUpdateNeeded || _subscribedScreenTags == null)
                {
                    _subscribedScreenTags = newSubscribedScreenTags;

                    foreach (ITagProperty prop in _subscribedScreenTags)
                    {
                        if (prop == null || prop.IsSubscribed(_ev))
                            continue;

                        prop.Subscribe(_ev, true, forceSendProperties);
                        newScreenTagProperties.Add(prop);
                    }
                }

                // The event fires on every pass that gets this far, with two empty lists when
                // nothing changed.
                if (UpdateScreenTagEvent != null)
                    UpdateScreenTagEvent(oldScreenTagProperties, newScreenTagProperties);

                // Expressions starting with the tag separator also get their event tag
                // subscriptions refreshed. The cached execution parameters are preferred over lst.
                if (SourceCode.StartsWith(LogicalSeparator.AT.ToString()))
                    UpdateRegisteredEvents(m_lastExecutionParams != null ? m_lastExecutionParams : lst, false);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.LogicalUnit_ErrorScreenTagScubscription, ex);
            }
        }

        /// <summary>
        /// Uses reflection to find an event named ScreenTagChanged on the compiled object and
        /// attach this instance's ScreenTagsChangedHandler. It does nothing if there is no compiled
        /// object or no such event, and errors from a delegate type mismatch are dropped.
        /// </summary>
        private void hookOnScreenTagsEvent()
        {
            if (CompiledObject == null)
                return;

            EventInfo screenTagChanged = CompiledObject.GetType().GetEvent("ScreenTagChanged");

            if (screenTagChanged == null)
                return;

            Type handlerType = screenTagChanged.EventHandlerType;
            MethodInfo handlerMethod = typeof(GLogicalExpr).GetMethod("ScreenTagsChangedHandler");

            try
            {
                Delegate handler = Delegate.CreateDelegate(handlerType, this, handlerMethod);
                screenTagChanged.GetAddMethod().Invoke(CompiledObject, new object[] { handler });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of hookOnScreenTagsEvent; Subscribe calls it on deactivation for the Graphics
        /// engine.
        /// </summary>
        private void unhookOnScreenTagsEvent()
        {
            if (CompiledObject == null)
                return;

            EventInfo screenTagChanged = CompiledObject.GetType().GetEvent("ScreenTagChanged");

            if (screenTagChanged == null)
                return;

            Type handlerType = screenTagChanged.EventHandlerType;
            // Resolved by name on GLogicalExpr; the remove only takes effect when the delegate
            // built here compares equal to the one added by hookOnScreenTagsEvent, with the same
            // target and method.
            MethodInfo handlerMethod = typeof(GLogicalExpr).GetMethod("ScreenTagsChangedHandler");

            try
            {
                Delegate handler = Delegate.CreateDelegate(handlerType, this, handlerMethod);
                screenTagChanged.GetRemoveMethod().Invoke(CompiledObject, new object[] { handler });
            }
            catch
            {
            }
        }

        /// <summary>
        /// The screen tag name is not used. Execute(null) falls back to the cached parameters, and
        /// the screen tag refresh that follows sees the arrays Execute just stored. Errors are
        /// logged, not thrown.
        /// </summary>
        public override void ScreenTagsChangedHandler(string screenTagName)
        {
            try
            {
                if (HasTagExpression)
                {
                    Execute(null);
                    UpdateRegisteredScreenTags(m_lastExecutionParams, false);
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, "Error on screen Tag update handler", ex);
            }

            return;
        }

        #region Parse

        public override void AddTag(string tagExpr)
        {
            base.AddTag(tagExpr);
        }

        protected override void AddScreenTag(string valueCall, string propCall)
        {
            base.AddScreenTag(valueCall, propCall);
        }

        /// <summary>
        /// Strips line comments and empties the three tag lists so this parse starts from nothing.
        /// Text that uses tag or screen tag separators, or any text when the language feature is
        /// off, becomes a return expression. Other text becomes a language lookup key.
        /// </summary>
        protected override string Parse(string code)
        {
            bool hadQuotes = false;
            string content;

            content = LogicalUnit.ProcessLineComments(code, ref hadQuotes);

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

            if (string.IsNullOrEmpty(content))
                return "";

            if (!Kernel.Helpers.LanguageHelper.IsLanguageEnabled
                || content.Contains(LogicalSeparator.AT.ToString())
                || content.Contains(LogicalSeparator.HASHTAG.ToString()))
                return base.Parse($"return {content};");

            // These are plain substring tests, so item text such as "interval" also matches "val"
            // and is compiled as an expression.
            if (this is GLogicalExprItem && (content.Contains("val") || content.Contains("index")))
                return base.Parse($"return {content};");

            // Backslashes and quotes are escaped so the content can be embedded as a string literal key in the
            // generated LanguageRuntime.GetValue call.
            if (content.Contains("\\"))
                content = content.Replace("\\", "\\\\");

            // Backslashes must be doubled before quotes are escaped. Example: C:\x" becomes C:\\x"
            // and then C:\\x\". In the reverse order the backslash added before the quote would be
            // doubled too, and the literal would end early.
            if (content.Contains("\""))
                content = content.Replace("\"", "\\\"");

            return base.Parse($"return  LanguageRuntime.GetValue(\"{content}\");");
        }

        #endregion

        public override string SourceCode
        {
            get { return base.SourceCode; }

            // At run time the text is stored unchanged and _isStringConstant keeps its value. At
            // design time the text is classified, and the stored value is the comment-processed
            // text rather than the raw input.
            set
            {
                var valueToUse = value;

                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    base.SourceCode = valueToUse;
                    return;
                }

                if (string.IsNullOrEmpty(value))
                {
                    _isStringConstant = true;
                    base.SourceCode = valueToUse;
                    return;
                }

                List<TextToEscape> textWithQuotes = new List<TextToEscape>();
                List<TextToEscape> extendedASCIIChars = new List<TextToEscape>();
                bool hasQuotes = false;

                valueToUse = LogicalUnit.ProcessLineComments(value, ref hasQuotes);

                // The text goes through CleanExtendASCIIChars and CleanQuotes, which record into
                // the two lists, so the separator, parameter and screen tag checks below run on
                // the processed text.
                bool containsOverrides = valueToUse.IndexOfAny(LogicalHelper.ExtendedASCIIChars) >= 0;

                string replaceString = containsOverrides ?
                                    LogicalHelper.CleanExtendASCIIChars(valueToUse, ref extendedASCIIChars) :
                                    valueToUse;

                bool containsQuote = replaceString.Contains("\"");

                replaceString = containsQuote ?
                                    LogicalHelper.CleanQuotes(replaceString, ref textWithQuotes) :
                                    replaceString;

                bool isScreenTagExpr = OnIsScreenTagExprCall(replaceString);

                // Example: Pump running has no separator and is a constant, while @Tag1 > 5 is
                // not.
                _isStringConstant = !replaceString.Contains(LogicalSeparator.AT.ToString())
                                    && !checkParameters(replaceString)
                                    && !isScreenTagExpr;

                // HasLanguage is read only here, so it must be set before SourceCode to affect the
                // classification.
                if (HasLanguage && Kernel.Helpers.LanguageHelper.IsLanguageEnabled)
                    _isStringConstant = false;

                // The Normalize calls run in the reverse order of the Clean calls, so each one
                // gets the text its own Clean step produced.
                replaceString = containsQuote ?
                                    LogicalHelper.NormalizeQuotes(replaceString, textWithQuotes) :
                                    replaceString;

                replaceString = containsOverrides ?
                                    LogicalHelper.NormalizeExtendASCIIChars(replaceString, extendedASCIIChars) :
                                    replaceString;

                extendedASCIIChars.Clear();
                textWithQuotes.Clear();

                base.SourceCode = replaceString;
            }
        }

        #region Accept Stringe and Numeric

        [Browsable(false)]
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

        [Browsable(false)]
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

        [Browsable(false)]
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
        /// Subclass hook; returning false leaves the tag separator and screen tag check to decide.
        /// </summary>
        protected virtual bool checkParameters(string code)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// At design time an empty or constant expression yields no code; at run time code is
        /// always generated. The parameter lists are rebuilt on each read so SetExprParams starts
        /// clean.
        /// </summary>
        public override string ParsedCode
        {
            get
            {
                StringBuilder sb;
                string code;

                if (string.IsNullOrEmpty(_code) || _isStringConstant)
                {
                    if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                        return "";
                }

                m_lParametersNames = new List<string>();
                m_lParametersTypes = new List<string>();
                m_lParametersLines = new List<int>();

                SetReturnType("object");
                SetExprParams();

                // ParseTags must run before the retrieval methods are appended: it rewrites tag
                // text in the body but leaves the original tag expressions inside the generated
                // methods.
                code = Parse(_code);
                code = GetFunctionFromCode(code, false);

                code = ParseTags(code);

                code = ParseScreenTags(code);

                sb = new StringBuilder(code);

                sb.AppendLine("");
                sb.AppendLine($"public ITagProperty[] {RetrieveTagsName}()");
                sb.AppendLine("{");

                // ParseTags has sorted _eventTags in place, so props[i] here holds the tag the
                // body reads as Dynamic_Tag_Var_For_Script[i].
                int tagCount = _eventTags.Count;

                sb.AppendLine(string.Format("\tITagProperty[] props = new ITagProperty[{0}];", tagCount));

                for (int i = 0; i < tagCount; i++)
                    sb.AppendLine(string.Format("\tprops[{0}] = {1};", i, _eventTags[i]));

                sb.AppendLine("return props;");
                sb.AppendLine("}");

                sb.AppendLine("");
                sb.AppendLine($"public ITagProperty[] {RetrieveScreenTagsName}()\n{{");

                // The count comes from _screenTagsPropCall, not _screenTags, and each entry is
                // inserted as written.
                int screenTagCount = _screenTagsPropCall.Count;
                sb.AppendLine(string.Format("\tITagProperty[] props = new ITagProperty[{0}];", screenTagCount));

                for (int i = 0; i < screenTagCount; i++)
                    sb.AppendLine(string.Format("\tprops[{0}] = {1};", i, _screenTagsPropCall[i]));

                sb.AppendLine("\treturn props;");
                sb.AppendLine("}");
                sb.AppendLine("");

                return sb.ToString();
            }
        }

        protected string ParseScreenTags(string code)
        {
            return code;
        }

        protected string ParseTags(string code)
        {
            int i, nTag;

            _eventTags.Sort(new Kernel.Helpers.EventSorter());
            nTag = _eventTags.Count;

            for (i = 0; i < nTag; i++)
            {
                code = code.Replace(_eventTags[i], string.Format("Dynamic_Tag_Var_For_Script[{0}]", i));
            }

            return code;
        }

        /// <summary>
        /// Makes Dynamic_Tag_Var_For_Script the first parameter, typed ITagProperty[]. If the name
        /// is already listed, only its type is reset and its position is kept.
        /// </summary>
        protected override void SetExprParams()
        {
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
                m_lParametersTypes[m_lParametersNames.IndexOf("Dynamic_Tag_Var_For_Script")] = "ITagProperty[]";

            SetParams();
        }

        /// <summary>
        /// Constant or uncompiled expressions return their text. A non-empty lst replaces the
        /// cached parameters. After the first call, subscriptions are refreshed before running so
        /// the tag arrays passed in are current.
        /// </summary>
        public override object Execute(object[] lst)
        {
            if (_isStringConstant || CompiledObject == null)
                return SourceCode;

            if (lst != null && lst.Length != 0)
                m_lastExecutionParams = lst;

            if (_firstExecution)
            {
                _firstExecution = false;
            }
            else
            {
                UpdateRegisteredEvents(m_lastExecutionParams != null ? m_lastExecutionParams : lst, false);
                UpdateRegisteredScreenTags(m_lastExecutionParams != null ? m_lastExecutionParams : lst, false);
            }

            object[] list = getExecutionParameters(m_lastExecutionParams != null ? m_lastExecutionParams : lst);

            object result = base.Execute(list);

            #region convert string result in value

            // A null result returns an empty string and notifies only if a value was seen before;
            // _lastResult is left as it was.
            if (result == null)
            {
                if (_lastResult != null && PropertyChanged != null)
                    PropertyChanged(this, null);

                return "";
            }

            IComparable comp = result as IComparable;

            // Results that are not IComparable are returned without change detection or
            // notification.
            if (comp == null)
                return result;

            bool changed = false;

            try
            {
                // CompareTo against a null _lastResult returns non-zero, so the first real result
                // always counts as a change.
                if (result.ToString() == InvalidResult || comp.CompareTo(_lastResult) != 0)
                    changed = true;
            }
            catch (Exception)
            {
                // CompareTo throws when the stored value has another type. Example: new result 5
                // (int) and stored "5" (string): the Int32 converter turns "5" into 5, they
                // compare equal, and there is no change.
                TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(comp.GetType());

                try
                {
                    if (result.ToString() == InvalidResult
                        || _lastResult == null
                        || (_lastResult.ToString() != InvalidResult && comp.CompareTo(converter.ConvertFromString(_lastResult.ToString())) != 0))
                        changed = true;
                }
                catch (Exception)
                {
                    // An old value that cannot take the new type counts as a change
                    changed = true;
                }
            }

            // Expressions containing [index] or [@ always count as changed, whatever the
            // comparison found.
            if (SourceCode.Contains("[index]") || SourceCode.Trim().Contains("[@"))
                changed = true;

            #endregion

            if (changed)
            {
                _lastResult = result;

                if (PropertyChanged != null)
                    PropertyChanged(this, null);
            }

            return result;
        }

        /// <summary>
        /// The layout matches the expression's separators: two slots [tags, screen tags] when both
        /// appear, otherwise one slot. A slot stays null until its array is subscribed, and lst is
        /// not read.
        /// </summary>
        protected virtual object[] getExecutionParameters(object[] lst)
        {
            object[] result;
            bool tc = SourceCode.Contains(LogicalSeparator.AT.ToString());
            bool hc = SourceCode.Contains(LogicalSeparator.HASHTAG.ToString());

            if (tc && hc)
            {
                result = new object[2];

                if (_subscribedProperties != null)
                    result[0] = _subscribedProperties;

                if (_subscribedScreenTags != null)
                    result[1] = _subscribedScreenTags;
            }
            else
            {
                result = new object[1];

                if (_subscribedProperties != null && tc)
                    result[0] = _subscribedProperties;
                else if (_subscribedScreenTags != null && hc)
                    result[0] = _subscribedScreenTags;
            }

            return result;
        }

        /// <summary>
        /// The engine is stored on every call, but nothing else happens when activate matches the
        /// current state. The event is created once, on first activation.
        /// </summary>
        public override void Subscribe(Kernel.Engine.IEngine eng, object obj, int id, bool activate)
        {
            _engine = eng;

            if (activate == _isSubscribed)
                return;

            if (!_isSubscribed && _ev == null)
            {
                _ev = _engine.CreateEvent(Kernel.Engine.EngEventType.Simple, TagEventType.Asynchronous);
                _ev.Info = obj;
                _ev.Id = id;
            }

            _isSubscribed = activate;

            // Only the Graphics engine gets the reflection hook to the compiled object's
            // ScreenTagChanged event; the name match is case-sensitive.
            if (eng.EngineName.Equals("Graphics"))
            {
                if (_isSubscribed)
                    hookOnScreenTagsEvent();
                else
                    unhookOnScreenTagsEvent();
            }

            if (activate)
            {
                if (!(HasTagExpression))
                    return;

                // With no cached parameters, a one-slot array is passed instead.
                UpdateRegisteredEvents((m_lastExecutionParams != null) ? m_lastExecutionParams : new object[1], false);
                UpdateRegisteredScreenTags((m_lastExecutionParams != null) ? m_lastExecutionParams : new object[1], false);
                return;
            }

            // Deactivation unsubscribes every cached property, clears both arrays and disposes the
            // event, so the next activation subscribes everything again through the null-cache
            // path.
            if (_subscribedProperties != null)
            {
                for (int i = 0; i < _subscribedProperties.Length; i++)
                {
                    ITagProperty tp = _subscribedProperties[i];
                    if (tp != null)
                        tp.Subscribe(_ev, false, false);
                }

                _subscribedProperties = null;
            }

            if (_subscribedScreenTags != null)
            {
                for (int i = 0; i < _subscribedScreenTags.Length; i++)
                {
                    ITagProperty tp = _subscribedScreenTags[i];
                    if (tp != null)
                        tp.Subscribe(_ev, false, false);
                }

                _subscribedScreenTags = null;
            }

            if (_ev != null)
            {
                _ev.Dispose();
                _ev = null;
            }
        }

        /// <summary>
        /// Joins the results of both generated retrieval methods, tags first. Because both calls
        /// happen before anything is added, an exception from either one returns an empty array.
        /// </summary>
        public Kernel.Tag.ITagProperty[] GetTagProperties(object[] lst)
        {
            List<ITagProperty> tags = new List<ITagProperty>();
            ITagProperty[] screenProps = null;

            try
            {
                ITagProperty[] props = null;

                if (Methods != null)
                {
                    if (Methods.ContainsKey(RetrieveTagsName))
                        if (Methods[RetrieveTagsName] != null)
                            props = (ITagProperty[])Methods[RetrieveTagsName].Invoke(CompiledObject, null);

                    if (Methods.ContainsKey(RetrieveScreenTagsName))
                        if (Methods[RetrieveScreenTagsName] != null)
                            screenProps = (ITagProperty[])Methods[RetrieveScreenTagsName].Invoke(CompiledObject, null);
                }

                if (props != null)
                    tags.AddRange(props);

                if (screenProps != null)
                    tags.AddRange(screenProps);
            }
            catch (Exception) { }
            return tags.ToArray();
        }

        public bool Write(object newValue)
        {
            int IntVal;
            double DblVal;
            bool boolVal;
            DateTime dateVal;
            string stringVal;

            // Returns false when writing is not enabled or no array holds anything. With only
            // screen tags, slot 0 gets the raw value. With both arrays, the leading separator
            // picks the target.
            if (!_assignValueToFirstTag)
                return false;

            if (_subscribedProperties == null || _subscribedProperties.Length == 0)
            {
                if (_subscribedScreenTags == null || _subscribedScreenTags.Length == 0)
                    return false;

                if (_subscribedScreenTags[0] != null)
                    _subscribedScreenTags[0].Value = newValue;

                return true;
            }

            if (_subscribedScreenTags != null && _subscribedScreenTags.Length != 0)
            {
                if (SourceCode.StartsWith(LogicalSeparator.AT.ToString()))
                {
                    if (_subscribedProperties[0] != null)
                        _subscribedProperties[0].ValueScript = newValue.ToString();

                    return true;
                }

                if (SourceCode.StartsWith(LogicalSeparator.HASHTAG.ToString()))
                {
                    if (_subscribedScreenTags[0] != null)
                        _subscribedScreenTags[0].Value = newValue;

                    return true;
                }

                return false;
            }

            // With only tag properties, the value is converted to fit the first tag's type. The
            // method returns true even when a conversion fails and nothing is written.
            switch (_subscribedProperties[0].Type)
            {
                case EnumTagType.Boolean:
                    // Example: "true" is written as text, "5" parses as an int and writes true,
                    // and "0.0" parses as a double and writes false.
                    if (bool.TryParse(newValue.ToString(), out boolVal))
                    {
                        _subscribedProperties[0].ValueScript = newValue.ToString();
                        break;
                    }

                    if (int.TryParse(newValue.ToString(), out IntVal))
                    {
                        _subscribedProperties[0].ValueScript = IntVal != 0;
                        break;
                    }

                    if (double.TryParse(newValue.ToString(), out DblVal))
                        _subscribedProperties[0].ValueScript = DblVal != 0.0;

                    break;
                case EnumTagType.DateTime:
                    if (!(newValue is DateTime))
                    {

                        if (DateTime.TryParse(newValue.ToString(), out dateVal))
                            _subscribedProperties[0].ValueDateTime = dateVal;

                        break;
                    }

                    _subscribedProperties[0].ValueDateTime = (DateTime)newValue;
                    break;
                case EnumTagType.Float:
                    stringVal = newValue.ToString();

                    // The separator that is not the decimal one is removed before parsing.
                    // Example: with "." as decimal, "1,234.5" becomes "1234.5" and writes 1234.5.
                    // Text that is not numeric but parses as a bool writes "1" or "0".
                    if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        stringVal = stringVal.Replace(",", "");
                    else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        stringVal = stringVal.Replace(".", "");

                    if (!double.TryParse(stringVal, out DblVal))
                    {
                        if (bool.TryParse(newValue.ToString(), out boolVal))
                            _subscribedProperties[0].ValueScript = boolVal ? "1" : "0";

                        break;
                    }

                    _subscribedProperties[0].ValueScript = DblVal;
                    break;
                case EnumTagType.Integer:

                    // The text is written unchanged if it parses as an int, a double or a bool;
                    // otherwise nothing is written.
                    if (int.TryParse(newValue.ToString(), out IntVal)
                        || double.TryParse(newValue.ToString(), out DblVal)
                        || bool.TryParse(newValue.ToString(), out boolVal))
                        _subscribedProperties[0].ValueScript = newValue.ToString();

                    break;
                default:
                    _subscribedProperties[0].ValueScript = newValue.ToString();
                    break;
            }

            return true;
        }

        public object LastResult { get { return _lastResult; } }
        /// <summary>
        /// Throws until a change has been recorded. ScriptVar values go through Convert.ToBoolean;
        /// others go through ChangeType.
        /// </summary>
        public bool LastResultBool
        {
            get
            {
                if (_lastResult == null)
                    throw new ExprNotExecutedExpection();
                else
                {
                    if (_lastResult is ScriptVar)
                        return Convert.ToBoolean(_lastResult);

                    return (Boolean)Convert.ChangeType(_lastResult, typeof(Boolean));
                }
            }
        }

        /// <summary>
        /// Overrides the setter's classification; Execute and ParsedCode read it directly.
        /// </summary>
        public bool IsStringConstant
        {
            get { return _isStringConstant; }
            set
            {
                _isStringConstant = value;
            }
        }

        public bool AssignValueToFirstTag
        {
            get
            {
                return _assignValueToFirstTag;
            }

            set
            {
                _assignValueToFirstTag = value;
            }
        }

        #region Notify Event

        /// <summary>
        /// The field target keeps the backing delegate out of serialization.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Same single-entry registration as RegisterUpdateScreenTagEvent. Subscribers receive null
        /// event arguments.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged != null)
                UnregisterOnPropertyChanged(handler);

            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
                return;

            Delegate[] invocationList = PropertyChanged.GetInvocationList();

            for (int n = 0; n < invocationList.Length; n++)
            {
                if (invocationList[n].Method == handler.Method)
                {
                    PropertyChanged -= handler;
                }
            }
        }
        #endregion

        /// <summary>
        /// Stays true if every Execute so far returned early as a constant or without a compiled
        /// object.
        /// </summary>
        public bool FirstExecution { get { return _firstExecution; } }

        /// <summary>
        /// Explicit interface event; add and remove forward to ParseLineEvent.
        /// </summary>
        event ParseLineHandler ILogicalUnit.ParseLineEvent
        {
            add { ParseLineEvent += value; }
            remove { ParseLineEvent -= value; }
        }
    }
}
