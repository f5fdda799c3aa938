/*
 * Turns an item expression into compilable code and manages the tag subscriptions it implies.
 * ParsedCode wraps the user code as a function whose first three parameters are a tag-property
 * array, "val" and "index", then appends two generated methods that build arrays of tag and
 * screen-tag properties. After compilation, the UpdateRegistered methods and GetTagProperties look
 * those generated methods up in Methods and invoke them on CompiledObject. The index taken from a
 * two-element argument list picks the tags. The results are cached in _subscribedProperties and
 * _subscribedScreenTags, and getExecutionParameters passes that tag cache as the function's first
 * argument.
 */
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using ConfigSuite.Internationalization;

namespace Kernel.Logic
{
    [DataContract(Name = "GLogicalExprItem", Namespace = "Kernel.Logic")]
    public class GLogicalExprItem: GLogicalExpr
    {
        /// <summary>
        /// Name of the parameter carrying the item value; code equal to exactly this name makes the
        /// UpdateRegistered methods run even when no tags were found in the code.
        /// </summary>
        public const string DEFAULT_ITEM_EXPR_CODE = "val";
        /// <summary>
        /// Name of the integer parameter; the generated retrieval methods also declare a local with
        /// this name, so tag expressions can use it.
        /// </summary>
        public const string DEFAULT_ITEM_EXPR_INDEX_PARAMETER = "index";
        /// <summary>
        /// When the code contains this text, old subscriptions are left in place before new ones
        /// are added.
        /// </summary>
        public const string DEFAULT_ITEM_EXPR_INDEX_POSITION = "[index]";

        [DataMember(Name = "ItemReferenceType")]
        protected EnumLogicalExprItemReferenceType m_eReferenceType;

        private bool disposed;

        public EnumLogicalExprItemReferenceType ReferenceType
        {
            get { return m_eReferenceType; }
            set { m_eReferenceType = value; }
        }

        /// <summary>
        /// Makes slots 0, 1 and 2 of the three parallel parameter lists hold the tag array, "val"
        /// and "index", each with line value 1. A name already present keeps its position and only
        /// has its type and line overwritten.
        /// </summary>
        protected override void SetExprParams()
        {            
            if (m_lParametersNames == null)
                m_lParametersNames = new List<string>();

            if (m_lParametersTypes == null)
                m_lParametersTypes = new List<string>();

            if (m_lParametersNames.Contains("Dynamic_Tag_Var_For_Script"))
            {
                m_lParametersTypes[m_lParametersNames.IndexOf("Dynamic_Tag_Var_For_Script")] = "ITagProperty[]";
                m_lParametersLines[m_lParametersNames.IndexOf("Dynamic_Tag_Var_For_Script")] = 1;
            }
            else
            {
                // Inserting at 0, then 1, then 2 keeps the order when starting from empty lists;
                // the parameters built earlier shift right.
                m_lParametersNames.Insert(0, "Dynamic_Tag_Var_For_Script");
                m_lParametersTypes.Insert(0, "ITagProperty[]");
                m_lParametersLines.Insert(0, 1);
            }

            if (m_lParametersNames.Contains(DEFAULT_ITEM_EXPR_CODE))
            {
                m_lParametersTypes[m_lParametersNames.IndexOf(DEFAULT_ITEM_EXPR_CODE)] = "object";
                m_lParametersLines[m_lParametersNames.IndexOf(DEFAULT_ITEM_EXPR_CODE)] = 1;
            }
            else
            {
                m_lParametersNames.Insert(1, DEFAULT_ITEM_EXPR_CODE);
                m_lParametersTypes.Insert(1, "object");
                m_lParametersLines.Insert(1, 1);
            }

            if (m_lParametersNames.Contains(DEFAULT_ITEM_EXPR_INDEX_PARAMETER))
            {
                m_lParametersTypes[m_lParametersNames.IndexOf(DEFAULT_ITEM_EXPR_INDEX_PARAMETER)] = "int";
                m_lParametersLines[m_lParametersNames.IndexOf(DEFAULT_ITEM_EXPR_INDEX_PARAMETER)] = 1;
            }
            else
            {
                m_lParametersNames.Insert(2, DEFAULT_ITEM_EXPR_INDEX_PARAMETER);
                m_lParametersTypes.Insert(2, "int");
                m_lParametersLines.Insert(2, 1);
            }

            SetParams();
        }

