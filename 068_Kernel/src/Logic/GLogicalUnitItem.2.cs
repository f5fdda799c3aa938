/*
 * Turns a logical unit item's user code into a complete function body. SetParams first ensures the
 * parallel name and type lists start with "val" (ref object) and "index" (int), then defers to the
 * base class. GetFunctionFromCode splits the code into lines and can insert calls that refresh
 * registered events and screen tags after selected lines. It then wraps the result in
 * FunctionPrototype unless the code already contains it, and records the function signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Kernel.Logic;
using System.Collections.Concurrent;
using System.Text.Json.Serialization;

namespace Kernel.Logic
{
	[DataContract (Name = "GLogicalUnitItem", Namespace = "Kernel.Logic")]
	public class GLogicalUnitItem : GLogicalUnit
	{
		private string m_sFunctionSignature;
		private bool m_bDisposed;
		internal static GLogicalUnitItem s_instance;
		#region Public Constructors

		public GLogicalUnitItem (string parentObjectName)
			: base (parentObjectName)
		{
			m_sFunctionSignature = "";
		}

		public GLogicalUnitItem (string parentObjectName, string parameters)
			: base (parentObjectName, parameters, true)
		{
			m_sFunctionSignature = "";
		}

		#endregion Public Constructors

		#region Public Methods

		public override void SetParams ()
		{
			if (m_lParametersNames == null) {
				m_lParametersNames = new List<string>();
			}

			if (m_lParametersTypes == null) {
				m_lParametersTypes = new List<string>();
			}

			// Names and types are parallel lists, so both are changed together. Example: names
			// ["x"] and types ["int"] become ["val","index","x"] and ["ref object","int","int"].
			if (m_lParametersNames.Contains("val")) {
				m_lParametersTypes[m_lParametersNames.IndexOf("val")] = "ref object";
			} else {
				m_lParametersNames.Insert(0, "val");
				m_lParametersTypes.Insert(0, "ref object");
			}
			if (!m_lParametersNames.Contains("index")) {
				m_lParametersNames.Insert(1, "index");
				m_lParametersTypes.Insert(1, "int");
			} else {
				m_lParametersTypes[m_lParametersNames.IndexOf("index")] = "int";
			}

			// The base runs only after "val" and "index" are in place.
			base.SetParams ();
		}

		protected override string GetFunctionFromCode (string code, bool addUpdateCode = false)
		{
			List<string> code_lines = code.Split ('\n').ToList ();

			for (int i = 0; i < code_lines.Count; i++)
			{
				// Removing "\r" lets CRLF code split into the same lines as LF code.
				code_lines[i] = code_lines[i].Replace("\r", "");
			}

			if (addUpdateCode)
			{
				// Slots follow the order of m_lParametersNames, so the string.Join in the inserted
				// call lists arguments in declaration order.
				string[] parameters = new string[m_lParametersNames.Count];

				// Keys index the original lines, so this count of inserted lines shifts later
				// insertion points past earlier inserts.
				int lines_added = 0;

				foreach (var pair in m_dLinesToUpdateEvents)
				{
					bool updateNeeded = true;
					var lst = pair.Value;

					//Function parameters
					foreach (string l in lst.Value) 
					{
						parameters[m_lParametersNames.IndexOf(l)] = l;

						// The update is skipped if this line comes before the line where any
						// listed parameter is set.
						if (pair.Key < m_lParametersLines[m_lParametersNames.IndexOf(l)])
						{
							updateNeeded = false;
						}
					}

					if (lst.Value.Count < m_lParametersNames.Count)
					{
						IEnumerable<string> exceptionList = m_lParametersNames.Except(lst.Value);

						foreach (string s in exceptionList)
						{
							// Unlisted parameters become "0" if they have a recorded line,
							// otherwise their own name.
							if (m_lParametersLines[m_lParametersNames.IndexOf(s)] != 0)
							{
								parameters[m_lParametersNames.IndexOf(s)] = "0";
							} 
							else 
							{
								parameters[m_lParametersNames.IndexOf(s)] = s;
							}	
						}
					}

					if (!updateNeeded)
					{
						continue;
					}

					// Braces are added unless the pair's flag is set or "index" is the only
					// parameter.
					bool addBraces = !lst.Key && !(parameters.Length == 1 && parameters[0] == "index");

					if (addBraces)
					{
						code_lines.Insert(pair.Key + lines_added ++, "{");
					}

					code_lines.Insert(Math.Max(m_lParametersLines.Min (), pair.Key) + ++lines_added, string.Format("sender.UpdateRegisteredEvents(new object[] {{ val, {0} }}, true); sender.UpdateRegisteredScreenTags(new object[] {{ val, {0} }}, true);", string.Join(", ", parameters)));

					if (addBraces)
					{
						code_lines.Insert(pair.Key + ++lines_added, "}");
					}
				}
			}

			StringBuilder returnData = new StringBuilder ();

			// Code that already holds the prototype is taken as a full function and is not wrapped
			// again.
			if (!code.Contains(FunctionPrototype))
			{
				returnData.Append(FunctionPrototype);
				returnData.Append ("\n{\n");
			}

			foreach (string c in code_lines)
			{
				returnData.AppendLine (c);
			}

			if (!code.Contains(FunctionPrototype))
			{
				returnData.Append ("}\n");
			}

			m_sFunctionSignature = String.Format ("{0} {1}{2}", _retType, _functionName, _funcParams);

			return returnData.ToString();
		}

		#endregion Public Methods

		public string FunctionSignature { get { return m_sFunctionSignature; } }

		protected override void Dispose(bool disposing)
        {
			// Repeated Dispose calls return here and do not call the base twice.
			if (m_bDisposed)
            {
                return;
            }

            if (disposing) { m_sFunctionSignature = null; }

			m_bDisposed = true;

			base.Dispose(disposing);
        }

		internal static bool IsInstanceNull ()
		{
			return s_instance == null;
		}

		internal static GLogicalUnitItem GetInstance ()
		{
			return s_instance;
		}
	}
}
