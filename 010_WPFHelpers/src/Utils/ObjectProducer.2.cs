/*
 * Clones and copies objects by reflection and by a protobuf-net round trip through memory. For the
 * round trip, Collect first builds a tree of SpecialField nodes over the object's reference-type
 * fields. Fields marked keep-reference or don't-serialize are detached and set to null, and nested
 * ICloneSerializeCallback values have their callbacks suspended. After serializing and
 * deserializing as T, each node's Restore puts the detached values back into both original and
 * copy and resumes the callbacks. Attribute scans and field lists per type are held in static
 * dictionaries shared by all calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;

namespace WPFHelpers.Utils;

public abstract class ObjectProducer {
    /// <summary>
    /// DeclaredOnly makes GetFields return only fields declared on that exact type, so any walk
    /// over a hierarchy must visit BaseType itself. Static fields are never included. The same
    /// flags let NewObject accept a non-public parameterless constructor.
    /// </summary>
    private static BindingFlags bindingFlagsForCloneTarget = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    /// <summary>
    /// Results of cache2 keyed by Type.FullName, filled lazily and never cleared.
    /// </summary>
    private static Dictionary<string, FieldCache> cache = new Dictionary<string, FieldCache>();

    //Contains all fields, includes private
    private static IEnumerable<FieldInfo> getFieldsFromHierarchy(Type type) {
        foreach (var field in type.GetFields(bindingFlagsForCloneTarget)) {
            yield return field;
        }

        var baseType = type.BaseType;
        if (baseType != null) {
            foreach (var field in getFieldsFromHierarchy(baseType)) {
                yield return field;
            }
        }
    }

    private static List<IEnumerable<FieldInfo>> getFieldsFromHierarchy2(Type type) {
        var result = new List<IEnumerable<FieldInfo>>();

        for (var currentType = type; currentType != null; currentType = currentType.BaseType) {
            var currentTypeInfo = cache2(currentType);
            var fields = currentTypeInfo.DontCloneFields;
            if (fields != null) result.Add(fields);
        }

        return result;
    }

    /// <summary>
    /// Scans only fields declared on this type, with inherit false for the attribute lookup. A
    /// field can land in more than one list. Types with no marked field share FieldCache.Empty,
    /// whose lists are all null, so callers test for null before Contains.
    /// </summary>
    private static FieldCache cache2(Type type) {
        FieldCache result;

        if (cache.TryGetValue(type.FullName, out result)) {
            return result;
        }

        List<FieldInfo> dontCloneFields = null;
        List<FieldInfo> cloneFields = null;
        List<string> needNotBeCloned = null;
        var hasMarkedField = false;

        var allFields = type.GetFields(bindingFlagsForCloneTarget);
        //Field is marked by CloneSerializeKeepReferenceAttribute
        foreach (var fieldInfo in allFields.Where(f => f.GetCustomAttributes(typeof(CloneSerializeKeepReferenceAttribute), false).Length != 0)) {
            if (dontCloneFields == null) dontCloneFields = new List<FieldInfo>();
            hasMarkedField = true;
            dontCloneFields.Add(fieldInfo);
        }

        foreach (var fieldInfo in allFields.Where(f => f.GetCustomAttributes(typeof(CloneSerializeDontSerializeAttribute), false).Length != 0)) {
            if (cloneFields == null) cloneFields = new List<FieldInfo>();
            hasMarkedField = true;
            cloneFields.Add(fieldInfo);
        }

        foreach (var fieldInfo in allFields.Where(f => f.GetCustomAttributes(typeof(NotSerializedAttribute), false).Length != 0)) {
            if (needNotBeCloned == null) needNotBeCloned = new List<string>();
            hasMarkedField = true;
            needNotBeCloned.Add(fieldInfo.Name);
        }

        result = hasMarkedField ? new FieldCache(dontCloneFields, cloneFields, needNotBeCloned) : FieldCache.Empty;
        cache.Add(type.FullName, result);
        return result;
    }

    private static object NewObject(Type type) {
        // A type that only has constructors with parameters causes InvalidOperationException. Used
        // by ShallowClone and to re-create don't-serialize collections in Restore.
        var consInfo = type.GetConstructor(bindingFlagsForCloneTarget, null, Type.EmptyTypes, null);
        if (consInfo == null) throw new InvalidOperationException(string.Format("The object can't be cloned, {0} doesn't have a parameter-less constructor", type.FullName));
        return consInfo.Invoke(null);
    }

    /// <summary>
    /// A null obj throws NullReferenceException at GetType. Collect must run before Serialize
    /// because it nulls the marked fields so the serializer never writes them. Every path after
    /// Collect calls Restore, passing null as target on failure to repair only the original, then
    /// rethrows.
    /// </summary>
    public static T CloneByBinarySerialize<T>(T obj) where T : class {
        var sourceType = obj!.GetType();
        //存储旧的特殊对象
        var lst = SpecialField.Collect(obj);
        using var ms = new MemoryStream();
        // we need to notify obj that it 'll be cloned CloneSerializeCallback 
        var callback = obj as ICloneSerializeCallback;
        var hasWrapper = callback != null;
        // The root's callback stays suspended only while it is being serialized.
        callback?.SuspendDeserializationCallback();
        try {
            Serializer.Serialize(ms, obj);
        }
        catch {
            // Without this restore a failed serialize would leave the caller's object with its
            // marked fields nulled and its nested callbacks suspended.
            callback?.ResumeDeserializationCallback();
            foreach (var t in lst) {
                t.Restore(obj, null);
            }

            throw;
        }

        callback?.ResumeDeserializationCallback();

        // Rewind, or Deserialize would read from the end of the stream.
        ms.Position = 0;
        T newObj;
        try {
            newObj = Serializer.Deserialize<T>(ms);
        }
        catch {
            // The root was already resumed after Serialize, so only the fields need repair here.
            foreach (var t in lst) {
                t.Restore(obj, null);
            }

            throw;
        }

        // Each top-level node restores its field pair. Keep-reference values go back into both
        // objects, so original and copy share those instances.
        foreach (var t in lst) {
            t.Restore(obj, newObj);
        }

        // hasWrapper comes from the original, and the copy is expected to implement the interface
        // too. The copy gets OnDeserialized only after all fields are restored, while the original
        // root was only resumed.
        if (hasWrapper) {
            callback = newObj as ICloneSerializeCallback;
            callback!.ResumeDeserializationCallback();
            callback.OnDeserialized();
        }

        return newObj;
    }

    /// <summary>
    /// Runs the parameterless constructor, then overwrites every field up the hierarchy. Reference
    /// fields end up pointing at the same objects as in obj.
    /// </summary>
    public static T ShallowClone<T>(T obj) where T : class {
        var targetType = obj!.GetType();
        var result = (T)NewObject(targetType);
        var allfields = getFieldsFromHierarchy(targetType);
        foreach (var fInfo in allfields) {
            fInfo.SetValue(result, fInfo.GetValue(obj));
        }

        return result;
    }

    /// <summary>
    /// Fields come from obj's runtime type, so source must be that type or derived from it, or
    /// FieldInfo.GetValue throws ArgumentException. Every field is overwritten, nulls included.
    /// </summary>
    public static void ShallowMerge<T>(T obj, T source) where T : class {
        var targetType = obj!.GetType();
        var allfields = getFieldsFromHierarchy(targetType);
        foreach (var fInfo in allfields) {
            fInfo.SetValue(obj, fInfo.GetValue(source));
        }
    }

    /// <summary>
    /// A null list means no field of that kind is declared on the type.
    /// </summary>
    private class FieldCache {
        internal static readonly FieldCache Empty = new FieldCache(null, null, null);

        public FieldCache(IEnumerable<FieldInfo> dontCloneFields, IEnumerable<FieldInfo> cloneFields, IEnumerable<string> notSerializedNames) {
            DontCloneFields = dontCloneFields;
            CloneFields = cloneFields;
            NotSerializedNames = notSerializedNames;
        }

        public IEnumerable<FieldInfo> DontCloneFields {
            get;
            private set;
        }

        public IEnumerable<FieldInfo> CloneFields {
            get;
            private set;
        }

        public IEnumerable<string> NotSerializedNames {
            get;
            private set;
        }
    }

    /// <summary>
    /// One node per reference-type value reached from the cloned object: a field, a list element or
    /// a dictionary entry. It holds what must be put back after the round trip and whether that
    /// value's callback was suspended. Children follow the object graph below it.
    /// </summary>
    private class SpecialField {
        private static Dictionary<Type, IEnumerable<FieldInfo>> subfieldsFromType = new Dictionary<Type, IEnumerable<FieldInfo>>();

        public FieldInfo FieldObject { get; set; }

        public bool IsCloneCallback { get; set; }

        public object Value { get; set; }

        public bool IsSpecialType { get; set; }

        public bool IsFixedType { get; set; }

        public object Key { get; set; }

        /// <summary>
        /// Restore checks these in order. Index &gt;= 0 marks a list element, a non-null Key marks
        /// a dictionary entry, and a field node has Index -1 and Key null.
        /// </summary>
        public int Index { get; set; }

        public List<SpecialField> Children { get; set; }

        public bool HasSpecialField { get; set; }

        private SpecialField() {
            Children = new List<SpecialField>();
        }

        /// <summary>
        /// visited is the identity set shared across one Collect call, so cycles and shared
        /// references are entered once. owner is the object holding fieldInfo and is null for
        /// elements.
        /// </summary>
        public SpecialField(Dictionary<object, bool> visited, object owner, FieldInfo fieldInfo, object fieldValue, object key, int index) : this() {
            HasSpecialField = true;
            var currentObjType = fieldValue.GetType();
            Index = index;
            Key = key;
            FieldObject = fieldInfo;
            var needSetObjIfHasSpecialObjChild = true;
            // Element nodes skip the attribute lookup and the descent, so they have no children
            // and IsCloneCallback stays false.
            if (Index >= 0 || Key != null) {
                Value = fieldValue;
                needSetObjIfHasSpecialObjChild = false;
            }
            else {
                // Attributes are read from the declaring type, matching the DeclaredOnly field
                // lists in cache2.
                var typeInfo = cache2(fieldInfo.DeclaringType);
                IsSpecialType = typeInfo.DontCloneFields != null && typeInfo.DontCloneFields.Contains(fieldInfo);
                IsFixedType = typeInfo.CloneFields != null && typeInfo.CloneFields.Contains(fieldInfo);
                // A field marked only NotSerialized is dropped before its callback is suspended or
                // its value is descended into.
                if (!IsSpecialType && !IsFixedType && typeInfo.NotSerializedNames != null && typeInfo.NotSerializedNames.Contains(fieldInfo.Name)) {
                    HasSpecialField = false;
                    return;
                }

                IsCloneCallback = typeof(ICloneSerializeCallback).IsAssignableFrom(currentObjType);

                // IsCloneCallback records this so Restore or RestoreSource resumes it later.
                if (IsCloneCallback) {
                    ((ICloneSerializeCallback)fieldValue).SuspendDeserializationCallback();
                }

                if (IsSpecialType) {
                    Value = fieldValue;
                    // Nulling the owner's field hides the value from the serializer, while Value
                    // keeps it for Restore.
                    fieldInfo.SetValue(owner, null);
                    needSetObjIfHasSpecialObjChild = false;
                }
                else {
                    var collection = fieldValue as IEnumerable;
                    if (collection != null) {
                        // A don't-serialize value is only detached if it is enumerable. Otherwise
                        // it falls through to the sub-field descent and is serialized normally.
                        if (IsFixedType) {
                            Value = fieldValue;
                            fieldInfo.SetValue(owner, null);
                            needSetObjIfHasSpecialObjChild = false;
                        }
                        else if (collection is IList list) {
                            for (var i1 = 0; i1 < list.Count; i1++) {
                                var value = list[i1];
                                if (value != null) {
                                    // Value types and strings get no node. For example, a
                                    // List<string> yields no children, while a List<Foo> yields
                                    // one per non-null Foo.
                                    if (isnotSpeciallyTreatPrimitiveType(value.GetType())) {
                                        var childNode = new SpecialField(visited, null, null, value, null, i1);
                                        if (childNode.HasSpecialField) Children.Add(childNode);
                                    }
                                }
                            }

                            needSetObjIfHasSpecialObjChild = false;
                        }
                        else if (collection is IDictionary dic) {
                            foreach (DictionaryEntry valueEntry in dic) {
                                if (valueEntry.Value != null) {
                                    if (isnotSpeciallyTreatPrimitiveType(valueEntry.Value.GetType())) {
                                        var childNode = new SpecialField(visited, null, null, valueEntry.Value, valueEntry.Key, -1);
                                        if (childNode.HasSpecialField) Children.Add(childNode);
                                    }
                                }
                            }

                            needSetObjIfHasSpecialObjChild = false;
                        }
                    }
                }
            }

            // Reached for ordinary objects and for enumerables that are neither IList nor
            // IDictionary.
            if (needSetObjIfHasSpecialObjChild) {
                foreach (var subField in getSubFields(currentObjType)) {
                    var valueOfSubField = subField.GetValue(fieldValue);
                    if (valueOfSubField is { }) {
                        // A value already seen, such as a reference back to the root or a shared
                        // object, becomes a short keep-reference node. Restore then writes the
                        // original instance into the copy's field instead of the deserialized one.
                        if (!visited.TryGetValue(valueOfSubField, out _)) {
                            visited.Add(valueOfSubField, true);
                            var childNode = new SpecialField(visited, fieldValue, subField, valueOfSubField, null, -1);
                            if (childNode.HasSpecialField) Children.Add(childNode);
                        }
                        else {
                            Children.Add(new SpecialField(fieldValue, subField, valueOfSubField));
                        }
                    }
                }
            }

            // HasSpecialField starts true and is cleared only on the early return, which skips
            // this line, so the OR can only keep it true.
            HasSpecialField = HasSpecialField | (IsSpecialType || IsFixedType || Children.Count > 0);
        }

        /// <summary>
        /// Unlike the main constructor, this one leaves the owner's field set, so the value is
        /// still serialized and later replaced.
        /// </summary>
        public SpecialField(object owner, FieldInfo fieldInfo, object fieldValue) : this() {
            HasSpecialField = true;
            IsSpecialType = true;
            Value = fieldValue;
            FieldObject = fieldInfo;
        }

        private static IEnumerable<FieldInfo> getSubFields(Type type) {
            if (!subfieldsFromType.TryGetValue(type, out var value)) {
                // The cached value is the deferred Where query, so the reflection walk reruns on
                // each enumeration.
                value = ObjectProducer.getFieldsFromHierarchy(type).Where(qf => isnotSpeciallyTreatPrimitiveType(qf.FieldType));
                subfieldsFromType.Add(type, value);
            }

            return value;
        }

        //struct | string | 
        private static bool isnotSpeciallyTreatPrimitiveType(Type type) {
            if (type.IsValueType) return false;
            if (type == typeof(string)) return false;
            return type != typeof(ValueType);
        }

        public static List<SpecialField> Collect(object source) {
            var result = new List<SpecialField>();
            var sourceType = source.GetType();
            // Compares by reference, so objects overriding Equals stay distinct. Adding source
            // first turns any field pointing back at it into a keep-reference node.
            var store = new Dictionary<object, bool>(ReferenceEqualityComparer.Instance);
            store.Add(source, true);
            foreach (var subField in getSubFields(sourceType)) {
                var fieldValue = subField.GetValue(source);
                if (fieldValue != null) {
                    if (!store.TryGetValue(fieldValue, out _)) {
                        store.Add(fieldValue, true);
                        var field = new SpecialField(store, source, subField, fieldValue, null, -1);
                        if (field.HasSpecialField) result.Add(field);
                    }
                    else {
                        result.Add(new SpecialField(source, subField, fieldValue));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// source and target are the matching objects in original and copy for this node's parent.
        /// Children are restored before this node's callbacks run, so descendants get
        /// OnDeserialized before their ancestors.
        /// </summary>
        public void Restore(object source, object target) {
            object originValue;
            object targetValue;

            // A null in the copy leaves only the original to restore.
            if (target == null) {
                RestoreSource(source);
                return;
            }

            if (IsSpecialType) {
                targetValue = Value;
                originValue = Value;
                FieldObject.SetValue(target, Value);
                FieldObject.SetValue(source, Value);
            }
            else if (IsFixedType && Value != null) {
                originValue = Value;
                // Example: an original List<Foo> of 3 items gives a new empty List<Foo>, and three
                // Add calls copy the same Foo references into it. The copy gets the new list and
                // the original keeps its own. Other enumerables are shared as they are.
                targetValue = NewObject(originValue.GetType());
                if (targetValue is IList listClone) {
                    foreach (var item in (IList)originValue) {
                        listClone.Add(item);
                    }
                }
                else if (targetValue is IDictionary dicClone) {
                    foreach (DictionaryEntry entry in (IDictionary)originValue) {
                        dicClone.Add(entry.Key, entry.Value);
                    }
                }
                else {
                    targetValue = originValue;
                }

                FieldObject.SetValue(target, targetValue);
                FieldObject.SetValue(source, originValue);
            }
            else if (Index >= 0) {
                var sourceList = source as IList;
                var dstList = target as IList;
                originValue = sourceList[Index];
                targetValue = dstList[Index];
            }
            else if (Key != null) {
                var sourceDic = source as IDictionary;
                var dstDic = target as IDictionary;
                originValue = sourceDic[Key];
                targetValue = dstDic[Key];
            }
            else {
                // Both values are read so children can walk original and copy in step. A null
                // targetValue sends each child to RestoreSource, which returns at once if
                // originValue is null too.
                targetValue = FieldObject.GetValue(target);
                originValue = FieldObject.GetValue(source);
            }

            if (Children != null && Children.Count > 0) {
                foreach (var value in Children) {
                    value.Restore(originValue, targetValue);
                }
            }

            if (!IsCloneCallback) return;

            var cbFrom = originValue as ICloneSerializeCallback;
            var cbTo = targetValue as ICloneSerializeCallback;
            // The copy is resumed only if it is a different instance, so a shared keep-reference
            // value gets OnDeserialized once.
            if (cbFrom != null) {
                cbFrom.ResumeDeserializationCallback();
                cbFrom.OnDeserialized();
            }

            if (targetValue == null) return;
            if (cbTo == null) return;
            if (cbFrom == cbTo) return;
            cbTo.ResumeDeserializationCallback();
            cbTo.OnDeserialized();
        }

        /// <summary>
        /// Undoes Collect on the original alone. Detached values are written back, children follow,
        /// and suspended callbacks are resumed. A null source, from a null parent value, ends the
        /// walk.
        /// </summary>
        private void RestoreSource(object source) {
            if (source == null) return;
            object originValue;
            if (Value != null && (IsSpecialType || IsFixedType)) {
                FieldObject.SetValue(source, Value);
                originValue = Value;
            }
            else if (Index >= 0) originValue = ((IList)source)[Index];
            else if (Key != null) originValue = ((IDictionary)source)[Key];
            else originValue = FieldObject.GetValue(source);

            foreach (var child in Children) {
                child.RestoreSource(originValue);
            }

            if (IsCloneCallback && originValue is ICloneSerializeCallback cb) {
                cb.ResumeDeserializationCallback();
                cb.OnDeserialized();
            }
        }
    }
}
