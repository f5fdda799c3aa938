using System;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;

using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

using Kernel.Engine;
using Kernel.Tag;
using Kernel.Messages;
using Kernel.Helpers;
using Kernel.Exceptions;

using System.Runtime.Serialization;

namespace Kernel.Logic
{
    #region Logical block for expressions
    /// <summary>
    /// This class represents a generic element for IOManager scripts
    /// </summary>
    /// 
    [DataContract(Name = "LogicalExpr", Namespace = "Kernel.Logic")]
    public class LogicalExpr : LogicalUnit, INotifyPropertyChanged, ILogicalExpr
    {
        /// <summary>
        /// Flags that indicates if expression is a static string (not evaluated)
        /// </summary>
        [DataMember(Name = "IsStringConstant")]
        protected bool _isStringConstant;

        /// <summary>
        /// Object of the last execution performed
        /// </summary>
        private Object _lastResultLg = null;

        /// <summary>
        /// Flags that indicates if we want to assign value to the first tag of the expression
        /// </summary>
        protected bool _assignValueToFirstTag;

        /// <summary>
        /// Indicates if lgc accept constant string expression as argument expression or not
        /// </summary>
        private bool m_bAcceptStringConstants = true;

        /// <summary>
        /// Indicates if lgc accept contant numeric expression as argument expression or not
        /// </summary>
        private bool m_bAcceptNumericConstants = true;

        /// <summary>
        /// Class constructor for deserialization purpose
        /// </summary>
        public LogicalExpr() : base()
        {
            // Initialize string compare evaluation
            _isStringConstant = true;
            m_bAcceptStringConstants = true;
            m_bAcceptNumericConstants = true;

            // Load the list of tags
            _eventTags = new List<String>();
        }

        /// <summary>
        /// Construct a logical expression element with its name
        /// </summary>
        /// <param name="serviceName">Name of the logical expression</param>
        /// <param name="isGuid">Value to indicate if service name is GUID (true) or name (false)</param>
        public LogicalExpr(string serviceName, Boolean isGuid = true)
            : base(serviceName, isGuid)
        {
            // Initialize string compare evaluation
            _isStringConstant = true;
            m_bAcceptStringConstants = true;
            m_bAcceptNumericConstants = true;

            // Load the list of tags
            _eventTags = new List<String>();
        }

        /// <summary>
        /// Overrides the UpdateRegisteredEvents method
        /// This implementation is to replace old subscribed tags with the newly created one
        /// </summary>
        /// <param name="lst">List of expression params</param>
        /// <param name="forceSendProperties">Flaag that indicate if we are force to send properties after subscribe</param>
        public override void UpdateRegisteredEvents(Object[] lst, Boolean forceSendProperties)
        {
            // Nothing to update without tags
            if ((_eventTags == null) || (_eventTags.Count == 0))
                return;

            try
            {
                // Check if engine has been loaded on the IOManager script element to permit subscribe new event
                // and call related function to update the logical element
                if ((Methods == null) || (Methods.ContainsKey(RetrieveTagsName) == false) || (Methods[RetrieveTagsName] == null))
                    return;

                // Get the tag properties from the compiled expression
                ITagProperty[] parserTagProperties = (ITagProperty[])Methods[RetrieveTagsName].Invoke(CompiledObject, null);
                // An empty compiled tag list leaves the current subscriptions as they are instead
                // of clearing them.
                if (parserTagProperties.Length == 0)
                    return;

                // Only subscribed expressions update their tags
                if (_isSubscribed == false)
                    return;

                // Compare the subscribed tag properties and 
                // what comes from the compiled expression. If they are different, then we 
                // have to unsubscribe previous property and subscribe new one
                Boolean propChanged = false;
                // When nothing is subscribed yet, propChanged stays false and the code goes on to
                // subscribe the parsed properties. When the same properties are already
                // subscribed, the method returns without touching them.
                if (_subscribedProperties != null)
                {
                    if (_subscribedProperties.Length == parserTagProperties.Length)
                    {
                        for (int i = 0; i < parserTagProperties.Length; i++)
                        {
                            // The comparison is by reference and by position, so the same tags in
                            // a new order count as a change and cause a full resubscribe.
                            if (_subscribedProperties[i] == parserTagProperties[i])
                                continue;
                            else
                            {
                                propChanged = true;
                                break;
                            }
                        }
                    }
                    else
                        propChanged = true;
                }

                // Unsubscribe events (if needed)
                if (propChanged == true)
                {
                    // The old set is fully unsubscribed before it is replaced. Otherwise _ev would
                    // keep getting notifications from tags that are no longer in the expression.
                    foreach (ITagProperty tSub in _subscribedProperties)
                    {
                        if (tSub != null)
                            tSub.Subscribe(_ev, false, false);
                    }
                }
                else if (_subscribedProperties != null)
                    return;

                // Keep the new tag properties
                _subscribedProperties = parserTagProperties;

                // Subscribe all properties
                for (int i = 0; i < _subscribedProperties.Length; i++)
                {
                    ITagProperty t = _subscribedProperties[i];
                    // IsSubscribed guards against adding _ev twice to a tag that stayed
                    // subscribed.
                    if ((t != null) && (t.IsSubscribed(_ev) == false))
                        t.Subscribe(_ev, true, forceSendProperties);
                }
            }
            catch (Exception ex)
            {
                // Error unsubscribing event
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, string.Format(StringTable.LogicalUnit_ErrorTagScubscription, (ex.InnerException != null ? " { " + ex.InnerException.Message + " }" : string.Empty)), ex);
            }
        }

