/*
 * Produces, on first read of ParsedCode, the code text for this unit: it clears the tag lists,
 * sets parameters, parses the raw code, and, when tag expressions are present, appends generated
 * methods that return ITagProperty arrays for event tags and, except for RbsLogicalUnit, for
 * screen tags. CompiledObject stores an instance and records its Type, and setting it clears the
 * method cache. Methods then uses reflection to look up three public instance methods on that type
 * by name, so CompiledObject must be set before Methods can hold any entries.
 */
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;

namespace Kernel.Logic
{
	#region LogicalUnit
	public partial class LogicalUnit : ILogicalUnit, IDisposable
	{
		#region Properties
		/// <summary>
		/// Parsed code to execution time, where declared identifiers
		/// are processed to be accessed anywhere inside the code
		/// </summary>
		public virtual string ParsedCode
		{
			get
			{
				// The result is cached in _parsedCode, so this whole build runs only while that
				// field is null.
				if (_parsedCode == null)
				{
					#region Create procedures to retrieve Tag Properties
					// Remove old tags lists
					if (_eventTags != null)
					{
						_eventTags.Clear();
					}

					if (_screenTags != null)
					{
						_screenTags.Clear();
					}

					_screenTagsPropCall?.Clear();

					#region Retrieve tags properties
					m_dLinesToUpdateEvents = new Dictionary<int, KeyValuePair<bool, List<string>>>();
					m_lParametersNames = new List<string>();
					m_lParametersTypes = new List<string>();
					m_lParametersLines = new List<int>();
					#endregion

					// Insert the sender as first parameter
					m_lParametersNames.Insert(0, "sender");
					// Both inserts go to index 0, so for RbsLogicalUnit the final order is "facts"
					// and then "sender".
					m_lParametersTypes.Insert(0, "ILogicalUnit");

					if (this is RbsLogicalUnit)
					{
						m_lParametersNames.Insert(0, "facts");
						m_lParametersTypes.Insert(0, "object");
					}

					// Set specific params
					SetParams();

					m_lParametersNames = new List<string>();
					m_lParametersTypes = new List<string>();
					m_lParametersLines = new List<int>();

					// Parse the code to retrieve its general structure
					string parsed = GetFunctionFromCode(_code, false);

					// Parse code to begin processing
					parsed = Parse(parsed);

					// Parse identifiers to process them
					ParseIdentifiers(parsed);

					// The second pass over the parsed text, with the flag set to true, gives the
					// base text that the generated methods below are appended to.
					_parsedCode = GetFunctionFromCode(parsed, true);

					// Set default parameters
					_funcParams = "()";

					// Check for procedures to retrieve tag's properties
					if (HasTagExpression || Jg6OKNGbJU)
					{
						SetReturnType("object");
						SetExprParams();

						// Create a string builder
						StringBuilder sb = new StringBuilder();
						sb.AppendLine("");

						#region Create tag's properties vector
						// The header uses _funcParams as it stands after SetExprParams.
						sb.AppendLine("public ITagProperty[] " + RetrieveTagsName + _funcParams);
						sb.AppendLine("{");
						#endregion

						if (this is GLogicalUnit)
						{
							// For GLogicalUnit, event expressions that start with this call prefix
							// are scanned for tag names that are followed by an index bracket.
							const string propertyCall = "ViewerTagManager.GetTagProperty(\"";

							// List to track repeated identifiers to avoid creating them more than once
							List<string> repeated = new List<string>();

							foreach (string expression in _eventTags)
							{
								if (!expression.StartsWith(propertyCall))
								{
									continue;
								}

								// For example, an expression of the prefix plus X[2];0", true)
								// splits into an empty part, which is skipped, and X[2];0", true),
								// which gives the name X.
								string[] parts = expression.Split(propertyCall, StringSplitOptions.None);
								for (int i = 0; i < parts.Length; i++)
								{
									string name = parts[i];
									if (String.IsNullOrEmpty(name))
									{
										continue;
									}

									int index = name.IndexOf("[");
									// Parts that have no bracket, or that start with one, are
									// skipped.
									if (index <= 0)
									{
										continue;
									}

									name = name.Substring(0, index);

									// The name is kept only when the first enumerated tag has no
									// error and FindTag resolves it to a DynamicVector.
									GeneralTagEnumerator tags = new GeneralTagEnumerator("@" + name, null);
									if (!tags.MoveNext())
									{
										continue;
									}

									if (tags.Current.ErrorCode.Key != EnumTagStringErrors.None)
									{
										continue;
									}

									if (!(tags.FindTag(tags.Current) is DynamicVector))
									{
										continue;
									}

									// Builds a call for the whole vector, such as the prefix plus
									// X;0", true), and the list keeps each call only once.
									string call = String.Concat(propertyCall, name, ";0\", true)");
									if (!repeated.Contains(call))
									{
										repeated.Add(call);
									}
								}
							}

							foreach (string tag in repeated)
							{
								// New calls are added only if missing, so the existing order stays
								// and the added calls go last.
								if (!_eventTags.Contains(tag))
								{
									_eventTags.Add(tag);
								}
							}
						}

						// The array size is taken after the additions, so each entry gets its own
						// slot, in list order.
						int groupSize = _eventTags.Count;
						sb.AppendLine(String.Format("\tITagProperty[] props = new ITagProperty[{0}];", groupSize));
						sb.AppendLine("\ttry");
						sb.AppendLine("\t{");
						#region Create procedures to retrieve tags' properties in updated events
						for (int qb = 0; qb < groupSize; qb++)
						{
							sb.AppendLine(String.Format("\tprops[{0}] = {1};", qb, _eventTags[qb]));
						}
						#endregion
						sb.AppendLine("\t}");
						// The generated catch swallows the exception, so slots after a failing
						// call stay null in the returned array.
						sb.AppendLine("\tcatch(Exception)");
						sb.AppendLine("\t{ }");
						sb.AppendLine("return props;");
						sb.AppendLine("}");
						sb.AppendLine("");

						// Check for procedures to retrieve tag's properties in visibility screen expression
						if (!(this is RbsLogicalUnit))
						{
							// The screen-tag method is filled from _screenTagsPropCall instead of
							// _eventTags.
							sb.AppendLine("public ITagProperty[] " + RetrieveScreenTagsName + _funcParams);
							sb.AppendLine("{");

							#region Update call to manage tag's properties
							// Count for tags to retrieve their properties
							int screenGroupSize = _screenTagsPropCall.Count;

							sb.AppendLine(String.Format("\tITagProperty[] props = new ITagProperty[{0}];", screenGroupSize));
							sb.AppendLine("\ttry");
							sb.AppendLine("\t{");
							for (int qb = 0; qb < screenGroupSize; qb++)
							{
								sb.AppendLine(String.Format("\t\tprops[{0}] = {1};", qb, _screenTagsPropCall[qb]));
							}
							sb.AppendLine("\t}");
							sb.AppendLine("\tcatch(Exception)");
							sb.AppendLine("\t{ }");
							sb.AppendLine("\treturn props;");
							sb.AppendLine("}");
							sb.AppendLine("");
							#endregion
						}

						// Compose resulting code
						_parsedCode += sb.ToString();

						SetReturnType("void");
						SetParams();
					}

					#endregion
				}

				return _parsedCode;
			}
		}

