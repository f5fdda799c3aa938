using System;
using System.Collections.Generic;

namespace Kernel.Tag
{
  /// <summary>
  /// This is the enumerator of tags found in a compiled code
  /// </summary>
  public class ScreenTagEnumerator : System.Collections.Generic.IEnumerator<ScreenTagItem>
  {
    /// <summary>
    /// Consturctor 
    /// </summary>
    /// <param name="code"></param>
    public ScreenTagEnumerator(string code)
      : this(code, "", false)
    { 
    }

    /// <summary>
    /// Consturctor 
    /// </summary>
    /// <param name="code"></param>
    /// <param name="type">The type of the code, used to check the "name" part of the tag</param>
    /// <param name="isRbsFact">Rule Base section</param> 
    public ScreenTagEnumerator(string code, string type = "", bool isRbsFact = false)
    {
      if (code == null || code == "")
        _code = "";
      else
        _code = code;

      _type = type;
      _isRbsFact = isRbsFact;
    }

    private ScreenTagItem _current;

    /// <summary>
    /// Current tag
    /// </summary>
    public ScreenTagItem Current
    {
      get { return _current; }
    }

    private int _position;
    private string _code;
    private string _type;

    /// <summary>
    /// Dispose
    /// </summary>
    public virtual void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
      if (!_disposed)
      {
        if (disposing)
        {
          // The current item is disposed here, so it must not be used after the enumerator is
          // disposed.
          if (_current != null)
            _current.Dispose();

          _current = null;
          _code = null;
          _type = null;
          _disposed = true;
        }
      }
    }

    object System.Collections.IEnumerator.Current
    {
      get
      {
        return _current;
      }
    }

    private bool _atTokenStart;
    private bool _isRbsFact;
    private MemberState _state;
    /// <summary>
    /// MoveNext
    /// </summary>
    /// <returns></returns>
    public bool MoveNext()
    {
      bool skippedHash;
      int index;
      string name;

      do
      {
        /// Found a tag start character '#'
        _position = _code.IndexOf('#', _position);

        /// if this is the last string in the source, exit.
        if (_position < 0)
          return false;

        // a run of '#' characters starts the tag at its last '#'
        skippedHash = false;
        // A run such as "##abc" is skipped to its last '#', and the search starts again from
        // there. The outer loop repeats until a '#' is found that is not followed by another '#'.
        while (_position + 1 < _code.Length && _code[_position + 1] == '#')
        {
          _position++;
          skippedHash = true;
        }
      } while (skippedHash);

      /// update the search position
      index = _position + 1;
      _atTokenStart = true;
      // The first name character must be a letter or '_'. Later ones may also be digits, because
      // IsNameChar reads _atTokenStart. For example, "#a1" gives the name "#a1", while "#1a" gives
      // none.
      while (index < _code.Length && IsNameChar(_code[index]))
      {
        _atTokenStart = false;
        index++;
      }

      // No name character followed the '#'. The search continues after it for a later tag.
      if (_atTokenStart)
      {
        _position = index;
        return MoveNext();
      }

      /// create the name part of the tag.
      name = _code.Substring(_position, index - _position);
      _position = index;

      _current = new ScreenTagItem(name, _type, _isRbsFact);

      /// check the for the member part
      _state = MemberState.Name;
      _bracketCount = 0;
      // The state machine consumes member, index, expression and argument characters. Its side
      // effects build up _current's members and indexes, and it stops at the first rejected
      // character.
      while (index < _code.Length && AcceptMemberChar(_code[index]))
        index++;

      string MEMBER_IN_TAG = "";
      if (index > _position)
      {
        MEMBER_IN_TAG = _code.Substring(_position, index - _position);
        _position = index;
      }

      // the member needs validation against a sample of the tag type
      if (!string.IsNullOrEmpty(_type) && _type != "Generic")
      {
        // The template is static and shared by all enumerators. It is rebuilt only when the
        // requested type differs, ignoring case, from the cached one. Instances with different
        // types therefore keep replacing each other's template.
        if (_typeTemplate == null || !_type.Equals(_templateType, StringComparison.InvariantCultureIgnoreCase))
        {
          _templateType = _type;
          _typeTemplate = TagFactory.CreateTag(_type) as ITypeString;
        }

        // Split receives the whole code up to the end of the tag, not just the tag text.
        _current.Split(_code.Substring(0, index), _typeTemplate);
      }

      _current.MemberCall = MEMBER_IN_TAG;
      return true;
    }


    private bool IsNameChar(char c)
    {
      if (_atTokenStart)
        return char.IsLetter(c) || c == '_';
      else
        return char.IsLetterOrDigit(c) || c == '_';
    }