        /// <summary>
        /// Add a tag to the list
        /// </summary>
        /// <param name="tagExpr">Tag expression to add to the list of tags found in eval expression</param>
        public override void AddTag(String tagExpr)
        {
            base.AddTag(tagExpr);
        }

        /// <summary>
        /// Parse the code for the expression
        /// </summary>
        /// <param name="code">Code to parse for expression</param>
        protected override String Parse(String code)
        {
            // Fix code if has equal sign
            Boolean wasEqualSign = false;
            // Parse clears _eventTags, and ParseTags/ParsedCode then work with the tags gathered
            // by base.Parse. So Parse has to run before ParseTags and before the props array is
            // written.
            String parsedCode = LogicalUnit.ProcessLineComments(code, ref wasEqualSign);

            // Clear the lists of tags
            _eventTags.Clear();
            _screenTags.Clear();

            // Load the list of dynamic tags for screen
            if (_screenTagsPropCall == null)
                _screenTagsPropCall = new List<String>();
            else
                _screenTagsPropCall.Clear();

            // An empty expression returns an empty body instead of "return ;", which would not
            // compile.
            if (String.IsNullOrEmpty(parsedCode) == true)
                return "";

            // If it's conditional, then return to execute
            return base.Parse("return " + parsedCode + ";");
        }

        /// <summary>
        /// Expression
        /// </summary>
        public override String SourceCode
        {
            get
            {
                return base.SourceCode;
            }
            set
            {
                if (String.IsNullOrEmpty(value) == false)
                {
                    // Only text with '@' (tag references) or parameters is evaluated. Anything
                    // else is kept as a static string and returned as is by Execute.
                    _isStringConstant = (value.Contains("@") == false) && (!checkParameters(value));
                    base.SourceCode = value;
                    return;
                }

                _isStringConstant = true;
                base.SourceCode = value;
            }
        }

        /// <summary>
        /// Indicates if lgc accept constant string expression as argument expression or not
        /// </summary>
        [Browsable(false)]
        public Boolean AcceptStringConstants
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

        /// <summary>
        /// Indicates if lgc accept contant numeric expression as argument expression or not
        /// </summary>
        [Browsable(false)]
        public Boolean AcceptNumericConstants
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

        /// <summary>
        /// Indicates if the expression has a language
        /// </summary>
        [Browsable(false)]
        public Boolean HasLanguage
        {
            get
            {
                return false;
            }
            set 
            {
            }
        }

