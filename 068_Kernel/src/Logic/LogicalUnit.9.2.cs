using System;
using System.Text.RegularExpressions;
using Kernel.Helpers;

namespace Kernel.Logic
{
	public partial class LogicalUnit : ILogicalUnit, IDisposable
	{
		/// <summary>
		/// Builds _funcParams as "(type name, type name)" from the parallel lists
		/// m_lParametersNames and m_lParametersTypes, which must be at least as long. Names
		/// matching object.member are left out of the list and only checked against UnitObjects and
		/// uPropAndMethods.
		/// </summary>
		public virtual void SetParams()
		{
			bool hasParams = true;
			_funcParams = "(";

			if (m_lParametersNames.Count > 0)
			{
				// Matches any name with a dot between non-space runs, optionally followed by a
				// call suffix, e.g. "Pump.Start()".
				Regex pattern = new Regex(@"\S+[.]\S+(\(\S*\))?");

				if (pattern.Matches(m_lParametersNames[0]).Count == 0)
				{
					_funcParams += String.Format("{0} {1}", (object)m_lParametersTypes[0], (object)m_lParametersNames[0]);
					hasParams = true;
				}
				else
				{
					// hasParams tracks whether a parameter has been written yet, so the next one
					// knows whether it needs a leading comma.
					hasParams = false;
					bool bellaTroMember = false;
					foreach (var o in UnitObjects)
					{
						var indexOfDot = m_lParametersNames[0].IndexOf(".");
						if (m_lParametersNames[0].Substring(0, indexOfDot) == o.Key)
						{
							foreach (var el in uPropAndMethods)
							{
								foreach (var ex in el.Value)
								{
									// A prefix test, so "Sta" is accepted when "Start" is a listed
									// member. Every member list is searched, not only the one for
									// the matched object.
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

					// An unknown reference is logged but still left out, and building continues.
					if (!bellaTroMember)
					{
						Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.ERROR, String.Format(ConfigSuite.Internationalization.StringTable.InvalidParameter_ObjectOrProperty, (object)m_lParametersNames[0]));
					}
				}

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
						Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.ERROR, String.Format(ConfigSuite.Internationalization.StringTable.InvalidParameter_ObjectOrProperty, (object)m_lParametersNames[i]));
					}
				}
			}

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
				// With Id 7 this gives "GetTags7".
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
