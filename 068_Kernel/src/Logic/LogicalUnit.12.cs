/*
 * Runs a compiled method by reflection, pads its argument list, and turns any exception into a
 * logged error plus the InvalidResult value. While the call runs, the static field I1HmrD0UlR
 * points to this unit, and GetEngineInfo is subscribed to TagProperty.GetEngineNameEvent; both are
 * undone in a finally block. The rest manages naming, a thread-safe parse-line event, disposal,
 * and default values restored after deserialization. Setting Id also resets FunctionName, so code
 * that sets both must set Id first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.ExtraSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Snippets;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Logic
{
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        #region --ILogicalUnit Members--

        /// <summary>
        /// Executes this logic object
        /// </summary>
        /// <returns>The execution value</returns>
        public virtual object Execute(object[] lst = null)
        {
            object val = null;
            try
            {
                if (CompiledObject != null)
                {
                    if (Methods != null && Methods.ContainsKey(_functionName) && Methods[_functionName] != null)
                    {
                        ParameterInfo[] prms = Methods[_functionName].GetParameters();
                        // Padding happens only when the argument count differs from the parameter
                        // count. For example, with three parameters and lst = {5}, aux becomes {5,
                        // default for parameter 1, default for parameter 2}. Null entries are also
                        // replaced by defaults, and surplus arguments are dropped; with a null lst
                        // and no parameters, Invoke gets null.
                        if (prms != null && (lst == null ? prms.Length != 0 : lst.Length != prms.Length))
                        {
                            object[] aux = new object[prms.Length];
                            for (int x = 0; x < prms.Length; x++)
                            {
                                if (lst != null && x < lst.Length && lst[x] != null)
                                    aux[x] = lst[x];
                                else
                                    aux[x] = GetDefaultValue(prms.ElementAt<ParameterInfo>(x).ParameterType);
                            }
                            lst = aux;
                        }

                        // The handler is subscribed only for the duration of Invoke and removed in
                        // finally, even when Invoke throws.
                        TagProperty.GetEngineNameEvent += GetEngineInfo;
                        // I1HmrD0UlR is static (assigned in the static constructor), so it is
                        // shared by every instance and points to this unit only while its method
                        // is running.
                        I1HmrD0UlR = this;
                        object retVal = Methods[_functionName].Invoke(CompiledObject, lst);
                        I1HmrD0UlR = null;
                        val = retVal;
                    }
                    else
                    {
                        val = null;
                    }
                }
                else
                {
                    val = null;
                }
            }
            catch (Exception ex)
            {
                // Reflection wraps the method's own exception in a TargetInvocationException, so
                // the inner message is preferred below when there is one.
                string errorMsg;
                string parentName;
                string itemName;
                EditorReference editorRef = RuntimeReference.GetEngineRuntimeReference(_engine);

                if (_ev != null && _ev.Info is IRuntimeLoggerHelp help)
                {
                    parentName = help.ParentName;
                    itemName = help.ItemName;

                    // For the item name "GViewElement", the message names the function; for any
                    // other item, it names the item.
                    if (itemName != "GViewElement")
                    {
                        errorMsg = string.Format(StringTable.LogicalUnit_Error_Graphics, parentName,
                            itemName,
                            ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                    }
                    else
                    {
                        errorMsg = string.Format(StringTable.LogicalUnit_Error_GraphicElement,
                            parentName,
                            FunctionName,
                            ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                    }

                    RuntimeLogger.Log(MessageSeverity.Error,
                        new MessageData(errorMsg, CompiledObject.GetType().Name, ex, editorRef));
                }
                else
                {
                    errorMsg = string.Format(StringTable.LogicalUnit_Error,
                        _functionName,
                        ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                    RuntimeLogger.Log(MessageSeverity.Error,
                        new MessageData(errorMsg,
                            CompiledObject != null ? CompiledObject.GetType().Name : "", ex, editorRef));
                }
                // Callers get InvalidResult instead of null, so a failure can be told apart from a
                // method that returned null.
                val = InvalidResult;
            } finally
            {
                I1HmrD0UlR = null;
                TagProperty.GetEngineNameEvent -= GetEngineInfo;
            }

            return val;
        }

        EngineInfo GetEngineInfo()
        {
            // The EngineInfo is built once and cached. Its Info keeps the function name from that
            // moment, and later renames do not change it.
            if (ePwmR4ApcH == null)
            {
                ePwmR4ApcH = new EngineInfo(_engine)
                {
                    Info = _functionName
                };
            }

            return ePwmR4ApcH;
        }


        /// <summary>
        /// Recomputed on every read.
        /// </summary>
        public string DefaultCode => GetFunctionFromCode(string.Empty, false);


        public virtual string Id
        {
            get => _id;
            set
            {
                _id = value;
                // An Id of "42" gives the function name "Func____42", replacing any name set
                // through FunctionName earlier.
                _functionName = $"Func____{_id}";
            }
        }


        public virtual string FunctionName
        {
            get => _functionName;
            set => _functionName = value;
        }

        public event ParseLineHandler ParseLineEvent
        {
            add
            {
                ParseLineHandler previous;
                ParseLineHandler current = TNQmV3yGa4;
                // This is a compare-and-swap loop: if another thread replaced TNQmV3yGa4 between
                // the read and the exchange, the combine is retried against the newer value, so no
                // subscription is lost.
                do
                {
                    previous = current;
                    ParseLineHandler combined = (ParseLineHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref TNQmV3yGa4, combined, previous);
                } while (!ReferenceEquals(current, previous));
            }
            remove
            {
                ParseLineHandler previous;
                ParseLineHandler current = TNQmV3yGa4;
                do
                {
                    previous = current;
                    ParseLineHandler reduced = (ParseLineHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref TNQmV3yGa4, reduced, previous);
                } while (!ReferenceEquals(current, previous));
            }
        }

        public void RegisterOnParseLineEvent(ParseLineHandler handler)
        {
            if (TNQmV3yGa4 == null)
            {
                ParseLineEvent += handler;
            }
            else
            {
                // Removing earlier copies first means the handler is invoked at most once per
                // event.
                UnregisterOnParseLineEvent(handler);
                ParseLineEvent += handler;
            }
        }

        public void UnregisterOnParseLineEvent(ParseLineHandler handler)
        {
            if (TNQmV3yGa4 != null)
            {
                Delegate[] invocationList = TNQmV3yGa4.GetInvocationList();

                for (int i = 0; i < invocationList.Length; i++)
                {
                    Delegate @delegate = invocationList[i];
                    // Matching is by Method alone, so a delegate with the same method on a
                    // different target object is removed as well.
                    if (@delegate.Method == handler.Method)
                    {
                        ParseLineEvent -= (ParseLineHandler)@delegate;
                    }
                }
            }
        }


        public void resetParsedCode()
        {
            _parsedCode = null;
        }

        #endregion

        public Dictionary<string, string> ScreenTagsDic
        {
            // The dictionary itself is returned and stored, not a copy, so the caller and this
            // unit share one instance.
            get { return fyPmYtaGKB; }
            set { fyPmYtaGKB = value; }
        }


        /// <summary>
        /// Dispose previously created action context
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // QiXmMF0wxb is set after the first call, so repeated calls do nothing. With disposing
            // false, only the flag is set.
            if (!QiXmMF0wxb)
            {
                if (disposing)
                {
                    _code = null;
                    _retType = null;
                    _parsedCode = null;
                    _functionName = null;
                    _id = null;
                    _funcParams = null;
                    _compiledObject = null;
                    aBqmbNv6GK = null;
                    _retType = null;
                }

                QiXmMF0wxb = true;
            }
        }

        #region --Serialization methods--

        [OnDeserialized]
        public void Deserialized(StreamingContext context)
        {
            if (_eventTags == null)
            {
                _eventTags = new List<string>();
            }

            if (_screenTags == null)
            {
                _screenTags = new List<string>();
            }

            if (_screenTagsPropCall == null)
            {
                _screenTagsPropCall = new List<string>();
            }

            if (SourceCode == null)
            {
                SourceCode = "";
            }

            if (string.IsNullOrEmpty(_retType))
            {
                _retType = "void";
            }

            if (HasTagExpression)
            {
                // This only turns m_bAddressesITag on; a false HasTagExpression leaves its
                // deserialized value unchanged.
                m_bAddressesITag = true;
            }
        }

        #endregion
        
        static LogicalUnit()
        {
            // Matches strings made only of digits: "12" matches, while "1a" and "" do not.
            _fixedIndexRegEx = new Regex(@"^[0-9]+$");

            I1HmrD0UlR = null;
        }

        /// <summary>
        /// Takes a code string and reports true or false.
        /// </summary>
        public delegate bool IsScreenTagExprCallHandler(string code);
        /// <summary>
        /// Takes a code string and returns an array of ScreenTagEnumerator values.
        /// </summary>
        public delegate ScreenTagEnumerator[] ScreenTagExprCallHandler(string code);
    }
}