        /// <summary>
        /// Evaluate if a code has parameters
        /// </summary>
        /// <param name="code">Code to be evaluated</param>
        /// <returns></returns>
        protected virtual Boolean checkParameters(String code)
        {
            return false;
        }

        /// <summary>
        /// Function to place body inside class
        /// </summary>
        public override String ParsedCode
        {
            get
            {
                // Reset the expression parameters
                m_dLinesToUpdateEvents = new Dictionary<Int32, KeyValuePair<Boolean, List<String>>>();
                // The parameter lists are rebuilt every time the property is read, so repeated
                // reads do not pile up duplicate parameters.
                m_lParametersNames = new List<String>();
                m_lParametersTypes = new List<String>();
                m_lParametersLines = new List<Int32>();
                SetReturnType("object");

                // Evaluate if screen dynnamic code must be set to be executed
                SetExprParams();

                // Custom code generation
                String parsedCode = Parse(_code);

                // Get the converted function border
                parsedCode = this.GetFunctionFromCode(parsedCode, false);

                // ---------------------------------------------
                // Extra methods to get tags involved in script
                // Override call procedure with modified body
                parsedCode = ParseTags(parsedCode);

                // Check if there are tags to be handled inside of the expression to be updated in every cycle
                parsedCode = ParseScreenTags(parsedCode);

                // Create a code string to evaluate event body
                StringBuilder sb = new StringBuilder(parsedCode);

                // ***********************************
                // Function to get tags involved in script
                //
                sb.AppendLine();
                // RetrieveTagsName must match the key that UpdateRegisteredEvents looks up in
                // Methods.
                sb.AppendLine("public ITagProperty[] " + RetrieveTagsName + "()");
                sb.AppendLine("{");

                // Call function definitions
                // -----------------------------
                // Add modifier access and function definition
                // Iterate through all tags to valuate properties and add them to an array
                Int32 tagsCount = _eventTags.Count;
                // The generated method builds the array that UpdateRegisteredEvents reads back
                // through reflection. Slot i holds the tag that ParseTags turned into
                // Dynamic_Tag_Var_For_Script[i]. For example, two tags give "new ITagProperty[2]"
                // and props[0], props[1].
                sb.AppendLine(String.Format("\tITagProperty[] props = new ITagProperty[{0}];", tagsCount));
                for (Int32 counter = 0; counter < tagsCount; counter++)
                    sb.AppendLine(String.Format("\tprops[{0}] = {1};", counter, _eventTags[counter]));

                // Return list of tags
                sb.AppendLine("return props;");
                sb.AppendLine("}");
                sb.AppendLine();

                // function to evaluate the tags registered
                return sb.ToString();
            }
        }

        /// <summary>
        /// Parse the code for the expression from screen tags
        /// </summary>
        /// <param name="code">Code to parse for expression</param>
        protected String ParseScreenTags(String code)
        {
            return code;
        }

        /// <summary>
        /// Parse the code for the expression from tags
        /// </summary>
        /// <param name="code">Code to parse for expression</param>
        protected String ParseTags(String code)
        {
            // Sort 
            _eventTags.Sort(new TagComparer());

            // Call function definitions
            // -----------------------------
            // Add modifier access and function definition
            // What will contain our new properties
            Int32 tagsCount = _eventTags.Count;
            // Replacement runs in the sorted order from TagComparer. A tag expression that is a
            // substring of another must not be replaced first, or it would break the longer one.
            // The index written here must match the slot in the props array built by ParsedCode,
            // because both use the same sorted _eventTags.
            for (Int32 counter = 0; counter < tagsCount; counter++)
                code = code.Replace(_eventTags[counter], "Dynamic_Tag_Var_For_Script[" + counter + "]");

            // Function return
            return code;
        }

