/*
 * Points an editor at a location inside a report and turns it into a localized description. The
 * location is either a text span (line, column, length, name, position) or a table coordinate (row
 * group, row, cell, inline, cell inline). Every constructor first resets all fields to unset
 * values, -1 for numbers and an empty string for text, then copies only its own arguments, so
 * coordinates it does not take stay -1. GetReferenceInfo reads those -1 markers and the info tag
 * to pick which localized format string to fill.
 */
using System;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;

namespace Kernel.Messages
{
	[DataContract(Name = "ReportEditorReference", Namespace = "Kernel.Messages")]
	public class ReportEditorReference : EditorReference
	{
		/// <summary>
		/// Leaves every coordinate at -1 and both strings empty, so GetReferenceInfo falls through
		/// to returning the empty info string.
		/// </summary>
		public ReportEditorReference()
		{
			_Info = "";
			_Line = -1;
			_Column = -1;
			_Length = -1;
			_Name = "";
			_Position = -1;
			_RowGroup = -1;
			_Row = -1;
			_Cell = -1;
			_Inline = -1;
			_CellInline = -1;
		}
		
		public ReportEditorReference(Int32 line)
		{
			_Info = "";
			_Line = -1;
			_Column = -1;
			_Length = -1;
			_Name = "";
			_Position = -1;
			_RowGroup = -1;
			_Row = -1;
			_Cell = -1;
			_Inline = -1;
			_CellInline = -1;

			this._Line = line;
		}
		
		/// <summary>
		/// A table-cell reference with Line left at -1, so with an empty info GetReferenceInfo
		/// takes the row branch; for example (3, 5) fills ReportEditorReference_Row with "3" and
		/// "5".
		/// </summary>
		public ReportEditorReference(Int32 row, Int32 cell)
		{
			_Info = "";
			_Line = -1;
			_Column = -1;
			_Length = -1;
			_Name = "";
			_Position = -1;
			_RowGroup = -1;
			_Row = -1;
			_Cell = -1;
			_Inline = -1;
			_CellInline = -1;

			this._Row = row;
			this._Cell = cell;
		}
		
		public ReportEditorReference(Int32 line, Int32 column, Int32 length, String name, Int32 position)
		{
			_Info = "";
			_Line = -1;
			_Column = -1;
			_Length = -1;
			_Name = "";
			_Position = -1;
			_RowGroup = -1;
			_Row = -1;
			_Cell = -1;
			_Inline = -1;
			_CellInline = -1;

			this._Line = line;
			this._Column = column;
			this._Length = length;
			this._Name = name;
			this._Position = position;
		}

		/// <summary>
		/// Position is not among these arguments and stays -1.
		/// </summary>
		public ReportEditorReference(Int32 line, Int32 column, Int32 length, String name, String info)
		{
			_Info = "";
			_Line = -1;
			_Column = -1;
			_Length = -1;
			_Name = "";
			_Position = -1;
			_RowGroup = -1;
			_Row = -1;
			_Cell = -1;
			_Inline = -1;
			_CellInline = -1;

			this._Line = line;
			this._Column = column;
			this._Length = length;
			this._Name = name;
			this._Info = info;
		}

		public ReportEditorReference(Int32 line, Int32 column, Int32 length, String name, Int32 position, String info)
		{
			_Info = "";
			_Line = -1;
			_Column = -1;
			_Length = -1;
			_Name = "";
			_Position = -1;
			_RowGroup = -1;
			_Row = -1;
			_Cell = -1;
			_Inline = -1;
			_CellInline = -1;

			this._Line = line;
			this._Column = column;
			this._Length = length;
			this._Name = name;
			this._Position = position;
			this._Info = info;
		}

		public ReportEditorReference(String info)
		{
			_Info = "";
			_Line = -1;
			_Column = -1;
			_Length = -1;
			_Name = "";
			_Position = -1;
			_RowGroup = -1;
			_Row = -1;
			_Cell = -1;
			_Inline = -1;
			_CellInline = -1;

			this._Info = info;
		}
		
