/*
 * Checks indexed vector tags. The enumerator builds one VectorGeneralTagItem per tag and passes on
 * its two flags. Each item accepts or rejects the resolved tag by its type, then checks every
 * index against the vector's dimension sizes. An index may be a plain integer, a nested '@' tag or
 * a '#' screen tag. Any index failure stores an InvalidIndex error for the main tag.
 */
using System;
using System.Collections.Generic;

namespace Kernel.Tag;

public class VectorGeneralTagEnumerator : GeneralTagEnumerator
{
	private bool _allowTagInIndex;
	private bool _acceptsDynamicVector;

	#region Constructors

	public VectorGeneralTagEnumerator(string code, Dictionary<string, string> screenTagsDic)
		: base(code, screenTagsDic)
	{
		// Both constructors accept dynamic vectors by default, while tags inside indexes stay
		// disallowed until AllowTagInIndex is set.
		_acceptsDynamicVector = true;
	}

	public VectorGeneralTagEnumerator(string code, TagManager tm, Dictionary<string, string> screenTagsDic)
		: base(code, tm, screenTagsDic)
	{
		_acceptsDynamicVector = true;
	}

	#endregion

	public bool AllowTagInIndex { get => _allowTagInIndex; set => _allowTagInIndex = value; }

	public bool AcceptsDynamicVector { get => _acceptsDynamicVector; set => _acceptsDynamicVector = value; }

	#region GeneralTagEnumerator implementation

	protected override ITagItem CreateTagItem(string tag, int pos, TagManager tm, Dictionary<string, string> screenTagsDic)
	{
		// The flags are read when each item is created, so changing them later does not affect
		// items already made.
		return new VectorGeneralTagItem(tag, pos, tm, _allowTagInIndex, _acceptsDynamicVector, screenTagsDic);
	}
	#endregion
}

public class VectorGeneralTagItem : GeneralTagItem
{
	#region Constructors

	public VectorGeneralTagItem(string tag, int pos, Dictionary<string, string> screenTagsDic)
		: base(tag, pos, screenTagsDic)
	{
	}
	public VectorGeneralTagItem(string tag, int pos, TagManager td, Dictionary<string, string> screenTagsDic)
		: base(tag, pos, td, screenTagsDic)
	{
	}
	public VectorGeneralTagItem(string tag, int pos, TagManager td, bool allowTagInIndex, bool acceptsDynamicVector, Dictionary<string, string> screenTagsDic)
		: base(tag, pos, td, allowTagInIndex, acceptsDynamicVector, screenTagsDic)
	{

	}
	#endregion


	public override TagItem CreateMember(string tag, int pos,
										 TagManager tm, Dictionary<string, string> screenTagsDic)
	{
		// Member items inherit this item's flags, so nested members are validated under the same
		// rules as their parent.
		return new VectorGeneralTagItem(tag, pos, tm, _allowTagInIndex, _acceptsDynamicVector, screenTagsDic);
	}

	protected override bool ValidateItem(ITypeString tag)
	{
		// A TagManager always passes. Otherwise an AbstractVector fails when dynamic vectors are
		// not accepted, and anything that is neither an ITag nor a DynamicVector fails.
		if ((tag is TagManager)) return true;
		if (((tag is AbstractVector) && !_acceptsDynamicVector) ||
			(!(tag is ITag) && !(tag is DynamicVector)))
			return false;

		return true;
	}


	protected override void FillProp(ITypeString tag, int propPos, string tagName)
	{
		if ((tag is ITag))
		{
			base.FillProp(tag, propPos, tagName);
		}
		else if ((tag is DynamicVector))
		{
			// For a DynamicVector the base FillProp is skipped entirely.
			_tag = tag as ITag; // solo per il tipo
		}
	}

