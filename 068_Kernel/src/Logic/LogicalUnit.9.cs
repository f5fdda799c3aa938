using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Kernel.Logic
{
	public partial class LogicalUnit : ILogicalUnit, IDisposable
	{
		protected bool CanSkipStableEventTagRefresh(bool forceSendProperties)
		{
			if (!_isSubscribed || forceSendProperties || _subscribedProperties == null)
				return false;

			// After the first evaluation the stored result is returned without rechecking the
			// tags.
			if (DbqwZoH2fx)
				return mghwzrYjNt;

			mghwzrYjNt = AreEventTagsStable();
			DbqwZoH2fx = true;
			return mghwzrYjNt;
		}

		private bool AreEventTagsStable()
		{
			// An empty tag list is not treated as stable, so the refresh still runs.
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
				int open = tag.IndexOf('[', searchFrom);
				if (open < 0) break;
				int close = tag.IndexOf(']', open + 1);
				// An unclosed bracket makes the tag unstable. A tag with no brackets and no '#' is
				// stable.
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
			if (int.TryParse(t, out _))
				return true;
			if (t.Length < 4)
				return false;
			// Besides plain integers, only the quoted form with plus signs, such as '+3+' or
			// "+12+", counts as stable.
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
			return int.TryParse(inner.Substring(1, inner.Length - 2), out _);
		}

		private static string RemoveWhiteSpace(string s)
		{
			int i = 0;
			while (i < s.Length && !char.IsWhiteSpace(s[i])) i++;
			// If the text has no whitespace, it is returned as is without building a new string.
			if (i == s.Length) return s;
			var result = new System.Text.StringBuilder(s.Length);
			for (int j = 0; j < s.Length; j++)
				if (!char.IsWhiteSpace(s[j])) result.Append(s[j]);
			return result.ToString();
		}

		/// <summary>
		/// Sets the instance parameters.
		/// </summary>
		public virtual void SetParams()
		{
			bool bAddSeparator = true;
			Regex r;

			_funcParams = "(";

			// Types are read at the same index as names, so both lists must be the same length.
			// With no names the signature is "()".
			if (m_lParametersNames.Count > 0)
			{
				r = new Regex(@"\S+[.]\S+(\(\S*\))?");

				if (r.Matches(m_lParametersNames[0]).Count == 0)
				{
					_funcParams += String.Format("{0} {1}", m_lParametersTypes[0], m_lParametersNames[0]);
					bAddSeparator = true;
				}
				else
				{
					// An object.property reference is only checked, not written into the
					// signature, so the next plain parameter must not get a leading comma.
					bAddSeparator = false;
					bool bError = true;
					foreach (KeyValuePair<string, System.Type> obj in UnitObjects)
					{
						int iSplitterIndex = m_lParametersNames[0].IndexOf(".");
						// The text before the first dot must equal a unit object key. The rest is
						// matched as a prefix against the names listed for every type in
						// uPropAndMethods.
						if (m_lParametersNames[0].Substring(0, iSplitterIndex) == obj.Key)
						{
							foreach (KeyValuePair<Type, List<string>> kvp in uPropAndMethods)
							{
								foreach (String ev in kvp.Value)
								{
									String pAndMWithoutObjName = m_lParametersNames[0].Substring(iSplitterIndex + 1);
									if (ev.StartsWith(pAndMWithoutObjName))
									{
										bError = false;
										break;
									}
								}
								if (!bError)
									break;
							}
						}
						if (!bError)
							break;
					}

					if (bError)
						Logger.Log(LogLevel.MessageSeverity.Warning, String.Format(StringTable.InvalidParameter_ObjectOrProperty, m_lParametersNames[0]));
				}

				for (int x = 1; x < m_lParametersNames.Count; x++)
				{
					if (r.Matches(m_lParametersNames[x]).Count == 0)
					{
						if (!bAddSeparator)
						{
							// With names ["Motor.Speed", "x"] and type "int" for x, this gives "(
							// int x)".
							_funcParams += String.Format(" {0} {1}", m_lParametersTypes[x], m_lParametersNames[x]);
							bAddSeparator = true;
						}
						else
						{
							_funcParams += String.Format(", {0} {1}", m_lParametersTypes[x], m_lParametersNames[x]);
						}
						continue;
					}

					bool bNotFound = true;
					foreach (KeyValuePair<string, System.Type> obj in UnitObjects)
					{
						int iSplitterIndex = m_lParametersNames[x].IndexOf(".");
						if (m_lParametersNames[x].Substring(0, iSplitterIndex) == obj.Key)
						{
							foreach (KeyValuePair<Type, List<string>> kvp in uPropAndMethods)
							{
								foreach (String ev in kvp.Value)
								{
									String pAndMWithoutObjName = m_lParametersNames[x].Substring(iSplitterIndex + 1);
									if (ev.StartsWith(pAndMWithoutObjName))
									{
										bNotFound = false;
										break;
									}
								}
								if (!bNotFound)
									break;
							}
						}
						if (!bNotFound)
							break;
					}

					if (bNotFound)
						Logger.Log(LogLevel.MessageSeverity.Warning, String.Format(StringTable.InvalidParameter_ObjectOrProperty, m_lParametersNames[x]));
				}
			}

			_funcParams += ")";
		}
	}
}