		/// <summary>
		/// Assigns the same fields as the constructor taking info last, only with the arguments in
		/// another order.
		/// </summary>
		public ReportEditorReference(String info, Int32 line, Int32 column, Int32 length, String name)
		{
			_Info = "";
			_Line = -1;
			_Column = -1;
			_Length = -1;
			_Name = "";
			_Position = -1;
			_RowGroup = -1;
			_Row = -1;
			_Cell = -1;
			_Inline = -1;
			_CellInline = -1;

			this._Line = line;
			this._Column = column;
			this._Length = length;
			this._Name = name;
			this._Info = info;
		}

		/// <summary>
		/// The only constructor that sets RowGroup, Inline and CellInline; Position stays -1 here.
		/// </summary>
		public ReportEditorReference(Int32 line, Int32 column, Int32 rowGroup, Int32 length, Int32 row, Int32 cell, 
			Int32 inline, Int32 cellInline, String name, String info)
		{
			_Info = "";
			_Line = -1;
			_Column = -1;
			_Length = -1;
			_Name = "";
			_Position = -1;
			_RowGroup = -1;
			_Row = -1;
			_Cell = -1;
			_Inline = -1;
			_CellInline = -1;
			
			this._Line = line;
			this._Column = column;
			this._RowGroup = rowGroup;
			this._Length = length;
			this._Row = row;
			this._Cell = cell;
			this._Inline = inline;
			this._CellInline = cellInline;
			this._Name = name;
			this._Info = info;
		}

		/// <summary>
		/// Has no DataMember attribute, so this tag is not part of the serialized contract even
		/// though GetReferenceInfo branches on it.
		/// </summary>
		private String _Info;

		[DataMember(Name = "Line")]
		private Int32 _Line;
		public Int32 Line
		{
			get { return _Line; }
		}

		[DataMember(Name = "Inline")]
		private Int32 _Inline;
		public Int32 Inline
		{
			get { return _Inline; }
		}

		[DataMember(Name = "CellInline")]
		private Int32 _CellInline;
		public Int32 CellInline
		{
			get { return _CellInline; }
		}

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
		/// Name and Position have setters; the other coordinates can only be set through a
		/// constructor.
		/// </summary>
		[DataMember(Name = "Name")]
		private String _Name;
		public String Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		[DataMember(Name = "Position")]
		private Int32 _Position;
		public Int32 Position
		{
			get { return _Position; }
			set { _Position = value; }
		}

		[DataMember(Name = "RowGroup")]
		private Int32 _RowGroup;
		public Int32 RowGroup
		{
			get { return _RowGroup; }
		}

		[DataMember(Name = "Row")]
		private Int32 _Row;
		public Int32 Row
		{
			get { return _Row; }
		}

		[DataMember(Name = "Cell")]
		private Int32 _Cell;
		public Int32 Cell
		{
			get { return _Cell; }
		}

		/// <summary>
		/// Order matters: the info tags "Table" and "FDocument" win over the coordinates, then a
		/// set row beats a set line, and with neither the raw info text is returned. For example,
		/// new ReportEditorReference(12) has empty info and row -1, so it fills
		/// ReportEditorReference_Info with "12"; new ReportEditorReference("Table") fills the table
		/// format with "-1" for both row and cell.
		/// </summary>
		public override string GetReferenceInfo()
		{
			if (_Info == "Table")
				return String.Format(ConfigSuite.Internationalization.StringTable.TableReportEditorReference_Info, _Row.ToString(), _Cell.ToString());
			else if (_Info == "FDocument")
				return String.Format(ConfigSuite.Internationalization.StringTable.ReportEditorReference_Info, _Line.ToString());
			else if (_Row != -1)
				return String.Format(ConfigSuite.Internationalization.StringTable.ReportEditorReference_Row, _Row.ToString(), _Cell.ToString());
			else if (_Line != -1)
				return String.Format(ConfigSuite.Internationalization.StringTable.ReportEditorReference_Info, _Line.ToString());
			else
				return _Info;
		}
	}
}
