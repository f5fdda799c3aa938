/*
 * Builds tag values from a type given either as an EnumTagType or as a type name. The five atomic
 * kinds become TagInt, TagString, TagFloat, TagBool or TagDateTime, and any other name is treated
 * as a user-defined type whose value comes from the TagManager found for it. Fixed-size one-, two-
 * and three-dimensional vectors are filled by calling the scalar Create once per cell. String
 * overloads hand atomic names to the matching enum overload after ParseType. The static CreateTag
 * and CreateDynamicVector methods forward to one shared instance.
 */
using System.Collections.Generic;

namespace Kernel.Tag
{

	public class TagFactory
	{
		/// <summary>
		/// The shared instance that the static CreateTag and CreateDynamicVector methods call; the
		/// factory keeps no other state.
		/// </summary>
		private static TagFactory tagFactory = new TagFactory();

		public ITagReference CreateTagReference(string tagName)
		{
			return new TagReference(tagName);
		}

		public ITagReference CreateTagReference(ITag tag)
		{
			return new TagReference(tag);
		}

		public ITag Create(EnumTagType type)
		{
			switch (type)
			{
			case EnumTagType.Integer:
				return new TagInt(true);
			case EnumTagType.String:
				return new TagString(true);
			case EnumTagType.Float:
				return new TagFloat(true);
			case EnumTagType.Boolean:
				return new TagBool(true);
			case EnumTagType.DateTime:
				return new TagDateTime(true);
			// EnumTagType.None and any other unlisted value give null rather than an exception.
			default:
				return null;
			}
		}

		public Vector1Dim Create(EnumTagType type, int size)
		{
			// A zero or negative size returns null, not an empty vector.
			if (size <= 0)
			{
				return null;
			}
			Vector1Dim result = new Vector1Dim(TypeName(type), size);
			for (int i = 0; i < size; i++)
			{
				// For EnumTagType.None the scalar Create returns null, so every cell is set to
				// null in a vector labelled "None".
				result[i] = (AbstractTypeString)Create(type);
			}
			return result;
		}

		public Vector1Dim Create(EnumTagType type, bool bDynamic, Vector1Dim oldTag)
		{
			if (oldTag == null)
			{
				return null;
			}
			if (type == EnumTagType.None)
			{
				return null;
			}
			Vector1Dim result = null;
			if (bDynamic)
			{
				// A vector that is already dynamic is rebuilt with the enum's name, such as
				// "Integer", and its current Size1 length. Any other vector goes through the
				// one-argument DynamicVector constructor.
				if (oldTag is DynamicVector)
				{
					result = new DynamicVector(type.ToString(), oldTag.Size1.ValueInt, oldTag);
				}
				else
				{
					result = new DynamicVector(oldTag);
				}
			}
			else
			{
				// The constructor receives oldTag only when it is a DynamicVector; otherwise the
				// as cast passes null.
				result = new Vector1Dim(oldTag as DynamicVector);
			}
			return result;
		}

		public Vector2Dim Create(EnumTagType type, int size1, int size2)
		{
			if (size1 <= 0 || size2 <= 0)
			{
				return null;
			}
			Vector2Dim result = new Vector2Dim(TypeName(type), size1, size2);
			for (int i = 0; i < size1; i++)
			{
				for (int j = 0; j < size2; j++)
				{
					result[i, j] = (AbstractTypeString)Create(type);
				}
			}
			return result;
		}

		public Vector3Dim Create(EnumTagType type, int size1, int size2, int size3)
		{
			if (size1 <= 0 || size2 <= 0 || size3 <= 0)
			{
				return null;
			}
			Vector3Dim result = new Vector3Dim(TypeName(type), size1, size2, size3);
			for (int i = 0; i < size1; i++)
			{
				for (int j = 0; j < size2; j++)
				{
					for (int k = 0; k < size3; k++)
					{
						result[i, j, k] = (AbstractTypeString)Create(type);
					}
				}
			}
			return result;
		}

		public static bool IsAtomic(string type)
		{
			// The comparisons ignore case, so "integer" counts as atomic. A null type matches none
			// of them, so it is not atomic.
			return string.Compare(type, "Boolean", true) == 0
				|| string.Compare(type, "Integer", true) == 0
				|| string.Compare(type, "Float", true) == 0
				|| string.Compare(type, "String", true) == 0
				|| string.Compare(type, "DateTime", true) == 0;
		}

		public static bool IsUDT(string type)
		{
			// True for any name that is not atomic, even one with no registered definition.
			// IsValidType also checks TagManager.UDTList.
			return !IsAtomic(type);
		}

