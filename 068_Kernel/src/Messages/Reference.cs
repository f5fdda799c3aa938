/*
 * Defines three serializable kinds of EditorReference, each pointing into an editor in its own
 * way: a library entry by signature and code, a position with optional column, length and tag, and
 * a recipe document with optional info text or line. The library and recipe references define
 * equality by comparing their fields. The position and recipe references build the display text
 * returned by GetReferenceInfo.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages;

[DataContract(Name = "PHILibraryEditorReference", Namespace = "Kernel.Messages")]
public class PHILibraryEditorReference : EditorReference
{
	[DataMember(Name = "Signature")]
	public string m_sSignature;

	[DataMember(Name = "Code")]
	public string m_sCode;

	public PHILibraryEditorReference(string signature, string code)
	{
		m_sSignature = signature;
		m_sCode = code;
	}

	public override bool Equals(object obj)
	{
		// Both code and signature must give CompareTo results of 0 for the references to count as
		// equal.
		if (obj != null && m_sCode.CompareTo(((PHILibraryEditorReference)obj).m_sCode) == 0 && m_sSignature.CompareTo(((PHILibraryEditorReference)obj).m_sSignature) == 0)
		{
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

[DataContract(Name = "PIEditorReference", Namespace = "Kernel.Messages")]
public class PIEditorReference : EditorReference
{
	/// <summary>
	/// This field has no DataMember attribute, so the data contract does not carry it.
	/// </summary>
	private string m_info = "";

	/// <summary>
	/// A value of -1 means no column or length was given. Only the constructors that take column
	/// and length change it.
	/// </summary>
	[DataMember(Name = "Column")]
	private int m_column = -1;

	[DataMember(Name = "Length")]
	private int m_length = -1;

	[DataMember(Name = "TagName")]
	private string m_tagName;

	[DataMember(Name = "Flag")]
	private bool m_flag = true;

	public bool Flag
	{
		get
		{
			return m_flag;
		}
		set
		{
			m_flag = value;
		}
	}

	public int Column => m_column;

	public int Length => m_length;

	public string TagName => m_tagName;

	public PIEditorReference()
	{
	}

	public PIEditorReference(string info)
	{
		m_info = info;
	}

	public PIEditorReference(string info, string tagName)
		: this(info)
	{
		m_tagName = tagName;
	}

	public PIEditorReference(string info, int column, int length)
		: this(info)
	{
		m_column = column;
		m_length = length;
	}

	/// <summary>
	/// Each overload chains to a shorter one, so info is always assigned before the later fields.
	/// </summary>
	public PIEditorReference(string info, int column, int length, string tagName)
		: this(info, column, length)
	{
		m_tagName = tagName;
	}

	public PIEditorReference(string info, int column, int length, string tagName, bool flag)
		: this(info, column, length, tagName)
	{
		m_flag = flag;
	}

	public override string GetReferenceInfo()
	{
		return m_info;
	}
}

[DataContract(Name = "RecipeEditorReference", Namespace = "Kernel.Messages")]
public class RecipeEditorReference : EditorReference
{
	/// <summary>
	/// None of the recipe fields is marked DataMember, so the data contract carries none of them.
	/// </summary>
	private string m_sDocName;

	private string m_sInfo;

	private int m_line = -1;

	public int Line
	{
		get
		{
			return m_line;
		}
		set
		{
			m_line = value;
		}
	}

	public string Info
	{
		get
		{
			return m_sInfo;
		}
		set
		{
			m_sInfo = value;
		}
	}

	public RecipeEditorReference(string docName)
	{
		m_sDocName = docName;
	}

	public RecipeEditorReference(string docName, string info)
	{
		m_sDocName = docName;
		m_sInfo = info;
	}

	public RecipeEditorReference(string docName, int line)
	{
		m_sDocName = docName;
		m_line = line;
	}

	public override string GetReferenceInfo()
	{
		// Given docName "A" and Info "TriggerSave", this returns "A - TriggerSave". Any other
		// Info, null included, gives the name alone.
		if (Info == "TriggerLoad" || Info == "TriggerSave")
		{
			return m_sDocName + " - " + Info;
		}
		if (Info == "SmartItem")
		{
			return m_sDocName + " - " + Info;
		}
		return m_sDocName;
	}

	public override bool Equals(object obj)
	{
		// Name, info and line must all match, so two lines of one document are different
		// references.
		if (obj != null && m_sDocName.CompareTo(((RecipeEditorReference)obj).m_sDocName) == 0 && m_sInfo == ((RecipeEditorReference)obj).m_sInfo && m_line == ((RecipeEditorReference)obj).m_line)
		{
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}