        /// <summary>
        /// SetExprParams
        /// </summary>
        protected override void SetExprParams()
        {
            if (m_lParametersNames == null)
                m_lParametersNames = new List<String>();

            if (m_lParametersTypes == null)
                m_lParametersTypes = new List<String>();

            // Add the screen variable properties register
            if ((m_lParametersNames.Contains("Dynamic_Tag_Var_For_Script") == false))
            {
                // Add properties variables names
                m_lParametersNames.Insert(0, "Dynamic_Tag_Var_For_Script");

                // Set array type            
                m_lParametersTypes.Insert(0, "ITagProperty[]");
            }
            else
                // Set type for script screen
                m_lParametersTypes[m_lParametersNames.IndexOf("Dynamic_Tag_Var_For_Script")] = "ITagProperty[]";

            // Function parameters
            SetParams();
        }

        /// <summary>
        /// Execute method
        /// This method is to handle updated to old multi tag event
        /// </summary>
        /// <param name="lst">List of parameters for compiled function</param>
        public override Object Execute(object[] lst)
        {
            // Static strings and not compiled expressions are not evaluated
            if ((_isStringConstant == true) || (CompiledObject == null))
                return SourceCode;

            // Keep the parameters of the last execution
            if ((lst != null) && (lst.Length > 0))
                m_lastExecutionParams = lst;

            // Re-checks the tag subscriptions before every evaluation, so the compiled tag list
            // and the subscribed set stay in step. It uses the stored parameters when a call
            // passes none.
            UpdateRegisteredEvents(m_lastExecutionParams != null ? m_lastExecutionParams : lst, false);

            // Get the execution parameters based on the type
            object[] parameters = this.getExecutionParameters(m_lastExecutionParams != null ? m_lastExecutionParams : lst);

            // Execute expression and get result
            Object ret = base.Execute(parameters);
            // A null result sets no new _lastResultLg, so listeners are told every time a null
            // follows a non-null stored result, not only on the first one.
            if (ret == null)
            {
                if (_lastResultLg == null)
                    return "";

                // Dispatch changes
                if (PropertyChanged != null)
                    PropertyChanged(this, null);

                return "";
            }

            // Evaluate if object supports the IComparable interface
            // Compare both expressions result new against old
            // To determine the changes
            IComparable toCompare = ret as IComparable;
            // Results that cannot be compared are returned without being stored and without
            // notification.
            if (toCompare == null)
                return ret;

            Boolean print = false;
            try
            {
                // InvalidResult always notifies, so a result that stays invalid is re-sent on
                // every run.
                if (ret.ToString() == InvalidResult)
                    print = true;
                else
                    print = toCompare.CompareTo(_lastResultLg) != 0;
            }
            catch (Exception)
            {
                // CompareTo throws when the old result has a different runtime type. The old value
                // is then turned into the new type through its string form. For example, an old
                // "5" string becomes int 5 when compared with a new int 5.
                TypeConverter converter = TypeDescriptor.GetConverter(toCompare.GetType());
                if (ret.ToString() == InvalidResult)
                    print = true;
                else if (_lastResultLg == null)
                    print = true;
                else
                {
                    try
                    {
                        print = toCompare.CompareTo(converter.ConvertFromString(_lastResultLg.ToString())) != 0;
                    }
                    catch (Exception)
                    {
                        // An old value that cannot take the new type counts as a change
                        print = true;
                    }
                }
            }

            // Now keep the value and notify it
            if (print == true)
            {
                // The stored result changes only when a change is seen, so the next comparison is
                // against the last value that was notified.
                this._lastResultLg = ret;

                // Dispatch changes
                if (PropertyChanged != null)
                    PropertyChanged(this, null);
            }

            return ret;
        }

        /// <summary>
        /// Evaluate parameters list based on expression type
        /// </summary>
        /// <param name="lst">List of parameters</param>
        /// <returns></returns>
        protected virtual object[] getExecutionParameters(Object[] lst)
        {
            // Create call to compiled object
            Object[] parameters = new object[1];

            // Assigns value to subscribed properties
            if ((SourceCode.Contains("@") == true) && (_subscribedProperties != null))
                parameters[0] = _subscribedProperties;

            // Return evaluated parameters
            return parameters;
        }

