/*
 * Holds the state of a serializable logical unit and manages two events for screen tag expression
 * calls: one notifies subscribers with a bool, and the other asks subscribers whether an
 * expression string is a match. Both register methods remove any earlier matching subscription
 * before adding, so a callback is not subscribed twice. OnIsScreenTagExprCall splits an expression
 * on spaces and asks the subscribers about each piece. With no subscribers, or an empty
 * expression, it instead checks whether a ScreenTagEnumerator finds at least one item. The
 * constructor sets defaults, creates every collection and generates the Id from a new GUID.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Reflection;
using Kernel;
using Kernel.Tag;
using Kernel.Engine;

namespace Kernel.Logic
{
    [DataContract(Name="LogicalUnit", Namespace="Kernel.Logic")]
	public partial class LogicalUnit : ILogicalUnit, IDisposable
	{
        /// <summary>
        /// Delegate used to respond to screen tag expression call
        /// </summary>
        public delegate void ScreenTagExprCallHandler(bool powItemOrSync);
        /// <summary>
        /// The subscriber answers for one expression piece; OnIsScreenTagExprCall invokes it.
        /// </summary>
        public delegate bool IsScreenTagExprCallHandler(string expr);

        public event ScreenTagExprCallHandler ScreenTagExprCallEvent;
        /// <summary>
        /// Set to true in the constructor.
        /// </summary>
        protected bool m_bAddressesITag;

        [Browsable(false)]
        public bool AddressesITag
        {
            get
            {
                return m_bAddressesITag;
            }
            set
            {
                m_bAddressesITag = value;
            }
        }
        
        /// <summary>
        /// Registers a callback; an earlier registration of the same
        /// callback is removed first
        /// </summary>
        /// <param name="handler">Call back function to register</param>
        public virtual void RegisterScreenTagExprCall(ScreenTagExprCallHandler handler)
        {
            // With no subscribers there is nothing to remove, so the handler is added directly.
            if (ScreenTagExprCallEvent == null)
            {
                ScreenTagExprCallEvent += handler;
            }
            else
            {
                // Removing before adding keeps at most one subscription per handler, so
                // registering the same callback twice does not make it fire twice.
                UnregisterScreenTagExprCall(handler);
                ScreenTagExprCallEvent += handler;
            }
        }

        /// <summary>
        /// Unregister a callback from list of subscribed callbacks
        /// </summary>
        /// <param name="handler">Call back to unregister</param>
        public virtual void UnregisterScreenTagExprCall(ScreenTagExprCallHandler handler)
        {
            int n = 0;
            
            if(ScreenTagExprCallEvent == null)
            {
                return;   
            }
            
            // GetInvocationList gives one entry per subscription, so a handler added twice appears
            // twice and each copy is checked.
            System.Delegate[] list = ScreenTagExprCallEvent.GetInvocationList();
            
            Delegate d;

            for(; n < list.Length; n++)
            {
                d = list[n];
                
                // Handlers are matched by target method and target object, so a handler bound to
                // the same method on another instance stays subscribed. The loop runs over a
                // snapshot, so removing entries while iterating is fine.
                if(d.Method == handler.Method && d.Target == handler.Target)
                {
                    // Removing the matching delegate takes out one occurrence from the event's
                    // invocation list.
                    ScreenTagExprCallEvent -= (ScreenTagExprCallHandler)d;
                }
            }
        }

        public event IsScreenTagExprCallHandler IsScreenTagExprCallEvent;

        public void RegisterIsScreenTagExprCall(IsScreenTagExprCallHandler handler)
        {
            // Like RegisterScreenTagExprCall, this keeps at most one subscription for the handler;
            // here the match is by method only.
            if (IsScreenTagExprCallEvent == null)
            {
                IsScreenTagExprCallEvent += handler;
            }
            else
            {
                UnregisterIsScreenTagExprCall(handler);
                IsScreenTagExprCallEvent += handler;
            }
        }

        public void UnregisterIsScreenTagExprCall(IsScreenTagExprCallHandler handler)
        {
            int n = 0;

            if (IsScreenTagExprCallEvent == null)
            {
                return;
            }

            System.Delegate[] list = IsScreenTagExprCallEvent.GetInvocationList();

            Delegate d;

            for (; n < list.Length; n++)
            {
                d = list[n];

                // Matching is by method alone: handlers with
                // the same method on different instances are all removed.
                if (d.Method == handler.Method)
                {
                    IsScreenTagExprCallEvent -= (IsScreenTagExprCallHandler)d;
                }
            }
        }

        public bool OnIsScreenTagExprCall(string expr)
        {
            bool found = false;
            string searchValue;
            string[] valuesToSearch;
            int i = 0;
            string value;

            // Subscribers are used only when the expression is non-empty; otherwise control falls
            // through to the enumerator check below.
            if (!string.IsNullOrEmpty(expr) && IsScreenTagExprCallEvent != null)
            {
                searchValue = expr;

                string[] temp = new string[0];
                // An expression without a space leaves temp empty, and the whole expression is
                // passed as one piece in the else branch.
                if (searchValue.Contains(" "))
                {
                    temp = searchValue.Split(' ');
                }

                // Splitting on single spaces keeps empty pieces, so "a  b" yields "a", "" and "b",
                // and each of the three is passed to the handlers.
                if (temp.Length > 0)
                {
                    valuesToSearch = temp;

                    for (; i < valuesToSearch.Length; i++)
                    {
                        value = valuesToSearch[i];
                        // Invoking a multicast bool event runs every subscriber but returns only
                        // the last subscriber's result; the |= combines results across pieces. For
                        // "a b" it is true if the last subscriber answers true for "a" or for "b".
                        found |= IsScreenTagExprCallEvent(value);
                    }
                }
                else
                {
                    found |= IsScreenTagExprCallEvent(expr);
                }

                return found;
            }
            
            // Fallback when the expression is null or empty, or nobody subscribes: the result is
            // true exactly when the enumerator's first MoveNext succeeds.
            Kernel.Tag.ScreenTagEnumerator iste = new Kernel.Tag.ScreenTagEnumerator(expr, "", false);
            found = iste.MoveNext();
            // The enumerator is disposed right after the single step, because only the first
            // result is needed.
            iste.Dispose();

            return found;
        }

        /// <summary>
        /// The field is protected and only readable from outside; no code shown here sets it.
        /// </summary>
        protected bool _isSubscribed;
        public bool IsSubscribed
        {
            get
            {
                return _isSubscribed;
            }
        }

        protected object[] m_lastExecutionParams;
        protected ITagProperty[] _subscribedProperties;
        protected ITagProperty[] _subscribedScreenTags;

		/// <summary>
		/// Fields marked DataMember are serialized under the given names; the fields without it,
		/// such as _screenTagsPropCall, _engine or the compiled object, are not.
		/// </summary>
		[DataMember(Name="Tags")]
		protected List<string> _eventTags;

        [DataMember(Name = "ScreenTagsTags")]
        protected List<string> _screenTags;
        protected List<string> _screenTagsPropCall;

		[DataMember(Name="Id")]
		protected string _id;

		[DataMember(Name="FunctionName")]
		protected string _functionName;

		protected IEvent _ev;

		protected IEngine _engine;

		[DataMember(Name="SourceCode")]
		protected string _code;
		[DataMember(Name="ReturnType")]
		protected string _retType;
        protected string _parsedCode;
        protected string _funcParams;
        protected static Regex _fixedIndexRegEx;

		protected const string InvalidResult = "?????";

		public Kernel.Tag.IEvent Event
		{
			get{ return _ev; }
		}

        public Kernel.Engine.IEngine Engine
        {
            get
            {
                return _engine;
            }
            set
            {
                // Assignment only happens when the value differs; no other work is tied to the
                // change.
                if (_engine != value)
                {
                    _engine = value;
                }
            }
        }

        private List<ExpressionWarning> _unitWarnings;
        public List<ExpressionWarning> UnitWarnings
        {
            get { return _unitWarnings; }
        }
        
        /// <summary>
        /// The public fields and the UnitObjects and uPropAndMethods properties reach the same
        /// dictionaries, and the setters replace them outright without copying.
        /// </summary>
        public Dictionary<string, Type> _unitObjects;
        public Dictionary<Type, List<string>> _upropAndMethods;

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

        private string _currentNamespace;
        private int _currentPosition;
        protected List<string> m_lParametersNames;
        protected List<string> m_lParametersTypes;
        protected List<int> m_lParametersLines;

        /// <summary>
        /// Keyed by an int, each entry pairs a flag with a list of strings.
        /// </summary>
        protected Dictionary<int, KeyValuePair< bool, List<string> >> m_dLinesToUpdateEvents;
        
        protected string _compiledObjectLocker;
        protected object _compiledObject;
        private Type m_unitType;
        private Dictionary<string, MethodInfo> m_dMethods;
        private bool m_changed;

        private static LogicalUnit _oDefaultRelatedUnit;
        private EngineInfo _eInfo;
        private ParseLineHandler _parseLineHandler;
        private Dictionary<string, string> dFlags;
        private bool _disposed;

		public LogicalUnit()
		{
            m_bAddressesITag = true;
            // The defaults give an empty body, a "void" return type and an empty parameter list
            // "()".
            _code = "";
            _retType = "void";
            _funcParams = "()";
            _unitWarnings = new List<ExpressionWarning>();
            _unitObjects = new Dictionary<string, Type>();
            _upropAndMethods = new Dictionary<Type, List<string>>();
            _currentNamespace = "";
            m_lParametersNames = new List<string>();
            m_lParametersTypes = new List<string>();
            m_lParametersLines = new List<int>();
            m_dLinesToUpdateEvents = new Dictionary<int, KeyValuePair<bool, List<string>>>();
            // The locker is a fixed string set per instance.
            _compiledObjectLocker = "CompiledObjectLocker";
            dFlags = new Dictionary<string, string>();

			// generate a new id for this new created context unit
            System.Guid g = System.Guid.NewGuid();
			// replacing the - with _
            Id = g.ToString().Replace("-", "_").TrimStart(new char[] { '{' }).TrimEnd(new char[] { '}' });

			// event subscription / unsubscription properties
			_eventTags = new List<string>();
			
            // screen events subscription properties
            _screenTags = new List<string>();
            // All subscription lists start empty rather than null, so they can be added to right
            // after construction.
            _screenTagsPropCall = new List<string>();
		}
	}
}
