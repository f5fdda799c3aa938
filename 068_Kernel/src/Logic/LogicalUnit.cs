/*
 * Holds the screen-tag callback wiring and the state fields of a logical unit. Two events, one for
 * screen-tag expression calls and one for testing whether an expression is a screen tag, keep
 * their delegates in private fields. Their accessors update those fields with a lock-free
 * compare-and-swap loop, and the Register methods unregister a handler before adding it.
 * OnIsScreenTagExprCall asks the "is screen tag" handler about each space-separated token, or
 * falls back to enumerating screen tags when there is no handler or no text. The constructors
 * assign an id and create the tag lists, and the DataMember fields form the serialized contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Kernel.Engine;
using Kernel.Tag;
using System.Runtime.Serialization;

namespace Kernel.Logic
{
    /// <summary>
    /// Represent a Logical Unit.
    /// </summary>
    [DataContract(Name = "LogicalUnit", Namespace = "Kernel.Logic")]
    public partial class LogicalUnit : ILogicalUnit, IDisposable
    {
        #region Internal Types
        /// <summary>
        /// Backing delegate for ScreenTagExprCallEvent; null means no subscriber. Only the
        /// accessors below replace it, and they do so atomically.
        /// </summary>
        private ScreenTagExprCallHandler _screenTagExprCallEvent = null;

        public event ScreenTagExprCallHandler ScreenTagExprCallEvent
        {
            // Takes a snapshot, builds the combined delegate, and stores it only if the field
            // still equals the snapshot. If another thread changed the field in between,
            // CompareExchange returns a different value and the loop retries with the fresh
            // delegate, so concurrent adds never lose a handler.
            add
            {
                ScreenTagExprCallHandler oldHandler;
                ScreenTagExprCallHandler newHandler;
                do
                {
                    oldHandler = _screenTagExprCallEvent;
                    newHandler = (ScreenTagExprCallHandler)Delegate.Combine
                    (
                        oldHandler,
                        value
                    );
                }
                while (System.Threading.Interlocked.CompareExchange
                (
                    ref _screenTagExprCallEvent,
                    newHandler,
                    oldHandler
                ) != oldHandler);
            }
            // Mirrors add. Delegate.Remove drops the last occurrence of value and returns the list
            // unchanged when value is absent, so the loop still ends after one successful swap.
            remove
            {
                ScreenTagExprCallHandler oldHandler;
                ScreenTagExprCallHandler newHandler;
                do
                {
                    oldHandler = _screenTagExprCallEvent;
                    newHandler = (ScreenTagExprCallHandler)Delegate.Remove
                    (
                        oldHandler,
                        value
                    );
                }
                while (System.Threading.Interlocked.CompareExchange
                (
                    ref _screenTagExprCallEvent,
                    newHandler,
                    oldHandler
                )
                != oldHandler);
            }
        }

        /// <summary>
        /// Registers a handler for the ScreenTagExprCall event
        /// </summary>
        public virtual void RegisterScreenTagExprCall(ScreenTagExprCallHandler handler)
        {
            // The same handler is removed first, so registering it twice leaves a single entry.
            if(null != _screenTagExprCallEvent)
                UnregisterScreenTagExprCall(handler);

            this.ScreenTagExprCallEvent += handler;
        }

        /// <summary>
        /// Unregisters a handler for the ScreenTagExprCall event
        /// </summary>
        public virtual void UnregisterScreenTagExprCall(ScreenTagExprCallHandler handler)
        {
            // Iterates a snapshot, so the list being walked stays fixed while the removals below
            // replace the field.
            ScreenTagExprCallHandler current = _screenTagExprCallEvent;
            if (null == current)
                return;

            // Every matching entry is removed, not just the first. For example, with [A.M, B.M,
            // A.M] and a handler for A.M, two removals leave only B.M.
            Delegate[] handlers = current.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                Delegate d = handlers[i];
                // Matching is by Method and Target, so handlers for the same method bound to
                // other targets stay subscribed. Handler must not be null while any handler is
                // registered.
                if (d.Method == handler.Method && d.Target == handler.Target)
                    this.ScreenTagExprCallEvent -= (ScreenTagExprCallHandler)d;
            }
        }


        /// <summary>
        /// Backing delegate for IsScreenTagExprCallEvent, updated by the same compare-and-swap
        /// pattern as the field above.
        /// </summary>
        private IsScreenTagExprCallHandler _isScreenTagExprCallEvent = null;

        public event IsScreenTagExprCallHandler IsScreenTagExprCallEvent
        {
            add
            {
                IsScreenTagExprCallHandler oldHandler;
                IsScreenTagExprCallHandler newHandler;
                do
                {
                    oldHandler = _isScreenTagExprCallEvent;
                    newHandler = (IsScreenTagExprCallHandler)Delegate.Combine
                    (
                        oldHandler,
                        value
                    );
                }
                while (System.Threading.Interlocked.CompareExchange
                (
                    ref _isScreenTagExprCallEvent,
                    newHandler,
                    oldHandler
                ) != oldHandler);
            }
            remove
            {
                IsScreenTagExprCallHandler oldHandler;
                IsScreenTagExprCallHandler newHandler;
                do
                {
                    oldHandler = _isScreenTagExprCallEvent;
                    newHandler = (IsScreenTagExprCallHandler)Delegate.Remove
                    (
                        oldHandler,
                        value
                    );
                }
                while (System.Threading.Interlocked.CompareExchange
                (
                    ref _isScreenTagExprCallEvent,
                    newHandler,
                    oldHandler
                )
                != oldHandler);
            }
        }

        /// <summary>
        /// Registers a handler for the IsScreenTagExprCall event
        /// </summary>
        public void RegisterIsScreenTagExprCall(IsScreenTagExprCallHandler handler)
        {
            // Removing the handler first keeps a repeated registration down to a single entry.
            if(null != _isScreenTagExprCallEvent)
                UnregisterIsScreenTagExprCall(handler);

            this.IsScreenTagExprCallEvent += handler;
        }

        /// <summary>
        /// Unregisters a handler for the IsScreenTagExprCall event
        /// </summary>
        public void UnregisterIsScreenTagExprCall(IsScreenTagExprCallHandler handler)
        {
            IsScreenTagExprCallHandler current = _isScreenTagExprCallEvent;
            if (null == current)
                return;

            Delegate[] handlers = current.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                Delegate d = handlers[i];
                // This match uses Method alone, so a handler bound to another target for the same
                // method is removed as well.
                if (d.Method == handler.Method)
                    this.IsScreenTagExprCallEvent -= (IsScreenTagExprCallHandler)d;
            }
        }

        /// <summary>
        /// Returns true if any token is reported as a screen tag. For example, "a b" calls the
        /// handler with "a" and then "b". "a" has no space, so it goes to the handler whole. "a  b"
        /// also yields an empty token, which the handler receives too.
        /// </summary>
        public bool OnIsScreenTagExprCall(string expr)
        {
            bool retVal = false;
            // Reads the field once, so a concurrent unsubscribe cannot null the delegate between
            // the check and the calls.
            IsScreenTagExprCallHandler isHandler = _isScreenTagExprCallEvent;

            if (!string.IsNullOrEmpty(expr) && isHandler != null)
            {
                string toParse = expr;
                string[] exprsToCheck = new string[]{};

                if (toParse.Contains(" "))
                {
                    exprsToCheck = toParse.Split(' ');
                }

                if (exprsToCheck.Length != 0)
                {
                    foreach (string exprToCheck in exprsToCheck)
                    {
                        // Uses |= rather than ||, so the handler runs for every token even after a
                        // true result.
                        retVal |= isHandler(exprToCheck);
                    }
                }
                else
                {
                    retVal |= isHandler(expr);
                }
            }
            else
            {
                // Runs when expr is null or empty, or when no handler is registered. The result is
                // true when the enumerator yields at least one screen tag. The enumerator is
                // disposed right after that first step.
                Kernel.Tag.ScreenTagEnumerator screenTags = new ScreenTagEnumerator(expr, "", false);
                retVal = screenTags.MoveNext();
                screenTags.Dispose();
            }

            return retVal;
        }

        #endregion

        /// <summary>
        /// Defaults to true. It is exposed through AddressesITag, which Browsable(false) hides from
        /// property grids.
        /// </summary>
        protected bool m_bAddressesITag = true;

        [Browsable(false)]
        public bool AddressesITag
        {
            get { return m_bAddressesITag; }
            set { m_bAddressesITag = value; }
        }

        protected bool _isSubscribed = false;
        protected object[] m_lastExecutionParams;
        protected ITagProperty[] _subscribedProperties = null;
        protected ITagProperty[] _subscribedScreenTags = null;
        private bool _propertiesSubscribed;
        private bool _screenTagsSubscribed;

        /// <summary>
        /// The Name values fix the serialized contract names, so the field names can change without
        /// changing the serialized form. DataContractSerializer runs neither constructors nor field
        /// initializers, so on deserialization fields that are not DataMembers, such as
        /// _screenTagsPropCall, are not set up by this code.
        /// </summary>
        [DataMember(Name = "Tags")]
        protected List<string> _eventTags = null;

        [DataMember(Name = "ScreenTagsTags")]
        protected List<string> _screenTags = null;
        protected List<string> _screenTagsPropCall = null;

        [DataMember(Name = "Id")]
        protected string _id = null;

        [DataMember(Name = "FunctionName")]
        protected string _functionName;

        protected IEvent _ev = null;
        protected IEngine _engine = null;

        [DataMember(Name = "SourceCode")]
        protected string _code = "";

        [DataMember(Name = "ReturnType")]
        protected string _retType = "void";

        protected string _parsedCode = null;
        protected string _funcParams = "()";

        /// <summary>
        /// Static, so one instance is shared by every LogicalUnit.
        /// </summary>
        protected static Regex _fixedIndexRegEx = null;
        protected const string InvalidResult = "?????";

        private List<ExpressionWarning> _Warnings = new List<ExpressionWarning>();

        public bool IsSubscribed
        {
            get
            {
                return _isSubscribed;
            }
        }

        public IEvent Event
        {
            get
            {
                return _ev;
            }
        }

        public IEngine Engine
        {
            get
            {
                return _engine;
            }
            set
            {
                _engine = value;
            }
        }
        
        public List<ExpressionWarning> UnitWarnings
        {
            get
            {
                return _Warnings;
            }
        }

        /// <summary>
        /// The public field and the UnitObjects property reach the same dictionary. The property
        /// setter replaces the reference, so earlier readers keep the old dictionary.
        /// </summary>
        public Dictionary<string, Type> _unitObjects = new Dictionary<string, Type>();
        public Dictionary<string, Type> UnitObjects
        {
            get
            {
                return _unitObjects;
            }
            set
            {
                _unitObjects = value;
            }
        }

        /// <summary>
        /// Like _unitObjects, this public field and uPropAndMethods share one dictionary, keyed by
        /// Type.
        /// </summary>
        public Dictionary<Type, List<string>> _upropAndMethods = new Dictionary<Type, List<string>>();
        public Dictionary<Type, List<string>> uPropAndMethods
        {
            get
            {
                return _upropAndMethods;
            }
            set
            {
                _upropAndMethods = value;
            }
        }

        private bool _callRegistered = false;

        public LogicalUnit()
        {
            // A default Guid.ToString() contains no braces, so the trims leave it unchanged. The
            // hyphens become underscores, giving groups of 8, 4, 4, 4 and 12 hex digits joined by
            // "_".
            Id = Guid.NewGuid().ToString().Replace("-", "_").TrimStart(new char[]{'{'}).TrimEnd(new char[]{'}'});

            _screenTags = new List<string>();
            _screenTagsPropCall = new List<string>();

            _eventTags = new List<string>();
        }

        public LogicalUnit(string serviceName, bool isGuid = true)
        {
            // When isGuid is false, serviceName itself becomes the id, so two units built from the
            // same name share an id.
            if(isGuid){_id = Guid.NewGuid().ToString().Replace("-", "_").TrimStart(new char[]{'{'}).TrimEnd(new char[]{'}'});}else{_id = serviceName;}
            _functionName = serviceName;
            // Both the field and the FunctionName property are assigned, so whatever the property
            // setter does also runs.
            FunctionName = serviceName;

            // Both constructors create these three lists, so the rest of the class can rely on
            // them being non-null after construction.
            _screenTags = new List<string>();
            _screenTagsPropCall = new List<string>();

            _eventTags = new List<string>();
        }

        #region EVENTS MANAGEMENT CODE

        private string _parsedEventsCode = "";
        private int _parsedEventsCodeCount;

        protected List<string> m_lParametersNames = new List<string>();
        protected List<string> m_lParametersTypes = new List<string>();
        protected List<int> m_lParametersLines = new List<int>();
        
        /// <summary>
        /// Maps an int key to a flag plus a list of strings.
        /// </summary>
        protected Dictionary<int, KeyValuePair<bool, List<String>>> m_dLinesToUpdateEvents = new Dictionary<int,KeyValuePair<bool,List<string>>>();

        protected string _compiledObjectLocker = "CompiledObjectLocker";
        protected object _compiledObject = null;
        private System.Type ObjectType = null;
        private Dictionary<string, System.Reflection.MethodInfo> LibMethods;

        #endregion

        #region SUBSCRIPTION

        private bool OnTagsChanged_Retry_Inited = false;
        /// <summary>
        /// Static, so all LogicalUnit instances share this single reference.
        /// </summary>
        private static LogicalUnit Me = null;

        #endregion

        #region Parsing

        private Engine.EngineInfo m_emInfo;

        private ParseLineHandler _parseLine;

        private Dictionary<string, string> _parsedLibCode = new Dictionary<string, string>();
        private Dictionary<string, string> _screenTagsDic;
        private string _errorMessage;
        private int _line;
        private bool _isServiceLogic;
        private bool _disposed;
        private bool _eventTagsStableChecked;
        private bool _eventTagsStable;
        #endregion
    }
}
