/*
 * Defines plain record types nested inside Runtime that hold field, column, section, module and
 * data-block values. Each type only stores and returns what it is given through get/set pairs or
 * properties, with no validation, conversion or cross-field checks, so callers own every
 * invariant. Reference values such as lists and arrays are kept and handed back as the same
 * objects, so a change made through one holder is visible through every other.
 */
using System.Collections.Generic;

namespace SvDrivers
{
	public partial class Runtime
	{
		/// <summary>
		/// Describes one field by name, label, type code, minimum, offset, size and flags; setters
		/// accept any value, so a negative offset or a zero size is stored exactly as given.
		/// </summary>
		private sealed class FieldDescriptor
		{
			private string name;

			private string label;

			/// <summary>
			/// Exposed through the Softdatatype property rather than a get/set pair; both its
			/// getter and setter act on this same field.
			/// </summary>
			private uint dataType;

			private uint minimum;

			private int offset;

			private uint size;

			private int flags;

			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					name = value;
				}
			}

			public string GetLabel()
			{
				return label;
			}

			public void SetLabel(string value)
			{
				label = value;
			}

			public uint Softdatatype
			{
				get
				{
					return dataType;
				}
				set
				{
					dataType = value;
				}
			}

			public uint GetMinimum()
			{
				return minimum;
			}

			public void SetMinimum(uint value)
			{
				minimum = value;
			}

			public int GetOffset()
			{
				return offset;
			}

			public void SetOffset(int value)
			{
				offset = value;
			}

			public uint GetSize()
			{
				return size;
			}

			public void SetSize(uint value)
			{
				size = value;
			}

			public int GetFlags()
			{
				return flags;
			}

			public void SetFlags(int value)
			{
				flags = value;
			}
		}

		private sealed partial class ColumnRecord
		{
			/// <summary>
			/// Backs the Name property, so setting Name replaces the record's key.
			/// </summary>
			private string key;

			private string storedValue;

			private string comment;

			private uint dataType;

			private string section;

			private string source;

			private uint line;

			private uint cacheId;

			private int depth;

			private string label;

			private int priority;

			private int endIndex;

			private int mode;

			private int height;

			private int start;

			private int end;

			private int order;

			public string Name
			{
				get
				{
					return key;
				}
				set
				{
					key = value;
				}
			}

			public string GetValue()
			{
				return storedValue;
			}

			public void SetValue(string value)
			{
				storedValue = value;
			}

			/// <summary>
			/// Returns null until comment is assigned, since the field has no initializer.
			/// </summary>
			public string GetComment()
			{
				return comment;
			}
		}

		private sealed class ConfigSection
		{
			/// <summary>
			/// Stored independently of entries: adding to or replacing the list never updates it,
			/// so a count of 3 can sit beside a list of 5 records unless the caller keeps them
			/// equal.
			/// </summary>
			private uint count;

			/// <summary>
			/// Starts as an empty list, so GetEntries returns a non-null list unless SetEntries is
			/// later given null.
			/// </summary>
			private List<ColumnRecord> entries = new List<ColumnRecord>();

			public uint GetCount()
			{
				return count;
			}

			public void SetCount(uint value)
			{
				count = value;
			}

			/// <summary>
			/// Returns the live list, not a copy; adding a record through the result changes this
			/// section directly.
			/// </summary>
			public List<ColumnRecord> GetEntries()
			{
				return entries;
			}

			public void SetEntries(List<ColumnRecord> value)
			{
				entries = value;
			}
		}

		private sealed class ModuleInfo
		{
			private string title;

			private uint version;

			private uint revision;

			private string author;

			private string description;

			private string license;

			private string website;

			private string copyright;

			/// <summary>
			/// The array getters and setters share the caller's array, so editing an element after
			/// SetTags also changes what GetTags returns.
			/// </summary>
			private string[] tags;

			private string[] dependencies;

			private string notes;

			public string Name
			{
				get
				{
					return title;
				}
				set
				{
					title = value;
				}
			}

			public uint GetVersion()
			{
				return version;
			}

			public void SetVersion(uint value)
			{
				version = value;
			}

			public uint GetRevision()
			{
				return revision;
			}

			public void SetRevision(uint value)
			{
				revision = value;
			}

			public string GetAuthor()
			{
				return author;
			}

			public void SetAuthor(string value)
			{
				author = value;
			}

			public string GetDescription()
			{
				return description;
			}

			public void SetDescription(string value)
			{
				description = value;
			}

			public string GetLicense()
			{
				return license;
			}

			public void SetLicense(string value)
			{
				license = value;
			}

			public string GetWebsite()
			{
				return website;
			}

			public void SetWebsite(string value)
			{
				website = value;
			}

			public string GetCopyright()
			{
				return copyright;
			}

			public void SetCopyright(string value)
			{
				copyright = value;
			}

			public string[] GetTags()
			{
				return tags;
			}

			public void SetTags(string[] value)
			{
				tags = value;
			}

			public string[] GetDependencies()
			{
				return dependencies;
			}

			public void SetDependencies(string[] value)
			{
				dependencies = value;
			}

			public string GetNotes()
			{
				return notes;
			}

			public void SetNotes(string value)
			{
				notes = value;
			}
		}

		private sealed partial class DataBlockEntry
		{
			public void SetLatchedValue(uint value)
			{
				latchedValue = value;
			}

			public uint GetCounter()
			{
				return counter;
			}

			public void SetCounter(uint value)
			{
				counter = value;
			}

			public uint GetReloadValue()
			{
				return reloadValue;
			}

			/// <summary>
			/// Changing the reload value leaves the counter untouched; the counter changes only
			/// through SetCounter.
			/// </summary>
			public void SetReloadValue(uint value)
			{
				reloadValue = value;
			}
		}
	}
}
