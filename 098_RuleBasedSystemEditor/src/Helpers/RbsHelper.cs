/*
 * Builds C# source text for fact classes, either from a list of columns or from a runtime tag, and
 * maps database type names to C# types along the way. For tags, CreateClassTag also has side
 * outputs: it appends flattened column names to the caller's list and stores every composite class
 * definition in a dictionary keyed by class name. One shared editor is created on first use and
 * then loads rule set and fact documents. Fact references written with '#' in rule code are
 * checked against a fact dictionary. Assertion text files are appended, filtered and read line by
 * line, and the three writers share one lock.
 */
using Editors;
using Kernel.RuleBasedSystem;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Text;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel;
using System.Text.RegularExpressions;
using Kernel.Messages;
using System.Linq;
using ConfigSuite.ProjectSettings;
using System.ComponentModel;
using Editors.Controls.Validation;
using RuleBasedSystemEditor.Properties;
using RuleBasedSystemEditor.Properties.ConditionExpression;
using Kernel.Collections;
using System.IO;
using System.Threading;
using ConfigSuite;
using System.Data;

namespace RuleBasedSystemEditor.Helpers
{
    /// <summary>
    /// Every member is static, so the class serves only as a container; being abstract, it cannot
    /// be instantiated.
    /// </summary>
    public abstract class RbsHelper
    {
        /// <summary>
        /// Created on first use by GetRuleDescrition, IsBasicRule, ReadRulesPath and
        /// GetRuleSetDocument, and reused for every later document load.
        /// </summary>
        private static RBSEditor _Editor = null;
		static bool _bShowStrictWarning = false;
        /// <summary>
        /// Held by InsertInAssertionFile and both delete methods, so within this process only one
        /// of them touches an assertion file at a time; GetAssertions reads without it.
        /// </summary>
        static readonly object lockFileHelper = new object();

		#region Public methods
		/// <summary>
		/// Emits a class with one auto-property per column and a ToString that returns the
		/// properties as a one-line JSON object. Columns whose type cannot be mapped are logged as
		/// warnings and removed from the caller's list, so afterwards the list matches the emitted
		/// properties. An empty or null className returns "" and leaves columns untouched.
		/// </summary>
		public static string CreateClass(string className, List<ColumnInfo> columns)
        {
            string classData = "";

			if (!String.IsNullOrEmpty(className))
            {
                string k = "\t";

                StringBuilder sb = new StringBuilder();
				// Starting declaration for class
				sb.AppendLine("public class " + className);

				// Starting class
				sb.AppendLine("{");

				var removecolumns = new List<ColumnInfo>();

                //Declaring variables
                foreach (var col in columns)
                {
                    // Basic types are used as written, and other types go through getDataType. For
                    // example, "varchar" becomes "string", "bigint" becomes "long", and an unknown
                    // name gives null.
                    string datainfo = col.IsBasicType() ? col.Type : getDataType(col.Type);

					if (string.IsNullOrEmpty(datainfo))
                    {
                        // Removal is deferred until after the loop, because removing from columns
                        // while a foreach enumerates it would throw.
                        removecolumns.Add(col);
                        MessageData message = new MessageData(String.Format(StringTable.Rbs_Facts_Parse_Type_Despised, col.Type), className, new RuleBasedSystemEditorReference());
                        Logger.Log(LogLevel.MessageSeverity.Warning, message);
                        continue;
                    }
                    

                    // For example, a column Age of type "integer" emits "\tpublic int Age { get;
                    // set; }".
                    sb.AppendLine(k + "public " + datainfo + " " + col.Name + " { get; set; }");
                }

                // After this, columns holds only declared properties, so every json.Add emitted
                // below refers to a property that exists.
                foreach (var col in removecolumns)
                {
                    columns.Remove(col);
                }

                sb.AppendLine("");

                //Declaring constructor
                sb.AppendLine(k + "public " + className + "()");
				sb.AppendLine(k + "{");
				sb.AppendLine(k + "}");

				sb.AppendLine(k + "public override string ToString()");
				sb.AppendLine(k + "{");

				// The generated code names JObject and Newtonsoft.Json without a using directive,
				// so it compiles only where the Json.NET types are in scope for the code that
				// consumes it.
				sb.AppendLine(k + "\tJObject json = new JObject();");
                foreach (var col in columns)
                {
                    sb.AppendLine(k + "\tjson.Add(\"" + col.Name + "\", " + col.Name + ");");
                }

				sb.AppendLine(k + "\treturn json.ToString(Newtonsoft.Json.Formatting.None);");

				sb.AppendLine(k + "}");

				// Ending class
				sb.AppendLine("}");

				classData = sb.ToString();
            }

            return classData;
        }