		public static bool IsValidType(string type)
		{
			if (IsAtomic(type))
			{
				return true;
			}
			foreach (string udt in TagManager.UDTList)
			{
				if (string.Compare(udt, type, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		public static IList<string> TagTypes
		{
			get
			{
				// The names are each inserted at index 0 in reverse order. The list therefore
				// reads Boolean, Integer, Float, String, DateTime, followed by the UDT names.
				IList<string> uDTList = TagManager.UDTList;
				uDTList.Insert(0, "DateTime");
				uDTList.Insert(0, "String");
				uDTList.Insert(0, "Float");
				uDTList.Insert(0, "Integer");
				uDTList.Insert(0, "Boolean");
				return uDTList;
			}
		}

		public static IList<string> TagTypesScreenTags
		{
			get
			{
				IList<string> tagTypes = TagTypes;
				// "Generic" is placed ahead of "Boolean", at the very front.
				tagTypes.Insert(0, "Generic");
				return tagTypes;
			}
		}

		private EnumTagType ParseType(string c)
		{
			if (string.Compare(c, "Boolean", true) == 0)
			{
				return EnumTagType.Boolean;
			}
			if (string.Compare(c, "Integer", true) == 0)
			{
				return EnumTagType.Integer;
			}
			if (string.Compare(c, "Float", true) == 0)
			{
				return EnumTagType.Float;
			}
			if (string.Compare(c, "String", true) == 0)
			{
				return EnumTagType.String;
			}
			if (string.Compare(c, "DateTime", true) == 0)
			{
				return EnumTagType.DateTime;
			}
			// Unrecognised names map to None, which Create(EnumTagType) turns into null.
			return EnumTagType.None;
		}

		/// <summary>
		/// Returns exactly the names ParseType accepts, so converting an atomic type to its name
		/// and back gives the same type.
		/// </summary>
		private string TypeName(EnumTagType c)
		{
			switch (c)
			{
			case EnumTagType.Integer:
				return "Integer";
			case EnumTagType.String:
				return "String";
			case EnumTagType.Float:
				return "Float";
			case EnumTagType.Boolean:
				return "Boolean";
			case EnumTagType.DateTime:
				return "DateTime";
			default:
				return "None";
			}
		}

		public object Create(string type)
		{
			if (!IsUDT(type))
			{
				return Create(ParseType(type));
			}
			// A null result means no manager was found, and the method then returns null.
			TagManager manager = TagManager.GetManager(type, true);
			if (manager != null)
			{
				return manager.CreateInstance();
			}
			return null;
		}

		public Vector1Dim Create(string type, int size)
		{
			if (size <= 0)
			{
				return null;
			}
			if (!IsUDT(type))
			{
				return Create(ParseType(type), size);
			}
			Vector1Dim vector1Dim = new Vector1Dim(type, size);
			for (int i = 0; i < size; i++)
			{
				// Each cell gets a separate value from its own Create(type) call.
				vector1Dim[i] = (TagManager)Create(type);
			}
			return vector1Dim;
		}

		public Vector1Dim Create(string type, bool bDynamic, Vector1Dim oldTag)
		{
			if (oldTag == null)
			{
				return null;
			}
			if (!IsUDT(type))
			{
				// Atomic names always parse to a real type, so the enum overload's None check is
				// never reached from here.
				return Create(ParseType(type), bDynamic, oldTag);
			}
			Vector1Dim vector1Dim = null;
			if (bDynamic)
			{
				if (oldTag is DynamicVector)
				{
					vector1Dim = new DynamicVector(type, oldTag.Size1.ValueInt, oldTag);
				}
				else
				{
					vector1Dim = new DynamicVector(oldTag);
				}
			}
			else
			{
				vector1Dim = new Vector1Dim(oldTag as DynamicVector);
			}
			return vector1Dim;
		}

		public Vector2Dim Create(string type, int size1, int size2)
		{
			if (size1 <= 0 || size2 <= 0)
			{
				return null;
			}
			if (!IsUDT(type))
			{
				return Create(ParseType(type), size1, size2);
			}
			Vector2Dim vector2Dim = new Vector2Dim(type, size1, size2);
			for (int i = 0; i < size1; i++)
			{
				for (int j = 0; j < size2; j++)
				{
					vector2Dim[i, j] = (TagManager)Create(type);
				}
			}
			return vector2Dim;
		}

		public Vector3Dim Create(string type, int size1, int size2, int size3)
		{
			if (size1 <= 0 || size2 <= 0 || size3 <= 0)
			{
				return null;
			}
			if (!IsUDT(type))
			{
				return Create(ParseType(type), size1, size2, size3);
			}
			Vector3Dim vector3Dim = new Vector3Dim(type, size1, size2, size3);
			for (int i = 0; i < size1; i++)
			{
				for (int j = 0; j < size2; j++)
				{
					for (int k = 0; k < size3; k++)
					{
						vector3Dim[i, j, k] = (TagManager)Create(type);
					}
				}
			}
			return vector3Dim;
		}

		public static object CreateTag(string type)
		{
			return tagFactory.Create(type);
		}

		public static object CreateTag(string type, int dim1)
		{
			return tagFactory.Create(type, dim1);
		}

		public static object CreateTag(string type, int dim1, int dim2)
		{
			return tagFactory.Create(type, dim1, dim2);
		}

		public static object CreateTag(string type, int dim1, int dim2, int dim3)
		{
			return tagFactory.Create(type, dim1, dim2, dim3);
		}

		public static object CreateTag(EnumTagType type)
		{
			return tagFactory.Create(type);
		}

		public static object CreateDynamicVector(string type)
		{
			// A one-element vector is built first. Because it is not a DynamicVector, the Create
			// overload wraps it with the one-argument DynamicVector constructor.
			Vector1Dim vector1Dim = CreateTag(type, 1) as Vector1Dim;
			return tagFactory.Create(type, true, vector1Dim);
		}
	}
}
