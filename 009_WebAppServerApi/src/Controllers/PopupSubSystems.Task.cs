/*
 * Exposes a POST endpoint that loads a fixed library assembly from the function library folder and
 * looks up a public method by the class and method names in the request. It converts each string
 * argument into the type the method declares and calls the method with no target instance. The
 * declared parameter's type name picks the conversion, and ConvertArray turns parsed numeric
 * arrays into the exact element type. The outcome goes back as a JSON object holding either
 * "returnValue" or "exception". A class or method that is not found yields an empty object, and an
 * argument count mismatch yields null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Kernel.Helpers;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using WebAppServerApi.Helpers;

namespace WebAppServerApi.Controllers
{
    /// <summary>
    /// With the [controller] token this action is reached at POST UserFunction/executeUserFunction.
    /// </summary>
    [Route("[controller]")]
    [ApiController]
    public class UserFunctionController : ControllerBase
    {
        [HttpPost("executeUserFunction")]
        public object ExecuteUserFunction([FromBody] UserFunctionModel model)
        {
            // Holds at most one key, returnValue on success or exception on any thrown error, and
            // is serialized at the end; it stays empty if the type or method lookup finds nothing.
            Dictionary<string, object> result = new();

            try
            {
                // Only the directory comes from Paths.FunctionLibraryPath and the file name is
                // appended directly, so that prefix must end with a path separator.
                Assembly? assembly = Assembly.LoadFile($"{Paths.FunctionLibraryPath}SmartView.CustomLogic.UserFunction.dll");
                if (assembly != null)
                {
                    // Scratch holder for the comma-split items of whichever array parameter is
                    // being converted; each array case overwrites it.
                    string[]? arr_s_params = null;
                    // libName is a class name inside the SmartView namespace, e.g. libName
                    // "Reports" looks up the type "SmartView.Reports".
                    Type? type = assembly.GetType("SmartView." + model.libName);
                    object? retVal = null;

                    if (type != null)
                    {
                        // Lookup by name alone matches only public methods and throws
                        // AmbiguousMatchException when the name is overloaded, which lands in the
                        // catch below.
                        MethodInfo? method = type.GetMethod(model.functionName);
                        object?[] param;

                        if (method != null)
                        {
                            // Every slot starts null, so a failed TryParse in the cases below
                            // leaves that argument null instead of throwing.
                            param = new object[model.parameters.Length];
                            ParameterInfo[] parametersInfo = method.GetParameters();

                            if (parametersInfo != null)
                            {
                                // The request must supply exactly one string per declared
                                // parameter; on a mismatch the action returns retVal, which is
                                // still null, instead of a JSON string.
                                if (parametersInfo.Length != model.parameters.Length)
                                {
                                    return retVal;
                                }

                                for (int i = 0; i < parametersInfo.Length; i++)
                                {
                                    // Type.Name is the short CLR name, so int appears as "Int32",
                                    // a ref or out string as "String&", and array types end in
                                    // "[]".
                                    string? type_name = parametersInfo[i].ParameterType.Name;

                                    switch (type_name)
                                    {
                                        case "Int":
                                        case "Int16":
                                        case "Int32":
                                        case "Int64":
                                        case "UInt16":
                                        case "UInt32":
                                        case "UInt64":
                                            {
                                                // The text is parsed as int first and then changed
                                                // to the declared type, so it must fit int's range,
                                                // and a negative value for an unsigned parameter
                                                // throws OverflowException, reported through the
                                                // catch.
                                                int? con_par = Converters.ConvertToInt(model.parameters[i]);
                                                if (con_par.HasValue)
                                                {
                                                    param[i] = Convert.ChangeType(con_par.Value, parametersInfo[i].ParameterType);
                                                }
                                                break;
                                            }
                                        case "Single":
                                        case "Double":
                                            {
                                                // Single parameters are parsed as double and then
                                                // narrowed to float by ChangeType.
                                                double? con_par = Converters.ConvertToDouble(model.parameters[i]);
                                                if (con_par.HasValue)
                                                {
                                                    param[i] = Convert.ChangeType(con_par.Value, parametersInfo[i].ParameterType);
                                                }
                                                break;
                                            }
                                        case "String":
                                        case "String&":
                                            {
                                                // The request string is passed through unchanged.
                                                param[i] = model.parameters[i];
                                                break;
                                            }
                                        case "Boolean":
                                            {
                                                bool value = false;
                                                // Accepts "true" or "false" in any letter case; any
                                                // other text leaves the slot null.
                                                if (bool.TryParse(model.parameters[i], out value))
                                                {
                                                    param[i] = value;
                                                }
                                                break;
                                            }
                                        case "DateTime":
                                            {
                                                DateTime value = new();
                                                // Parsing uses the current culture, so the accepted
                                                // date formats depend on the server's culture
                                                // settings.
                                                if (DateTime.TryParse(model.parameters[i], out value))
                                                {
                                                    param[i] = value;
                                                }
                                                break;
                                            }
                                        case "Int[]":
                                        case "Int16[]":
                                        case "Int32[]":
                                        case "Int64[]":
                                        case "UInt16[]":
                                        case "UInt32[]":
                                        case "UInt64[]":
                                            {
                                                // Items are comma-separated without brackets, e.g.
                                                // "1,2,3" for a long[] parameter becomes
                                                // int[]{1,2,3} and then long[]{1,2,3}; int.Parse
                                                // throws on an empty or non-numeric item, which
                                                // aborts the whole call into the exception result.
                                                arr_s_params = model.parameters[i].Split(',');
                                                int[] values = Array.ConvertAll<string, int>(arr_s_params, int.Parse);
                                                param[i] = ConvertArray(values, parametersInfo[i].ParameterType.GetElementType()!);
                                                break;
                                            }
                                        case "Single[]":
                                        case "Double[]":
                                            {
                                                arr_s_params = model.parameters[i].Split(',');
                                                // double.Parse uses the current culture and throws
                                                // on any unparsable item; ConvertArray then narrows
                                                // to float for Single[].
                                                double[] values = Array.ConvertAll<string, double>(arr_s_params, double.Parse);
                                                param[i] = ConvertArray(values, parametersInfo[i].ParameterType.GetElementType()!);
                                                break;
                                            }
                                        case "Boolean[]":
                                            {
                                                arr_s_params = model.parameters[i].Split(',');
                                                // bool.Parse throws on any item other than true or
                                                // false, unlike the single Boolean case, which
                                                // leaves the slot null.
                                                bool[] values = Array.ConvertAll<string, bool>(arr_s_params, bool.Parse);
                                                param[i] = values;
                                                break;
                                            }
                                        case "DateTime[]":
                                            {
                                                arr_s_params = model.parameters[i].Split(',');
                                                // DateTime.Parse throws on any item it cannot read,
                                                // so one bad date fails the whole call.
                                                DateTime[] values = Array.ConvertAll<string, DateTime>(arr_s_params, DateTime.Parse);
                                                param[i] = values;
                                                break;
                                            }
                                        case "Object[]":
                                            {
                                                arr_s_params = model.parameters[i].Split(',');
                                                object[] values = new object[arr_s_params.Length];
                                                int index = 0;

                                                foreach (string item in arr_s_params)
                                                {
                                                    // Each item takes the first type that parses: int,
                                                    // then float, then bool, else the raw string, so
                                                    // "5,2.5,true,abc" gives {5, 2.5f, true, "abc"}.
                                                    if (int.TryParse(item, out int intValue))
                                                    {
                                                        values[index] = intValue;
                                                    }
                                                    else if (float.TryParse(item, out float floatValue))
                                                    {
                                                        values[index] = floatValue;
                                                    }
                                                    else if (bool.TryParse(item, out bool boolValue))
                                                    {
                                                        values[index] = boolValue;
                                                    }
                                                    else
                                                    {
                                                        values[index] = item;
                                                    }
                                                    index++;
                                                }

                                                param[i] = values;
                                                break;
                                            }
                                        default:
                                            {
                                                string? parameter = model.parameters[i];

                                                // BaseType is null for System.Object and for
                                                // interface types, so an object parameter lands
                                                // here; text wrapped in brackets such as "[a,b]"
                                                // becomes string[]{"a","b"}, and other text stays a
                                                // single string.
                                                if (parametersInfo[i].ParameterType.BaseType == null)
                                                {
                                                    if (parameter.StartsWith('[') && parameter.EndsWith(']'))
                                                    {
                                                        // Only the outer brackets are removed and items are
                                                        // not trimmed, so "[a, b]" yields "a" and " b".
                                                        parameter = parameter.Substring(1, parameter.Length - 2);
                                                        param[i] = parameter.Split(',');
                                                    }
                                                    else
                                                    {
                                                        param[i] = parameter;
                                                    }
                                                }
                                                else if (parametersInfo[i].ParameterType.BaseType.Name == "Array")
                                                {
                                                    // Arrays of element types not listed above, e.g.
                                                    // string[], land here and receive the split strings
                                                    // without bracket stripping; Invoke throws if the
                                                    // declared element type cannot take strings.
                                                    param[i] = parameter.Split(',');
                                                }
                                                else
                                                {
                                                    // Any other type receives the raw string, which
                                                    // Invoke accepts only where a string can be assigned
                                                    // to that parameter.
                                                    param[i] = parameter;
                                                }
                                                break;
                                            }
                                    }
                                }

                                // Passing a null target means only static methods can be called;
                                // an instance method throws here and is reported under exception.
                                result["returnValue"] = method.Invoke(null, param);
                            }
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Invoke wraps exceptions thrown by the called method in
                // TargetInvocationException, so the inner message is preferred to report the
                // method's own error.
                result["exception"] = ex.InnerException?.Message ?? ex.Message;
            }

            // A successful call serializes as e.g. {"returnValue":42}, and a failure as
            // {"exception":"..."}.
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Builds a new array of the requested element type and the same length, converting each
        /// element with Convert.ChangeType; e.g. int[]{1,2} with UInt16 gives ushort[]{1,2}, and a
        /// value outside the target range throws OverflowException.
        /// </summary>
        private static Array ConvertArray(Array source, Type elementType)
        {
            Array converted = Array.CreateInstance(elementType, source.Length);
            for (int j = 0; j < source.Length; j++)
            {
                converted.SetValue(Convert.ChangeType(source.GetValue(j), elementType), j);
            }
            return converted;
        }
    }
}