    /// <summary>
    /// Counts nesting of '[' across the member and index states. A ']' that brings it back to zero
    /// ends the index list and returns to Name; inner ']' characters are kept as index text.
    /// </summary>
    int _bracketCount = 0;
    // paranthesis count

    bool AcceptMemberChar(char c)
    {
      switch (_state)
      {
        case MemberState.Name:
          if (c == '.')
          {
            _atTokenStart = true;
            _state = MemberState.Member;
            return true;
          }
          if (c == '[')
          {
            _state = MemberState.Index;
            if (_bracketCount == 0)
              _atTokenStart = true;
            _bracketCount++;
            return true;
          }
          return false;
        case MemberState.Member:
          // must be a member of a udt, an array or a class
          if (c == '.')
          {
            // Two dots in a row, as in "a..b", stop the member path at the first dot.
            if (_atTokenStart)
              return false;
            _atTokenStart = true;
            _state = MemberState.Member;
            return true;
          }
          if (c == '[')
          {
            if (_bracketCount == 0)
              _atTokenStart = true;
            _bracketCount++;
            _state = MemberState.Index;
            return true;
          }
          if (c == ']')
          {
            // Only a ']' that is still nested after decrementing is stored as index text.
            _bracketCount--;
            if (_bracketCount > 0)
              _current.AppendIndex(c);
            _state = MemberState.Name;
            return true;
          }
          if (!IsNameChar(c))
            return false;
          // The first character after a '.' starts a new member entry. Later characters extend
          // that entry.
          if (!_atTokenStart)
            _current.AppendMember(c);
          else
            _current.AddMember(c);
          _atTokenStart = false;
          return true;
        case MemberState.Expression:
          if (c == ' ' || c == '\t')
            return true;
          if (c == '(')
          {
            _state = MemberState.Arguments;
            _current.AppendIndex(c);
            return true;
          }
          if (c == ',')
          {
            _state = MemberState.Index;
            _atTokenStart = true;
            return true;
          }
          if (c == '.')
          {
            _current.AppendIndex(c);
            return true;
          }
          if (c == '[')
          {
            _bracketCount++;
            _current.AppendIndex(c);
            _state = MemberState.Index;
            return true;
          }
          if (c == ']')
          {
            _bracketCount--;
            if (_bracketCount == 0)
              _state = MemberState.Name;
            else
              _current.AppendIndex(c);
            return true;
          }
          if (IsNameChar(c))
          {
            _current.AppendIndex(c);
            return true;
          }
          return false;
        case MemberState.Index:
          // The first character of an index may be '@' or '#', so it can start a nested reference.
          // After that, only letters, digits and '_' extend the token.
          if (char.IsLetterOrDigit(c) || c == '_' || (_atTokenStart && (c == '@' || c == '#')))
          {
            if (_atTokenStart)
              _current.AddIndex(c);
            else
              _current.AppendIndex(c);
            _atTokenStart = false;
            return true;
          }
          // A space, tab or '.' after an index token switches to Expression state. Before any
          // token, it is skipped without being recorded.
          if (c == ' ' || c == '\t' || c == '.')
          {
            if (!_atTokenStart)
            {
              _current.AppendIndex(c);
              _state = MemberState.Expression;
            }
            return true;
          }
          if (c == ',')
          {
            // An empty index such as "[,": the leading comma is rejected and the tag ends there.
            if (_atTokenStart)
              return false;
            _state = MemberState.Index;
            _atTokenStart = true;
            return true;
          }
          // A ')' here hands control back to Member state, which closes an argument list that was
          // opened in Expression state.
          if (c == ')')
          {
            _state = MemberState.Member;
            return true;
          }
          switch (c)
          {
            case '[':  // this is the index bracket not the member bracket.
              _bracketCount++;
              _current.AppendIndex(c);
              return true;
            case ']':
              _bracketCount--;
              if (_bracketCount == 0)
                _state = MemberState.Name;
              else
                _current.AppendIndex(c);
              return true;
            default:
              return false;
          }
        case MemberState.Arguments:
          // Inside a call's parentheses, spaces are dropped. Quotes, commas, semicolons and name
          // characters are kept as index text.
          if (c == ' ')
            return true;
          if (c == ')')
          {
            _state = MemberState.Expression;
            _current.AppendIndex(c);
            return true;
          }
          if (c == '"' || c == ',' || c == ';' || IsNameChar(c))
          {
            _current.AppendIndex(c);
            return true;
          }
          return false;
        default:
          return false;
      }
    }

    #region IEnumerator Members
    /// <summary>
    /// Reset
    /// </summary>
    public void Reset()
    {
      // Only the position and the current item are cleared. The state, the bracket count and the
      // shared template are left as they are, and the item is not disposed.
      _position = 0;
      _current = null;
    }
    #endregion

