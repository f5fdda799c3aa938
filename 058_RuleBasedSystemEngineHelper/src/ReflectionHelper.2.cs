/*
 * Generates C# source at runtime from rule names and the class code of enabled facts, compiles it
 * in memory with Roslyn and loads the resulting assembly. Other helpers then look up the generated
 * types by name under the Quamelin namespace and build instances from a flat list of values by
 * reflection. CreateObject walks the columns in order and moves a shared `ref` index through the
 * value list. SetPropertyPath handles dotted paths to nested tag properties, and SetPropertyTag
 * takes up to four values per tag. SetInfoValue converts each value according to a type name, sets
 * the property, and logs any failure without rethrowing it.
 */
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.RuleBasedSystem;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using NRules.RuleModel;
using RuleBasedSystemEditor.Properties;
using System.Globalization;
using System.Reflection;
using System.Text;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.TagHandler;
using Microsoft.CodeAnalysis.Emit;

namespace RuleBasedSystemEngine.Helper
{
    /// <summary>
    /// Every member is static, so the class is used through its type name and never instantiated.
    /// </summary>
    public abstract class ReflectionHelper
    {
        /// <summary>
        /// Create a dll to rules names and all fact types
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="list"></param>
        /// <param name="rulesName"></param>
        /// <returns></returns>
        public static Assembly CreateRuleSetAssembly(string docName, List<Fact> list, List<string> rulesName)
        {
            // The source is a single Quamelin namespace holding one SvAction subclass per rule,
            // the SvAction base class, the optional Tag classes, an empty SvFactTag class and the
            // class code of each enabled fact.
            var sb = new StringBuilder();
            sb.AppendLine("using System;");
            sb.AppendLine("using System.Collections.Generic;");
            sb.AppendLine("namespace Quamelin");
            sb.AppendLine("{");
            // Each rule name is pasted into both a class name and a string literal. It must
            // therefore form a valid identifier when appended to "SvAction", and a duplicate name
            // would declare the same class twice and fail compilation.
            foreach (var ruleName in rulesName)
            {
                sb.AppendLine($"\tpublic class SvAction{ruleName} : SvAction");
                sb.AppendLine("\t{");
                sb.AppendLine($"\t\tpublic override string Name {{get {{ return \"{ruleName}\";}} }}");
                sb.AppendLine("\t}");
            }
            // Every ExecuteActionN forwards the overridden Name to RuntimeHelper.ExecuteAction,
            // which is how the called code knows which rule fired. ExecuteAction1 passes its
            // single fact directly, while 2 to 8 wrap the facts in a List<object>, so
            // SvActionAlarm.ExecuteAction2(a, b) calls ExecuteAction("Alarm", [a, b]).
            sb.AppendLine($"\tpublic class SvAction");
            sb.AppendLine("\t{");
            sb.AppendLine("\t\tpublic virtual string Name {get { return \"\";} }");
            sb.AppendLine("\t\tpublic void ExecuteAction1(object fact) {");
            sb.AppendLine("\t\t\tRuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, fact);");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\tpublic void ExecuteAction2(object fact, object fact1) {");
            sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1 };");
            sb.AppendLine("\t\t\tRuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\tpublic void ExecuteAction3(object fact, object fact1, object fact2) {");
            sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2 };");
            sb.AppendLine("\t\t\tRuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\tpublic void ExecuteAction4(object fact, object fact1, object fact2, object fact3) {");
            sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2, fact3 };");
            sb.AppendLine("\t\t\tRuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\tpublic void ExecuteAction5(object fact, object fact1, object fact2, object fact3, object fact4) {");
            sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2, fact3, fact4 };");
            sb.AppendLine("\t\t\tRuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\tpublic void ExecuteAction6(object fact, object fact1, object fact2, object fact3, object fact4, object fact5) {");
            sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2, fact3, fact4, fact5 };");
            sb.AppendLine("\t\t\tRuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\tpublic void ExecuteAction7(object fact, object fact1, object fact2, object fact3, object fact4, object fact5, object fact6) {");
            sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2, fact3, fact4, fact5, fact6 };");
            sb.AppendLine("\t\t\tRuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\tpublic void ExecuteAction8(object fact, object fact1, object fact2, object fact3, object fact4, object fact5, object fact6, object fact7) {");
            sb.AppendLine("\t\t\tvar facts = new List<object>() { fact, fact1, fact2, fact3, fact4, fact5, fact6, fact7 };");
            sb.AppendLine("\t\t\tRuleBasedSystemEngine.Helper.RuntimeHelper.ExecuteAction(Name, facts);");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t}");


            // The check runs over all facts, including disabled ones, so the Tag hierarchy is
            // emitted whenever any fact has Type "Tag".
            if (list.FirstOrDefault(f => f.Type == "Tag") != null)
            {
                sb.AppendLine($"\tpublic class Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic string Name {get; set;}");
                sb.AppendLine("\t\tpublic int Quality {get; set;}");
                sb.AppendLine("\t\tpublic DateTime Timestamp {get; set;}");
                sb.AppendLine("\t}");
                // The tag subclasses differ only in the type of Value. CreateObject finds them by
                // comparing the property type name with "Tag" plus the column type, so column type
                // "Float" selects TagFloat.
                sb.AppendLine($"\tpublic class TagInteger : Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic int Value {get; set;}");
                sb.AppendLine("\t}");
                sb.AppendLine($"\tpublic class TagFloat : Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic double Value {get; set;}");
                sb.AppendLine("\t}");
                sb.AppendLine($"\tpublic class TagString : Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic string Value {get; set;}");
                sb.AppendLine("\t}");
                sb.AppendLine($"\tpublic class TagBoolean : Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic bool Value {get; set;}");
                sb.AppendLine("\t}");
                sb.AppendLine($"\tpublic class TagDateTime : Tag");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tpublic DateTime Value {get; set;}");
                sb.AppendLine("\t}");
            }

            // SvFactTag is emitted on every call, whatever the fact list contains.
            sb.AppendLine($"\tpublic class SvFactTag");
            sb.AppendLine("\t{");
            sb.AppendLine("\t}");

            foreach (var fact in list)
            {
                if (!fact.Enabled)
                {
                    continue;
                }

                // Fact class code is inserted verbatim into the Quamelin namespace. Disabled facts
                // are skipped here and in GetTypes, so both agree on which types exist.
                sb.AppendLine(fact.ClassCode);
            }

            // Closes the namespace opened at the start, so everything appended earlier ends up
            // inside Quamelin.
            sb.AppendLine("}");

            var mySyntaxTrees = CSharpSyntaxTree.ParseText(sb.ToString());

            // The assembly name is fixed, so each successful call loads a separate assembly under
            // the same name.
            string assemblyName = "QUAMELIN_SmartView";
            // The runtime directory is taken from the location of the core library that defines
            // GCSettings, and the framework references below are resolved from that folder.
            var runtimeDir = Path.GetDirectoryName(typeof(System.Runtime.GCSettings).GetTypeInfo().Assembly.Location);

            var references = new List<MetadataReference>();

            references.Add(MetadataReference.CreateFromFile(Path.Combine(runtimeDir!, "System.Runtime.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(runtimeDir!, "System.ComponentModel.Primitives.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(runtimeDir!, "System.Net.Primitives.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(runtimeDir!, "System.ObjectModel.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(runtimeDir!, "System.Private.CoreLib.dll")));
            references.Add(MetadataReference.CreateFromFile(Path.Combine(runtimeDir!, "System.Console.dll")));
            // The engine assembly is referenced because the generated SvAction calls
            // RuntimeHelper.ExecuteAction. Fact class code can only use types from the assemblies
            // listed here.
            references.Add(MetadataReference.CreateFromFile(Path.Combine(Paths.InstallPath, "RuleBasedSystemEngine.dll")));

            var arr = references.ToArray();

            var compilation = CSharpCompilation.Create(
                assemblyName,
                syntaxTrees: new[] { mySyntaxTrees },
                references: arr,
                options: new CSharpCompilationOptions(Microsoft.CodeAnalysis.OutputKind.DynamicallyLinkedLibrary));

            Assembly assembly = null;
            using (var ms = new MemoryStream())
            {
                // The assembly is emitted into memory only, so nothing is written to disk.
                EmitResult result = compilation.Emit(ms);

                // On failure, a header naming docName is logged first, followed by each diagnostic
                // that is an error or a warning treated as an error. The method then returns null,
                // so callers must handle a null assembly.
                if (!result.Success)
                {
                    var failures = result.Diagnostics.Where(diagnostic =>
                        diagnostic.IsWarningAsError ||
                        diagnostic.Severity == DiagnosticSeverity.Error);

                    var errMsg = string.Format(StringTable.RBS_RuleSet_Dll_Error, docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Rbs, errMsg);

                    foreach (Diagnostic diagnostic in failures)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Rbs, diagnostic.GetMessage());
                    }
                }
                else
                {
                    ms.Seek(0, SeekOrigin.Begin);
                    // The emitted bytes are loaded as a new assembly in the current process.
                    assembly = Assembly.Load(ms.ToArray());

                    var errMsg = string.Format(StringTable.RBS_RuleSet_Dll_Successful, docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Information, RuntimeSource.Rbs, errMsg);
                }
            }

            return assembly;
        }

        /// <summary>
        /// Returns null when no class exists for the rule, for example when rule "Alarm" has no
        /// generated "Quamelin.SvActionAlarm".
        /// </summary>
        public static Type? GetActionType(Assembly assembly, string rule)
        {
            // Relies on the Quamelin namespace and the SvAction prefix used when generating the
            // code.
            return CreateType(assembly, $"Quamelin.SvAction{rule}");
        }

        /// <summary>
        /// Returns an empty list when the assembly or the facts are null. Each enabled fact's Name
        /// must match a top-level class in its ClassCode. Names that are not found are skipped
        /// silently, so the result can be shorter than the number of enabled facts.
        /// </summary>
        public static List<Type> GetTypes(Assembly assembly, List<Fact> facts)
        {
            var types = new List<Type>();
            if (assembly != null && facts != null)
            {
                foreach (var fact in facts)
                {
                    if (!fact.Enabled)
                    {
                        continue;
                    }

                    var type = CreateType(assembly, $"Quamelin.{fact.Name}");
                    if (type != null)
                    {
                        types.Add(type);
                    }
                }
            }
            return types;
        }

        /// <summary>
        /// Returns null for a null assembly or an empty name. Assembly.GetType with a single
        /// argument also returns null, rather than throwing, when the type is absent.
        /// </summary>
        public static Type? CreateType(Assembly assembly, string name)
        {
            return assembly != null && !string.IsNullOrEmpty(name) ?
                assembly.GetType(name) : null;
        }

        /// <summary>
        /// The type needs a public parameterless constructor, otherwise Activator throws.
        /// </summary>
        public static object? CreateObject(Type type)
        {
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// dicValue is one flat sequence of values read in column order, and iIndex marks the next
        /// unread value. Example: columns Id ("Int32") and Sensor ("Float", a TagFloat property)
        /// with values [5, "S1", 3.2, 192, ts] give Id = 5. The tag then takes "S1", 3.2, 192 and
        /// ts as Name, Value, Quality and Timestamp, leaving iIndex at 5.
        /// </summary>
        public static object? CreateObject(Type type, List<object> dicValue, List<ColumnInfo> columns, bool isTag)
        {
            var obj = Activator.CreateInstance(type);
            if (obj != null && dicValue != null)
            {
                int iIndex = 0;
                for (var j = 0; j < columns.Count; j++)
                {
                    // An exception in one column is swallowed and the loop continues with the next
                    // column, so a partly filled object can still be returned.
                    try
                    {
                        var column = columns[j];
                        string propertyName = column.Name;
                        // Dotted column names are resolved as paths only when isTag is set.
                        // Otherwise GetProperty finds no property with a dotted name, and the
                        // column reads no value.
                        if (isTag && propertyName.Contains('.'))
                        {
                            SetPropertyPath(obj, propertyName, type, dicValue, ref iIndex);
                            continue;
                        }
                        // A column whose property is absent reads no value. dicValue must
                        // therefore hold entries only for columns that resolve to properties.
                        var prop = type.GetProperty(propertyName);
                        if (prop != null)
                        {
                            // The tag match is checked before plain assignment, even when isTag is
                            // false. A matching tag property reads its values through
                            // SetPropertyTag rather than a single value.
                            if (prop.PropertyType != null && prop.PropertyType.Name == "Tag" + column.Type)
                            {
                                var subObj = Activator.CreateInstance(prop.PropertyType);
                                SetPropertyTag(subObj, prop, dicValue, ref iIndex);
                                SetInfoValue(obj, prop, subObj, "tag");
                            }
                            else if (dicValue.Count > iIndex)
                            {
                                var v = dicValue[iIndex];
                                SetInfoValue(obj, prop, v, column.Type);
                                iIndex++;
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
        /// Fills a tag reached through a dotted path such as "Pump.Inlet". The first pass resolves
        /// each segment to a PropertyInfo. The second pass builds the chain from the innermost tag
        /// outward and finally attaches the top level to obj.
        /// </summary>
        private static void SetPropertyPath(object? obj, object path, Type? type, List<object> dicValue, ref int iIndex)
        {
            if (obj != null && type != null && dicValue != null && !string.IsNullOrEmpty(((string)path)) && ((string)path).Contains('.'))
            {
                // Segments are resolved against the type reached so far, and lstProps keeps only
                // the segments that were found, in path order.
                var arr = ((string)path).Split('.');
                var nextType = type;
                var lstProps = new List<PropertyInfo>();
                foreach (var p in arr)
                {
                    if (nextType != null)
                    {
                        var prop = nextType.GetProperty(p);
                        if (prop != null)
                        {
                            nextType = prop.PropertyType;
                            lstProps.Add(prop);
                        }
                    }
                }

                object? prev = null;
                // For "Pump.Inlet", lstProps is [Pump, Inlet]. At i = 1 a new TagFloat is filled
                // and kept in prev. At i = 0 the existing obj.Pump is reused, or a new one is
                // created when it is null, then its Inlet is set to prev and it is assigned back
                // to obj.Pump.
                for (var i = lstProps.Count - 1; i >= 0; i--)
                {
                    var prop = lstProps[i];
                    var subType = prop?.PropertyType;
                    if (subType != null)
                    {
                        object? subObj = null;
                        // The innermost entry never reads an existing value, so a tag already
                        // present on the parent is replaced by a new instance.
                        if (i != lstProps.Count - 1)
                        {
                            // An intermediate level reads its existing object through its parent's
                            // property on obj, guarded by checking that the parent's name exists
                            // on the root type. For "A.B.C" this reads obj.A.B.
                            if (i > 0)
                            {
                                var propTemp = lstProps[i - 1];
                                if (propTemp != null && type.GetProperty(propTemp.Name) != null)
                                {
                                    var v = propTemp.GetValue(obj);
                                    if (v != null)
                                    {
                                        subObj = prop.GetValue(v);
                                    }
                                }
                            }
                            else
                            {
                                if (type.GetProperty(prop.Name) != null)
                                {
                                    subObj = prop.GetValue(obj);
                                }
                            }
                        }
                        // When no existing object was found, a new instance is created, so each
                        // type on the path needs a parameterless constructor.
                        if (subObj == null)
                        {
                            subObj = Activator.CreateInstance(subType);
                        }
                        if (i == lstProps.Count - 1) // If is the last entry of the path
                        {
                            // The Name, Value, Quality and Timestamp properties are looked up on
                            // the innermost property's type, which is the type of the instance
                            // just created.
                            SetPropertyTag(subObj, prop, dicValue, ref iIndex);
                            prev = subObj;
                        }
                        else if (prev != null)
                        {
                            // The child property is found on this level's type by the next
                            // segment's name. The type name "tag" makes SetInfoValue assign the
                            // child without converting it.
                            var subProp = prop.PropertyType.GetProperty(arr[i + 1]);
                            SetInfoValue(subObj, subProp, prev, "tag");
                            prev = subObj;
                            if (i == 0 && arr.Length > i)
                            {
                                // Only the outermost level is assigned onto obj, and deeper levels
                                // are reached through it.
                                var parentProp = type.GetProperty(arr[i]);
                                SetInfoValue(obj, parentProp, subObj, "tag");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads up to four consecutive values in the fixed order Name, Value, Quality, Timestamp
        /// and stops when dicValue runs out. A value is read even when the tag type lacks that
        /// property. The conversion uses the CLR type name, so TagFloat.Value ("Double") takes the
        /// double branch and TagInteger.Value takes "int32".
        /// </summary>
        private static void SetPropertyTag(object? obj, object? prop, List<object> dicValue, ref int iIndex)
        {
            if (obj != null && prop != null && dicValue != null)
            {
                if (dicValue.Count > iIndex)
                {
                    var v = dicValue[iIndex];
                    var p1 = ((PropertyInfo)prop).PropertyType.GetProperty("Name");
                    if (p1 != null)
                    {
                        SetInfoValue(obj, p1, v, p1.PropertyType.Name);
                    }
                    iIndex = iIndex + 1;
                }
                if (dicValue.Count > iIndex)
                {
                    var v = dicValue[iIndex];
                    var p1 = ((PropertyInfo)prop).PropertyType.GetProperty("Value");
                    if (p1 != null)
                    {
                        SetInfoValue(obj, p1, v, p1.PropertyType.Name);
                    }
                    iIndex = iIndex + 1;
                }
                if (dicValue.Count > iIndex)
                {
                    var v = dicValue[iIndex];
                    var p1 = ((PropertyInfo)prop).PropertyType.GetProperty("Quality");
                    if (p1 != null)
                    {
                        SetInfoValue(obj, p1, v, p1.PropertyType.Name);
                    }
                    iIndex = iIndex + 1;
                }
                if (dicValue.Count > iIndex)
                {
                    var v = dicValue[iIndex];
                    var p1 = ((PropertyInfo)prop).PropertyType.GetProperty("Timestamp");
                    if (p1 != null)
                    {
                        SetInfoValue(obj, p1, v, p1.PropertyType.Name);
                    }
                    iIndex = iIndex + 1;
                }
            }
        }

        /// <summary>
        /// The type argument is a type name matched case-insensitively. A value already of the
        /// target type passes through unchanged, and other values are converted from their text. A
        /// null value sets nothing, so the property keeps its previous value. A prop that is not a
        /// PropertyInfo, such as a null lookup result, is ignored.
        /// </summary>
        private static void SetInfoValue(object? obj, object? prop, object? value, object? type)
        {
            if (obj != null)
            {
                if (prop is PropertyInfo)
                {
                    try
                    {
                        // All conversion and assignment errors are caught below and logged with
                        // the property name. The caller's index has already advanced, so the
                        // remaining values stay aligned.
                        if (value != null)
                        {
                            // A null type name throws at this cast, and that exception is caught
                            // and logged like a conversion error.
                            var type2 = ((string)type!).ToLower();
                            switch (type2)
                            {
                                // "int32" comes from CLR type names through SetPropertyTag, while
                                // "int" and "integer" come from column types.
                                case "int32":
                                case "int":
                                    if (!(value is int))
                                    {
                                        value = int.Parse(value.ToString());
                                    }
                                    break;
                                case "tag":
                                    break;
                                // The decimal separator in the text is swapped to the current
                                // culture's separator before parsing. Under a "." culture, "3,5"
                                // becomes "3.5" and parses as 3.5.
                                case "float":
                                    if (!(value is float))
                                    {
                                        var text = value.ToString();
                                        if (text.Contains(",") && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                                        {
                                            text = text.Replace(',', '.');
                                        }
                                        else if (text.Contains(".") && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                                        {
                                            text = text.Replace('.', ',');
                                        }
                                        value = float.Parse(text);
                                    }
                                    break;
                                // Under a "," culture, "2.75" becomes "2,75" and parses as 2.75.
                                // The same swap is applied in the other direction for a "."
                                // culture.
                                case "double":
                                    if (!(value is double))
                                    {
                                        var s = value.ToString();
                                        if (s.Contains(".") && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                                        {
                                            s = s.Replace('.', ',');
                                        }
                                        else if (s.Contains(",") && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                                        {
                                            s = s.Replace(',', '.');
                                        }
                                        value = double.Parse(s);
                                    }
                                    break;
                                // Any non-string value is stored as its ToString text.
                                case "string":
                                    if (!(value is string))
                                    {
                                        value = value.ToString();
                                    }
                                    break;
                                case "integer":
                                    if (!(value is int))
                                    {
                                        value = int.Parse(value.ToString());
                                    }
                                    break;
                                // bool.Parse accepts only "true" or "false" in any letter case.
                                // Text such as "1" throws, and the error is logged.
                                case "boolean":
                                case "bool":
                                    if (!(value is bool))
                                    {
                                        value = bool.Parse(value.ToString());
                                    }
                                    break;
                                // The text must match exactly the project date format, a space,
                                // and the project time format, read with the current thread's
                                // culture.
                                case "datetime":
                                    if (!(value is DateTime))
                                    {
                                        value = DateTime.ParseExact(value.ToString(),
                                            $"{ProjectSettingsHandler.DateFormat} {ProjectSettingsHandler.TimeFormat}", Thread.CurrentThread.CurrentCulture);
                                    }
                                    break;
                                // Unknown type names, like "tag", leave the value unchanged.
                                // SetValue then needs a value that is assignable to the property
                                // type.
                                default:
                                    break;
                            }

                            ((PropertyInfo)prop).SetValue(obj, value);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged with the property name and message and are not
                        // rethrown, so the caller carries on with the next value.
                        var errMsg = string.Format(StringTable.Rbs_SetInfoValue_Exception, ((PropertyInfo)prop).Name, ex.Message);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Rbs, errMsg);
                    }
                }
            }
        }
    }
}
