/*
 * Decides whether the unit's event tags are stable and builds its parameter list string. Tags are
 * judged stable only if each one is non-blank, has no '#', and every bracketed argument is an
 * integer or a quoted '+n+' form; the answer is cached on first use. SetParams walks parallel name
 * and type lists, writing plain names as "type name" pairs. Names of the form object.member are
 * left out of the list; they are checked against UnitObjects and uPropAndMethods, and an error is
 * logged when no match is found.
 */
using System;
using System.Text.RegularExpressions;
using Kernel.Helpers;

namespace Kernel.Logic
{
	public partial class LogicalUnit : ILogicalUnit, IDisposable
	{
		protected bool CanSkipStableEventTagRefresh(bool forceSendProperties)
		{
			// These conditions are tested before the cache, so they always prevent a skip whatever
			// was cached.
			if (!_isSubscribed || forceSendProperties || _subscribedProperties == null)
				return false;

			if (_eventTagsStableChecked)
				return _eventTagsStable;

			// Computed once and then returned from the flag; this method never clears the flag.
			_eventTagsStable = AreEventTagsStable();
			_eventTagsStableChecked = true;
			return _eventTagsStable;
		}

		private bool AreEventTagsStable()
		{
			// A null or empty tag list counts as unstable.
			if (_eventTags == null || _eventTags.Count == 0)
				return false;

			for (int i = 0; i < _eventTags.Count; i++)
			{
				if (!IsStableEventTag(_eventTags[i]))
					return false;
			}

			return true;
		}

		private static bool IsStableEventTag(string tag)
		{
			if (string.IsNullOrWhiteSpace(tag))
				return false;

			if (tag.IndexOf('#') >= 0)
				return false;

			int searchFrom = 0;
			while (searchFrom < tag.Length)
			{
				// Only text inside each [...] group is checked, and an unclosed '[' fails the tag,
				// e.g. "A[1,'+2+']" passes and "A[x]" fails.
				int open = tag.IndexOf('[', searchFrom);
				if (open < 0) break;
				int close = tag.IndexOf(']', open + 1);
				if (close < 0) return false;

				if (!AreStableArguments(tag.Substring(open + 1, close - open - 1)))
					return false;

				searchFrom = close + 1;
			}

			return true;
		}

		private static bool AreStableArguments(string args)
		{
			if (string.IsNullOrWhiteSpace(args))
				return false;
			// Split keeps empty pieces, so "1,,2" fails on the blank middle argument.
			foreach (var a in args.Split(','))
				if (!IsStableArgument(a))
					return false;
			return true;
		}

		private static bool IsStableArgument(string raw)
		{
			if (string.IsNullOrWhiteSpace(raw))
				return false;
			string t = RemoveWhiteSpace(raw);
			// Whitespace is stripped first, so " 1 2 " parses as 12.
			if (int.TryParse(t, out _))
				return true;
			// With the inner-length check below, the shortest accepted quoted form has five
			// characters, such as '+1+'.
			if (t.Length < 4)
				return false;
			char quote = t[0];
			if (quote != '"' && quote != '\'')
				return false;
			if (t[t.Length - 1] != quote)
				return false;
			string inner = t.Substring(1, t.Length - 2);
			if (inner.Length < 3)
				return false;
			if (inner[0] != '+' || inner[inner.Length - 1] != '+')
				return false;
			// For example "+5+" between quotes leaves "5", which parses.
			return int.TryParse(inner.Substring(1, inner.Length - 2), out _);
		}

		private static string RemoveWhiteSpace(string s)
		{
			int i = 0;
			while (i < s.Length && !char.IsWhiteSpace(s[i])) i++;
			// Returns the input unchanged when it holds no whitespace, skipping the builder.
			if (i == s.Length) return s;
			var result = new System.Text.StringBuilder(s.Length);
			for (int j = 0; j < s.Length; j++)
				if (!char.IsWhiteSpace(s[j])) result.Append(s[j]);
			return result.ToString();
		}

		public virtual void SetParams()
		{
			bool hasParams = true;
			_funcParams = "(";

			if (m_lParametersNames.Count > 0)
			{
				// Any name containing a dot between non-space runs counts as a member reference
				// rather than a declared parameter.
				Regex pattern = new Regex(@"\S+[.]\S+(\(\S*\))?");

				if (pattern.Matches(m_lParametersNames[0]).Count == 0)
				{
					_funcParams += String.Format("{0} {1}", (object)m_lParametersTypes[0], (object)m_lParametersNames[0]);
					hasParams = true;
				}
				else
				{
					// False means nothing has been written yet, so the next plain parameter gets
					// no leading comma.
					hasParams = false;
					bool bellaTroMember = false;
					foreach (var o in UnitObjects)
					{
						var indexOfDot = m_lParametersNames[0].IndexOf(".");
						// The regex match guarantees a dot, so indexOfDot is never -1 here; the
						// member part may match any entry of any uPropAndMethods list.
						if (m_lParametersNames[0].Substring(0, indexOfDot) == o.Key)
						{
							foreach (var el in uPropAndMethods)
							{
								foreach (var ex in el.Value)
								{
									if (ex.StartsWith(m_lParametersNames[0].Substring(indexOfDot + 1)))
									{
										bellaTroMember = true;
										break;
									}
								}
								if (bellaTroMember)
									break;
							}
							if (bellaTroMember)
								break;
						}
					}

					if (!bellaTroMember)
					{
						// The name stays out of the list and processing continues.
						Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, String.Format(ConfigSuite.Internationalization.StringTable.InvalidParameter_ObjectOrProperty, (object)m_lParametersNames[0]));
					}
				}

				// Types are read by the same index, so the type list must be at least as long as
				// the name list.
				for (int i = 1; i < m_lParametersNames.Count; i++)
				{
					if (pattern.Matches(m_lParametersNames[i]).Count == 0)
					{
						if (hasParams)
						{
							_funcParams += String.Format(", {0} {1}", (object)m_lParametersTypes[i], (object)m_lParametersNames[i]);
						}
						else
						{
							// For example names ["a.b", "x"] give "( int x)" when x has type int.
							_funcParams += String.Format(" {0} {1}", (object)m_lParametersTypes[i], (object)m_lParametersNames[i]);
							hasParams = true;
						}
						continue;
					}

					bool bellaTroMember = false;
					foreach (var o in UnitObjects)
					{
						var indexOfDot = m_lParametersNames[i].IndexOf(".");
						if (m_lParametersNames[i].Substring(0, indexOfDot) == o.Key)
						{
							foreach (var el in uPropAndMethods)
							{
								foreach (var ex in el.Value)
								{
									if (ex.StartsWith(m_lParametersNames[i].Substring(indexOfDot + 1)))
									{
										bellaTroMember = true;
										break;
									}
								}
								if (bellaTroMember)
									break;
							}
							if (bellaTroMember)
								break;
						}
					}

					if (!bellaTroMember)
					{
						Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, String.Format(ConfigSuite.Internationalization.StringTable.InvalidParameter_ObjectOrProperty, (object)m_lParametersNames[i]));
					}
				}
			}

			// With no names the result is "()".
			_funcParams += ")";
		}

		public void SetReturnType(string myreturn)
		{
			_retType = myreturn;
		}

		protected virtual void SetExprParams()
		{
			SetParams();
		}

		protected string RetrieveTagsName
		{
			get
			{
				return "GetTags" + Id;
			}
		}
		
		protected string RetrieveScreenTagsName
		{
			get
			{
				return "GetScreenTags" + Id;
			}
		}
	}
}