    /// <summary>
    /// Constant member name
    /// </summary>
    public const string MemberName = "_Name";
    /// <summary>
    /// Constant member name
    /// </summary>
    public const string UpperMemberName = "_NAME";
    /// <summary>
    /// Constant member name
    /// </summary>
    public const string MemberNameWithoutIndexes = "_NameWithoutIndexes";
    /// <summary>
    /// Constant member name
    /// </summary>
    public const string UpperMemberNameWithoutIndexes = "_NAMEWITHOUTINDEXES";
    /// <summary>
    /// Constant member name
    /// </summary>
    public const string MemberParentName = "_ParentName";
    /// <summary>
    /// Constant member name
    /// </summary>
    public const string UpperMemberParentName = "_PARENTNAME";
    /// <summary>
    /// Constant member name
    /// </summary>
    public const string MemberValue = "Value";
    /// <summary>
    /// Constant member name
    /// </summary>
    public const string UpperMemberValue = "VALUE";
    /// <summary>
    /// Constant member name
    /// </summary>
    public const string GetMemberFunctionName = "GetMember";
    /// <summary>
    /// Constant member name
    /// </summary>
    public const string GetIndexFunctionName = "GetIndex";
    /// <summary>
    /// Constant member name
    /// </summary>
    public const string MemberSubscribedProperty = "GetSubscribedProperty";


    #region MEMBER SOLVER CODE
    private static ITypeString _typeTemplate;
    private static string _templateType = "";
    /// <summary>
    /// Find instance of...
    /// </summary>
    /// <param name="varName"></param>
    /// <param name="dic">mapping from var name to type name</param>
    /// <returns></returns>
    public static ITypeString GetMember(string varName, Dictionary<string, string> dic)
    {
      // The first dotted segment is the variable, for example "arr[2].x.y" gives "arr". Any index
      // on it is stripped before the dictionary lookup.
      string[] parts = varName.Split('.');
      varName = parts[0];
      // strip the index of a root array
      if (varName.Contains('['.ToString()))
        varName = varName.Split('[')[0];

      string tagType;
      object obj = null;

      if (dic.TryGetValue(varName, out tagType))
      {
        // For a UDT, the manager is walked through the remaining segments. Any other type yields a
        // newly created tag, and the remaining segments are ignored.
        if (TagManager.UDTList.Contains(tagType))
        {
          obj = TagManager.GetManager(tagType, true);

          if ((parts.Length > 1) && obj is TagManager)
            obj = FindMember(obj as ITypeString, parts, 1);
        }
        else
          obj = TagFactory.CreateTag(tagType);
      }

      return obj as ITypeString;
    }

    /// <summary>
    /// Find member within the tag
    /// </summary>
    /// <param name="oTag"></param>
    /// <param name="members"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static ITypeString FindMember(ITypeString oTag, string[] members, int index)
    {
      // strip the indexes
      bool MEMBERFOUND = false;
      if (oTag is TagManager)
      {
        foreach (ITypeString item in ((TagManager)oTag).Tags)
        {
          // Members are matched by name regardless of case. For an indexed member of a vector,
          // such as "items[3]", the match uses the name before '[' and continues into the vector's
          // sample element.
          if (item.AtomicName.ToUpper() == members[index].ToUpper())
          {
            oTag = item;
            MEMBERFOUND = true;
            break;
          }

          if ((item is AbstractVector) && members[index].Contains("["))
          {
            if (item.AtomicName.ToUpper() == members[index].Substring(0, members[index].IndexOf("[")).ToUpper())
            {
              oTag = ((AbstractVector)item).getSample();
              MEMBERFOUND = true;
              break;
            }
          }
        }

        // Returns null as soon as any segment in the path does not match.
        if ((!MEMBERFOUND))
          return null;

        index++;
        if (index <= members.Length - 1)
          return FindMember(oTag, members, index);

        // An empty dynamic vector at the end of the path is replaced by its sample element, so a
        // typed element is still returned.
        if (oTag is DynamicVector && ((DynamicVector)oTag).Size1.ValueInt == 0)
          oTag = ((AbstractVector)oTag).getSample();

        return oTag;
      }
      else
        if (oTag is AbstractVector)
      {
        // access the sample cell of an array of udts
        oTag = ((AbstractVector)oTag).getSample();
        if (oTag is TagManager)
          oTag = FindMember(oTag, members, index);
      }

      return oTag;
    }
    #endregion

    /// <summary>
    /// Code being enumerated
    /// </summary>
    public string Code { get { return _code; } }

    #region RESOURCE CLEANUP 
    protected bool _disposed = false;
    #endregion

    private enum MemberState
    {
      Name = 0,
      Member = 1,
      Expression = 2,
      Index = 3,
      Arguments = 4
    }
  }
}
