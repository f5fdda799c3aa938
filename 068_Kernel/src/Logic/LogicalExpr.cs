/*
 * Wraps one user expression as a compiled function that returns object. Each tag it references
 * becomes an indexed slot of a tag-property array parameter, and a generated companion method
 * builds that array. Setting SourceCode decides whether the text is only a constant; Execute
 * returns constants unchanged. Otherwise Execute refreshes tag subscriptions through
 * UpdateRegisteredEvents, passes the subscribed properties as the single argument, and raises
 * PropertyChanged when a comparable result differs from the previous one. Subscribe with activate
 * true must run first, because subscriptions are kept only while subscribed and use the event it
 * creates. Write pushes a value back into the first subscribed tag.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using Kernel.Messages;
using Kernel.Engine;
using Kernel.Logic;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using System.Runtime.Serialization;
using Kernel.Exceptions;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
namespace Kernel.Logic
{
    /// <summary>
    /// Serialized expression unit; only the string-constant flag is a data member here, so the last
    /// result and subscription state are rebuilt at run time.
    /// </summary>
    [DataContract(Name = "LogicalExpr", Namespace = "Kernel.Logic")]
    public class LogicalExpr : LogicalUnit, ILogicalExpr
    {
        /// <summary>
        /// True when the source text is returned verbatim by Execute instead of being compiled
        /// output; recomputed whenever SourceCode is set.
        /// </summary>
        [DataMember(Name = "IsStringConstant")]
        protected bool _isStringConstant;
        /// <summary>
        /// Last comparable result that triggered a change; Execute compares each new result against
        /// it to decide whether to raise PropertyChanged.
        /// </summary>
        private object _lastResultLg = null;
        /// <summary>
        /// Gates Write: when false, Write never touches any tag and returns false.
        /// </summary>
        protected bool _assignValueToFirstTag = false;

        private bool m_bAcceptStringConstants = true;

        private bool m_bAcceptNumericConstants = true;

        /// <summary>
        /// Defaults treat the expression as a constant until SourceCode is assigned, and give Parse
        /// an empty event-tag list to clear.
        /// </summary>
        public LogicalExpr()
            : base()
        {
            _isStringConstant = true;
            m_bAcceptStringConstants = true;
            m_bAcceptNumericConstants = true;
            _eventTags = new List<string>();
        }

        /// <summary>
        /// Same defaults as the parameterless constructor; serviceName and isGuid are only
        /// forwarded to the base unit.
        /// </summary>
        public LogicalExpr(string serviceName, bool isGuid = true)
            : base(serviceName, isGuid)
        {
            _isStringConstant = true;
            m_bAcceptStringConstants = true;
            m_bAcceptNumericConstants = true;
            _eventTags = new List<string>();
        }

        /// <summary>
        /// Re-reads the tag properties from the compiled object and keeps event subscriptions in
        /// line with them; lst is not used in this body.
        /// </summary>
        public override void UpdateRegisteredEvents(object[] lst, bool forceSendProperties)
        {
            // With no event tags collected by parsing there is nothing to subscribe to.
            if (_eventTags == null || _eventTags.Count == 0) return;
            try
            {
                int i = 0;

                // The tag-retrieval method is the one generated by ParsedCode; without it the
                // compiled code exposes no tags.
                if (Methods == null || !Methods.ContainsKey(RetrieveTagsName) || Methods[RetrieveTagsName] == null)
                    return;

                ITagProperty[] lTagProps = (ITagProperty[])Methods[RetrieveTagsName].Invoke(CompiledObject, null);
                if (lTagProps.Length == 0)
                    return;
                // Subscriptions are only kept while the unit is active, since _ev exists only
                // after Subscribe(activate: true).
                if (!_isSubscribed)
                    return;

                Boolean changed = false;
                if (_subscribedProperties != null)
                {
                    // Arrays of equal length are compared slot by slot by reference; any different
                    // instance or a different length counts as a change.
                    if (_subscribedProperties.Length == lTagProps.Length)
                    {
                        //Verifico se devo aggionare la subscribed list ( nel caso in cui non ci siano più 
                        //le stesse dal "lTagProps" compilato
                        int iTagP = 0;
                        while (iTagP < _subscribedProperties.Length)
                        {
                            if (_subscribedProperties[iTagP] != lTagProps[iTagP])
                            {
                                changed = true;
                                break;
                            }
                            iTagP++;
                        }
                    }
                    else
                        changed = true;
                }

                // On a change, every old property is unsubscribed before the new array replaces
                // it. If nothing was subscribed yet, changed stays false but the code falls
                // through and subscribes the new array.
                if (changed)
                {
                    int indTagInPos = 0;
                    while (indTagInPos < _subscribedProperties.Length)
                    {
                        var blTag = _subscribedProperties[indTagInPos];
                        if (blTag != null)
                            blTag.Subscribe(_ev, false, false);
                        indTagInPos++;
                    }
                }
                else if (_subscribedProperties != null)
                    return;

                _subscribedProperties = lTagProps;

                // Only properties not already subscribed to _ev are subscribed, so repeated calls
                // do not register twice.
                while (i < _subscribedProperties.Length)
                {
                    ITagProperty tp = _subscribedProperties[i];
                    if (tp != null && !tp.IsSubscribed(_ev))
                        tp.Subscribe(_ev, true, forceSendProperties);
                    i++;
                }
            }
            catch (Exception ex)
            {
                // Subscription failures are logged rather than thrown, so Execute continues with
                // whatever properties are already stored.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, string.Format(StringTable.LogicalUnit_ErrorTagScubscription,
    (ex.InnerException != null ? " { " + ex.InnerException.Message + " }" : string.Empty)), ex);
            }

            return;
        }

        public override void AddTag(string tagExpr)
        {
            base.AddTag(tagExpr);
        }

        /// <summary>
        /// Strips line comments, resets the tag lists filled by parsing, and turns the bare
        /// expression into a return statement; for example "a + 1" becomes "return a + 1;". Empty
        /// code yields "" without calling the base parser.
        /// </summary>
        protected override string Parse(string code)
        {
            string sCode;
            bool hasLineComments = false;

            sCode = ProcessLineComments(code, ref hasLineComments);

            _eventTags.Clear();
            _screenTags.Clear();

            if (_screenTagsPropCall != null)
                _screenTagsPropCall.Clear();
            else
                _screenTagsPropCall = new List<string>();

            if (string.IsNullOrEmpty(sCode))
                return "";

            return base.Parse("return " + sCode + ";");
        }

        public override string SourceCode
        {
            get
            {
                return base.SourceCode;
            }
            set
            {
                // An empty source counts as a constant. A source without "@" also counts as a
                // constant unless checkParameters reports parameters; for example "Hello" is a
                // constant, while "@Tank1 + 1" is compiled.
                if (string.IsNullOrEmpty(value)) { _isStringConstant = true; }
                else
                {
                    _isStringConstant = ((!value.Contains("@")) && !checkParameters(value));
                }

                base.SourceCode = value;

            }
        }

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
            // Always reports no language; assignments are ignored.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Hook for derived expressions to mark parameterised text as non-constant; here it never
        /// does.
        /// </summary>
        protected virtual bool checkParameters(string code)
        {
            return false;
        }

        /// <summary>
        /// Builds the full source to compile on each read: it resets the parameter bookkeeping,
        /// declares object as the return type, registers the tag-array parameter, then rewrites tag
        /// references and appends the tag-retrieval method.
        /// </summary>
        public override string ParsedCode
        {
            get
            {
                StringBuilder main;
                m_dLinesToUpdateEvents = new Dictionary<int, KeyValuePair<bool, List<string>>>();
                m_lParametersNames = new List<string>();
                m_lParametersTypes = new List<string>();
                m_lParametersLines = new List<int>();

                SetReturnType("object");

                SetExprParams();

                string sPars = Parse(_code);
                int i, cnt;

                sPars = GetFunctionFromCode(sPars, false);
                sPars = ParseTags(sPars);
                sPars = ParseScreenTags(sPars);

                main = new StringBuilder(sPars);
                main.AppendLine();

                // The generated method returns the tag expressions in the same sorted order
                // ParseTags used for replacement. For example, with two tags the body fills
                // props[0] and props[1], matching Dynamic_Tag_Var_For_Script[0] and [1] in the
                // expression.
                main.AppendLine("public ITagProperty[] " + RetrieveTagsName + "()");
                main.AppendLine("{");

                cnt = _eventTags.Count;
                main.AppendLine(string.Format("\tITagProperty[] props = new ITagProperty[{0}];", cnt));
                for (i = 0; i < cnt; i++)
                {
                    main.AppendLine(string.Format("\tprops[{0}] = {1};", i, _eventTags[i]));
                }
                main.AppendLine("return props;");
                main.AppendLine("}");
                main.AppendLine();

                return main.ToString();
            }
        }

        /// <summary>
        /// Leaves the code unchanged.
        /// </summary>
        protected string ParseScreenTags(string code)
        {
            return code;
        }

        /// <summary>
        /// Sorting first fixes the index each tag gets. ParsedCode relies on this order staying the
        /// same when it emits the tag array, so slot i in the expression and props[i] refer to the
        /// same tag.
        /// </summary>
        protected string ParseTags(string code)
        {
            int tagCnt;
            int i;

            _eventTags.Sort(new EventTagComparer());

            tagCnt = _eventTags.Count;
            i = 0;
            while (i < tagCnt)
            {
                // Plain text replacement of every occurrence, so one tag text that contains
                // another would also have that inner text replaced.
                code = code.Replace(_eventTags[i], string.Format("Dynamic_Tag_Var_For_Script[{0}]", i));
                i++;
            }
            return code;
        }

        /// <summary>
        /// Makes the tag array the first compiled parameter, adding it at position 0 if absent or
        /// fixing its type if present, before SetParams applies the lists.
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
        /// Constants, and expressions not yet compiled, return the raw source text without raising
        /// any event.
        /// </summary>
        public override object Execute(object[] lst)
        {
            object ret = null;
            object[] lstPars;
            bool changed = false;

            if (_isStringConstant)
                return SourceCode;
            if (CompiledObject == null)
                return SourceCode;

            // A non-empty argument list is remembered, so later calls with null or empty arguments
            // reuse the last real ones.
            if ((lst != null) && (lst.Length > 0))
                m_lastExecutionParams = lst;

            UpdateRegisteredEvents(m_lastExecutionParams != null ? m_lastExecutionParams : lst, false);

            if (m_lastExecutionParams != null)
                lstPars = getExecutionParameters(m_lastExecutionParams);
            else
                lstPars = getExecutionParameters(lst);

            ret = base.Execute(lstPars);

            // A null result is reported as "". Listeners are notified only if a previous result
            // existed, and _lastResultLg keeps its old value.
            if (ret == null)
            {
                if (_lastResultLg != null && PropertyChanged != null)
                    PropertyChanged(this, null);
                return "";
            }

            IComparable comparableRet = ret as IComparable;
            // Non-comparable results are returned without change detection and are not stored as
            // the last result.
            if (comparableRet == null)
                return ret;

            // The first comparable result always counts as changed. For an Int32 result,
            // CompareTo(null) is non-zero, and a result whose text equals InvalidResult is always
            // a change.
            try
            {
                if (ret.ToString() == InvalidResult)
                    changed = true;
                else if (comparableRet.CompareTo(_lastResultLg) != 0)
                    changed = true;
            }
            catch (Exception)
            {
                // CompareTo throws when the stored value has another type. The stored value's text
                // is then converted to the new result's type before comparing; for example a last
                // result of string "5" and a new int 5 convert to equal values, so no change is
                // raised. Any conversion failure counts as a change.
                TypeConverter converter = TypeDescriptor.GetConverter(comparableRet.GetType());
                try
                {
                    if (ret.ToString() == InvalidResult || _lastResultLg == null
                        || comparableRet.CompareTo(converter.ConvertFromString(_lastResultLg.ToString())) != 0)
                        changed = true;
                }
                catch (Exception)
                {
                    changed = true;
                }
            }

            if (changed)
            {
                _lastResultLg = ret;
                if (PropertyChanged != null)
                    PropertyChanged(this, null);
            }

            return ret;
        }

        /// <summary>
        /// Always passes exactly one argument: the subscribed tag array when the source uses "@"
        /// tags and subscriptions exist, otherwise null.
        /// </summary>
        protected virtual object[] getExecutionParameters(object[] lst)
        {
            object[] pars;

            pars = new object[1];

            if (SourceCode.Contains("@") && _subscribedProperties != null)
            {
                pars[0] = _subscribedProperties;
            }

            return pars;
        }

        /// <summary>
        /// The engine is stored on every call, but the call does nothing else when the requested
        /// state equals the current one.
        /// </summary>
        public override void Subscribe(IEngine eng, object obj, int id, bool activate)
        {
            _engine = eng;
            if (activate == _isSubscribed)
                return;

            _isSubscribed = activate;
            if (activate)
            {
                // The event is created once and keeps the caller's info object and id; later
                // activations reuse it.
                if (_ev == null)
                {
                    _ev = _engine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                    _ev.Info = obj;
                    _ev.Id = id;
                }
                if (HasTagExpression)
                    UpdateRegisteredEvents(m_lastExecutionParams != null ? m_lastExecutionParams : new object[1], false);
                return;
            }

            // Deactivation unsubscribes every stored property, forgets the array, and disposes the
            // event, so the next activation starts fresh.
            if (_subscribedProperties != null)
            {
                for (int x = 0; x < _subscribedProperties.Length; x++)
                {
                    if (_subscribedProperties[x] == null) continue;
                    _subscribedProperties[x].Subscribe(_ev, false, false);
                }
                _subscribedProperties = null;
            }
            if (_ev != null)
            {
                _ev.Dispose();
                _ev = null;
            }

            return;
        }

        /// <summary>
        /// Returns null; tag properties are obtained through UpdateRegisteredEvents instead.
        /// </summary>
        public ITagProperty[] GetTagProperties(object[] lst)
        {
            return null;
        }

        /// <summary>
        /// Writes only into the first subscribed property, choosing the conversion from the tag's
        /// class and checking that the property type agrees. It returns true once a first property
        /// exists, even if the value could not be converted and nothing was written.
        /// </summary>
        public bool Write(object newValue)
        {
            if (_assignValueToFirstTag)
            {
                if (_subscribedProperties != null && _subscribedProperties.Length > 0)
                {
                    if (_subscribedProperties[0].Tag is TagInteger)
                    {
                        int n;
                        if (_subscribedProperties[0].Type == EnumTagType.Integer && int.TryParse(newValue.ToString(), out n))
                            _subscribedProperties[0].ValueScript = (ScriptVar)newValue.ToString();
                    }
                    else if (_subscribedProperties[0].Tag is TagFloat)
                    {
                        double d;
                        if (_subscribedProperties[0].Type == EnumTagType.Float && double.TryParse(newValue.ToString(), out d))
                            _subscribedProperties[0].ValueScript = (ScriptVar)newValue.ToString();
                    }
                    else if (_subscribedProperties[0].Tag is TagBool)
                    {
                        if (_subscribedProperties[0].Type == EnumTagType.Boolean)
                        {
                            bool b;
                            int n;
                            double d;
                            // For boolean tags, text such as "true" is written as given, integers
                            // map non-zero to true, and other numbers map 0.0 to false, so 2 or
                            // 0.5 become true. Unparseable text writes nothing.
                            if (Boolean.TryParse(newValue.ToString(), out b))
                                _subscribedProperties[0].ValueScript = (ScriptVar)newValue.ToString();
                            else if (int.TryParse(newValue.ToString(), out n))
                            {
                                if (n != 0)
                                    _subscribedProperties[0].ValueScript = (ScriptVar)true;
                                else
                                    _subscribedProperties[0].ValueScript = (ScriptVar)false;
                            }
                            else if (double.TryParse(newValue.ToString(), out d))
                            {
                                if (d == 0d)
                                    _subscribedProperties[0].ValueScript = (ScriptVar)false;
                                else
                                    _subscribedProperties[0].ValueScript = (ScriptVar)true;
                            }
                        }
                    }
                    else if (_subscribedProperties[0].Tag is TagDateTime)
                    {
                        if (_subscribedProperties[0].Type == EnumTagType.DateTime)
                        {
                            // DateTime values are assigned directly; other values are parsed from
                            // their text, and a failed parse writes nothing.
                            if (newValue is DateTime)
                            {
                                _subscribedProperties[0].ValueDateTime = (DateTime)newValue;
                            }
                            else if (DateTime.TryParse(newValue.ToString(), out DateTime dt))
                            {
                                _subscribedProperties[0].ValueDateTime = dt;
                            }
                        }
                    }
                    else
                    {
                        // Tags of any other class receive the value's text without validation.
                        _subscribedProperties[0].ValueScript = (ScriptVar)newValue.ToString();
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Getter della proprietà LastResult.
        /// </summary>
        public object LastResult
        {
            get
            {
                return _lastResultLg;
            }
        }
        /// <summary>
        /// Getter della proprietà LastResultBool.
        /// </summary>
        public bool LastResultBool
        {
            get
            {
                // Reading this before any comparable result has been stored throws, so callers
                // must execute the expression first.
                if (_lastResultLg == null)
                    throw new ExprNotExecutedExpection();
                if (_lastResultLg is ScriptVar)
                    return Convert.ToBoolean(_lastResultLg);
                // A result whose text equals InvalidResult reads as false rather than failing
                // conversion.
                if (_lastResultLg.ToString() == InvalidResult)
                    return false;
                return (bool)Convert.ChangeType(_lastResultLg, typeof(bool));
            }
        }

        public bool IsStringConstant
        {
            get { return _isStringConstant; }
            set { _isStringConstant = value; }
        }

        public bool AssignValueToFirstTag {
            get { return _assignValueToFirstTag; }
            set { _assignValueToFirstTag = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Allows to register a PropertyChange handler. <example>exp.RegisterHandler(this.OnPropertyChanged);//shall be in the way
        /// private void OnPropertyChanged(object sender, PropertyChangedEventArgs ev)</example>
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {if(PropertyChanged!=null)
            UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
                return;

            // Each entry is matched only by method; for every match the handler is removed once,
            // and delegate removal also compares the target instance.
            Delegate[] invokes = PropertyChanged.GetInvocationList();

            for (int i = 0; i < invokes.Length; i++)
            {
                if (invokes[i].Method == handler.Method)
                {
                    PropertyChanged -= handler;
                }
            }
        }

        /// <summary>
        /// Getter della proprietà FirstExecution.
        /// </summary>
        public bool FirstExecution
        {
            // Always false.
            get { return false; }
        }
    }
}