        /// <summary>
        /// Evaluate events subscription
        /// </summary>
        /// <param name="eng">Engine that creates the events</param>
        /// <param name="obj">Information linked to the event</param>
        /// <param name="id">Identifier of the event</param>
        /// <param name="activate">True to subscribe, false to unsubscribe</param>
        public override void Subscribe(IEngine eng, Object obj, Int32 id, Boolean activate)
        {
            // The engine is stored even when the subscription state does not change.
            _engine = eng;

            // Nothing to do if subscription state does not change
            if (activate == _isSubscribed)
                return;

            // The flag is set before the work is done, so a repeated call with the same state
            // returns early at the check above.
            _isSubscribed = activate;

            if (activate == false)
            {
                // Unsubscribe current subscription
                if (_subscribedProperties != null)
                {
                    for (int i = 0; i < _subscribedProperties.Length; i++)
                    {
                        ITagProperty t = _subscribedProperties[i];
                        if (t != null)
                            t.Subscribe(_ev, false, false);
                    }

                    // Clearing the set makes the next activation resubscribe from the compiled tag
                    // list.
                    _subscribedProperties = null;
                }

                // Remove event object
                if (_ev != null)
                {
                    // The event object is recreated on the next activation, with the obj and id
                    // given to that call.
                    _ev.Dispose();
                    _ev = null;
                }

                return;
            }

            // If no events then create one
            if (_ev == null)
            {
                // Create one private event to reuse as valve
                _ev = _engine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                _ev.Info = obj;
                _ev.Id = id;
            }

            // Event reference for tags
            if (HasTagExpression == false)
                return;

            // Without earlier parameters, a one-slot array is passed. It matches the one-element
            // shape that getExecutionParameters builds.
            UpdateRegisteredEvents(m_lastExecutionParams != null ? m_lastExecutionParams : new object[1], false);
        }

        /// <summary>
        /// Get the list of properties linked to logical expression
        /// </summary>
        /// <param name="lst">List of properties to be linked</param>
        public ITagProperty[] GetTagProperties(object[] lst)
        {
            return null;
        }

        /// <summary>
        /// Write the value received by console in the tag
        /// </summary>
        /// <param name="newValue">Value to write on the tag</param>
        /// <returns>True if value handled, false if there is no tag to assign</returns>
        public bool Write(Object newValue)
        {
            // Assign new value to first tag coming from expression
            if (_assignValueToFirstTag == false)
                return false;

            // If has compiled propeties and this object will assign value to the first one
            if ((_subscribedProperties == null) || (_subscribedProperties.Length == 0))
                return false;

            // Value of the tag to convert
            Int32 intensity = 0;
            Double valueDbl = 0;
            bool valueBool = false;
            DateTime valueDateTime;

            //
            // Try to convert expression to first tag value
            //
            if (_subscribedProperties[0].Tag is TagInt)
            {
                // When the tag's runtime type does not match its class, the value is dropped but
                // true is still returned. The write counts as handled, and the caller should not
                // try another target.
                if (_subscribedProperties[0].Type != EnumTagType.Integer)
                    return true;

                // Only the int check is made here. The string form of newValue is what gets
                // written. For example, "12" passes and is written as "12", while "12.5" writes
                // nothing.
                if (Int32.TryParse(newValue.ToString(), out intensity) == true)
                    _subscribedProperties[0].ValueScript = (ScriptVar)newValue.ToString();
            }
            else
                if (_subscribedProperties[0].Tag is TagFloat)
                {
                    if (_subscribedProperties[0].Type != EnumTagType.Float)
                        return true;

                    if (Double.TryParse(newValue.ToString(), out valueDbl) == true)
                        _subscribedProperties[0].ValueScript = (ScriptVar)(newValue.ToString());
                }
                else 
                    if (_subscribedProperties[0].Tag is TagBool)
                    {
                        if (_subscribedProperties[0].Type != EnumTagType.Boolean)
                            return true;

                        // Bool tags also take numbers, where zero means false and anything else
                        // means true. For example, "0" gives false and "2.5" gives true. Text that
                        // cannot be parsed writes nothing.
                        if (Boolean.TryParse(newValue.ToString(), out valueBool) == true)
                            _subscribedProperties[0].ValueScript = (ScriptVar)(newValue.ToString());
                        else
                            if (Int32.TryParse(newValue.ToString(), out intensity) == true)
                            {
                                if (intensity == 0)
                                    _subscribedProperties[0].ValueScript = (ScriptVar)false;
                                else
                                    _subscribedProperties[0].ValueScript = (ScriptVar)true;
                            }
                            else
                                if (Double.TryParse(newValue.ToString(), out valueDbl) == true)
                                {
                                    if (valueDbl == 0)
                                        _subscribedProperties[0].ValueScript = (ScriptVar)false;
                                    else
                                        _subscribedProperties[0].ValueScript = (ScriptVar)true;
                                }
                    }
                    else
                        if (_subscribedProperties[0].Tag is TagDateTime)
                        {
                            if (_subscribedProperties[0].Type != EnumTagType.DateTime)
                                return true;

                            // A DateTime value is written directly. Other values have to parse as
                            // a date, or nothing is written.
                            if ((newValue is DateTime) == true)
                                _subscribedProperties[0].ValueDateTime = (DateTime)newValue;
                            else
                                if (DateTime.TryParse(newValue.ToString(), out valueDateTime) == true)
                                    _subscribedProperties[0].ValueDateTime = valueDateTime;
                        }
                        else
                            _subscribedProperties[0].ValueScript = (ScriptVar)newValue.ToString();

            // True means a first tag existed and was tried, even when conversion failed and
            // nothing was written.
            return true;
        }