        /// <summary>
        /// Builds the argument array to match the order set by SetExprParams. A two-element list
        /// [value, index] becomes [_subscribedProperties, value, index]. Any other list, including
        /// null, yields only the tag array.
        /// </summary>
        protected override object[] getExecutionParameters(object[] lst)
        {
            object[] parameters;
            if (lst != null && lst.Length == 2)
            {
                parameters = new object[3];
                parameters[0] = _subscribedProperties;                
                parameters[1] = lst[0];
                parameters[2] = lst[1];
            }
            else
            {
                parameters = new object[1];
                parameters[0] = _subscribedProperties;                
            }

            return parameters;
        }

        public GLogicalExprItem(string parentObjectName):base(parentObjectName)
        {
            FunctionSignature = "";
        }

        public GLogicalExprItem(string parentObjectName, string serviceName) : base(parentObjectName, serviceName, true)
        {
            this.FunctionSignature = "";
        }

        /// <summary>
        /// Splits on every character that is neither a word character nor an underscore and looks
        /// for a whole token. For example, "val*2" gives tokens "val" and "2" and returns true,
        /// while "value+1" returns false.
        /// </summary>
        protected override bool checkParameters(string code)
        {
            if (string.IsNullOrEmpty(code))
                return false;

            return Regex.Split(code, "[^_\\w]").Any(tok => tok == "val" || tok == "index");
        }

