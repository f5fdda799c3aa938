#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using System.Text;

#endregion

namespace Kernel.Logic
{
	public partial class LogicalUnit : ILogicalUnit, IDisposable
	{
		public static string ProcessLineComments(string code, ref bool blockComment)
		{
			var indexOfStartRegularComment = LogicalHelper.GetCommentIndex(code, "//");
			var indexOfStartBlockComment = LogicalHelper.GetCommentIndex(code, "/*");

			if (blockComment)
			{
				var indexOfEndBlockComment = code.IndexOf("*/");
				if (indexOfEndBlockComment < 0)
					return "";

				blockComment = false;
				return ProcessLineComments(code.Substring(indexOfEndBlockComment + 2), ref blockComment);
			}

			if (indexOfStartRegularComment >= 0)
			{
				if (indexOfStartBlockComment < 0 || indexOfStartRegularComment < indexOfStartBlockComment)
					return truncateStr(code, indexOfStartRegularComment);
				if (indexOfStartBlockComment >= 0 && indexOfStartBlockComment < indexOfStartRegularComment)
					return truncateStrAndCheck(code, indexOfStartBlockComment, ref blockComment);
			}

			if (indexOfStartBlockComment >= 0)
				return truncateStrAndCheck(code, indexOfStartBlockComment, ref blockComment);

			if (indexOfStartRegularComment < 0 && indexOfStartBlockComment < 0)
				return code;

			return "";
		}

		private static string truncateStr(string str, int sind)
		{
			return str.Substring(0, sind);
		}

		private static string truncateStrAndCheck(string str, int sind, ref bool block)
		{
			if (str.IndexOf("*/", sind + 2) >= 0)
			{
				block = false;
				return ProcessLineComments(str.Remove(sind, str.IndexOf("*/", sind + 2) - sind + 2), ref block);
			}
			else
			{
				block = true;
				return str.Substring(0, sind);
			}
		}

		#region Helpers

		#region Events

		public virtual void AddTag(string tagExpr)
		{
			// The stability flag is cleared before the duplicate test, so adding an existing tag
			// still resets it.
			_eventTagsStableChecked = false;

			if (_eventTags.Contains(tagExpr))
				return;

			_eventTags.Add(tagExpr);
		}

		public IReadOnlyList<string> EventTags
		{
			get { return _eventTags; }
		}

		#endregion

		#region ScreenTags

		protected virtual void AddScreenTag(string valueCall, string propCall)
		{
			// '#' is stripped before the duplicate check, and the value list and the property list
			// are deduplicated independently.
			valueCall = valueCall.Replace('#'.ToString(), "");
			propCall = propCall.Replace('#'.ToString(), "");

			if (!_screenTags.Contains(valueCall))
				_screenTags.Add(valueCall);

			if (!_screenTagsPropCall.Contains(propCall))
				_screenTagsPropCall.Add(propCall);
		}

		#endregion

		#region Function

		protected virtual string FunctionPrototype
		{
			get
			{
				var result = new StringBuilder();
				result.Append(string.Format("public {0} ", _retType));
				result.Append(_functionName);
				result.Append(_funcParams);
				return result.ToString();
			}
		}

		public string FunctionHeader
		{
			get
			{
				var result = new StringBuilder();
				result.AppendLine(FunctionPrototype);
				result.AppendLine("{");
				return result.ToString();
			}
		}

		public string FunctionFooter => "}";

		protected virtual string GetFunctionFromCode(string code, bool addUpdateCode = false)
		{
			StringBuilder checkCode;
			List<string> codeStrings;

			if (string.IsNullOrEmpty(code))
				codeStrings = new List<string>();
			else
				codeStrings = code.Split('\n').ToList();

			for (var i = 0; i < codeStrings.Count; i++)
				codeStrings[i] = codeStrings[i].Replace("\r", "");

			if (addUpdateCode)
			{
				// There is one slot per parameter, and the array is reused and overwritten for
				// each event entry.
				var arrParams = new string[m_lParametersNames.Count];
				var i = 0;

				foreach (var e in m_dLinesToUpdateEvents)
				{
					var bAdd = true;

					foreach (var name in e.Value.Value)
					{
						arrParams[m_lParametersNames.IndexOf(name)] = name;

						// The entry is skipped when its line comes before the declaration line of
						// any parameter it names.
						if (e.Key < m_lParametersLines[m_lParametersNames.IndexOf(name)])
							bAdd = false;
					}

					if (e.Value.Value.Count < m_lParametersNames.Count)
					{
						foreach (var name in m_lParametersNames.Except(e.Value.Value))
						{
							// Parameters the entry does not name are passed as "0" when their line
							// is nonzero, and by name otherwise.
							if (m_lParametersLines[m_lParametersNames.IndexOf(name)] != 0)
								arrParams[m_lParametersNames.IndexOf(name)] = "0";
							else
								arrParams[m_lParametersNames.IndexOf(name)] = name;
						}
					}

					if (!bAdd)
						continue;

					var isIndexOnly = arrParams.Length == 1 && arrParams[0] == "index";

					// i counts the lines inserted so far, so later recorded line numbers are
					// shifted by the earlier insertions.
					if (!e.Value.Key && !isIndexOnly)
						codeStrings.Insert(e.Key + i++, "{");

					var startLine = Math.Max(m_lParametersLines.Min(), e.Key);

					// When the entry flag is set, i is incremented before it is used; otherwise it
					// is incremented after.
					var counter = e.Value.Key ? ++i : i++;

					codeStrings.Insert(startLine + counter, "sender.UpdateRegisteredEvents(new object[] {" + string.Join(", ", arrParams) + " }, true); sender.UpdateRegisteredScreenTags(new object[] {" + string.Join(", ", arrParams) + " }, true);");

					if (e.Value.Key || isIndexOnly)
						continue;

					// Blank lines after the event line are skipped, and the closing brace goes one
					// line past them.
					while (e.Key + i < codeStrings.Count && string.IsNullOrEmpty(codeStrings[e.Key + i]))
						i++;

					i++;
					codeStrings.Insert(e.Key + i, "}");
				}
			}

			checkCode = new StringBuilder();

			// The code is wrapped in the header and footer only when it does not already contain
			// the prototype text.
			if (!code.Contains(FunctionPrototype))
				checkCode = new StringBuilder(FunctionHeader);

			foreach (var s in codeStrings)
				checkCode.AppendLine(s);

			if (!code.Contains(FunctionPrototype))
				checkCode.AppendLine(FunctionFooter);

			return checkCode.ToString();
		}

		public virtual string SourceCode
		{
			get
			{
				if (_code != null)
					return _code;
				else
					return "";
			}
			set
			{
				// The parsed form is cleared so that it is rebuilt from the new text.
				_parsedCode = null;
				_code = value;
			}
		}

		public virtual string ErrorMessage
		{
			get { return _errorMessage; }
			set { _errorMessage = value; }
		}

		public virtual int Line
		{
			get { return _line; }
			set { _line = value; }
		}

		public List<string> ParametersNames => m_lParametersNames;

		public List<string> ParametersTypes => m_lParametersTypes;

		public List<int> ParametersLines => m_lParametersLines;

		#endregion

		#endregion
	}
}