		/// <summary>
		/// Resolves tagName to a runtime tag and delegates to the overload below. It returns ""
		/// when either name is empty or the resolved tag is a dummy tag.
		/// </summary>
		public static string CreateClassTag(string className, string tagName, List<ColumnInfo> columnsInfo, Dictionary<string, string> dicDataType = null)
        {
            
            if (!String.IsNullOrEmpty(tagName) && !String.IsNullOrEmpty(className)) 
            {
                ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagName);

				if (!TagManager.IsDummyTag(tag))
				{
					return CreateClassTag(className, tag, columnsInfo, dicDataType);
				}
			}
			return ""; 
		}
	
		/// <summary>
		/// Handles three tag shapes; any other type gives "". An ITag becomes a subclass of
		/// Tag&lt;StringType&gt; and adds Name, Value, Quality and Timestamp columns. An
		/// AbstractVector recurses on its sample element. A TagManager becomes a subclass of a
		/// class named after the manager's path, and the base class and every nested composite
		/// class are written into dicDataType.
		/// </summary>
		public static string CreateClassTag(string className, ITypeString tag, List<ColumnInfo> columnsInfo, Dictionary<string, string> dicDataType)
		{			
			string classData = "";

			if (!String.IsNullOrEmpty(className))
            {

                // On this path columnsInfo is written to directly, so it must not be null.
                if (tag is ITag)
                {
					ITag _tag = tag as ITag;
					string k = "\t";

					StringBuilder sb = new StringBuilder();
                    // For example, a tag whose StringType is "Double" yields "public class X :
                    // TagDouble".
                    sb.AppendLine(k + "public class " + className + " : Tag" + tag.StringType);

                    sb.AppendLine(k + "{");
                    sb.AppendLine(k + "\tpublic " + className + "()");
                    sb.AppendLine(k + "\t{");
                    sb.AppendLine(k + "\t}");
                    sb.AppendLine(k + "}");

                    classData = sb.ToString();

					columnsInfo.Add(new ColumnInfo("Name", "string"));

					// The Value column is added only when getDataType recognises the tag's type
					// string. For example, "Boolean" lowercases to "boolean" and gives "bool",
					// while an unlisted type leaves the fact without a Value column.
					string type = getDataType(_tag.StringType);
                    if (!string.IsNullOrEmpty(type)) columnsInfo.Add(new ColumnInfo("Value", type));
                    columnsInfo.Add(new ColumnInfo("Quality", "int"));
					columnsInfo.Add(new ColumnInfo("Timestamp", "DateTime"));
				}
                else if (tag is AbstractVector)
                {
                    AbstractVector _tag = tag as AbstractVector;
                    ITypeString _sampleTypeString = _tag.getSample();

                    // The class and columns take the shape of one sample element, so a vector of
                    // tags produces the same class as a single tag of that type.
                    classData = CreateClassTag(className, _sampleTypeString, columnsInfo, dicDataType);
                }
                else if (tag is TagManager)
                {
                    List<string> composites = new List<string>();

					// Replacing backslashes turns a manager path into an identifier. For example,
					// "Plant\Line1" becomes "Plant_Line1".
					String tgMngClassName = ((TagManager)tag).StringType.Replace(@"\", "_");
					string k = "\t";
					StringBuilder sb = new StringBuilder();
                    sb.AppendLine(k + "public class " + className + " : " + tgMngClassName);

                    sb.AppendLine(k + "{");
                    sb.AppendLine(k + "\tpublic " + className + "()");
                    sb.AppendLine(k + "\t{");
                    sb.AppendLine(k + "\t}");
                    sb.AppendLine(k + "}");

                    classData = sb.ToString();

                    // Each base class is generated once per dictionary, and a null dictionary
                    // skips it. composites is filled only inside this block, so when the class
                    // already exists, no nested classes are generated in this call either.
                    if (dicDataType != null && !dicDataType.ContainsKey(tgMngClassName))
                    {
                        StringBuilder clasess = new StringBuilder();
                        clasess.AppendLine(k + "public class " + tgMngClassName);
                        clasess.AppendLine(k + "{");

                        // Each child emits one property line and, through parseCompositeName, adds
                        // its dotted column names to columnsInfo.
                        foreach (ITypeString tp in (tag as TagManager).Tags)
                        {
                            parseITypeString(clasess, columnsInfo, tp, k, dicDataType, composites);
                        }

                        //Declaring constructor
                        clasess.AppendLine(k + "\tpublic " + tgMngClassName + "()");
                        clasess.AppendLine(k + "\t{");
                        clasess.AppendLine(k + "\t}");

                        clasess.AppendLine(k + "}");

                        dicDataType.Add(tgMngClassName, clasess.ToString());
                    }

                    // composites can be non-empty only if the block above ran, which required
                    // dicDataType to be non-null.
                    if (composites.Count > 0)
                    {
                        // The loop uses an index, not foreach, because parseITypeString appends
                        // newly found nested composites to this same list during the loop. Deeper
                        // levels are therefore processed in the same pass. Contains keeps a type
                        // from being queued twice, and ContainsKey keeps a class from being
                        // defined twice.
                        for (int index = 0; index < composites.Count; index++)
                        {
                            string classname = composites[index].Replace(@"\", "_");
							// A manager that cannot be found returns null and is skipped without
							// generating a class.
							TagManager tgm = TagManager.GetManager(composites[index], true);
							if (tgm != null && !dicDataType.ContainsKey(classname))
                            {
                                StringBuilder clasess = new StringBuilder();
                                clasess.AppendLine(k + "public class " + classname);
                                clasess.AppendLine(k + "{");
                                
                                foreach (ITypeString tp in tgm.Tags)
                                {
                                    // columns is null here because the top-level
                                    // parseCompositeName call already walked nested composites
                                    // recursively with their full dotted prefixes.
                                    parseITypeString(clasess, null, tp, k, dicDataType, composites);
                                }

                                //Declaring constructor
                                clasess.AppendLine(k + "\tpublic " + classname + "()");
                                clasess.AppendLine(k + "\t{");
                                clasess.AppendLine(k + "\t}");

                                clasess.AppendLine(k + "}");

                                dicDataType.Add(classname, clasess.ToString());
                            }
                        }
                    }
                }
            }

			return classData;
		}
       

        /// <summary>
        /// Recursively selects logical names of tags in tagGroup
        /// </summary>
        private static void parseITypeString(object builder, List<ColumnInfo> columns, object item, object indent, Dictionary<string, string> dataTypes, List<string> composites)
        {
            ITag tagItem = item as ITag;
            if (tagItem != null)
            {
                string name = tagItem.AtomicName;
                // Only the text from the first '[' onward is dropped, so "Temp[3]" becomes
                // property "Temp".
                if (name.Contains('['))
                    name = name.Substring(0, name.IndexOf('['));

                (builder as StringBuilder).AppendLine(indent + "\tpublic Tag" + tagItem.StringType + " " + name + " { get; set; }");
                parseCompositeName(columns, tagItem, "");
            }
            else
            {
                TagManager composite = item as TagManager;
                if (composite != null)
                {
                    // composites may be null, and each composite type path is queued only once.
                    if (composites != null && !composites.Contains(composite.StringType)) composites.Add(composite.StringType);
					(builder as StringBuilder).AppendLine(indent + "\tpublic " + (composite as TagManager).StringType.Replace(@"\", "_") + " " + composite.AtomicName + " { get; set; }");
					
					parseCompositeName(columns, composite, "");
                }
				else
				{
					AbstractVector _tag = item as AbstractVector;
	                if (_tag != null)
	                {
	                    ITypeString _sampleTypeString = _tag.getSample();
						parseITypeString(builder, columns, _sampleTypeString, indent, dataTypes, composites);
	                }
				}
            }
        }
		/// <summary>
		/// Adds one column per leaf tag. Its name is the dotted path of the enclosing composites
		/// plus the tag name with bracketed index parts removed, and its type is the tag's
		/// StringType. For example, composite "Motor" holding tag "Speed[2]" gives "Motor.Speed".
		/// With null columns the walk still runs but adds nothing.
		/// </summary>
		private static void parseCompositeName(List<ColumnInfo> columns, object item, object prefix)
        {
            ITag tagItem = item as ITag;
            if (tagItem != null)
            {
                string name = (String)prefix + tagItem.AtomicName;

                // Removes every "[...]" segment. For "Arr[0][1]", the first pass gives "Arr[1]",
                // the second gives "Arr", and the search then returns -1. An unmatched '[' ends
                // the loop and stays in the name.
                int unil = name.IndexOf('[');
                while (unil >= 0)
                {
                    int nxtunid = name.IndexOf(']', unil);
                    if (nxtunid >= 0)
                    {
                        name = name.Substring(0, unil) + name.Substring(nxtunid + 1);
                        // The search resumes from unil in the already shortened string, where the
                        // text that followed the removed index now begins.
                        unil = (unil <= name.Length) ? name.IndexOf('[', unil) : -1;
                    }
                    else
                        break;
                }

                if (columns != null)
                    columns.Add(new ColumnInfo(name, tagItem.StringType));
            }
            else
            {
                TagManager manager = item as TagManager;
                if (manager != null)
                {
                    // The prefix grows at each level, for example "Line." and then "Line.Motor."
                    // for tags two composites deep.
                    prefix = (String)prefix + manager.AtomicName + ".";
                    foreach (ITypeString child in manager.Tags)
                    {
                        parseCompositeName(columns, child, prefix);
                    }
                }
            }
        }

		/// <summary>
		/// Maps a database or .NET type name, compared in lower case, to a C# type keyword. Null,
		/// empty or unlisted names return null. CreateClass then drops the column, and
		/// CreateClassTag omits the Value column. The argument is cast to String, so a non-string
		/// value throws.
		/// </summary>
		private static string getDataType(object type)
		{
			if (string.IsNullOrEmpty((String)type))
				return null;

			switch (((String)type).ToLower())
			{
				case "string":
				case "system.string":
				case "ntext":
				case "varchar":
				case "national character varying":
				case "national character":
				case "national char varying":
                case "national char":
                case "nvarchar2":
                case "varchar2":
                case "char varying":
				case "character varying":					
				case "char":
				case "nchar":
				case "nchar varying":
				case "nvarchar":
				case "text":
				case "xml":
				case "vchar":
					return "string";

				case "smallint":
				case "smallserial":
					return "short";

				case "integer":
				case "system.int32":
				case "serial":
				case "tinyint":
					return "int";

				case "bigint":
					return "long";

				case "double precision":
					return "double";

				case "money":
				case "decimal":
				case "numeric":
                case "number":
                case "dec":
                case "smallmoney":
					return "decimal";

				case "float":
				case "real":
				case "long":
					return "float";

				case "bit":
				case "boolean":
					return "bool";

				case "datetime":
				case "timestamp":
				case "timestamp with time zone":
				case "datetime2":
				case "smalldatetime":
					return "DateTime";

				case "datetimeoffset":
					return "DateTimeOffset";

				case "uuid":
				case "uniqueidentifier":
					return "Guid";

				case "json":
				case "jsonb":
					return "string";
			}

			return null;
		}

		/// <summary>
		/// Loads ruleSetPath/ruleName.&lt;editor extension&gt; through the shared editor and
		/// returns the rules configuration's description. It returns "" for empty inputs, for a
		/// load that is not an RBSDocument, or when RulesConfig is null.
		/// </summary>
		public static string GetRuleDescrition(string ruleName, string ruleSetPath)
		{

			if(String.IsNullOrEmpty(ruleSetPath)||String.IsNullOrEmpty(ruleName))
			{
				return "";
			}

			if(_Editor == null)
			{
				_Editor = new RBSEditor();
			}

			string rulefilename = System.IO.Path.Combine(ruleSetPath, ruleName + "." + _Editor.Extention);
			var document = _Editor.CreateDocument(rulefilename) as RBSDocument;
			if(document != null)
			{
				if(document.RulesConfig != null)
				{
					return document.RulesConfig.Description;
				}
			}

			return "";
		}
		#endregion
        
		/// <summary>
		/// Treats the name of path's parent folder as the rule set name and loads
		/// &lt;RuleBasedSystemPath&gt;/&lt;name&gt;/&lt;name&gt;.rbs from the configured root, not
		/// from next to path. For example, ".../Pumps/Start.rule" loads Pumps/Pumps.rbs under the
		/// root. It returns true only for a loaded, non-advanced rule set.
		/// </summary>
		public static bool IsBasicRule(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}

            if (_Editor == null)
            {
                _Editor = new RBSEditor();
            }

            var ruleName = Path.GetFileName(Path.GetDirectoryName(path));
            var filename = Path.Combine(Paths.RuleBasedSystemPath, ruleName, ruleName + ".rbs");
            var doc = _Editor.CreateDocument(filename) as RBSDocument;

            return doc != null && !doc.IsAdvancedRuleSet;
		}
         /// <summary>
         /// Works in two modes. Without assertions, it reads enabled facts from the fact documents
         /// of the solution root and of path's folder. With assertions, it builds name-only facts
         /// from the values of "Variable" conditionals. An empty path with no assertions gives an
         /// empty dictionary.
         /// </summary>
         public static Dictionary<string, IFact> FillAutoCompleteFacts(string path, List<AssertionConditionalExpression> assertions = null)
         {
              Dictionary<string, IFact> _facts = new Dictionary<string, IFact>();

            if (assertions == null)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    // The comparison is an exact string match, so the folders count as equal only
                    // if Paths.RuleBasedSystemPath ends with the same backslash. The root is read
                    // first, and ReadRulesPath never overwrites a key, so on a name clash the
                    // root's fact is kept.
                    string currentPath = Path.GetDirectoryName(path) + "\\";

                    //If the solution path is different than the current soluction
                    if (currentPath != Paths.RuleBasedSystemPath)
                    {
                        ReadRulesPath(_facts, Paths.RuleBasedSystemPath);
                    }

                    //Read the current soluction/rule facts files
                    ReadRulesPath(_facts, currentPath);
                }
            }
             else
             {
                 foreach (var expr in assertions)
                 {
                     foreach (var ass in expr.AssertionConditionals)
                     {
                         // Only "Variable" conditionals become facts, and the first occurrence of
                         // each value is kept.
                         if(ass.Type == "Variable")
                         {
                             AssertionAutoComplete newAss = new AssertionAutoComplete();
                             newAss.Tag = ass.Value;

                             if(!_facts.ContainsKey(ass.Value))
                             {
                                 _facts.Add(ass.Value, newAss);
                             }
                         }
                     }
                 }
             }
             



            return _facts;
        }

        /// <summary>
        /// Asks the editor for the fact document of folder rules and adds each enabled fact by
        /// name. Keys already present are left alone. A null dictionary, a missing document or a
        /// missing facts list adds nothing.
        /// </summary>
        private static void ReadRulesPath(Dictionary<string, IFact> _facts, string rules)
        {
            if (_Editor == null)
            {
                _Editor = new RBSEditor();
            }

            if (_facts != null)
            {
                var filename = _Editor.GetFactDocument(rules) as RBSDocument;
                if (filename != null && filename.FactsConfig != null && filename.FactsConfig.Facts != null)
                {
                    foreach (Fact fact in filename.FactsConfig.Facts)
                    {
                        if (fact.Enabled)
                        {
                            if (!_facts.ContainsKey(fact.Name))
                                _facts.Add(fact.Name, fact);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The name of path's folder gives the file name, so ".../Pumps/Start.rule" loads
        /// ".../Pumps/Pumps.rbs" inside that same folder. It returns null for an empty path or a
        /// load that is not an RBSDocument.
        /// </summary>
        public static RBSDocument GetRuleSetDocument(string path)
		{
			RBSDocument doc = null;
			if (string.IsNullOrEmpty(path)) return doc;

			if (_Editor == null)
			{
				_Editor = new RBSEditor();
			}

			//rulesetpath
			string rbsfolderPath = Path.GetDirectoryName(path);
			string rbsfile = Path.GetFileName(rbsfolderPath);

			doc = _Editor.CreateDocument(Path.Combine(rbsfolderPath, rbsfile + ".rbs")) as RBSDocument;
			return doc;
		}

		/// <summary>
		/// Null or empty input is ignored; otherwise the tag text goes to ValidateScript and
		/// nothing is returned to the caller.
		/// </summary>
		public static void CheckNewTag(string tag)
		{
			if (string.IsNullOrEmpty(tag)) return;
	
			TagsValidationRules t = new TagsValidationRules();
			t.ValidateScript(tag);
		}


		/// <summary>
		/// For each regex match, takes the reference starting at the match, normalises it to start
		/// with '#', and checks it against the global AutoCompleteFacts. It returns the first error
		/// message, or "" when all pass or code has no '#'. code must not be null.
		/// </summary>
		public static string Validate(string code)
		{
			Match match;

			if (!code.Contains('#'))
			{
				return "";
			}

			//Verify that callings to the tags are made the correct way.
			foreach (Match item in Kernel.Helpers.RegularExpressions.ValidScreenTagSintax.Matches(code))
			{
				match = item;

				// The reference runs from the match to the first space, ')', ';', '=', '!', '<' or
				// '>'. For example, "#Pump.Speed > 3" matched at index 0 gives "#Pump.Speed".
				string factReference = code.Substring(match.Index);

				if (factReference.IndexOfAny(new char[] { ' ', ')', ';', '=', '!', '<', '>' }) > -1)
				{
					factReference = factReference.Substring(0, factReference.IndexOfAny(new char[] { ' ', ')', ';', '=', '!', '<', '>' }));
				}


				if (!factReference.StartsWith("#"))
				{
					factReference = "#" + factReference;
				}

				if (factReference.EndsWith(";"))
				{
					factReference = factReference.Remove(factReference.Length - 1, 1);
				}

				string validationResult = Validate(Kernel.Helpers.AutoCompleteHelper.AutoCompleteFacts, factReference);
				if (!string.IsNullOrEmpty(validationResult))
					return validationResult;
			}

			return "";
		}

		/// <summary>
		/// Every screen-tag reference in code must name a key of _facts once '#' is removed, or a
		/// NotExist error is returned. References with members are checked against the fact's
		/// column names. A reference without a member is an error only for non-Tag facts that have
		/// columns. The first error is returned, or "" if every reference passes.
		/// </summary>
		public static string Validate(Dictionary<string, IFact> _facts,string code)
	    {
			ScreenTagEnumerator facts = new ScreenTagEnumerator(code, "", true);

            while (facts.MoveNext())
            {
				string fact = facts.Current.ScreenTag;
                if (fact.StartsWith('#'))
                    fact = fact.Substring(1);

                if (_facts.TryGetValue(fact, out IFact foundFact))
                {
                    if (facts.Current.ListParams.Count > 0)
                    {
                        if (foundFact.Type == "Tag")
                        {
                            string strMember = facts.Current.OriginalCall;
                            if (strMember.StartsWith('#'))
                                strMember = strMember.Substring(1);

                            // Tag columns carry dotted names from parseCompositeName, so the whole
                            // call is compared case-insensitively. For example, fact "Pump" with
                            // column "Motor.Speed" accepts "#pump.motor.speed".
                            if (foundFact.ColumnInfos.FirstOrDefault(c => ((fact + "." + c.Name).ToUpper() == strMember.ToUpper())) == null)
                            {
                                return string.Format(StringTable.RBS_Rule_Error_Fact_WrongMember, strMember, fact);
                            }
                        }
                        else
                        {
                            foreach (object member in facts.Current.ListParams)
                            {
                                if (member is ScreenTagItem.ScreenTagMember)
                                {
                                    ScreenTagItem.ScreenTagMember param = member as ScreenTagItem.ScreenTagMember;

                                    // Only ScreenTagMember entries are checked and other parameter
                                    // kinds are skipped. The error quotes the whole code passed
                                    // in, without its leading '#'.
                                    if (foundFact.ColumnInfos.FirstOrDefault(c => c.Name.ToUpper() == param.MemberName.ToUpper()) == null)
                                    {
                                        string strRet = code;
                                        if (strRet.StartsWith('#'))
                                            strRet = strRet.Substring(1);
                                        return string.Format(StringTable.RBS_Rule_Error_Fact_WrongMember, param.MemberName, strRet);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        bool dummytag = false;
                        if (foundFact.Type == "Tag")
                        {
                            string strMember = facts.Current.OriginalCall;
                            if (strMember.StartsWith('#'))
                                strMember = strMember.Substring(1);

                            ITypeString tag = TagManager.GetRuntimeTagFromTagName(strMember);
                            ITag _tag = tag as ITag;
                            if (_tag == null || TagManager.IsDummyTag(_tag))
                            {
                                AbstractVector vector = tag as AbstractVector;
                                if (vector != null)
                                {
                                    ITag sample = vector.getSample() as ITag;
                                    if (sample != null)
                                    {
                                        TagManager.IsDummyTag(sample);
                                    }
                                }
                            }
							dummytag = true;
						}
                        // dummytag is set for every fact of type "Tag" above, so this error is
                        // raised only for facts of other types that declare columns and are
                        // referenced without a member.
                        if (foundFact.ColumnInfos != null && foundFact.ColumnInfos.Count > 0 && !dummytag)
                        {
                            return string.Format(StringTable.RBS_Rule_Error_Fact_MissingMember, fact);
                        }
                    }
                }
                else
                {
                    return string.Format(StringTable.RBS_Rule_Error_Fact_NotExist, fact);
                }
            }
            return "";
        }

         public static void InsertInAssertionFile(string path, string assertion)
         {
             InsertInAssertionFile(path, new List<string> {assertion});
         } 
         
         /// <summary>
         /// Appends each assertion that is not already a line of the file, comparing against
         /// trimmed lines, and logs each line written. Duplicates and empty strings are dropped
         /// first. For example, lines "A" and " B " with assertions ["B","C","C",""] append only
         /// "C". Assertions themselves are not trimmed. Any failure, including a missing file, is
         /// swallowed.
         /// </summary>
         public static void InsertInAssertionFile(string path, List<string> assertions)
         {
             if (string.IsNullOrEmpty(path) || assertions == null || assertions.Count == 0)
                 return;

             assertions = assertions.Distinct().Where(a => !string.IsNullOrEmpty(a)).ToList();
             
             lock (lockFileHelper) 
             {
                 try
                 {
                    
                     // The HashSet constructor reads every line and closes the file before the
                     // writer below opens it in append mode.
                     var existingLines = new HashSet<string>(File.ReadLines(path).Select(line => line.Trim()));
                    
                     using (var writer = new StreamWriter(path, true))
                     {
                        foreach (var assertion in assertions)
                        {     
                            if (!existingLines.Contains(assertion))
                            {
                                writer.WriteLine(assertion);

                                string output = string.Format(StringTable.Rbs_InsertAssertion_Debug, assertion, path);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.RuleBasedSystemBasic, output);
                            }
                        }
                     }
                 }
                 catch
                 {
                     // nothing
                 }
             }
             
         }
         
         
         public static void DeleteAssertionInFile(string filePath, string assertion)
         {
             DeleteAssertionInFile(filePath, new List<string> {assertion});
         }
         /// <summary>
         /// Removes lines exactly equal to an assertion, case-sensitive and untrimmed. Kept lines
         /// are written to a temp file, which is then copied over the original. An IOException is
         /// retried up to five times, 100 ms apart. Any other exception stops the loop, and no
         /// failure reaches the caller.
         /// </summary>
         public static void DeleteAssertionInFile(string filePath, List<string> assertions)
         {
             if (string.IsNullOrEmpty(filePath) || assertions == null || assertions.Count == 0)
                 return;
             
         
             var assertionsToRemove = new HashSet<string>(assertions);
             
             int maxRetries = 5;
             int retryCount = 0;
             bool success = false;
             string tempFile = null;
             
             lock (lockFileHelper)
             {
                 while (retryCount < maxRetries && !success)
                 {
                     try
                     {
                         
                         // A new temp file is made on every attempt and removed when the attempt
                         // ends.
                         tempFile = Path.GetTempFileName();
                 
                         // FileShare.ReadWrite allows the read even while other handles have the
                         // file open for reading or writing.
                         using (var reader = new StreamReader(new FileStream(filePath, FileMode.Open,
                                   FileAccess.Read, FileShare.ReadWrite)))
                         using (var writer = new StreamWriter(new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None)))
                         {
                             string line;
                            
                             while ((line = reader.ReadLine()) != null)
                             {
                                 if (!assertionsToRemove.Contains(line))
                                 {
                                     writer.WriteLine(line);
                                 }
                             }
                         }
                 
                         // The original is overwritten only after the filtered copy is complete,
                         // so a failure while reading leaves it unchanged.
                         File.Copy(tempFile, filePath, true);
                         File.Delete(tempFile);

                         success = true;
                     }
                     catch(IOException)
                     {
                         retryCount++;
                         
                             Thread.Sleep(100);
                     }
                     catch (Exception)
                     {
                         break;
                     }
                     finally
                     {
                         // Runs after every attempt, so no temp file is left behind whether the
                         // attempt succeeded or not.
                         if (tempFile != null)
                         {
                             try { File.Delete(tempFile); } catch (Exception) { }
                         }
                     }
                 }
             }
             
         }
         
         
         /// <summary>
         /// Removes every line whose trimmed text contains filter anywhere, logging each removed
         /// line. For example, filter "Pump" removes both "Pump.Start" and "StopPump". An empty
         /// filter is contained in every line and empties the file; only null is rejected. One temp
         /// file serves every retry and is deleted in the outer finally.
         /// </summary>
         public static void DeleteAssertionWithFilter(string filePath, string filter)
         {
             if (string.IsNullOrEmpty(filePath)|| filter == null)
                 return;
 
             string tempFile = Path.GetTempFileName();
             int maxRetries = 5;
             int retryCount = 0;
             object syncLock = lockFileHelper;
 
             bool lockTaken = false;
             bool success = false;
             
             try
             {
                 // lockTaken is set only once the lock is held, so the finally block releases the
                 // lock only if it was actually acquired.
                 Monitor.Enter(syncLock, ref lockTaken);

                 while (retryCount < maxRetries && !success)
                 {
                     try
                     {
                         using (var reader = new StreamReader(new FileStream(filePath, FileMode.Open,
                                    FileAccess.Read, FileShare.ReadWrite)))
                         using (var writer = new StreamWriter(new FileStream(tempFile,
                                    FileMode.Create, FileAccess.Write, FileShare.None)))
                         {
                             string line;
                             while ((line = reader.ReadLine()) != null)
                             {
                                 // Trimming affects only the match; kept lines are written back
                                 // unchanged.
                                 if (line.Trim().Contains(filter))
                                 {
                                     string output = string.Format(StringTable.Rbs_DeleteAssertion_Debug, line, filePath);
                                     RuntimeLogger.Log(LogLevel.MessageSeverity.Info,
                                                   RuntimeSource.RuleBasedSystemBasic, output);
                                 }
                                 else
                                 {
                                     writer.WriteLine(line);
                                 }
                             }
                         }
                 
                         File.Copy(tempFile, filePath, true);
                         File.Delete(tempFile);
                         success = true;
                     }
                     catch(IOException)
                     {
                         retryCount++;
                             
                         Thread.Sleep(100);
                     }
                     catch (Exception)
                     {
                         break;
                     }
                 }
             }
             finally
             {
                 try { File.Delete(tempFile); } catch (Exception) { }
                 if (lockTaken)
                 {
                     Monitor.Exit(syncLock);
                 }
             }
         }

         /// <summary>
         /// Returns the file's lines trimmed, or null for an empty path. On a read error it returns
         /// the lines gathered so far, which is an empty list if the file cannot be opened.
         /// </summary>
         public static List<string> GetAssertions(string filePath)
         {
             if (string.IsNullOrEmpty(filePath))
                 return null;
                 
             var assertions = new List<string>();
             try
             {
                 using (var reader = new StreamReader(filePath))
                 {
                     string line;
                     while ((line = reader.ReadLine()) != null)
                     {
                         assertions.Add(line.Trim());
                     }
                 }
             }
             catch(Exception)
             {
             }
         
             return assertions;
         }


         /// <summary>
         /// Reference equality covers the same instance and two nulls. Otherwise, equal counts plus
         /// every dict1 key being found in dict2 with an ordinally equal value means both hold the
         /// same pairs.
         /// </summary>
         public static bool CompareDictionaries(Dictionary<string, string> dict1, Dictionary<string, string> dict2)
         {
             if (dict1 == dict2) return true;
             if (dict1.Count != dict2.Count) return false;
  
            foreach (var kvp in dict1)
            {
                if (!dict2.TryGetValue(kvp.Key, out var value) || value != kvp.Value)
                {
                    return false;
                }
            }
     
            return true;
        }
        /// <summary>
        /// Compares element by element with Equals, so order matters: [a,b] and [b,a] are not
        /// equal. Two nulls are equal, and exactly one null is not.
        /// </summary>
        public static bool AreConnectorsToEquals(PHIObservableCollection<SvConnectorInfo> first, PHIObservableCollection<SvConnectorInfo> second)
        {
            if (first == null && second == null) return true;
            if (first == null && second != null) return false;
            if (first != null && second == null) return false;
            if (first.Count != second.Count) return false;
  
            for (int i = 0; i < first.Count; i++)
            {
                if (!first[i].Equals(second[i]))
                {
                    return false;
                }
            }
  
            return true;
        }
    }
}
