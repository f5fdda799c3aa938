/*
 * Caches reflection lookups on a compiled object and builds the parsed source text for a logical
 * unit. Setting CompiledObject records its runtime type and empties the method cache, and
 * TryGetCompiledMethod resolves public instance methods by name on that type and caches each
 * result. ParsedCode parses _code once and caches the result in _parsedCode. When tag expressions
 * or service logic are present, it appends generated methods that return arrays of tag properties.
 * Each parse first resets the tag collections and parameter lists it fills.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text;
using Microsoft.CSharp;
using System.Reflection;
using Kernel.Tag;

namespace Kernel.Logic
{
  public partial class LogicalUnit : ILogicalUnit, IDisposable
  {
    #region CompiledObject

    protected Type CompiledObjectType 
    { 
      get 
      { 
        // An ObjectType that is already set takes precedence; it is only filled from the compiled
        // object when still null.
        if (_compiledObject != null && ObjectType == null)
          ObjectType = _compiledObject.GetType();

        return ObjectType;
      } 
    }

    [System.ComponentModel.Browsable(false)]
    public virtual object CompiledObject 
    {
      get { return _compiledObject; }
      set 
      { 
        _compiledObject = value;
        if (_compiledObject != null)
          ObjectType = _compiledObject.GetType();
        // Cached MethodInfo entries belong to the previous object's type, so they are dropped
        // whenever a new object is assigned.
        if (LibMethods != null)
          LibMethods.Clear();
      }
    }

    protected Dictionary<string, MethodInfo> Methods
    {
      get
      {
        if (LibMethods == null)
          LibMethods = new Dictionary<string, MethodInfo>();

        MethodInfo lMethodInfo;

        // These calls only prime the cache; the returned dictionary can hold null values for names
        // that were not found.
        TryGetCompiledMethod(this._functionName, out lMethodInfo);
        TryGetCompiledMethod(this.RetrieveTagsName, out lMethodInfo);
        TryGetCompiledMethod(this.RetrieveScreenTagsName, out lMethodInfo);

        return LibMethods;
      }
    }

    protected bool TryGetCompiledMethod(string methodName, out MethodInfo method)
    {
      Type lType;

      method = null;

      if (!string.IsNullOrEmpty(methodName))
      {
        if (LibMethods == null)
          LibMethods = new Dictionary<string, MethodInfo>();
        else if (LibMethods.TryGetValue(methodName, out method))
          return method != null;

        lType = CompiledObjectType;

        // Nothing is cached when there is no type yet, so a later call made after an object is
        // assigned still performs the lookup.
        if (lType == null)
          return false;
        
        method = lType.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public);
        
        // Misses are stored as null too, so each name is reflected at most once per compiled
        // object.
        LibMethods[methodName] = method;
        
        return method != null;
      }

      return false;
    }
    #endregion
    
    public virtual string ParsedCode
    {
      get
      {
        if (_parsedCode == null)
        {
          if (_eventTags != null)
            _eventTags.Clear();
          if (_screenTags != null)
            _screenTags.Clear();

          if (_screenTagsPropCall != null)
            _screenTagsPropCall.Clear();

          m_dLinesToUpdateEvents = new Dictionary<int, KeyValuePair<bool, List<string>>>();

          m_lParametersNames = new List<string>();
          m_lParametersTypes = new List<string>();
          m_lParametersLines = new List<int>();

          // Both parameters are inserted at index 0, so an RbsLogicalUnit ends up with the order
          // facts, sender.
          m_lParametersNames.Insert(0, "sender");
          m_lParametersTypes.Insert(0, "ILogicalUnit");

          if (this is RbsLogicalUnit)
          {
            m_lParametersNames.Insert(0, "facts");
            m_lParametersTypes.Insert(0, "object");
          }

          // SetParams runs with these default parameters, and fresh empty lists are created before
          // the code is parsed.
          SetParams();

          m_lParametersNames = new List<string>();
          m_lParametersTypes = new List<string>();
          m_lParametersLines = new List<int>();

          // The function text is extracted, parsed, scanned for identifiers and rewrapped; the
          // false and true flags select the two directions.
          string lCode = GetFunctionFromCode(_code, false);

          lCode = Parse(lCode);

          ParseIdentifiers(lCode);

          _parsedCode = GetFunctionFromCode(lCode, true);

          _funcParams = "()";

          // The return type is object only while the retrieval methods are generated; it is set
          // back to void and SetParams runs again at the end.
          if (HasTagExpression || _isServiceLogic)
          {
            SetReturnType("object");

            SetExprParams();

            StringBuilder lSBCode = new StringBuilder();

            int lnEventsTags;

            lSBCode.AppendLine("");
            lSBCode.AppendLine("public ITagProperty[] " + RetrieveTagsName + _funcParams);
            lSBCode.AppendLine("{");

            if (this is GLogicalUnit)
            {
              List<string> lTagsFound = new List<string>();

              // Only GetTagProperty calls are examined. Each split part is cut at its first '[',
              // so a part such as Vec[2]… gives the name Vec. Parts with no '[' or with '[' at
              // position 0 are skipped. Only names that resolve to a DynamicVector produce a ";0"
              // call, and duplicates are dropped.
              foreach (string lsTag in _eventTags)
              {
                if (!lsTag.StartsWith("ViewerTagManager.GetTagProperty(\""))
                  continue;

                string[] lCodeSplit = lsTag.Split("ViewerTagManager.GetTagProperty(\"", StringSplitOptions.None);

                for (int i = 0; i < lCodeSplit.Length; i++)
                {
                  string lPart = lCodeSplit[i];

                  if (string.IsNullOrEmpty(lPart))
                    continue;

                  string lReadV = lPart;

                  int lnIndex = lReadV.IndexOf("[");

                  if (lnIndex <= 0)
                    continue;

                  lReadV = lReadV.Substring(0, lnIndex);

                  Kernel.Tag.GeneralTagEnumerator lParams = new Kernel.Tag.GeneralTagEnumerator("@" + lReadV, null);

                  if (!lParams.MoveNext())
                    continue;

                  KeyValuePair<Kernel.Tag.EnumTagStringErrors, string> lError = lParams.Current.ErrorCode;

                  if (lError.Key != Kernel.Tag.EnumTagStringErrors.NoError)
                    continue;

                  if (!(lParams.FindTag(lParams.Current) is DynamicVector))
                    continue;

                  string lTagCall = "ViewerTagManager.GetTagProperty(\"" + lReadV + ";0\", true)";

                  if (!lTagsFound.Contains(lTagCall))
                    lTagsFound.Add(lTagCall);
                }
              }

              // New calls are appended after the existing event tags, so the indices of existing
              // entries do not change.
              foreach (string lsTag in lTagsFound)
              {
                if (_eventTags.Contains(lsTag))
                  continue;

                _eventTags.Add(lsTag);
              }
            }

            lnEventsTags = _eventTags.Count;

            // The generated array has one slot per event tag. If a call throws, the empty catch
            // leaves the remaining slots null and the array is still returned.
            lSBCode.AppendLine(string.Format("\tITagProperty[] props = new ITagProperty[{0}];", lnEventsTags));
            lSBCode.AppendLine("\ttry");
            lSBCode.AppendLine("\t{");

            for (int i = 0; i < lnEventsTags; i++)
              lSBCode.AppendLine(string.Format("\tprops[{0}] = {1};", i, _eventTags[i]));

            lSBCode.AppendLine("\t}");
            lSBCode.AppendLine("\tcatch(Exception)");
            lSBCode.AppendLine("\t{ }");
            lSBCode.AppendLine("return props;");
            lSBCode.AppendLine("}");

            lSBCode.AppendLine("");

            // RbsLogicalUnit gets no screen-tag retrieval method.
            if (!(this is RbsLogicalUnit))
            {
              int lnScreenTags;

              lSBCode.AppendLine("public ITagProperty[] " + RetrieveScreenTagsName + _funcParams);
              lSBCode.AppendLine("{");

              lnScreenTags = _screenTagsPropCall.Count;

              lSBCode.AppendLine(string.Format("\tITagProperty[] props = new ITagProperty[{0}];", lnScreenTags));
              lSBCode.AppendLine("\ttry");
              lSBCode.AppendLine("\t{");

              for (int i = 0; i < lnScreenTags; i++)
                lSBCode.AppendLine(string.Format("\t\tprops[{0}] = {1};", i, _screenTagsPropCall[i]));

              lSBCode.AppendLine("\t}");
              lSBCode.AppendLine("\tcatch(Exception)");
              lSBCode.AppendLine("\t{ }");
              lSBCode.AppendLine("\treturn props;");
              lSBCode.AppendLine("}");

              lSBCode.AppendLine("");
            }

            // The generated methods follow the rewrapped function inside the cached text.
            _parsedCode += lSBCode.ToString();

            SetReturnType("void");

            SetParams();
          }
        }

        return _parsedCode;
      }
    }
  }
}
