/*
 * A serializable key, value and description triple for one translation entry, which can point back
 * to the language editor through a reference built from its key.
 */
using Kernel.Messages;
using Kernel.Tag;
using System.Runtime.Serialization;

namespace LanguageEditor
{
	/// <summary>
	/// Fixed contract and member names keep stored language files readable if the fields or class
	/// are renamed.
	/// </summary>
	[DataContract(Namespace = "LanguageEditor", Name = "LanguageItem")]
	public class LanguageItem : IReferencedObject
	{
		[DataMember(Name = "Key")]
		string m_Key;

		[DataMember(Name = "Value")]
		string m_Value;

		[DataMember(Name = "Description")]
		string m_Description;

		public LanguageItem(string key) : this(key, "", "") { }

		public LanguageItem(string key, string value) : this(key, value, "") { }

		public LanguageItem(string key, string value, string description)
		{
			m_Key = key;
			m_Value = value;
			m_Description = description;
		}

		public string Key
		{
			get { return m_Key; }
			set { m_Key = value; }
		}

		public string Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}

		public string Description
		{
			get { return m_Description; }
			set { m_Description = value; }
		}

		public EditorReference GetEditorReference() => new LanguageEditorReference(this.Key);
	}
}