        public override string ParsedCode
        {
            get
            {
                // Outside runtime, empty code or a string constant produces no code at all.
                if ((string.IsNullOrEmpty(_code) || _isStringConstant) && !ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                    return "";

                // The lists are rebuilt on every read so that SetExprParams starts from empty
                // lists and inserts the three fixed parameters at 0, 1 and 2.
                m_lParametersNames = new List<string>();
                m_lParametersTypes = new List<string>();
                m_lParametersLines = new List<int>();

                SetReturnType("object");
                SetExprParams();

                string result = Parse(_code);

                result = GetFunctionFromCode(result, false);
                
                // Read after GetFunctionFromCode, which is where the function name and parameter
                // text used here are produced.
                FunctionSignature = string.Format("{0} {1}{2}", _retType, this._functionName, _funcParams);

                // Tag parsing runs on the wrapped function and fills _eventTags and
                // _screenTagsPropCall, which the generated methods below are built from.
                result = ParseTags(result);
                result = ParseScreenTags(result);

                StringBuilder sb = new StringBuilder(result);               
                
                // Generates a method returning one slot per event tag expression. With two tags it
                // emits "props[0] = ...;" and "props[1] = ...;" into an array of length 2.
                sb.AppendLine("public ITagProperty[] " + this.RetrieveTagsName + "(object param)");
                sb.AppendLine("{");                

                int nTags = _eventTags.Count;
                                               
                int i;

                sb.AppendLine(String.Format("\tITagProperty[] props = new ITagProperty[{0}];", nTags));

                if (nTags > 0)
                {
                    // A param that is null or not an integer leaves index at 0, because the parse
                    // error is swallowed.
                    sb.AppendLine("\tint index = 0;");
                    sb.AppendLine("\ttry");
                    sb.AppendLine("\t{");
                    sb.AppendLine("\t\tif (param != null)");
                    sb.AppendLine("\t\t\tindex = Int32.Parse(param.ToString());");
                    sb.AppendLine("\t}");
                    sb.AppendLine("\tcatch(Exception)");
                    sb.AppendLine("\t{ }");
                    sb.AppendLine("");

                    // If one assignment throws, that slot and any after it stay null and the
                    // partly filled array is still returned.
                    sb.AppendLine("\ttry");
                    sb.AppendLine("\t\t{");

                    for (i = 0; i < nTags; i++)
                    {
                        sb.AppendLine($"\t\t\tprops[{i}] = {_eventTags[i]};");
                    }

                    sb.AppendLine("\t\t}");
                    sb.AppendLine("\t\tcatch(Exception)");
                    sb.AppendLine("\t\t{ }");
                }

                sb.AppendLine("\treturn props;");
                sb.AppendLine("}");

                // Same shape as the event-tag method, but filled from the screen-tag property
                // calls.
                sb.AppendLine("public ITagProperty[] " + this.RetrieveScreenTagsName + "(object param)");
                sb.AppendLine("{");

                nTags = _screenTagsPropCall.Count;
                
                sb.AppendLine(String.Format("\tITagProperty[] props = new ITagProperty[{0}];", nTags));

                if (nTags > 0)
                {
                    sb.AppendLine("\tint index = 0;");
                    sb.AppendLine("\ttry");
                    sb.AppendLine("\t{");
                    sb.AppendLine("\t\tif (param != null)");
                    sb.AppendLine("\t\t\tindex = Int32.Parse(param.ToString());");
                    sb.AppendLine("\t\t}");
                    sb.AppendLine("\t\tcatch(Exception)");
                    sb.AppendLine("\t\t{ }");
                    sb.AppendLine("");

                    sb.AppendLine("\t\ttry");
                    sb.AppendLine("\t\t{");

                    for (i = 0; i < nTags; i++)
                    {
                        sb.AppendLine($"\t\t\tprops[{i}] = {_screenTagsPropCall[i]};");
                    }

                    sb.AppendLine("\t\t}");
                    sb.AppendLine("\t\tcatch(Exception)");
                    sb.AppendLine("\t\t{ }");
                }

                sb.AppendLine("\treturn props;");
                sb.AppendLine("}");

                return sb.ToString();

            }
        }
        
        /// <summary>
        /// Gets the current tag properties from the compiled retrieval method and moves the
        /// expression's subscriptions to them. If the code has no tags, it goes on only when the
        /// code is exactly "val" and the reference type is Tag.
        /// </summary>
        public override void UpdateRegisteredEvents(object[] lst, bool forceSendProperties)
        {
            if (Methods == null)
                return;

            if (!Methods.ContainsKey(this.RetrieveTagsName) || Methods[this.RetrieveTagsName] == null)
                return;

            if (_eventTags == null || _eventTags.Count == 0)
            {
                if (!_code.Equals(GLogicalExprItem.DEFAULT_ITEM_EXPR_CODE) || this.ReferenceType != EnumLogicalExprItemReferenceType.Tag)
                    return;
            }

            try
            {
                // The compiled method receives a single argument, the index taken from lst, so the
                // tags it returns can differ per index.
                ITagProperty[] tmp = (ITagProperty[])Methods[this.RetrieveTagsName].Invoke(this.CompiledObject, getInvokeParameters(lst));

                if (tmp.Length == 0)
                    return;

                // On the first successful call the result is only cached. If the expression is not
                // yet subscribed, the method stops there.
                bool needupdate = _subscribedProperties == null;

                if (_subscribedProperties == null)
                    _subscribedProperties = tmp;

                if (!_isSubscribed)
                    return;

                if (!needupdate)
                {
                    // The arrays are compared slot by slot with != on ITagProperty, so a different
                    // instance in any slot triggers a resubscription.
                    for (int i = 0; i < tmp.Length; i++)
                    {
                        if (_subscribedProperties[i] != tmp[i])
                        {
                            needupdate = true;
                        }
                    }
                }

                if (needupdate)
                {
                    // On a first call the cache and tmp are the same array, so the same tags are
                    // unsubscribed and then subscribed again.
                    if (!_code.Contains(DEFAULT_ITEM_EXPR_INDEX_POSITION))
                    {
                        foreach (ITagProperty tag in _subscribedProperties)
                        {
                            if (tag != null)
                            {
                                tag.Subscribe(_ev, false, false);
                            }
                        }
                    }

                    _subscribedProperties = tmp;

                    // Null slots, left by failed assignments in the generated method, are skipped.
                    foreach (ITagProperty tag in _subscribedProperties)
                    {
                        if (tag != null)
                        {
                            tag.Subscribe(_ev, true, forceSendProperties);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure, including one from invoking the compiled method, is logged and not
                // rethrown. The inner exception's message is added in braces when present.
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Other, 
                    string.Format(StringTable.LogicalUnit_ErrorTagScubscription, (exc.InnerException != null) ? " { " + exc.InnerException.Message + " }" : string.Empty), 
                    exc);
            }
        }

        /// <summary>
        /// Mirrors UpdateRegisteredEvents for screen tags and caches into _subscribedScreenTags.
        /// When no screen tags were found, it goes on only for code "val" with reference type
        /// ScreenTag.
        /// </summary>
        public override void UpdateRegisteredScreenTags(object[] lst, bool forceSendProperties)
        {
            if (Methods == null)
                return;

            if (!Methods.ContainsKey(this.RetrieveScreenTagsName) || Methods[this.RetrieveScreenTagsName] == null)
                return;

            if (_screenTags == null || _screenTags.Count == 0)
            {
                if (!_code.Equals(GLogicalExprItem.DEFAULT_ITEM_EXPR_CODE))
                    return;

                if (this.ReferenceType != EnumLogicalExprItemReferenceType.ScreenTag)
                    return;
            }

            try
            {
                ITagProperty[] tmp = (ITagProperty[])Methods[this.RetrieveScreenTagsName].Invoke(this.CompiledObject, getInvokeParameters(lst));

                if (tmp.Length == 0)
                    return;

                bool needupdate = _subscribedScreenTags == null;

                if (_subscribedScreenTags == null)
                    _subscribedScreenTags = tmp;

                if (!_isSubscribed)
                    return;

                if (!needupdate)
                {
                    for (int i = 0; i < tmp.Length; i++)
                    {
                        if (_subscribedScreenTags[i] != tmp[i])
                        {
                            needupdate = true;
                        }
                    }
                }

                if (needupdate)
                {
                    if (!_code.Contains(DEFAULT_ITEM_EXPR_INDEX_POSITION))
                    {
                        foreach (ITagProperty screenTag in _subscribedScreenTags)
                        {
                            if (screenTag != null)
                            {
                                screenTag.Subscribe(_ev, false, false);
                            }
                        }
                    }

                    _subscribedScreenTags = tmp;

                    foreach (ITagProperty screenTag in _subscribedScreenTags)
                    {
                        if (screenTag != null)
                        {
                            screenTag.Subscribe(_ev, true, forceSendProperties);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Unlike the event-tag version, this log entry uses the System source and adds no
                // inner-exception text.
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System,
                    StringTable.LogicalUnit_ErrorScreenTagScubscription,
                    exc);
            }
        }


        /// <summary>
        /// Returns the event-tag properties followed by the screen-tag properties for the index in
        /// lst. Null slots are kept in the result.
        /// </summary>
        public ITagProperty[] GetTagProperties(object[] lst)
        {
            List<ITagProperty> returnList = new List<ITagProperty>();

            try
            {
                ITagProperty[] res = null;
                ITagProperty[] res1 = null;

                if (Methods != null)
                {
                    if (Methods.ContainsKey(this.RetrieveTagsName))
                    {
                        if (Methods[this.RetrieveTagsName] != null)
                        {
                            res = (ITagProperty[])Methods[this.RetrieveTagsName].Invoke(this.CompiledObject, getInvokeParameters(lst));
                        }
                    }

                    if (Methods.ContainsKey(this.RetrieveScreenTagsName))
                    {
                        if (Methods[this.RetrieveScreenTagsName] != null)
                        {
                            res1 = (ITagProperty[])Methods[this.RetrieveScreenTagsName].Invoke(this.CompiledObject, getInvokeParameters(lst));
                        }
                    }

                    // Results are added only after both invocations succeed, so an exception from
                    // either one returns an empty array.
                    if (res != null)
                        returnList.AddRange(res);

                    if (res1 != null)
                        returnList.AddRange(res1);
                }
            }
            catch
            { }

            return returnList.ToArray();
        }

        /// <summary>
        /// A repeated call while already subscribed is ignored, so the base subscription runs at
        /// most once until the expression is unsubscribed.
        /// </summary>
        public override void Subscribe(Engine.IEngine eng, object obj, int id, bool activate)
        {
            if (IsSubscribed)
                return;

            base.Subscribe(eng, obj, id, activate);

        }

        /// <summary>
        /// given the function parameters, returns the function's index
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private object[] getInvokeParameters(object[] c)
        {
            // Always returns a one-element array. It holds the second element of a two-element
            // list, or null otherwise, which the generated code turns into index 0.
            object[] myparams = new object[1];
            if ((c != null ) && (c.Length == 2))
            {
                myparams[0] = c[1];
            }
            return myparams;
        }
        /// <summary>
        /// Stays empty after construction until ParsedCode is read; Dispose sets it to null.
        /// </summary>
        public string FunctionSignature { get; private set; }

        /// <summary>
        /// Clears the signature only on explicit disposal, then always defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;
            if (disposing)
            {
                FunctionSignature = null;
            }
            base.Dispose(disposing);
        }
    }
}
