/*
 * Turns rule-set definitions into compiled runtime types, then fills instances of those types from
 * row data. CreateRuleSetAssembly writes C# source for the action classes, the optional tag
 * classes and each enabled fact's own class code, compiles it in memory with Roslyn and loads it.
 * GetActionType, GetTypes and CreateType then find the generated classes by their
 * Quamelin-qualified names. CreateObject creates a fact and fills its properties from a flat value
 * list, moving one shared cursor through the values in column order; dotted tag columns go through
 * CreateTagObject, tag properties through SetTagValue, and every assignment ends in
 * SetFactInfoValue, which converts the value and logs failures instead of throwing. The value list
 * must therefore be laid out in exactly the order the columns and tag fields consume it.
 */
#nullable disable
using ConfigSuite.ProjectSettings;
using Kernel.RuleBasedSystem;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using RuleBasedSystemEditor.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime;
using System.Text;
using System.Threading;

namespace RuleBasedSystemEditor.Helper
{
    /// <summary>
    /// All members are static, and the class is abstract, so it is never instantiated and only
    /// groups these helpers.
    /// </summary>
    public abstract class ReflectionHelper
    {
        #region CreateAssembly

        /// <summary>
        /// Builds C# source for one rule set in the Quamelin namespace, compiles it with Roslyn
        /// into memory and loads it. Returns null when compilation fails. Both the failure and the
        /// success are logged under the document path.
        /// </summary>
        public static Assembly CreateRuleSetAssembly(string docName, List<Fact> list, List<string> rulesName, bool isBasicRule)
        {
            // The engine name is written into the generated ExecuteAction calls and later, with
            // "Lnx" appended, names the referenced DLL. For a basic rule set the calls go to
            // RuleBasedSystemEngine.Helper.RuntimeHelper, and RuleBasedSystemEngineLnx.dll is
            // referenced.
            string assemblyName = isBasicRule ? "RuleBasedSystemEngine" : "RuleBasedSystemAdvancedEngine";
            var sb = new StringBuilder();
            sb.AppendLine("using System;");
            sb.AppendLine("using System.Collections.Generic;");
            sb.AppendLine("using Newtonsoft.Json.Linq;");
            // Every generated type lives in this namespace. GetActionType and GetTypes prefix
            // their lookups with "Quamelin.", so renaming it here would make every lookup return
            // null.
            sb.AppendLine("namespace Quamelin");
            sb.AppendLine("{");
            // Action classes are emitted only for basic rule sets. For an advanced set no SvAction
            // types exist, so GetActionType finds nothing and returns null.
            if (isBasicRule)
            {
                foreach (var rule in rulesName)
                {
                    // The class name is built from the raw rule name. GetActionType rebuilds the
                    // same name, "Quamelin.SvAction" + rule, so the two must match.
                    sb.AppendLine("\tpublic class SvAction" + rule + " : SvAction");
                    sb.AppendLine("\t{");
                    // The rule name goes unescaped both into the class identifier above and into
                    // this string literal. A rule name that is not valid there makes compilation
                    // fail, and the method then returns null.
                    sb.AppendLine("\t\tpublic override string Name {get { return \"" + rule + "\";} }");
                    sb.AppendLine("\t}");
                }

                // The base class supplies ExecuteAction1 to ExecuteAction8, where the digit is the
                // number of facts. One fact is passed to the runtime as is, while two to eight are
                // first wrapped in a List<object>, so RuntimeHelper.ExecuteAction receives either
                // a single object or a list.
                sb.AppendLine("\tpublic class SvAction");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic virtual string Name {get { return \"\";} }");
                sb.AppendLine("\t\tpublic void ExecuteAction1(object fact) {");
                sb.AppendLine("\t\t\t" + assemblyName + ".Helper.RuntimeHelper.ExecuteAction(Name, fact);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t\tpublic void ExecuteAction2(object fact, object fact1) {");
                sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1 };");
                sb.AppendLine("\t\t\t" + assemblyName + ".Helper.RuntimeHelper.ExecuteAction(Name, facts);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t\tpublic void ExecuteAction3(object fact, object fact1, object fact2) {");
                sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2 };");
                sb.AppendLine("\t\t\t" + assemblyName + ".Helper.RuntimeHelper.ExecuteAction(Name, facts);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t\tpublic void ExecuteAction4(object fact, object fact1, object fact2, object fact3) {");
                sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2, fact3 };");
                sb.AppendLine("\t\t\t" + assemblyName + ".Helper.RuntimeHelper.ExecuteAction(Name, facts);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t\tpublic void ExecuteAction5(object fact, object fact1, object fact2, object fact3, object fact4) {");
                sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2, fact3, fact4 };");
                sb.AppendLine("\t\t\t" + assemblyName + ".Helper.RuntimeHelper.ExecuteAction(Name, facts);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t\tpublic void ExecuteAction6(object fact, object fact1, object fact2, object fact3, object fact4, object fact5) {");
                sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2, fact3, fact4, fact5 };");
                sb.AppendLine("\t\t\t" + assemblyName + ".Helper.RuntimeHelper.ExecuteAction(Name, facts);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t\tpublic void ExecuteAction7(object fact, object fact1, object fact2, object fact3, object fact4, object fact5, object fact6) {");
                sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2, fact3, fact4, fact5, fact6 };");
                sb.AppendLine("\t\t\t" + assemblyName + ".Helper.RuntimeHelper.ExecuteAction(Name, facts);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t\tpublic void ExecuteAction8(object fact, object fact1, object fact2, object fact3, object fact4, object fact5, object fact6, object fact7) {");
                sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2, fact3, fact4, fact5, fact6, fact7 };");
                sb.AppendLine("\t\t\t" + assemblyName + ".Helper.RuntimeHelper.ExecuteAction(Name, facts);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t}");
            }

            // The tag classes are emitted if any fact, enabled or not, has Type exactly "Tag". The
            // comparison is case-sensitive, so "tag" does not count.
            if (list.FirstOrDefault(f => f.Type == "Tag") != null)
            {
                // The subclass names must stay "Tag" plus a type word. CreateObject treats a
                // property as a tag when its type name equals "Tag" + column.Type, so a column of
                // type "Float" matches a TagFloat property.
                sb.AppendLine("\tpublic class Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic string Name {get; set;}");
                sb.AppendLine("\t\tpublic int Quality {get; set;}");
                sb.AppendLine("\t\tpublic DateTime Timestamp {get; set;}");
                sb.AppendLine("\t}");
                sb.AppendLine("\tpublic class TagInteger : Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic int Value {get; set;}");
                sb.AppendLine("\t\tpublic override string ToString()");
                sb.AppendLine("\t\t{");
                // The date format is concatenated into the source as a literal when the source is
                // built. A later change to ProjectSettingsHandler only takes effect after the
                // assembly is generated again.
                sb.AppendLine("\t\t\tJObject json = new JObject();");
                sb.AppendLine("\t\t\tjson.Add(\"Name\", Name);");
                sb.AppendLine("\t\t\tjson.Add(\"Value\", Value);");
                sb.AppendLine("\t\t\tjson.Add(\"Quality\", Quality);");
                sb.AppendLine("\t\t\tjson.Add(\"Timestamp\", Timestamp.ToString(\"" + ProjectSettingsHandler.DateTimeFormatWithSeparator + "\"));");
                sb.AppendLine("\t\t\treturn json.ToString(Newtonsoft.Json.Formatting.None);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t}");
                sb.AppendLine("\tpublic class TagFloat : Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic double Value {get; set;}");
                sb.AppendLine("\t\tpublic override string ToString()");
                sb.AppendLine("\t\t{");
                sb.AppendLine("\t\t\tJObject json = new JObject();");
                sb.AppendLine("\t\t\tjson.Add(\"Name\", Name);");
                sb.AppendLine("\t\t\tjson.Add(\"Value\", Value);");
                sb.AppendLine("\t\t\tjson.Add(\"Quality\", Quality);");
                sb.AppendLine("\t\t\tjson.Add(\"Timestamp\", Timestamp.ToString(\"" + ProjectSettingsHandler.DateTimeFormatWithSeparator + "\"));");
                sb.AppendLine("\t\t\treturn json.ToString(Newtonsoft.Json.Formatting.None);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t}");
                sb.AppendLine("\tpublic class TagString : Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic string Value {get; set;}");
                sb.AppendLine("\t\tpublic override string ToString()");
                sb.AppendLine("\t\t{");
                sb.AppendLine("\t\t\tJObject json = new JObject();");
                sb.AppendLine("\t\t\tjson.Add(\"Name\", Name);");
                sb.AppendLine("\t\t\tjson.Add(\"Value\", Value);");
                sb.AppendLine("\t\t\tjson.Add(\"Quality\", Quality);");
                sb.AppendLine("\t\t\tjson.Add(\"Timestamp\", Timestamp.ToString(\"" + ProjectSettingsHandler.DateTimeFormatWithSeparator + "\"));");
                sb.AppendLine("\t\t\treturn json.ToString(Newtonsoft.Json.Formatting.None);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t}");
                sb.AppendLine("\tpublic class TagBoolean : Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic bool Value {get; set;}");
                sb.AppendLine("\t\tpublic override string ToString()");
                sb.AppendLine("\t\t{");
                sb.AppendLine("\t\t\tJObject json = new JObject();");
                sb.AppendLine("\t\t\tjson.Add(\"Name\", Name);");
                sb.AppendLine("\t\t\tjson.Add(\"Value\", Value);");
                sb.AppendLine("\t\t\tjson.Add(\"Quality\", Quality);");
                sb.AppendLine("\t\t\tjson.Add(\"Timestamp\", Timestamp.ToString(\"" + ProjectSettingsHandler.DateTimeFormatWithSeparator + "\"));");
                sb.AppendLine("\t\t\treturn json.ToString(Newtonsoft.Json.Formatting.None);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t}");
                sb.AppendLine("\tpublic class TagDateTime : Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic DateTime Value {get; set;}");
                sb.AppendLine("\t\tpublic override string ToString()");
                sb.AppendLine("\t\t{");
                sb.AppendLine("\t\t\tJObject json = new JObject();");
                sb.AppendLine("\t\t\tjson.Add(\"Name\", Name);");
                // Only TagDateTime formats its Value as text. The other tag classes add Value to
                // the JSON as its native JSON type.
                sb.AppendLine("\t\t\tjson.Add(\"Value\", Value.ToString(\"" + ProjectSettingsHandler.DateTimeFormatWithSeparator + "\"));");
                sb.AppendLine("\t\t\tjson.Add(\"Quality\", Quality);");
                sb.AppendLine("\t\t\tjson.Add(\"Timestamp\", Timestamp.ToString(\"" + ProjectSettingsHandler.DateTimeFormatWithSeparator + "\"));");
                sb.AppendLine("\t\t\treturn json.ToString(Newtonsoft.Json.Formatting.None);");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t}");
            }

            // SvFactTag is emitted for every rule set, whether or not any tag facts exist.
            sb.AppendLine("\tpublic class SvFactTag");
            sb.AppendLine("\t{");
            sb.AppendLine("\t\tpublic override string ToString()");
            sb.AppendLine("\t\t{");
            sb.AppendLine("\t\t\treturn \"QUAMELIN SmartView tag\";");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t}");

            // factString records the keys of tag data-type classes already appended, compared
            // ignoring case, so code shared by several facts is emitted once. With keys "TagX" and
            // "tagx", only the first one's code is written.
            var factString = new List<string>();
            foreach (var f in list)
            {
                // Disabled facts add no code at all. GetTypes also skips them, so the types it
                // looks up match what was compiled.
                if (f.Enabled)
                {
                    // ClassCode is inserted verbatim inside the namespace and must be a complete,
                    // valid type declaration.
                    sb.AppendLine(f.ClassCode);
                    if (f.TagDataTypeClass != null)
                    {
                        foreach (var kv in f.TagDataTypeClass)
                        {
                            if (!factString.Any(s => s.Equals(kv.Key, StringComparison.OrdinalIgnoreCase)))
                            {
                                sb.AppendLine(kv.Value);
                                factString.Add(kv.Key);
                            }
                        }
                    }
                }
            }

            // Closes the Quamelin namespace opened above; everything appended before this line
            // lands inside it.
            sb.AppendLine("}");

            var syntaxTree = CSharpSyntaxTree.ParseText(sb.ToString());
            var assemblyFileName = "QUAMELIN_SmartView";

            var references = new List<MetadataReference>();
            // The framework references are taken from the folder of the loaded assembly that
            // defines GCSettings, which is the running runtime's own folder.
            var baseDirectory = Path.GetDirectoryName(typeof(GCSettings).GetTypeInfo().Assembly.Location);
            references.Add(MetadataReference.CreateFromFile(Path.Combine(baseDirectory, "System.Runtime.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(baseDirectory, "System.ComponentModel.Primitives.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(baseDirectory, "System.Net.Primitives.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(baseDirectory, "System.ObjectModel.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(baseDirectory, "System.Private.CoreLib.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(baseDirectory, "System.Console.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(baseDirectory, "netstandard.dll")));
            // Newtonsoft.Json is needed because the generated tag classes use JObject. The engine
            // DLL below is needed because the generated action classes call its RuntimeHelper.
            references.Add(MetadataReference.CreateFromFile(Path.Combine(Kernel.Helpers.Paths.InstallPath, "Newtonsoft.Json.dll")));
            // The suffix affects only the referenced file name. The source text has already
            // embedded the name without it.
            assemblyName += "Lnx";
            references.Add(MetadataReference.CreateFromFile(Path.Combine(Kernel.Helpers.Paths.InstallPath, assemblyName + ".dll")));

            // Only the output kind is set; every other compilation option keeps its default.
            var cSharpCompilationOptions = new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary);

            // The assembly name is the same fixed value for every rule set; docName affects only
            // the log messages.
            var compilation = CSharpCompilation.Create(
                                assemblyFileName,
                                new[] { syntaxTree },
                                references: references.ToArray(),
                                options: cSharpCompilationOptions);

            Assembly result = null;
            // Underscores in docName become backslashes to form the path shown in logs. For
            // example, "Plant_Area1_Rules" becomes "Plant\Area1\Rules"; SetFactInfoValue does the
            // same conversion.
            var name = docName.Replace("_", "\\");
            using (var ms = new MemoryStream())
            {
                // Emit writes the compiled IL into the memory stream. On failure nothing is loaded
                // and result stays null.
                var cResult = compilation.Emit(ms);

                if (!cResult.Success)
                {
                    // Only errors and warnings treated as errors are logged. A general message
                    // comes first, then one log line per diagnostic.
                    var failures = cResult.Diagnostics.Where(diagnostic =>
                        diagnostic.IsWarningAsError || diagnostic.Severity == DiagnosticSeverity.Error);

                    var errMessage = string.Format(ConfigSuite.Internationalization.StringTable.RBS_RuleSet_Dll_Error, name);
                    RuntimeHelper.Log(name, isBasicRule, LogLevel.MessageSeverity.Error, errMessage);

                    foreach (var diagnostic in failures)
                    {
                        RuntimeHelper.Log(name, isBasicRule, LogLevel.MessageSeverity.Error, diagnostic.GetMessage());
                    }
                }
                else
                {
                    ms.Seek(0, SeekOrigin.Begin);
                    // The assembly is loaded from the in-memory bytes, so no file is written to
                    // disk.
                    result = Assembly.Load(ms.ToArray());

                    var infoMessage = string.Format(ConfigSuite.Internationalization.StringTable.RBS_RuleSet_Dll_Successful, name);
                    RuntimeHelper.Log(name, isBasicRule, LogLevel.MessageSeverity.Info, infoMessage);
                }
            }

            return result;
        }

        #endregion CreateAssembly

        /// <summary>
        /// Rebuilds the class name used at generation time; for example, rule "Alarm" gives
        /// "Quamelin.SvActionAlarm". Returns null for a null assembly or when no such class was
        /// emitted.
        /// </summary>
        public static Type GetActionType(Assembly assembly, string rule)
        {
            return CreateType(assembly, "Quamelin.SvAction" + rule);
        }

        /// <summary>
        /// Returns the types in the order of the facts, leaving out disabled facts and names not
        /// found in the assembly. A null assembly or list gives an empty list, never null.
        /// </summary>
        public static List<Type> GetTypes(Assembly assembly, List<Fact> facts)
        {
            List<Type> types = new List<Type>();

            if (assembly != null && facts != null)
            {
                foreach (Fact fact in facts)
                {
                    if (fact.Enabled)
                    {
                        // Fact classes are looked up by Name in the Quamelin namespace. The
                        // ClassCode must therefore declare a class with exactly that name.
                        var type = CreateType(assembly, "Quamelin." + fact.Name);
                        if (type != null)
                        {
                            types.Add(type);
                        }
                    }
                }
            }

            return types;
        }

        /// <summary>
        /// A null assembly or an empty name gives null. Assembly.GetType(string) also returns null,
        /// rather than throwing, when the type is not found.
        /// </summary>
        public static Type CreateType(Assembly assembly, string name)
        {
            if (assembly != null && !string.IsNullOrEmpty(name))
            {
                return assembly.GetType(name);
            }
            return null;
        }

        public static object CreateObject(Type type)
        {
            // Requires a public parameterless constructor; Activator.CreateInstance throws
            // otherwise.
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// dicValue is a flat, positional list read through one cursor. A plain column takes one
        /// value, while a tag column takes up to four: Name, Value, Quality, Timestamp. For
        /// example, columns Id (int) and Temp (type "Float", property type TagFloat) with values
        /// [5, "T1", "21.5", 192, ts] put 5 into Id and indexes 1 to 4 into the TagFloat, leaving
        /// the cursor at 5.
        /// </summary>
        public static object CreateObject(Type type, List<object> dicValue, List<ColumnInfo> columns, bool isTag, bool isBasicRule, string docName)
        {
            var activeObj = Activator.CreateInstance(type);

            if (activeObj != null && dicValue != null)
            {
                // The cursor is passed by ref to every helper and advances only when a value is
                // consumed. A column with no matching property consumes nothing, so later columns
                // read the values that would have been its own.
                var localcnt = 0;

                for (int i = 0; i < columns.Count; i++)
                {
                    // An exception in one column is caught, and the loop goes on with the next
                    // column. The cursor keeps the position it had reached.
                    try
                    {
                        var column = columns[i];
                        string varname = column.Name;

                        // A dotted name such as "Boiler.Temp" names a nested tag path. The
                        // continue keeps the column from also being looked up as a flat property,
                        // which would fail because of the dot.
                        if (isTag && varname.Contains('.'))
                        {
                            CreateTagObject(activeObj, varname, type, dicValue, ref localcnt, isBasicRule, docName);
                            continue;
                        }

                        var prop = type.GetProperty(varname);
                        if (prop != null)
                        {
                            // The new tag is filled from the next values and then assigned with
                            // type "tag". That type makes SetFactInfoValue skip conversion and set
                            // the object as it is.
                            if (prop.PropertyType != null && prop.PropertyType.Name == "Tag" + column.Type)
                            {
                                var tag = Activator.CreateInstance(prop.PropertyType);
                                SetTagValue(tag, prop, dicValue, ref localcnt, isBasicRule, docName);
                                SetFactInfoValue(activeObj, prop, tag, "tag", isBasicRule, docName);
                            }
                            else if (dicValue.Count > localcnt)
                            {
                                // Reached only while values remain. Once dicValue runs out, later
                                // plain properties keep their constructor defaults. The cursor
                                // advances even when the conversion fails and is only logged.
                                var val = dicValue[localcnt];

                                SetFactInfoValue(activeObj, prop, val, column.Type, isBasicRule, docName);
                                localcnt++;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return activeObj;
        }

        /// <summary>
        /// Walks a dotted path and builds it from the leaf outward. For "Boiler.Temp" the Temp tag
        /// is created and filled from the values; the Boiler object is then read from the fact or
        /// created; Temp is assigned into Boiler; and finally Boiler is assigned to the fact.
        /// </summary>
        private static void CreateTagObject(object target, object varname, Type type, List<object> dicValue, ref int localcnt, bool isBasicRule, object docName)
        {
            // varname and docName are typed as object but are cast to string, so only string
            // arguments work. Any failed guard leaves the target unchanged and consumes no values.
            if (target != null && type != null && dicValue != null && !string.IsNullOrEmpty((string)varname) && ((string)varname).Contains('.'))
            {
                var subProperties = ((string)varname).Split('.');
                Type subType = type;
                List<PropertyInfo> subPropertiesInfo = new List<PropertyInfo>();
                foreach (var s in subProperties)
                {
                    if (subType != null)
                    {
                        var propertyInfo = subType.GetProperty(s);
                        if (propertyInfo != null)
                        {
                            subType = propertyInfo.PropertyType;
                            subPropertiesInfo.Add(propertyInfo);
                        }
                    }
                }

                object activeObj = null;
                // The loop runs from the leaf to the root, so each parent receives a child that is
                // already filled.
                for (int i = subPropertiesInfo.Count - 1; i >= 0; i--)
                {
                    var pInfo = subPropertiesInfo[i];
                    var pType = pInfo?.PropertyType;
                    if (pType != null)
                    {
                        object o = null;
                        // Above the leaf, the existing instance is reused where it can be read
                        // from the fact. This keeps tags that earlier columns already set on the
                        // same parent. The leaf itself is always a new instance.
                        if (i != subPropertiesInfo.Count - 1)
                        {
                            if (i > 0)
                            {
                                var prInfo = subPropertiesInfo[i - 1];
                                if (prInfo != null && type.GetProperty(prInfo.Name) != null)
                                {
                                    var getTag = prInfo.GetValue(target);
                                    if (getTag != null)
                                    {
                                        o = pInfo.GetValue(getTag);
                                    }
                                }
                            }
                            else if (type.GetProperty(pInfo.Name) != null)
                            {
                                o = pInfo.GetValue(target);
                            }
                        }

                        // If nothing could be read, a fresh instance is made with the
                        // parameterless constructor of the property type.
                        if (o == null)
                        {
                            o = Activator.CreateInstance(pType);
                        }

                        // Only the leaf takes values from dicValue, consuming up to four slots;
                        // the levels above only link objects together.
                        if (i == subPropertiesInfo.Count - 1)
                        {
                            SetTagValue(o, pInfo, dicValue, ref localcnt, isBasicRule, docName);
                            activeObj = o;
                        }
                        else if (activeObj != null)
                        {
                            // Assigns the child built in the previous step to the property named
                            // by the next path segment on this level's type.
                            var columnInfo = pInfo.PropertyType.GetProperty(subProperties[i + 1]);
                            SetFactInfoValue(o, columnInfo, activeObj, "tag", isBasicRule, docName);
                            activeObj = o;

                            // At the root, the whole chain is assigned to the fact object itself.
                            if (i == 0 && subProperties.Length > i)
                            {
                                var columnInfoFirst = type.GetProperty(subProperties[i]);
                                SetFactInfoValue(target, columnInfoFirst, o, "tag", isBasicRule, docName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads up to four values, in the fixed order Name, Value, Quality, Timestamp, and stops
        /// early if the values run out. The conversion type is the CLR type name of each tag
        /// property. For example, Quality (int) gives "Int32", which matches the "int32" case, and
        /// TagFloat.Value gives "Double".
        /// </summary>
        private static void SetTagValue(object tag, object property, List<object> dicValue, ref int localcnt, bool isBasicRule, object docName)
        {
            if (tag != null && (PropertyInfo)property != null && dicValue != null)
            {
                if (dicValue.Count > localcnt)
                {
                    var val = dicValue[localcnt];
                    // The properties are looked up on the declared property type and set on the
                    // tag instance. If a property is missing, SetFactInfoValue returns at once,
                    // but the slot is still consumed.
                    var n = ((PropertyInfo)property).PropertyType.GetProperty("Name");
                    SetFactInfoValue(tag, n, val, n?.PropertyType.Name, isBasicRule, docName);
                    localcnt += 1;
                }

                if (dicValue.Count > localcnt)
                {
                    var val = dicValue[localcnt];
                    var n = ((PropertyInfo)property).PropertyType.GetProperty("Value");
                    SetFactInfoValue(tag, n, val, n?.PropertyType.Name, isBasicRule, docName);
                    localcnt += 1;
                }

                if (dicValue.Count > localcnt)
                {
                    var val = dicValue[localcnt];
                    var n = ((PropertyInfo)property).PropertyType.GetProperty("Quality");
                    SetFactInfoValue(tag, n, val, n?.PropertyType.Name, isBasicRule, docName);
                    localcnt += 1;
                }

                if (dicValue.Count > localcnt)
                {
                    var val = dicValue[localcnt];
                    var n = ((PropertyInfo)property).PropertyType.GetProperty("Timestamp");
                    SetFactInfoValue(tag, n, val, n?.PropertyType.Name, isBasicRule, docName);
                    localcnt += 1;
                }
            }
        }

        /// <summary>
        /// Converts val to the kind named by type, then sets it on target. A null val leaves the
        /// property unchanged. An unknown type name leaves val as it is, so SetValue may throw on a
        /// mismatch. Every exception is caught and logged with the property name, and the caller
        /// carries on.
        /// </summary>
        private static void SetFactInfoValue(object target, object property, object val, object type, bool isBasicRule, object docName)
        {
            if (target == null || (PropertyInfo)property == null)
            {
                return;
            }

            try
            {
                if (val != null)
                {
                    // Matching ignores case because of the lowercasing; "VarChar" and "Int32" hit
                    // "varchar" and "int32".
                    switch (((string)type).ToLowerInvariant())
                    {
                        case "text":
                        case "char":
                        case "varchar":
                        case "nchar":
                        case "string":
                            if (!(val is string))
                            {
                                val = val.ToString();
                            }

                            break;

                        case "bool":
                        case "boolean":
                            if (!(val is bool))
                            {
                                // bool.Parse accepts "true" or "false" in any case. Text such as
                                // "1" throws, and the error is logged.
                                val = bool.Parse(val.ToString());
                            }

                            break;

                        case "double":
                            if (!(val is double))
                            {
                                var doubleText = val.ToString();
                                // The other separator is swapped for the current culture's decimal
                                // separator. In a culture using ",", the text "21.5" becomes
                                // "21,5" and parses to 21.5. Cultures with any other separator
                                // leave the text unchanged.
                                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                                {
                                    if (doubleText.Contains(","))
                                    {
                                        doubleText = doubleText.Replace(',', '.');
                                    }
                                }
                                else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                                {
                                    if (doubleText.Contains("."))
                                    {
                                        doubleText = doubleText.Replace('.', ',');
                                    }
                                }

                                val = double.Parse(doubleText);
                            }

                            break;

                        case "float":
                            if (!(val is float))
                            {
                                // Applies the same separator swap as the double case, but the
                                // result is parsed as a float.
                                var floatText = val.ToString();
                                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                                {
                                    if (floatText.Contains(","))
                                    {
                                        floatText = floatText.Replace(',', '.');
                                    }
                                }
                                else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                                {
                                    if (floatText.Contains("."))
                                    {
                                        floatText = floatText.Replace('.', ',');
                                    }
                                }

                                val = float.Parse(floatText);
                            }

                            break;

                        // Tag objects built by this class are assigned unchanged.
                        case "tag":
                            break;

                        case "int":
                        case "integer":
                        case "int32":
                            if (!(val is int))
                            {
                                // int.Parse with the current culture throws on text like "21.5",
                                // and the error is logged.
                                val = int.Parse(val.ToString());
                            }

                            break;

                        case "datetime":
                            if (!(val is DateTime))
                            {
                                // The text must match the project date format, a single space and
                                // the time format exactly, or ParseExact throws and the error is
                                // logged.
                                val = DateTime.ParseExact(val.ToString(), ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, Thread.CurrentThread.CurrentCulture);
                            }

                            break;
                    }

                    ((PropertyInfo)property).SetValue(target, val);
                }
            }
            catch (Exception ex2)
            {
                // The path is built from docName with the same underscore-to-backslash conversion
                // as CreateRuleSetAssembly, or is empty when no name is given. Nothing is
                // rethrown.
                var path = string.IsNullOrEmpty(docName as string) ? "" : ((string)docName).Replace("_", "\\");
                var errMessage = string.Format(ConfigSuite.Internationalization.StringTable.Rbs_SetInfoValue_Exception, ((MemberInfo)property).Name, ex2.Message);
                RuntimeHelper.Log(path, isBasicRule, LogLevel.MessageSeverity.Error, errMessage);
            }
        }
    }
}
