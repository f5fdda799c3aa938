/*
 * Loads an optional OPC HDA plug-in assembly by file path from the install folder and calls into
 * it only through reflection. The constructor attempts the load, and each public wrapper first
 * retries the load when the instance or its own method lookup is still null. It then packs its
 * arguments into an object array, invokes the plug-in method, and unpacks a returned object array
 * whose first element is an integer status. When the file or a method is missing, or the reply has
 * an unexpected shape, wrappers return -1, false, null or a localized error text. The plug-in
 * instance, lookups and event handler live in fields shared by every call, and Dispose clears them
 * so the next call loads afresh.
 */
using System;
using ConfigSuite.Internationalization;
using System.Reflection;
namespace OPCHDAClientEditor
{

    public class OpcHdaDllHelper : IDisposable
    {
        /// <summary>
        /// Plug-in object every wrapper invokes on; null until a load succeeds and again after
        /// Dispose.
        /// </summary>
        object _runtime;

        /// <summary>
        /// Method lookups on the plug-in type, one per wrapper. Each stays null when the file or
        /// the name is missing, and a null one makes its wrapper retry TryLoadAssembly before every
        /// call.
        /// </summary>
        MethodInfo _clientconnect;
        MethodInfo _clientdisconnect;
        MethodInfo _isclientconnected;
        MethodInfo _clientGetItemHandles;
        MethodInfo _readRaw;
        MethodInfo _readProcessed;
        MethodInfo _insertReplace;
        MethodInfo _browse;
        MethodInfo _disposebrowse;
        MethodInfo _getaggregatesindex;
        MethodInfo _getservers;
        MethodInfo _checkitemtypeimplemented;
        MethodInfo _readRawAsync;
        MethodInfo _readProcessedAsync;
        MethodInfo _insertReplaceAsync;

        /// <summary>
        /// Event found by name on the plug-in and the one handler currently attached to it;
        /// detaching needs both together with _runtime.
        /// </summary>
        EventInfo _em;
        Delegate _em_del;

        /// <summary>
        /// The eager load gives RegisterDataChanged, which never loads by itself, an instance to
        /// attach to. A missing or broken plug-in leaves the fields null without throwing.
        /// </summary>
        public OpcHdaDllHelper()
        {
            TryLoadAssembly();
        }

