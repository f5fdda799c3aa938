/*
 * Clones objects either deeply, through a ProtoBuf serialize and deserialize round trip, or
 * shallowly, by copying every instance field through reflection. Before a deep clone,
 * ReferenceFixup walks the object graph and builds a tree of nodes. These nodes detach fields
 * marked SerializeByRef or SerializeItemsByRef by setting them to null on the original, and
 * suspend ICloneSerializeCallback objects. After the round trip, each node's Restore puts the
 * detached values back on the original, assigns them to the clone and resumes the callbacks.
 * Static dictionaries cache per-type attribute metadata and tracked-field lists for all calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace WPFHelpers.Utils;

/// <summary>
///  Provides method to clone objects
/// </summary>
public abstract class ObjectProducer
{
    /// <summary>
    /// Instance fields of any visibility, declared on the given type only; callers walk BaseType
    /// themselves, so private fields of base classes are still reached. CreateInstance uses the
    /// same flags, which lets it find a non-public constructor.
    /// </summary>
    private static BindingFlags FieldFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance |
                                             BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// Keyed by Type.FullName and filled on first lookup; types with none of the three attributes
    /// map to FieldMetadata.Empty, so each type is scanned once.
    /// </summary>
    private static Dictionary<string, FieldMetadata> MetadataCache = new();

    /// <summary>
    /// Walks from type up through every base class and gathers each level's SerializeByRef fields,
    /// skipping levels with none; the list runs from the most derived type upward.
    /// </summary>
    private static List<IEnumerable<FieldInfo>> GetByRefFieldsPerType(Type type)
    {
        List<IEnumerable<FieldInfo>> result = new();
        for (Type current = type; current != null; current = current.BaseType)
        {
            FieldMetadata metadata = GetFieldMetadata(current);
            if (metadata.ByRefFields != null)
            {
                result.Add(metadata.ByRefFields);
            }
        }

        return result;
    }

    private static FieldMetadata GetFieldMetadata(Type type)
    {
        List<FieldInfo> byRefFields = null, itemsByRefFields = null;
        List<string> nonSerializedNames = null;
        bool hasAny = false;
        FieldMetadata metadata;
        // On a cache miss, only fields declared on this exact type are examined, matching
        // DeclaredOnly in FieldFlags.
        if (MetadataCache.TryGetValue(type.FullName, out metadata)) return metadata;
        var fields = type.GetFields(FieldFlags);

        // Attributes are read with inherit false, and each list stays null until a match, so a
        // null member in FieldMetadata means no such field.
        foreach (FieldInfo field in fields.Where(f =>
                     f.GetCustomAttributes(typeof(SerializeByRefAttribute), false).Length != 0))
        {
            if (byRefFields == null)
            {
                byRefFields = [];
                hasAny = true;
            }

            byRefFields.Add(field);
        }

        foreach (FieldInfo field in fields.Where(f =>
                     f.GetCustomAttributes(typeof(SerializeItemsByRefAttribute), false).Length != 0))
        {
            if (itemsByRefFields == null)
            {
                itemsByRefFields = [];
                hasAny = true;
            }

            itemsByRefFields.Add(field);
        }

        // Only names are kept for NonSerialized fields; ReferenceFixup matches them by field.Name
        // against the declaring type's list.
        foreach (FieldInfo field in fields.Where(f =>
                     f.GetCustomAttributes(typeof(NonSerializedAttribute), false).Length != 0))
        {
            if (nonSerializedNames == null)
            {
                nonSerializedNames = [];
                hasAny = true;
            }

            nonSerializedNames.Add(field.Name);
        }

        // Every type without marked fields shares the one Empty instance, whose three members are
        // null.
        metadata = hasAny
            ? new FieldMetadata(byRefFields, itemsByRefFields, nonSerializedNames)
            : FieldMetadata.Empty;
        MetadataCache.Add(type.FullName, metadata);
        return metadata;
    }

    /// <summary>
    /// Deep clone by serializing it and deserializing it again
    /// </summary>
    public static T? CloneByBinarySerialize<T>(T obj) where T : class
    {
        // Collecting first clears by-ref fields on obj and suspends nested callbacks, so the
        // serializer never sees those values.
        List<ReferenceFixup> fixups = ReferenceFixup.CollectFrom(obj);
        using MemoryStream stream = new();
        // The root's own callback is suspended only while serializing and is resumed in the
        // finally even if Serialize throws.
        ICloneSerializeCallback callback = obj as ICloneSerializeCallback;
        bool suspend = callback != null;
        T clone = null;
        bool deserialized = false;

        try
        {
            if (suspend) callback.SuspendDeserializationCallback();
            try
            {
                ProtoBuf.Serializer.Serialize(stream, obj);
            }
            finally
            {
                if (suspend) callback.ResumeDeserializationCallback();
            }

            // Rewinds the stream so Deserialize reads the bytes just written from the start.
            stream.Position = 0L;
            clone = ProtoBuf.Serializer.Deserialize<T>(stream);
            deserialized = true;
        }
        finally
        {
            // If either step threw, the original gets its detached fields and callbacks back with
            // a null clone; the exception then propagates and the loop below never runs.
            if (!deserialized)
            {
                foreach (ReferenceFixup fixup in fixups)
                {
                    fixup.Restore(obj, null);
                }
            }
        }

        // Each top-level node writes its value into both obj and clone and recurses; a
        // SerializeByRef field F holding X ends with obj.F and clone.F both referring to X.
        foreach (ReferenceFixup fixup in fixups)
        {
            fixup.Restore(obj, clone);
        }

        // The clone's Resume and OnDeserialized run only after every fixup has put its fields
        // back.
        if (suspend)
        {
            callback = clone as ICloneSerializeCallback;
            callback.ResumeDeserializationCallback();
            callback.OnDeserialized();
        }

        return clone;
    }

    /// <summary>
    /// Invokes an instance constructor with no parameters, public or not; a type without one throws
    /// InvalidOperationException naming the type.
    /// </summary>
    private static object CreateInstance(Type type)
    {
        ConstructorInfo constructor = type.GetConstructor(FieldFlags, null, Type.EmptyTypes, null);
        if (constructor == null)
            throw new InvalidOperationException(
                $"The object can't be cloned, {type.FullName} doesn't have a parameter-less constructor");
        return constructor.Invoke(null);
    }

    /// <summary>
    /// Creates a shallow object replica. Objects referenced from within will remain the same reference
    /// </summary>
    public static T ShallowClone<T>(T obj) where T : class
    {
        // The runtime type, not T, picks the constructor and the fields, so a derived instance
        // passed as its base type is copied whole.
        Type type = obj.GetType();
        T replica = (T)CreateInstance(type);
        IEnumerable<FieldInfo> fields = GetAllFields(type);
        foreach (FieldInfo field in fields)
        {
            // Values are copied as they are: reference fields end up shared by obj and replica.
            field.SetValue(replica, field.GetValue(obj));
        }

        return replica;
    }

    /// <summary>
    /// Merges two objects. The src's object references will be assigned to the calling object
    /// </summary>
    public static void ShallowMerge<T>(T obj, T source) where T : class
    {
        // Every field of obj's runtime type and its base classes is overwritten with source's
        // value; obj keeps its identity but takes over source's references.
        IEnumerable<FieldInfo> fields = GetAllFields(obj.GetType());
        foreach (FieldInfo field in fields)
        {
            field.SetValue(obj, field.GetValue(source));
        }
    }

    /// <summary>
    /// Per-type result of the attribute scan; a null member means the type declares no field of
    /// that kind.
    /// </summary>
    private class FieldMetadata
    {
        internal static readonly FieldMetadata Empty = new FieldMetadata(null, null, null);

        public IEnumerable<FieldInfo> ByRefFields { get; private set; }

        public IEnumerable<FieldInfo> ItemsByRefFields { get; private set; }

        public IEnumerable<string> NonSerializedFieldNames { get; private set; }

        public FieldMetadata(IEnumerable<FieldInfo> byRefFields, IEnumerable<FieldInfo> itemsByRefFields,
            IEnumerable<string> nonSerializedFieldNames)
        {
            ByRefFields = byRefFields;
            ItemsByRefFields = itemsByRefFields;
            NonSerializedFieldNames = nonSerializedFieldNames;
        }
    }

    /// <summary>
    /// One node per visited field, list item or dictionary entry. It records how to put the value
    /// back on the original and the clone after the round trip; Children hold nodes for values
    /// reached through this one.
    /// </summary>
    private class ReferenceFixup
    {
        public FieldInfo Field { get; set; }

        public bool HasCallback { get; set; }

        public object Value { get; set; }

        public bool IsByRef { get; set; }

        public bool IsItemsByRef { get; set; }

        /// <summary>
        /// Key is set for dictionary entries and Index (0 or more) for list items; field nodes have
        /// null and -1, and Restore picks its branch from these.
        /// </summary>
        public object Key { get; set; }

        public int Index { get; set; }

        public List<ReferenceFixup> Children { get; set; }

        /// <summary>
        /// Set to false only for a NonSerialized field that is not by-ref; parents drop such nodes.
        /// </summary>
        public bool IsRelevant { get; set; }

        private ReferenceFixup()
        {
            Children = new List<ReferenceFixup>();
        }

        /// <summary>
        /// Builds the node for value and, recursively, for what it references; visited uses
        /// reference equality and is shared across the whole walk.
        /// </summary>
        public ReferenceFixup(Dictionary<object, bool> visited, object owner, FieldInfo field, object value,
            object key, int index)
            : this()
        {
            IsRelevant = true;
            Type valueType = value.GetType();
            Index = index;
            Key = key;
            Field = field;
            bool inspectFields = true;
            // List items and dictionary entries record only their position; their fields are not
            // walked.
            if (Index >= 0 || Key != null)
            {
                Value = value;
                inspectFields = false;
            }
            else
            {
                // Metadata is per declaring type, so the attributes are looked up on
                // field.DeclaringType.
                FieldMetadata metadata = GetFieldMetadata(field.DeclaringType);
                IsByRef = metadata.ByRefFields != null && metadata.ByRefFields.Contains(field);
                IsItemsByRef = metadata.ItemsByRefFields != null && metadata.ItemsByRefFields.Contains(field);
                // Such a field is left as it is, returning before any callback is suspended.
                if (!IsByRef && !IsItemsByRef && metadata.NonSerializedFieldNames != null &&
                    metadata.NonSerializedFieldNames.Contains(field.Name))
                {
                    IsRelevant = false;
                    return;
                }

                // Suspended here and resumed in Restore, so OnDeserialized runs once the value's
                // fields are back.
                HasCallback = typeof(ICloneSerializeCallback).IsAssignableFrom(valueType);
                if (HasCallback) (value as ICloneSerializeCallback).SuspendDeserializationCallback();
                // Keeps the value and clears the owner's field, so it is not serialized and
                // nothing below it is walked.
                if (IsByRef)
                {
                    Value = value;
                    field.SetValue(owner, null);
                    inspectFields = false;
                }
                else if (value is IEnumerable enumerable)
                {
                    // Detaches the whole collection; Restore later gives the clone a fresh
                    // collection of the same type that holds the same items.
                    if (IsItemsByRef)
                    {
                        Value = value;
                        field.SetValue(owner, null);
                        inspectFields = false;
                    }
                    else if (enumerable is IList list)
                    {
                        // Each non-null, non-string reference item gets an Index node; null and
                        // value-type items get none.
                        for (int i = 0; i < list.Count; i++)
                        {
                            object item = list[i];
                            if (item != null && IsTrackedType(item.GetType()))
                            {
                                ReferenceFixup itemFixup = new ReferenceFixup(visited, null, null, item, null, i);
                                if (itemFixup.IsRelevant)
                                {
                                    Children.Add(itemFixup);
                                }
                            }
                        }

                        inspectFields = false;
                    }
                    else if (enumerable is IDictionary dictionary)
                    {
                        // Dictionary values get Key nodes; IList is tested first, so a type
                        // implementing both is handled as a list.
                        foreach (DictionaryEntry entry in dictionary)
                        {
                            if (entry.Value != null && IsTrackedType(entry.Value.GetType()))
                            {
                                ReferenceFixup entryFixup =
                                    new ReferenceFixup(visited, null, null, entry.Value, entry.Key, -1);
                                if (entryFixup.IsRelevant)
                                {
                                    Children.Add(entryFixup);
                                }
                            }
                        }

                        inspectFields = false;
                    }
                }
            }

            // Reached by plain objects and by enumerables that are neither IList nor IDictionary.
            if (inspectFields)
            {
                foreach (FieldInfo childField in GetTrackedFields(valueType))
                {
                    object childValue = childField.GetValue(value);
                    if (childValue != null)
                    {
                        // An object already seen gets a by-ref node instead of being walked again,
                        // which also ends cycles. If root.A holding X is visited first and
                        // root.B.C holds the same X, C becomes a by-ref node, and after Restore
                        // clone.B.C refers to the original X.
                        if (!visited.TryGetValue(childValue, out bool _))
                        {
                            visited.Add(childValue, true);
                            ReferenceFixup child =
                                new ReferenceFixup(visited, value, childField, childValue, null, -1);
                            if (child.IsRelevant)
                            {
                                Children.Add(child);
                            }
                        }
                        else
                        {
                            Children.Add(new ReferenceFixup(value, childField, childValue));
                        }
                    }
                }
            }

            // IsRelevant is still true here, since the only place that clears it returns early.
            IsRelevant = IsRelevant | (IsByRef || IsItemsByRef || Children.Count > 0);
        }

        /// <summary>
        /// Node for an already visited value: marked by-ref without clearing the owner's field, so
        /// Restore assigns the same instance to both original and clone.
        /// </summary>
        public ReferenceFixup(object owner, FieldInfo field, object value)
            : this()
        {
            IsRelevant = true;
            Value = value;
            Field = field;
            IsByRef = true;
        }

        /// <summary>
        /// Caches, per type, the fields across the whole hierarchy whose declared type is tracked.
        /// </summary>
        private static IEnumerable<FieldInfo> GetTrackedFields(Type type)
        {
            if (!FieldsCache.TryGetValue(type, out var value))
            {
                value = ObjectProducer.GetAllFields(type).Where(f => IsTrackedType(f.FieldType));
                FieldsCache.Add(type, value);
            }

            return value;
        }

        /// <summary>
        /// Only reference types other than string are walked; System.Enum is itself a reference
        /// type, so fields declared as Enum are excluded explicitly.
        /// </summary>
        private static bool IsTrackedType(Type type)
        {
            if (type.IsValueType)
            {
                return false;
            }

            if (type == typeof(Enum))
            {
                return false;
            }

            return type != typeof(string);
        }

        private static Dictionary<Type, IEnumerable<FieldInfo>> FieldsCache = new();

        /// <summary>
        /// Walks root's tracked fields with the same visited logic as the constructor; root is
        /// marked first, so a field that points back to it becomes a by-ref node.
        /// </summary>
        public static List<ReferenceFixup> CollectFrom(object root)
        {
            List<ReferenceFixup> list = new List<ReferenceFixup>();
            Type type = root.GetType();
            Dictionary<object, bool> dictionary = new Dictionary<object, bool>(ReferenceEqualityComparer.Instance) { { root, true } };
            foreach (FieldInfo fieldInfo in
                     GetTrackedFields(type))
            {
                object value = fieldInfo.GetValue(root);
                if (value != null)
                {
                    if (!dictionary.TryGetValue(value, out bool _))
                    {
                        dictionary.Add(value, true);
                        ReferenceFixup fixup = new ReferenceFixup(dictionary, root, fieldInfo, value, null, -1);
                        if (fixup.IsRelevant)
                        {
                            list.Add(fixup);
                        }
                    }
                    else
                    {
                        list.Add(new ReferenceFixup(root, fieldInfo, value));
                    }
                }
            }

            return list;
        }

        public void Restore(object original, object clone)
        {
            // A null clone means the parent value was absent in the clone, so only the original is
            // restored below it.
            object originalValue = null;
            object cloneValue = null;
            // By-ref nodes write the stored instance back, so both sides share it.
            if (IsByRef)
            {
                cloneValue = Value;
                originalValue = Value;
                if (clone != null) Field.SetValue(clone, Value);
                Field.SetValue(original, Value);
            }
            else if (IsItemsByRef && Value != null)
            {
                // Only IList and IDictionary values are copied into a new instance from
                // CreateInstance; any other type is shared as a whole. A List of three items gives
                // the clone a new List holding those same three objects.
                originalValue = Value;
                cloneValue = clone == null ? null : ObjectProducer.CreateInstance(originalValue.GetType());
                if (cloneValue is IList cloneList)
                {
                    foreach (object item in (IList)originalValue)
                    {
                        cloneList.Add(item);
                    }
                }
                else if (cloneValue is IDictionary cloneDictionary)
                {
                    foreach (DictionaryEntry entry in (IDictionary)originalValue)
                    {
                        cloneDictionary.Add(entry.Key, entry.Value);
                    }
                }
                else
                {
                    cloneValue = originalValue;
                }

                if (clone != null) Field.SetValue(clone, cloneValue);
                Field.SetValue(original, originalValue);
            }
            else if (Index >= 0)
            {
                // Item and entry nodes look their values up again by position or key; they have no
                // children or callback, so nothing else follows.
                IList originalList = original as IList, cloneList = clone as IList;
                originalValue = originalList[Index];
                cloneValue = cloneList?[Index];
            }
            else if (Key != null)
            {
                IDictionary originalDictionary = original as IDictionary, cloneDictionary = clone as IDictionary;
                originalValue = originalDictionary[Key];
                cloneValue = cloneDictionary?[Key];
            }
            else
            {
                // Plain field nodes only read both values so their children can be restored into
                // them.
                cloneValue = clone == null ? null : Field.GetValue(clone);
                originalValue = Field.GetValue(original);
            }

            // Children finish before this node's callback, so OnDeserialized sees its by-ref
            // fields restored.
            if (Children != null && Children.Count > 0)
            {
                foreach (ReferenceFixup child in Children)
                {
                    child.Restore(originalValue, cloneValue);
                }
            }

            if (!HasCallback)
            {
                return;
            }

            ICloneSerializeCallback originalCallback = originalValue as ICloneSerializeCallback;
            ICloneSerializeCallback cloneCallback = cloneValue as ICloneSerializeCallback;
            if (originalCallback != null)
            {
                originalCallback.ResumeDeserializationCallback();
                originalCallback.OnDeserialized();
            }

            // A by-ref value is the same instance on both sides, and this check keeps it from
            // being resumed twice.
            if (cloneCallback == null || (object)originalCallback == (object)cloneCallback)
            {
                return;
            }

            cloneCallback.ResumeDeserializationCallback();
            cloneCallback.OnDeserialized();
        }
    }

    /// <summary>
    /// Iterates all object field's including the one's in base types
    /// </summary>
    private static IEnumerable<FieldInfo> GetAllFields(Type type)
    {
        // Lazily yields the fields declared on type, then on each base class up to object, which
        // brings in private fields of base classes.
        Type current = type;
        while (current != null)
        {
            foreach (FieldInfo fieldInfo in
                     current.GetFields(FieldFlags))
            {
                yield return fieldInfo;
            }

            current = current.BaseType;
        }
    }
}
