/*
 * Builds the value to write back to an OPC UA node from a tag, shaped to match the type the node
 * currently holds. It reads the node's Value attribute once. For an array, it copies the array and
 * replaces one element from a vector tag; for a scalar, it converts the tag's value according to
 * the runtime type name. A missing client, a null node or any exception yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Tag;
using Kernel.Alarm;
using LibUA;
using LibUA.Core;
using LibUA.Security.Cryptography;
using System.ComponentModel;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        public object GetValueParsed(NodeId nodeId, ITag tag, int currentIndex, ref object value)
        {
            object obj = null;
            try
            {
                if (!CheckClient()) return null;
                if (client == null) return null;
                DataValue[] values = null;
                if (nodeId == null) return null;
                // One ReadValueId is sent, so values[0] is the result for this node.
                client.Read(new[] { new ReadValueId(nodeId, NodeAttribute.Value, null, default(QualifiedName)) }, out values);
                if (values == null || values.Length == 0 || values[0].Value == null) return null;
                Type type = values[0].Value.GetType();
                // Set before any conversion, so the caller gets the server's current value even
                // when the method later returns null.
                value = values[0].Value;
                // Arrays are detected by type name, such as "Int32[]".
                if (type.Name.Contains("[]"))
                {
                    Array arr = values[0].Value as Array;
                    if (arr != null && arr.Length > 0)
                    {
                        List<ITag> vectorTags = Kernel.Tag.TagManager.GetVectorTags(tag, arr.Length);
                        // An index past the vector tags returns null instead of throwing.
                        if (vectorTags.Count <= currentIndex) return null;
                        ITag onetag = vectorTags[currentIndex];
                        // The element type comes from the first element; if that element is null,
                        // the exception is caught and the method returns null.
                        Type elementType = arr.GetValue(0).GetType();
                        object elementValue = System.ComponentModel.TypeDescriptor.GetConverter(elementType).ConvertFromInvariantString(GetTagValueText(onetag));
                        Array array = Array.CreateInstance(elementType, arr.Length);
                        // Copying leaves the read array unchanged. For example, with {1,2,3},
                        // index 1 and tag text "7", the result is {1,7,3}.
                        Array.Copy(arr, array, arr.Length);
                        array.SetValue(elementValue, currentIndex);
                        obj = array;
                        return obj;
                    }
                }
                string name = type.Name;
                // A type name not listed here, such as Guid, leaves obj null.
                switch (name)
                {
                    case "Int16":
                        obj = Int16.Parse(tag.Value.ValueString);
                        break;
                    case "Int32":
                        obj = tag.Value.ValueInt;
                        break;
                    case "Int64":
                        obj = Int64.Parse(tag.Value.ValueString);
                        break;
                    case "UInt16":
                        obj = UInt16.Parse(tag.Value.ValueString);
                        break;
                    case "UInt32":
                        obj = uint.Parse(tag.Value.ValueString);
                        break;
                    case "UInt64":
                        obj = UInt64.Parse(tag.Value.ValueString);
                        break;
                    case "String":
                        obj = (string)tag.Value.ValueString;
                        break;
                    case "Boolean":
                        obj = tag.Value.ValueBool;
                        break;
                    case "SByte":
                        obj = SByte.Parse(tag.Value.ValueString);
                        break;
                    case "Byte":
                        obj = Byte.Parse(tag.Value.ValueString);
                        break;
                    case "Float":
                        obj = tag.Value.ValueReal;
                        break;
                    case "Single":
                        // These parse with the current culture, unlike the invariant conversion
                        // used for array elements.
                        obj = float.Parse(GetTagValueText(tag));
                        break;
                    case "Double":
                        obj = double.Parse(GetTagValueText(tag));
                        break;
                    case "DateTime":
                        obj = tag.Value.ValueDateTime;
                        break;
                }
            }
            catch (Exception)
            {
            }
            return obj;
        }
    }
}