		/// <summary>
		/// Assemblied instance
		/// </summary>
		[Browsable(false)]
		public virtual object CompiledObject
		{
			get
			{
				return _compiledObject;
			}

			set
			{
				// Clearing the method cache makes Methods resolve again against the new instance.
				_compiledObject = value;

				if (NKWOfNywET != null)
				{
					NKWOfNywET.Clear();
				}

				if (_compiledObject != null)
				{
					H8EOCj1Yi3 = _compiledObject.GetType();
				}
			}
		}

		/// <summary>
		/// Local cache of data type for the assemblied instance
		/// </summary>
		protected Type CompiledObjectType
		{
			get
			{
				// Fills the cached type lazily when the setter has not done so.
				if (H8EOCj1Yi3 == null)
				{
					if (_compiledObject != null)
					{
						H8EOCj1Yi3 = _compiledObject.GetType();
					}
				}
				return H8EOCj1Yi3;
			}
		}

		/// <summary>
		/// Local cache of dictionary with methods for the assemblied instance
		/// </summary>
		protected Dictionary<string, MethodInfo> Methods
		{
			get
			{
				if (NKWOfNywET == null)
				{
					NKWOfNywET = new Dictionary<string, MethodInfo>();
				}

				if (CompiledObjectType != null)
				{
					// A name is cached only when the method is found and the key is not already
					// present, so a missing method has no key and the first MethodInfo found for a
					// name is kept.
					MethodInfo m = CompiledObjectType.GetMethod(_functionName, BindingFlags.Public | BindingFlags.Instance);
					if (!NKWOfNywET.ContainsKey(_functionName))
					{
						if (m != null) NKWOfNywET.Add(_functionName, m);
					}

					m = CompiledObjectType.GetMethod(RetrieveTagsName, BindingFlags.Public | BindingFlags.Instance);
					if (!NKWOfNywET.ContainsKey(RetrieveTagsName))
					{
						if (m != null) NKWOfNywET.Add(RetrieveTagsName, m);
					}

					m = CompiledObjectType.GetMethod(RetrieveScreenTagsName, BindingFlags.Public | BindingFlags.Instance);
					if (!NKWOfNywET.ContainsKey(RetrieveScreenTagsName))
					{
						if (m != null) NKWOfNywET.Add(RetrieveScreenTagsName, m);
					}
				}

				return NKWOfNywET;
			}
		}
		#endregion
	}
	#endregion
}
