/*
 * Locates a message in a rule-based system editor by line, column and length, plus a boolean flag
 * and a free-text description that GetReferenceInfo returns unchanged. Constructors set the
 * numbers to -1 before assigning their arguments; no constructor resets Flag, so it is false
 * unless passed in.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
	[DataContract(Name = "RuleBasedSystemEditorReference", Namespace = "Kernel.Messages")]
	public class RuleBasedSystemEditorReference : EditorReference
	{
		public RuleBasedSystemEditorReference()
		{
			_Info = "";
			_Column = -1;
			_Length = -1;
			_Line = -1;
		}
		
		public RuleBasedSystemEditorReference(String info)
		{
			_Info = "";
			_Column = -1;
			_Length = -1;
			_Line = -1;

			this._Info = info;
		}
		
		public RuleBasedSystemEditorReference(String info, Int32 line, Int32 column, Int32 length, Boolean flag)
		{
			_Info = "";
			_Column = -1;
			_Length = -1;
			_Line = -1;

			this._Line = line;
			this._Column = column;
			this._Length = length;
			this._Info = info;
			this._Flag = flag;
		}

		/// <summary>
		/// Not a DataMember, so the description is not serialized with the numeric fields.
		/// </summary>
		private String _Info;

		[DataMember(Name = "Column")]
		private Int32 _Column;
		public Int32 Column
		{
			get { return _Column; }
		}

		[DataMember(Name = "Length")]
		private Int32 _Length;
		public Int32 Length
		{
			get { return _Length; }
		}

		/// <summary>
		/// Line and Flag have setters; Column and Length can only be set through a constructor.
		/// </summary>
		[DataMember(Name = "Line")]
		private Int32 _Line;
		public Int32 Line
		{
			get { return _Line; }
			set { _Line = value; }
		}
		
		[DataMember(Name = "Flag")]
		private Boolean _Flag;
		public Boolean Flag
		{
			get { return _Flag; }
			set { _Flag = value; }
		}

		public override string GetReferenceInfo()
		{
			return _Info;
		}
	}
}
