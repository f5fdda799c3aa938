/*
 * Runs a named public static method from a fixed user-function library through reflection, exposed
 * as a POST endpoint. The request names a type under the SmartView namespace, a method, and its
 * arguments as strings. The controller loads the library, finds the method and requires the
 * argument count to match. It then converts each string to the declared parameter type and invokes
 * the method. Any failure along the way gives a null response, the same as a method that returns
 * null: a missing type, a bad conversion, or an exception inside the called method.
 */
#pragma warning disable CS8602 // Dereference of a possibly null reference.
#pragma warning disable CS8604 // Possible null reference argument.
using System;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using System.Runtime;
using Kernel.Helpers;
using WebAppServerApi.Helpers;
using static System.Net.Mime.MediaTypeNames;
using System.Runtime.Intrinsics.X86;

namespace WebAppServerApi.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class UserFunctionController : ControllerBase
    {
        /// <summary>
        /// The full route is /UserFunction/executeUserFunction, because [controller] takes the
        /// class name without its Controller suffix.
        /// </summary>
        [HttpPost("executeUserFunction")]
        public object? ExecuteUserFunction([FromBody] UserFunctionModel model)
        {
            // Scratch buffer that each array case below reuses for its comma-split elements.
            string[]? arData = null;

            // Stays null on every failure path, so a null response covers both errors and a method
            // that returned null.
            dynamic? retVal = null;      

            try
            {

                // The library file is loaded on every request from the configured folder, and the
                // request only chooses the type and method inside it.
                Assembly assembly = Assembly.LoadFile(Paths.FunctionLibraryPath + "SmartView.CustomLogic.UserFunction.dll");                
                // libName is prefixed with the SmartView namespace, so a libName of Math looks up
                // SmartView.Math.
                var cls = assembly.GetType("SmartView." + model.libName);

                if (assembly == null)
                    return retVal;

                if (cls == null)
                    return retVal;

                // GetMethod with just a name searches public methods only, and an overloaded name
                // makes it throw AmbiguousMatchException, which the catch turns into null.
                MethodInfo? methodInfo = cls.GetMethod(model.functionName);

                if (methodInfo == null)
                    return retVal;

                // One slot per request argument; a slot that no case fills stays null.
                object?[]? parameters = new object[model.parameters.Length];

                var par = methodInfo.GetParameters();


                if (par == null)
                    return retVal;


                // Optional parameters get no defaults here: the request must send exactly as many
                // strings as the method declares.
                if (par.Length != model.parameters.Length)
                {
                    return retVal;
                }              

                for (int i = 0; i < par.Length; i++)
                {
                    string parameterText = model.parameters[i];

                    // Array types derive from System.Array, so this detects array parameters,
                    // while interfaces and Object have no base type and skip the check.
                    if(par[i].ParameterType.BaseType != null)
                    {
                        if (par[i].ParameterType.BaseType.Name == "Array")
                        {
                            // Brackets are stripped only for array parameters, so "[1,2,3]"
                            // becomes "1,2,3"; scalar cases read the untouched
                            // model.parameters[i], and a String parameter keeps its brackets.
                            if (parameterText.StartsWith('[') && parameterText.EndsWith(']'))
                            {
                                parameterText = parameterText.Substring(1, parameterText.Length - 2);                                
                            }
                        }
                    }
                    // The switch uses the CLR short name, so int and long arrive as Int32 and
                    // Int64, and array names end in [].
                    string type = par[i].ParameterType.Name;
                    
                    switch (type)
                    {
                        case "Int32":
                            var intParam = Converters.ConvertToInt(model.parameters[i]);

                            // When conversion fails the slot stays null, and Invoke passes a
                            // zero-initialized value for a null value-type argument, so an
                            // unparsable integer reaches the method as 0.
                            if (intParam == null)
                                continue;
                         
                            parameters[i] = intParam;

                            break;
                        case "Int":
                            var intParam2 = Converters.ConvertToInt(model.parameters[i]);

                            if (intParam2 == null)
                                continue;

                            parameters[i] = intParam2;
                            break;
                        case "UInt32":
                            var uintParam = Converters.ConvertToInt(model.parameters[i]);

                            if (uintParam == null)
                                continue;

                            // Convert.ChangeType converts to the exact declared type and throws
                            // OverflowException when the value is out of range, such as -1 for
                            // UInt32, which ends in a null response.
                            parameters[i] = Convert.ChangeType(uintParam, par[i].ParameterType);
                            break;
                        case "Int64":
                            var longParam = Converters.ConvertToInt(model.parameters[i]);

                            if (longParam == null)
                                continue;

                            parameters[i] = Convert.ChangeType(longParam, par[i].ParameterType);
                            break;
                        case "UInt64":
                            var ulongParam = Converters.ConvertToInt(model.parameters[i]);

                            if (ulongParam == null)
                                continue;

                            parameters[i] = Convert.ChangeType(ulongParam, par[i].ParameterType);
                            break;
                        case "Int16":
                            var shortParam = Converters.ConvertToInt(model.parameters[i]);

                            if (shortParam == null)
                                continue;

                            parameters[i] = Convert.ChangeType(shortParam, par[i].ParameterType);
                            break;
                        case "UInt16":
                            var ushortParam = Converters.ConvertToInt(model.parameters[i]);

                            if (ushortParam == null)
                                continue;

                            parameters[i] = Convert.ChangeType(ushortParam, par[i].ParameterType);
                            break;
                        case "DateTime":
                            DateTime parDateTime;

                            // Parsing uses the server's current culture, so the accepted date
                            // formats depend on it.
                            var parsed = DateTime.TryParse(model.parameters[i], out parDateTime);

                            if (!parsed)
                                continue;

                            parameters[i] = parDateTime;
                            break;
                        case "Double":
                        case "Single":
                            // Double and Single share one parse, and ChangeType then produces a
                            // float for Single parameters.
                            var doubleParam = Converters.ConvertToDouble(model.parameters[i]);

                            if (doubleParam == null)
                                continue;

                            parameters[i] = Convert.ChangeType(doubleParam, par[i].ParameterType);
                            break;
                        case "Boolean":

                            bool bl;
                            // Accepts true or false in any letter case.
                            var parsedBl = Boolean.TryParse(model.parameters[i], out bl);


                            if (!parsedBl)
                                continue;

                            parameters[i] = bl;
                            break;
                        case "Int[]":
                        case "Int32[]":
                        case "Int64[]":
                        case "Int16[]":
                        case "UInt32[]":
                        case "UInt64[]":
                        case "UInt16[]":
                            // Every element is parsed as an int, so values beyond Int32 range
                            // throw even for Int64[] or UInt64[]; for example "[]" leaves one
                            // empty element that int.Parse rejects, while "[1, 2]" for a long[]
                            // yields ints that ConvertArray copies into a long[].
                            arData = parameterText.Split(',');

                            var dbls = Array.ConvertAll(arData, int.Parse);

                            parameters[i] = ConvertArray(dbls, par[i].ParameterType.GetElementType());
                            break;
                        case "Double[]":
                        case "Single[]":
                            arData = parameterText.Split(',');
                            var dbls2 = Array.ConvertAll(arData, double.Parse);
                            parameters[i] = ConvertArray(dbls2, par[i].ParameterType.GetElementType());
                            break;
                        case "String[]":
                            // Elements are not trimmed, so "[a, b]" gives "a" and " b".
                            parameters[i] = parameterText.Split(',');
                            break;
                        case "String":
                            parameters[i] = parameterText;
                            break;
                        case "Boolean[]":
                            arData = parameterText.Split(',');

                            // Unlike the scalar cases, one bad element throws here, and the whole
                            // call returns null.
                            var bools = Array.ConvertAll(arData, bool.Parse);
                            parameters[i] = bools;
                            break;
                        case "DateTime[]":
                            arData = parameterText.Split(',');
                            var dbls1Dt = Array.ConvertAll(arData, DateTime.Parse);
                            parameters[i] = dbls1Dt;
                            break;
                        case "Object[]":
                            arData = parameterText.Split(',');

                            object[]? inputArray = new object[arData.Length];

                            // Each element becomes the first type that parses, in the order int,
                            // float, bool, then string; "[1,2.5,true,x]" gives 1, 2.5f, true and
                            // "x".
                            for (int j = 0; j < arData.Length; j++)
                            {
                                string val = arData[j];

                                int intVal;

                                if(int.TryParse(val, out intVal))
                                {
                                    inputArray[j] = intVal;
                                    continue;
                                }

                                float flt;

                                if(float.TryParse(val, out flt))
                                {
                                    inputArray[j] = flt;
                                    continue;
                                }

                                bool b;

                                if(bool.TryParse(val, out b))
                                {
                                    inputArray[j]= b;
                                    continue;
                                }

                                inputArray[j] = val;
                            }

                            parameters[i] = inputArray;
                            break;
                        default:
                            // Any other parameter type receives the raw string, and Invoke throws
                            // ArgumentException unless that type accepts a string.
                            parameters[i] = model.parameters[i];
                            break;
                    }
                }

                // A null target works only for static methods; exceptions thrown inside the called
                // method arrive wrapped in TargetInvocationException and land in the catch.
                return methodInfo.Invoke(null, parameters);
            }
            catch (Exception e)
            {
                // The exception is discarded without logging.
                retVal = null;
            }
#pragma warning restore CS8604 // Possible null reference argument.
#pragma warning restore CS8602 // Dereference of a possibly null reference.
            return retVal;
        }

        /// <summary>
        /// Copies a numeric array element by element into a new array of the parameter's element
        /// type, such as int {1,2} into a short[]; Convert.ChangeType throws OverflowException for
        /// any element that doesn't fit, such as -1 into UInt16.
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
