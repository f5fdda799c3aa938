using System;
using System.Collections.Generic;

namespace Kernel.Tag
{
	/// <summary>
	/// Summary description for GeneralTagItem.
	/// </summary>
	public class GeneralTagItem : TagItem
	{
		public GeneralTagItem(string tag, int pos, Dictionary<string, string> screenTagsDic) : base(tag, pos, screenTagsDic)
		{
		}

		/// <summary>
		/// Constructor for GeneralTagItem
		/// </summary>
		/// <param name="tag">The base tag</param>
		/// <param name="pos">position in GeneralTagEnumerator</param>
		/// <param name="td">tag directory of all the tags</param>
		public GeneralTagItem(string tag, int pos, TagManager td, Dictionary<string, string> screenTagsDic) 
			: base(tag, pos, td, screenTagsDic)
		{}

		public GeneralTagItem(string tag, int pos, TagManager td, bool allowTagInIndex, bool acceptsDynamicVetcor, Dictionary<string, string> screenTagsDic)
			:base(tag, pos, td, allowTagInIndex, acceptsDynamicVetcor, screenTagsDic)
		{}

		public override TagItem CreateMember(string tag, int pos, TagManager tm, Dictionary<string, string> screenTagsDic)
		{
			return new GeneralTagItem(tag, pos, tm, screenTagsDic);
		}

		/// <summary>
		/// Validates the item(tag) that was just loaded
		/// </summary>
		/// <param name="tag">A tag or the TagManager if it is a UDT</param>
		/// <returns>true if the item(tag) was loaded correctly, false otherwise</returns>
		protected override bool ValidateItem(ITypeString tag)
		{
			// A UDT resolves through its TagManager, so that counts as a loaded item just like a
			// plain tag.
			if(tag is ITag || tag is TagManager)
			{
				return true;
			}
			if(tag is AbstractVector)
			{
				return true;
			}
			return false;
		}

		protected override void FillProp(ITypeString tag, int propPos, string tagName)
		{
			// Only plain tags get properties filled; vectors and TagManager instances are left
			// unchanged.
			if(tag is ITag)
			{
				base.FillProp(tag, propPos, tagName);
			}
		}

		protected override bool ValidateArray(ITypeString tag)
		{
			bool status = false;
			if(tag is AbstractVector)
			{
				// At runtime, and for undotted references, a vector passes here only when it is
				// referenced with no indexes at all.
				if(ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
				{
					status = _indexes.Length == 0;
				}
				else if(TagName.IndexOf(".") >= 0)
				{
					// For a dotted member path the main tag must be followed by a bracketed number
					// such as "[3]"; the pattern requires at least one digit.
					status = new System.Text.RegularExpressions.Regex(MainTag + @"\[[0-9]*[0-9]\]").IsMatch(TagName);
				}
				else
				{
					status = _indexes.Length == 0;
				}
			}
			
			// Indexed vector references that fail the checks above are left to the base
			// validation.
			if(!status)
			{
				status = base.ValidateArray(tag);
			}
			return status;
		}

		public override string MainTag
		{
			get
			{
				return _mainTag;
			}
		}

		public override string[] Indexes
		{
			get
			{
				return _indexes;
			}
		}

		public override ITagItem Member
		{
			get
			{
				return _member;
			}
		}
	}
} //ns
