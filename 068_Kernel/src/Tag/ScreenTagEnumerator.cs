#region Using

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Kernel.Tag
{
    /// <summary>
    /// Enumerator for ScreenTagItems, rappresent a Stack of Temporaneaus tags 
    /// that descrive the Screen Archive
    /// </summary>
    public class ScreenTagEnumerator : IEnumerator<ScreenTagItem>, System.Collections.IEnumerator, IDisposable
    {
        #region Fields

        /// <summary>
        /// Stati dell'analisi della parte che segue il nome del tag
        /// </summary>
        private enum ParseState
        {
            /// <summary>
            /// Subito dopo il nome o dopo una parentesi chiusa
            /// </summary>
            Start = 0,

            /// <summary>
            /// Nome di un membro dopo il '.'
            /// </summary>
            Member = 1,

            /// <summary>
            /// Espressione all'interno di un indice
            /// </summary>
            Expression = 2,

            /// <summary>
            /// Valori di un indice tra parentesi quadre
            /// </summary>
            Index = 3,

            /// <summary>
            /// Parametri di una chiamata tra parentesi tonde
            /// </summary>
            Arguments = 4
        }

        /// <summary>
        /// Current node in the enumeration
        /// </summary>
        private ScreenTagItem curNode = null;

        /// <summary>
        /// Current Position in the code
        /// </summary>
        private int pos = 0;

        /// <summary>
        /// Code to enumerate
        /// </summary>
        private string typeDescriptor = "";

        /// <summary>
        /// Type of the enumerated tags
        /// </summary>
        private string _type = "";

        /// <summary>
        /// Indica che il prossimo carattere analizzato è il primo
        /// di un nome, di un membro o di un indice
        /// </summary>
        private bool _lastCharIsToken = false;

        /// <summary>
        /// Livello di annidamento delle parentesi quadre
        /// </summary>
        private int _bracketDepth = 0;

        /// <summary>
        /// Flag passato a ogni <see cref="ScreenTagItem"/> creato
        /// </summary>
        private bool _isRbsFact = false;

        /// <summary>
        /// Current state in the FSA
        /// </summary>
        private ParseState _state = ParseState.Start;

        /// <summary>
        /// Indicates whether this instance has been disposed
        /// </summary>
        protected bool _disposed;

        #endregion

        #region Constants

        /// <summary>
        /// Rapprenset the Name of the Atomic OR Function
        /// </summary>
        public const string MemberName = "_Name";

        /// <summary>
        /// Rapprenset the Name of the Atomic OR Function
        /// </summary>
        public const string UpperMemberName = "_NAME";

        /// <summary>
        /// Rapprenset the Name of the Atomic OR Function
        /// </summary>
        public const string MemberNameWithoutIndexes = "_NameWithoutIndexes";

        /// <summary>
        /// Rapprenset the Name of the Atomic OR Function
        /// </summary>
        public const string UpperMemberNameWithoutIndexes = "_NAMEWITHOUTINDEXES";

        /// <summary>
        /// Rapprenset the Parent Name of the Atomic OR Function
        /// </summary>
        public const string MemberParentName = "_ParentName";

        /// <summary>
        /// Rapprenset the Parent Name of the Atomic OR Function
        /// </summary>
        public const string UpperMemberParentName = "_PARENTNAME";

        /// <summary>
        /// Rapprenset the Value of the Atomic OR Function
        /// </summary>
        public const string MemberValue = "Value";

        /// <summary>
        /// Rapprenset the Value of the Atomic OR Function
        /// </summary>
        public const string UpperMemberValue = "VALUE";

        /// <summary>
        /// The Function that exract a UDT member by mean of its name on 
        /// temporaneaus memory
        /// </summary>
        public const string GetMemberFunctionName = "GetMember";

        /// <summary>
        /// The Function that exract a Member of a temporaneaus Array
        /// </summary>
        public const string GetIndexFunctionName = "GetIndex";

        /// <summary>
        /// Mapp the function that return the subscribed Property to the Temporaneaus Variable
        /// </summary>
        public const string MemberSubscribedProperty = "GetSubscribedProperty";
        #endregion

        #region KernelTags

        /// <summary>
        /// Tag campione creato per il tipo indicato da <see cref="_name"/>
        /// </summary>
        private static ITypeString _nameToken = null;

        /// <summary>
        /// Nome del tipo per cui è stato creato <see cref="_nameToken"/>
        /// </summary>
        private static string _name = "";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScreenTagEnumerator"/>
        /// </summary>
        /// <param name="code">Code you want to enumerate the tags of</param>
        public ScreenTagEnumerator(string code)
            : this(code, "", false)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScreenTagEnumerator"/>
        /// </summary>
        /// <param name="code">Code you want to enumerate the tags of</param>
        /// <param name="type">Type of the enumerated tags</param>
        /// <param name="isRbsFact">Flag passed to every created <see cref="ScreenTagItem"/></param>
        public ScreenTagEnumerator(string code, string type = "", bool isRbsFact = false)
        {
            // A null code is stored as an empty string so that MoveNext can call IndexOf on it and
            // simply return false.
            this.typeDescriptor = code;

            if (string.IsNullOrEmpty(code))
                this.typeDescriptor = "";

            // A null type is treated as empty, which means no item gets split against a sample
            // tag.
            if (type == null)
                type = "";

            this._type = type;
            this._isRbsFact = isRbsFact;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Current Value of the enumerator
        /// <seealso cref="ScreenTagItem"/>
        /// </summary>
        public ScreenTagItem Current
        {
            get
            {
                return curNode;
            }
        }

        /// <summary>
        /// Current Value of the enumerator
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            get
            {
                return curNode;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Implementation of IDisposable; releases any resources used by this instance
        /// </summary>
        public virtual void Dispose()
        {
            // Perform actual cleanup
            Dispose(true);

            // Prevent finalizer from deleting suppressed object
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Private cleanup routine; releases managed and unmanaged resources
        /// Deés not free if already disposed
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Disposed already?
            if (_disposed)
                return;

            // Explicit disposal: free resources
            if (disposing)
            {
                // The last item handed out through Current is disposed here too, so a caller that
                // keeps it gets a disposed item.
                if (curNode != null)
                {
                    curNode.Dispose();
                }

                // After disposal the code is null, so MoveNext throws a NullReferenceException
                // instead of returning false.
                typeDescriptor = null;
                curNode = null;
                _type = null;

                // Indicate that this instance has been disposed
                _disposed = true;
            }
        }

        #endregion

        #region IEnumerator Members

        /// <summary>
        /// Look for a field, a singel occurrence of the type descriptor
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            int iCha;
            bool repeated;
            string memberCall = "";

            #region Lettura del Tag

            // Cerca il prossimo '#', portandosi sull'ultimo di una sequenza di '#'
            nextTag:
            do
            {
                // For a run like "###Tag", pos ends on the last '#'. The next pass finds that same
                // '#' with no run after it and leaves the loop.
                pos = typeDescriptor.IndexOf('#', pos);

                // Non ci sono altri tag nella Screen
                if (pos < 0)
                    return false;

                repeated = false;
                while (pos + 1 < typeDescriptor.Length && typeDescriptor[pos + 1] == '#')
                {
                    pos++;
                    repeated = true;
                }
            }
            while (repeated);

            // Legge il nome del tag
            iCha = pos + 1;
            // While this flag is true the next character is the first one of a name, and IsTag
            // accepts only a letter or '_' for it.
            _lastCharIsToken = true;

            while (iCha < typeDescriptor.Length && IsTag(typeDescriptor[iCha]))
            {
                _lastCharIsToken = false;
                iCha++;
            }

            // Il '#' non è seguito da un nome valido
            if (_lastCharIsToken)
            {
                // A '#' followed by a digit, a space or the end of the text yields no item.
                pos = iCha;
                goto nextTag;
            }

            // The name keeps its '#': for "x = #Motor1.Speed" this gives "#Motor1".
            string tagName = typeDescriptor.Substring(pos, iCha - pos);
            pos = iCha;

            #endregion

            // _bracketDepth and the state are both set back to their start values here.
            curNode = new ScreenTagItem(tagName, _type, _isRbsFact);
            _state = ParseState.Start;
            _bracketDepth = 0;

            // Leggi indici, membri e parametri che seguono il nome
            while (iCha < typeDescriptor.Length && InFieldName(typeDescriptor[iCha]))
            {
                iCha++;
            }

            // memberCall holds everything InFieldName accepted. For "#Motor[i, 2].Speed" it is
            // "[i, 2].Speed".
            if (iCha > pos)
            {
                memberCall = typeDescriptor.Substring(pos, iCha - pos);
                pos = iCha;
            }

            // Per i tipi specifici il tag viene scomposto sul campione del tipo,
            // che viene creato solo quando il tipo cambia
            if (string.IsNullOrEmpty(_type) == false && _type != "Generic")
            {
                // The sample lives in static fields shared by every instance. It is rebuilt only
                // when the type name changes, compared ignoring case.
                if (_nameToken == null || !_type.Equals(_name, StringComparison.InvariantCultureIgnoreCase))
                {
                    _name = _type;
                    _nameToken = TagFactory.CreateTag(_type) as ITypeString;
                }

                // Split receives the whole text up to the end of the reference, not just the tag.
                curNode.Split(typeDescriptor.Substring(0, iCha), _nameToken);
            }

            curNode.MemberCall = memberCall;
            return true;
        }

        private bool IsTag(char ch)
        {
            // After the first character, digits are allowed as well.
            if (!_lastCharIsToken)
            {
                return char.IsLetterOrDigit(ch) || ch == '_';
            }

            if (!char.IsLetter(ch))
            {
                return ch == '_';
            }

            return true;
        }

        private bool InFieldName(char c)
        {
            switch (_state)
            {
                case ParseState.Start:
                    // From Start only '.' or '[' continue the reference. Any other character ends
                    // it.
                    if (c == '.')
                    {
                        _lastCharIsToken = true;
                        _state = ParseState.Member;
                        return true;
                    }

                    if (c == '[')
                    {
                        _state = ParseState.Index;
                        _lastCharIsToken = true;
                        _bracketDepth++;
                        return true;
                    }
                    return false;

                case ParseState.Member:
                    if (c == '.')
                    {
                        // An empty member such as "#A..B" ends the reference at the second '.'.
                        if (_lastCharIsToken)
                            return false;

                        _lastCharIsToken = true;
                        return true;
                    }

                    if (c == '[')
                    {
                        // '[' marks the start of a new index value only when it opens the
                        // outermost bracket.
                        if (_bracketDepth == 0)
                            _lastCharIsToken = true;

                        _bracketDepth++;
                        _state = ParseState.Index;
                        return true;
                    }

                    if (c == ']')
                    {
                        if (_bracketDepth == 0)
                            return false;

                        _bracketDepth--;
                        if (_bracketDepth > 0)
                            curNode.AppendIndex(c);

                        _state = ParseState.Start;
                        return true;
                    }

                    if (!IsTag(c))
                        return false;

                    // The first character of a member opens a new member on the item. The rest are
                    // appended to it.
                    if (_lastCharIsToken)
                        curNode.AddMember(c);
                    else
                        curNode.AppendMember(c);

                    _lastCharIsToken = false;
                    return true;

                case ParseState.Expression:
                    // In Expression, spaces and tabs are skipped, '(' opens an argument list, and
                    // any other character up to '(' ends the reference.
                    if (c <= '(')
                    {
                        if (c == '\t' || c == ' ')
                            return true;

                        if (c == '(')
                        {
                            _state = ParseState.Arguments;
                            curNode.AppendIndex(c);
                            return true;
                        }
                        return false;
                    }

                    // This range covers ')' through '.'. Only ',' (next index value) and '.'
                    // (member access inside the index) are accepted.
                    if (c <= '.')
                    {
                        if (c == ',')
                        {
                            _state = ParseState.Index;
                            _lastCharIsToken = true;
                            return true;
                        }

                        if (c == '.')
                        {
                            curNode.AppendIndex(c);
                            return true;
                        }
                        return false;
                    }

                    if (c == '[')
                    {
                        _bracketDepth++;
                        curNode.AppendIndex(c);
                        _state = ParseState.Index;
                        return true;
                    }

                    // The closing bracket of the outermost index is not stored. Inner ones are.
                    if (c == ']')
                    {
                        _bracketDepth--;
                        if (_bracketDepth == 0)
                        {
                            _state = ParseState.Start;
                            return true;
                        }

                        curNode.AppendIndex(c);
                        return true;
                    }

                    if (IsTag(c))
                    {
                        curNode.AppendIndex(c);
                        return true;
                    }
                    return false;

                case ParseState.Index:
                    // '@' and '#' are accepted only as the first character of an index value.
                    // Example: "#A[obj.f(x)]" stores the index text "obj.f(x)".
                    if (char.IsLetterOrDigit(c) || c == '_' ||
                        (_lastCharIsToken && (c == '@' || c == '#')))
                    {
                        if (_lastCharIsToken)
                            curNode.AddIndex(c);
                        else
                            curNode.AppendIndex(c);

                        _lastCharIsToken = false;
                        return true;
                    }

                    // Leading blanks are skipped. A blank or '.' after a value is stored and
                    // switches to Expression.
                    if (c == ' ' || c == '\t' || c == '.')
                    {
                        if (_lastCharIsToken)
                            return true;

                        curNode.AppendIndex(c);
                        _state = ParseState.Expression;
                        return true;
                    }

                    // Any other character up to ')' is consumed without being stored.
                    if (c <= ')')
                        return true;

                    // A comma after a complete value starts the next value of a multi-index such
                    // as "[i, 2]".
                    if (c == ',')
                    {
                        // Una virgola senza un valore che la precede non è valida
                        if (_lastCharIsToken)
                            return false;

                        _lastCharIsToken = true;
                        return true;
                    }

                    // Nested brackets are stored with the index text, and depth tracks which ']'
                    // closes the outer index.
                    if (c == '[')
                    {
                        _bracketDepth++;
                        curNode.AppendIndex(c);
                        return true;
                    }

                    if (c == ']')
                    {
                        _bracketDepth--;
                        if (_bracketDepth == 0)
                        {
                            _state = ParseState.Start;
                            return true;
                        }

                        curNode.AppendIndex(c);
                        return true;
                    }
                    return false;

                case ParseState.Arguments:
                    // Inside an argument list, spaces are skipped and '"' is kept. A tab or any
                    // other low character ends the reference.
                    if (c <= '"')
                    {
                        if (c == ' ')
                            return true;

                        if (c == '"')
                        {
                            curNode.AppendIndex(c);
                            return true;
                        }
                        return false;
                    }

                    // ')' closes the argument list and returns to Expression, so a following ','
                    // or ']' is handled there.
                    if (c == ')')
                    {
                        _state = ParseState.Expression;
                        curNode.AppendIndex(c);
                        return true;
                    }

                    if (c == ',' || c == ';' || IsTag(c))
                    {
                        curNode.AppendIndex(c);
                        return true;
                    }
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Reset to echnumerator, that is Current is positioned before
        /// the first node of the enumeration.
        /// Warning: Calling Reset() will invalidate any previously obtained nodes.
        /// </summary>
        public void Reset()
        {
            curNode = null;
            pos = 0;
        }

        /// <summary>
        /// Top Resolving Namespace of Function Call
        /// // stringa da trasformare in screen:. (inizio sempre con Screen lo so posso darlo perdato)
        /// string mName = Screen.db1.PIPPO.ValoreDB1.Proprietà;
        /// string mName2 = "Screen.db1";
        /// string mName2 = "Screen.db1.PIPPO";
        /// string mName2 = "Screen.db1.PIPPO.ValoreDB1";
        /// string mName2 = "Screen.db1.PIPPO.ValoreDB1.Proprietà";
        /// </summary>
        /// <param name="varName"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static ITypeString GetMember(string varName, Dictionary<string, string> dic)
        {
            // Only the part before the first '.' is looked up, with any index removed:
            // "Line[2].Motor.Speed" looks up "Line", then resolves "Motor" and "Speed".
            var exp = varName.Split('.');
            varName = exp[0];
            if (varName.Contains("["))
            {
                varName = varName.Split('[')[0];
            }

            string Type;
            object obj = null;
            // A name missing from dic returns null.
            if (dic.TryGetValue(varName, out Type))
            {
                // Only UDT types resolve the dotted path. For any other type a fresh tag is
                // created and the members are ignored.
                if (TagManager.UDTList.Contains(Type))
                {
                    obj = TagManager.GetManager(Type, true);
                    if (exp.Length > 1 && obj is TagManager)
                        obj = FindMember(obj as ITypeString, exp, 1);
                }
                else
                {
                    obj = TagFactory.CreateTag(Type);
                }
            }
            // null is also returned when the result is not an ITypeString.
            return obj as ITypeString;
        }

        /// <summary>
        /// Funzione Ricorsiva per la scomposizione dei nomi delle variabili
        /// </summary>
        /// <param name="oTag"></param>
        /// <param name="members"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static ITypeString FindMember(ITypeString oTag, string[] members, int index)
        {
            bool found = false;

            // Se l'oggetto non è un UDT non ci sono membri da cercare:
            // un vettore si risolve sul suo elemento campione
            if (!(oTag is TagManager))
            {
                // A vector does not use up a member name: its sample is searched with the same
                // index.
                if (oTag is AbstractVector)
                {
                    oTag = (oTag as AbstractVector).getSample();

                    if (oTag is TagManager)
                    {
                        return FindMember(oTag, members, index);
                    }
                }

                // A tag that is neither a UDT nor a vector ends the lookup, and any remaining
                // members are ignored.
                return oTag;
            }

            // Cerca tra i membri dell'UDT quello col nome richiesto
            IEnumerator<object> enumerator = (oTag as TagManager).Tags.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ITypeString value = (ITypeString)enumerator.Current;

                    // Names are compared ignoring case. Inside one UDT, the first matching member
                    // in Tags order wins.
                    if (value.AtomicName.ToUpper() == members[index].ToUpper())
                    {
                        oTag = value;
                        found = true;
                        break;
                    }

                    // Nel caso la richiesta del membro preveda la presenza di
                    // un indice devo recuperare il sample dal vettore
                    if (value is AbstractVector && members[index].Contains("[") &&
                        value.AtomicName.ToUpper() == members[index].Substring(0, members[index].IndexOf("[")).ToUpper())
                    {
                        // A request like "Motor[2]" matches the vector "Motor" and continues on
                        // its sample, whatever the index value is.
                        oTag = (value as AbstractVector).getSample();
                        found = true;
                        break;
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }

            // A member name that is not found anywhere makes the whole lookup return null.
            if (!found)
            {
                return null;
            }

            // Passa al membro seguente della richiesta
            index++;
            if (index <= members.Length - 1)
            {
                return FindMember(oTag, members, index);
            }

            // A dynamic vector reached as the last member with Size1 equal to zero is replaced by
            // its sample element.
            if (oTag is DynamicVector && (oTag as DynamicVector).Size1.ValueInt == 0)
            {
                oTag = (oTag as AbstractVector).getSample();
            }

            return oTag;
        }

        #endregion

        /// <summary>
        /// Contine il codice passato al costruttore dell'enumeratore
        /// </summary>
        public string Code
        {
            get
            {
                return typeDescriptor;
            }
        }
    }
}
