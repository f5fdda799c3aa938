/*
 * Runs the compiled script method of a logical unit and reports its result, and manages the unit's
 * identity, parse-line subscribers and screen-tag state. Execute<T> stores the call's arguments
 * and delegates to Execute(Object[]), which looks the method up in Methods by _functionName and
 * fits the arguments to its parameters. While the method is invoked, Execute(Object[]) publishes
 * the unit through the static Me and hooks GetEngineInfo onto TagProperty.GetEngineNameEvent,
 * undoing both in finally. Failures are logged, not rethrown: Execute(Object[]) returns
 * InvalidResult and Execute<T> returns default(T). HasScreenTagExpression looks for '#' in
 * SourceCode after the text inside string literals is removed.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using Kernel.Helpers;
using Kernel.Engine;
using System.Reflection;
using System.Text.RegularExpressions;
using Kernel.Tag;
using System.Linq;
using Kernel.Messages;
using System.Threading;
using Grpc.Core;
using ConfigSuite.Internationalization;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;


namespace Kernel.Logic
{
    /// <summary>
    /// Base class for classes containing script
    /// </summary>
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        public bool HasScreenTagExpression
        {
            get
            {
                var evaluable = SourceCode;
                // The pattern matches a double quote, a run of non-quote characters and a closing
                // quote. All matches come from the unchanged string, so their indexes refer to it,
                // not to the shortened copy.
                Regex item = new Regex(@"""(?<InQuote>[^""]*)""");
                var matchEx = item.Match(evaluable);
                int removed = 0;
                while (matchEx.Success)
                {
                    // An empty literal ("") has nothing to strip, so it is skipped and
                    // scanning goes on with the next quoted text.
                    if (string.IsNullOrEmpty(matchEx.Groups["InQuote"].Value))
                    {
                        matchEx = matchEx.NextMatch();
                        continue;
                    }

                    // Strips each quoted text where it stands, so a '#' inside a string
                    // literal is not taken for a tag reference; text outside quotes stays.
                    evaluable = evaluable.Remove(matchEx.Groups["InQuote"].Index - removed, matchEx.Groups["InQuote"].Length);
                    // Each removal shifts later text left, so the running total turns original
                    // indexes into current ones. For a "xy" #b, the first content starts at 3 with
                    // length 2 and removed becomes 2. Content that began at 10 in the original is
                    // then removed from 8.
                    removed += matchEx.Groups["InQuote"].Length;

                    matchEx = matchEx.NextMatch();
                }
                return evaluable.Contains("#");
            }
        }

        public virtual void ScreenTagsChangedHandler(string screenTagName)
        {
            try
            {
                if (HasTagExpression)
                {
                    // Re-registers screen tags using the arguments of the last non-empty call. A
                    // failure is logged as a warning and never reaches the caller that raised the
                    // change.
                    UpdateRegisteredScreenTags(m_lastExecutionParams, true);
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, "Error on screen Tag update handler", ex);
            }
        }

        /// <summary>
        /// Generic Execution
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="lst"></param>
        /// <returns></returns>
        public virtual T Execute<T>(Object[] lst = null)
        {
            try
            {
                // se actualiza las ultimos parametros de ejecucion cuando es invocado. De esta manera luego los podemos actualizar segun el valor de los tags que conforman la formula
                if (lst != null && lst.Length > 0)
                {
                    // A call with null or an empty array keeps the earlier arguments, so tag
                    // updates still reuse the last real ones.
                    m_lastExecutionParams = lst;
                }
                Object res;
                res = Execute(lst);
                if (res is ScriptVar)
                {
                    // For bool the ScriptVar itself goes to Convert.ToBoolean. For other types its
                    // ScriptVarValue is converted.
                    if (typeof(T) == typeof(Boolean))
                    {
                        return (T)Convert.ChangeType(Convert.ToBoolean(res), typeof(T));
                    }
                    return (T)Convert.ChangeType(((ScriptVar)res).ScriptVarValue, typeof(T));
                }
                // String and DateTime results are first turned into ScriptVar through its
                // conversions, and then ChangeType targets T.
                if (res is string) res = (ScriptVar)res.ToString();
                else if (res is DateTime) res = (ScriptVar)(DateTime)res;
                return (T)Convert.ChangeType(res, typeof(T));
            }
            catch (Exception ex)
            {
                // Any failure here, including a failed conversion to T, gives default(T). That is
                // 0 for int and null for reference types, so callers cannot tell it apart from a
                // real result.
                Logger.Log(LogLevel.MessageSeverity.Error, StringTable.ExecutionFailed, ex);
                return default(T);
            }
        }

        /// <summary>
        /// Me is static and is set only during Invoke, so it is null outside a running script and
        /// is shared by every unit.
        /// </summary>
        public static LogicalUnit CurrentExecutingUnit
        {
            get
            {
                return LogicalUnit.Me;
            }
        }

        /// <summary>
        /// Executes function indicated in FunctionName property. The compiled object must be loaded in the property CompiledObject
        /// </summary>
        /// <param name="lst">list of parameters to execute</param>
        /// <returns></returns>

        public virtual Object Execute(Object[] lst = null)
        {
            Object res = null;

            ParameterInfo[] prmInf = null;
            Object[] objLst;

            try
            {
                // Nothing to execute without a compiled object
                if (CompiledObject == null)
                {
                    return res;
                }

                // Verification
                if(Methods != null && Methods.ContainsKey(_functionName) && Methods[_functionName] != null)
                {
                    ParameterInfo[] prms = Methods[_functionName].GetParameters();
                    if (prms != null)
                    {
                        // Arguments are rebuilt only when the counts differ. For two parameters
                        // and one argument, lst[0] is kept and the second slot gets
                        // GetDefaultValue of its type. Extra arguments are dropped, and nulls are
                        // replaced only in this path.
                        var prmOk = lst != null ? (lst.Length == prms.Length) : (prms.Length == 0);
                        prmInf = prms;

                        if (!prmOk)
                        {
                            objLst = new Object[prms.Length];
                            for (int i = 0; i < prms.Length; i++)
                            {
                                if (lst == null || i >= lst.Length || lst[i] == null)
                                {
                                    objLst[i] = GetDefaultValue(prms.ElementAt(i).ParameterType);
                                }
                                else
                                {
                                    objLst[i] = lst[i];
                                }
                            }
                            lst = objLst;
                        }
                    }

                    // Set engine info                                 
                    TagProperty.GetEngineNameEvent += GetEngineInfo;
                    // Set Execution Unit
                    LogicalUnit.Me = this;
                    // GetEngineNameEvent stays hooked only while the method runs, so tag
                    // properties read by the script can get this unit's engine and function name.
                    res = Methods[_functionName].Invoke(CompiledObject, lst);
                    // Also reset in finally, so a failure in Invoke does not leave
                    // CurrentExecutingUnit pointing at this unit.
                    LogicalUnit.Me = null;
                }
                else
                {
                    // An unknown or missing function gives null, not InvalidResult, and nothing is
                    // logged.
                    res = null;
                }
            }
            catch (Exception ex)
            {
                // Invoke wraps a script's own exception in TargetInvocationException, so the inner
                // message is preferred when present.
                var reference = RuntimeReference.GetEngineRuntimeReference(_engine);
                string errorStr = "";
                if (this._ev != null)
                {
                    if (_ev.Info is IRuntimeLoggerHelp)
                    {
                        var parentName = ((IRuntimeLoggerHelp)_ev.Info).ParentName;
                        var itemName = ((IRuntimeLoggerHelp)_ev.Info).ItemName;

                        // Graphic elements report the function name, while other items report
                        // their own item name. Both paths return InvalidResult.
                        if (itemName == "GViewElement")
                        {
                            errorStr = string.Format(StringTable.LogicalUnit_Error_GraphicElement, parentName, FunctionName, (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                        }
                        else
                        {
                            errorStr = string.Format(StringTable.LogicalUnit_Error_Graphics, parentName, itemName, (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                        }

                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, new MessageData(errorStr, CompiledObject.GetType().Name, ex, reference));
                        res = InvalidResult;
                        return res;
                    }
                }
                // Used when no IRuntimeLoggerHelp info is available. It names the unit's code and
                // function.
                errorStr = string.Format(StringTable.LogicalUnit_Error, _code, _functionName, (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, new MessageData(errorStr, CompiledObject != null ? CompiledObject.GetType().Name : "", ex, reference));
                res = InvalidResult;
            }
            finally
            {
                // Remove engine info
                TagProperty.GetEngineNameEvent -= GetEngineInfo;
                // This runs on every exit, including the early return when there is no compiled
                // object.
                LogicalUnit.Me = null;
            }
            return res;
        }

        private EngineInfo GetEngineInfo()
        {
            // The EngineInfo is created once per unit and reused, but Info is overwritten on each
            // call with the current function name.
            if (this.m_emInfo == null)
            {
                this.m_emInfo = new EngineInfo(_engine);
            }
            this.m_emInfo.Info = _functionName;
            return this.m_emInfo;          
        }

        public string DefaultCode
        {
            get
            {
                // Builds the function text from an empty body.
                return GetFunctionFromCode("", false);
            }
        }

        public virtual string Id
        {
            get
            {
                return this._id;
            }
            set
            {
                _id = value;
                // Setting Id replaces any earlier FunctionName, so Id "12" gives "Func____12". A
                // custom FunctionName must be set after Id.
                _functionName = string.Format("Func____{0}", _id);
            }
        }

        public virtual string FunctionName
        {
            get
            {
                return this._functionName;
            }
            set
            {
                _functionName = value;
            }
        }

        public event ParseLineHandler ParseLineEvent
        {
            add
            {
                ParseLineHandler snapshot;
                ParseLineHandler initialVal;
                do
                {
                    snapshot = _parseLine;
                    // The delegate is swapped in only if the field still holds the snapshot.
                    // Otherwise the loop retries with the new value, so concurrent adds and
                    // removes are not lost.
                    initialVal = (System.Threading.Interlocked.CompareExchange(ref _parseLine,
                        (ParseLineHandler)Delegate.Combine(snapshot, value), snapshot));
                } while (initialVal != snapshot);
            }
            remove
            {
                ParseLineHandler snapshot;
                ParseLineHandler initialVal;
                do
                {
                    snapshot = _parseLine;
                    initialVal = (System.Threading.Interlocked.CompareExchange(ref _parseLine,
                        (ParseLineHandler)Delegate.Remove(snapshot, value), snapshot));
                } while (initialVal != snapshot);
            }
        }

        public void RegisterOnParseLineEvent(ParseLineHandler handler)
        {
            // With no subscribers the handler is added directly. Otherwise every handler with the
            // same method is removed first, so repeated registration leaves one entry for that
            // method.
            if (_parseLine == null)
            {
                ParseLineEvent += handler;
                return;
            }
            UnregisterOnParseLineEvent(handler);
            ParseLineEvent += handler;
        }

        public void UnregisterOnParseLineEvent(ParseLineHandler handler)
        {
            if (_parseLine != null)
            {
                // The loop walks a copy of the invocation list, so removing entries does not
                // disturb it. Matching is by method only, so handlers with the same method on
                // other targets are removed as well.
                Delegate[] allParseLineEvents = _parseLine.GetInvocationList();
                for (int i = 0; i < allParseLineEvents.Length; i++)
                {
                    Delegate eventItem = allParseLineEvents[i];
                    if (eventItem.Method != handler.Method)
                        continue;
                    ParseLineEvent -= (ParseLineHandler)eventItem;
                }
            }
        }

        

        /// <summary>
        /// Remove parsed code to force evaluation again
        /// </summary>
        public void resetParsedCode()
        {
           // Clearing the cache makes the next evaluation parse the code again.
           _parsedCode = null;
        }

        /// <summary>
        /// Screen tags dictionary. key: Expression, Value: tag name
        /// </summary>
        public Dictionary<String, String> ScreenTagsDic { get { return this._screenTagsDic; } set { this._screenTagsDic = value; } }

        /// <summary>
        /// Release resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because Dispose(true) has already released the resources.
            GC.SuppressFinalize(this);
        }
    }
}