        /// <summary>
        /// This is the last result obtained for the execution in the logical expression
        /// </summary>
        public Object LastResult
        {
            get
            {
                return _lastResultLg;
            }
        }

        /// <summary>
        /// Value for last execution made
        /// </summary>
        public Boolean LastResultBool
        {
            get
            {
                // Reading before any non-null result has been stored throws instead of returning a
                // default.
                if (_lastResultLg == null)
                    throw new ExprNotExecutedExpection();

                // Convert to boolean if possible
                if (_lastResultLg is ScriptVar)
                    return Convert.ToBoolean(_lastResultLg);

                // Evaluate if expression is invalid
                if (_lastResultLg.ToString() == InvalidResult)
                    return false;

                // Last execution was positive
                return (Boolean)Convert.ChangeType(_lastResultLg, typeof(Boolean));
            }
        }

        /// <summary>
        /// Indicates if expression is a static string (not evaluated)
        /// </summary>
        public Boolean IsStringConstant
        {
            get
            {
                return _isStringConstant;
            }
            set
            {
                _isStringConstant = value;
            }
        }

        /// <summary>
        /// Flags that indicates if we want to assign value to the first tag of the expression
        /// </summary>
        public Boolean AssignValueToFirstTag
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
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Event to track property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Register event to watch for changes on this property
        /// </summary>
        /// <param name="handler">Handler to be called on property changed</param>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // Removing the handler before adding it keeps any handler with the same method from
            // being added twice.
            if (PropertyChanged == null)
                PropertyChanged += handler;
            else
            {
                // First remove the handler
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
            }
        }

        /// <summary>
        /// Unregister event to watch for changes on this property
        /// </summary>
        /// <param name="handler">Handler to be called on property changed</param>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // This is cause one memory leakage if not
            // handled outside this class
            if (PropertyChanged == null)
                return;

            int i = 0;
            Delegate[] objs = PropertyChanged.GetInvocationList();
            while (i < objs.Length)
            {
                // Handlers are matched by method only, not by target. A handler of the same method
                // on another instance is removed as well, and it is removed once for each matching
                // entry.
                if (objs[i].Method == handler.Method)
                    PropertyChanged -= handler;

                i++;
            }
        }
        #endregion

        /// <summary>
        /// Flags that this expression has never been executed before
        /// </summary>
        public bool FirstExecution
        {
            get
            {
                return false;
            }
        }
    }
    #endregion
}