	/// <summary>
	/// A null tag fails and an empty index list passes; otherwise the checks follow the vector's
	/// type and the number of indexes.
	/// </summary>
	protected override bool ValidateArray(ITypeString tag)
	{
		var error = false;

		if (tag != null)
		{
			if (_indexes.Length != 0)
			{
				bool wrong;
				if (_indexes.Length == 1)
				{
					// With a single index, a DynamicVector gets its index checked without an upper
					// bound (it grows at run time), a Vector1Dim gets a range check, and other types
					// pass.
					wrong = ((tag is DynamicVector) ? !TestRange(0, ((DynamicVector)tag).Size1.ValueInt, true) : ((tag is Vector1Dim) && (!TestRange(0, ((Vector1Dim)tag).Size1.ValueInt))));
				}
				else if ((tag is Vector3Dim))
				{
					// The length test comes first, so with only two indexes TestRange never reads
					// a missing third one.
					wrong = _indexes.Length < 3 || !TestRange(0, ((Vector3Dim)tag).Size1.ValueInt) || !TestRange(1, ((Vector3Dim)tag).Size2.ValueInt) || !TestRange(2, ((Vector3Dim)tag).Size3.ValueInt);
				}
				else if ((tag is Vector2Dim))
				{
					wrong = !TestRange(0, ((Vector2Dim)tag).Size1.ValueInt) || !TestRange(1, ((Vector2Dim)tag).Size2.ValueInt);
				}
				else if ((tag is Vector1Dim))
				{
					wrong = !TestRange(0, ((Vector1Dim)tag).Size1.ValueInt);
				}
				else if ((tag is DynamicVector))
				{
					// Only the first index is checked, with the wildcard flag set, so a numeric
					// index has no upper bound.
					wrong = !TestRange(0, ((DynamicVector)tag).Size(), (tag is DynamicVector));
				}
				else
				{
					wrong = true;
				}
				error = wrong;
				if (error)
				{
					_error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
				}
			}
			else
			{
				return true;
			}
		}
		else
		{
			error = true;
		}
		return !error;
	}



	/// <summary>
	/// Checks index number c against size d and returns true when it passes; on failure it also
	/// stores an InvalidIndex error.
	/// </summary>
	private bool TestRange(int c, int d, bool acceptWildcard = false)
	{
		var error = false;

		// An '@' index passes only when tags in indexes are allowed and the nested enumerator
		// yields at least one valid item; the enumerator is disposed on both paths.
		if (_indexes[c].Contains('@'))
		{
			if (_allowTagInIndex)
			{
				VectorTagEnumerator v = new VectorTagEnumerator(_indexes[c], ScreenTagsDic);
				v.AllowTagInIndex = true;
				while (v.MoveNext())
				{
					if (v.Current.IsValid)
					{
						v.Dispose();
						return true;
					}
				}
				v.Dispose();
			}
			_error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
			return false;
		}
		else if (_indexes[c].Contains('#'))
		{

			// A '#' index passes if any screen tag it contains is valid against ScreenTagsDic.
			ScreenTagEnumerator s = new ScreenTagEnumerator(_indexes[c]);
			while (s.MoveNext())
			{
				if (s.Current.IsValid(ScreenTagsDic))
				{
					s.Dispose();
					return true;
				}
			}
			s.Dispose();
			_error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
			return false;
		}
		else
		{
			try
			{
				// An empty index passes, and so does non-integer text that is not a tag, whether
				// quoted or not.
				if (!String.IsNullOrEmpty(_indexes[c]))
				{
					var x = _indexes[c];
					if (IsInteger(x))
					{
						// With size 5, index 5 fails, 4 passes and a negative number fails; a
						// dynamic vector (acceptWildcard) takes any index.
						error = !acceptWildcard && (Convert.ToInt32(_indexes[c]) < 0 || Convert.ToInt32(_indexes[c]) >= d);
					}
					else if ((_allowTagInIndex))
					{
						if ((x.Trim().StartsWith("\"")))
						{
							if ((!x.Trim().EndsWith("\"")))
							{
								error = false;
							}
							else
								error = false;
						}
						else
							error = false;
					}
					else
						error = false;
				}
				else
				{
					error = false;
				}
			}
			catch (FormatException)
			{
				error = false;

			}
			if (error)
			{
				_error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
			}
		}
		return !error;
	}

	private static bool IsInteger(object c)
	{
		int a;
		// Uses the default integer parse style, so "-1" and " 3 " count as integers and are then
		// range-checked, while "3.0" does not.
		return Int32.TryParse((string)c, out a);
	}


	public override string MainTag { get => _mainTag; }
	public override string[] Indexes { get => _indexes; }
	public override ITagItem Member { get => _member; }
}
