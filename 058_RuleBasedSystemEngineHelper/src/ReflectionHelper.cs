/*
 * Generates C# source for rule actions and fact classes, compiles it in memory with Roslyn and
 * loads the result, then uses reflection to find those types and fill new instances from rows of
 * values. CreateRuleSetAssembly has to run first, because its assembly is what GetActionType,
 * GetTypes and CreateType search for classes under the Quamelin namespace. CreateObject walks a
 * column list alongside a flat value list with one shared cursor. A plain property takes one value
 * from that list and a tag-typed property takes up to four. Every assignment goes through the
 * four-argument SetValue, which converts text to the target type by name before setting it.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.RuleBasedSystem;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using RuleBasedSystemEditor.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace RuleBasedSystemEngine.Helper
{
    public abstract class ReflectionHelper
    {
        /// <summary>
        /// Builds one C# source in namespace Quamelin from the rule names and the enabled facts,
        /// compiles it in memory and loads it. It returns null when compilation fails, after
        /// logging the error messages under docName.
        /// </summary>
        public static Assembly CreateRuleSetAssembly(string docName, List<Fact> list, List<string> rulesName)
        {
            // The builder holds the whole compilation unit. Everything below is written inside one
            // namespace block, which is closed after the fact classes are appended.
            var sbFactsClass = new StringBuilder();
            sbFactsClass.AppendLine("using System;");
            sbFactsClass.AppendLine("using System.Collections.Generic;");
            sbFactsClass.AppendLine("namespace Quamelin");
            sbFactsClass.AppendLine("{");
            // One subclass per rule name. The name is pasted verbatim into both a class identifier
            // and a string literal, so it must form a valid C# identifier. A repeated name gives
            // two classes with the same name, the compile fails and the method returns null.
            foreach (var rule in rulesName)
            {
                sbFactsClass.AppendLine("	public class SvAction" + rule + " : SvAction");
                sbFactsClass.AppendLine("	{");
                // The override makes every inherited ExecuteAction method report this rule's name
                // to RuntimeHelper.ExecuteAction.
                sbFactsClass.AppendLine("		public override string Name {get { return \"" + rule + "\";} }");
                sbFactsClass.AppendLine("	}");

            }

            // The base class offers one ExecuteAction method per arity, from one to eight facts,
            // so a rule can call the method that matches its fact count.
            sbFactsClass.AppendLine("	public class SvAction");
            sbFactsClass.AppendLine("	{");
            sbFactsClass.AppendLine("		public virtual string Name {get { return \"\";} }");
            // With a single fact, the fact object itself is passed on, not a list.
            sbFactsClass.AppendLine("		public void ExecuteAction1(object fact) {");
            sbFactsClass.AppendLine("			RuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, fact);");
            sbFactsClass.AppendLine("		}");
            // From two facts upward, the arguments are gathered into a List<object> in parameter
            // order before being passed on.
            sbFactsClass.AppendLine("		public void ExecuteAction2(object fact, object fact1) {");
            sbFactsClass.AppendLine("			var facts = new List<object>() { fact, fact1 };");
            sbFactsClass.AppendLine("			RuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sbFactsClass.AppendLine("		}");
            sbFactsClass.AppendLine("		public void ExecuteAction3(object fact, object fact1, object fact2) {");
            sbFactsClass.AppendLine("			var facts = new List<object>() { fact, fact1, fact2 };");
            sbFactsClass.AppendLine("			RuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sbFactsClass.AppendLine("		}");
            sbFactsClass.AppendLine("		public void ExecuteAction4(object fact, object fact1, object fact2, object fact3) {");
            sbFactsClass.AppendLine("			var facts = new List<object>() { fact, fact1, fact2, fact3 };");
            sbFactsClass.AppendLine("			RuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sbFactsClass.AppendLine("		}");
            sbFactsClass.AppendLine("		public void ExecuteAction5(object fact, object fact1, object fact2, object fact3, object fact4) {");
            sbFactsClass.AppendLine("			var facts = new List<object>() { fact, fact1, fact2, fact3, fact4 };");
            sbFactsClass.AppendLine("			RuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sbFactsClass.AppendLine("		}");
            sbFactsClass.AppendLine("		public void ExecuteAction6(object fact, object fact1, object fact2, object fact3, object fact4, object fact5) {");
            sbFactsClass.AppendLine("			var facts = new List<object>() { fact, fact1, fact2, fact3, fact4, fact5 };");
            sbFactsClass.AppendLine("			RuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sbFactsClass.AppendLine("		}");
            sbFactsClass.AppendLine("		public void ExecuteAction7(object fact, object fact1, object fact2, object fact3, object fact4, object fact5, object fact6) {");
            sbFactsClass.AppendLine("			var facts = new List<object>() { fact, fact1, fact2, fact3, fact4, fact5, fact6 };");
            sbFactsClass.AppendLine("			RuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sbFactsClass.AppendLine("		}");
            sbFactsClass.AppendLine("		public void ExecuteAction8(object fact, object fact1, object fact2, object fact3, object fact4, object fact5, object fact6, object fact7) {");
            sbFactsClass.AppendLine("			var facts = new List<object>() { fact, fact1, fact2, fact3, fact4, fact5, fact6, fact7 };");
            sbFactsClass.AppendLine("			RuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sbFactsClass.AppendLine("		}");
            sbFactsClass.AppendLine("	}");


            // The Tag hierarchy is emitted only when at least one fact in the list, enabled or
            // not, has Type "Tag".
            var tags = list.FirstOrDefault(f => f.Type == "Tag");
            if (tags != null)
            {
                // Tag carries Name, Quality and Timestamp, and each subclass adds a Value of its
                // own type. CreateObject matches a property type against "Tag" plus the column
                // type, so the column types Integer, Float, String, Boolean and DateTime select
                // these classes.
                sbFactsClass.AppendLine("	public class Tag");
                sbFactsClass.AppendLine("	{");
                sbFactsClass.AppendLine("		public string Name {get; set;}");
                sbFactsClass.AppendLine("		public int Quality {get; set;}");
                sbFactsClass.AppendLine("		public DateTime Timestamp {get; set;}");
                sbFactsClass.AppendLine("	}");

                sbFactsClass.AppendLine("	public class TagInteger : Tag");
                sbFactsClass.AppendLine("	{");
                sbFactsClass.AppendLine("		public int Value {get; set;}");
                sbFactsClass.AppendLine("	}");

                sbFactsClass.AppendLine("	public class TagFloat : Tag");
                sbFactsClass.AppendLine("	{");
                sbFactsClass.AppendLine("		public double Value {get; set;}");
                sbFactsClass.AppendLine("	}");

                sbFactsClass.AppendLine("	public class TagString : Tag");
                sbFactsClass.AppendLine("	{");
                sbFactsClass.AppendLine("		public string Value {get; set;}");
                sbFactsClass.AppendLine("	}");

                sbFactsClass.AppendLine("	public class TagBoolean : Tag");
                sbFactsClass.AppendLine("	{");
                sbFactsClass.AppendLine("		public bool Value {get; set;}");
                sbFactsClass.AppendLine("	}");

                sbFactsClass.AppendLine("	public class TagDateTime : Tag");
                sbFactsClass.AppendLine("	{");
                sbFactsClass.AppendLine("		public DateTime Value {get; set;}");
                sbFactsClass.AppendLine("	}");
            }


            // SvFactTag is emitted on every call, with no members.
            sbFactsClass.AppendLine("	public class SvFactTag");
            sbFactsClass.AppendLine("	{");
            sbFactsClass.AppendLine("	}");
            foreach (var fact in list)
            {
                // Only enabled facts contribute their ClassCode, pasted raw inside the namespace.
                // An error in any one of them fails the whole assembly.
                if (fact.Enabled)
                    sbFactsClass.AppendLine(fact.ClassCode);
            }

            sbFactsClass.AppendLine("}");
            // All generated code is parsed as a single syntax tree.
            var newSyntaxTree = CSharpSyntaxTree.ParseText(sbFactsClass.ToString());
            const string assemblyName = "QUAMELIN_SmartView";
            var references = new List<MetadataReference>();

            // The runtime folder is found from the location of the assembly that defines int. The
            // framework references below are loaded from that folder.
            string dotNetFolder = Path.GetDirectoryName(typeof(int).GetTypeInfo().Assembly.Location);

            references.Add(MetadataReference.CreateFromFile(Path.Combine(dotNetFolder, "System.Runtime.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(dotNetFolder, "System.ComponentModel.Primitives.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(dotNetFolder, "System.Net.Primitives.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(dotNetFolder, "System.ObjectModel.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(dotNetFolder, "System.Private.CoreLib.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(dotNetFolder, "System.Console.dll")));
            // The engine assembly is referenced from the install path, so the generated calls to
            // RuntimeHelper.ExecuteAction can bind.
            references.Add(MetadataReference.CreateFromFile(Path.Combine(Paths.InstallPath, "RuleBasedSystemEngine.dll")));

            var refs = references.ToArray();

            // The output is a library without an entry point. Its types are reached only through
            // reflection.
            var compilation = CSharpCompilation.Create(assemblyName,
                  syntaxTrees: new[] { newSyntaxTree },
                  references: refs,
                  options: new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));

            Assembly result = null;
            using (var stream = new MemoryStream())
            {
                // Emit writes the image into the memory stream, so nothing is written to disk.
                var emitResult = compilation.Emit(stream);
                if (!emitResult.Success)
                {
                    // Only errors and warnings promoted to errors are collected. Ordinary warnings
                    // do not appear in the log.
                    var compilationErrors = emitResult.Diagnostics.Where(diagnostic =>
                            diagnostic.IsWarningAsError ||
                            diagnostic.Severity == DiagnosticSeverity.Error)
                        .ToList();
                    // A header naming the document is logged first, then one line per diagnostic
                    // message.
                    string msg = string.Format(StringTable.RBS_RuleSet_Dll_Error, docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.IMPORTANT, RuntimeSource.RULEBASEDSYSTEM, msg);
                    foreach (var item in compilationErrors)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.IMPORTANT, RuntimeSource.RULEBASEDSYSTEM, item.GetMessage(null));
                    }
                    // Result is still null at this point, so callers receive null on a failed
                    // compile.
                    return result;
                }
                else
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    // Each successful call loads another assembly named QUAMELIN_SmartView into
                    // the process.
                    result = Assembly.Load(stream.ToArray());
                    // Success is logged under the same document name before the loaded assembly is
                    // returned.
                    string msg = string.Format(StringTable.RBS_RuleSet_Dll_Successful, docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.SUCCESS, RuntimeSource.RULEBASEDSYSTEM, msg);
                    return result;
                }
            }
        }

        /// <summary>
        /// Resolves the class generated for the given rule name. The result is null when the
        /// assembly holds no such class.
        /// </summary>
        public static Type GetActionType(Assembly assembly, string rule)
        {
            return CreateType(assembly, "Quamelin.SvAction" + rule);
        }

        /// <summary>
        /// Returns the generated types for the enabled facts, looked up as Quamelin plus fact.Name.
        /// A fact's class is found only if its ClassCode declares a class with exactly that name. A
        /// null assembly or null facts gives an empty list, never null.
        /// </summary>
        public static List<Type> GetTypes(Assembly assembly, List<Fact> facts)
        {
            List<Type> list = new List<Type>();
            if (assembly != null && facts != null)
            {
                foreach (var fact in facts)
                {
                    if (fact.Enabled)
                    {
                        var type = CreateType(assembly, "Quamelin." + fact.Name);
                        if (type != null)
                            list.Add(type);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns null for a null or empty name, a null assembly, or a name that matches no type
        /// in the assembly.
        /// </summary>
        public static Type CreateType(Assembly assembly, string name)
        {
            if (!string.IsNullOrEmpty(name) && assembly != null)
                return assembly.GetType(name);

            return null;
        }

        /// <summary>
        /// Needs a public parameterless constructor, which the generated classes get by default.
        /// </summary>
        public static object CreateObject(Type type)
        {
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Columns are walked in order while ii indexes dicValue separately. Example: columns Id
        /// (type Int) and T (property of type TagInteger, column type Integer) with values [5,
        /// "t1", 3, 192, ts]. Id gets 5 and ii becomes 1. Then T gets a new TagInteger with Name
        /// "t1", Value 3, Quality 192 and Timestamp ts, and ii ends at 5.
        /// </summary>
        public static object CreateObject(Type type, List<object> dicValue, List<ColumnInfo> columns, bool isTag)
        {
            
            var obj = Activator.CreateInstance(type);
            if (obj != null && dicValue != null)
            {
                int ii = 0;
                for (int i = 0; i < columns.Count; i++)
                {
                    // An exception in one column is swallowed and the loop moves on to the next
                    // column. Any cursor increments made before the throw stay in place.
                    try
                    {
                        var column = columns[i];
                        string propName = column.Name;
                        // Dotted names are handled only for tag rows. SetPropertyWithComplexName
                        // advances the cursor itself.
                        if (isTag && propName.Contains('.'))
                        {
                            SetPropertyWithComplexName(obj, propName, type, dicValue, ref ii);
                            continue;
                        }
                        var property = type.GetProperty(propName);

                        if (property != null)
                        {
                            // A new tag object is filled from the next values and then assigned.
                            // The type string "tag" matches no conversion branch, so the object is
                            // set unchanged.
                            if (property.PropertyType != null && property.PropertyType.Name == "Tag" + column.Type)
                            {
                                var objValue = Activator.CreateInstance(property.PropertyType);
                                SetValue(objValue, property, dicValue, ref ii);
                                SetValue(obj, property, objValue, "tag");
                            }
                            else
                            {
                                // Once the values run out, the remaining properties keep their
                                // defaults and the cursor no longer moves.
                                if (dicValue.Count > ii)
                                {
                                    var value = dicValue[ii];
                                    SetValue(obj, property, value, column.Type);
                                    ii++;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Builds a dotted path from the innermost object outward. Example "A.B.C": C's object is
        /// created and filled from dicValue. B's object is then taken from obj.A.B if it exists, or
        /// created, and gets C assigned. A's object is taken from obj.A or created, gets B
        /// assigned, and finally becomes obj.A.
        /// </summary>
        private static void SetPropertyWithComplexName(object obj, object propName, Type type, List<object> dicValue, ref int j)
        {
            if (obj != null && type != null && dicValue != null && !string.IsNullOrEmpty((string)propName) && ((string)propName).Contains('.'))
            {
                var parts = ((string)propName).Split('.');
                Type t = type;
                List<PropertyInfo> props = new List<PropertyInfo>();
                // Each part is looked up on the type of the previous one. Parts that do not
                // resolve add no entry to props.
                foreach (var part in parts)
                {
                    if (t != null)
                    {
                        var pr = t.GetProperty(part);
                        if (pr != null)
                        {
                            t = pr.PropertyType;
                            props.Add(pr);
                        }
                    }
                }

                object targetObj = null;
                // The loop runs from the innermost property outward, so each level can take the
                // child object built in the previous iteration.
                for (int i = props.Count - 1; i >= 0; i--)
                {
                    var prop = props[i];
                    var pType = prop?.PropertyType;
                    if (pType != null)
                    {
                        object objTemp = null;
                        // Intermediate levels reuse an object already reachable from obj, so
                        // sibling values set by earlier columns are kept.
                        if (i != props.Count - 1)
                        {
                            if (i > 0)
                            {
                                var cProp = props[i - 1];
                                if (cProp != null && type.GetProperty(cProp.Name) != null)
                                {
                                    var v = cProp.GetValue(obj);
                                    if (v != null)
                                    {
                                        objTemp = prop.GetValue(v);
                                    }
                                }
                            }
                            else if (type.GetProperty(prop.Name) != null)
                            {
                                objTemp = prop.GetValue(obj);
                            }
                        }
                        // When no existing object was found, a fresh instance of the property's
                        // type is created.
                        if (objTemp == null)
                        {
                            objTemp = Activator.CreateInstance(pType);
                        }

                        // The innermost level is the tag itself, filled from up to four
                        // consecutive values.
                        if (i == props.Count - 1)
                        {
                            SetValue(objTemp, prop, dicValue, ref j);
                            targetObj = objTemp;
                        }
                        else if (targetObj != null)
                        {
                            // The child built in the previous iteration is attached to the current
                            // object through the property named by the next path part.
                            var reProp = prop.PropertyType.GetProperty(parts[i + 1]);
                            SetValue(objTemp, reProp, targetObj, "tag");
                            targetObj = objTemp;

                            // At the outermost level, the assembled chain is assigned to the
                            // top-level property of obj.
                            if (i == 0 && parts.Length > i)
                            {
                                var reProp2 = type.GetProperty(parts[i]);
                                SetValue(obj, reProp2, objTemp, "tag");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads up to four consecutive values and assigns them to Name, Value, Quality and
        /// Timestamp in that order. Each step runs only if a value remains, so a short row leaves
        /// the later properties at their defaults. The type passed along is the CLR type name, for
        /// example "Int32" or "Double", which the lowercase comparison later matches.
        /// </summary>
        private static void SetValue(object objValue, object prop, List<object> dicValue, ref int j)
        {
            if (objValue != null && (PropertyInfo)prop != null && dicValue != null)
            {
                if (dicValue.Count > j)
                {
                    var name = dicValue[j];
                    var prop1 = ((PropertyInfo)prop).PropertyType.GetProperty("Name");
                    SetValue(objValue, prop1, name, prop1.PropertyType.Name);
                    j++;
                }
                if (dicValue.Count > j)
                {
                    var value = dicValue[j];
                    var prop1 = ((PropertyInfo)prop).PropertyType.GetProperty("Value");
                    SetValue(objValue, prop1, value, prop1.PropertyType.Name);
                    j++;
                }
                if (dicValue.Count > j)
                {
                    var value = dicValue[j];
                    var prop1 = ((PropertyInfo)prop).PropertyType.GetProperty("Quality");
                    SetValue(objValue, prop1, value, prop1.PropertyType.Name);
                    j++;
                }
                if (dicValue.Count > j)
                {
                    var value = dicValue[j];
                    var prop1 = ((PropertyInfo)prop).PropertyType.GetProperty("Timestamp");
                    SetValue(objValue, prop1, value, prop1.PropertyType.Name);
                    j++;
                }
            }
        }

        /// <summary>
        /// Converts the value by matching the lowercase type name, then assigns it. Unrecognised
        /// type names, such as "tag", are assigned unchanged.
        /// </summary>
        private static void SetValue(object obj, object prop, object value, object type)
        {
            if (obj == null || (PropertyInfo)prop == null)
                return;

            try
            {
                // A null value leaves the property untouched.
                if (value != null)
                {
                    var t = ((string)type).ToLower();
                    if (t != null)
                    {
                        var l = t.Length;
                        // The first character picks the branch, and the full name is then compared
                        // inside it. An empty name yields '\0' and no conversion.
                        var p = l > 0 ? t[0] : '\0';

                        if (p == 'b')
                        {
                            if (t == "bool" || t == "boolean")
                            {
                                // bool.Parse accepts "True" or "false" in any case and throws on
                                // other text, which leads to the log entry below.
                                value = bool.Parse(value.ToString());
                            }
                        }
                        else if (p == 'd')
                        {
                            if (t == "double" && !(value is double))
                            {
                                var s = value.ToString();
                                // The separator is normalised to the current culture before
                                // parsing. Example: "3.5" under a culture using a comma becomes
                                // "3,5" and parses to 3.5.
                                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                                {
                                    if (s.Contains("."))
                                        s = s.Replace('.', ',');
                                }
                                else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                                {
                                    if (s.Contains(","))
                                        s = s.Replace(',', '.');
                                }
                                value = double.Parse(s);

                            }
                            if (t == "datetime" && !(value is DateTime))
                            {
                                // Text is parsed with the project date format, a space and the
                                // project time format, using the current culture's date symbols.
                                value = DateTime.ParseExact(value.ToString(), ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat,
                                                      Thread.CurrentThread.CurrentCulture.DateTimeFormat);
                            }
                        }
                        else if (p == 'f')
                        {
                            if (t == "float" && !(value is float))
                            {
                                var s = value.ToString();
                                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                                {
                                    if (s.Contains("."))
                                        s = s.Replace('.', ',');
                                }
                                else if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                                {
                                    if (s.Contains(","))
                                        s = s.Replace(',', '.');
                                }
                                value = float.Parse(s);
                            }
                        }
                        else if (p == 'i')
                        {
                            // Accepts "int", "integer" and "int32". The last one covers CLR names
                            // passed from tag sub-properties.
                            if (t == "int" || t == "integer" || t == "int32")
                            {
                                if (!(value is int))
                                {
                                    value = int.Parse(value.ToString());
                                }
                            }

                        }
                        else if (p == 's')
                        {
                            // Non-string values are turned into text with ToString.
                            if (t == "string" && !(value is string))
                            {
                                value = value.ToString();
                            }
                        }
                        ((PropertyInfo)prop).SetValue(obj, value);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed conversion or assignment is logged with the property name and the
                // exception message, and the property keeps its previous value.
                string msg = string.Format(StringTable.Rbs_SetInfoValue_Exception, ((MemberInfo)prop).Name, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.IMPORTANT, RuntimeSource.RULEBASEDSYSTEM, msg);
            }
        }
    }
}
