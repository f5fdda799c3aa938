/*
 * Turns an item expression into generated C# source and, at runtime, uses the compiled result to
 * subscribe an event handler to tag properties. ParsedCode rebuilds the parameter lists through
 * SetExprParams so the expression function always starts with a tag-property array, the value
 * "val" and an integer "index". It then appends two generated methods that return arrays of
 * event-tag and screen-tag properties for a given index. UpdateRegisteredEvents,
 * UpdateRegisteredScreenTags and GetTagProperties call those methods through the Methods
 * dictionary on CompiledObject, so they do nothing until Methods holds an entry for them.
 * getExecutionParameters and GetCopySaveLastRead shape the argument arrays passed to the
 * expression and to the retrieval methods.
 */
namespace Kernel.Logic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using ConfigSuite;
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using Kernel.Helpers;
    using Kernel.History;
    using Kernel.Messages;
    using Kernel.Tag;
    using Kernel.Engine;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;

    /// <summary>
    ///     Logical item expression
    /// </summary>
    [DataContract(Name = "GLogicalExprItem", Namespace = "Kernel.Logic")]
    public class GLogicalExprItem : GLogicalExpr
    {
        #region Constants
        /// <summary>
        /// Identifier for the item's current value in expression code; when the whole code equals
        /// it, the subscription methods go on even with no tags.
        /// </summary>
        public const string DEFAULT_ITEM_EXPR_CODE = "val";
        public const string DEFAULT_ITEM_EXPR_INDEX_PARAMETER = "index";
        /// <summary>
        /// Literal text looked for in the code; when present, old subscriptions are not removed
        /// before the new ones are added.
        /// </summary>
        public const string DEFAULT_ITEM_EXPR_INDEX_POSITION = "[index]";
        #endregion

        #region Public Members
        /// <summary>
        ///     The reference type of the event [screen tags or tags]
        /// </summary>
        [DataMember(Name = "ItemReferenceType")]
        protected EnumLogicalExprItemReferenceType m_eReferenceType;
        /// <summary>
        /// Reference type
        /// </summary>
        public EnumLogicalExprItemReferenceType ReferenceType
        {
            get
            {
                return m_eReferenceType;
            }
            set
            {
                m_eReferenceType = value;
            }
        }


        #endregion

        #region Private Members
        /// <summary>
        ///     Method Signature
        /// </summary>
        private string m_strFunctionSignature = "";
        /// <summary>
        ///     Disposed flag
        /// </summary>
        private bool m_Disposed;
        #endregion

        #region Logical Item Method Implementation (Code)
        /// <summary>
        /// Method to parse expression params
        /// </summary>
        protected override void SetExprParams()
        {
            // m_lParametersNames and m_lParametersTypes are created here if null, but
            // m_lParametersLines is used as it stands. All three lists must stay index-aligned,
            // because every insert and overwrite below touches all three at the same position.
            if (m_lParametersNames == null)
            {
                m_lParametersNames = new List<string>();
            }

            if (m_lParametersTypes == null)
            {
                m_lParametersTypes = new List<string>();
            }

            // An existing entry only gets its type and line overwritten and keeps its position. A
            // missing one is inserted at 0, and the next two go in at 1 and 2, so with none
            // present ["a"] becomes ["Dynamic_Tag_Var_For_Script", "val", "index", "a"].
            if (m_lParametersNames.Contains("Dynamic_Tag_Var_For_Script"))
            {
                m_lParametersTypes[m_lParametersNames.IndexOf("Dynamic_Tag_Var_For_Script")] = "ITagProperty[]";
                m_lParametersLines[m_lParametersNames.IndexOf("Dynamic_Tag_Var_For_Script")] = 1;
            }
            else
            {
                m_lParametersNames.Insert(0, "Dynamic_Tag_Var_For_Script");
                m_lParametersTypes.Insert(0, "ITagProperty[]");
                m_lParametersLines.Insert(0, 1);
            }

            // The value parameter is typed object, so any item value can be passed in as the
            // second argument.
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

            // The index parameter is typed int, matching the integer that the generated retrieval
            // methods parse from their argument.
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

            // Called only after all three leading parameters are in place, so the lists it reads
            // already have the fixed leading order.
            SetParams();
        }

        /// <summary>
        /// The subscribed properties always come first, matching the ITagProperty[] parameter at
        /// position 0. Only a two-element input is passed through as val and index, so {5, 2}
        /// becomes {_subscribedProperties, 5, 2}. Null or any other length yields a one-element
        /// array holding just the properties.
        /// </summary>
        protected override object[] getExecutionParameters(object[] lst)
        {
            object[] ret;
            if (lst == null)
            {
                ret = new object[1];
                ret[0] = _subscribedProperties;
            }
            else
            {
                if (lst.Length == 2)
                {
                    ret = new object[3];
                    ret[0] = _subscribedProperties;
                    ret[1] = lst[0];
                    ret[2] = lst[1];
                }
                else
                {
                    ret = new object[1];
                    ret[0] = _subscribedProperties;
                }
            }
            return ret;
        }


        /// <summary>
        /// Logical expr item constructor
        /// </summary>
        /// <param name="parentObjectName">The parents object name</param>
        public GLogicalExprItem(string parentObjectName)
            : base(parentObjectName)
        {
            m_strFunctionSignature = "";
        }
        public GLogicalExprItem(string parentObjectName, string serviceName)
            : base(parentObjectName, serviceName, true)
        {
            m_strFunctionSignature = "";
        }

        /// <summary>
        /// Checks if the parameters inside the expression are consistent
        /// </summary>
        /// <param name="code">The code</param>
        /// <returns>True if the parameters are consistent</returns>
        protected override bool checkParameters(string code)
        {
            // code must exist
            if (string.IsNullOrEmpty(code))
                return false;

            // get the code identifiers
            string[] tokens = Regex.Split(code, "[^_\\w]");
            // check if code contains code identifier
            return tokens.Any(tok => tok == DEFAULT_ITEM_EXPR_CODE || tok == DEFAULT_ITEM_EXPR_INDEX_PARAMETER);
        }
        /// <summary>
        /// Parsed code property
        /// </summary>
        public override string ParsedCode
        {
            get
            {
                string c;

                // Outside runtime, empty or string-constant code produces an empty string. At
                // runtime, code generation goes on for these cases as well.
                if (string.IsNullOrEmpty(_code) || _isStringConstant)
                {
                    if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                    {
                        return "";
                    }
                }

                // The lists are recreated on every read, so SetExprParams always inserts the three
                // leading parameters into empty lists and never finds leftovers from a previous
                // parse.
                m_lParametersNames = new List<string>();
                m_lParametersTypes = new List<string>();
                m_lParametersLines = new List<int>();

                // define return type
                SetReturnType("object");

                // handle custom code
                SetExprParams();

                // The signature is captured after the function is extracted but before the tag
                // rewrites. It is the return type, then a space, then the name immediately
                // followed by the parameter text.
                c = Parse(_code);

                c = GetFunctionFromCode(c, false);

                m_strFunctionSignature =
                    string.Format("{0} {1}{2}", _retType, _functionName, _funcParams);

                // The generated methods below enumerate _eventTags and _screenTagsPropCall, so
                // those collections must reflect this parse by the time they are read.
                c = ParseTags(c);

                c = ParseScreenTags(c);

                // unpack tags in return type
                StringBuilder methodCode = new StringBuilder(c);

                // get function invokation code
                methodCode.AppendLine(string.Concat("public ITagProperty[] ", RetrieveTagsName, "(object param)"));
                methodCode.AppendLine("{");

                // The generated method sizes its array to the tag count and parses its argument as
                // index, leaving index at 0 if parsing fails. It then assigns each slot from the
                // tag's expression text, which may refer to index. With two tags it declares
                // ITagProperty[2] and fills props[0] and props[1]. An exception during assignment
                // is swallowed and leaves the later slots null. With zero tags it returns an empty
                // array.
                int nTagsCount = _eventTags.Count;
                methodCode.AppendLine(string.Format("\tITagProperty[] props = new ITagProperty[{0}];", nTagsCount));
                if (nTagsCount > 0)
                {
                    methodCode.AppendLine("\tint index = 0;");
                    methodCode.AppendLine("\ttry");
                    methodCode.AppendLine("\t{");
                    methodCode.AppendLine("\t\tif (param != null)");
                    methodCode.AppendLine("\t\t\tindex = Int32.Parse(param.ToString());");
                    methodCode.AppendLine("\t}");
                    methodCode.AppendLine("\tcatch(Exception)");
                    methodCode.AppendLine("\t{ }");
                    methodCode.AppendLine("");
                    methodCode.AppendLine("\ttry");
                    methodCode.AppendLine("\t\t{");

                    for (int i = 0; i < nTagsCount; i++)
                    {
                        methodCode.AppendLine(string.Format("\t\t\tprops[{0}] = {1};", i, _eventTags[i]));
                    }

                    methodCode.AppendLine("\t\t}");
                    methodCode.AppendLine("\t\tcatch(Exception)");
                    methodCode.AppendLine("\t\t{ }");
                }
                methodCode.AppendLine("\treturn props;");
                methodCode.AppendLine("}");

                methodCode.AppendLine("public ITagProperty[] " + RetrieveScreenTagsName + "(object param)");
                methodCode.AppendLine("{");

                // Same generated structure as the event-tag method, built from _screenTagsPropCall
                // instead of _eventTags.
                nTagsCount = _screenTagsPropCall.Count;
                methodCode.AppendLine(string.Format("\tITagProperty[] props = new ITagProperty[{0}];", nTagsCount));

                if (nTagsCount > 0)
                {
                    methodCode.AppendLine("\tint index = 0;");
                    methodCode.AppendLine("\ttry");
                    methodCode.AppendLine("\t{");
                    methodCode.AppendLine("\t\tif (param != null)");
                    methodCode.AppendLine("\t\t\tindex = Int32.Parse(param.ToString());");
                    methodCode.AppendLine("\t\t}");
                    methodCode.AppendLine("\t\tcatch(Exception)");
                    methodCode.AppendLine("\t\t{ }");
                    methodCode.AppendLine("");
                    methodCode.AppendLine("\t\ttry");
                    methodCode.AppendLine("\t\t{");

                    for (int i = 0; i < nTagsCount; i++)
                    {
                        methodCode.AppendLine(string.Format("\t\t\tprops[{0}] = {1};", i, _screenTagsPropCall[i]));
                    }
                    methodCode.AppendLine("\t\t}");
                    methodCode.AppendLine("\t\tcatch(Exception)");
                    methodCode.AppendLine("\t\t{ }");
                }
                methodCode.AppendLine("\treturn props;");
                methodCode.AppendLine("}");

                return methodCode.ToString(); // return code
            }
        }
        #endregion

        #region Logical Item Event Handling Implementation (Model/View)

        /// <summary>
        /// Refreshes the event handler's subscriptions by asking the compiled retrieval method
        /// which properties the expression refers to for the index in lst.
        /// </summary>
        public override void UpdateRegisteredEvents(object[] lst, bool forceSendProperties)
        {
            // Only performed if an invokable method exists in the compiled library
            if (Methods == null || !Methods.ContainsKey(RetrieveTagsName) || Methods[RetrieveTagsName] == null)
                return;

            // With no event tags, the method continues only when the code is exactly "val" and the
            // reference type is Tag.
            if (_eventTags == null || _eventTags.Count == 0)
            {
                if (!_code.Equals(DEFAULT_ITEM_EXPR_CODE) || m_eReferenceType != EnumLogicalExprItemReferenceType.Tag)
                    return;
            }

            try
            {
                // lst is reduced to its second element, which the generated method parses as
                // index.
                ITagProperty[] _subscribedPropertiesNew = (ITagProperty[])Methods[RetrieveTagsName].Invoke(CompiledObject, GetCopySaveLastRead(lst));
                // An empty result leaves the current subscriptions untouched.
                if (_subscribedPropertiesNew.Length == 0)
                    return;

                // On the first call the new array is cached even when not subscribed. If
                // subscribed at that point, the unsubscribe step below runs over the same array
                // that is then subscribed again.
                bool bChanged = _subscribedProperties == null;

                if (bChanged)
                {
                    _subscribedProperties = _subscribedPropertiesNew;
                }

                if (!_isSubscribed)
                    return;

                if (!bChanged)
                {
                    // The slots are compared by reference, and any differing slot marks a change.
                    for (int i = 0; i < _subscribedPropertiesNew.Length; i++)
                    {
                        if (_subscribedProperties[i] != _subscribedPropertiesNew[i])
                        {
                            bChanged = true;
                        }
                    }
                }

                if (!bChanged)
                    return;

                // Without "[index]" in the code, the previous properties are unsubscribed before
                // the new set is subscribed. With it, the earlier subscriptions stay in place.
                if (!_code.Contains(DEFAULT_ITEM_EXPR_INDEX_POSITION))
                {
                    // unsubscribe
                    foreach (var pt in _subscribedProperties)
                    {
                        if (pt != null)
                            pt.Subscribe(_ev, false, false);
                    }
                }

                _subscribedProperties = _subscribedPropertiesNew;

                // subscribe
                foreach (var pt in _subscribedProperties)
                {
                    if (pt != null)
                        pt.Subscribe(_ev, true, forceSendProperties);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than rethrown. The message includes the inner
                // exception's text in braces when there is one.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, string.Format(StringTable.LogicalUnit_ErrorTagScubscription, ex.InnerException != null ? " { " + ex.InnerException.Message + " }" : string.Empty), ex);
            }
        }

        /// <summary>
        /// Mirrors UpdateRegisteredEvents for screen tags, with three differences. It requires the
        /// ScreenTag reference type for plain "val" code, it caches into _subscribedScreenTags, and
        /// it logs without the inner message.
        /// </summary>
        public override void UpdateRegisteredScreenTags(object[] lst, bool forceSendProperties)
        {
            if (Methods == null || !Methods.ContainsKey(RetrieveScreenTagsName) || Methods[RetrieveScreenTagsName] == null)
                return;

            if (_screenTags == null || _screenTags.Count == 0)
            {
                if (!_code.Equals(DEFAULT_ITEM_EXPR_CODE) || m_eReferenceType != EnumLogicalExprItemReferenceType.ScreenTag)
                    return;
            }

            try
            {
                ITagProperty[] _subscribedPropertiesNew = (ITagProperty[])Methods[RetrieveScreenTagsName].Invoke(CompiledObject, GetCopySaveLastRead(lst));

                if (_subscribedPropertiesNew.Length == 0)
                    return;

                bool bChanged = _subscribedScreenTags == null;

                if (bChanged)
                {
                    _subscribedScreenTags = _subscribedPropertiesNew;
                }

                if (!_isSubscribed)
                    return;

                if (!bChanged)
                {
                    for (int i = 0; i < _subscribedPropertiesNew.Length; i++)
                    {
                        if (_subscribedScreenTags[i] != _subscribedPropertiesNew[i])
                        {
                            bChanged = true;
                        }
                    }
                }

                if (!bChanged)
                    return;

                if (!_code.Contains(DEFAULT_ITEM_EXPR_INDEX_POSITION))
                {
                    // unsubscribe
                    foreach (var pt in _subscribedScreenTags)
                    {
                        if (pt != null)
                            pt.Subscribe(_ev, false, false);
                    }
                }

                _subscribedScreenTags = _subscribedPropertiesNew;

                // subscribe
                foreach (var pt in _subscribedScreenTags)
                {
                    if (pt != null)
                        pt.Subscribe(_ev, true, forceSendProperties);
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.LogicalUnit_ErrorScreenTagScubscription, ex);
            }
        }

        /// <summary>
        /// Returns the event-tag properties followed by the screen-tag properties, null slots
        /// included. Both methods are invoked before anything is added, so an exception in either
        /// gives an empty array.
        /// </summary>
        public ITagProperty[] GetTagProperties(object[] lst)
        {
            List<ITagProperty> ret = new List<ITagProperty>();
            try
            {
                ITagProperty[] tagProperties = null;
                ITagProperty[] screenTagProperties = null;

                if (Methods != null && Methods.ContainsKey(RetrieveTagsName) && !(Methods[RetrieveTagsName] == null))
                    tagProperties = (ITagProperty[])Methods[RetrieveTagsName].Invoke(CompiledObject, GetCopySaveLastRead(lst));

                if (Methods != null && Methods.ContainsKey(RetrieveScreenTagsName) && !(Methods[RetrieveScreenTagsName] == null))
                    screenTagProperties = (ITagProperty[])Methods[RetrieveScreenTagsName].Invoke(CompiledObject, GetCopySaveLastRead(lst));

                if (tagProperties != null)
                    ret.AddRange(tagProperties);

                if (screenTagProperties != null)
                    ret.AddRange(screenTagProperties);
            }
            catch
            {
            }
            return ret.ToArray();
        }

        #endregion

        #region Execution
        /// <summary>
        /// A second call while already subscribed is ignored, so the base subscription runs at most
        /// once until IsSubscribed is cleared.
        /// </summary>
        public override void Subscribe(IEngine eng, object obj, int id, bool activate)
        {
            if (IsSubscribed)
                return;

            base.Subscribe(eng, obj, id, activate);
        }
        #endregion

        /// <summary>
        /// Always builds a new one-element array and never copies c as a whole. {5, 2} becomes {2},
        /// which the retrieval methods read as index 2. Any other input gives {null}, which they
        /// treat as index 0.
        /// </summary>
        private object[] GetCopySaveLastRead(object[] c)
        {
            object[] objects;
            if (c != null && c.Length == 2)
            {
                objects = new object[1];
                objects[0] = c[1];
            }
            else
            {
                objects = new object[1];
            }
            return objects;
        }
        /// <summary>
        /// Function Signature Property
        /// </summary>
        public string FunctionSignature
        {
            get
            {
                return m_strFunctionSignature;
            }
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing">Disposing</param>
        protected override void Dispose(bool disposing)
        {
            // An early return is taken when the flag is set. The signature is cleared only on an
            // explicit dispose, while the base Dispose runs in both cases.
            if (m_Disposed)
            {
                return;
            }

            if (disposing)
            {
                m_strFunctionSignature = null;
            }

            // Invoke base
            base.Dispose(disposing);
        }
    }
}
