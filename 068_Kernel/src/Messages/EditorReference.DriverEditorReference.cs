/*
 * Describes a location in the driver editor with a driver name, an info string, an optional tag,
 * and an optional column and length. Only the tag, column and length are data members.
 * GetReferenceInfo combines the driver name and info into the display text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
	[DataContract(Name = "DriverEditorReference", Namespace = "Kernel.Messages")]
	public class DriverEditorReference : EditorReference
	{
		private string DriverName = "";
		private string infoString = "";
		[DataMember(Name = "Tag")]
		private string tag = "";
		[DataMember(Name = "Column")]
		private int col = -1;
		[DataMember(Name = "Length")]
		private int length = -1;

		public DriverEditorReference(string info)
		{
			infoString = info;
		}

		public DriverEditorReference(string Name, string info)
		{
			infoString = info;
			DriverName = Name;
		}

		public DriverEditorReference(string Name, string info, string tag)
		{
			infoString = info;
			DriverName = Name;
			this.tag = tag;
		}

		/// <summary>
		/// Leaves the driver name empty, so GetReferenceInfo returns the info alone.
		/// </summary>
		public DriverEditorReference(string info, int column, int length)
		{
			infoString = info;
			col = column;
			this.length = length;
		}
		
		public string Info
		{
			get { return infoString; }
			set { infoString = value; }
		}
		
		public string Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public int Column
		{
			get { return col; }
		}

		public int Length
		{
			get { return length; }
		}

		/// <summary>
		/// With driver name "DrvA" and info "Channel 1", the result is "DrvA - Channel 1". With no
		/// driver name, it is just "Channel 1".
		/// </summary>
		public override string GetReferenceInfo()
		{
			// The "Tags List" entry is always shown without the driver-name prefix, even when a
			// driver name is set.
			if (Info == "Tags List")
				return infoString;

			if (!String.IsNullOrEmpty(DriverName))
				return DriverName + " - " + infoString;

			return infoString;
		}
	}
}
