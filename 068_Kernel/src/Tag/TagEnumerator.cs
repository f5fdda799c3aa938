using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using System.Text.RegularExpressions;


namespace Kernel.Tag
{


    public class TagEnumerator : IEnumerator<ITagItem>
    {
        private string _code;

        private int _position;
        private int _length;
        private ITagItem _current;

        protected TagManager _tm;

        private Dictionary<string, string> _screenTagsDic;
        public Dictionary<string, string> ScreenTagsDic
        {
            get
            {
                return _screenTagsDic;
            }
            set
            {
                _screenTagsDic = value;
            }
        }
        public TagEnumerator(string code, Dictionary<string, string> screenTagsDic)
        {
            
            _screenTagsDic = new Dictionary<string, string>();
            if (code == null)
            {
                code = "";
            }
            _code = code + " ";
            _length = _code.Length;

            if (screenTagsDic != null)
            {
                _screenTagsDic = new Dictionary<string, string>(screenTagsDic);
            }
        }

        public TagEnumerator(string code)
            : this(code, null)
        {
        }

        public TagEnumerator(string code, TagManager tm, Dictionary<string, string> screenTagsDic)
    : this(code, screenTagsDic)
        {
            _tm = tm;
        }

        public ITagItem Current
        {
            get { return _current; }
        }

        #region IDisposable Members

        public virtual void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Track whether Dispose has been called.
        /// </summary>
        protected bool _disposed;

        /// <summary>
        /// Releases the resources held by the enumerator.
        /// </summary>
        /// <param name="disposing"><c>true</c> if disposing and not
        /// finalizing; otherwise, <c>false</c>.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _code = null;
                    if (_current != null)
                    {
                        _current.Dispose();

                        _current = null;
                    }

                    _tm = null;

                    if (_screenTagsDic != null)
                    {
                        _screenTagsDic.Clear();
                        _screenTagsDic = null;
                    }

                    _disposed = true;
                }
            }
        }

        #endregion


        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get { return _current; }
        }

        public bool MoveNext()
        {
            if (_position < 0)
            {
                return false;
            }
            // Searching from _position means each call resumes just past the previous tag; a
            // negative _position stays negative and keeps returning false.
            _position = _code.IndexOf('@', _position);
            if (_position < 0)
            {
                return false;
            }

            // Any '@' that falls inside a double-quoted literal ends the whole enumeration, not
            // just that candidate, so later tags after the literal are never reported.
            Match match = new Regex("\"(?<InQuote>[^\"]*)\"").Match(_code);

            while (match.Success)
            {
                // The literal's position is found by text search, so when the same quoted text
                // occurs earlier, the earlier occurrence is the one compared.
                int quotePos = _code.IndexOf(match.Groups["InQuote"].Value);
                if (quotePos <= _position && (quotePos + match.Groups["InQuote"].Value.Length) > _position)
                {
                    return false;
                }
                match = match.NextMatch();
            }

            int s = _position;

            // The trailing space appended in the constructor gives the scan a non-tag character to
            // stop on, so a tag at the very end of the text still ends inside the string.
            while (s < _length)
            {
                // A bracketed index is skipped as a whole, nested brackets included; the depth
                // counter keeps an inner ']' from ending it early.
                if (_code[s] == '[')
                {
                    s++;
                    int depth = 0;
                    while (s < _length)
                    {
                        if (_code[s] == ']')
                        {
                            if (depth == 0)
                            {
                                break;
                            }
                            depth--;
                        }
                        if (_code[s] == '[')
                        {
                            depth++;
                        }
                        s++;
                    }
                    // Steps past the matching ']' so the scan continues with whatever follows the
                    // index.
                    s++;
                    continue;
                }

                int firstInvalid = FindFirstInvalidTagChar(_code, s);
                // A slash that is the last one in the text, or that lies beyond the first invalid
                // tag character, ends the tag unless the text between '@' and the slash names a
                // known manager.
                if (_code[s] == '/')
                {
                    int lastSlash = _code.LastIndexOf('/');
                    if (lastSlash == s || lastSlash > firstInvalid)
                    {
                        if (TagManager.GetManager(_code.Substring(_position + 1, s - _position - 1), false) == null)
                        {
                            break;
                        }
                    }
                }

                string part = _code.Substring(_position, (s - _position) + 1);
                bool inBrackets = part.Contains("[") && part.Contains("]") && (_code[s] < part.IndexOf(']'));

                if (TagManager.IsValidTagChar(_code[s]))
                {
                    s++;
                    continue;
                }
                if ((_code[s] == '.') || (_code[s] == '/'))
                {
                    s++;
                    continue;
                }
                // Commas only continue a tag when they sit between brackets, as in a multi-index;
                // elsewhere a comma ends it.
                if ((_code[s] == ',') && inBrackets)
                {
                    s++;
                    continue;
                }
                break;
            }

            // s points at the first character that is not part of the tag; stepping back makes it
            // the tag's last character.
            s--;
            if ((s + 1) > _code.Length)
            {
                return false;
            }

            _current = CreateTagItem(_code.Substring(_position, (s - _position) + 1), _position, _tm, _screenTagsDic);

            // The next search starts one past the end of this tag, so the character that ended it
            // is never rescanned.
            _position = _current.TagFull.Length + _current.Position + 1;

            return true;
        }

        private int FindFirstInvalidTagChar(string tagFull, int tagPos)
        {
            int i;
            int result;

            // Returns -1 when every character from tagPos to the end is valid.
            for (i = tagPos; i < tagFull.Length; i++)
            {
                if (!TagManager.IsValidTagChar(tagFull[i]))
                {
                    result = i;
                    return result;
                }
            }
            result = -1;

            return result;
        }


        #endregion

        #region IEnumerator Members

        public void Reset()
        {
            // Only the cursor and current item are cleared; the text and tag map stay as given to
            // the constructor.
            _position = 0;
            _length = 0;
            _current = null;
        }

        #endregion

        #region ITagEnum Members


        /// <summary>
        /// Derived enumerators override this to yield their own item type while reusing the scan.
        /// </summary>
        protected virtual ITagItem CreateTagItem(string tag, int pos, TagManager tm, Dictionary<string, string> screenTagsDic)
        {
            return new TagItem(tag, pos, tm, screenTagsDic);
        }

        #endregion

    }


}
