/*
 * Builds the parameter list text in _funcParams, such as "(int a, string b)", from the parallel
 * name and type lists. Names shaped like object.member are left out of that text and instead
 * checked against UnitObjects and uPropAndMethods, with a warning logged for each one that matches
 * nothing.
 */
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
		/// <summary>
		/// Sets the instance parameters.
		/// </summary>
		public virtual void SetParams()
		{
			bool bAddSeparator = true;
			Regex r;

			_funcParams = "(";

			if (m_lParametersNames.Count > 0)
			{
				// Matches object.member names, optionally ending in a call such as "Obj.Get()"; a
				// name with no dot never matches, and r is reused for the later names.
				r = new Regex(@"\S+[.]\S+(\(\S*\))?");

				if (r.Matches(m_lParametersNames[0]).Count == 0)
				{
					_funcParams += String.Format("{0} {1}", m_lParametersTypes[0], m_lParametersNames[0]);
					bAddSeparator = true;
				}
				else
				{
					// The first name stays out of the text, so the next plain name must not get a
					// leading comma.
					bAddSeparator = false;
					bool bError = true;
					foreach (KeyValuePair<string, System.Type> obj in UnitObjects)
					{
						// A name passes when its text before the first dot equals a UnitObjects
						// key and some entry in any uPropAndMethods list starts with its text
						// after the dot, e.g. "Obj.Speed" against entry "SpeedMax".
						int iSplitterIndex = m_lParametersNames[0].IndexOf(".");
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
						// Trace: names ["Obj.P", "x"] with x typed int give "( int x)"; names
						// ["a", "Obj.P", "y"] give "(int a, int y)".
						if (!bAddSeparator)
						{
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

			// With no names, or only object.member names, the result is "()".
			_funcParams += ")";
		}
	}
}
