using System;
using System.Collections.Generic;

namespace Kernel.Tag
{
	/// <summary>
	/// Providing tag search capability
	/// </summary> 
	public class GeneralTagEnumerator : TagEnumerator
	{
		public GeneralTagEnumerator(string code, Dictionary<string, string> screenTagsDic) : base(code, screenTagsDic)
		{
		}

		/// <summary>
		/// Creates a new GeneralTagEnumerator
		/// </summary>
		/// <param name="code">Logic code (an operation)</param>
		/// <param name="tm">The tagDirectory used to search the tags in the code</param>
		public GeneralTagEnumerator(string code, TagManager tm, Dictionary<string, string> screenTagsDic) : base(code, tm, screenTagsDic)
		{
		}

		protected override ITagItem CreateTagItem(string tag, int pos, TagManager tm, Dictionary<string, string> screenTagsDic)
		{
			return new GeneralTagItem(tag, pos, tm, screenTagsDic);
		}

		public ITypeString FindTag( ITagItem tagItem )
		{
			return FindTag(tagItem, false, false);
		}

		public ITypeString FindTag( ITagItem tagItem, bool isUDT )
		{
			return FindTag(tagItem, false, isUDT);
		}

		/// <summary>
		/// Finds the specified tag in the tag map, or in the tag directory pointed by _tm attribute for a UDT
		/// </summary>
		/// <param name="tagItem">The tag string to be found into the tag directory</param>
		/// <param name="createIfDynamic">False for normal behavior, true if idynamicVector's should be created if the index do not exist</param>
		/// <param name="isUDT">True if the tag should be searched in the tag directory pointed by _tm</param>
		/// <returns>The tag found, or null if it does not exist</returns>
		public ITypeString FindTag( ITagItem tagItem, bool createIfDynamic, bool isUDT )
		{
			if(tagItem == null)
			{
				throw new System.ArgumentException();
			}

			object tmp;
			// Top-level names are upper-cased before lookup. With isUDT they are searched in _tm,
			// and otherwise in the global map.
			if(isUDT && _tm != null)
			{
				tmp = _tm.Get(tagItem.MainTag.ToUpper());
			}
			else
			{
				TagManager.TagsMap.TryGetValue(tagItem.MainTag.ToUpper(), out tmp);
			}

			if(tmp == null)
			{
				return null;
			}

			ITypeString result = tmp as ITypeString;
			// Other index counts, or a stored value whose vector shape differs from the index
			// count, leave the value unindexed.
			switch(tagItem.Indexes.Length)
			{
				case 1:	//if the base tag has indexes, they need to be processed in the tagDir
					bool added = false;
					// A dynamic vector grows only when the index equals its current Size1, one
					// past the last element. With Size1 = 4, index 4 appends a new element built
					// from the recipe and returns it, while index 3 reads the existing element.
					if(createIfDynamic && result is DynamicVector && Process(tagItem, 0) == ((DynamicVector)result).Size1.ValueInt)		//idynamicVector has array
					{
						result = ((DynamicVector)result).AddFromRecipe();
						added = true;
					}

					if(!added && result is Vector1Dim d1)
					{
						result = d1[Process(tagItem, 0)];
					}
					break;

				case 2:	//if the base tag has indexes, they need to be processed in the tagDir
					if(result is Vector2Dim d2)
					{
						result = d2[Process(tagItem, 0), Process(tagItem, 1)];
					}
					break;

				case 3:	//if the base tag has indexes, they need to be processed in the tagDir
					if(result is Vector3Dim d3)
					{
						result = d3[Process(tagItem, 0), Process(tagItem, 1), Process(tagItem, 2)];
					}
					break;
			}

			// A null vector element means the reference does not resolve.
			if(result == null)
			{
				return null;
			}
			return FindTag(tagItem.Member, result, createIfDynamic);
		}

		/// <summary>
		/// Follows the member chain below a resolved value. It stops and returns the deepest value
		/// found when there is no further member, when the parent is not a TagManager, or when the
		/// member name or element is not found. Because of this, an unknown member yields its
		/// parent rather than null.
		/// </summary>
		private ITypeString FindTag( ITagItem member, ITypeString parent, bool createIfDynamic )
		{
			if(member == null)
			{
				return parent;
			}

			TagManager tm = parent as TagManager;
			if(tm == null)
			{
				return parent;
			}

			ITypeString result = tm.Get(member.MainTag) as ITypeString;
			switch(member.Indexes.Length)
			{
				case 1:
					bool added = false;
					if(createIfDynamic && result is DynamicVector && Process(member, 0) == ((DynamicVector)result).Size1.ValueInt)
					{
						result = ((DynamicVector)result).AddFromRecipe();
						added = true;
					}

					if(!added && result is Vector1Dim d1)
					{
						result = d1[Process(member, 0)];
					}
					break;

				case 2:
					if(result is Vector2Dim d2)
					{
						result = d2[Process(member, 0), Process(member, 1)];
					}
					break;

				case 3:
					if(result is Vector3Dim d3)
					{
						result = d3[Process(member, 0), Process(member, 1), Process(member, 2)];
					}
					break;
			}

			if(result == null)
			{
				return parent;
			}
			return FindTag(member.Member, result, createIfDynamic);
		}

		/// <summary>
		/// Converts one index text to an element position. Empty or non-numeric text gives 0.
		/// </summary>
		private int Process(ITagItem tagItem, int position)
		{
			int i;
			if(string.IsNullOrEmpty(tagItem.Indexes[position]))
			{
				i = 0;
			}
			else
			{
				i = 0;
				if(tagItem.Indexes[position].Contains('@') || tagItem.Indexes[position].Contains('#'))
				{
					using(GeneralTagEnumerator r = new GeneralTagEnumerator( tagItem.Indexes[ position ], ScreenTagsDic))
					{
						if(r.MoveNext())
						{
							if(r.Current.IsValid)
								i = 0;
						}
					}
				}
				else
				{
					int.TryParse(tagItem.Indexes[ position ], out i);
				}
			}
			return i;
		}
	}
} //ns
