/*
 * Converts multi-line source text into processed code one line at a time, and collects event and
 * screen tags without duplicates. Parse handles quoted text first: lines with a double quote go
 * through LogicalHelper.CleanQuotes, which fills a TextToEscape list that NormalizeQuotes then
 * applies after comments are stripped. A block-comment flag is passed by reference so a comment
 * can span lines. FunctionHeader and FunctionFooter wrap a body in a method built from _retType,
 * _functionName and _funcParams.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Kernel.Logic
{
	public partial class LogicalUnit : ILogicalUnit, IDisposable {
		#region Methods

		/// <summary>
		/// Clears jxYOt7XDPN, or creates it, before each run; output lines are numbered from 0 and
		/// each ends with "\n".
		/// </summary>
		protected virtual string Parse(string code) {
			if (jxYOt7XDPN != null) {
				jxYOt7XDPN.Clear();
			} else {
				jxYOt7XDPN = new List<ExpressionWarning>();
			}
			var sb = new StringBuilder();
			var st = new List<TextToEscape>();
			StringReader strReader;
			strReader = new StringReader(code);
			bool blockComment;
			blockComment = false;
			var lineNumber = 0;
			var s = strReader.ReadLine();
			while (s != null) {
				if (s.Contains("\""))
					s = LogicalHelper.CleanQuotes(s, ref st);
				s = ProcessLineComments(s, ref blockComment);
				if (st.Count > 0)
					s = LogicalHelper.NormalizeQuotes(s, st);
				s = ParseLine(s, lineNumber++, 0, false) + "\n";
				sb.Append(s);
				s = strReader.ReadLine();
			}
			return sb.ToString();
		}

		/// <summary>
		/// Process line comments and block comments
		/// </summary>
		/// <param name="code">the line of source code</param>
		/// <param name="blockComment">if we are already within a block comment then true else false</param>
		/// <returns>the line of source code without comments</returns>
		public static string ProcessLineComments(string code, ref bool blockComment) {
			if (blockComment) {
				var c = code.IndexOf("*/");
				if (c < 0)
					return "";
				blockComment = false;
				return code.Substring(c + 2);
			}
			var d = LogicalHelper.GetCommentIndex(code, "//");
			var e = LogicalHelper.GetCommentIndex(code, "/*");
			if (d < 0 && e < 0)
				return code;
			if (e >= 0 && (d < 0 || e < d)) {
				return RemoveBlockComment(code, e, out blockComment);
			}
			return RemoveLineComment(code, d);
		}

		static string RemoveLineComment(object code, int index) {
			return ((string)code).Substring(0, index);
		}

		static string RemoveBlockComment(object code, int index, out bool blockComment) {
			var end = ((string)code).IndexOf("*/", index + 2);
			if (end >= 0) {
				blockComment = false;
				return ((string)code).Remove(index, end - index + 2);
			}
			blockComment = true;
			return ((string)code).Substring(0, index);
		}
		public virtual void AddTag(string tagExpr) {
			if (_eventTags.Contains(tagExpr))
				return;
			_eventTags.Add(tagExpr);
		}

		protected virtual void AddScreenTag(string valueCall, string propCall) {
			// '#' is removed before the duplicate check, so "#x" and "x" count as one tag.
			propCall = propCall.Replace("#", "");
			valueCall = valueCall.Replace("#", "");
			if (!_screenTags.Contains(valueCall))
				_screenTags.Add(valueCall);
			if (!_screenTagsPropCall.Contains(propCall))
				_screenTagsPropCall.Add(propCall);
		}

		protected virtual string FunctionPrototype {
			get {
				var sb = new StringBuilder();
				// _funcParams is appended straight after the name, with no separator.
				sb.Append(String.Format("public {0} ", _retType));
				sb.Append(_functionName);
				sb.Append(_funcParams);
				return sb.ToString();
			}
		}

		public string FunctionHeader {
			get {
				var sb = new StringBuilder();
				sb.AppendLine(FunctionPrototype);
				sb.AppendLine("{");
				return sb.ToString();
			}
		}

		public string FunctionFooter {
			get {
				return "}";
			}
		}
		#endregion
	}
}