        /// <summary>
        /// Loads the plug-in from the install folder and fills in whichever lookups are still null;
        /// nothing happens when the file is absent.
        /// </summary>
        void TryLoadAssembly()
        {
            Assembly rt = null;
            // Any exception while loading or looking up is caught and dropped, keeping whatever
            // fields were set before it; wrappers then see null and use their fallback results.
            try
            {
                var spath = System.IO.Path.Combine(Kernel.Helpers.Paths.InstallPath, "SvOpcHDA.dll");
                if (System.IO.File.Exists(spath))
                {
                    rt = Assembly.LoadFile(spath);
                    // The plug-in instance is created once and kept across reloads, so any
                    // connection or data-change handler it holds is carried over.
                    if (_runtime == null)
                    {
                        // CreateInstance returns null when the named type is not found, and the
                        // GetType call in the next lookup then throws; the catch ends the pass
                        // with the lookups still null.
                        _runtime = rt.CreateInstance("SvOpcHDA.Runtime");
                    }

                    // Lookups already found are kept across reloads. Only missing ones are looked
                    // up again against the instance's type.
                    if (_clientconnect == null)
                    {
                        // GetMethod by name alone throws AmbiguousMatchException when the plug-in
                        // type has several public overloads of that name; the catch then stops the
                        // pass and the lookups after it stay null.
                        _clientconnect = _runtime.GetType().GetMethod("Connect");                        
                    }

                    if (_clientdisconnect == null)
                    {
                        _clientdisconnect = _runtime.GetType().GetMethod("Disconnect");
                    }

                    if (_isclientconnected == null)
                    {
                        _isclientconnected = _runtime.GetType().GetMethod("IsConnected");
                    }

                    if (_clientGetItemHandles == null)
                    {
                        _clientGetItemHandles = _runtime.GetType().GetMethod("GetItemHandles");
                    }

                    if (_readRaw == null)
                    {
                        _readRaw = _runtime.GetType().GetMethod("ReadRaw");
                    }

                    if (_readRawAsync == null)
                    {
                        _readRawAsync = _runtime.GetType().GetMethod("ReadRawAsync");
                    }

                    if (_readProcessed == null)
                    {
                        _readProcessed = _runtime.GetType().GetMethod("ReadProcessed");
                    }

                    if (_readProcessedAsync == null)
                    {
                        _readProcessedAsync = _runtime.GetType().GetMethod("ReadProcessedAsync");
                    }

                    if (_insertReplace == null)
                    {
                        _insertReplace = _runtime.GetType().GetMethod("InsertReplace");
                    }

                    if (_insertReplaceAsync == null)
                    {
                        _insertReplaceAsync = _runtime.GetType().GetMethod("InsertReplaceAsync");
                    }

                    if (_browse == null)
                    {
                        _browse = _runtime.GetType().GetMethod("Browse");
                    }

                    if (_disposebrowse == null)
                    {
                        _disposebrowse = _runtime.GetType().GetMethod("DisposeBrowse");

                    }

                    if (_getaggregatesindex == null)
                    {
                        _getaggregatesindex = _runtime.GetType().GetMethod("GetAggregatesIndex");
                    }

                    if (_getservers == null)
                    {
                        _getservers = _runtime.GetType().GetMethod("GetServers");
                    }

                    if (_checkitemtypeimplemented == null)
                    {
                        _checkitemtypeimplemented = _runtime.GetType().GetMethod("CheckItemTypeImplemented");
                    }

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Attaches a handler built from methodInfo to the plug-in's DataChangedEvent, looking the
        /// event up again on every call. Does nothing when no instance is loaded or the event is
        /// absent. CreateDelegate throws, uncaught here, if methodInfo does not fit the event's
        /// handler type.
        /// </summary>
        public void RegisterDataChanged(MethodInfo methodInfo, object firstArgument)
        {
            if (_runtime != null)
            {
                _em = _runtime.GetType().GetEvent("DataChangedEvent");

                if (_em != null)
                {
                    if (_em_del != null)
                    {
                        // Detaching the previous delegate first keeps a repeated registration from
                        // leaving two handlers attached.
                        _em.RemoveEventHandler(_runtime, _em_del);
                    }

                    Type tDelegate = _em.EventHandlerType;

                    // For an instance method firstArgument becomes the target; for a static method
                    // this overload binds it as the first parameter.
                    _em_del = Delegate.CreateDelegate(tDelegate, firstArgument, methodInfo);

                    // Only the latest delegate is kept in _em_del; a new registration replaces
                    // the previous handler.
                    _em.AddEventHandler(_runtime, _em_del);
                }
            }
        }

        /// <summary>
        /// Detaches the current handler but keeps _em_del, so a later RegisterDataChanged removes
        /// that same delegate again before attaching the new one.
        /// </summary>
        public void UnregisterDataChanged()
        {
            if (_runtime != null)
                if (_em_del != null)
                {
                    if (_em != null)
                        _em.RemoveEventHandler(_runtime, _em_del);
                }
        }

        #region Client methods

        /// <summary>
        /// Returns the plug-in's reply to Connect as text, a status message rather than a success
        /// flag. When nothing can be loaded or the reply is null, returns the localized
        /// unspecified-error string instead.
        /// </summary>
        public string Connect(string remotePC, string serverName)
        {
            if (_runtime == null || _clientconnect == null)
            {
                TryLoadAssembly();
            }

            // Checked again after the reload attempt; a second failure yields the error text
            // rather than an exception.
            if (_runtime == null || _clientconnect == null)
            {
                return StringTable.OpcDa_Browser_Status_UnspecifiedError;
            }

            if (_clientconnect != null)
            {
                object retVal = null;

                object[] arg = new object[2];
                arg[0] = remotePC;
                arg[1] = serverName;

                // Argument order must match the plug-in's parameters. Invoke throws when the count
                // or types do not fit, and exceptions thrown inside the plug-in arrive wrapped in
                // TargetInvocationException; neither is caught by any wrapper here.
                retVal = _clientconnect.Invoke(_runtime, arg);
                if (retVal != null)
                {
                    return retVal.ToString();
                }

            }
            return StringTable.OpcDa_Browser_Status_UnspecifiedError;
        }

        /// <summary>
        /// True only when the plug-in returns a value whose text is True in any letter case; false
        /// when nothing is loaded, the reply is null, or it prints as anything else.
        /// </summary>
        public bool Disconnect()
        {
            if (_runtime == null || _clientdisconnect == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _clientdisconnect != null)
            {
                object o = _clientdisconnect.Invoke(_runtime, null);
                if (o != null)
                {
                    // A boxed bool true prints as "True" and upper-cases to "TRUE"; a string
                    // "true" passes the same way, while 1 or "yes" gives false.
                    return (o.ToString().ToUpper() == "TRUE");
                }
            }
            else
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Same text test as Disconnect: a reply printing as True in any case means connected, and
        /// no plug-in means false.
        /// </summary>
        public bool IsConnected()
        {
            if (_runtime == null || _isclientconnected == null)
            {
                TryLoadAssembly();
            }
            if (_isclientconnected != null && _runtime != null)
            {
                object o = _isclientconnected.Invoke(_runtime, null);
                if (o != null)
                {
                    return (o.ToString().ToUpper() == "TRUE");
                }
            }
            return false;
        }

        /// <summary>
        /// Maps item names to server handles through the plug-in, passing clientHandles as given.
        /// The reply must be a three-element object array of status, server handles and per-item
        /// errors.
        /// </summary>
        public int GetItemHandles(string[] items, int[] clientHandles, out int[] server, out int[] errors)
        {
            if (_runtime == null || _clientGetItemHandles == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _clientGetItemHandles != null)
            {
                object[] arg = new object[2];             
                arg[0] = items;
                arg[1] = clientHandles;

                // arg carries only the two inputs, so the handles and errors are read from the
                // returned array rather than from out slots.
                object o = _clientGetItemHandles.Invoke(_runtime, arg);
                int val;
                object[] outp = o as object[];
                if (outp != null)
                {
                    if (outp.Length == 3)
                    {
                        o = outp[0];
                        // These are set before the status is parsed and are overwritten with null
                        // below when the status is null or not an integer. Example: {"0",
                        // int[]{5,6}, int[]{0,0}} returns 0 with both arrays; {"ok", ...} returns
                        // -1 with null arrays.
                        server = outp[1] as int[];
                        errors = outp[2] as int[];
                        if (o != null)
                        {
                            if (int.TryParse(o.ToString(), out val))
                            {
                                return val;
                            }
                        }
                    }

                }

                server = null;
                errors = null;

                return -1;
            }

            server = null;
            errors = null;
            return -1;
        }

        /// <summary>
        /// Synchronous raw read. A null startTime or endTime reaches the plug-in as a null
        /// argument. Expects {status, item values, per-item errors}; any other shape, or a status
        /// that is not an integer, gives -1 with both outputs null.
        /// </summary>
        public int ReadRaw(DateTime? startTime, DateTime? endTime, int numValues, bool bounds, int[] serverHandles, out object[] itemValues, out int[] errors)
        {

            if (_runtime == null || _readRaw == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _readRaw != null)
            {

                object[] arg = new object[5];

                arg[0] = startTime;
                arg[1] = endTime;
                arg[2] = numValues;
                arg[3] = bounds;
                arg[4] = serverHandles;


                object o = _readRaw.Invoke(_runtime, arg);

                object[] oa = o as object[];
                if (oa != null && oa.Length == 3)
                {
                    o = oa[0];
                    itemValues = oa[1] as object[];
                    errors = (oa[2] as int[]);

                    int ret;
                    if (o != null)
                        if (int.TryParse(o.ToString(), out ret))
                        {
                            return ret;
                        }
                }

            }

            itemValues = null;
            errors = null;
            return -1;
        }

        /// <summary>
        /// Transaction-id overload calling ReadRawAsync. The reply's middle element is a cancel id.
        /// Example: {"0", "17", int[]{0}} returns 0 with CancelID 17; {"0", null, ...} returns 0
        /// with CancelID -1. A status that does not parse resets CancelID to -1 and err to null
        /// even if the middle element parsed.
        /// </summary>
        public int ReadRaw(int transactionID, DateTime? startTime, DateTime? endTime, int numValues, bool bounds, int[] server, out int CancelID, out int[] err)
        {
            if (_runtime == null || _readRawAsync == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _readRawAsync != null)
            {

                object[] arg = new object[6];

                arg[0] = transactionID;
                arg[1] = startTime;
                arg[2] = endTime;
                arg[3] = numValues;
                arg[4] = bounds;
                arg[5] = server;


                object o = _readRawAsync.Invoke(_runtime, arg);

                object[] oa = o as object[];
                if (oa != null && oa.Length == 3)
                {
                    o = oa[0];
                    // TryParse writes 0 on failure, so the explicit -1 is what marks an unusable
                    // cancel id.
                    if (oa[1] == null || !int.TryParse(oa[1].ToString(), out CancelID))
                    {
                        CancelID = -1;
                    }
                    err = (oa[2] as int[]);

                    int ret;
                    if (o != null)
                        if (int.TryParse(o.ToString(), out ret))
                        {
                            return ret;
                        }
                }

            }

            CancelID = -1;
            err = null;
            return -1;
        }

        /// <summary>
        /// Processed read with aggregates and a resample interval, passed positionally with no
        /// checks here. Same reply shape and fallbacks as the synchronous ReadRaw.
        /// </summary>
        public int ReadProcessed(DateTime? startTime, DateTime? endTime, TimeSpan resampleInterval, int[] server, int[] aggregates, out object[] itemValues, out int[] errors)
        {
            if (_runtime == null || _readProcessed == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _readProcessed != null)
            {

                object[] arg = new object[5];

                arg[0] = startTime;
                arg[1] = endTime;
                arg[2] = resampleInterval;
                arg[3] = server;
                arg[4] = aggregates;


                object o = _readProcessed.Invoke(_runtime, arg);

                object[] oa = o as object[];
                if (oa != null && oa.Length == 3)
                {
                    o = oa[0];
                    itemValues = oa[1] as object[];
                    errors = (oa[2] as int[]);

                    int ret;
                    if (o != null)
                        if (int.TryParse(o.ToString(), out ret))
                        {
                            return ret;
                        }
                }

            }

            itemValues = null;
            errors = null;
            return -1;
        }

        /// <summary>
        /// Transaction-id overload calling ReadProcessedAsync; cancelID follows the same parse rule
        /// as in the asynchronous ReadRaw, and the same reset to -1 and null applies when the
        /// status does not parse.
        /// </summary>
        public int ReadProcessed(int transactionID, DateTime? startTime, DateTime? endTime, TimeSpan resampleInterval, int[] server, int[] aggregates, out int cancelID, out int[] errors)
        {
            if (_runtime == null || _readProcessedAsync == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _readProcessedAsync != null)
            {

                object[] arg = new object[6];

                arg[0] = transactionID;
                arg[1] = startTime;
                arg[2] = endTime;
                arg[3] = resampleInterval;
                arg[4] = server;
                arg[5] = aggregates;


                object o = _readProcessedAsync.Invoke(_runtime, arg);

                object[] oa = o as object[];
                if (oa != null && oa.Length == 3)
                {
                    o = oa[0];
                    if (oa[1] == null || !int.TryParse(oa[1].ToString(), out cancelID))
                    {
                        cancelID = -1;
                    }
                    errors = (oa[2] as int[]);

                    int ret;
                    if (o != null)
                        if (int.TryParse(o.ToString(), out ret))
                        {
                            return ret;
                        }
                }

            }

            cancelID = -1;
            errors = null;
            return -1;
        }

        /// <summary>
        /// Passes handles, timestamps, values and qualities to the plug-in's InsertReplace as
        /// parallel arrays, with no length check here.
        /// </summary>
        public int InsertReplace(int[] server, DateTime[] timeStamps, object[] dataValues, int[] qualities, out int[] errors)
        {
            errors = null;

            if (_runtime == null || _insertReplace == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _insertReplace != null)
            {

                object[] arg = new object[4];

                arg[0] = server;
                arg[1] = timeStamps;
                arg[2] = dataValues;
                arg[3] = qualities;

                object o = _insertReplace.Invoke(_runtime, arg);

                object[] oa = o as object[];
                // Unlike the reads, a two-element reply {status, errors} is required; a
                // three-element reply, as the asynchronous overload expects, falls through to -1.
                if (oa != null && oa.Length == 2)
                {
                    o = oa[0];
                    errors = oa[1] as int[];

                    int ret;
                    if (o != null)
                        if (int.TryParse(o.ToString(), out ret))
                        {
                            return ret;
                        }
                }

            }
            errors = null;
            return -1;
        }

        /// <summary>
        /// Transaction-id overload calling InsertReplaceAsync with a three-element reply {status,
        /// cancel id, errors}; cancelID and errors start as -1 and null and are reset to those when
        /// the status does not parse.
        /// </summary>
        public int InsertReplace(int transactionID, int[] server, DateTime[] timeStamps, object[] dataValues, int[] qualities, out int cancelID, out int[] errors)
        {

            cancelID = -1;
            errors = null;

            if (_runtime == null || _insertReplaceAsync == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _insertReplaceAsync != null)
            {

                object[] arg = new object[5];

                arg[0] = transactionID;
                arg[1] = server;
                arg[2] = timeStamps;
                arg[3] = dataValues;
                arg[4] = qualities;

                object o = _insertReplaceAsync.Invoke(_runtime, arg);

                object[] oa = o as object[];
                if (oa != null && oa.Length == 3)
                {
                    o = oa[0];
                    if (oa[1] == null || !int.TryParse(oa[1].ToString(), out cancelID))
                    {
                        cancelID = -1;
                    }
                    errors = (oa[2] as int[]);

                    int ret;
                    if (o != null)
                        if (int.TryParse(o.ToString(), out ret))
                        {
                            return ret;
                        }
                }

            }
            cancelID = -1;
            errors = null;
            return -1;
        }

        /// <summary>
        /// Asks the plug-in for the numeric index of an aggregate by name. A reply of "7" gives 7;
        /// a null reply, "abc", or no plug-in gives -1, which cannot be told apart from a -1
        /// returned by the plug-in itself.
        /// </summary>
        public int GetAggregatesIndex(string name)
        {
            if (_runtime == null || _getaggregatesindex == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _getaggregatesindex != null)
            {

                object[] arg = new object[1];

                arg[0] = name;

                object o = _getaggregatesindex.Invoke(_runtime, arg);

                int val;
                if (o != null)
                    if (
                            int.TryParse(o.ToString(), out val)
                        )
                    {
                        return val;
                    }


            }
            return -1;
        }

        /// <summary>
        /// Calls the plug-in's DisposeBrowse with no arguments and ignores any return; with no
        /// plug-in it does nothing.
        /// </summary>
        public void DisposeBrowse()
        {
            if (_runtime == null || _disposebrowse == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _disposebrowse != null)
            {
                _disposebrowse.Invoke(_runtime, null);
            }
        }

        /// <summary>
        /// Returns the plug-in's server list for hostName, or null when nothing is loaded or the
        /// reply is not a string array.
        /// </summary>
        public string[] GetServers(string hostName)
        {
            if (_runtime == null || _getservers == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _getservers != null)
            {

                object[] args = new object[1];
                args[0] = hostName;

                return _getservers.Invoke(_runtime, args) as string[];
            }

            return null;

        }


        /// <summary>
        /// Passes the caller's TreeView to the plug-in and returns the TreeView it hands back; null
        /// when nothing is loaded or the reply is not a TreeView.
        /// </summary>
        public System.Windows.Forms.TreeView Browse(System.Windows.Forms.TreeView tv)
        {
            if (_runtime == null || _browse == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _browse != null)
            {

                object[] args = new object[1];
                args[0] = tv;

                return _browse.Invoke(_runtime, args) as System.Windows.Forms.TreeView;

            }

            return null;

        }

        /// <summary>
        /// Passes itemValue to the plug-in's CheckItemTypeImplemented and reads the reply with the
        /// same True-text test as IsConnected, so a null reply or missing plug-in gives false.
        /// </summary>
        public bool CheckItemTypeImplemented(object itemValue)
        {
            if (_runtime == null || _checkitemtypeimplemented == null)
            {
                TryLoadAssembly();
            }

            if (_runtime != null && _checkitemtypeimplemented != null)
            {

                object[] arg = new object[1];

                arg[0] = itemValue;

                object o = _checkitemtypeimplemented.Invoke(_runtime, arg);

                if (o != null)
                {
                    return (o.ToString().ToUpper() == "TRUE");

                }
            }

            return false;

        }

        #endregion client methods

        /// <summary>
        /// This removes the data-change handler and drops references. It does not disconnect,
        /// and the loaded assembly stays in the process. Any call made afterwards reloads the
        /// plug-in through TryLoadAssembly.
        /// </summary>
        public void Dispose()
        {
            // Must run before _runtime, _em and _em_del are cleared below, since detaching needs
            // all three.
            UnregisterDataChanged();

            _clientconnect = null;
            _clientdisconnect = null;
            _isclientconnected = null;
            _clientGetItemHandles = null;
            _readRaw = null;
            _readRawAsync = null;
            _readProcessed = null;
            _readProcessedAsync = null;
            _insertReplace = null;
            _insertReplaceAsync = null;

            _getaggregatesindex = null;
            _browse = null;
            _disposebrowse = null;
            _getservers = null;
            _checkitemtypeimplemented = null;

            _em_del = null;
            _em = null;
            // With _runtime null, the next wrapper call creates a new plug-in instance;
            // RegisterDataChanged does nothing until some wrapper has reloaded it, and must be
            // called again for events to reach a handler.
            _runtime = null;

        }
    }
}
